using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using pink.data;

// Writes picture files that carry notes: libgdiplus's JPEG encoder writes no EXIF data, so a
// picture with notes can't be saved through System.Drawing here.
static class TestPictures
{
	// Bytes per value of each EXIF type, by type number.
	static readonly int[] TypeSizes = { 1, 1, 1, 2, 4, 8, 1, 1, 1, 4, 8 };

	// Writes a copy of the JPEG file source to target whose EXIF segment (APP1) holds the image's
	// property items: the Exif tags (from 0x829A, the notes' 37510 among them) in the Exif
	// sub-IFD, the others in IFD0.
	public static void Save(Image image, string source, string target)
	{
		PropertyItem[] ifd0 = image.PropertyItems.Where(p => p.Id < 0x829A).OrderBy(p => p.Id).ToArray();
		PropertyItem[] exif = image.PropertyItems.Where(p => p.Id >= 0x829A).OrderBy(p => p.Id).ToArray();
		int exifOffset = 8 + 2 + 12 * (ifd0.Length + 1) + 4;
		int dataOffset = exifOffset + 2 + 12 * exif.Length + 4;
		MemoryStream tiff = new MemoryStream(), data = new MemoryStream();
		BinaryWriter w = new BinaryWriter(tiff);
		w.Write(Encoding.ASCII.GetBytes("II*\0"));
		w.Write(8);
		w.Write((ushort)(ifd0.Length + 1));
		foreach (PropertyItem p in ifd0)
			WriteEntry(w, p, data, dataOffset);
		// the pointer to the Exif sub-IFD
		w.Write((ushort)0x8769); w.Write((ushort)4); w.Write(1); w.Write(exifOffset);
		w.Write(0);
		w.Write((ushort)exif.Length);
		foreach (PropertyItem p in exif)
			WriteEntry(w, p, data, dataOffset);
		w.Write(0);
		data.WriteTo(tiff);

		byte[] jpeg = File.ReadAllBytes(source);
		using (FileStream o = File.Create(target))
		{
			int length = 8 + (int)tiff.Length;
			o.Write(jpeg, 0, 2);
			o.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
			o.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
			tiff.WriteTo(o);
			// the source's segments up to the scan, less its own APP1, then the rest
			int pos = 2;
			while (jpeg[pos + 1] != 0xDA)
			{
				int segment = 2 + (jpeg[pos + 2] << 8 | jpeg[pos + 3]);
				if (jpeg[pos + 1] != 0xE1)
					o.Write(jpeg, pos, segment);
				pos += segment;
			}
			o.Write(jpeg, pos, jpeg.Length - pos);
		}
	}

	// Writes the picture file target: data/exif.jpg's EXIF data with the notes in it, as the
	// program keeps them, and the JPEG picture of the file pixels.
	public static void Save(string target, string pixels, params Annotation[] notes)
	{
		using (Image image = Image.FromFile("data/exif.jpg"))
		{
			Annotations annotations = new Annotations();
			foreach (Annotation note in notes)
				annotations.Add(note);
			annotations.Write(image);
			Save(image, pixels, target);
		}
	}

	static void WriteEntry(BinaryWriter w, PropertyItem p, MemoryStream data, int dataOffset)
	{
		w.Write((ushort)p.Id); w.Write(p.Type); w.Write(p.Len / TypeSizes[p.Type]);
		if (p.Len <= 4)
			w.Write(p.Value.Concat(new byte[4]).Take(4).ToArray());
		else
		{
			w.Write(dataOffset + (int)data.Length);
			data.Write(p.Value, 0, p.Len);
		}
	}
}

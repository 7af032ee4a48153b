/*
 * Tests the note data of pink.data and the Shrink codec of pink.zip. Notes are written into a
 * loaded JPEG and read back from the same Image object. One picture's notes tag already holds
 * another program's comment, which must survive beside the notes without becoming a note. Other
 * tests cover the XmlBackColor string form of a note's colour and the compression round trip with
 * its tag check.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using pink.data;
using pink.zip;
using Xunit;

public class DataTests
{
	[Fact]
	public void NotesWrittenIntoAPictureAreReadBack()
	{
		using (Image image = Image.FromFile("data/exif.jpg"))
		{
			// The sample starts with no notes, so the later false NeverAnnotatedBefore can only
			// come from the Write below.
			Assert.True(Annotations.Read(image).NeverAnnotatedBefore);

			Annotations annotations = new Annotations();
			Annotation note = new Annotation("Ann");
			note.TitleText = "Holiday";
			note.InnerText = "the beach";
			note.InnerInkData = new byte[] { 1, 2, 3 };
			note.InnerHost = new Rectangle(0, 0, 640, 480);
			annotations.Add(note);
			annotations.Add(new Annotation("Bob"));
			// Write and Read both work on the same in-memory Image, and nothing is saved to disk.
			annotations.Write(image);

			Annotations read = Annotations.Read(image);
			Assert.False(read.NeverAnnotatedBefore);
			Assert.Equal(2, read.Count);
			Assert.Equal("Ann", read[0].Author);
			Assert.Equal("Holiday", read[0].TitleText);
			Assert.Equal("the beach", read[0].InnerText);
			Assert.Equal(new byte[] { 1, 2, 3 }, read[0].InnerInkData);
			Assert.Equal(new Rectangle(0, 0, 640, 480), read[0].InnerHost);
			Assert.Equal("Bob", read[1].Author);
			// the picture's own EXIF data stays beside the notes
			Assert.Contains(PropertyTag.ImageDescription_ID, image.PropertyIdList);
		}
	}

	[Fact]
	public void AForeignCommentInTheNotesTagIsKeptInTheNotes()
	{
		using (Image image = Image.FromFile("data/foreign.jpg"))
		{
			// Before any Write, the notes tag is taken by another program. After one Write the
			// check turns false, yet the foreign text comes back through getExifTagAddon.
			Assert.True(Annotations.checkTagUsageBy3rdParty(image));

			Annotations annotations = Annotations.Read(image);
			Assert.True(annotations.NeverAnnotatedBefore);
			annotations.Add(new Annotation("Ann"));
			annotations.Write(image);

			Assert.False(Annotations.checkTagUsageBy3rdParty(image));
			Annotations read = Annotations.Read(image);
			string name = null, value = null;
			Assert.True(read.getExifTagAddon(ref name, ref value));
			Assert.Equal("ExifUserComment", name);
			Assert.Contains("written by another program", value);
			// Only Ann's note is counted; the foreign comment does not become a note.
			Assert.Equal(1, read.Count);
		}
	}

	[Fact]
	public void TheNoteColourTravelsThroughItsXmlForm()
	{
		Annotation note = new Annotation();
		// A fresh note's colour is the named WhiteSmoke, written with the NC: prefix.
		Assert.Equal("NC:WhiteSmoke", note.XmlBackColor);

		note.BackColor = Color.FromArgb(128, 10, 20, 30);
		Annotation other = new Annotation();
		other.XmlBackColor = note.XmlBackColor;
		// ToArgb compares only the four channels. Color equality also looks at whether a colour is
		// named, so a colour rebuilt from the string could differ as a Color value.
		Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), other.BackColor.ToArgb());

		other.XmlBackColor = "NC:Black";
		// A string with the NC: prefix gives back the named colour, which equals Color.Black.
		Assert.Equal(Color.Black, other.BackColor);
	}

	[Fact]
	public void ShrinkRoundTripsAndAnotherTagGivesNothing()
	{
		// Five thousand repeated x characters compress well, so the shrunk bytes must be shorter
		// than the input.
		byte[] data = Encoding.UTF8.GetBytes("<Annotations>" + new string('x', 5000) + "</Annotations>");
		byte[] shrunk = Shrink.EnShrink(data, "pink", 9);
		Assert.True(shrunk.Length < data.Length);
		Assert.Equal(data, Shrink.DeShrink(shrunk, "pink"));
		// Decoding with a tag other than the one used to encode gives an empty array, not an
		// exception.
		Assert.Empty(Shrink.DeShrink(shrunk, "other"));
		// A level of 10 is refused with null, while the level of 9 above is accepted.
		Assert.Null(Shrink.EnShrink(data, "pink", 10));
	}
}

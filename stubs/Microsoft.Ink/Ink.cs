// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. Ink holds the strokes, saves and loads them in this stand-in's own byte
// format (ink saved by the Tablet PC platform can't be read here) and copies them to the Windows
// Forms clipboard in that format.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public enum PersistenceFormat
	{
		InkSerializedFormat
	}

	public enum InkClipboardFormats
	{
		InkSerializedFormat
	}

	public enum InkClipboardModes
	{
		Cut,
		Copy
	}

	public class Ink : IDisposable
	{
		private const string FORMAT = "Ink Serialized Format";
		// "INK1" at the head of the saved bytes.
		private const int MAGIC = 0x314B4E49;

		internal readonly List<Stroke> List = new List<Stroke>();

		public event StrokesEventHandler InkAdded;
		public event StrokesEventHandler InkDeleted;

		/// <summary>
		/// A snapshot of the strokes, so strokes can be deleted while it is enumerated.
		/// </summary>
		public Strokes Strokes
		{
			get { return new Strokes(List); }
		}

		public Strokes CreateStrokes()
		{
			return new Strokes(new Stroke[0]);
		}

		public Rectangle GetBoundingBox()
		{
			return Strokes.GetBoundingBox();
		}

		public void DeleteStroke(Stroke stroke)
		{
			DeleteStrokes(new Strokes(new Stroke[] { stroke }));
		}

		public void DeleteStrokes()
		{
			DeleteStrokes(Strokes);
		}

		public void DeleteStrokes(Strokes strokes)
		{
			int count = List.Count;
			List.RemoveAll(strokes.List.Contains);
			if(List.Count < count && InkDeleted != null)
				InkDeleted(this, new StrokesEventArgs());
		}

		internal void Add(Strokes strokes)
		{
			List.AddRange(strokes);
			if(InkAdded != null)
				InkAdded(this, new StrokesEventArgs());
		}

		/// <summary>
		/// Puts the parts left by an eraser in the place of the stroke.
		/// </summary>
		internal void Replace(Stroke stroke, Strokes parts)
		{
			int i = List.IndexOf(stroke);
			List.RemoveAt(i);
			List.InsertRange(i, parts);
			if(InkDeleted != null)
				InkDeleted(this, new StrokesEventArgs());
			if(parts.Count > 0 && InkAdded != null)
				InkAdded(this, new StrokesEventArgs());
		}

		/// <summary>
		/// The strokes of which at least percentIntersect percent of the points lie in the rectangle.
		/// </summary>
		public Strokes HitTest(Rectangle selectionRectangle, float percentIntersect)
		{
			RectangleF r = selectionRectangle;
			return new Strokes(List.FindAll(s => Array.FindAll(s.Points, r.Contains).Length * 100f >= percentIntersect * s.Points.Length));
		}

		public Ink Clone()
		{
			Ink ink = new Ink();
			ink.Load(Save());
			return ink;
		}

		public byte[] Save()
		{
			return _save(List);
		}

		public byte[] Save(PersistenceFormat p)
		{
			return Save();
		}

		/// <summary>
		/// The ink becomes the strokes of what Save wrote.
		/// </summary>
		public void Load(byte[] inkdata)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(inkdata));
			if(r.ReadInt32() != MAGIC)
				throw new ArgumentException("Not ink saved by this ink platform.", "inkdata");
			List.Clear();
			for(int n = r.ReadInt32(); n > 0; n--)
			{
				DrawingAttributes da = new DrawingAttributes();
				da.Color = Color.FromArgb(r.ReadInt32());
				da.Width = r.ReadSingle();
				da.Height = r.ReadSingle();
				da.AntiAliased = r.ReadBoolean();
				da.FitToCurve = r.ReadBoolean();
				da.IgnorePressure = r.ReadBoolean();
				da.Transparency = r.ReadByte();
				da.RasterOperation = (RasterOperation)r.ReadInt32();
				da.PenTip = (PenTip)r.ReadInt32();
				PointF[] points = new PointF[r.ReadInt32()];
				for(int i = 0; i < points.Length; i++)
					points[i] = new PointF(r.ReadSingle(), r.ReadSingle());
				List.Add(new Stroke(points, da));
			}
		}

		private static byte[] _save(List<Stroke> strokes)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			w.Write(MAGIC);
			w.Write(strokes.Count);
			foreach(Stroke s in strokes)
			{
				DrawingAttributes da = s.DrawingAttributes;
				w.Write(da.Color.ToArgb());
				w.Write(da.Width);
				w.Write(da.Height);
				w.Write(da.AntiAliased);
				w.Write(da.FitToCurve);
				w.Write(da.IgnorePressure);
				w.Write(da.Transparency);
				w.Write((int)da.RasterOperation);
				w.Write((int)da.PenTip);
				w.Write(s.Points.Length);
				foreach(PointF p in s.Points)
				{
					w.Write(p.X);
					w.Write(p.Y);
				}
			}
			return m.ToArray();
		}

		/// <summary>
		/// Puts the strokes on the clipboard; Cut also deletes them from the ink.
		/// </summary>
		public IDataObject ClipboardCopy(Strokes strokes, InkClipboardFormats formats, InkClipboardModes modes)
		{
			DataObject data = new DataObject(FORMAT, _save(strokes.List));
			Clipboard.SetDataObject(data, true);
			if(modes == InkClipboardModes.Cut)
				DeleteStrokes(strokes);
			return data;
		}

		public bool CanPaste()
		{
			return Clipboard.ContainsData(FORMAT);
		}

		/// <summary>
		/// Adds the strokes on the clipboard with their bounding box's top-left at the point (in
		/// ink space) and returns them.
		/// </summary>
		public Strokes ClipboardPaste(Point pt)
		{
			Ink pasted = new Ink();
			pasted.Load((byte[])Clipboard.GetData(FORMAT));
			Strokes strokes = pasted.Strokes;
			Rectangle r = strokes.GetBoundingBox();
			strokes.Move(pt.X - r.X, pt.Y - r.Y);
			Add(strokes);
			return strokes;
		}

		/// <summary>
		/// The ink holds no unmanaged resources.
		/// </summary>
		public void Dispose()
		{
		}
	}
}

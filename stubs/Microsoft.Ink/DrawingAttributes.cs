// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. How a stroke is drawn: colour, pen size in ink space (0.01 mm),
// transparency, tip and raster operation (MaskPen is the highlighter).
using System.Drawing;

namespace Microsoft.Ink
{
	public enum RasterOperation
	{
		CopyPen,
		MaskPen
	}

	public enum PenTip
	{
		Ball,
		Rectangle
	}

	public class DrawingAttributes
	{
		public Color Color { get; set; } = Color.Black;
		public float Width { get; set; } = 100;
		public float Height { get; set; } = 100;
		public bool AntiAliased { get; set; } = true;
		public bool FitToCurve { get; set; }
		/// <summary>
		/// A mouse has no pressure, so every stroke is drawn at its full size either way.
		/// </summary>
		public bool IgnorePressure { get; set; }
		/// <summary>
		/// 0 is opaque, 255 fully transparent.
		/// </summary>
		public byte Transparency { get; set; }
		public RasterOperation RasterOperation { get; set; }
		public PenTip PenTip { get; set; }

		internal DrawingAttributes Clone()
		{
			return (DrawingAttributes)MemberwiseClone();
		}
	}
}

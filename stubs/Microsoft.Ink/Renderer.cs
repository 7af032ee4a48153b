// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. Draws strokes into any Graphics and converts between pixels and ink space
// (HIMETRIC, 0.01 mm) at the screen's resolution, with no view transform.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Microsoft.Ink
{
	public class Renderer
	{
		private const float HIMETRIC_PER_INCH = 2540f;
		// Ink is collected on the screen, so it is converted at the screen's resolution whatever
		// the Graphics it is handed: a picture's Graphics has the picture's resolution.
		private static readonly float DpiX, DpiY;

		static Renderer()
		{
			using(Graphics g = Graphics.FromHwnd(IntPtr.Zero))
			{
				DpiX = g.DpiX;
				DpiY = g.DpiY;
			}
		}

		public void Draw(Graphics g, Strokes strokes)
		{
			foreach(Stroke s in strokes)
				Draw(g, s);
		}

		public void Draw(Graphics g, Stroke stroke)
		{
			Draw(g, stroke.Points, stroke.DrawingAttributes);
		}

		public void PixelToInkSpace(Graphics g, ref Point pt)
		{
			pt = Point.Round(ToInkSpace(pt));
		}

		public void InkSpaceToPixel(Graphics g, ref Point pt)
		{
			pt = Point.Round(ToPixel(pt));
		}

		internal static PointF ToInkSpace(PointF pt)
		{
			return new PointF(pt.X * HIMETRIC_PER_INCH / DpiX, pt.Y * HIMETRIC_PER_INCH / DpiY);
		}

		internal static PointF ToPixel(PointF pt)
		{
			return new PointF(pt.X * DpiX / HIMETRIC_PER_INCH, pt.Y * DpiY / HIMETRIC_PER_INCH);
		}

		/// <summary>
		/// A MaskPen stroke is the highlighter: drawn at half its opacity, so what lies under it
		/// shows through.
		/// </summary>
		internal static void Draw(Graphics g, PointF[] points, DrawingAttributes da)
		{
			PointF[] p = Array.ConvertAll(points, ToPixel);
			int alpha = 255 - da.Transparency;
			if(da.RasterOperation == RasterOperation.MaskPen)
				alpha /= 2;
			Color color = Color.FromArgb(alpha, da.Color);
			float width = da.Width * DpiX / HIMETRIC_PER_INCH, height = da.Height * DpiY / HIMETRIC_PER_INCH;
			SmoothingMode smoothing = g.SmoothingMode;
			g.SmoothingMode = da.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
			if(p.Length == 1)
			{
				using(Brush b = new SolidBrush(color))
				{
					RectangleF dot = new RectangleF(p[0].X - width / 2, p[0].Y - height / 2, width, height);
					if(da.PenTip == PenTip.Ball)
						g.FillEllipse(b, dot);
					else
						g.FillRectangle(b, dot);
				}
			}
			else
			{
				using(Pen pen = new Pen(color, width))
				{
					// The pen's tip is width by height.
					if(height != width)
						pen.ScaleTransform(1, height / width);
					if(da.PenTip == PenTip.Ball)
					{
						pen.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Flat);
						pen.LineJoin = LineJoin.Round;
					}
					else
					{
						pen.SetLineCap(LineCap.Square, LineCap.Square, DashCap.Flat);
					}
					if(da.FitToCurve)
						g.DrawCurve(pen, p);
					else
						g.DrawLines(pen, p);
				}
			}
			g.SmoothingMode = smoothing;
		}
	}
}

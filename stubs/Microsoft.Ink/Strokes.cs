// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. A stroke is a polyline in ink space (HIMETRIC, 0.01 mm) with its drawing
// attributes; Strokes is a collection of an ink's own strokes, so its geometry calls move them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Microsoft.Ink
{
	public class Stroke
	{
		internal PointF[] Points;

		internal Stroke(PointF[] points, DrawingAttributes drawingAttributes)
		{
			Points = points;
			DrawingAttributes = drawingAttributes;
		}

		public DrawingAttributes DrawingAttributes { get; }

		/// <summary>
		/// The parts of the stroke outside the circle of the given centre and radius, or null
		/// when the circle touches no part of the stroke.
		/// </summary>
		internal List<PointF[]> Erase(PointF centre, float radius)
		{
			List<PointF[]> parts = new List<PointF[]>();
			List<PointF> part = new List<PointF>();
			bool hit = false;
			// The first segment is the first point alone, so a one-point stroke is hit like a dot.
			for(int i = 0; i < Points.Length; i++)
			{
				PointF a = Points[Math.Max(i - 1, 0)], b = Points[i];
				float t0, t1;
				if(!_cut(a, b, centre, radius, out t0, out t1))
				{
					part.Add(b);
					continue;
				}
				hit = true;
				if(t0 > 0) part.Add(_lerp(a, b, t0));
				if(part.Count > 1) parts.Add(part.ToArray());
				part = new List<PointF>();
				if(t1 < 1)
				{
					part.Add(_lerp(a, b, t1));
					part.Add(b);
				}
			}
			if(part.Count > 1) parts.Add(part.ToArray());
			return hit ? parts : null;
		}

		/// <summary>
		/// Where the segment a-b runs inside the circle, as fractions t0 &lt; t1 of its length.
		/// </summary>
		private static bool _cut(PointF a, PointF b, PointF centre, float radius, out float t0, out float t1)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y, fx = a.X - centre.X, fy = a.Y - centre.Y;
			float qa = dx * dx + dy * dy, qb = 2 * (fx * dx + fy * dy), qc = fx * fx + fy * fy - radius * radius;
			t0 = 0;
			t1 = 1;
			if(qa == 0) return qc < 0;
			float d = qb * qb - 4 * qa * qc;
			if(d <= 0) return false;
			t0 = Math.Max(0, (-qb - (float)Math.Sqrt(d)) / (2 * qa));
			t1 = Math.Min(1, (-qb + (float)Math.Sqrt(d)) / (2 * qa));
			return t0 < t1;
		}

		private static PointF _lerp(PointF a, PointF b, float t)
		{
			return new PointF(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y));
		}
	}

	public class Strokes : IEnumerable<Stroke>
	{
		internal readonly List<Stroke> List;

		internal Strokes(IEnumerable<Stroke> strokes)
		{
			List = new List<Stroke>(strokes);
		}

		public int Count
		{
			get { return List.Count; }
		}

		public IEnumerator<Stroke> GetEnumerator()
		{
			return List.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}

		/// <summary>
		/// The smallest rectangle in ink space holding every point of the strokes; empty when
		/// there are none.
		/// </summary>
		public Rectangle GetBoundingBox()
		{
			RectangleF r = Bounds;
			return Rectangle.FromLTRB((int)Math.Floor(r.Left), (int)Math.Floor(r.Top), (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
		}

		internal RectangleF Bounds
		{
			get
			{
				float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
				foreach(Stroke s in List)
				{
					foreach(PointF p in s.Points)
					{
						left = Math.Min(left, p.X);
						top = Math.Min(top, p.Y);
						right = Math.Max(right, p.X);
						bottom = Math.Max(bottom, p.Y);
					}
				}
				return left > right ? RectangleF.Empty : RectangleF.FromLTRB(left, top, right, bottom);
			}
		}

		public void Move(float offsetX, float offsetY)
		{
			using(Matrix m = new Matrix())
			{
				m.Translate(offsetX, offsetY);
				Transform(m, false);
			}
		}

		/// <summary>
		/// Scales about the ink-space origin; pen sizes stay.
		/// </summary>
		public void Scale(float scaleX, float scaleY)
		{
			using(Matrix m = new Matrix())
			{
				m.Scale(scaleX, scaleY);
				Transform(m, false);
			}
		}

		/// <summary>
		/// Rotates clockwise on the screen (ink space grows downwards) about the given point.
		/// </summary>
		public void Rotate(float degrees, Point point)
		{
			using(Matrix m = new Matrix())
			{
				m.RotateAt(degrees, point);
				Transform(m, false);
			}
		}

		/// <summary>
		/// Transforms every point; with applyOnPenWidth the pen width and height take the scale
		/// of the matrix' x and y axes.
		/// </summary>
		public void Transform(Matrix inkTransform, bool applyOnPenWidth)
		{
			float[] e = inkTransform.Elements;
			foreach(Stroke s in List)
			{
				inkTransform.TransformPoints(s.Points);
				if(applyOnPenWidth)
				{
					s.DrawingAttributes.Width *= (float)Math.Sqrt(e[0] * e[0] + e[1] * e[1]);
					s.DrawingAttributes.Height *= (float)Math.Sqrt(e[2] * e[2] + e[3] * e[3]);
				}
			}
		}
	}
}

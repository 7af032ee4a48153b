// Stand-in for the Tablet PC ink platform (Microsoft.Ink), which can't be had here; written from
// the project's callers. InkPicture is a PictureBox that paints its picture with the ink on top and
// takes ink from the mouse (the left button is the pen): in Ink mode it draws strokes, in Delete
// mode it erases, in Select mode it selects strokes with a lasso and moves or resizes (by a
// corner) the selection. Ink is in ink space (HIMETRIC, 0.01 mm) from the control's top-left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public enum InkOverlayEditingMode
	{
		Ink,
		Delete,
		Select
	}

	public enum InkOverlayEraserMode
	{
		StrokeErase,
		PointErase
	}

	public enum CollectionMode
	{
		InkOnly,
		InkAndGesture
	}

	public class InkPicture : PictureBox
	{
		// Half the side of a resize handle, in pixels.
		private const int HANDLE = 4;

		private enum Drag { None, Ink, Erase, Lasso, Move, Resize }

		private Ink _ink = new Ink();
		private List<Stroke> _selection = new List<Stroke>();
		private readonly Cursor _mouse = new Cursor();
		private Drag _drag = Drag.None;
		// The stroke or lasso being drawn, in ink space.
		private List<PointF> _points;
		private PointF _last, _anchor, _corner;
		private Rectangle _oldSelectionBox;
		private bool _resized;

		public event InkCollectorStrokeEventHandler Stroke;
		public event InkCollectorCursorInRangeEventHandler CursorInRange;
		public event InkCollectorCursorOutOfRangeEventHandler CursorOutOfRange;
		public event InkCollectorNewInAirPacketsEventHandler NewInAirPackets;
		public event InkOverlayPaintingEventHandler Painting;
		public event EventHandler SelectionChanged;
		public event InkOverlaySelectionResizedEventHandler SelectionResized;

		/// <summary>
		/// Never raised: no gesture recognizer can be had here.
		/// </summary>
		public event InkCollectorGestureEventHandler Gesture
		{
			add { }
			remove { }
		}

		public InkPicture()
		{
			DoubleBuffered = true;
		}

		/// <summary>
		/// Back to DockStyle.None, the control takes back the bounds it had before it was docked,
		/// as on Windows: Mono's Windows Forms gives it those bounds but leaves its window at the
		/// docked ones, which the control takes again later, so the window is set to them here.
		/// </summary>
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set
			{
				base.Dock = value;
				if(value != DockStyle.None) return;
				Rectangle undocked = Bounds;
				UpdateBounds();
				Bounds = undocked;
			}
		}

		public Ink Ink
		{
			get { return _ink; }
			set
			{
				_ink = value;
				Invalidate();
			}
		}

		public bool InkEnabled { get; set; } = true;
		public InkOverlayEditingMode EditingMode { get; set; }
		public InkOverlayEraserMode EraserMode { get; set; }
		/// <summary>
		/// The eraser's diameter in ink space.
		/// </summary>
		public int EraserWidth { get; set; } = 200;
		public DrawingAttributes DefaultDrawingAttributes { get; } = new DrawingAttributes();
		public Renderer Renderer { get; } = new Renderer();
		/// <summary>
		/// Accepted and changes nothing: only ink is collected, there is no gesture recognizer.
		/// </summary>
		public CollectionMode CollectionMode { get; set; }
		/// <summary>
		/// Accepted and changes nothing: the mouse is captured while its button is down, so a
		/// stroke goes on outside the control whatever the margins.
		/// </summary>
		public int MarginX { get; set; }
		public int MarginY { get; set; }

		/// <summary>
		/// Accepted and changes nothing: there is no gesture recognizer.
		/// </summary>
		public void SetGestureStatus(ApplicationGesture gesture, bool listen)
		{
		}

		/// <summary>
		/// The selected strokes that are still in the ink.
		/// </summary>
		public Strokes Selection
		{
			get { return new Strokes(_selection.FindAll(_ink.List.Contains)); }
			set
			{
				bool changed = value.Count != _selection.Count || !_selection.TrueForAll(value.List.Contains);
				_selection = new List<Stroke>(value);
				Invalidate();
				if(changed && SelectionChanged != null)
					SelectionChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if(CursorInRange != null)
				CursorInRange(this, new InkCollectorCursorInRangeEventArgs(_mouse));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if(CursorOutOfRange != null)
				CursorOutOfRange(this, new InkCollectorCursorOutOfRangeEventArgs());
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(!InkEnabled || e.Button != MouseButtons.Left) return;

			_last = Renderer.ToInkSpace(e.Location);
			switch(EditingMode)
			{
				case InkOverlayEditingMode.Ink:
					_drag = Drag.Ink;
					_points = new List<PointF> { _last };
					break;
				case InkOverlayEditingMode.Delete:
					_drag = Drag.Erase;
					_erase(_last, _last);
					break;
				case InkOverlayEditingMode.Select:
					_oldSelectionBox = Selection.GetBoundingBox();
					_drag = _selectDrag(e.Location);
					_points = new List<PointF> { _last };
					_resized = false;
					break;
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(_drag == Drag.None)
			{
				if(e.Button == MouseButtons.None && NewInAirPackets != null)
					NewInAirPackets(this, new InkCollectorNewInAirPacketsEventArgs(_mouse));
				return;
			}

			PointF p = Renderer.ToInkSpace(e.Location);
			switch(_drag)
			{
				case Drag.Ink:
				case Drag.Lasso:
					_points.Add(p);
					break;
				case Drag.Erase:
					_erase(_last, p);
					break;
				case Drag.Move:
					Selection.Move(p.X - _last.X, p.Y - _last.Y);
					break;
				case Drag.Resize:
					_resize(p);
					break;
			}
			_last = p;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(_drag == Drag.None || e.Button != MouseButtons.Left) return;

			Drag drag = _drag;
			_drag = Drag.None;
			switch(drag)
			{
				case Drag.Ink:
					Stroke stroke = new Stroke(_points.ToArray(), DefaultDrawingAttributes.Clone());
					InkCollectorStrokeEventArgs args = new InkCollectorStrokeEventArgs(stroke);
					if(Stroke != null)
						Stroke(this, args);
					if(!args.Cancel)
						_ink.Add(new Strokes(new Stroke[] { stroke }));
					break;
				case Drag.Lasso:
					Selection = new Strokes(_lassoed());
					break;
				case Drag.Resize:
					if(_resized && SelectionResized != null)
						SelectionResized(this, new InkOverlaySelectionResizedEventArgs(_oldSelectionBox));
					break;
			}
			_points = null;
			Invalidate();
		}

		/// <summary>
		/// What a press at the point (in pixels) does in Select mode: on a corner of the selection
		/// it resizes the selection, the opposite corner staying where it is; on the selection (or
		/// within a handle's reach of it) it moves the selection; elsewhere it draws a lasso.
		/// </summary>
		private Drag _selectDrag(Point p)
		{
			if(Selection.Count == 0) return Drag.Lasso;

			RectangleF box = Selection.Bounds;
			PointF[] corners = { box.Location, new PointF(box.Right, box.Top), new PointF(box.Right, box.Bottom), new PointF(box.Left, box.Bottom) };
			for(int i = 0; i < 4; i++)
			{
				PointF c = Renderer.ToPixel(corners[i]);
				if(Math.Abs(c.X - p.X) <= HANDLE && Math.Abs(c.Y - p.Y) <= HANDLE)
				{
					_corner = corners[i];
					_anchor = corners[(i + 2) % 4];
					return Drag.Resize;
				}
			}
			PointF tl = Renderer.ToPixel(corners[0]), br = Renderer.ToPixel(corners[2]);
			return RectangleF.FromLTRB(tl.X - HANDLE, tl.Y - HANDLE, br.X + HANDLE, br.Y + HANDLE).Contains(p) ? Drag.Move : Drag.Lasso;
		}

		/// <summary>
		/// Scales the selection about the anchor so that the dragged corner comes to the point; an
		/// axis along which the selection or the drag has no extent keeps its scale.
		/// </summary>
		private void _resize(PointF p)
		{
			float sx = 1, sy = 1;
			if(_corner.X != _anchor.X && p.X != _anchor.X)
			{
				sx = (p.X - _anchor.X) / (_corner.X - _anchor.X);
				_corner.X = p.X;
			}
			if(_corner.Y != _anchor.Y && p.Y != _anchor.Y)
			{
				sy = (p.Y - _anchor.Y) / (_corner.Y - _anchor.Y);
				_corner.Y = p.Y;
			}
			Strokes selection = Selection;
			selection.Move(-_anchor.X, -_anchor.Y);
			selection.Scale(sx, sy);
			selection.Move(_anchor.X, _anchor.Y);
			_resized = true;
		}

		/// <summary>
		/// The strokes with at least half their points inside the lasso.
		/// </summary>
		private List<Stroke> _lassoed()
		{
			if(_points.Count < 3) return new List<Stroke>();

			using(GraphicsPath lasso = new GraphicsPath())
			{
				lasso.AddPolygon(_points.ToArray());
				return _ink.List.FindAll(s => Array.FindAll(s.Points, lasso.IsVisible).Length * 2 >= s.Points.Length);
			}
		}

		/// <summary>
		/// Erases along the line from one point to the other, in steps of half the eraser's width.
		/// </summary>
		private void _erase(PointF from, PointF to)
		{
			float radius = EraserWidth / 2f;
			double length = Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y));
			int steps = (int)(length / Math.Max(radius, 1)) + 1;
			for(int i = 1; i <= steps; i++)
			{
				PointF c = new PointF(from.X + (to.X - from.X) * i / steps, from.Y + (to.Y - from.Y) * i / steps);
				foreach(Stroke s in _ink.Strokes)
				{
					List<PointF[]> parts = s.Erase(c, radius);
					if(parts == null) continue;
					if(EraserMode == InkOverlayEraserMode.StrokeErase)
						_ink.DeleteStroke(s);
					else
						_ink.Replace(s, new Strokes(parts.ConvertAll(part => new Stroke(part, s.DrawingAttributes.Clone()))));
				}
			}
		}

		/// <summary>
		/// Paints the picture, raises Painting, then paints the ink, the stroke or lasso being
		/// drawn, and the selection's box with its corner handles.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			// The picture is stretched over the control (the viewer's StretchImage) by a texture
			// brush: drawn as an image into Mono's double buffer, a 24-bit JPEG at its own size
			// shows nothing.
			if(Image != null)
				using(TextureBrush picture = new TextureBrush(Image))
				{
					picture.ScaleTransform((float)ClientSize.Width / Image.Width, (float)ClientSize.Height / Image.Height);
					g.FillRectangle(picture, ClientRectangle);
				}
			if(Painting != null)
				Painting(this, new InkOverlayPaintingEventArgs(g, pe.ClipRectangle));
			Renderer.Draw(g, _ink.Strokes);

			if(_drag == Drag.Ink)
				Renderer.Draw(g, _points.ToArray(), DefaultDrawingAttributes);
			using(Pen dashed = new Pen(Color.Gray))
			{
				dashed.DashStyle = DashStyle.Dash;
				if(_drag == Drag.Lasso && _points.Count > 1)
					g.DrawLines(dashed, _points.ConvertAll(Renderer.ToPixel).ToArray());

				Strokes selection = Selection;
				if(selection.Count == 0) return;
				RectangleF box = selection.Bounds;
				PointF tl = Renderer.ToPixel(box.Location), br = Renderer.ToPixel(new PointF(box.Right, box.Bottom));
				g.DrawRectangle(dashed, tl.X, tl.Y, br.X - tl.X, br.Y - tl.Y);
				foreach(PointF c in new PointF[] { tl, new PointF(br.X, tl.Y), br, new PointF(tl.X, br.Y) })
					g.FillRectangle(Brushes.Gray, c.X - HANDLE, c.Y - HANDLE, 2 * HANDLE, 2 * HANDLE);
			}
		}
	}
}

/*
 * Builds the outline from four cubic Bezier corners joined by straight edges, in clockwise order
 * starting at the top-left. The outline is assigned as the control's Region, so everything outside
 * it is clipped. Paint strokes the same path when a border is wanted. Changes to colour, dash
 * style or the border flag only show on the control's next repaint, because their setters do not
 * invalidate it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pink.controls
{
	/// <summary>
	/// Clips a control to a rounded rectangle and optionally strokes its outline; the path is
	/// rebuilt whenever the control is resized or a curve value is set.
	/// </summary>
	public class RoundCornerPainter
	{
		Control           _control         = null;
		GraphicsPath      _graphicsPath    = null;
		/// <summary>
		/// _curveWidth is how far from each corner the straight edge stops and the curve begins;
		/// _curveControl places the Bezier control points that distance from the corner.
		/// </summary>
		float             _curveWidth      = STANDARD_CURVE_WIDTH;
		float			  _curveControl    = STANDARD_CURVE_CONTROL;
		Color			  _borderColor     = STANDARD_BORDER_COLOR;
		bool              _paintBorder     = true;
        DashStyle         _borderDashStyle = DashStyle.Solid;
		public static readonly float STANDARD_CURVE_WIDTH = 8f;
		public static readonly float STANDARD_CURVE_CONTROL = 5f;
		public static readonly Color STANDARD_BORDER_COLOR = Color.White;

		public RoundCornerPainter()
		{
		}

		public RoundCornerPainter( Control control )
		{
			attachTo( control );
		}

		public float CurveWidth
		{
			get
			{
				return _curveWidth;
			}
			set
			{
				_curveWidth = value;

				if( _control != null )
				{
					createRoundCornerPath( _control );
				}
			}
		}

		public float CurveControl
		{
			get
			{
				return _curveControl;
			}
			set
			{
				_curveControl = value;

				if( _control != null )
				{
					createRoundCornerPath( _control );
				}
			}
		}

		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
			}
		}

		public bool PaintBorder
		{
			get
			{
				return _paintBorder;
			}
			set
			{
				_paintBorder = value;
			}
		}

        public DashStyle BorderDashStyle
        {
            get
            {
                return _borderDashStyle;
            }
            set
            {
                _borderDashStyle = value;
            }
        }

        private void attachTo( Control control )
		{
			// Unhooks the previous control so one painter never draws on two controls; the old
			// control keeps the Region it was last given.
			if( _control != null )
			{
                _control.Paint -= new PaintEventHandler( control_Paint );
				_control.SizeChanged -= new EventHandler( control_SizeChanged );
			}

			_control = control;

            _control.Paint += new PaintEventHandler( control_Paint );
			_control.SizeChanged += new EventHandler( control_SizeChanged );

			createRoundCornerPath( _control );
		}

		private void createRoundCornerPath( Control control )
		{
			if( _graphicsPath != null )
			{
				_graphicsPath.Dispose();
			}
			_graphicsPath = new GraphicsPath();
			_graphicsPath.StartFigure();

			Rectangle r = control.ClientRectangle;
			// The origin comes from ClientRectangle but the extent comes from Bounds. For example,
			// a 100x40 control with width 8 and control 5 gets a top-left curve from (0,8) through
			// (0,5) and (5,0) to (8,0), a top edge to (92,0), and a right edge from (100,8) to
			// (100,32).
			Size      s = new Size( control.Bounds.Width, control.Bounds.Height );

			float startX  = r.X;
			float startY  = r.Y + _curveWidth;
			float startCX = r.X;
			float startCY = r.Y + _curveControl;
			float endCX   = r.X + _curveControl;
			float endCY   = r.Y;
			float endX    = r.X + _curveWidth;
			float endY    = r.Y;
			_graphicsPath.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

			_graphicsPath.AddLine( r.X + _curveWidth, r.Y, r.X + s.Width - _curveWidth, r.Y );

			startX  = r.X + s.Width - _curveWidth;
			startY  = r.Y;
			startCX = r.X + s.Width - _curveControl;
			startCY = r.Y;
			endCX   = r.X + s.Width;
			endCY   = r.Y + _curveControl;
			endX    = r.X + s.Width;
			endY    = r.Y + _curveWidth;
			_graphicsPath.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

			_graphicsPath.AddLine( (r.X + s.Width), r.Y + _curveWidth, 
				(r.X + s.Width), r.Y + s.Height - _curveWidth );

			startX  = r.X + s.Width;
			startY  = r.Y + s.Height - _curveWidth;
			startCX = r.X + s.Width;
			startCY = r.Y + s.Height - _curveControl;
			endCX   = r.X + s.Width - _curveControl;
			endCY   = r.Y + s.Height;
			endX    = r.X + s.Width - _curveWidth;
			endY    = r.Y + s.Height;
			_graphicsPath.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

			_graphicsPath.AddLine( r.X + s.Width - _curveWidth, (r.Y + s.Height), 
				r.X + _curveWidth, (r.Y + s.Height) );

			startX  = r.X + _curveWidth;
			startY  = r.Y + s.Height;
			startCX = r.X + _curveControl;
			startCY = r.Y + s.Height;
			endCX   = r.X;
			endCY   = r.Y + s.Height - _curveControl;
			endX    = r.X;
			endY    = r.Y + s.Height - _curveWidth;
			_graphicsPath.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

			_graphicsPath.AddLine( r.X, r.Y + s.Height - _curveWidth, r.X, r.Y + _curveWidth );

			_graphicsPath.CloseFigure();

			// The Region clips the control to the path; passing true to Invalidate repaints child
			// controls as well.
			control.Region = new Region( _graphicsPath );
			control.Invalidate( control.Region, true );
		}

        private void control_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
        {
            if( _paintBorder && _graphicsPath != null )
            {
                // The 2-pixel pen is centred on the path, so its outer half falls outside the
                // region and is clipped.
                Pen pen = new Pen( _borderColor, 2 );
                pen.Alignment   = PenAlignment.Center;
                pen.DashStyle   = _borderDashStyle;

                e.Graphics.DrawPath( pen, _graphicsPath );
                pen.Dispose();
            }
        }

		private void control_SizeChanged( object sender, System.EventArgs e )
		{
			// Uses sender rather than _control; after attachTo the two are the same control.
			Control control = sender as Control;

			createRoundCornerPath( control );
		}
	}
}

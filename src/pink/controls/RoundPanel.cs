/*
 * A panel with a fixed light background whose corners are rounded with an 8-pixel curve and
 * control points 5 pixels from each corner. Each Resize rebuilds the outline path, clips the panel
 * to it through Region and invalidates that area. OnPaint then strokes the path in white. Before
 * the first Resize there is no path, so no outline is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pink.controls
{
	public class RoundPanel : System.Windows.Forms.Panel
	{
        GraphicsPath _path = null;
        private System.ComponentModel.Container components = null;

		public RoundPanel()
		{
			///
			/// This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            //
            // RoundPanel
            //
            this.BackColor = Color.FromArgb(240, 241, 245);
            this.Resize += new EventHandler(RoundPanel_Resize);
		}
		#endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints the background first, so the outline is drawn on top of it.
            base.OnPaint( e );

            if( _path != null )
            {
                Pen pen = new Pen( Color.White, 2 );
                pen.Alignment = PenAlignment.Center;

                // The pen is centred on the path, so the half lying outside the Region is clipped
                // away.
                e.Graphics.DrawPath( pen, _path );
                pen.Dispose();
            }
        }

        /// <summary>
        /// For a 200x100 client area the top edge runs from (8,0) to (192,0), the right edge from
        /// (200,8) to (200,92), and each corner curve spans 8 pixels.
        /// </summary>
        private void RoundPanel_Resize(object sender, EventArgs e)
        {
            if( _path != null )
            {
                // The old path is disposed before being replaced, so OnPaint only ever sees the
                // current one.
                _path.Dispose();
            }
            _path = new GraphicsPath();
            _path.StartFigure();

            float startX  = 0;
            float startY  = 8;
            float startCX = 0;
            float startCY = 5;
            float endCX   = 5;
            float endCY   = 0;
            float endX    = 8;
            float endY    = 0;
            _path.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

            _path.AddLine( 8, 0,  this.ClientSize.Width - 8, 0 );

            startX  = this.ClientSize.Width - 8;
            startY  = 0;
            startCX = this.ClientSize.Width - 5;
            startCY = 0;
            endCX   = this.ClientSize.Width;
            endCY   = 5;
            endX    = this.ClientSize.Width;
            endY    = 8;
            _path.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

            _path.AddLine( this.ClientSize.Width, 8, 
                this.ClientSize.Width, this.ClientSize.Height - 8 );

            startX  = this.ClientSize.Width;
            startY  = this.ClientSize.Height - 8;
            startCX = this.ClientSize.Width;
            startCY = this.ClientSize.Height - 5;
            endCX   = this.ClientSize.Width - 5;
            endCY   = this.ClientSize.Height;
            endX    = this.ClientSize.Width - 8;
            endY    = this.ClientSize.Height;
            _path.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

            _path.AddLine( this.ClientSize.Width - 8, this.ClientSize.Height, 
                8, this.ClientSize.Height );

            startX  = 8;
            startY  = this.ClientSize.Height;
            startCX = 5;
            startCY = this.ClientSize.Height;
            endCX   = 0;
            endCY   = this.ClientSize.Height - 5;
            endX    = 0;
            endY    = this.ClientSize.Height - 8;
            _path.AddBezier( startX, startY, startCX, startCY, endCX, endCY, endX, endY );

            _path.AddLine( 0, this.ClientSize.Height - 8, 0, 8 );

            _path.CloseFigure();

            this.Region = new Region( _path );
            // This Invalidate overload does not include child controls, so only the panel's own
            // surface is repainted.
            this.Invalidate( this.Region );
        }
	}
}

/*
 * Renders a source picture as the panel background, stretched so that two fixed-size ends keep
 * their proportions while one source line fills the extra space, horizontally, vertically or both.
 * OrigSizeX/Y give the design size and BreakPointX/Y where the stretched line sits within it.
 * Rendering happens on the first paint and on each resize at run time; the result becomes the
 * inherited BackgroundImage, while in the designer it is drawn straight onto the paint surface on
 * every background paint. Setting BackGroundImage alone does not re-render.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace pink.xui
{
    public enum XUIPanelMode
    {
        Default,
        Split,
        Stretch
    }
    public enum XUIPanelOrientation
    {
        Horizontal,
        Vertical,
        Both
    }
    /// <summary>
    /// Summary description for XUIPanel.
    /// </summary>
    public class XUIPanel : System.Windows.Forms.Panel
    {
        #region Private memebers
        private System.ComponentModel.Container components = null;
        private Image _image = null;
        /// <summary>
        /// Set after the first render from a paint call, so later paints reuse the cached
        /// background until a resize.
        /// </summary>
        private bool _initial = false;
        /// <summary>
        /// Break points and design sizes start at 0; _doPaint draws nothing until both design sizes
        /// are set, even for a single orientation.
        /// </summary>
        private int _breakPointX = 0;
        private int _origSizeX = 0;
        private int _breakPointY = 0;
        private int _origSizeY = 0;
        private XUIPanelMode _mode = XUIPanelMode.Split;
        private XUIPanelOrientation _orientation = XUIPanelOrientation.Horizontal;
        #endregion

        #region Constructor and destructor
        public XUIPanel()
        {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Public methods
        public XUIPanelMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        public XUIPanelOrientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }
        /// <summary>
        /// Clamped to at least 1, so once set the design size can never cause a division by zero.
        /// </summary>
        public int OrigSizeX
        {
            get { return _origSizeX; }
            set 
            { 
                _origSizeX = value;
                if (_origSizeX <= 0)
                    _origSizeX = 1;
            }
        }
        /// <summary>
        /// Negative values become 0, which puts the stretched column at the left edge.
        /// </summary>
        public int BreakPointX
        {
            get { return _breakPointX; }
            set 
            { 
                _breakPointX = value;
                if (_breakPointX <= 0)
                    _breakPointX = 0;
            }
        }
        public int OrigSizeY
        {
            get { return _origSizeY; }
            set 
            { 
                _origSizeY = value;
                if (_origSizeY <= 0)
                    _origSizeY = 1;
            }
        }
        public int BreakPointY
        {
            get { return _breakPointY; }
            set 
            { 
                _breakPointY = value;
                if (_breakPointY <= 0)
                    _breakPointY = 0;
            }
        }
        /// <summary>
        /// Source picture, distinct from the inherited BackgroundImage that receives the rendered
        /// result.
        /// </summary>
        public System.Drawing.Image BackGroundImage
        {
            get { return _image; }
            set 
            { 
                _image = value; 
            }
        }
        #endregion
        #region Protected methods
        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
            // The designer path is skipped here because it needs paint arguments to draw on.
            if (!base.DesignMode)
            _doPaint(null);
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground (pevent);
            // In the designer this renders on every background paint, since no cached image is
            // kept there.
            if (!_initial || base.DesignMode)
            {
                _doPaint(pevent);
                _initial = true;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            if (!_initial)
            {
                _doPaint(e);
                _initial = true;
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// e may be null only at run time, where it is not used; the designer branch relies on the
        /// paint arguments.
        /// </summary>
        private void _doPaint(PaintEventArgs e)
        {
            if (_image == null)
                return;
            if (!this.Visible)
                return;
            if (_origSizeX == 0 || _origSizeY == 0)
                return;
            if (this.Height <= 0 || this.Width <= 0)
                return;

            // Renders into a new bitmap cleared to BackColor, so areas the picture does not cover
            // show that colour.
            Bitmap b = new Bitmap(this.Width, this.Height);
            Graphics g = Graphics.FromImage(b);
            g.Clear(this.BackColor);
            switch (_orientation)
            {
                case XUIPanelOrientation.Horizontal:
                    _doHorizontal(_image,this.Width,this.Height,_breakPointX,_origSizeX,g);
                    break;
                case XUIPanelOrientation.Vertical:
                    _doVertical(_image,this.Width,this.Height,_breakPointY,_origSizeY,g);
                    break;
                case XUIPanelOrientation.Both:
                    _doHorizontalAndVertical(_image,this.Width,this.Height,
                        _breakPointX,_origSizeX,_breakPointY,_origSizeY,g);
                    break;
            }
            g.Dispose();
            if (!base.DesignMode)
            {
                // The previous rendered background is disposed before it is replaced, since this
                // panel created it.
                if (this.BackgroundImage != null)
                    this.BackgroundImage.Dispose();
                this.BackgroundImage = b;
            }
            else
            {
                e.Graphics.Clear(this.BackColor);
                e.Graphics.DrawImage(b,0,0);
                b.Dispose();
            }
        }
        /// <summary>
        /// Stretches horizontally into a panel-sized intermediate bitmap, then stretches that
        /// bitmap vertically; when the panel is smaller than the design size in both directions the
        /// picture is drawn unstretched at design size.
        /// </summary>
        private void _doHorizontalAndVertical(Image src, 
            int width, int height, 
            int breakPointX, int origSizeX,
            int breakPointY, int origSizeY, 
            Graphics g)
        {
            if (src == null || origSizeX == 0 || origSizeY == 0)
                return;
            if (width < origSizeX && height < origSizeY)
            {
                g.DrawImage(src,new Rectangle(0,0,origSizeX,origSizeY));
                return;
            }
            Bitmap s = new Bitmap(width,height,g);
            Graphics sg = Graphics.FromImage(s);
            _doHorizontal(src,width,height,breakPointX,origSizeX,sg);
            sg.Dispose();
            _doVertical(s,width,height,breakPointY,origSizeY,g);
            s.Dispose();
        }
        /// <summary>
        /// The source splits at the same fraction as the break point. Example: origSize 200,
        /// breakPoint 50, source width 400 and panel width 500 give r = 0.25, r3 = 100, r4 = 300,
        /// r2 = 150; destination 0..50 takes source 0..100, 50..350 repeats source column 100, and
        /// 350..500 takes source 100..400.
        /// </summary>
        private void _doHorizontal(Image src, 
            int width, int height, int breakPoint, int origSize, Graphics g)
        {
            if (src == null || origSize == 0)
                return;
            float r = (float)breakPoint/(float)origSize;
            int r2 = (origSize - breakPoint);
            int r3 = (int)(src.Width * r);
            int r4 = src.Width - r3;
            // Narrower than the design size: the whole picture is drawn at design width and the
            // graphics clips the overflow.
            if (width < origSize)
            {
                g.DrawImage(src,new Rectangle(0,0,origSize,height));
                return;
            }
            g.DrawImage(src,new Rectangle(0,0,breakPoint,height),
                0,0,r3,src.Height,GraphicsUnit.Pixel);
            // The middle width is width - origSize, so the three pieces tile the panel exactly:
            // breakPoint + (width - origSize) + r2 = width.
            g.DrawImage(src,new Rectangle(breakPoint,0,width-origSize,height),
                r3,0,1,src.Height,GraphicsUnit.Pixel);
            g.DrawImage(src,new Rectangle(width-r2,0,r2,height),
                src.Width-r4,0,r4,src.Height,GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Same three-piece split as _doHorizontal, applied to rows: the top and bottom keep their
        /// design heights and a single source row fills the rest.
        /// </summary>
        private void _doVertical(Image src, 
            int width, int height, int breakPoint, int origSize, Graphics g)
        {
            if (src == null || origSize == 0)
                return;
            float r = (float)breakPoint/(float)origSize;
            int r2 = (origSize - breakPoint);
            int r3 = (int)(src.Height * r);
            int r4 = src.Height - r3;
            if (height < origSize)
            {
                g.DrawImage(src,new Rectangle(0,0,width,origSize));
                return;
            }
            g.DrawImage(src,new Rectangle(0,0,width,breakPoint),
                0,0,src.Width,r3,GraphicsUnit.Pixel);
            g.DrawImage(src,new Rectangle(0,breakPoint,width,height-origSize),
                0,r3,src.Width,1,GraphicsUnit.Pixel);
            g.DrawImage(src,new Rectangle(0,height-r2,width,r2),
                0,src.Height-r4,src.Width,r4,GraphicsUnit.Pixel);
        }
        #endregion
        #region Windows.Forms
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

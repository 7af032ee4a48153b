/*
 * Runs a full-screen slide show driven by one Windows Forms timer: each tick either loads the
 * picture at the current index or draws the next pending annotation onto that picture, and then
 * restarts the timer with an interval for the next step. Notes are read from each loaded picture,
 * filtered by the show flags, and queued in _annotations. Each tick shows one note, composed over
 * a cached copy of the plain picture, and the index moves on once the queue is empty. Border mode
 * and colour come from preferences in the constructor. Escape or a double-click anywhere closes
 * the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace pink.xui
{
    /// <summary>
    /// Summary description for SlideShow.
    /// </summary>
    public class SlideShow : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// Timer intervals are in milliseconds. The interval setters clamp values to the range 1 to
        /// these maximums, as the timer takes no interval below 1.
        /// </summary>
        private const int INTERVAL_IMAGE = 5000;
        private const int MAXINTERVAL_IMAGE = 60000;
        private const int INTERVAL_ANNOTATION = 5000;
        private const int MAXINTERVAL_ANNOTATION = 60000;

        private const int BEST_FIT_BORDERX = 30;
        private const int BEST_FIT_BORDERY = 30;
        #endregion
        #region Types
        /// <summary>
        /// Chooses the colours around a note: AsNote and ColorBorder compose with the note's own
        /// back colour, and ColorBackground composes with _borderColor; they differ in how the
        /// form, panels and viewer are coloured afterwards.
        /// </summary>
        private enum BorderMode
        {
            AsNote,
            ColorBorder,
            ColorBackground,
        }
        #endregion
        #region Events
        // None
        #endregion
        #region Private members
        private int _intervalImage = INTERVAL_IMAGE;
        private int _intervalAnnotation = INTERVAL_ANNOTATION;
        /// <summary>
        /// Picture names handed one at a time to the viewer's ImageName; the array passed to Images
        /// is used as given.
        /// </summary>
        private string[] _images = null;
        /// <summary>
        /// Index of the picture the next loading tick shows; it must be set to a valid index of
        /// Images before the show starts, since it begins at -1.
        /// </summary>
        private int _imageIndex = -1;
        private pink.ink.Viewer _viewer;
        private bool _showAnnotations = true;
        private bool _showInnerAnnotation = true;
        private bool _showOuterAnnotation = true;
        /// <summary>
        /// Passed negated to GetCompositeImage, so true asks the composite to leave out an empty
        /// outer note.
        /// </summary>
        private bool _hideEmptyOuterAnnotation = true;
        private System.Windows.Forms.Timer _timer = null;
        private AnnotationDisplay _annotationDisplay = null;
        /// <summary>
        /// Notes still to show for the current picture; null or empty means the next tick loads the
        /// picture at _imageIndex.
        /// </summary>
        private pink.data.Annotations _annotations = null;
        /// <summary>
        /// Clone of the plain picture, taken with the first note so later notes are composed over
        /// the unannotated image; this form disposes it whenever the picture changes and on close.
        /// </summary>
        private Image _baseImage = null;
        private BorderMode _borderMode = BorderMode.AsNote;
        private Color _borderColor = Color.Black;
        private System.Windows.Forms.Panel panelAnnotation;
        private System.Windows.Forms.Panel panelViewer;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor and destructor
        public SlideShow()
        {
            InitializeComponent();

            _timer = new System.Windows.Forms.Timer();
            // Short first delay so the first picture appears 100 ms after Load starts the timer;
            // each tick then sets the real interval.
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);

            _viewer = new pink.ink.Viewer();
            _viewer.Dock = DockStyle.Fill;
            _viewer.BackColor = panelViewer.BackColor;
            _viewer.InkControl = false;
            _viewer.DisplayMode = ink.DisplayMode.SlideShow;
            // The viewer fills panelViewer, so its double-click is wired separately to close the
            // show.
            _viewer.DoubleClick += new System.EventHandler(this.SlideShow_DoubleClick);
            panelViewer.Controls.Add(_viewer);

            // The shown tick never makes this panel visible; notes are drawn into the viewer's
            // image instead.
            panelAnnotation.Visible = false;
            panelAnnotation.SuspendLayout();
            _annotationDisplay = new AnnotationDisplay(null,null);
            _annotationDisplay.Size = new Size(400,200);
            _annotationDisplay.BackColor = Color.Black;
            // Height fits the display plus docking padding, e.g. 200 + 50 + 50 = 300.
            panelAnnotation.Height = _annotationDisplay.Height + 
                panelAnnotation.DockPadding.Top + panelAnnotation.DockPadding.Bottom;
            // Centres the display horizontally, e.g. at a panel width of 1024 the left edge is 512
            // - 200 = 312.
            _annotationDisplay.Location = new Point(
                panelAnnotation.Width/2 - _annotationDisplay.Width/2,
                panelAnnotation.DockPadding.Top
                );
            _annotationDisplay.EditVisible = false;
            panelAnnotation.Controls.Add(_annotationDisplay);
            panelAnnotation.ResumeLayout();
            // Runs after the display is added, so the display and its child controls also close
            // the show on double-click.
            addHandler(panelAnnotation);

            pink.controls.PreferencesManager p = pink.controls.PreferencesManager.Instance;
            IntervalImage = (int)p.GetValue("SlideShow","TimerImage",INTERVAL_IMAGE);
            // With no stored value the annotation interval defaults to 4000 ms, not
            // INTERVAL_ANNOTATION.
            IntervalAnnotation = (int)p.GetValue("SlideShow","TimerAnnotation",4000);
            // Maps the stored text to a BorderMode; a missing or unrecognised value falls back to
            // AsNote.
            if ((string)p.GetValue("SlideShow","BkgMode","Same as Note") == "Same as Note")
            {
                _borderMode = BorderMode.AsNote;
            }
            else if ((string)p.GetValue("SlideShow","BkgMode","Same as Note") == "Colored Border")
            {
                _borderMode = BorderMode.ColorBorder;
            }
            else if ((string)p.GetValue("SlideShow","BkgMode","Same as Note") == "Color Background")
            {
                _borderMode = BorderMode.ColorBackground;
            }
            else
            {
                _borderMode = BorderMode.AsNote;
            }
            // A stored colour that fails to deserialize, or no stored colour, leaves the border
            // black.
            if (p.HasValue("SlideShow","BkgColor"))
            {
                try
                {
                    _borderColor = data.ColorSerializer.DeserializeColor((string)p.GetValue("SlideShow","BkgColor","NC:Black"));
                }
                catch
                {
                    _borderColor = Color.Black;
                }
            }
            else
            {
                _borderColor = Color.Black;
            }

            _annotationDisplay.DisplayMode = ink.DisplayMode.SlideShow;
        }

        /// <summary>
        /// Also releases the cached plain picture, which this form owns.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                    components.Dispose();

                if (_baseImage != null)
                    _baseImage.Dispose();
            }
            base.Dispose( disposing );
        }
		#endregion
        #region Public methods
        public string[] Images
        {
            get { return _images; }
            set { _images = value; }
        }
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }
        public int IntervalImage
        {
            get { return _intervalImage; }
            set 
            { 
                // Clamped to 1..MAXINTERVAL_IMAGE before it is used as a timer interval.
                _intervalImage = value;
                // Example: -5 becomes 1, and 90000 becomes 60000.
                _intervalImage = Math.Max(1,_intervalImage);
                _intervalImage = Math.Min(_intervalImage,MAXINTERVAL_IMAGE);
            }
        }
        public int IntervalAnnotation
        {
            get { return _intervalAnnotation; }
            set 
            { 
                // Same clamp as IntervalImage, up to MAXINTERVAL_ANNOTATION; e.g. 0 becomes 1.
                _intervalAnnotation = value;
                _intervalAnnotation = Math.Max(1,_intervalAnnotation);
                _intervalAnnotation = Math.Min(_intervalAnnotation,MAXINTERVAL_ANNOTATION);
            }
        }
        public bool ShowAnnotations
        {
            get { return _showAnnotations; }
            set { _showAnnotations = value; }
        }
        public bool ShowInnerAnnotation
        {
            get { return _showInnerAnnotation; }
            set { _showInnerAnnotation = value; }
        }
        public bool ShowOuterAnnotation
        {
            get { return _showOuterAnnotation; }
            set { _showOuterAnnotation = value; }
        }
        public bool HideEmptyOuterAnnotation
        {
            get { return _hideEmptyOuterAnnotation; }
            set { _hideEmptyOuterAnnotation = value; }
        }
        #endregion
        #region Static
        /// <summary>
        /// An outer note counts as empty only when neither its title ink nor its outer ink has a
        /// stroke; null ink data counts as empty, and the outer ink is loaded only when the title
        /// ink was empty.
        /// </summary>
        private static bool isEmptyOuterAnnotation(pink.data.Annotation annotation)
        {
            bool itis = true;
            if (annotation.TitleInkData != null)
            {
                Microsoft.Ink.Ink titleInk = new Microsoft.Ink.Ink();
                titleInk.Load(annotation.TitleInkData);
                if (titleInk.Strokes.Count > 0)
                {
                    itis = false;
                }
                titleInk.Dispose();
            }
            if (itis)
            {
                if (annotation.OuterInkData != null)
                {
                    Microsoft.Ink.Ink outerInk = new Microsoft.Ink.Ink();
                    outerInk.Load(annotation.OuterInkData);
                    if (outerInk.Strokes.Count > 0)
                    {
                        itis = false;
                    }
                    outerInk.Dispose();
                }
            }
            return itis;
        }
        /// <summary>
        /// An inner note is empty when its inner ink data is null or holds no strokes.
        /// </summary>
        private static bool isEmptyInnerAnnotation(pink.data.Annotation annotation)
        {
            bool itis = true;
            if (itis)
            {
                if (annotation.InnerInkData != null)
                {
                    Microsoft.Ink.Ink innerInk = new Microsoft.Ink.Ink();
                    innerInk.Load(annotation.InnerInkData);
                    if (innerInk.Strokes.Count > 0)
                    {
                        itis = false;
                    }
                    innerInk.Dispose();
                }
            }
            return itis;
        }
        #endregion
        #region Windows.Forms
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SlideShow));
            this.panelAnnotation = new System.Windows.Forms.Panel();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelAnnotation
            // 
            this.panelAnnotation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAnnotation.DockPadding.All = 50;
            this.panelAnnotation.Location = new System.Drawing.Point(0, 468);
            this.panelAnnotation.Name = "panelAnnotation";
            this.panelAnnotation.Size = new System.Drawing.Size(1024, 300);
            this.panelAnnotation.TabIndex = 1;
            this.panelAnnotation.DoubleClick += new System.EventHandler(this.SlideShow_DoubleClick);
            // 
            // panelViewer
            // 
            this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViewer.Location = new System.Drawing.Point(0, 0);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(1024, 468);
            this.panelViewer.TabIndex = 2;
            this.panelViewer.DoubleClick += new System.EventHandler(this.SlideShow_DoubleClick);
            // 
            // SlideShow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.panelViewer);
            this.Controls.Add(this.panelAnnotation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SlideShow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SlideShow";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SlideShow_Closing);
            this.Load += new System.EventHandler(this.SlideShow_Load);
            this.DoubleClick += new System.EventHandler(this.SlideShow_DoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SlideShow_KeyUp);
            this.ResumeLayout(false);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// One colour for the form, both panels and the viewer.
        /// </summary>
        private void _setBackColor(Color c)
        {
            _setBackColor(c,c);
        }
        /// <summary>
        /// The form and both panels take c while the viewer takes vc, so ColorBorder can surround
        /// the picture with the note colour while the viewer's own background keeps the border
        /// colour.
        /// </summary>
        private void _setBackColor(Color c, Color vc)
        {
            this.BackColor = c;
            panelViewer.BackColor = c;
            panelAnnotation.BackColor = c;
            _viewer.BackColor = vc;
        }
        /// <summary>
        /// The tick returns early while the form is not visible, so starting the timer here is
        /// harmless before the form shows.
        /// </summary>
        private void SlideShow_Load(object sender, System.EventArgs e)
        {
            _timer.Start();
        }
        /// <summary>
        /// Builds a new collection from a and leaves a unchanged; null gives null. A note is kept
        /// when a shown side has strokes, e.g. with outer shown and inner hidden, a note holding
        /// only inner ink is dropped.
        /// </summary>
        private pink.data.Annotations _getValidNotes(pink.data.Annotations a)
        {
            if (a == null)
	            return null;
            pink.data.Annotations n = new pink.data.Annotations();
            for (int i=0;i<a.Count;i++)
            {
                if ((_showOuterAnnotation && !isEmptyOuterAnnotation(a[i])) 
                    || (_showInnerAnnotation && !isEmptyInnerAnnotation(a[i])))
	                n.Add(a[i]);
            }
            return n;
        }
        /// <summary>
        /// One step of the show. Example with two valid notes: tick one loads the picture, queues
        /// both notes, shows the first and sets the annotation interval; tick two restores the
        /// plain copy, shows the second, empties the queue and advances the index; tick three loads
        /// the next picture.
        /// </summary>
        private void _timer_Tick(object sender, System.EventArgs e)
        {
            // Returns without stopping the timer, so ticks keep arriving until the form is
            // visible.
            if (!this.Visible)
                return;
            try
            {
                // The timer is stopped while the tick runs, so a message box cannot let another
                // tick re-enter. Every path below restarts it, unless the show is closed.
                _timer.Stop();
                // With no pictures the tick only restarts the timer.
                if (_images != null && _images.Length > 0)
                {
                    pink.data.Annotation note;
                    if (_annotations==null || _annotations.Count <= 0)
                    {
                        try
                        {
                            _setBackColor(_borderColor);
                            // The viewer stays hidden while its picture is swapped and composed,
                            // and is shown again at the end of the tick.
                            _viewer.Visible = false;
                            _viewer.ImageName = _images[_imageIndex];
                            // Drops the previous picture's clone so the first note of this picture
                            // clones the new image.
                            if (_baseImage != null)
                            {
                                _baseImage.Dispose();
                                _baseImage = null;
                            }
                            if (_showAnnotations)
                            {
                                // Notes are read from the loaded picture itself and filtered by
                                // the inner and outer flags.
                                _annotations = _getValidNotes(
                                    pink.data.Annotations.Read(_viewer.Image));
                            }
                            // Image interval for this tick; it is replaced below only if more
                            // notes remain after the first one is shown.
                            _timer.Interval = _intervalImage;
                        }
                        catch (System.Exception )
                        {
                            DialogResult r = MessageBox.Show(
                                "Illegal or corrupted Picture " + Environment.NewLine 
                                + Environment.NewLine + _images[_imageIndex]
                                + Environment.NewLine + Environment.NewLine 
                                + "detected. Continue Slideshow?", 
                                "p'Ink Slide Show",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                            // No closes the show; the timer stays stopped.
                            if (r == DialogResult.No)
                            {
                                if (_baseImage != null)
                                {
                                    _baseImage.Dispose();
                                    _baseImage = null;
                                }
                                this.Close();
                                return;
                            }
                            // Yes skips the bad picture: after 100 ms the next index is loaded,
                            // wrapping from the last to 0 (with 3 pictures, 2 becomes 0); the
                            // empty queue makes that next tick load.
                            _timer.Interval = 100;
                            _imageIndex = (_imageIndex < _images.Length-1) 
                                ? (_imageIndex+1) : 0;
                            _annotations = new pink.data.Annotations();
                            _setBackColor(_borderColor);
                            _timer.Start();
                            return;
                        }
                    }
                    if (_showAnnotations && _annotations!=null && _annotations.Count > 0)
                    {
                        // The queue is consumed from the front, one note per tick.
                        note = _annotations[0];
                        _setBackColor(_borderColor);
                        _viewer.Visible = false;
                        // Restoring the plain copy before composing keeps earlier notes from
                        // piling up on the picture.
                        if (_baseImage == null)
                        {
                            _baseImage = (Image)_viewer.Image.Clone();
                        }
                        else
                        {
                            _viewer.Image = _baseImage;
                        }
                        Image g = null;
                        // Only the back colour passed to GetCompositeImage differs between modes;
                        // the show flags are passed the same way in each.
                        switch (_borderMode)
                        {
                            case BorderMode.AsNote:
                                g = _viewer.GetCompositeImage(note, false, true, note.BackColor, 
                                    !_hideEmptyOuterAnnotation,_showInnerAnnotation,_showOuterAnnotation);
                                _viewer.Image = g;
                                g.Dispose();
                                break;
                            case BorderMode.ColorBorder:
                                g = _viewer.GetCompositeImage(note, false, true, note.BackColor, 
                                    !_hideEmptyOuterAnnotation,_showInnerAnnotation,_showOuterAnnotation);
                                _viewer.Image = g;
                                g.Dispose();
                                break;
                            case BorderMode.ColorBackground:
                                g = _viewer.GetCompositeImage(note, false, true, _borderColor, 
                                    !_hideEmptyOuterAnnotation,_showInnerAnnotation,_showOuterAnnotation);
                                _viewer.Image = g;
                                g.Dispose();
                                break;
                        }
                        // Mode-specific colours apply only when a non-empty outer note is shown;
                        // otherwise everything takes the border colour.
                        if (_showOuterAnnotation && !isEmptyOuterAnnotation(note))
                        {
                            switch (_borderMode)
                            {
                                case BorderMode.AsNote:
                                    _setBackColor(note.BackColor);
                                    break;
                                case BorderMode.ColorBorder:
                                    _setBackColor(note.BackColor,_borderColor);
                                    break;
                                case BorderMode.ColorBackground:
                                    _setBackColor(_borderColor);
                                    break;
                            }
                        }
                        else
                        {
                            _setBackColor(_borderColor);
                        }
                        // When the shown note was the last, the interval keeps its earlier value:
                        // the image interval for a single-note picture, the annotation interval
                        // after several notes.
                        _annotations.Delete(note);
                        if (_annotations.Count > 0)
                            _timer.Interval = _intervalAnnotation;
                    }
                    else
                    {
                        _setBackColor(_borderColor);
                    }
                    // Advances only once every queued note has been shown, so the next tick loads
                    // a new picture.
                    if (_annotations==null || _annotations.Count <= 0)
                    {
                        _imageIndex = (_imageIndex < _images.Length-1) 
                            ? (_imageIndex+1) : 0;
                    }
                    _viewer.Visible = true;
                }
                _timer.Start();
            }
            catch (System.Exception ex)
            {
                // Errors outside the loading step are reported and the show continues with the
                // interval already set.
                System.Windows.Forms.MessageBox.Show(ex.Message,"p'Ink Slide Show",
                    MessageBoxButtons.OK,MessageBoxIcon.Hand);
                _timer.Start();
            }
        }
        /// <summary>
        /// Recursive, so each control under the given one closes the show on double-click; only
        /// controls present at the time of the call are wired.
        /// </summary>
        private void addHandler(Control control)
        {
            control.DoubleClick += new EventHandler(this.SlideShow_DoubleClick);
            foreach (Control c in control.Controls)
            {
                addHandler(c);
            }
        }
        #endregion

        #region Event handler
        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches here even when a child control has
        /// focus.
        /// </summary>
        private void SlideShow_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    try
                    {
                        // Stopping first keeps a pending tick from running while the form closes.
                        _timer.Stop();
                        this.Close();
                    }
                    catch (System.Exception )
                    {
                        // Ignore errors
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shared double-click handler for the form, both panels, the viewer and the annotation
        /// display.
        /// </summary>
        private void SlideShow_DoubleClick(object sender, System.EventArgs e)
        {
            _timer.Stop();
            this.Close();
        }

        /// <summary>
        /// Every path that closes the form passes through here, so the timer stops and the cached
        /// picture is released once.
        /// </summary>
        private void SlideShow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _timer.Stop();
            if (_baseImage != null)
            {
                _baseImage.Dispose();
                _baseImage = null;
            }
        }
        #endregion
    }
}

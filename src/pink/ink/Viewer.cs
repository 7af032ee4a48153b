/*
 * Shows a picture inside an auto-scrolling panel, lets the user draw ink over it through an
 * InkPicture, and builds new bitmaps that merge picture, ink and an optional annotation card.
 * Property setters such as DisplayMode, InkMode, SizeMode and InkPen reconfigure the InkPicture
 * directly. _renderImage is the central layout step: it sizes and centres the InkPicture for the
 * current scale and size mode, and rescales ink from the size recorded at the previous render
 * (_inkWidth/_inkHeight) when asked. It also pins the OK and Cancel buttons to the corners.
 * Loading a picture goes through _setImage, which clears ink, disposes the old picture and resets
 * scale, scroll and orientation before rendering. Events from the InkPicture and its Ink are
 * relayed as this control's own events.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Ink;
using Infragistics.Win.Misc;
using Infragistics.Win;

using pink.data;

namespace pink.ink
{
	/// <summary>
	/// User control wrapping a Microsoft.Ink InkPicture; the picture is stretched to the
	/// InkPicture's size, so zoom and fit are done by resizing that child control.
	/// </summary>
	public class Viewer : System.Windows.Forms.UserControl
	{
		public delegate void InkDeletedEventHandler(object sender, System.EventArgs e);
		public delegate void InkAddedEventHandler(object sender, System.EventArgs e);
		public delegate void InkSelectionEventHandler(object sender, InkSelectionEventArgs e);
		public delegate void GestureEventHandler(object sender, GestureEventArgs e);
		public delegate void InkControlCancelHandler(object sender, System.EventArgs e);
		public delegate void InkControlAcceptHandler(object sender, System.EventArgs e);
		public delegate void InkOutOfBoundsEventHandler(object sender, System.EventArgs e);
		public delegate void SizeModeChangedEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// ZoomIn clamps the scale to MAX_SCALE. The value also serves as the watermark font size
        /// and the scratch-out hit-test percentage.
        /// </summary>
        public const float MAX_SCALE = 10;
        public const float MIN_SCALE = 1;
		/// <summary>
		/// Initial values for the BestFitBorderX/BestFitBorderY properties.
		/// </summary>
		private const int BEST_FIT_BORDERX = 30;
		private const int BEST_FIT_BORDERY = 30;

		private const int AUTOSCALE_PADDING_RIGHT = 20;
		private const int AUTOSCALE_PADDING_BOTTOM = 20;

        /// <summary>
        /// Card layout values used by GetCompositeImage, which places the card with ANNOTATION_GAP,
        /// ANNOTATION_FACTOR, ANNOTATION_PADDING, ANNOTATION_BODY_X/Y and ANNOTATION_OUTER_WIDTH.
        /// </summary>
        private const int ANNOTATION_GAP = 25;
        private const int ANNOTATION_HEADER_HEIGHT = 75;
        private const int ANNOTATION_HEIGHT = 300;
        private const int ANNOTATION_WIDTH = 600;
        private const int ANNOTATION_FOOTER_HEIGHT = 75;
        private const int ANNOTATION_HEADER_X = 5;
        private const int ANNOTATION_HEADER_Y = 5;
        private const int ANNOTATION_BODY_X = 5;
        private const int ANNOTATION_BODY_Y = 135;
        private const int ANNOTATION_META_X = 40;
        private const int ANNOTATION_META_Y = 537;
        private const int ANNOTATION_TITLE_WIDTH = 870;
        private const int ANNOTATION_TITLE_HEIGHT = 90;
        private const int ANNOTATION_OUTER_WIDTH = 870;
        private const int ANNOTATION_OUTER_HEIGHT = 375;
        private const int ANNOTATION_META_WIDTH = 519;
        private const int ANNOTATION_META_HEIGHT = 42;
        private const int ANNOTATION_FONT_SIZE = 10;
        private const string ANNOTATION_FONT_NAME = "Microsoft Sans Serif";
        private const int ANNOTATION_PADDING = 10;
        /// <summary>
        /// The embedded card images are drawn at this multiple of their pixel size in composite
        /// images.
        /// </summary>
        private const int ANNOTATION_FACTOR = 3;

        /// <summary>
        /// Drawn in yellow over the top-left of a composite image when its watermark flag is set.
        /// </summary>
        private const string WATERMARK = "Created with p'Ink, www.vendor.example, 2005";
        private const int WATERMARK_HEIGHT = 100;

        /// <summary>
        /// Static, so every Viewer shares one recognizer; setting Recognizer on any instance
        /// changes recognition and gesture setup for all of them.
        /// </summary>
        private static Recognizers _recognizers = null;
        private static Recognizer _recognizer = null;		

		private System.ComponentModel.IContainer components;
		private readonly System.Drawing.Color ANNOTATION_FONT_COLOR = System.Drawing.Color.Black;
        /// <summary>
        /// Default fill behind composite images and behind the annotation card.
        /// </summary>
        private readonly System.Drawing.Color ANNOTATION_BKG_COLOR = System.Drawing.Color.FromArgb(255, 208, 226, 255);
        private readonly System.Drawing.Color DEFAULT_BKG_COLOR = System.Drawing.Color.White;

		/// <summary>
		/// Set through ImageName and cleared again when loading the named file fails.
		/// </summary>
		private string _imageName = null;
		/// <summary>
		/// Raw format of the file last loaded by _setImage(string); setting Image directly leaves
		/// it unchanged.
		/// </summary>
		private ImageFormat _format = null;
		private System.Drawing.Imaging.EncoderParameters _encoderParams = null;
		
		/// <summary>
		/// Mirrors _pink.InkEnabled as chosen by DisplayMode, so SetInk can restore collection
		/// after swapping the Ink object.
		/// </summary>
		private bool _inkEnabled = false;
		private DisplayMode _displayMode = DisplayMode.Ink;
		private bool _inkAutoScale = false;
		private int _bestFitBorderX = BEST_FIT_BORDERX;
		private int _bestFitBorderY = BEST_FIT_BORDERY;

		/// <summary>
		/// Card images loaded lazily from embedded resources on the first annotated composite, then
		/// reused until Dispose.
		/// </summary>
		private Image _displayMail = null;
        private Image _displayMailHeader = null;
        private Image _displayMailFooter = null;

		/// <summary>
		/// Cache for GetRecognition(bool). _recoDirty is raised when InkControl is turned on and
		/// lowered after a recognition pass.
		/// </summary>
		private string _lastRecoResult = "";
		private bool _recoDirty = true;
		private bool _scratchOut = false;
		private bool _readOnly = false;
		private bool _toolTips = true;

		/// <summary>
		/// Ratio of displayed to native picture size; 1 means pixel for pixel.
		/// </summary>
		private float _scale = 1.0f;
		private SizeMode _sizeMode = SizeMode.Original;
		/// <summary>
		/// Accumulated rotation in degrees, kept to 0, 90, 180 or 270 by the Rotate methods and
		/// reset when a new picture is set.
		/// </summary>
		private int _orientation = 0;
		private bool _border = false;

		private InkPen _pen = new InkPen();
		private InkPen _gesturePen = new InkPen();
		private Eraser _eraser = null;
		private InkMode _inkMode = InkMode.Ink;
		private bool _inkControl = false;
		/// <summary>
		/// Ink mode in force before the stylus was inverted to erase; _applyCursor restores it when
		/// the stylus is turned back.
		/// </summary>
		private InkMode _tipPrevMode = InkMode.Ink;
		/// <summary>
		/// Last seen inversion state of the stylus, so _applyCursor acts only when it flips.
		/// </summary>
		private bool _inverted = false;

		private bool _roundEdges = false;
		private bool _wheelZoom = false;

		/// <summary>
		/// Size of the InkPicture at the last render or load. _renderImage scales ink from this
		/// size to the new one and then records the new size. 600 by 800 applies only until a
		/// picture is set.
		/// </summary>
		private int _inkWidth = 600;
		private int _inkHeight = 800;
		/// <summary>
		/// Rounded outline built by Viewer_Resize and used as the control's Region.
		/// </summary>
		System.Drawing.Drawing2D.GraphicsPath _path;

		/// <summary>
		/// Centring offset chosen by the previous _renderImage; subtracting it from the panel's
		/// scroll position yields how far the user has scrolled on their own.
		/// </summary>
		private System.Drawing.Point _autoScrollPosition = new Point(0, 0);

		private System.Windows.Forms.Panel _Panel;
		private Microsoft.Ink.InkPicture _pink;
		private Infragistics.Win.Misc.UltraButton inkCancelButton;
		private Infragistics.Win.Misc.UltraButton inkOkButton;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Subscribes to the InkPicture and its current Ink object so their events can be relayed.
		/// Resize is handled twice: Viewer_Resize builds the rounded region, and Viewer_SizeChanged
		/// (wired in InitializeComponent) redoes the layout.
		/// </summary>
		public Viewer()
		{
			InitializeComponent();

			this._pink.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this._pink_Stroke);
			this._pink.Gesture += new Microsoft.Ink.InkCollectorGestureEventHandler(this._pink_Gesture);
			this._pink.CursorOutOfRange += new Microsoft.Ink.InkCollectorCursorOutOfRangeEventHandler(this._pink_CursorOutOfRange);
			this._pink.Painting += new Microsoft.Ink.InkOverlayPaintingEventHandler(this._pink_Painting);
			this._pink.Ink.InkAdded += new Microsoft.Ink.StrokesEventHandler(this.OnInkAdded);
			this._pink.Ink.InkDeleted += new Microsoft.Ink.StrokesEventHandler(this.OnInkDeleted);
			this._pink.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
			this._pink.MouseWheel += new System.Windows.Forms.MouseEventHandler(this._pink_MouseWheel);
			this._Panel.Paint += new System.Windows.Forms.PaintEventHandler(this._Panel_Paint);
			this.Resize += new System.EventHandler(this.Viewer_Resize);
			this.Enter += new System.EventHandler(this.Viewer_Enter);
		}

		/// <summary>
		/// Releases the picture and Ink before the InkPicture itself, then the cached card images.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(_pink.Image != null)
				{
					_pink.Image.Dispose();
				}

				if(_pink.Ink != null)
				{
					_pink.Ink.Dispose();
				}

				if(_pink != null)
				{
					_pink.Dispose();
				}

				if(_displayMail != null)
				{
                    _displayMail.Dispose();
				}

                if (_displayMailHeader != null)
                {
                    _displayMailHeader.Dispose();
                }

                if (_displayMailFooter != null)
                {
                    _displayMailFooter.Dispose();
                }
			}

			base.Dispose( disposing );
		}

		#region " Events "

		/// <summary>
		/// Relayed from the Ink's InkDeleted event, which fires for scratch-out, Cut, ClearInk and
		/// eraser deletes on that Ink.
		/// </summary>
		public event InkDeletedEventHandler InkDeleted;

		public event InkAddedEventHandler InkAdded;

        /// <summary>
        /// Carries whether the selection is non-empty after each selection change.
        /// </summary>
        public event InkSelectionEventHandler InkSelected;

        /// <summary>
        /// Raised only by the SizeMode setter; ZoomIn and ZoomOut change the mode through the field
        /// and do not raise it.
        /// </summary>
        public event SizeModeChangedEventHandler SizeModeChanged;

        /// <summary>
        /// Raised for the shape gestures handled in _pink_Gesture, after their strokes have been
        /// removed.
        /// </summary>
        public event GestureEventHandler Gesture;

		public event InkControlCancelHandler InkCanceled;

		public event InkControlAcceptHandler InkAccepted;

		/// <summary>
		/// Raised when the stylus leaves the InkPicture's detection range.
		/// </summary>
		public event InkOutOfBoundsEventHandler InkOutOfBounds;
		#endregion

		#region " Component Designer generated code "

		/// <summary>
		/// Designer layout: a transparent auto-scrolling panel holds the InkPicture plus the OK
		/// (bottom-right) and Cancel (top-right) buttons, and the panel's clicks go to the same
		/// handlers as the picture's.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Viewer));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this._pink = new Microsoft.Ink.InkPicture();
			this._Panel = new System.Windows.Forms.Panel();
			this.inkOkButton = new Infragistics.Win.Misc.UltraButton();
			this.inkCancelButton = new Infragistics.Win.Misc.UltraButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this._Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _pink
			// 
			this._pink.BackColor = System.Drawing.Color.Transparent;
			this._pink.Dock = System.Windows.Forms.DockStyle.Fill;
			this._pink.Location = new System.Drawing.Point(0, 0);
			this._pink.MarginX = -2147483648;
			this._pink.MarginY = -2147483648;
			this._pink.Name = "_pink";
			this._pink.Size = new System.Drawing.Size(176, 168);
			this._pink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this._pink.TabIndex = 0;
			this._pink.DragOver += new System.Windows.Forms.DragEventHandler(this._pink_DragOver);
			this._pink.NewInAirPackets += new Microsoft.Ink.InkCollectorNewInAirPacketsEventHandler(this._pink_NewInAirPackets);
			this._pink.DragEnter += new System.Windows.Forms.DragEventHandler(this._pink_DragEnter);
			this._pink.DoubleClick += new System.EventHandler(this._pink_DoubleClick);
			this._pink.MouseHover += new System.EventHandler(this._pink_MouseHover);
			this._pink.MouseEnter += new System.EventHandler(this._pink_MouseEnter);
			this._pink.MouseLeave += new System.EventHandler(this._pink_MouseLeave);
			this._pink.DragDrop += new System.Windows.Forms.DragEventHandler(this._pink_DragDrop);
			this._pink.CursorInRange += new Microsoft.Ink.InkCollectorCursorInRangeEventHandler(this._pink_CursorInRange);
			this._pink.DragLeave += new System.EventHandler(this._pink_DragLeave);
			this._pink.SelectionResized += new Microsoft.Ink.InkOverlaySelectionResizedEventHandler(this._pink_SelectionResized);
			this._pink.Click += new System.EventHandler(this._pink_Click);
			// 
			// _Panel
			// 
			this._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._Panel.AutoScroll = true;
			this._Panel.BackColor = System.Drawing.Color.Transparent;
			this._Panel.Controls.Add(this.inkOkButton);
			this._Panel.Controls.Add(this.inkCancelButton);
			this._Panel.Controls.Add(this._pink);
			this._Panel.Location = new System.Drawing.Point(0, 0);
			this._Panel.Name = "_Panel";
			this._Panel.Size = new System.Drawing.Size(176, 168);
			this._Panel.TabIndex = 1;
			this._Panel.Click += new System.EventHandler(this._pink_Click);
			this._Panel.DoubleClick += new System.EventHandler(this._pink_DoubleClick);
			// 
			// inkOkButton
			// 
			this.inkOkButton.AcceptsFocus = false;
			appearance1.AlphaLevel = ((short)(128));
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			appearance1.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkOkButton.Appearance = appearance1;
			this.inkOkButton.BackColor = System.Drawing.Color.Transparent;
			this.inkOkButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance2.AlphaLevel = ((short)(255));
			appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			appearance2.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkOkButton.HotTrackAppearance = appearance2;
			this.inkOkButton.HotTracking = true;
			this.inkOkButton.Location = new System.Drawing.Point(144, 134);
			this.inkOkButton.Name = "inkOkButton";
			appearance3.AlphaLevel = ((short)(255));
			appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			appearance3.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkOkButton.PressedAppearance = appearance3;
			this.inkOkButton.ShowFocusRect = false;
			this.inkOkButton.Size = new System.Drawing.Size(32, 34);
			this.inkOkButton.SupportThemes = false;
			this.inkOkButton.TabIndex = 2;
			this.inkOkButton.Click += new System.EventHandler(this.inkOkButton_Click);
			// 
			// inkCancelButton
			// 
			this.inkCancelButton.AcceptsFocus = false;
			appearance4.AlphaLevel = ((short)(128));
			appearance4.BorderColor = System.Drawing.Color.Transparent;
			appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
			appearance4.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkCancelButton.Appearance = appearance4;
			this.inkCancelButton.BackColor = System.Drawing.Color.Transparent;
			this.inkCancelButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			appearance5.AlphaLevel = ((short)(255));
			appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
			appearance5.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkCancelButton.HotTrackAppearance = appearance5;
			this.inkCancelButton.HotTracking = true;
			this.inkCancelButton.Location = new System.Drawing.Point(144, 0);
			this.inkCancelButton.Name = "inkCancelButton";
			appearance6.AlphaLevel = ((short)(255));
			appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
			appearance6.ImageBackgroundAlpha = Infragistics.Win.Alpha.Opaque;
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkCancelButton.PressedAppearance = appearance6;
			this.inkCancelButton.ShowFocusRect = false;
			this.inkCancelButton.Size = new System.Drawing.Size(32, 34);
			this.inkCancelButton.SupportThemes = false;
			this.inkCancelButton.TabIndex = 1;
			this.inkCancelButton.Click += new System.EventHandler(this.inkCancelButton_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// Viewer
			// 
            this.AllowDrop = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._Panel);
			this.Name = "Viewer";
			this.Size = new System.Drawing.Size(176, 168);
			this.Resize += new System.EventHandler(this.Viewer_SizeChanged);
			this._Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region " Properties "

        /// <summary>
        /// The static recognizer collection shared by all viewers.
        /// </summary>
        public Recognizers Recognizers
        {
            get { return _recognizers; }
        }

        /// <summary>
        /// When true, _renderImage rescales ink on every layout, GetInk reports the InkPicture size
        /// as the host, and SetInk scales incoming ink from its host size to the current one.
        /// </summary>
        public bool InkAutoScale
        {
            get { return _inkAutoScale; }
            set { _inkAutoScale = value; }
        }

		/// <summary>
		/// Static; the new recognizer takes effect on the next DisplayMode or ScratchOutEnabled
		/// assignment.
		/// </summary>
		public Recognizer Recognizer
		{
			get { return _recognizer; }
			set { _recognizer = value; }
		}

		public int BestFitBorderX
		{
			get { return _bestFitBorderX; }
			set { _bestFitBorderX = value; }
		}

		public int BestFitBorderY
		{
			get { return _bestFitBorderY; }
			set { _bestFitBorderY = value; }
		}

		/// <summary>
		/// Shows or hides the OK and Cancel buttons, then re-renders so that the buttons are moved
		/// into the corners.
		/// </summary>
		public bool InkControl
		{
			get { return _inkControl; }
			set { _inkControl = value;
					if(_inkControl == false) {
						this.inkCancelButton.Enabled = false;
						this.inkCancelButton.Visible = false;
						this.inkOkButton.Enabled = false;
						this.inkOkButton.Visible = false;
					}
					else if(_inkControl == true) {
						this.inkCancelButton.Enabled = true;
						this.inkCancelButton.Visible = true;
						this.inkOkButton.Enabled = true;
						this.inkOkButton.Visible = true;
					
						// Forces the next GetRecognition(false) to recognise again instead of
						// returning the cached text.
						_recoDirty = true;
					
						// Goes through the property so that tooltip texts are attached to the
						// buttons now shown.
						ToolTips = true;
					}
					_renderImage(InkAutoScale);
			}
		}

		/// <summary>
		/// Reports the InkPicture's focus, since Viewer_Enter passes focus there.
		/// </summary>
		public override bool Focused
		{
			get { return _pink.Focused; }
		}

		/// <summary>
		/// The setter runs _setImage, which stores a clone, so the caller keeps ownership of the
		/// image it passes.
		/// </summary>
		public System.Drawing.Image Image
		{
			get { return _pink.Image;  }
			set { _setImage(value);    }
		}
		
		public System.Drawing.Imaging.ImageFormat ImageFormat
		{
			get { return _format;      }
		}

		public System.Drawing.Imaging.EncoderParameters EncoderParameters
		{
			get { return _encoderParams;      }
		}

		/// <summary>
		/// Enabling sets the button tips and the picture tip; disabling removes every tip, the
		/// button tips included.
		/// </summary>
		public bool ToolTips 
		{
			get { return _toolTips; }
			set { 
					_toolTips = value;
					if(_toolTips) 
					{
						this.toolTip1.SetToolTip(this.inkCancelButton, "Discard your channges");
						this.toolTip1.SetToolTip(this.inkOkButton, "Accept your changes");
						_setToolTips();
					}
					else {
						this.toolTip1.RemoveAll();
					}
			}
		}

		public bool ReadOnly 
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		public bool RoundEdges
		{
			get { return _roundEdges; }
			set { 
					_roundEdges = value;
			}
		}

		public bool WheelZoom 
		{
			get { return _wheelZoom; }
			set { _wheelZoom = value; }
		}

		/// <summary>
		/// Picks the picture's tip from the display mode, the read-only flag and whether a picture
		/// is loaded. With no picture in an editable viewer, all tips are removed, the button tips
		/// included. Does nothing while ToolTips is off.
		/// </summary>
		private void _setToolTips()
		{
			if(ToolTips) 
			{
				if(DisplayMode == DisplayMode.SlideShow) {
					this.toolTip1.SetToolTip(this._pink, "Double click to exit");
				}
				else if(!_readOnly) 
				{
					if(Image != null) {
						this.toolTip1.SetToolTip(this._pink, "Double click to ink");
					}
					else {
						this.toolTip1.RemoveAll();
					}
				}
				else {
					this.toolTip1.SetToolTip(this._pink, "Image is Read-Only. Annotating is not possible");
				}
			}
		}
	
		/// <summary>
		/// Ink mode turns collection on and reapplies the pen; the other modes turn collection off
		/// and refresh the picture tip. Gestures are collected only when a recognizer is set.
		/// </summary>
		public DisplayMode DisplayMode 
		{ 
			get { return _displayMode; } 
			set { 
					_displayMode = value; 

					switch(_displayMode) 
					{
						case DisplayMode.Ink:
							// everything enabled
							if(_recognizer != null) 
							{
								_pink.CollectionMode = CollectionMode.InkAndGesture;
								// Passing false enables Scratchout and disables the shape
								// gestures; see _activateGestures.
								_activateGestures(false);
							}
							else 
							{
								_pink.CollectionMode = CollectionMode.InkOnly;
							}

							_pink.InkEnabled = true;
							_inkEnabled = true;

							_pink.DefaultDrawingAttributes.IgnorePressure = !_pen.PressureSensitive;
							_applyDrawingAttributes(_pink, _pen);	

							// No picture tip while inking.
							this.toolTip1.SetToolTip(this._pink, null);
						break;

					
						case DisplayMode.Gestures:
							_pink.InkEnabled = false;
							_inkEnabled = false;	
							_setToolTips();
						break;
						
						case DisplayMode.Viewer:
							// nothing enabled
							_pink.InkEnabled = false;
							_inkEnabled = false;	
							_setToolTips();
						break;

						case DisplayMode.SlideShow:
							// ink disabled, gestures disabled
							_pink.InkEnabled = false;
							_inkEnabled = false;	
							_setToolTips();
						break;
					}
				} 
		}

		/// <summary>
		/// Outside Viewer mode, gesture collection is turned on only when scratch-out is enabled
		/// and a recognizer exists. Otherwise collection falls back to ink only, which also stops
		/// the shape gestures.
		/// </summary>
		public bool ScratchOutEnabled
		{
			get { return _scratchOut; }
			set { _scratchOut = value;
					if(DisplayMode != DisplayMode.Viewer) 
					{
						if(_scratchOut && _recognizer != null)
						{
							_pink.CollectionMode = CollectionMode.InkAndGesture;
							_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.Scratchout, _scratchOut);
						}
						else 
						{
							_pink.CollectionMode = CollectionMode.InkOnly;
						}
					}
			}
		}
		
		/// <summary>
		/// Maps to the InkPicture editing mode. Entering Ink or Select first drops any selection;
		/// TipDelete has no case here, because _applyCursor sets Delete editing itself.
		/// </summary>
		public InkMode InkMode
		{
			get { return _inkMode; }
			set { _inkMode = value; 
					switch(_inkMode) 
					{
						case InkMode.Ink:
							_pink.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Ink;
							if (_pink.Selection.Count > 0) {
								// A selection must be a Strokes collection of the same Ink, so an
								// empty one is created from it.
								_pink.Selection = _pink.Ink.CreateStrokes();
							}
						break;
						
						case InkMode.Select:
							// inkmode select
							if (_pink.Selection.Count > 0) {
							_pink.Selection = _pink.Ink.CreateStrokes();
							}
							_pink.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Select;
						break;
											
						case InkMode.Delete:
							_pink.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Delete;
						break;
					}
			}
		}
		
		/// <summary>
		/// Applied to the default drawing attributes at once, so it affects only strokes drawn
		/// afterwards.
		/// </summary>
		public InkPen InkPen
		{
			get { return _pen; }
			set { _pen = value;
					_applyDrawingAttributes(_pink, _pen);
			}
		}
		
		/// <summary>
		/// A null eraser is stored but leaves the InkPicture's eraser settings as they were.
		/// </summary>
		public Eraser Eraser
		{
			get { return _eraser; }
			set { _eraser = value;
					if(_eraser != null) 
					{
						_applyEraserAttributes(_pink, _eraser);
					}
			}
		}
		
		/// <summary>
		/// BestFit with a picture computes the fit scale; every other case resets the scale to 1,
		/// and Stretch recomputes it during render. Example: a 2000×1000 picture in 500×400 bounds
		/// gives min(0.25, 0.4) = 0.25.
		/// </summary>
		public SizeMode SizeMode
		{
			get { return _sizeMode; }
			set { _sizeMode = value;
				if(_sizeMode == SizeMode.BestFit && _pink.Image != null) 
				{
					_scale = (float)_getBestFitScaleFactor(_pink.Image.Width, _pink.Image.Height, Bounds);
				}
				else 
				{
					_scale = 1.0f;
				}
				_renderImage(InkAutoScale);
				if(SizeModeChanged != null) SizeModeChanged(this, new EventArgs());
			}
		}
		
		/// <summary>
		/// The setter ignores the value; the scale changes only through SizeMode, ZoomIn, ZoomOut
		/// and _renderImage.
		/// </summary>
		public float ScaleFactor
		{
			get { return _scale; }
			set { }
		}
		
		/// <summary>
		/// An empty name reads back as null. Assigning loads the file at once, and an empty or null
		/// name just clears the viewer.
		/// </summary>
		public string ImageName
		{
			get { if(_imageName == null || _imageName.Length == 0)	        return null;
				  return _imageName;
			}
			set { _imageName = value;
				_setImage(_imageName);
			}
		}

		/// <summary>
		/// Maps to the panel's colour, which shows around a centred picture.
		/// </summary>
		public override System.Drawing.Color BackColor
		{
			get { return _Panel.BackColor; }
			set { _Panel.BackColor = value; } 
		}
		
		/// <summary>
		/// Applied immediately; _renderImage reapplies it per size mode and drops it when the
		/// picture touches the top-left corner in Original mode.
		/// </summary>
		public bool Border
		{
			get { return _border; }
			set { _border = value;
				if(_border) {
					_pink.BorderStyle = BorderStyle.FixedSingle;
				}
				else {
					_pink.BorderStyle = BorderStyle.None;
				}
			}
		}

		public bool IsInkSelected
		{
			get { return _pink.Selection.Count > 0; }
		}

        #endregion

        #region " Public Methods "

        /// <summary>
        /// Default card colour, no watermark, marker strokes kept, empty card exported, inner and
        /// outer parts included.
        /// </summary>
        public Image GetCompositeImage(Annotation a)
        {
            return this.GetCompositeImage(a, false, false, ANNOTATION_BKG_COLOR);
        }

        /// <summary>
        /// Loads the inner, outer and title ink blobs in that order into temporary Ink objects and
        /// returns true at the first MaskPen stroke, the raster operation that
        /// _applyDrawingAttributes gives marker pens. A null annotation or empty blobs yield false.
        /// </summary>
        public bool hasSpecialInk(Annotation a)
        {
            if (a == null)
                return false;

            Microsoft.Ink.Ink inner = new Microsoft.Ink.Ink();
            if (a.InnerInkData != null && a.InnerInkData.Length > 0)
                inner.Load(a.InnerInkData);
            foreach (Stroke s in inner.Strokes)
            {
                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                {
                    inner.Dispose();
                    return true;
                }
            }
            inner.Dispose();

            Microsoft.Ink.Ink comment = new Microsoft.Ink.Ink();
            if (a.OuterInkData != null && a.OuterInkData.Length > 0)
                comment.Load(a.OuterInkData);
            foreach (Stroke s in comment.Strokes)
            {
                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                {
                    comment.Dispose();
                    return true;
                }
            }
            comment.Dispose();

            Microsoft.Ink.Ink title = new Microsoft.Ink.Ink();
            if (a.TitleInkData != null && a.TitleInkData.Length > 0)
                title.Load(a.TitleInkData);
            foreach (Stroke s in title.Strokes)
            {
                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                {
                    title.Dispose();
                    return true;
                }
            }
            title.Dispose();

            return false;
        }

        public Image GetCompositeImage(Annotation a, bool watermark)
        {
            return this.GetCompositeImage(a, watermark, false, ANNOTATION_BKG_COLOR);
        }

        public Image GetCompositeImage(Annotation a, bool watermark, bool noSpecialInk, System.Drawing.Color color)
        {
            return this.GetCompositeImage(a, watermark, noSpecialInk, color, true);
        }

        public Image GetCompositeImage(Annotation a, bool watermark, bool noSpecialInk, System.Drawing.Color color, bool exportEmptyAnnotation)
        {
            return this.GetCompositeImage(a, watermark, noSpecialInk, color, exportEmptyAnnotation, true, true);
        }

        /// <summary>
        /// Returns a new bitmap of the picture. Inner ink is drawn over the picture at picture
        /// scale, and title and comment ink go on a card placed below landscape pictures and to the
        /// right of others. Returns null when no picture is loaded; the caller owns the bitmap.
        /// </summary>
        public Image GetCompositeImage(
            Annotation a, bool watermark, bool noSpecialInk, 
            System.Drawing.Color color, bool exportEmptyAnnotation, 
            bool exInner, bool exOuter)
        {
            if (_pink == null || _pink.Image == null)
                return null;

            // Set only when the matching blob actually holds strokes.
            bool hasTitle = false;
            bool hasComment = false;

            Microsoft.Ink.Ink titleInk = null;
            Microsoft.Ink.Ink outerInk = null;
            Microsoft.Ink.Ink innerInk = null;

            if (a != null)
            {
                // inner title
                if (a.InnerInkData != null && a.InnerInkData.Length > 0)
                {
                    innerInk = new Microsoft.Ink.Ink();
                    innerInk.Load(a.InnerInkData);
                    // Ink that loads with no strokes is discarded, so later steps see null.
                    if (innerInk.Strokes.Count <= 0)
                    {
                        innerInk.Dispose();
                        innerInk = null;
                    }
                }

                // outer title
                if (a.TitleInkData != null && a.TitleInkData.Length > 0)
                {
                    titleInk = new Microsoft.Ink.Ink();
                    titleInk.Load(a.TitleInkData);
                    if (titleInk.Strokes.Count > 0)
                    {
                        hasTitle = true;
                    }
                    else
                    {
                        titleInk.Dispose();
                        titleInk = null;
                    }
                }

                // comments
                if (a.OuterInkData != null && a.OuterInkData.Length > 0)
                {
                    outerInk = new Microsoft.Ink.Ink();
                    outerInk.Load(a.OuterInkData);
                    if (outerInk.Strokes.Count > 0)
                    {
                        hasComment = true;
                    }
                    else
                    {
                        outerInk.Dispose();
                        outerInk = null;
                    }
                }

            }

            // Resource names are the assembly name plus the file name; each image is loaded once
            // and then cached.
            Assembly ownAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            if (_displayMail == null)
            {
                _displayMail = new System.Drawing.Bitmap(ownAssembly.GetManifestResourceStream(ownAssembly.GetName().Name + ".display-mail-trans.png"));
            }

            if (_displayMailHeader == null)
            {
                _displayMailHeader = new System.Drawing.Bitmap(ownAssembly.GetManifestResourceStream(ownAssembly.GetName().Name + ".header_round.png"));
            }

            if (_displayMailFooter == null)
            {
                _displayMailFooter = new System.Drawing.Bitmap(ownAssembly.GetManifestResourceStream(ownAssembly.GetName().Name + ".footer_round.png"));
            }

            // The card is drawn only when exOuter is set and either title or comment ink exists or
            // exportEmptyAnnotation asks for an empty card.
            bool hasContent = exOuter && (hasTitle || hasComment ? true : exportEmptyAnnotation);
            int w1 = _pink.Image.Width, h1 = _pink.Image.Height;
            // Above 1 (landscape) the card goes below the picture; square and portrait pictures
            // get it on the right.
            float aspect = (float)w1 / (float)h1;
            if (a != null && hasContent)
            {
                if (aspect > 1.0f)
                {
                    // Example: an 800×600 picture with a 200×125 card image gives h1 = 600 + 50 +
                    // 375 = 1025 and w1 = max(800, 50 + 600) = 800.
                    h1 += 2 * ANNOTATION_GAP + ANNOTATION_FACTOR * _displayMail.Height;
                    w1 = System.Math.Max(w1, 2 * ANNOTATION_GAP + ANNOTATION_FACTOR * _displayMail.Width);
                }
                else
                {
                    w1 += 2 * ANNOTATION_GAP + ANNOTATION_FACTOR * _displayMail.Width;
                    h1 = System.Math.Max(h1, 2 * ANNOTATION_GAP + ANNOTATION_FACTOR * _displayMail.Height);
                }
            }

            // Used only to give the new bitmap the picture's resolution.
            Graphics g = Graphics.FromImage(_pink.Image);
            Bitmap newbitmap = new Bitmap(w1, h1, g);

            Graphics gr = Graphics.FromImage(newbitmap);
            // The fill shows wherever neither the picture nor the card covers the bitmap.
            gr.Clear(color);

            gr.DrawImage(_pink.Image, new Rectangle(0, 0, _pink.Image.Width, _pink.Image.Height));

            if (a != null && hasContent)
            {
                Brush b = new SolidBrush(a.BackColor);
                if (aspect > 1.0f)
                {
                    // The card body is filled only when its colour differs from the overall
                    // background, offset by one pixel; the rounded header image is drawn over its
                    // top. Horizontal centring uses w1/2 minus half the scaled card width.
                    if (a.BackColor != color)
                    {
                        gr.FillPath(b, 
                            _getRoundEdgesPath(new Rectangle(w1 / 2 - ANNOTATION_FACTOR * _displayMail.Width / 2 + 1, _pink.Image.Height + ANNOTATION_GAP, ANNOTATION_FACTOR * _displayMail.Width, ANNOTATION_FACTOR * _displayMail.Height))
                        );
                    }
                    gr.DrawImage(
                        _displayMailHeader,
                        new Rectangle(w1 / 2 - ANNOTATION_FACTOR * _displayMail.Width / 2, _pink.Image.Height + ANNOTATION_GAP, ANNOTATION_FACTOR * _displayMail.Width, ANNOTATION_FACTOR * _displayMailHeader.Height)
                    );
                }
                else
                {
                    if (a.BackColor != color)
                    {
                        gr.FillPath(b, 
                            _getRoundEdgesPath(new Rectangle(_pink.Image.Width + ANNOTATION_GAP, h1 / 2 - ANNOTATION_FACTOR * _displayMail.Height / 2 + 1, ANNOTATION_FACTOR * _displayMail.Width, ANNOTATION_FACTOR * _displayMail.Height))
                        );
                    }
                    gr.DrawImage(
                        _displayMailHeader,
                        new Rectangle(_pink.Image.Width + ANNOTATION_GAP, h1 / 2 - ANNOTATION_FACTOR * _displayMail.Height / 2, ANNOTATION_FACTOR * _displayMail.Width, ANNOTATION_FACTOR * _displayMailHeader.Height)
                    );
                }
                b.Dispose();
            }

            // Text is wrapped inside the whole bitmap, starting at its top-left.
            if (watermark)
            {
                Brush brush = new SolidBrush(System.Drawing.Color.Yellow);
                System.Drawing.Font font = new System.Drawing.Font(ANNOTATION_FONT_NAME, MAX_SCALE);
                Rectangle r = new Rectangle(0, 0, w1, h1);
                gr.DrawString(WATERMARK, font, brush, r);
                brush.Dispose();
                font.Dispose();
            }

            if (a != null && innerInk != null)
            {
                if (exInner)
                {
                    Rectangle innerHost = a.InnerHost;
                    if (innerInk.Strokes.Count > 0)
                    {
                        // Inner ink is stored relative to the host it was drawn in; scaling to the
                        // picture's pixel size puts it on the same spot of the picture.
                        _scaleInk(innerInk, innerHost.Width, innerHost.Height, _pink.Image.Width, _pink.Image.Height);

                        foreach (Stroke s in innerInk.Strokes)
                        {
                            // With noSpecialInk, each marker stroke is drawn on its own as an
                            // opaque pen and then deleted, so the batch draw below does not draw
                            // it a second time; such strokes end up beneath the rest.
                            if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                            {
                                if (noSpecialInk)
                                {
                                    s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
                                    _pink.Renderer.Draw(gr, s);
                                    innerInk.DeleteStroke(s);
                                }
                            }
                        }

                        if (innerInk.Strokes.Count > 0)
                        {
                            _pink.Renderer.Draw(gr, innerInk.Strokes);
                        }
                    }
                }

                // innerInk is disposed whether or not exInner is set.
                innerInk.Dispose();
            }

            if (a != null)
            {
                if (hasContent)
                {
                    Rectangle titleHost = new Rectangle(0, 0, 0, 0);
                    if (titleInk != null)
                    {
                        titleHost = a.TitleHost;
                        if (titleInk.Strokes.Count > 0)
                        {
                            // Title ink is fitted to the scaled header area, less ANNOTATION_GAP
                            // on each axis.
                            _scaleInk(titleInk, titleHost.Width, titleHost.Height, _displayMailHeader.Width * ANNOTATION_FACTOR - ANNOTATION_GAP, _displayMailHeader.Height * ANNOTATION_FACTOR - ANNOTATION_GAP);
                        }
                    }

                    Rectangle commentHost = new Rectangle(0, 0, 0, 0);
                    if (outerInk != null)
                    {
                        commentHost = a.OuterHost;
                        if (outerInk.Strokes.Count > 0)
                        {
                            // Comment ink is fitted to a box ANNOTATION_OUTER_WIDTH by 425 pixels.
                            _scaleInk(outerInk, commentHost.Width, commentHost.Height, ANNOTATION_OUTER_WIDTH, 425);
                        }
                    }

                    if (aspect > 1.0f)
                    {
                        if (titleInk != null && titleInk.Strokes.Count > 0)
                        {
                            // The title starts 15 pixels inside the card's top-left corner. The
                            // point is converted to ink space because Strokes.Move works in ink
                            // units, and the move follows the scaling so the offset is not scaled.
                            Point p = new Point(w1 / 2 - ANNOTATION_FACTOR * _displayMail.Width / 2 + 15, _pink.Image.Height + ANNOTATION_GAP + 15);
                            _pink.Renderer.PixelToInkSpace(gr, ref p);
                            titleInk.Strokes.Move(p.X, p.Y);
                            foreach (Stroke s in titleInk.Strokes)
                            {
                                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                                {
                                    if (noSpecialInk)
                                    {
                                        s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
                                        _pink.Renderer.Draw(gr, s);
                                        titleInk.DeleteStroke(s);
                                    }                                    
                                }
                            }
                            _pink.Renderer.Draw(gr, titleInk.Strokes);
                        }

                        if (outerInk != null && outerInk.Strokes.Count > 0)
                        {
                            // The body starts ANNOTATION_BODY_Y below the card top and half of
                            // ANNOTATION_PADDING in from its left edge.
                            Point p = new Point(
                                w1 / 2 - ANNOTATION_FACTOR * _displayMail.Width / 2 + ANNOTATION_PADDING / 2,
                                _pink.Image.Height + ANNOTATION_GAP + ANNOTATION_BODY_Y
                            );
                            _pink.Renderer.PixelToInkSpace(gr, ref p);
                            outerInk.Strokes.Move(p.X, p.Y);

                            foreach (Stroke s in outerInk.Strokes)
                            {
                                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                                {
                                    if (noSpecialInk)
                                    {
                                        s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
                                        _pink.Renderer.Draw(gr, s);
                                        outerInk.DeleteStroke(s);
                                    }                                    
                                }
                            }

                            _pink.Renderer.Draw(gr, outerInk.Strokes);

                        }
                    }
                    else
                    {
                        if (titleInk != null && titleInk.Strokes.Count > 0)
                        {
                            // The same title placement for a card to the right, centred vertically
                            // on h1.
                            Point p = new Point(_pink.Image.Width + ANNOTATION_GAP + 15, h1 / 2 - ANNOTATION_FACTOR * _displayMail.Height / 2 + 15);
                            _pink.Renderer.PixelToInkSpace(gr, ref p);
                            titleInk.Strokes.Move(p.X, p.Y);
                            foreach (Stroke s in titleInk.Strokes)
                            {
                                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                                {
                                    if (noSpecialInk)
                                    {
                                        s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
                                        _pink.Renderer.Draw(gr, s);
                                        titleInk.DeleteStroke(s);
                                    }
                                }
                            }
                            _pink.Renderer.Draw(gr, titleInk.Strokes);
                        }

                        if (outerInk != null && outerInk.Strokes.Count > 0)
                        {
                            // On the right-hand card the body is inset by ANNOTATION_BODY_X rather
                            // than half the padding.
                            Point p = new Point(
                                _pink.Image.Width + ANNOTATION_GAP + ANNOTATION_BODY_X,
                                h1 / 2 - ANNOTATION_FACTOR * _displayMail.Height / 2 + ANNOTATION_BODY_Y
                            );
                            _pink.Renderer.PixelToInkSpace(gr, ref p);
                            outerInk.Strokes.Move(p.X, p.Y);
                            foreach (Stroke s in outerInk.Strokes)
                            {
                                if (s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
                                {
                                    if (noSpecialInk)
                                    {
                                        s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
                                        _pink.Renderer.Draw(gr, s);
                                        outerInk.DeleteStroke(s);
                                    }                                    
                                }
                            }
                            _pink.Renderer.Draw(gr, outerInk.Strokes);
                        }
                    }
                
                }

                // Title and comment ink are created above even when hasContent is false. They
                // are disposed in either case.
                if (titleInk != null)
                    titleInk.Dispose();

                if (outerInk != null)
                    outerInk.Dispose();
            }

            gr.Dispose();
            g.Dispose();

            return newbitmap;
        }

        /// <summary>
        /// Builds a closed rounded rectangle clockwise from the top-left corner. Each corner is a
        /// Bezier running from 12 pixels along one edge to 12 pixels along the next, with control
        /// points 10 pixels from the corner. The caller owns the path.
        /// </summary>
        private GraphicsPath _getRoundEdgesPath(Rectangle rect)
        {
            System.Drawing.Drawing2D.GraphicsPath r = new System.Drawing.Drawing2D.GraphicsPath();
            
            r.StartFigure();

            float f = 12;
            float f2 = 10;
            System.Drawing.Size s1 = new System.Drawing.Size(rect.Width, rect.Height);

            float x1 = rect.X;
            float y1 = rect.Y + f;
            float x2 = rect.X;
            float y2 = rect.Y+ f2;

            float x3 = rect.X+ f2;
            float y3 = rect.Y;
            float x4 = rect.X + f;
            float y4 = rect.Y;

            r.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
            r.AddLine(rect.X + f, rect.Y, rect.X + s1.Width - f, rect.Y);

            x1 = rect.X + s1.Width - f;
            y1 = rect.Y;
            x2 = rect.X + s1.Width - f2;
            y2 = rect.Y;

            x3 = rect.X + s1.Width;
            y3 = rect.Y + f2;
            x4 = rect.X + s1.Width;
            y4 = rect.Y + f;
            r.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
            r.AddLine(rect.X + s1.Width, rect.Y + f, rect.X + s1.Width, rect.Y + s1.Height - f);

            x1 = rect.X + s1.Width;
            y1 = rect.Y + s1.Height - f;
            x2 = rect.X + s1.Width;
            y2 = rect.Y + s1.Height - f2;

            x3 = rect.X + s1.Width - f2;
            y3 = rect.Y + s1.Height;
            x4 = rect.X + s1.Width - f;
            y4 = rect.Y + s1.Height;
            r.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
            r.AddLine(rect.X + s1.Width - f, rect.Y + s1.Height, rect.X + f, rect.Y + s1.Height);

            x1 = rect.X + f;
            y1 = rect.Y + s1.Height;
            x2 = rect.X + f2;
            y2 = rect.Y + s1.Height;

            x3 = rect.X;
            y3 = rect.Y + s1.Height - f2;
            x4 = rect.X;
            y4 = rect.Y + s1.Height - f;
            r.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
            r.AddLine(rect.X, rect.Y + s1.Height - f, rect.X, rect.Y + f);

            r.CloseFigure();

            return r;
        }

		/// <summary>
		/// No marker conversion and no watermark.
		/// </summary>
		public Image GetCompositeImage() 
		{
			return GetCompositeImage(false, false);
		}
	
		public Image GetCompositeImage(bool noSpecialInk)
		{
			return GetCompositeImage(noSpecialInk, false);
		}

		//
		// returns ink overlayed with display bkg.
		//
		public Image GetCompositeImage(bool noSpecialInk, bool watermark) 
		{
			if(_pink == null || _pink.Image == null)	return null;

			// create composite bitmap
			Graphics g = Graphics.FromImage(_pink.Image);
			Bitmap bitmap = new Bitmap(_pink.Image.Width,_pink.Image.Height, g);
			Graphics gr = Graphics.FromImage(bitmap);
			// The colour shows through transparent parts of the picture.
			gr.Clear(ANNOTATION_BKG_COLOR);
			gr.DrawImage(_pink.Image, new Rectangle(0,0,_pink.Image.Width, _pink.Image.Height));
			if(watermark) {
				Brush brush = new SolidBrush(Color.Yellow);
				System.Drawing.Font font = new System.Drawing.Font(Viewer.ANNOTATION_FONT_NAME,16);
				Rectangle r = new Rectangle(0,0, _pink.Image.Width, _pink.Image.Height);
				gr.DrawString(WATERMARK, font, brush, r);
				brush.Dispose();
				font.Dispose();
			}

			if(_pink.Ink.Strokes.Count > 0) 
			{
				// Working on a clone keeps the scaling and marker deletions from touching the ink
				// on screen.
				Microsoft.Ink.Ink ink = _pink.Ink.Clone();
				_scaleInk(ink, _pink.Width, _pink.Height, _pink.Image.Width, _pink.Image.Height);
	            
				if(noSpecialInk)
				{
					foreach(Stroke s in ink.Strokes) 
					{
						if(s.DrawingAttributes.RasterOperation == RasterOperation.MaskPen)
						{
							s.DrawingAttributes.RasterOperation = RasterOperation.CopyPen;
							_pink.Renderer.Draw(gr, s);
							ink.DeleteStroke(s);
						}
					}
				}
				if(ink.Strokes.Count > 0) 
				{
					_pink.Renderer.Draw(gr, ink.Strokes);
				}
				ink.Dispose();
			}

			gr.Dispose();
			g.Dispose();

			return bitmap;
		}
		
		/// <summary>
		/// Loads a template image, merges the current picture into imageRect according to mode, and
		/// replaces the picture with the result. An empty name does nothing. Every failure, a
		/// rectangle that does not fit included, surfaces as a generic Exception naming the file.
		/// </summary>
		public void ApplyStationary(string stationaryName, System.Drawing.Rectangle imageRect, StationaryMode mode)
		{
			if(stationaryName == null || stationaryName.Length <= 0) return;
			
			try
			{
                // Exists only to satisfy the ref parameter; _loadImage overwrites it with the
                // file's format.
                ImageFormat imageFormat = new ImageFormat(Guid.NewGuid());

				// props is false, so this is a plain copy without metadata.
				Image stationary = _loadImage(stationaryName, false, ref imageFormat);
				if(stationary == null) return;
				
				Image i = null;
				switch(mode)
				{
					case StationaryMode.Image2Stationary:
						i = _image2Stationary(stationary, _pink.Image, _pink.Ink, _pink.Renderer, imageRect);
					break;
					
					case StationaryMode.Stationary2Image:
						i = _stationary2Image(stationary, _pink.Image, _pink.Ink, _pink.Renderer, imageRect);
					break;
				}
				// With no image made, as for a rectangle that does not fit the template, the
				// picture and its ink stay and the failure is reported below.
				if(i == null) throw new ArgumentException("imageRect");
				
				if(_pink.Image != null) _pink.Image.Dispose();
				// The Image setter runs _setImage, which clears the ink; with Stationary2Image the
				// ink survives only as pixels drawn into i.
				Image = i;
				stationary.Dispose();
				stationary = null;
				_pink.Invalidate();
			}
			catch(Exception)
			{
				// The inner exception is dropped.
				throw new Exception("Internal error applying stationary from " + stationaryName);
			}
		}
		
		public float Zoom(float zoom) 
		{
			return (this.ScaleFactor);
		}

		/// <summary>
		/// Multiplies the scale by 1.1 and caps it at MAX_SCALE and at the largest scale keeping
		/// each displayed side within Int16.MaxValue pixels. Example: a 4000-pixel-wide picture is
		/// capped at 32767/4000 ≈ 8.19. Switches to Original mode and re-renders.
		/// </summary>
		public float ZoomIn()
		{
			if(_pink.Image == null) return (this.ScaleFactor);
			
			_scale = _scale * 1.1f;
			if(_scale > MAX_SCALE)
				_scale = MAX_SCALE;

			// check for max image size
			float dx = ((float)Int16.MaxValue)/((float)_pink.Image.Width);
			float dy = ((float)Int16.MaxValue)/((float)_pink.Image.Height);
			if(_scale > dx || _scale > dy) 
				_scale = System.Math.Min(dx,dy);

			_sizeMode = SizeMode.Original;
			_renderImage(InkAutoScale);
			
			return (this.ScaleFactor);
		}
		
		/// <summary>
		/// Multiplies the scale by 0.9, but not below the best-fit scale; reaching that floor
		/// switches to BestFit. Best fit is 1 for a picture that already fits, so such pictures
		/// never shrink below native size. Example: with a fit of 0.25, 0.3 becomes 0.27
		/// (Original), then 0.243 is raised to 0.25 (BestFit).
		/// </summary>
		public float ZoomOut()
		{
			if(_pink.Image == null) return (this.ScaleFactor);
			
			_scale = _scale * 0.9f;
			float d = MIN_SCALE;
			if(_pink.Image != null)
				d = (float)_getBestFitScaleFactor(_pink.Image.Width, _pink.Image.Height, Bounds);

			_sizeMode = SizeMode.Original;
			if(_scale < d) { 
				_scale = d;
				_sizeMode = SizeMode.BestFit;
			}

			_renderImage(InkAutoScale);

			return (this.ScaleFactor);
		}

		/// <summary>
		/// Order matters: ink is first brought to picture pixel size, the stored ink size is
		/// swapped to the turned dimensions, ink and picture are turned, and the render then scales
		/// ink back to display size.
		/// </summary>
		public void RotateClockwise()
		{
			if(_pink.Image == null) return;
            
			// rotate margin
			_scaleInk(_inkWidth, _inkHeight, _pink.Image.Width, _pink.Image.Height);
			// After a quarter turn the picture's width and height swap, so the next render must
			// scale ink from the turned size.
			_inkWidth = _pink.Image.Height;
			_inkHeight = _pink.Image.Width;
			_rotateInk(90);
			_turnImage(RotateFlipType.Rotate90FlipNone);
			_orientation += 90;
			// 270 + 90 wraps to 0.
			if(_orientation >= 360) _orientation = 0;
			
			_renderImage(InkAutoScale);
		}
		
		public void RotateCounterClockwise()
		{
			if(_pink.Image == null) return;
			
			// rotate margin
			_scaleInk(_inkWidth, _inkHeight, _pink.Image.Width, _pink.Image.Height);
			_inkWidth = _pink.Image.Height;
			_inkHeight = _pink.Image.Width;
			_rotateInk(270);
			_turnImage(RotateFlipType.Rotate270FlipNone);
			_orientation -= 90;
			// 0 − 90 wraps to 270.
			if(_orientation <= -90) _orientation = 270;
			
			_renderImage(InkAutoScale);
		}
		
		/// <summary>
		/// libgdiplus aborts turning a JPEG picture once it has been drawn; a fresh clone of it
		/// turns, and replaces the picture, which the viewer disposes as _setImage does.
		/// </summary>
		private void _turnImage(RotateFlipType rotation)
		{
			Image turned = (Image)_pink.Image.Clone();
			_pink.Image.Dispose();
			_pink.Image = turned;
			_pink.Image.RotateFlip(rotation);
		}
		
		public void SlideShow()
		{
		}

        public void Save()
        {
        }

		public void Save(string name)
		{
		}
		
		/// <summary>
		/// An empty name clears ink and picture and lets the InkPicture fill the panel; the name is
		/// reset afterwards because _setImage(string) does not touch it on success.
		/// </summary>
		public void Clear()
		{
			_setImage("");
			_imageName = null;
		}

		public Image GetCompositeImage2() 
		{
			return null;
		}

		/// <summary>
		/// Deletes every stroke, so InkDeleted is relayed, and repaints; any failure becomes a
		/// generic Exception.
		/// </summary>
		public void ClearInk()
		{
			try 
			{
				_pink.Ink.DeleteStrokes();
				_pink.Invalidate();
			}
			catch(Exception)
			{
				throw new Exception("Internal error clearing Ink");
			}

		}

		/// <summary>
		/// Recognises a serialized ink blob with a fresh context from the shared recognizer,
		/// returning the top string only when the status is NoError. Null input, no recognizer, no
		/// strokes or a failed status give "". The cache is not used.
		/// </summary>
		public string GetRecognition(byte[] ink) 
		{
			if(ink == null) return "";

			string res = "";
			
			if(_recognizer != null) 
			{
				Microsoft.Ink.Ink i = new Microsoft.Ink.Ink();
				i.Load(ink);
				if(i.Strokes.Count > 0)
				{
					RecognizerContext c = _recognizer.CreateRecognizerContext();

					c.Strokes = i.Strokes;
				
					RecognitionStatus status;
					RecognitionResult r = c.Recognize(out status);

					if(status.Equals(Microsoft.Ink.RecognitionStatus.NoError)) 
						res = r.TopString;

					c.EndInkInput();
					c.Dispose();
				}
				i.Dispose();
			}
			
			return res;
		}

		public string GetRecognition(bool forceReco)
		{
			// The cached text is reused until InkControl marks it dirty or the caller forces a new
			// pass.
			if(!_recoDirty && !forceReco) return _lastRecoResult;

            _lastRecoResult = "";
			// With no strokes, the result is "" and _recoDirty stays as it was, so the next call
			// tries again.
			if(_pink.Ink == null || _pink.Ink.Strokes.Count <= 0)  return _lastRecoResult;
			if(_recognizer != null)
			{
				RecognizerContext c = _recognizer.CreateRecognizerContext();

				c.Strokes = _pink.Ink.Strokes;
				
				RecognitionStatus status;
				RecognitionResult r = c.Recognize(out status);
				c.EndInkInput();

				if(status.Equals(Microsoft.Ink.RecognitionStatus.NoError)) 
                    _lastRecoResult = r.TopString;

				c.Dispose();
			}
			_recoDirty = false;
			return _lastRecoResult;
		}

		/// <summary>
		/// Serializes all ink in ink serialized format and fills host with the pixel size that ink
		/// belongs to, for SetInk and GetCompositeImage to scale from later. Returns null when
		/// there is no Ink.
		/// </summary>
		public byte[] GetInk(ref Rectangle host) 
		{
			byte[] res = null;

			if(_pink.Ink != null) 
			{
				res = _pink.Ink.Save(PersistenceFormat.InkSerializedFormat);

				host.X = 0;
				host.Y = 0;
				// Without auto-scale the host grows to hold the ink. Example: a 800-pixel-wide
				// InkPicture with ink whose left is 100 and width 750 pixels gives max(800, 750 +
				// 100 + 20) = 870.
				if(!InkAutoScale) {
					Rectangle r = _pink.Ink.GetBoundingBox();
                    Graphics g = _pink.CreateGraphics();
                    Point p1 = new Point(r.Left, r.Top);
                    Point p2 = new Point(r.Width, r.Height);
                    _pink.Renderer.InkSpaceToPixel(g, ref p1);
                    _pink.Renderer.InkSpaceToPixel(g, ref p2);
					host.Width = System.Math.Max(_pink.Width, p2.X + p1.X + 20);
					host.Height = System.Math.Max(_pink.Height, p2.Y + p1.Y + 20);
					g.Dispose();
				}
				else {
					host.Width = _pink.Width;
					host.Height = _pink.Height;
				}
			}
			return res;
		}

		/// <summary>
		/// Converts a control pixel point to ink space in place, using the InkPicture's renderer.
		/// </summary>
		public void PixelToInk(ref Point p) 
		{
            Graphics g = _pink.CreateGraphics();
            _pink.Renderer.PixelToInkSpace(g, ref p);
			g.Dispose();
		}

		/// <summary>
		/// Replaces the ink with a blob (empty when null), then restores the display mode. With
		/// InkAutoScale, the new ink is scaled from host to the current InkPicture size. Any
		/// failure becomes a generic Exception.
		/// </summary>
		public void SetInk(byte[] ink, System.Drawing.Rectangle host) 
		{
			try 
			{
				ClearInk();

				DisplayMode m = this.DisplayMode;
				// The InkPicture's Ink can be swapped only while collection is off.
				DisplayMode = DisplayMode.Viewer;
				_pink.InkEnabled = false;

                Microsoft.Ink.Ink i = new Ink();
				if(ink != null) i.Load(ink);

				if(_pink.Ink != null) _pink.Ink.Dispose();
				_pink.Ink = i;

				_pink.InkEnabled = _inkEnabled;	
                // Reassigning the mode reapplies the collection mode, gestures and pen to the new
                // Ink.
                this.DisplayMode = m;

                if (InkAutoScale)
                {
                    _scaleInk(_pink.Ink, host.Width, host.Height, _pink.Width, _pink.Height);
                }
			}
			catch(Exception)
			{
				throw new Exception("Internal error setting Ink");
			}
		}

		public void Unselect()
		{
			if (_pink.Selection.Count > 0) {
				_pink.Selection = _pink.Ink.CreateStrokes();
			}
		}

		/// <summary>
		/// Deletes the selected strokes without touching the clipboard, then empties the selection.
		/// </summary>
		public void Cut()
		{
			try 
			{
				if(_pink.Selection.Count <= 0) return;

				_pink.Ink.DeleteStrokes(_pink.Selection);
				_pink.Selection = _pink.Ink.CreateStrokes();
				_pink.Invalidate();
			}
			catch(Exception)
			{
				throw new Exception("Internal error cut out Ink");
			}
		}
		public void ClipCut()
		{
			try 
			{
				if(_pink.Selection.Count <= 0) return;

				// Cut mode copies the selection to the clipboard and removes it from the ink.
				_pink.Ink.ClipboardCopy(_pink.Selection, InkClipboardFormats.InkSerializedFormat, InkClipboardModes.Cut);
				_pink.Selection = _pink.Ink.CreateStrokes();
				_pink.Invalidate();
			}
			catch(Exception)
			{
				throw new Exception("Internal error clip cut Ink");
			}
		}

		public void ClipCopy()
		{
			try 
			{
				if(_pink.Selection.Count <= 0) return;

				_pink.Ink.ClipboardCopy(_pink.Selection, InkClipboardFormats.InkSerializedFormat, InkClipboardModes.Copy);
				_pink.Invalidate();
			}
			catch(Exception)
			{
				throw new Exception("Internal error clip copy Ink");
			}
		}

		/// <summary>
		/// Pasted ink replaces the current selection at that selection's top-left corner, or lands
		/// at the origin when nothing is selected; the pasted strokes become the new selection.
		/// </summary>
		public void ClipPaste()
		{
			try 
			{
				if(!_pink.Ink.CanPaste()) return;

				Point p = new Point(0, 0);
				if(_pink.Selection.Count > 0) 
				{
                    Rectangle r = _pink.Selection.GetBoundingBox();
					p = r.Location;
					_pink.Ink.DeleteStrokes(_pink.Selection);
					_pink.Selection = _pink.Ink.CreateStrokes();
				}
				_pink.Selection = _pink.Ink.ClipboardPaste(p);
				_pink.Invalidate();
			}
			catch(Exception)
			{
				throw new Exception("Internal error pasting Ink");
			}
		}
		
		public void Undo() { } 

        #endregion

        #region " Helper Functions "

        /// <summary>
        /// Moves stroke points from host size to the current InkPicture size; unlike _scaleInk, pen
        /// widths are left as they are.
        /// </summary>
        private void _adjustInk(Rectangle host)
		{
			// adjust ink
			float dx = ((float)_pink.Width)/((float)host.Width);
			float dy = ((float)_pink.Height)/((float)host.Height);
			_pink.Ink.Strokes.Scale(dx, dy);
		}

		/// <summary>
		/// Returns a clone of the ink scaled to picture pixels, or unscaled when no picture is
		/// loaded; the caller owns it.
		/// </summary>
		private Ink _getNormalizedInk()
		{						
			int imageWidth = _pink.Width;
			int imageHeight = _pink.Height;
			if(_pink.Image != null) {
				imageWidth = _pink.Image.Width;
				imageHeight = _pink.Image.Height;
			}

			Microsoft.Ink.Ink normInk = _pink.Ink.Clone();
			_scaleInk(normInk, _pink.Width, _pink.Height, imageWidth, imageHeight);

			return normInk;
		}


		/// <summary>
		/// Builds a bitmap of template size at the picture's resolution: template at the origin,
		/// picture stretched into r, then ink scaled by r over the picture size and drawn into r.
		/// Returns null on missing inputs, when r does not fit the template, or on any exception.
		/// </summary>
		private Image _stationary2Image(Image s, Image src, Microsoft.Ink.Ink ink, Microsoft.Ink.Renderer renderer, Rectangle r)
		{
			try 
			{
				if(s == null || src == null || renderer == null || _validateImageRect(s, r) == false) return null;

				Graphics gg = Graphics.FromImage(src);
				Bitmap b = new Bitmap(s.Width, s.Height, gg);
				gg.Dispose();

				Graphics gr = Graphics.FromImage(b);
				gr.DrawImage(s, 0, 0);
				gr.DrawImage(src, r);
				if(ink != null && ink.Strokes != null && ink.Strokes.Count > 0)
				{
					Microsoft.Ink.Ink tmp = new Microsoft.Ink.Ink();
				    // A Save/Load copy keeps the scaling away from the viewer's own ink.
				    tmp.Load(ink.Save());
					// Example: a 1000-pixel-wide picture drawn into a 500-wide r gives dx = 0.5,
					// halving positions and pen widths.
					float dx = ((float)r.Width)/((float)src.Width);
					float dy = ((float)r.Height)/((float)src.Height);
					if(dx != 1.0 || dy != 1.0)
					{
                        tmp.Strokes.Scale(dx, dy);
						foreach(Stroke s1 in tmp.Strokes) 
						{
							s1.DrawingAttributes.Width = s1.DrawingAttributes.Width * dx;
							s1.DrawingAttributes.Height = s1.DrawingAttributes.Height * dy;
						}
					}
					// The strokes are rendered onto a transparent bitmap that is then stretched
					// into r over the picture.
					Image img =  _Strokes2Image(tmp.Strokes, Color.Transparent, renderer, gr);
                    if (img != null)
                    {
                        gr.DrawImage(img, r);
                        img.Dispose();
                    }
					tmp.Dispose();
				}
				gr.Dispose();
				return b;
			}
			catch(Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Template at the origin with the picture stretched into r; the ink and renderer are not
		/// drawn, and r is not checked against the template.
		/// </summary>
		private Image _image2Stationary(Image s, Image src, Microsoft.Ink.Ink ink, Microsoft.Ink.Renderer renderer, Rectangle r)
		{
			try 
			{
				if(s == null || src == null || renderer == null) return null;
				
				Bitmap b = new Bitmap(s.Width, s.Height);
				Graphics gr = Graphics.FromImage(b);
				gr.DrawImage(s, 0, 0);
				gr.DrawImage(src, r);
				gr.Dispose();

				return b;
			}
			catch(Exception)
			{
				return null;
			}
			
		}

		/// <summary>
		/// The bitmap spans from the origin to the ink's bounding-box bottom-right in pixels, so
		/// strokes are drawn at their own positions over bkg. Returns null on any failure, such as
		/// a zero size from empty strokes.
		/// </summary>
		private Image _Strokes2Image(Strokes s, Color bkg, Microsoft.Ink.Renderer r, Graphics g)
		{
			try 
			{
                Rectangle rect = s.GetBoundingBox();
                Point p = new Point(rect.Right, rect.Bottom);
                r.InkSpaceToPixel(g, ref p);
				Bitmap bitmap;
                
                
				if(g != null) 
				{
					bitmap = new Bitmap(p.X, p.Y, g);
				}
				else 
				{
					bitmap = new Bitmap(p.X, p.Y);
				}

				Graphics gr = Graphics.FromImage(bitmap);
				gr.Clear(bkg);
				r.Draw(gr, s);
				gr.Dispose();

				return bitmap;
			}
			catch(Exception)
			{
				return null;
			}
		}
        

		/// <summary>
		/// Moves the given strokes to the origin and shrinks them, never enlarges, to fit rect,
		/// changing them in place. Example: ink 400 pixels wide for a 200-wide rect gives dx = 0.5.
		/// </summary>
		private Image _Strokes2ImageRect(Strokes s, Color bkg, Microsoft.Ink.Renderer r, Graphics g, Rectangle rect)
		{
			try 
			{
                Rectangle brect = s.GetBoundingBox();
				Point p = new Point(brect.Width, brect.Height);
                r.InkSpaceToPixel(g, ref p);
				float dx = 1.0f, dy = 1.0f;
				if(p.X > rect.Width) {
					dx = ((float)rect.Width) / ((float)p.X);
				}
				if(p.Y > rect.Height) {
					dy = ((float)rect.Height) / ((float)p.Y);
				}
                s.Move(-brect.X, -brect.Y);
				s.Scale(dx, dy);

				
				Bitmap bitmap;
				if(g != null) 
				{
					bitmap = new Bitmap(rect.Width, rect.Height, g);
				}
				else 
				{
					bitmap = new Bitmap(rect.Width, rect.Height);
				}

				Graphics gr = Graphics.FromImage(bitmap);
				gr.Clear(bkg);
				r.Draw(gr, s);
				gr.Dispose();

				return bitmap;
			}
			catch(Exception)
			{
				return null;
			}
		}

		#region " Image helpers "

		/// <summary>
		/// Stroke mode erases whole strokes; every other mode erases points.
		/// </summary>
		private void _applyEraserAttributes(Microsoft.Ink.InkPicture ink, Eraser eraser)
		{
			ink.EraserWidth = eraser.Width;
			ink.EraserMode = eraser.EraserMode == EraserMode.Stroke ? InkOverlayEraserMode.StrokeErase : InkOverlayEraserMode.PointErase;
		}

		/// <summary>
		/// Marker pens get MaskPen, the raster operation hasSpecialInk and noSpecialInk look for;
		/// Pen and Glow both draw with CopyPen. Tip types other than Ball and Rectangle keep the
		/// previous tip.
		/// </summary>
		private void _applyDrawingAttributes(Microsoft.Ink.InkPicture ink, InkPen pen)
		{
			ink.DefaultDrawingAttributes.AntiAliased = pen.Antialiased;
			ink.DefaultDrawingAttributes.Color = pen.Color;
			ink.DefaultDrawingAttributes.FitToCurve = pen.FitToCurve;
			ink.DefaultDrawingAttributes.Height = pen.Height;
			ink.DefaultDrawingAttributes.IgnorePressure = !pen.PressureSensitive;
			ink.DefaultDrawingAttributes.Transparency = pen.Transparency;
			ink.DefaultDrawingAttributes.Width = pen.Width;
			ink.DefaultDrawingAttributes.Height = pen.Height;
			switch(pen.PenType) 
			{
				case PenType.Pen:
					ink.DefaultDrawingAttributes.RasterOperation = RasterOperation.CopyPen;
				break;
				case PenType.Marker:
					ink.DefaultDrawingAttributes.RasterOperation = RasterOperation.MaskPen;
				break;
				case PenType.Glow:
					ink.DefaultDrawingAttributes.RasterOperation = RasterOperation.CopyPen;
				break;
			}

			switch(pen.PenTipType) 
			{
				case PenTipType.Ball:
					ink.DefaultDrawingAttributes.PenTip = Microsoft.Ink.PenTip.Ball;
				break;
				
				case PenTipType.Rectangle:
					ink.DefaultDrawingAttributes.PenTip = Microsoft.Ink.PenTip.Rectangle;
				break;
			}
		}

		/// <summary>
		/// Returns a Save/Load copy of ink with positions scaled by r's size over oi's size.
		/// </summary>
		private Microsoft.Ink.Ink _stationaryInk(Image ni, Image oi, Microsoft.Ink.Ink ink, System.Drawing.Rectangle r, int w, int h)
		{
			float dx = ((float)r.Width) / ((float)oi.Width);
			float dy = ((float)r.Height) / ((float)oi.Height);
            Microsoft.Ink.Ink normInk = new Ink();
			normInk.Load(ink.Save());
			
			if(ink.Strokes.Count > 0) 
			{
				normInk.Strokes.Scale(dx, dy);
				foreach(Stroke s in ink.Strokes) 
				{
					s.DrawingAttributes.Width = s.DrawingAttributes.Width * dx;
					s.DrawingAttributes.Height = s.DrawingAttributes.Height * dy;
				}
			}
			return normInk;
		}

		/// <summary>
		/// Returns without change when any size is zero or negative. Transform with true scales pen
		/// widths too; for example, 800×600 to 1600×1200 doubles positions and widths.
		/// </summary>
		private void _scaleInk(Microsoft.Ink.Ink ink, int srcWidth, int srcHeight, int destWidth, int destHeight) 
		{
			if(destWidth <= 0 || destHeight <= 0 || srcHeight <= 0 || srcWidth <= 0) return;

			float dx = ((float)destWidth) / ((float)srcWidth);
			float dy = ((float)destHeight) / ((float)srcHeight);
			System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
			m.Scale(dx, dy);				
			ink.Strokes.Transform(m, true);
			m.Dispose();
		}
		
		/// <summary>
		/// Applies the scaling to the viewer's own ink.
		/// </summary>
		private void _scaleInk(int srcWidth, int srcHeight, int destWidth, int destHeight) 
		{
			_scaleInk(_pink.Ink, srcWidth, srcHeight, destWidth, destHeight);
		}

		/// <summary>
		/// Turns a serialized ink blob by deg about its bounding-box centre and, for 90 and 270,
		/// swaps host width and height. Returns the new blob; other angles rotate without the shift
		/// and leave host unchanged.
		/// </summary>
		public byte[] rotateInk(int deg, byte[] ink, ref Rectangle host)
		{
            Microsoft.Ink.Ink i = new Microsoft.Ink.Ink();
			i.Load(ink);
            Rectangle b = i.GetBoundingBox();
			Point p = new Point(host.Width, host.Height);
			Graphics g = _pink.CreateGraphics();
			_pink.Renderer.PixelToInkSpace(g, ref p);
			g.Dispose();

			int dy = 0, dx = 0;
			int w = host.Width;
			switch(deg) 
			{
				case 90:
					// After the turn about the origin the centre sits at 0; Move(dy, dx) then puts
					// it at x = dy, y = dx. For 90 degrees a centre (cx, cy) maps to (H − cy, cx),
					// with H the host height in ink units.
					dy = p.Y - b.Bottom + b.Height / 2;
					dx = b.Left + b.Width / 2;
					host.Width = host.Height;
					host.Height = w;
				break;

				case 270:
					dy = b.Top + b.Height / 2;
					dx = p.X - b.Right + b.Width / 2;
					host.Width = host.Height;
					host.Height = w;
				break;
			}

			i.Strokes.Move(-(b.Left+b.Right)/2, -(b.Top + b.Bottom)/2);
			i.Strokes.Rotate(deg, new Point(0,0));
			i.Strokes.Move(dy, dx);
			byte[] res= i.Save();
			i.Dispose();
			return res;
		}

		/// <summary>
		/// The same centre-rotate-shift as rotateInk, applied to the viewer's ink with the picture
		/// size as the host; RotateClockwise has already scaled the ink to picture pixels.
		/// </summary>
		private void _rotateInk(int deg) 
		{
			if(_pink.Ink.Strokes.Count > 0 && deg != 0) 
			{
                Rectangle r = _pink.Ink.GetBoundingBox();
				Point p = new Point(_pink.Image.Width, _pink.Image.Height);
				Graphics g = _pink.CreateGraphics();
				_pink.Renderer.PixelToInkSpace(g, ref p);
				g.Dispose();

				int dy = 0, dx = 0;
				switch(deg) 
				{
					case 90:
						dy = p.Y - r.Bottom + r.Height/2;
						dx = r.Left + r.Width/2;
					break;

					case 270:
						dy = r.Top + r.Height/2;
						dx = p.X - r.Right + r.Width/2;
					break;
				}
				_pink.Ink.Strokes.Move(-(r.Left+r.Right)/2, -(r.Top + r.Bottom)/2);
				_pink.Ink.Strokes.Rotate(deg, new Point(0,0));
				_pink.Ink.Strokes.Move(dy, dx);
			}
		}

		#endregion

		/// <summary>
		/// Lays out the InkPicture for the current size mode. When adjustInk is set, ink is
		/// rescaled from the last recorded size; the buttons are then placed and the new size
		/// recorded. Exceptions are swallowed, leaving the layout partly applied.
		/// </summary>
		private void _renderImage(bool adjustInk)
		{
			try
			{
                
				Point p = new Point(0,0);
				// d is how far the user scrolled from the centre the last render stored, so the
				// scroll position can be kept across re-renders.
				Point d = new Point(System.Math.Abs(this._Panel.AutoScrollPosition.X) - _autoScrollPosition.X, System.Math.Abs(this._Panel.AutoScrollPosition.Y) - _autoScrollPosition.Y);
				_Panel.AutoScroll = false;
                _Panel.Width = this.Width;
                _Panel.Height = this.Height;
				

				switch(_sizeMode) 
				{
					// Fills Bounds without keeping the aspect ratio; _scale gets the fit factor
					// only so ScaleFactor reports something.
					case SizeMode.Stretch:
						_Panel.AutoScroll = false;
						_scale = 1.0f;
						if(_pink.Image != null) 
						{
							_scale = (float)_getBestFitScaleFactor(_pink.Image.Width, _pink.Image.Height, Bounds);

							float dx = ((float)Bounds.Width)/((float)_pink.Image.Width);
							float dy = ((float)Bounds.Height)/((float)_pink.Image.Height);

							_pink.Width = (int)(_pink.Image.Width * dx);
							_pink.Height = (int)(_pink.Image.Height * dy);
						}
						_pink.Left = 0;
						_pink.Top = 0;

						if(_border) {
							_pink.BorderStyle = BorderStyle.FixedSingle;
						}
						else {
							_pink.BorderStyle = BorderStyle.None;
						}
					break; 

					// Scales by the fit factor and centres; a 2000×1000 picture in 500×400 gives
					// 500×250 placed at top 75.
					case SizeMode.BestFit:
						_Panel.AutoScroll = false;
						_scale = 1.0f;
						if(_pink.Image != null) 
						{
							_scale = (float)_getBestFitScaleFactor(_pink.Image.Width, _pink.Image.Height, Bounds);
							
							_pink.Width = (int)(_pink.Image.Width * _scale);
							_pink.Height = (int)(_pink.Image.Height * _scale);
						}

						_pink.Left = Width > _pink.Width ? (Width - _pink.Width) / 2:0;
						_pink.Top = Height > _pink.Height ? (Height - _pink.Height) / 2:0;

						if(_border) {
							_pink.BorderStyle = BorderStyle.FixedSingle;
						}
						else {
							_pink.BorderStyle = BorderStyle.None;
						}
					break;
					
					// Uses the current _scale with scrolling. A side smaller than the control is
					// centred; a larger one is scrolled so its centre shows.
					case SizeMode.Original:
						_Panel.AutoScroll = true;
						if(_pink.Image != null)
						{
							_pink.Width = (int)(_pink.Image.Width * _scale);
							_pink.Height = (int)(_pink.Image.Height * _scale);
						}
						if(Width > _pink.Width) 
						{
							_pink.Left = (Width - _pink.Width) / 2;
							if(_border) {
								_pink.BorderStyle = BorderStyle.FixedSingle;
							}
							else {
								_pink.BorderStyle = BorderStyle.None;
							}
						}
						else 
						{
							_pink.Left = 0;
							// A picture wider than the control is scrolled so its centre shows;
							// the user's scroll d is added below.
							p.X = (_pink.Width - Width) / 2;
						}
						
						if(Height > _pink.Height) 
						{
							_pink.Top = (Height - _pink.Height) / 2;
							if(_border)  {
								_pink.BorderStyle = BorderStyle.FixedSingle;
							}
							else 
							{
								_pink.BorderStyle = BorderStyle.None;
							}
						}
						else 
						{
							_pink.Top = 0;
							p.Y = (_pink.Height - Height) / 2;
						}

                        // A picture at the panel's top-left edge gets no border.
                        if (_pink.Left <= 1 && _pink.Top <= 1)
                        {
                            _pink.BorderStyle = BorderStyle.None;
                        }

						_Panel.AutoScrollPosition = new Point(p.X + d.X, p.Y + d.Y);
					break;
				}

				// Stays (0, 0) in Stretch and BestFit, so the next d measures scrolling from the
				// top-left.
				_autoScrollPosition = p;

				// adjust ink
				if(adjustInk) {
					// Ink follows the InkPicture from its previous size to the new one. Because
					// the size is recorded afterwards, each render scales relative to the one
					// before.
					_scaleInk(_inkWidth, _inkHeight, _pink.Width, _pink.Height);
				}

				// Original mode uses the panel's client area, which excludes its scrollbars.
				if(_sizeMode == SizeMode.Original) 
				{
					inkCancelButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkCancelButton.Width, _Panel.ClientSize.Height - inkOkButton.Height);
					inkOkButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkOkButton.Width, 0);
				}
				else 
				{
					inkCancelButton.Location = new System.Drawing.Point(Width - inkCancelButton.Width, Height - inkOkButton.Height);
					inkOkButton.Location = new System.Drawing.Point(Width - inkOkButton.Width, 0);
				}

				_inkWidth = _pink.Width;
				_inkHeight = _pink.Height;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Clears ink, disposes the old picture and resets scale, scroll and orientation. A null
		/// image leaves the InkPicture filling the panel without a render. Otherwise a clone is
		/// shown at native size, its size is recorded for ink scaling, and tips, layout and focus
		/// are refreshed. _imageName and _format are not changed.
		/// </summary>
		private void _setImage(System. Drawing.Image image)
		{
			ClearInk();

			if(_pink.Image != null) _pink.Image.Dispose();
			_pink.Image = null;

			_scale = 1.0f;
			_Panel.AutoScrollPosition = new Point(0,0);
			_orientation = 0;

			if(image == null)  
			{
				_pink.Dock = DockStyle.Fill;
				return;
			}
			else 
			{
				// The viewer owns and later disposes this clone; the caller's image is unaffected.
				_pink.Image = (System.Drawing.Image)image.Clone();
				_pink.Dock = DockStyle.None;
				_pink.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				_pink.Width = _pink.Image.Width;
				_pink.Height = _pink.Image.Height;
                _Panel.Width = this.Width;
                _Panel.Height = this.Height;
				_inkWidth = _pink.Width;
				_inkHeight = _pink.Height;
			}
            this._setToolTips();
            _renderImage(InkAutoScale);
            _pink.Focus();
		}

		/// <summary>
		/// Resets the viewer like the Image overload, then loads the named file with its metadata
		/// and records its format in _format. An empty name leaves the viewer cleared. Any failure
		/// clears _imageName and throws a generic Exception.
		/// </summary>
		private void _setImage(string name)
		{
            try
            {
                ClearInk();

                if (_pink.Image != null) _pink.Image.Dispose();
                _pink.Image = null;

                _scale = 1.0f;
                _Panel.AutoScrollPosition = new Point(0, 0);
                _orientation = 0;

                _pink.Dock = DockStyle.Fill;
            }
            catch (Exception)
            {
                _imageName = null;
                throw new Exception("Internal error assigning new image");
            }

			if(name == null || name.Length == 0)
				return;
			try
			{
                _pink.Image = _loadImage(name, true, ref _format);

				_pink.Dock = DockStyle.None;
				_pink.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				_pink.Width = _pink.Image.Width;
				_pink.Height = _pink.Image.Height;

                _Panel.Width = this.Width;
                _Panel.Height = this.Height;
				
                _inkWidth = _pink.Width;
				_inkHeight = _pink.Height;
				
				_renderImage(InkAutoScale);
				_pink.Focus();
			}
			catch(Exception)
			{
				_imageName = null;
				throw new Exception("Internal error assigning new image");
			}	
		}

		/// <summary>
		/// Returns null for an empty name. On success, format receives the file's raw format; any
		/// failure is rethrown naming the file.
		/// </summary>
		private Image _loadImage(string name, bool props, ref System.Drawing.Imaging.ImageFormat format)
		{
			if(name == null || name.Length <= 0) return null;

			try
			{
				// Copying into a new Bitmap and disposing the original releases the file, which
				// Image.FromFile keeps open. A picture whose metadata is wanted is cloned instead,
				// because under libgdiplus a new Bitmap takes no property items.
				Image i = Image.FromFile(name);
				Bitmap b = props ? (Bitmap)i.Clone() : new Bitmap(i);
				if(props)
				{
                    // Property items are copied onto the clone one by one.
                    System.Drawing.Imaging.PropertyItem[] p = i.PropertyItems;
					foreach(System.Drawing.Imaging.PropertyItem pi in p) 
					{
						b.SetPropertyItem(pi);
					}
				}
				format = i.RawFormat;
				i.Dispose();
				i = null;

				return b;
			}

			catch(Exception)
			{
				throw new Exception("Internal error loading image " + name);
			}
		}

		/// <summary>
		/// True when r ends within the image on both axes; for example, r at x 700 with width 200
		/// on an 800-wide image fails, since 900 &gt; 800.
		/// </summary>
		private bool _validateImageRect(Image i, Rectangle r)
		{
			if(r.Left > i.Width || 
				r.Top > i.Height || 
				r.Left+r.Width > i.Width ||
				r.Top+r.Height > i.Height) return false;
			return true;
		}

        /// <summary>
        /// Returns 1 when the picture fits the rectangle on both axes, otherwise the smaller of the
        /// two ratios, so it shrinks but never enlarges.
        /// </summary>
        internal static double _getBestFitScaleFactor(int width, int height, System.Drawing.Rectangle r)
        {
			if(width > r.Width ||
				height > r.Height) 
			{
                return System.Math.Min(((double)r.Width) / ((double)width), ((double)r.Height) / ((double)height));
            }
			return 1.0;
        }

		#endregion

		#region " eventhandling "

		private void OnInkDeleted(object sender, StrokesEventArgs e) 
		{
			if(InkDeleted != null)
				InkDeleted(this, new EventArgs());
        }

		private void OnInkAdded(object sender, StrokesEventArgs e) 
		{
			if(InkAdded != null)
				InkAdded(this, new EventArgs());
		}

		/// <summary>
		/// Reports the selection state to listeners after each change.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e) 
		{
			if(InkSelected == null) return;

			if (_pink.Selection.Count > 0) {
				InkSelected(this, new InkSelectionEventArgs(true));
			}
			else {
				InkSelected(this, new InkSelectionEventArgs(false));
			}
		}

		/// <summary>
		/// Poor-confidence gestures are canceled. Scratch-out with a non-marker pen deletes the
		/// strokes it covers; the shape gestures delete their own strokes and are reported through
		/// Gesture; anything else is canceled.
		/// </summary>
		private void _pink_Gesture(object sender, Microsoft.Ink.InkCollectorGestureEventArgs e)
		{
			// low confidence
			if(e.Gestures[0].Confidence == Microsoft.Ink.RecognitionConfidence.Poor) {
				e.Cancel = true;
				return;
			}

			switch(e.Gestures[0].Id) {
				case Microsoft.Ink.ApplicationGesture.Scratchout:
					if(_pen.PenType != PenType.Marker) {
						// The float argument is the percentage of a stroke that must lie inside
						// the box, so strokes at least 10 percent within the scratch's bounding
						// box are hit.
						Microsoft.Ink.Strokes strokes = _pink.Ink.HitTest(e.Strokes.GetBoundingBox(), MAX_SCALE);
						// More than one stroke must be hit, or the scratch is canceled instead.
						if(strokes.Count > 1) {
							_scratchOutStrokes(strokes);
							_pink.Invalidate();
						}
						else {
							e.Cancel = true;
						}
					}
					else {
						e.Cancel = true;
					}
				break;
					
				case Microsoft.Ink.ApplicationGesture.Square:
				case Microsoft.Ink.ApplicationGesture.Circle:
				case Microsoft.Ink.ApplicationGesture.SemiCircleLeft:
				case Microsoft.Ink.ApplicationGesture.SemiCircleRight:
				case Microsoft.Ink.ApplicationGesture.ChevronUp:
				case Microsoft.Ink.ApplicationGesture.ChevronDown:
				case Microsoft.Ink.ApplicationGesture.ChevronLeft:
				case Microsoft.Ink.ApplicationGesture.ChevronRight:
					// Removing the gesture strokes leaves nothing of the drawn shape in the ink.
					_pink.Ink.DeleteStrokes(e.Strokes);
					e.Cancel = true;
					_pink.Invalidate();
					if(Gesture != null) {
						Gesture(this, new GestureEventArgs(e.Gestures[0].Id));
					}
				break;

				default:
					e.Cancel = true;
				break;
			}
		}

		/// <summary>
		/// Deletion goes through the Ink, so InkDeleted is relayed.
		/// </summary>
		private void _scratchOutStrokes(Microsoft.Ink.Strokes s) 
		{
			_pink.Ink.DeleteStrokes(s);
		}

		/// <summary>
		/// Focus goes to the InkPicture, so pen and keyboard input reach it.
		/// </summary>
		private void Viewer_Enter(object sender, System.EventArgs e)
		{
			_pink.Focus(); 
		}

		/// <summary>
		/// When RoundEdges is set, rebuilds a rounded Region with 8-pixel corners to match the new
		/// client size.
		/// </summary>
		private void Viewer_Resize(object sender, System.EventArgs e)
		{
			if(_roundEdges == false) return;

			_path = new System.Drawing.Drawing2D.GraphicsPath();
			_path.StartFigure();	           
            
			float _step = 8;

			_path.AddBezier(0f, _step, 0f, 5f, 5f, 0f, _step, 0f);
			_path.AddLine(8, 0, this.ClientSize.Width - 8, 0);
			_path.AddBezier(this.ClientSize.Width - 8, 0, this.ClientSize.Width - 5, 0f, this.ClientSize.Width, 5f, this.ClientSize.Width, 8f);               
            
			_path.AddLine(this.ClientSize.Width, 8, this.ClientSize.Width, this.ClientSize.Height - 8);
			_path.AddBezier(this.ClientSize.Width, this.ClientSize.Height - 8, this.ClientSize.Width, this.ClientSize.Height - 5, this.ClientSize.Width - 5, this.ClientSize.Height, this.ClientSize.Width - 8, this.ClientSize.Height);                
            
			_path.AddLine(this.ClientSize.Width - 8, this.ClientSize.Height, 8, this.ClientSize.Height);
			_path.AddBezier(8, this.ClientSize.Height, 5, this.ClientSize.Height, 0, this.ClientSize.Height - 5, 0, this.ClientSize.Height - 8);

			_path.AddLine(0, this.ClientSize.Height - 8, 0, 8);
			
			_path.CloseFigure();
			
			this.Region = new Region(_path);
			this.Invalidate(this.Region);
		}

		/// <summary>
		/// Scratchout gets the opposite of the flag, so false enables scratch-out alone and true
		/// enables the shape gestures alone.
		/// </summary>
		private void _activateGestures(bool activate)
		{
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.Scratchout, !activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.ChevronLeft, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.ChevronRight, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.ChevronUp, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.ChevronDown, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.SemiCircleLeft, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.SemiCircleRight, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.Square, activate);
			_pink.SetGestureStatus(Microsoft.Ink.ApplicationGesture.Circle, activate);
		}

		/// <summary>
		/// The viewer only relays the click; accepting or discarding ink is left to listeners.
		/// </summary>
		private void inkCancelButton_Click(object sender, System.EventArgs e)
		{
			if(InkCanceled != null)
				InkCanceled(this, e);
		}

		private void inkOkButton_Click(object sender, System.EventArgs e)
		{
			if(InkAccepted != null)
				InkAccepted(this, e);
		}

		private void _pink_CursorOutOfRange(object sender, Microsoft.Ink.InkCollectorCursorOutOfRangeEventArgs e)
		{
			if(InkOutOfBounds != null)
				InkOutOfBounds(this, e);
		}

		/// <summary>
		/// In-air packets and range entry both report stylus inversion, so flipping the pen takes
		/// effect before it touches the surface.
		/// </summary>
		private void _pink_NewInAirPackets(object sender, Microsoft.Ink.InkCollectorNewInAirPacketsEventArgs e)
		{
			_applyCursor(e.Cursor.Inverted);
		}

		private void _pink_CursorInRange(object sender, Microsoft.Ink.InkCollectorCursorInRangeEventArgs e)
		{
			_applyCursor(e.Cursor.Inverted);
		}

		/// <summary>
		/// Acts only in Ink display mode and only when inversion changes. Inverting saves the
		/// current mode, drops the selection and switches to deleting with the eraser settings.
		/// Turning back restores the saved mode through InkMode and reapplies the pen or eraser.
		/// </summary>
		private void _applyCursor(bool inverted) 
		{
			// inking disabled
			if(_displayMode != DisplayMode.Ink) { 
				return;
			}

			// no change
			if(inverted == _inverted) {
				return;
			}

			_inverted = inverted;
			if(inverted == true)
			{
			// pen was not tip deleter or selecter
				if(_inkMode != InkMode.TipDelete) 
				{
					// A repeated inversion keeps the mode saved before the first one.
					_tipPrevMode = _inkMode;
				}

				if(_pink.Selection.Count > 0) {
					_pink.Selection = _pink.Ink.CreateStrokes();
				}

				_pink.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Delete;
				_inkMode = InkMode.TipDelete;
				// Eraser may be null if it was never set; the ink's own eraser is used then.
				if(_eraser != null) _applyEraserAttributes(_pink, _eraser);
			}
			else 
			{
			// pen tip was eraser
				if(_inkMode == InkMode.TipDelete) 
				{
					// The property setter also resets the editing mode and clears any selection.
					this.InkMode = _tipPrevMode;
				}

			// pen tip now inking
				switch(_inkMode) 
				{
					case InkMode.Ink:
						this.InkMode = _inkMode;
						_applyDrawingAttributes(_pink, _pen);
					break;
				
					case InkMode.Delete:
						this.InkMode = _inkMode;
						if(_eraser != null) _applyEraserAttributes(_pink, _eraser);
					break;

					case InkMode.Select:
					break;
				}
			}
		}

		private void _pink_Painting(object sender, Microsoft.Ink.InkOverlayPaintingEventArgs e)
		{
		}

		/// <summary>
		/// In Gestures mode strokes are canceled so none remain as ink.
		/// </summary>
		private void _pink_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
		{
		    if(_displayMode == DisplayMode.Gestures) {
                e.Cancel = true;
		    }
		}

		private void _pink_DoubleClick(object sender, System.EventArgs e)
		{
			// Outside Ink mode a double click is relayed, so a double tap while drawing does not
			// trigger the host's action.
			if(DisplayMode != DisplayMode.Ink) this.OnDoubleClick(e);
		}

		private void _pink_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drag events on the InkPicture are relayed as the control's own, since the control
			// accepts drops.
			this.OnDragDrop(e);
		}

		private void _pink_DragLeave(object sender, System.EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void _pink_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragEnter(e);
		}

		private void _pink_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.OnDragOver(e);
		}

		/// <summary>
		/// Resizing a selection moves its points only; pen widths are scaled here by the ratio of
		/// new to old box size, so a selection dragged from 100 to 200 wide gets twice the width.
		/// </summary>
		private void _pink_SelectionResized(object sender, Microsoft.Ink.InkOverlaySelectionResizedEventArgs e)
		{
			Rectangle r = _pink.Selection.GetBoundingBox();
			float dx = (float)r.Width / e.OldSelectionBoundingRect.Width;
			float dy = (float)r.Height / e.OldSelectionBoundingRect.Height;

			foreach(Stroke s in _pink.Selection) {
				s.DrawingAttributes.Width *= dx;
				s.DrawingAttributes.Height *= dy;
			}
		}

		private void _pink_Click(object sender, System.EventArgs e)
		{
			// Clicks are relayed only outside Ink mode; in Ink mode with Original sizing, a click
			// re-pins the buttons to the visible corners.
			if(DisplayMode != DisplayMode.Ink) this.OnClick(e);
			
			if(DisplayMode == DisplayMode.Ink && _sizeMode == SizeMode.Original) 
			{
				inkCancelButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkCancelButton.Width, _Panel.ClientSize.Height - inkOkButton.Height);
				inkOkButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkOkButton.Width, 0);
			}
		}

		/// <summary>
		/// In Original mode, scrolling moves all panel children, so each paint puts the buttons
		/// back into the visible corners, with layout suspended while they move.
		/// </summary>
		private void _Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(_sizeMode == SizeMode.Original) 
			{
				this.SuspendLayout();
				_Panel.SuspendLayout();
				inkCancelButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkCancelButton.Width, _Panel.ClientSize.Height - inkOkButton.Height);
				inkOkButton.Location = new System.Drawing.Point(_Panel.ClientSize.Width - inkOkButton.Width, 0);
				_Panel.ResumeLayout(false);
				this.ResumeLayout(false);
			}
		}

		private void _pink_MouseHover(object sender, System.EventArgs e)
		{
			this.OnMouseHover(e);
		}

		private void _pink_MouseEnter(object sender, System.EventArgs e)
		{
			this.OnMouseEnter(e);
		}

		private void _pink_MouseLeave(object sender, System.EventArgs e)
		{
			this.OnMouseLeave(e);
		}
		#endregion

        /// <summary>
        /// Keeps the panel the size of the control, then re-lays out the picture and buttons.
        /// </summary>
        private void Viewer_SizeChanged(object sender, EventArgs e)
        {
            _Panel.Width = this.Width;
            _Panel.Height = this.Height;
            _renderImage(InkAutoScale);
        }

        /// <summary>
        /// Only when WheelZoom is on: a positive delta zooms in one step, and zero or negative
        /// zooms out one step.
        /// </summary>
        private void _pink_MouseWheel(object sender, MouseEventArgs e)
        {
            if (_wheelZoom == false) return;

            if (e.Delta > 0)
            {
                ZoomIn();
            }
            else
            {
                ZoomOut();
            }
        }
    }
}

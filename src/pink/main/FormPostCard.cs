/*
 * Shows a picture framed by a stationary background in an ink viewer, lays one stored note's ink
 * over it, lets the user draw with a pen toolbar, and then mails the finished card or prints it.
 * The constructor builds the viewer, wires the toolbar and calls _setImage, which loads the
 * picture and reads the note from the picture itself. _setImage then picks the portrait or
 * landscape stationary by aspect ratio, scales the note's ink to fit, and sizes the form to the
 * screen. The Image setter repeats those steps for an Image object. The address box's Tag is
 * shared state: the address book, ValueChanged and Send all read or write it, and Send splits it
 * beside Text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using pink.controls;
using pink.ink;
using pink.xui;
using pink.data;
using Infragistics.Win;

namespace pink.main
{
	/// <summary>
	/// Summary description for FormPostCard.
	/// </summary>
	public class FormPostCard : System.Windows.Forms.Form
	{
		// Layout-Information
		private const int PORT_WIDTH = 883;
		/// <summary>
		/// PORT_WIDTH by PORT_HEIGHT is both the photo rectangle handed to ApplyStationary in
		/// portrait and the size that note ink is scaled to before SetInk.
		/// </summary>
		private const int PORT_HEIGHT = 1240;
		/// <summary>
		/// PORT_STAT_WIDTH equals PORT_OFFSET plus PORT_WIDTH (1754 + 883 = 2637), the full width
		/// of the rectangle that scaled portrait ink is placed across.
		/// </summary>
		private const int PORT_STAT_WIDTH = 2637;
		private const int PORT_OFFSET = 1754;

		/// <summary>
		/// Landscape mirrors portrait with the axes swapped: LAND_OFFSET plus LAND_HEIGHT (1238 +
		/// 1247) gives LAND_STAT_HEIGHT, 2485, and LAND_WIDTH serves both the photo area and the
		/// whole ink rectangle.
		/// </summary>
		private const int LAND_WIDTH = 1749;
		private const int LAND_HEIGHT = 1247;
		private const int LAND_STAT_HEIGHT = 2485;
		private const int LAND_OFFSET = 1238;
		#region Member Variablen

		/// <summary>
		/// Same RGB (212, 222, 244) as the form's BackColor and the end colour of the address
		/// button's hover gradient in InitializeComponent.
		/// </summary>
		private readonly System.Drawing.Color POSTCARD_BACKGROUND_COLOR = System.Drawing.Color.FromArgb(212, 222, 244);

		/// <summary>
		/// These are file names only; _setImage and the Image setter join them to the
		/// StationaryDirectory preference, and the image's aspect ratio picks which one is used.
		/// </summary>
		private readonly string DEFAULT_STATIONARY_PORTRAIT = "PortraitStat.png";
		private readonly string DEFAULT_STATIONARY_LANDSCAPE = "LandscapeStat.png";

		/// <summary>
		/// The photo sits right of PORT_OFFSET in portrait and below LAND_OFFSET in landscape.
		/// </summary>
		private readonly Rectangle DEFAULT_STATIONARY_PORTRAIT_IMAGE_RECT = new Rectangle(PORT_OFFSET, 0, PORT_WIDTH, PORT_HEIGHT);
		private readonly Rectangle DEFAULT_STATIONARY_LANDSCAPE_IMAGE_RECT = new Rectangle(0, LAND_OFFSET, LAND_WIDTH, LAND_HEIGHT);

		/// <summary>
		/// -1 means no annotation ink is loaded onto the card. An index past the end of the
		/// annotations is ignored the same way.
		/// </summary>
		private int _annotationIndex = -1;
		/// <summary>
		/// Created in the constructor rather than the designer; every image, ink, print and send
		/// path goes through it, so it must exist before _setImage runs.
		/// </summary>
		private Viewer _viewer = null;
		private System.Windows.Forms.Panel panelCI;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelWorkPlace;
		private System.Windows.Forms.Panel panelEmail;
		private Infragistics.Win.Misc.UltraButton btnSendMail;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEmailAddress;
		private Infragistics.Win.Misc.UltraButton btnEmailAddress;
		private System.Windows.Forms.Panel panelTopBar;
		private System.Windows.Forms.Panel panelViewer;
		private System.Windows.Forms.PictureBox pbBanner;
		private System.Windows.Forms.Label label1;
		private pink.xui.PinkInkPanel pinkInkPanel1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// imageName is a picture file path; annotationIndex picks which stored note's ink to lay
		/// on the card, or -1 for none.
		/// </summary>
		public FormPostCard(string imageName, int annotationIndex)
		{
			InitializeComponent();
			// Mono's default font is wider than the one AutoScaleBaseSize names: scaled on Show,
			// the viewer's picture would be stretched away from its ink.
			this.AutoScale = false;

			// Set control members (appear only at runtime)
			_viewer = new pink.ink.Viewer();
			// Fill inside panelViewer gives the viewer whatever space the side panels, top bar and
			// email bar leave.
			_viewer.Dock = DockStyle.Fill;
			_viewer.SizeMode = pink.ink.SizeMode.BestFit;
			// InitializeComponent has already run, so this copies the designer's card colour into
			// the viewer's margins.
			_viewer.BackColor = this.BackColor;
			_viewer.Border = true;
			_viewer.ToolTips = false;
			// _setImage hands the note's ink over in the card's size: it is scaled to the view
			_viewer.InkAutoScale = true;
			// Accepting ink enables sending; cancelling ink closes the form with
			// DialogResult.Cancel.
			_viewer.InkAccepted += new Viewer.InkControlAcceptHandler(this._viewer_InkAccepted);
			_viewer.InkCanceled += new Viewer.InkControlCancelHandler(this._viewer_InkCanceled);

			panelViewer.Controls.Add(_viewer);

			// The four toolbar events switch the viewer between pen, eraser and selection modes,
			// or cut the selected strokes.
			this.pinkInkPanel1.SelectPen += new PinkInkPanel.SelectPenEventHandler(this.pinkInkPanel1_SelectPen);
			this.pinkInkPanel1.SelectEraser += new PinkInkPanel.SelectEraserEventHandler(this.pinkInkPanel1_SelectEraser);
			this.pinkInkPanel1.SelectStrokes += new PinkInkPanel.SelectStrokesEventHandler(this.pinkInkPanel1_SelectStrokes);
			this.pinkInkPanel1.DeleteStrokes += new PinkInkPanel.DeleteStrokesEventHandler(this.pinkInkPanel1_DeleteStrokes);
			// the card always takes ink: its toolbar is on from the start
			this.pinkInkPanel1.EnableFormatting = true;

			// _annotationIndex must be set before _setImage, which reads it to decide whether to
			// load note ink.
			_annotationIndex = annotationIndex;
			_setImage(imageName);
		}

		/// <summary>
		/// Main entry point: the picture file and the note index, as FormMain starts it.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// args[0] is the image path and args[1] the annotation index; a missing or non-numeric
			// argument throws before the form exists.
			Application.Run(new FormPostCard(args[0], int.Parse(args[1])));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Loads the file into the viewer, picks the stationary, lays the note's ink over it and
		/// sizes the form, in that order, since each later step reads _viewer.Image.
		/// </summary>
		private void _setImage(string imageName)
		{
			// The preference falls back to a Stationaries folder next to the executable.
			string stationaryDir = (string)PreferencesManager.Instance.GetValue(
				"Common",
				"StationaryDirectory",
				System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) +
				System.IO.Path.DirectorySeparatorChar + "Stationaries");

			// Load image into Viewer
			try
			{
				_viewer.ImageName = imageName;
			}
			catch(Exception ex)
			{
				MessageBox.Show("Can not load image " + imageName + Environment.NewLine + ex.Message,
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returning here skips the stationary, ink and resize, so the form keeps its
				// designer client size of 672x532.
				return;
			}

			// Load annotation
			pink.data.Annotation ann = null;
			if(_annotationIndex >= 0)
			{
				// Notes are read from the loaded image itself, so the index refers to the
				// annotations stored in that picture.
				pink.data.Annotations anns = pink.data.Annotations.Read(_viewer.Image);
				// An index at or past Count leaves ann null, so the card gets no ink but still
				// gets its stationary and sizing.
				if(0 <= _annotationIndex && _annotationIndex < anns.Count)
					ann = anns[_annotationIndex];
			}
				
			// Global layout
			float imageRatio = (float)_viewer.Image.Width / (float)_viewer.Image.Height;
		
			// imageRatio is width over height; a 640x480 picture gives 1.33 and takes the
			// landscape branch, while 480x640 gives 0.75 and takes portrait.
			string stationaryPath;
			// Only a ratio above 1 counts as landscape, so a square image uses the portrait
			// stationary.
			if(imageRatio > 1)
			{
				stationaryPath = stationaryDir + System.IO.Path.DirectorySeparatorChar + DEFAULT_STATIONARY_LANDSCAPE;
				try
				{
					// A failure only shows a message; the ink and sizing steps below still run.
					_viewer.ApplyStationary(stationaryPath, DEFAULT_STATIONARY_LANDSCAPE_IMAGE_RECT,
						StationaryMode.Image2Stationary);
				}
				catch(Exception ex)
				{
					MessageBox.Show("Can not load stationary image " + stationaryPath + Environment.NewLine + ex.Message,
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				stationaryPath = stationaryDir + System.IO.Path.DirectorySeparatorChar + DEFAULT_STATIONARY_PORTRAIT;
				try
				{
					_viewer.ApplyStationary(stationaryPath, DEFAULT_STATIONARY_PORTRAIT_IMAGE_RECT,
						StationaryMode.Image2Stationary);
				}
				catch(Exception ex)
				{
					MessageBox.Show("Can not load stationary image " + stationaryPath + Environment.NewLine + ex.Message,
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

			}

			// Set the ink
			Microsoft.Ink.Ink ink;
			// Ink is loaded only when a note was found and carries ink data; otherwise SetInk is
			// not called.
			if(ann != null && ann.InnerInkData != null)
			{
				// A fresh Ink object takes the serialized strokes so they can be transformed, then
				// Save turns them back into bytes for SetInk.
				ink = new Microsoft.Ink.Ink();
				ink.Load(ann.InnerInkData);
				if(imageRatio > 1)
				{
					// Strokes are first scaled from the annotation host size to the photo area.
					// They are then placed in a rectangle covering the whole stationary, here
					// LAND_WIDTH by LAND_STAT_HEIGHT.
					_scaleInk(ink, ann.InnerHost.Width, ann.InnerHost.Height, LAND_WIDTH, LAND_HEIGHT);
					_viewer.SetInk(ink.Save(), new Rectangle(0, 0, LAND_WIDTH, LAND_STAT_HEIGHT));
				}
				else
				{
					// Portrait works the same way: scale to PORT_WIDTH by PORT_HEIGHT, then place
					// across PORT_STAT_WIDTH.
					_scaleInk(ink, ann.InnerHost.Width, ann.InnerHost.Height, PORT_WIDTH, PORT_HEIGHT);
					_viewer.SetInk(ink.Save(), new Rectangle(
						0, 0, PORT_STAT_WIDTH, PORT_HEIGHT));
				}
			}
			
			
			// The form is sized to fit the image plus the side panels, top bar and email bar.
			Size newSize = new Size(panelCI.Width + _viewer.Image.Width + panelRight.Width, 
				panelTopBar.Height + _viewer.Image.Height +	panelEmail.Height);
			// newSize adds the designer sizes of the side panels (60 and 64 wide) and bars (48 and
			// 72 high), so an 800x600 image asks for 924x720 before any shrinking.
			Size size = Screen.PrimaryScreen.WorkingArea.Size;
			// Height and width are shrunk proportionally to fit the working area. For example, a
			// height of 1400 against 1000 gives a ratio of 1.4, so the height becomes 999 and the
			// width is divided by 1.4. The width check runs second, so both limits hold.
			if(newSize.Height > size.Height)
			{
				imageRatio = (float)newSize.Height / (float)size.Height;
				newSize.Height = (int)(newSize.Height / imageRatio) - 1;
				newSize.Width = (int)(newSize.Width / imageRatio);
			}
			if(newSize.Width > size.Width)
			{
				imageRatio = (float)newSize.Width / (float)size.Width;
				newSize.Height = (int)(newSize.Height / imageRatio);
				// The -1 leaves the limited side just under the working area even when float
				// division lands a hair off.
				newSize.Width = (int)(newSize.Width / imageRatio) - 1;
			}
			// The form's MinimumSize and MaximumSize still clamp this, so a 924x720 request stands
			// but a 1600-wide one ends at 1400; a real change of size raises Resize, which
			// reapplies BestFit.
			Size = newSize;
			_viewer.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Holds the current image loaded in the PostCard. 
		/// </summary>
		public System.Drawing.Image Image
		{
			// get returns whatever the viewer holds now.
			get
			{
				return _viewer.Image;
			}
			// The setter takes an Image object instead of a file: the image and its stationary
			// share one try, and a failure there still lets the note and sizing steps run. A null
			// value throws at value.Width before anything changes.
			set
			{
				string stationaryDir = (string)PreferencesManager.Instance.GetValue(
					"Common",
					"StationaryDirectory",
					System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) +
					System.IO.Path.DirectorySeparatorChar + "Stationaries");

				// Global layout
				float imageRatio = (float)value.Width / (float)value.Height;
		
				string stationaryPath;
				if(imageRatio > 1)
				{
					stationaryPath = stationaryDir + System.IO.Path.DirectorySeparatorChar + DEFAULT_STATIONARY_LANDSCAPE;
					try
					{
						// The image is set inside the same try, so a failure here is reported as a
						// stationary error.
						_viewer.Image = value;
						_viewer.ApplyStationary(stationaryPath, DEFAULT_STATIONARY_LANDSCAPE_IMAGE_RECT,
							StationaryMode.Image2Stationary);
					}
					catch(Exception ex)
					{
						MessageBox.Show("Can not load stationary image " + stationaryPath + Environment.NewLine + ex.Message,
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					stationaryPath = stationaryDir + System.IO.Path.DirectorySeparatorChar + DEFAULT_STATIONARY_PORTRAIT;
					try
					{
						_viewer.Image = value;
						_viewer.ApplyStationary(stationaryPath, DEFAULT_STATIONARY_PORTRAIT_IMAGE_RECT,
							StationaryMode.Image2Stationary);
					}
					catch(Exception ex)
					{
						MessageBox.Show("Can not load stationary image " + stationaryPath + Environment.NewLine + ex.Message,
							this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

				}

				// Load annotation
				if(_annotationIndex >= 0)
				{
					// Annotations are read from value, the Image passed in.
					pink.data.Annotations anns = pink.data.Annotations.Read(value);
					if(0 <= _annotationIndex && _annotationIndex < anns.Count)
					{
						pink.data.Annotation ann = anns[_annotationIndex];
						if(ann != null && ann.InnerInkData != null)
						{
							Microsoft.Ink.Ink ink = new Microsoft.Ink.Ink();
							ink.Load(ann.InnerInkData);
							if(imageRatio > 1)
							{
								// Scaling and placement match _setImage exactly; a change to one
								// layout has to be made in both.
								_scaleInk(ink, ann.InnerHost.Width, ann.InnerHost.Height, LAND_WIDTH, LAND_HEIGHT);
								_viewer.SetInk(ink.Save(), new Rectangle(0, 0, LAND_WIDTH, LAND_STAT_HEIGHT));
							}
							else
							{
								_scaleInk(ink, ann.InnerHost.Width, ann.InnerHost.Height, PORT_WIDTH, PORT_HEIGHT);
								_viewer.SetInk(ink.Save(), new Rectangle(
									0, 0, PORT_STAT_WIDTH, PORT_HEIGHT));
							}
						}
					}
				}

				
				Size newSize = new Size(panelCI.Width + _viewer.Image.Width + panelRight.Width, 
					panelTopBar.Height + _viewer.Image.Height +	panelEmail.Height);
				Size size = Screen.PrimaryScreen.WorkingArea.Size;
				if(newSize.Height > size.Height)
				{
					imageRatio = (float)newSize.Height / (float)size.Height;
					newSize.Height = (int)(newSize.Height / imageRatio) - 1;
					newSize.Width = (int)(newSize.Width / imageRatio);
				}
				if(newSize.Width > size.Width)
				{
					imageRatio = (float)newSize.Width / (float)size.Width;
					newSize.Height = (int)(newSize.Height / imageRatio);
					newSize.Width = (int)(newSize.Width / imageRatio) - 1;
				}
				// Same shrink-to-working-area rule as in _setImage.
				Size = newSize;
				_viewer.Dock = DockStyle.Fill;
			}
		}

		/// <summary>
		/// Computed on every read, and read for each composite built for printing and sending, so
		/// the license file is opened each time.
		/// </summary>
		public bool DoWatermark
		{
			get
			{
				// The license file sits next to the executable.
				string	pth	= System.IO.Path.GetDirectoryName (System.Windows.Forms.Application.ExecutablePath)
					+ System.IO.Path.DirectorySeparatorChar + "PinkXpTpc.lic";
				try
				{
					// The license text is compared case-insensitively. A missing or unreadable
					// license file gives no watermark.
					if (PreferencesManager.GetLicense (pth).ToLower ().Equals ("pink 30 days trial"))
						return true;
					return false;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPostCard));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			this.panelCI = new System.Windows.Forms.Panel();
			this.pbBanner = new System.Windows.Forms.PictureBox();
			this.panelRight = new System.Windows.Forms.Panel();
			this.btnSendMail = new Infragistics.Win.Misc.UltraButton();
			this.panelWorkPlace = new System.Windows.Forms.Panel();
			this.panelViewer = new System.Windows.Forms.Panel();
			this.panelTopBar = new System.Windows.Forms.Panel();
			this.pinkInkPanel1 = new pink.xui.PinkInkPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.panelEmail = new System.Windows.Forms.Panel();
			this.btnEmailAddress = new Infragistics.Win.Misc.UltraButton();
			this.tbEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.panelCI.SuspendLayout();
			this.panelWorkPlace.SuspendLayout();
			this.panelTopBar.SuspendLayout();
			this.panelEmail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCI
			// 
			this.panelCI.Controls.Add(this.pbBanner);
			this.panelCI.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCI.Location = new System.Drawing.Point(0, 0);
			this.panelCI.Name = "panelCI";
			this.panelCI.Size = new System.Drawing.Size(60, 532);
			this.panelCI.TabIndex = 0;
			// 
			// pbBanner
			// 
			this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
			this.pbBanner.Location = new System.Drawing.Point(0, 0);
			this.pbBanner.Name = "pbBanner";
			this.pbBanner.Size = new System.Drawing.Size(60, 216);
			this.pbBanner.TabIndex = 0;
			this.pbBanner.TabStop = false;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(608, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(64, 532);
			this.panelRight.TabIndex = 1;
			// 
			// btnSendMail
			// 
			this.btnSendMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.btnSendMail.Appearance = appearance1;
			this.btnSendMail.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
			appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.btnSendMail.HotTrackAppearance = appearance2;
			this.btnSendMail.HotTracking = true;
			this.btnSendMail.Location = new System.Drawing.Point(457, 6);
			this.btnSendMail.Name = "btnSendMail";
			appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.btnSendMail.PressedAppearance = appearance3;
			this.btnSendMail.ShowFocusRect = false;
			this.btnSendMail.ShowOutline = false;
			this.btnSendMail.Size = new System.Drawing.Size(75, 64);
			this.btnSendMail.SupportThemes = false;
			this.btnSendMail.TabIndex = 2;
			this.toolTip1.SetToolTip(this.btnSendMail, "Send p\'Ink Postcard");
			this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
			// 
			// panelWorkPlace
			// 
			this.panelWorkPlace.Controls.Add(this.panelViewer);
			this.panelWorkPlace.Controls.Add(this.panelTopBar);
			this.panelWorkPlace.Controls.Add(this.panelEmail);
			this.panelWorkPlace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkPlace.Location = new System.Drawing.Point(60, 0);
			this.panelWorkPlace.Name = "panelWorkPlace";
			this.panelWorkPlace.Size = new System.Drawing.Size(548, 532);
			this.panelWorkPlace.TabIndex = 2;
			// 
			// panelViewer
			// 
			this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelViewer.Location = new System.Drawing.Point(0, 48);
			this.panelViewer.Name = "panelViewer";
			this.panelViewer.Size = new System.Drawing.Size(548, 412);
			this.panelViewer.TabIndex = 2;
			// 
			// panelTopBar
			// 
			this.panelTopBar.Controls.Add(this.pinkInkPanel1);
			this.panelTopBar.Controls.Add(this.label1);
			this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopBar.Location = new System.Drawing.Point(0, 0);
			this.panelTopBar.Name = "panelTopBar";
			this.panelTopBar.Size = new System.Drawing.Size(548, 48);
			this.panelTopBar.TabIndex = 1;
			// 
			// pinkInkPanel1
			// 
			this.pinkInkPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pinkInkPanel1.EnableFormatting = false;
			this.pinkInkPanel1.Location = new System.Drawing.Point(382, 8);
			this.pinkInkPanel1.Name = "pinkInkPanel1";
			this.pinkInkPanel1.Size = new System.Drawing.Size(160, 28);
			this.pinkInkPanel1.TabIndex = 1;
			this.pinkInkPanel1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fill out the Postcard and send it to a Colleague";
			// 
			// panelEmail
			// 
			this.panelEmail.Controls.Add(this.btnEmailAddress);
			this.panelEmail.Controls.Add(this.tbEmailAddress);
			this.panelEmail.Controls.Add(this.btnSendMail);
			this.panelEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelEmail.Location = new System.Drawing.Point(0, 460);
			this.panelEmail.Name = "panelEmail";
			this.panelEmail.Size = new System.Drawing.Size(548, 72);
			this.panelEmail.TabIndex = 0;
			// 
			// btnEmailAddress
			// 
			this.btnEmailAddress.AcceptsFocus = false;
			this.btnEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			appearance4.FontData.BoldAsString = "False";
			appearance4.Image = resources.GetObject("appearance4.Image");
			appearance4.TextVAlign = Infragistics.Win.VAlign.Bottom;
			this.btnEmailAddress.Appearance = appearance4;
			this.btnEmailAddress.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.btnEmailAddress.FlatMode = true;
			appearance5.BackColor = System.Drawing.Color.White;
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.btnEmailAddress.HotTrackAppearance = appearance5;
			this.btnEmailAddress.HotTracking = true;
			this.btnEmailAddress.Location = new System.Drawing.Point(16, 24);
			this.btnEmailAddress.Name = "btnEmailAddress";
			this.btnEmailAddress.Padding = new System.Drawing.Size(4, 0);
			appearance8.BackColor = System.Drawing.Color.White;
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(210)), ((System.Byte)(225)));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.btnEmailAddress.PressedAppearance = appearance8;
			this.btnEmailAddress.ShowFocusRect = false;
			this.btnEmailAddress.ShowOutline = false;
			this.btnEmailAddress.Size = new System.Drawing.Size(56, 23);
			this.btnEmailAddress.SupportThemes = false;
			this.btnEmailAddress.TabIndex = 1;
			this.btnEmailAddress.Text = "To...";
			this.toolTip1.SetToolTip(this.btnEmailAddress, "Address Book");
			this.btnEmailAddress.Click += new System.EventHandler(this.btnEmailAddress_Click);
			// 
			// tbEmailAddress
			// 
			this.tbEmailAddress.AccessibleName = "EmailAddress";
			this.tbEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tbEmailAddress.Location = new System.Drawing.Point(80, 24);
			this.tbEmailAddress.Name = "tbEmailAddress";
			this.tbEmailAddress.Size = new System.Drawing.Size(368, 21);
			this.tbEmailAddress.TabIndex = 0;
			this.tbEmailAddress.ValueChanged += new System.EventHandler(this.tbEmailAddress_ValueChanged);
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// FormPostCard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.ClientSize = new System.Drawing.Size(672, 532);
			this.Controls.Add(this.panelWorkPlace);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelCI);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximumSize = new System.Drawing.Size(1400, 1050);
			this.MinimumSize = new System.Drawing.Size(660, 410);
			this.Name = "FormPostCard";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "JalviTo p\'Ink Postcard";
			this.Resize += new System.EventHandler(this.FormPostCard_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPostCard_Closing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormPostCard_KeyUp);
			this.Activated += new System.EventHandler(this.FormPostCard_Activated);
			this.panelCI.ResumeLayout(false);
			this.panelWorkPlace.ResumeLayout(false);
			this.panelTopBar.ResumeLayout(false);
			this.panelEmail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/* Private member functions */
		private void _scaleInk(Microsoft.Ink.Ink ink, int srcWidth, int srcHeight, int destWidth, int destHeight)
		{
			// Non-positive sizes leave the ink unscaled.
			if (destWidth <= 0 || destHeight <= 0 || srcHeight <= 0 || srcWidth <= 0)
				return;

			// Ratios are taken per axis, so ink is stretched rather than kept in proportion when
			// the shapes differ; 640x480 to 883x1240 gives about 1.38 by 2.58.
			float xRatio = (float)destWidth / (float)srcWidth;
			float yRatio = (float)destHeight / (float)srcHeight;
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

			Rectangle rc = ink.Strokes.GetBoundingBox();
			PointF ptCoord = new PointF((rc.Left+rc.Right)/2.0F, (rc.Top+rc.Bottom)/2.0F);

			// Scaling is about the origin, so stroke positions scale as well as stroke sizes. For
			// example, 640x480 to 1749x1247 gives about 2.73 by 2.60.
			matrix.Scale(xRatio, yRatio);
			// The second argument also scales pen widths along with the stroke points.
			ink.Strokes.Transform(matrix, true);
		}

		/// <summary>
		/// Returns the text after the last ':', so "a:b:c" gives "c"; text with no ':' comes back
		/// unchanged, and null becomes empty.
		/// </summary>
		private string stripMailFormat(string addr)
		{
			if (addr == null)
				return "";

			char[] pattern = {':'};

			string[] split = addr.Split(pattern);

			if (split == null)
				return "";

			return split[split.Length-1];
		}
		/// <summary>
		/// Binds the dialog to printDocument and prints on OK; printDocument_PrintPage draws the
		/// page. Any error, including one from the dialog, becomes a message box.
		/// </summary>
		private void print()
		{
			try
			{
				printDialog.Document = printDocument;

				// No page range can be chosen.
				printDialog.AllowSomePages = false;

				if (printDialog.ShowDialog () == DialogResult.OK)
				{
					printDocument.DocumentName = "p'Ink Postcard";
					printDocument.Print();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show ("Can not print picture" + Environment.NewLine + Environment.NewLine + exc.Message,
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Pen and eraser handlers set the tool first, then the mode that uses it.
		/// </summary>
		private void pinkInkPanel1_SelectPen(object sender, pink.xui.PenEventArgs e)
		{
			_viewer.InkPen = e.Pen;
			_viewer.InkMode = InkMode.Ink;
		}

		private void pinkInkPanel1_SelectEraser(object sender, pink.xui.EraserEventArgs e)
		{
			_viewer.Eraser = e.Eraser;
			_viewer.InkMode = InkMode.Delete;
		}

		private void pinkInkPanel1_SelectStrokes(object sender, pink.xui.StateEventArgs e)
		{
			_viewer.InkMode = InkMode.Select;
		}

		private void pinkInkPanel1_DeleteStrokes(object sender, System.EventArgs e)
		{
			_viewer.ClipCut();
		}

		/// <summary>
		/// Opens the MAPI address book for several recipients, fills the box with the picked
		/// addresses joined by ';', and sets Tag to the same string.
		/// </summary>
		private void btnEmailAddress_Click(object sender, System.EventArgs e)
		{
			try
			{
				Win32Mapi.Mapi mapi = new Win32Mapi.Mapi();
				mapi.Logon (this.Handle);
				mapi.Reset ();

				string [] names;
				string [] addresses;

				// On a false result the box keeps its previous text and Tag.
				if (mapi.MultiAddress (null, out names, out addresses))
				{
					this.tbEmailAddress.Text = "";
					this.tbEmailAddress.Tag = null;

					string mails = "";
					for (int i = 0; i < names.Length; i++)
					{
						// A ';' follows every address but the last, so two picks give "x;y". It is
						// appended before stripMailFormat, which keeps it because that call drops
						// only text up to the last ':'.
						if (i < names.Length-1)
						{
							this.tbEmailAddress.Text += stripMailFormat(addresses[i] + ";");
							mails += stripMailFormat(addresses[i] + ";");
						}
						else
						{
							this.tbEmailAddress.Text += stripMailFormat(addresses[i]);
							mails += stripMailFormat(addresses[i]);
						}						
					}

					// Set Tag only after the loop. Every change to Text fires
					// tbEmailAddress_ValueChanged, which overwrites Tag with the trimmed text, so
					// an earlier assignment would be lost.
					this.tbEmailAddress.Tag = mails;
				}
				
				mapi.Reset ();
				mapi.Logoff ();

				mapi = null;
			}
			catch (Exception exc)
			{
				MessageBox.Show (exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Tag tracks the trimmed text on every change, including changes made by code.
		/// </summary>
		private void tbEmailAddress_ValueChanged(object sender, System.EventArgs e)
		{
			this.tbEmailAddress.Tag = this.tbEmailAddress.Text.Trim ();
		}

		/// <summary>
		/// Saves the composite card as a JPEG, then mails it to each ';'-separated address, using
		/// the same-index part of Tag as the display name. The form closes with DialogResult.OK on
		/// success, or on a failure answered with Cancel.
		/// </summary>
		private void btnSendMail_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Writing the trimmed text back fires ValueChanged, which keeps Tag in step with
				// Text before both are split below.
				this.tbEmailAddress.Text = this.tbEmailAddress.Text.Trim ();
				// Only an empty box is rejected; address format is not checked here.
				if (this.tbEmailAddress.Text.Length == 0)
				{
					MessageBox.Show ("No valid E-mail Address selected", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				string sentItemsPath = System.Environment.GetFolderPath (System.Environment.SpecialFolder.MyDocuments) + System.IO.Path.DirectorySeparatorChar + "My Pink" + System.IO.Path.DirectorySeparatorChar + "Sent Items";

				// The SentItems preference overrides the default under My Documents.
				sentItemsPath = (string)pink.controls.PreferencesManager.Instance.GetValue("Common", "SentItems", sentItemsPath);
				
				// CreateDirectory also creates any missing parent folders.
				if (!System.IO.Directory.Exists (sentItemsPath))
					System.IO.Directory.CreateDirectory (sentItemsPath);

				// The name is unique only to the second, so a second card saved in the same second
				// replaces the file.
				string fileName = sentItemsPath + System.IO.Path.DirectorySeparatorChar + "PinkPostCard_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".jpg";

				// Only the saved file is attached, so the composite image is disposed right after
				// saving.
				Image img = this._viewer.GetCompositeImage (true, DoWatermark);

				// The finally disposes the bitmap even when Save throws; the outer catch then
				// reports the error and no mail is sent.
				try
				{
					img.Save (fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				finally
				{
					if (img != null)
						img.Dispose ();
				}

				// The author name comes from the Author preference and falls back to the Windows
				// user name.
				string body =   (string)pink.controls.PreferencesManager.Instance.GetValue("Common", "Author", System.Environment.UserName) +
					" has sent a p'Ink Postcard to You!" +   Environment.NewLine + Environment.NewLine + Environment.NewLine +
					"The p'Ink Postcard is attached to this mail as picture." + Environment.NewLine + Environment.NewLine + Environment.NewLine +
					"p'Ink - the Tablet PC Picture Annotator is available at http://www.quadatra.com";

				Win32Mapi.Mapi mapi = new Win32Mapi.Mapi();
				mapi.Logon (this.Handle);
				mapi.Reset ();

				char [] pattern = {';'};

				// Entries are passed on exactly as split, with no trimming of spaces around each
				// ';'.
				string [] mailAddrs = this.tbEmailAddress.Text.Split(pattern);
				// Names and addresses are paired by index, so Tag must split into at least as many
				// ';'-separated parts as Text.
				string [] nickNames = ((string)this.tbEmailAddress.Tag).Split(pattern);
				
				for (int i = 0; i < mailAddrs.Length; i ++)
				{
					mapi.AddRecip (mailAddrs[i], nickNames[i], false);
				}

				mapi.Attach (fileName);

				// Choosing Retry keeps the form open so Send can be pressed again. The card file
				// stays saved in either case.
				bool retry = false;
				// The sound plays before Send, so it is heard even when sending fails.
				WavPlayer.Play ("sendpostcard");
				if (!mapi.Send ("An electronic greeting card", body))
				{
					if (MessageBox.Show ("Sending p'Ink Postcard failed!" + Environment.NewLine + Environment.NewLine + mapi.Error (),
						this.Text, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Retry)
						retry = true;
				}
				// The MAPI session is reset and logged off whether or not Send succeeded.
				mapi.Reset ();
				mapi.Logoff ();

				mapi = null;

				if (!retry)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show (exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void _viewer_InkAccepted(object sender, System.EventArgs e)
		{
			this.btnSendMail.Enabled = true;
			// Accepting ink turns off the viewer's ink control and enables sending.
			_viewer.InkControl = false;
		}

		/// <summary>
		/// Cancelling ink in the viewer abandons the whole card.
		/// </summary>
		private void _viewer_InkCanceled(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close ();
		}

		private void FormPostCard_Resize(object sender, System.EventArgs e)
		{
			// BestFit is applied again on every resize of the form.
			_viewer.SizeMode = SizeMode.BestFit;
		}

		private void FormPostCard_Activated(object sender, System.EventArgs e)
		{
		}

		private void FormPostCard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		/// <summary>
		/// Builds a fresh composite for the page, scales it to the page width from the top-left of
		/// PageBounds, and disposes it after drawing.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{
				Image newImage = _viewer.GetCompositeImage(true, DoWatermark);

				// A null composite draws nothing and leaves HasMorePages at its default of false.
				if (newImage != null)
				{
					Rectangle pageRect = e.PageBounds;
					// The image is scaled to the page width with its aspect ratio kept. For
					// example, 1749x2485 on an 850-wide page is 1207 high. Multiplying before
					// dividing keeps integer precision.
					pageRect.Height = newImage.Height * e.PageBounds.Width / newImage.Width;
					e.Graphics.DrawImage (newImage, pageRect);
					newImage.Dispose ();
					// The card always prints on a single page.
					e.HasMorePages = false;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show ("Can not print picture" + Environment.NewLine + Environment.NewLine + exc.Message,
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void FormPostCard_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview routes keys here from any focused control. Only Control exactly matches,
			// so Ctrl+Shift+P does nothing.
			if (e.Modifiers == Keys.Control)
			{
				// Ctrl+P is the only shortcut handled.
				switch (e.KeyCode)
				{
					case Keys.P:
						print();
						break;
				}
			}	
		}
	}
}

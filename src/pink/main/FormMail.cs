/*
 * Shows a picture combined with one of its notes, lets the user pick recipients from the MAPI
 * address book or type them, and sends the combined picture as a JPEG attachment; Ctrl+P prints
 * it. Each constructor builds the viewer and then calls the matching init overload. That overload
 * loads the picture, keeps the uncomposited copy in _origImage, turns the watermark on when the
 * licence file reads as a trial, and replaces the viewer image with the composite from
 * GetCompositeImage. Changing the note checkbox or the background colour rebuilds the composite
 * from _origImage. The address box keeps a parallel address list in its Tag, which the send
 * handler pairs entry by entry with the visible text.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using pink.data;

using Win32Mapi;

namespace pink.main
{
	/// <summary>
	/// Dialog that shows a picture composited with its note and mails it through Simple MAPI;
	/// _origImage holds the uncomposited picture so the composite can be rebuilt whenever an option
	/// changes.
	/// </summary>
	public class FormMail : System.Windows.Forms.Form
	{
		#region private var members
		private System.Windows.Forms.Panel panelWorkPlace;

		// Movable parts
		private pink.ink.Viewer _viewer;

		// Private data
		private pink.data.Annotation _annotation;

		private System.Windows.Forms.Panel panelViewer;
		private System.Windows.Forms.Panel panelTopBar;
		private System.Windows.Forms.Panel panelEmail;
		private Infragistics.Win.Misc.UltraButton btnEmailAddress;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEmailAddress;
		private System.Windows.Forms.Panel panelRight;
		private Infragistics.Win.Misc.UltraButton btnSendMail;
		private System.Windows.Forms.Panel panelCI;
		private System.Windows.Forms.PictureBox pbBanner;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox exOuter;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Used as the background of every composite; init replaces it with the note's BackColor
		/// when there is a note, and the colour picker overwrites it.
		/// </summary>
		private Color _bkgColor = Color.WhiteSmoke;
		/// <summary>
		/// Set to true only when the licence file reads as the trial licence, and passed to every
		/// GetCompositeImage call.
		/// </summary>
		private bool _doWatermark=false;
		private Image _origImage=null;
		private string _origImageName=null;

		#endregion // private members

		#region constructor
        /// <summary>
        /// Loads the picture from a file and uses the given note object as is; the viewer must be
        /// built before init, because init reads and writes _viewer.Image.
        /// </summary>
        public FormMail(string imageName, pink.data.Annotation annotation)
		{
			InitializeComponent();

            // Set control members (appear only at runtime)
            _viewer = new pink.ink.Viewer();
            _viewer.Dock = DockStyle.Fill;
            _viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
            _viewer.SizeMode = pink.ink.SizeMode.BestFit;
            _viewer.TabStop = false;
            _viewer.BackColor = this.BackColor;
            _viewer.Border = true;
            _viewer.ToolTips = false;

            panelViewer.Controls.Add(_viewer);

            _origImageName = imageName;
            // Must run before the centring below, because init changes ClientSize and the centring
            // reads the resulting Size.
            this.init(imageName, annotation);

            // Centres the larger of the current and minimum size in the working area, e.g. (1920 /
            // 2) - (600 / 2) = 660; Max(0) keeps the form from starting off-screen when it is
            // wider than the area.
            int center_x = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Width / 2 - Math.Max(this.MinimumSize.Width, this.Size.Width) / 2);
			int center_y = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Height / 2 - Math.Max(this.MinimumSize.Height, this.Size.Height) / 2);
			// Manual is required for Location to take effect; otherwise the designer's
			// CenterScreen would position the form.
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(center_x, center_y);
		}

		/// <summary>
		/// Picks the note by its index in the picture's stored notes; unlike the note-object
		/// overloads, this one sets InkControl instead of TabStop and leaves the designer's
		/// CenterScreen placement.
		/// </summary>
		public FormMail(string imageName, int annotationIndex)
		{
			InitializeComponent();

			// Set control members (appear only at runtime)
			_viewer = new pink.ink.Viewer();
			_viewer.Dock = DockStyle.Fill;
			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			_viewer.SizeMode = pink.ink.SizeMode.BestFit;
			_viewer.InkControl = false;
			_viewer.BackColor = this.BackColor;
			_viewer.Border = true;
			_viewer.ToolTips = false;

			panelViewer.Controls.Add(_viewer);

            _origImageName = imageName;
            this.init(imageName, annotationIndex);
		}

        /// <summary>
        /// Takes a picture already in memory instead of a file name; init then composites it
        /// without cloning, because _origImage is the caller's image itself.
        /// </summary>
        public FormMail(Image image, pink.data.Annotation annotation)
		{
			InitializeComponent();

			// Set control members (appear only at runtime)
			_viewer = new pink.ink.Viewer();
			_viewer.Dock = DockStyle.Fill;
			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			_viewer.SizeMode = pink.ink.SizeMode.BestFit;
			_viewer.TabStop = false;
			_viewer.BackColor = this.BackColor;
			_viewer.Border = true;
			_viewer.ToolTips = false;

			panelViewer.Controls.Add(_viewer);

			// The caller's image becomes _origImage and is disposed together with this form.
			_origImage = image;
			this.init(image, annotation);

			int center_x = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Width / 2 - Math.Max(this.MinimumSize.Width, this.Size.Width) / 2);
			int center_y = Math.Max(0, Screen.PrimaryScreen.WorkingArea.Height / 2 - Math.Max(this.MinimumSize.Height, this.Size.Height) / 2);
			this.StartPosition = FormStartPosition.Manual;
			this.Location = new Point(center_x, center_y);
		}

		/// <summary>
		/// In-memory picture plus note index; like the other index overload, it keeps the
		/// designer's CenterScreen placement.
		/// </summary>
		public FormMail(Image image, int annotationIndex)
		{
			InitializeComponent();

			// Set control members (appear only at runtime)
			_viewer = new pink.ink.Viewer();
			_viewer.Dock = DockStyle.Fill;
			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			_viewer.SizeMode = pink.ink.SizeMode.BestFit;
			_viewer.InkControl = false;
			_viewer.BackColor = this.BackColor;
			_viewer.Border = true;
			_viewer.ToolTips = false;

			panelViewer.Controls.Add(_viewer);

			_origImage = image;
			this.init(image, annotationIndex);
		}

		#endregion // constructor

		#region destructor
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class runs, and managed objects such as
			// _origImage are not touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// _origImage is either a clone made in init or the image passed to the
				// constructor; either way this form disposes it.
				if (_origImage != null)
					_origImage.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion // destructor

		#region public methods

        /// <summary>
        /// Loads the file into the viewer, builds the composite with the given note and widens or
        /// narrows the form to the picture's aspect ratio.
        /// </summary>
        public void init(string imageName, pink.data.Annotation annotation)
        {
            _annotation = annotation;
            // With no note there is nothing to put beside the picture, so the checkbox is forced
            // off and greyed out before the first composite reads it.
            if (_annotation == null)
            {
                exOuter.Checked = false;
                exOuter.Enabled = false;
            }

            _viewer.ImageName = imageName;
            // A clone is taken because _viewer.Image is replaced by the composite below; this form
            // owns the copy and disposes it in Dispose.
            _origImage = (Image)_viewer.Image.Clone();

            try
            {
                // Any failure to read the licence is swallowed and leaves _doWatermark false.
                if (pink.controls.PreferencesManager.GetLicense(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "PinkXpTpc.lic").ToLower() == "pink 30 days trial")
                {
                    _doWatermark = true;
                }
            }
            catch (Exception)
            {
            }

            // Without a note, the background stays at its WhiteSmoke default.
            if (_annotation != null)
                _bkgColor = _annotation.BackColor;
            // The last argument follows the "Note beside picture" checkbox, so the first composite
            // matches the checkbox state set above.
            _viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
            // The aspect ratio is height over width, e.g. 800x600 gives 0.75; with a client height
            // of 532 the width becomes 532 / 0.75 = 709.
            float ratio = ((float)_viewer.Image.Height) / ((float)_viewer.Image.Width);
            // Only the width changes; the form's MinimumSize and MaximumSize still limit the
            // result, so a very tall or very wide picture is not matched exactly.
            base.ClientSize = new Size((int)(base.ClientSize.Height / ratio), base.ClientSize.Height);
        }

        /// <summary>
        /// Same steps as the file overload, but the viewer shows the caller's image directly and no
        /// clone is made here.
        /// </summary>
        public void init(Image image, pink.data.Annotation annotation)
        {
            _annotation = annotation;
            if (_annotation == null)
            {
                exOuter.Checked = false;
                exOuter.Enabled = false;
            }

            _viewer.Image = image;

            try
            {
                if (pink.controls.PreferencesManager.GetLicense(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "PinkXpTpc.lic").ToLower() == "pink 30 days trial")
                {
                    _doWatermark = true;
                }
            }
            catch (Exception)
            {
            }

            if (_annotation != null)
                _bkgColor = _annotation.BackColor;
            _viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
            float ratio = ((float)_viewer.Image.Height) / ((float)_viewer.Image.Width);
            base.ClientSize = new Size((int)(base.ClientSize.Height / ratio), base.ClientSize.Height);
        }

        /// <summary>
        /// Loads the file, keeps a clone as _origImage and looks up the note by index among the
        /// notes read from the picture; the client size is not adjusted here.
        /// </summary>
        public void init(string imageName, int annotationIndex)
		{
			_viewer.ImageName = imageName;
			_origImage = (Image)_viewer.Image.Clone();

			try
			{
				if (pink.controls.PreferencesManager.GetLicense(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "PinkXpTpc.lic").ToLower() == "pink 30 days trial")
				{
					_doWatermark = true;
				}
			}
			catch (Exception)
			{
			}

			// Read runs while the viewer still shows the uncomposited picture, because the
			// composite is only assigned inside the branch below.
			Annotations annotations = Annotations.Read(_viewer.Image);
			// An index that is out of range leaves the plain picture showing and locks the note
			// checkbox off.
			if (0 <= annotationIndex && annotationIndex < annotations.Count)
			{
				_annotation = annotations[annotationIndex];
				_bkgColor = _annotation.BackColor;
				_viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
			}
			else
			{
				exOuter.Checked = false;
				exOuter.Enabled = false;
			}

			_viewer.Dock = DockStyle.Fill;
		}

		public void init(Image image, int annotationIndex)
		{
			_viewer.Image = image;

			try
			{
				if (pink.controls.PreferencesManager.GetLicense(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "PinkXpTpc.lic").ToLower() == "pink 30 days trial")
				{
					_doWatermark = true;
				}
			}
			catch (Exception)
			{
			}

			// Notes are read from the image parameter, which at this point is also the viewer's
			// image.
			Annotations annotations = Annotations.Read(image);
			if (0 <= annotationIndex && annotationIndex < annotations.Count)
			{
				_annotation = annotations[annotationIndex];
				_bkgColor = _annotation.BackColor;
				_viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
			}
			else
			{
				exOuter.Checked = false;
				exOuter.Enabled = false;
			}

			_viewer.Dock = DockStyle.Fill;
		}

        private string stripMailFormat(string addr)
        {
            if (addr == null)
                return "";

            char[] colon = new Char[] { ':' };
            string [] parts = addr.Split(colon);
            if (parts == null)
                return "";
            // Split always returns at least one element, so the last index is never negative.
            return parts[parts.Length-1];
        }

        // Printing
        private void print()
        {
            // Normal print below
            try
            {
                // Setup a parent-relationship so that printDialog window will be modal. Currently it is not.
                printDialog.Document = this.printDocument;
                // The document is always a single page, so page ranges are not offered.
                printDialog.AllowSomePages = false;
                // Print raises PrintPage on printDocument, where printDocument_PrintPage draws the
                // viewer's current composite.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // This name is what the print queue shows for the job.
                    this.printDocument.DocumentName = "p'Ink Mail";
                    this.printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                // Print failures are reported in a message box and the dialog stays open.
                MessageBox.Show("Can not print picture" + Environment.NewLine + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion // public methods

        #region component designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMail));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.panelWorkPlace = new System.Windows.Forms.Panel();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.panelTopBar = new System.Windows.Forms.Panel();
            this.exOuter = new System.Windows.Forms.CheckBox();
            this.ultraColorPicker1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.btnEmailAddress = new Infragistics.Win.Misc.UltraButton();
            this.tbEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnSendMail = new Infragistics.Win.Misc.UltraButton();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelCI = new System.Windows.Forms.Panel();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.panelWorkPlace.SuspendLayout();
            this.panelTopBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker1)).BeginInit();
            this.panelEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).BeginInit();
            this.panelCI.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWorkPlace
            // 
            this.panelWorkPlace.Controls.Add(this.panelViewer);
            this.panelWorkPlace.Controls.Add(this.panelTopBar);
            this.panelWorkPlace.Controls.Add(this.panelEmail);
            this.panelWorkPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkPlace.Location = new System.Drawing.Point(60, 0);
            this.panelWorkPlace.Name = "panelWorkPlace";
            this.panelWorkPlace.Size = new System.Drawing.Size(516, 532);
            this.panelWorkPlace.TabIndex = 5;
            // 
            // panelViewer
            // 
            this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViewer.Location = new System.Drawing.Point(0, 48);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(516, 412);
            this.panelViewer.TabIndex = 2;
            // 
            // panelTopBar
            // 
            this.panelTopBar.Controls.Add(this.exOuter);
            this.panelTopBar.Controls.Add(this.ultraColorPicker1);
            this.panelTopBar.Controls.Add(this.label2);
            this.panelTopBar.Controls.Add(this.label1);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Location = new System.Drawing.Point(0, 0);
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(516, 48);
            this.panelTopBar.TabIndex = 1;
            // 
            // exOuter
            // 
            this.exOuter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exOuter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exOuter.Checked = true;
            this.exOuter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.exOuter.Location = new System.Drawing.Point(376, 12);
            this.exOuter.Name = "exOuter";
            this.exOuter.Size = new System.Drawing.Size(128, 24);
            this.exOuter.TabIndex = 5;
            this.exOuter.Text = "Note beside picture";
            this.toolTip1.SetToolTip(this.exOuter, "Inlcude the beside Picture Note");
            this.exOuter.CheckedChanged += new System.EventHandler(this.exOuter_CheckedChanged);
            // 
            // ultraColorPicker1
            // 
            this.ultraColorPicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraColorPicker1.Color = System.Drawing.Color.WhiteSmoke;
            this.ultraColorPicker1.Location = new System.Drawing.Point(352, 16);
            this.ultraColorPicker1.Name = "ultraColorPicker1";
            this.ultraColorPicker1.TabIndex = 3;
            this.ultraColorPicker1.Text = "WhiteSmoke";
            this.toolTip1.SetToolTip(this.ultraColorPicker1, "Select Background color to be used");
            this.ultraColorPicker1.Visible = false;
            this.ultraColorPicker1.ColorChanged += new System.EventHandler(this.ultraColorPicker1_ColorChanged);
            this.ultraColorPicker1.AfterCloseUp += new System.EventHandler(this.ultraColorPicker1_AfterCloseUp);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(248, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Background Color";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Send this Picture to a Colleague";
            // 
            // panelEmail
            // 
            this.panelEmail.Controls.Add(this.btnEmailAddress);
            this.panelEmail.Controls.Add(this.tbEmailAddress);
            this.panelEmail.Controls.Add(this.btnSendMail);
            this.panelEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEmail.Location = new System.Drawing.Point(0, 460);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(516, 72);
            this.panelEmail.TabIndex = 0;
            // 
            // btnEmailAddress
            // 
            this.btnEmailAddress.AcceptsFocus = false;
            this.btnEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.FontData.BoldAsString = "False";
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.btnEmailAddress.Appearance = appearance1;
            this.btnEmailAddress.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.btnEmailAddress.HotTrackAppearance = appearance2;
            this.btnEmailAddress.HotTracking = true;
            this.btnEmailAddress.Location = new System.Drawing.Point(24, 24);
            this.btnEmailAddress.Name = "btnEmailAddress";
            this.btnEmailAddress.Padding = new System.Drawing.Size(4, 0);
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(210)), ((System.Byte)(225)));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
            this.btnEmailAddress.PressedAppearance = appearance3;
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
            this.tbEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailAddress.Location = new System.Drawing.Point(96, 24);
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.Size = new System.Drawing.Size(328, 21);
            this.tbEmailAddress.TabIndex = 0;
            this.tbEmailAddress.TextChanged += new System.EventHandler(this.tbEmailAddress_TextChanged);
            // 
            // btnSendMail
            // 
            this.btnSendMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.Appearance = appearance4;
            this.btnSendMail.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.HotTrackAppearance = appearance5;
            this.btnSendMail.HotTracking = true;
            this.btnSendMail.Location = new System.Drawing.Point(440, 4);
            this.btnSendMail.Name = "btnSendMail";
            appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.PressedAppearance = appearance6;
            this.btnSendMail.ShowFocusRect = false;
            this.btnSendMail.ShowOutline = false;
            this.btnSendMail.Size = new System.Drawing.Size(75, 64);
            this.btnSendMail.SupportThemes = false;
            this.btnSendMail.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnSendMail, "Send p\'Ink E-mail");
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(576, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(16, 532);
            this.panelRight.TabIndex = 4;
            // 
            // panelCI
            // 
            this.panelCI.Controls.Add(this.pbBanner);
            this.panelCI.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCI.Location = new System.Drawing.Point(0, 0);
            this.panelCI.Name = "panelCI";
            this.panelCI.Size = new System.Drawing.Size(60, 532);
            this.panelCI.TabIndex = 3;
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(60, 192);
            this.pbBanner.TabIndex = 0;
            this.pbBanner.TabStop = false;
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // FormMail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            // Mono's default font is wider than the one AutoScaleBaseSize names: scaled on Show, the picture would be stretched
            this.AutoScale = false;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            this.ClientSize = new System.Drawing.Size(592, 532);
            this.Controls.Add(this.panelWorkPlace);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelCI);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(1400, 1050);
            this.MinimumSize = new System.Drawing.Size(600, 437);
            this.Name = "FormMail";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mind&Machines p\'Ink E-mail";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMail_KeyUp);
            this.panelWorkPlace.ResumeLayout(false);
            this.panelTopBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker1)).EndInit();
            this.panelEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).EndInit();
            this.panelCI.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion // component designer generated code

        #region events


        /// <summary>
        /// Opens the MAPI address book with this form as the owner window and, when the user
        /// confirms, replaces both the visible addresses and the Tag list with the chosen entries.
        /// </summary>
        private void btnEmailAddress_Click(object sender, System.EventArgs e)
        {
            try
            {
                Mapi mapi = new Mapi();
                mapi.Logon(Handle);
                mapi.Reset();

                string[] names;
                string[] addresses;

                // When the address book is cancelled or fails, the text box and Tag keep their
                // previous contents.
                if (mapi.MultiAddress(null, out names, out addresses))
                {
                    // Clearing Text fires TextChanged, which writes "" into Tag before the loop
                    // starts.
                    tbEmailAddress.Text = "";
                    tbEmailAddress.Tag = null;
                    string pickedAddresses = "";

                    // The loop runs over names but indexes addresses, so it relies on MultiAddress
                    // returning both arrays with the same length.
                    for (int i = 0; i < names.Length; i++)
                    {
                        if (i < names.Length - 1)
                        {
                            tbEmailAddress.Text += stripMailFormat(addresses[i] + ";");
                            pickedAddresses += stripMailFormat(addresses[i] + ";");
                        }
                        else
                        {
                            tbEmailAddress.Text += stripMailFormat(addresses[i]);
                            pickedAddresses += stripMailFormat(addresses[i]);
                        }
                    }

                    // Every append to Text above fires TextChanged, which overwrites Tag with the
                    // visible text, so the address-book result has to be written into Tag after
                    // the loop has finished.
                    tbEmailAddress.Tag = pickedAddresses;
                }
                mapi.Reset();
                mapi.Logoff();
                mapi = null;
            }
            catch (Exception ex)
            {
                // Any MAPI failure, including a failed logon, only shows its message; the text box
                // keeps whatever it held at that point.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fires for typing and for every programmatic change of Text, including those in the
        /// address-book loop and in the send handler.
        /// </summary>
        private void tbEmailAddress_TextChanged(object sender, System.EventArgs e)
        {
            // Typing by hand keeps Tag equal to the visible addresses, so the address and the name
            // given to AddRecip are then the same string.
            tbEmailAddress.Tag = tbEmailAddress.Text.Trim();
        }

        /// <summary>
        /// Saves the current composite as a JPEG, attaches it to a MAPI message addressed to each
        /// entry in the box, and closes the dialog unless the user chooses Retry after a failed
        /// send.
        /// </summary>
        private void btnSendMail_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Assigning Text fires TextChanged, so after this line Tag holds the same trimmed
                // string as Text.
                tbEmailAddress.Text = tbEmailAddress.Text.Trim();
                // Trimming first means an address box holding only spaces also counts as empty.
                if (tbEmailAddress.Text.Length == 0)
                {
                    MessageBox.Show("No valid E-mail Address selected", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //
                // Save image to My Pink/Sent Items - in order to be able to send it to MAPI > Attach
                //

                string defaultSentItemsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + "My Pink" + Path.DirectorySeparatorChar + "Sent Items";

                // A stored "SentItems" preference takes precedence over the default folder under
                // My Documents.
                string sentItemsPath = (string)pink.controls.PreferencesManager.Instance.GetValue("Common", "SentItems", defaultSentItemsPath);
                // CreateDirectory also creates missing parent folders, such as "My Pink" itself.
                if (!Directory.Exists(sentItemsPath))
                {
                    Directory.CreateDirectory(sentItemsPath);
                }
                // The name has one-second resolution, so two sends within the same second write to
                // the same file.
                string strFileName = sentItemsPath + Path.DirectorySeparatorChar + "PinkMail_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".jpg";
                // The file on disk is what gets attached, so it must be saved before Attach.
                _viewer.Image.Save(strFileName, System.Drawing.Imaging.ImageFormat.Jpeg);

                // Prepare email
                string strMessage;
                // The sender name comes from the "Author" preference, falling back to the
                // logged-on user name.
                strMessage = ((string)pink.controls.PreferencesManager.Instance.GetValue("Common", "Author", Environment.UserName)) + " has sent a p\'Ink E-mail to You!" + Environment.NewLine
                    + Environment.NewLine + Environment.NewLine
                    + "The p\'Ink E-mail is attached to this mail as picture." + Environment.NewLine
                    + Environment.NewLine + Environment.NewLine
                    + "p'Ink - the Tablet PC Picture Annotator is available at http://www.quadatra.com";

                // A fresh MAPI session is opened for each send, owned by this form's window
                // handle.
                Mapi mapi = new Mapi();
                mapi.Logon(Handle);
                mapi.Reset();

                char[] semi = new Char[] { ';' };
                string [] addr = tbEmailAddress.Text.Split(semi);
                // Tag is a list that runs parallel to Text, one entry per semicolon-separated
                // address, and recp[i] is paired with addr[i]; both lists must keep the same
                // number of entries.
                string [] recp = ((string)tbEmailAddress.Tag).Split(semi);
                for (int i=0; i<addr.Length; i++)
                {
                    mapi.AddRecip(addr[i], recp[i], false);
                }

                // Setup attachement to be shown as picture
                mapi.Attach(strFileName);

                // When set, the dialog stays open so the user can press Send again.
                bool retry = false;
                // The sound plays before Send is called, so it is heard whether or not sending
                // succeeds.
                WavPlayer.Play("sendmail");
                // A failed send only offers Retry or Cancel; Cancel closes the dialog exactly as a
                // successful send does.
                if (!mapi.Send("An electronic picture card", strMessage))
                {
                    if (MessageBox.Show("Sending p\'Ink E-Mail failed!" + Environment.NewLine + Environment.NewLine + mapi.Error(), "p'Ink E-mail", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Retry)
                        retry = true;
                }
                // The session is reset and logged off after both success and failure, so a Retry
                // starts again with a new session.
                mapi.Reset();
                mapi.Logoff();
                mapi = null;

                // Close this dialog!
                if (!retry)
                {
                    // Setting DialogResult tells a ShowDialog caller the outcome; OK is also
                    // returned when the user cancels after a failed send.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors from saving the file, creating the folder or MAPI all end here, and the
                // dialog stays open.
                MessageBox.Show(ex.Message, "p'Ink E-mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only records the colour; the picture is rebuilt once when the drop-down closes, not on
        /// every change. The picker is hidden in the designer.
        /// </summary>
        private void ultraColorPicker1_ColorChanged(object sender, System.EventArgs e)
        {
            _bkgColor = ultraColorPicker1.Color;
        }

        /// <summary>
        /// Rebuilds the composite with the colour recorded by ColorChanged.
        /// </summary>
        private void ultraColorPicker1_AfterCloseUp(object sender, System.EventArgs e)
        {
            // The viewer is reset to the original before compositing; compositing the current
            // image instead would stack a second note and watermark onto the first.
            _viewer.Image = _origImage;
            _viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
        }

		private void ignoreEmptyCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same reset as the colour picker: compositing always starts from the uncomposited
			// picture.
			_viewer.Image = _origImage;
            _viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
        }

        /// <summary>
        /// Toggles whether the note is drawn beside the picture; a null note has already disabled
        /// this checkbox in init.
        /// </summary>
        private void exOuter_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same reset as the colour picker: compositing always starts from the uncomposited
            // picture.
            _viewer.Image = _origImage;
            _viewer.Image = _viewer.GetCompositeImage(_annotation, _doWatermark, true, _bkgColor, true, true, exOuter.Checked);
        }

        /// <summary>
        /// Draws the current composite across the full page width, starting at the page's top-left
        /// corner, so printer margins are not applied.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                // With no image nothing is drawn, and the printed page is blank.
                if (_viewer.Image != null)
                {
                    // Scales the output picture to the printed A4-page
                    Rectangle rect = e.PageBounds;
                    // The height is scaled to the page width, e.g. an 800x600 picture on an
                    // 827-wide page gives 600*827/800 = 620; multiplying before dividing keeps
                    // integer precision.
                    rect.Height = (_viewer.Image.Height * e.PageBounds.Width) / _viewer.Image.Width;
                    // Graphics.DrawImage scales the picture into rect, so the width always equals
                    // the page width.
                    e.Graphics.DrawImage(_viewer.Image, rect);
                    // The whole picture fits on one page, so printing stops after this page.
                    e.HasMorePages = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can not print picture" + Environment.NewLine + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this handler sees key presses even when a child control such as the
        /// address box has focus.
        /// </summary>
        private void FormMail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The modifiers must be Control alone, so Ctrl+Shift+P does not print.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.P: // Ctrl+P == print
                        this.print();
                        break;
                }
            }
        }

        #endregion // event handlers
	}
}

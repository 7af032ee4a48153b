/*
 * A Windows Forms user control that shows one annotation on three vertical tabs. The Ink tab shows
 * a title ink viewer above a read-only ink viewer built in code, the Text tab shows the recognized
 * texts, and the third tab shows author, dates and an Exif tag value taken from the annotation
 * collection. The constructor builds the ink viewer and sets the colour, then assigns Annotation
 * and Annotations, which fill every tab. Later tab switches re-read the same _annotation field.
 * Selected and SetSelectedFocus colour the frame around the tabs, and the edit button hands the
 * control to whoever is attached to EditInvoked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using pink.data;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using pink.controls;
using pink.ink;
using Microsoft.Ink;

namespace pink.xui
{
    /// <summary>
    /// Summary description for AnnotationDisplay.
    /// </summary>
    public class AnnotationDisplay : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The annotation on display. It stays null until the Annotation setter runs, and the tab
        /// handler and both ink loaders test for that.
        /// </summary>
        private pink.data.Annotation _annotation = null;
        /// <summary>
        /// The collection is read only for its Exif tag name and value on the meta tab.
        /// </summary>
        private pink.data.Annotations _annotations = null;
        /// <summary>
        /// Holds the last value given to Selected. SetSelectedFocus reads it back to repaint the
        /// frame.
        /// </summary>
        private bool _selected = false;
        /// <summary>
        /// Kept equal to editButton.Enabled, because the EditEnabled setter assigns both in one
        /// statement.
        /// </summary>
        private bool _editEnabled = true;
        /// <summary>
        /// These are the borders, in pixels, that adjustInk adds on each side when it shrinks ink.
        /// They start at the constants below and nothing in this class changes them.
        /// </summary>
        private int _bestFitBorderX = BEST_FIT_BORDERX;
        private int _bestFitBorderY = BEST_FIT_BORDERY;
        private int _oldWidth = 0;
        private int _oldHeight = 0;
        /// <summary>
        /// Chooses between the two highlight colours while Selected is true. It changes only
        /// through SetSelectedFocus.
        /// </summary>
        private bool _selectedFocus = false;
        /// <summary>
        /// Filled once in the constructor from the designer colour of panelRoot. Deselecting
        /// restores this colour.
        /// </summary>
        private Color _unselectedBackColor;
        /// <summary>
        /// Starts as Viewer, matching the mode the constructor gives the ink viewer, so the getter
        /// agrees with the viewer before any assignment.
        /// </summary>
        private DisplayMode _displayMode = DisplayMode.Viewer;
        private System.Windows.Forms.Cursor _cursor = Cursors.Default;

        public const float MAX_SCALE = 100.0f;
        public const float MIN_SCALE = 1.0f;

        private const int BEST_FIT_BORDERX = 5;
        private const int BEST_FIT_BORDERY = 5;

        private const int ALPHA_ENABLED = 0;
        private const int ALPHA_DISABLED = 140;
        
        /// <summary>
        /// The read-only viewer for the annotation's outer ink. It is created in the constructor
        /// instead of the designer and placed in panel2. Its BackColor is the value the
        /// AnnotationBackColor getter returns.
        /// </summary>
        private pink.ink.Viewer _inkViewerAnnotation;

        #region Designer controls
        private System.Windows.Forms.Panel panelRoot;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabAnnotation;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tabAnnotationSharedControlsPage;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageInk;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageText;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl pageMetaInfo;
        private System.Windows.Forms.Panel panelMetaInfo;
        private Infragistics.Win.Misc.UltraLabel labelAuthor;
        private Infragistics.Win.Misc.UltraLabel labelAuthorTitle;
        private Infragistics.Win.Misc.UltraLabel labelCreatedTitle;
        private Infragistics.Win.Misc.UltraLabel labelModifiedTitle;
        private Infragistics.Win.Misc.UltraLabel labelCreated;
        private Infragistics.Win.Misc.UltraLabel labelModified;
        private Infragistics.Win.Misc.UltraButton editButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor noteText;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor titleText;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor pictureText;
        private System.Windows.Forms.Label labelExifTag;
        private System.Windows.Forms.TextBox txbExifTagValue;
        private System.Windows.Forms.Label labelExifHint;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// A designer-created viewer for the title ink, placed above panel2 on the Ink tab.
        /// </summary>
        private Viewer titleInkViewer;
        
        #endregion 
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A public delegate field, not an event, so outside code can replace it as well as add to
        /// it. editButton_Click calls it with this control.
        /// </summary>
        public OnEdit EditInvoked;
        /// <summary>
        /// Either argument may be null. A null annotation takes its colour from the preferences and
        /// leaves the tabs with their designer contents, and a null collection leaves the Exif
        /// fields as designed.
        /// </summary>
        public AnnotationDisplay(pink.data.Annotation annotation, pink.data.Annotations annotations)
        {
            InitializeComponent();
            // The root panel stays hidden while the colour, ink and texts are filled in, so partly
            // built content is not shown.
            panelRoot.Visible = false;
            // The title viewer's image and background image now refer to the same object. Dispose
            // frees it once, through BackgroundImage.
            titleInkViewer.Image = titleInkViewer.BackgroundImage;
            
            // This captures the designer colour before Selected can overwrite it, so that
            // deselecting restores it.
            _unselectedBackColor = panelRoot.BackColor;

            // creating Annotation Ink Viewer on the fly
            _inkViewerAnnotation = new pink.ink.Viewer();
            _inkViewerAnnotation.InkControl = false; // readonly
            // Fills panel2, so the ink viewer follows panel2's anchored resizing.
            _inkViewerAnnotation.Dock = DockStyle.Fill;
            
            _inkViewerAnnotation.DisplayMode = DisplayMode.Viewer;
            // BestFit lets the viewer size the ink to its own area, unlike the title viewer, which
            // the designer sets to Stretch.
            _inkViewerAnnotation.SizeMode = SizeMode.BestFit;
            _inkViewerAnnotation.ToolTips = true;

            // An annotation supplies its own colour. Without one, the colour comes from the user
            // preferences.
            if (annotation != null)
            {
                AnnotationBackColor = annotation.BackColor;
            }
            else
            {
                SetPreferenceBackgroundColor();
            }

            // The viewer is added to panel2 only after its mode and colour are set.
            panel2.Controls.Add (_inkViewerAnnotation);

            // Records the size the control has after setup.
            _oldWidth = Width;
            _oldHeight = Height;
            if (annotation != null)
            {
                // Assigning the annotation sets its colour again, which overrides the colour set
                // just above.
                Annotation = annotation;
            }
            if (annotations != null)
            {
                // The collection is assigned after the annotation. Its setter touches only the
                // Exif label and text box.
                Annotations = annotations;
            }
            // The panel is shown only after both setters have filled the tabs.
            panelRoot.Visible = true;
        }

        /// <summary>
        /// Releases the designer container first, then the title image and title viewer, then the
        /// ink viewer created in the constructor, which is not in components. Releasing it here
        /// also releases its resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // The title viewer's background image is disposed explicitly. The constructor also
                // set it as the viewer's Image.
                if (titleInkViewer != null && titleInkViewer.BackgroundImage != null)
                {
                    titleInkViewer.BackgroundImage.Dispose();
                }
                if (titleInkViewer != null)
                {
                    titleInkViewer.Dispose();
                }
                if (_inkViewerAnnotation != null)
                {
                    _inkViewerAnnotation.Dispose();
                }
            }
            // The base class runs its own disposal whether or not disposing is true.
            base.Dispose( disposing );
        }
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnnotationDisplay));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.pageInk = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.titleInkViewer = new pink.ink.Viewer();
			this.editButton = new Infragistics.Win.Misc.UltraButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pageText = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.titleText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.noteText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.pictureText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.pageMetaInfo = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panelMetaInfo = new System.Windows.Forms.Panel();
			this.labelExifHint = new System.Windows.Forms.Label();
			this.txbExifTagValue = new System.Windows.Forms.TextBox();
			this.labelExifTag = new System.Windows.Forms.Label();
			this.labelAuthor = new Infragistics.Win.Misc.UltraLabel();
			this.labelAuthorTitle = new Infragistics.Win.Misc.UltraLabel();
			this.labelCreatedTitle = new Infragistics.Win.Misc.UltraLabel();
			this.labelModifiedTitle = new Infragistics.Win.Misc.UltraLabel();
			this.labelCreated = new Infragistics.Win.Misc.UltraLabel();
			this.labelModified = new Infragistics.Win.Misc.UltraLabel();
			this.panelRoot = new System.Windows.Forms.Panel();
			this.tabAnnotation = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.tabAnnotationSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pageInk.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pageText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.titleText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.noteText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureText)).BeginInit();
			this.pageMetaInfo.SuspendLayout();
			this.panelMetaInfo.SuspendLayout();
			this.panelRoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabAnnotation)).BeginInit();
			this.tabAnnotation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageInk
			// 
			this.pageInk.Controls.Add(this.panel1);
			this.pageInk.Location = new System.Drawing.Point(1, 1);
			this.pageInk.Name = "pageInk";
			this.pageInk.Size = new System.Drawing.Size(324, 206);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.titleInkViewer);
			this.panel1.Controls.Add(this.editButton);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(324, 206);
			this.panel1.TabIndex = 2;
			// 
			// titleInkViewer
			// 
			this.titleInkViewer.AllowDrop = true;
			this.titleInkViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.titleInkViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("titleInkViewer.BackgroundImage")));
			this.titleInkViewer.BestFitBorderX = 30;
			this.titleInkViewer.BestFitBorderY = 30;
			this.titleInkViewer.Border = false;
			this.titleInkViewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			this.titleInkViewer.Eraser = null;
			this.titleInkViewer.Image = null;
			this.titleInkViewer.ImageName = null;
			this.titleInkViewer.InkAutoScale = true;
			this.titleInkViewer.InkControl = false;
			this.titleInkViewer.InkMode = pink.ink.InkMode.Ink;
			this.titleInkViewer.Location = new System.Drawing.Point(8, 8);
			this.titleInkViewer.Name = "titleInkViewer";
			this.titleInkViewer.ReadOnly = false;
			this.titleInkViewer.RoundEdges = true;
			this.titleInkViewer.ScaleFactor = 1F;
			this.titleInkViewer.ScratchOutEnabled = true;
			this.titleInkViewer.Size = new System.Drawing.Size(280, 40);
			this.titleInkViewer.SizeMode = pink.ink.SizeMode.Stretch;
			this.titleInkViewer.TabIndex = 3;
			this.titleInkViewer.ToolTips = false;
			this.titleInkViewer.WheelZoom = false;
			// 
			// editButton
			// 
			this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			this.editButton.Appearance = appearance1;
			this.editButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.NonUniform;
			this.editButton.FlatMode = true;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			this.editButton.HotTrackAppearance = appearance2;
			this.editButton.HotTracking = true;
			this.editButton.Location = new System.Drawing.Point(296, 16);
			this.editButton.Name = "editButton";
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			this.editButton.PressedAppearance = appearance3;
			this.editButton.ShowFocusRect = false;
			this.editButton.ShowOutline = false;
			this.editButton.Size = new System.Drawing.Size(21, 24);
			this.editButton.SupportThemes = false;
			this.editButton.TabIndex = 1;
			this.toolTip1.SetToolTip(this.editButton, "Click to edit Annotation");
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Location = new System.Drawing.Point(0, 56);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(328, 152);
			this.panel2.TabIndex = 2;
			// 
			// pageText
			// 
			this.pageText.Controls.Add(this.titleText);
			this.pageText.Controls.Add(this.noteText);
			this.pageText.Controls.Add(this.ultraLabel1);
			this.pageText.Controls.Add(this.ultraLabel2);
			this.pageText.Controls.Add(this.pictureText);
			this.pageText.Controls.Add(this.ultraLabel3);
			this.pageText.Location = new System.Drawing.Point(-10000, -10000);
			this.pageText.Name = "pageText";
			this.pageText.Size = new System.Drawing.Size(324, 206);
			// 
			// titleText
			// 
			this.titleText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.titleText.BorderStyle = Infragistics.Win.UIElementBorderStyle.ThemedSolid;
			this.titleText.Location = new System.Drawing.Point(68, 8);
			this.titleText.Multiline = true;
			this.titleText.Name = "titleText";
			this.titleText.ReadOnly = true;
			this.titleText.Size = new System.Drawing.Size(252, 32);
			this.titleText.SupportThemes = false;
			this.titleText.TabIndex = 7;
			this.titleText.WordWrap = false;
			// 
			// noteText
			// 
			this.noteText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.noteText.BorderStyle = Infragistics.Win.UIElementBorderStyle.ThemedSolid;
			this.noteText.Location = new System.Drawing.Point(68, 40);
			this.noteText.Multiline = true;
			this.noteText.Name = "noteText";
			this.noteText.ReadOnly = true;
			this.noteText.Size = new System.Drawing.Size(252, 111);
			this.noteText.SupportThemes = false;
			this.noteText.TabIndex = 0;
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Location = new System.Drawing.Point(0, 8);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(56, 24);
			this.ultraLabel1.TabIndex = 6;
			this.ultraLabel1.Text = "Title Text:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Location = new System.Drawing.Point(0, 40);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(56, 24);
			this.ultraLabel2.SupportThemes = false;
			this.ultraLabel2.TabIndex = 5;
			this.ultraLabel2.Text = "Note Text:";
			// 
			// pictureText
			// 
			this.pictureText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureText.BorderStyle = Infragistics.Win.UIElementBorderStyle.ThemedSolid;
			this.pictureText.Location = new System.Drawing.Point(68, 151);
			this.pictureText.Multiline = true;
			this.pictureText.Name = "pictureText";
			this.pictureText.ReadOnly = true;
			this.pictureText.Size = new System.Drawing.Size(252, 48);
			this.pictureText.SupportThemes = false;
			this.pictureText.TabIndex = 7;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.Location = new System.Drawing.Point(0, 151);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(72, 24);
			this.ultraLabel3.SupportThemes = false;
			this.ultraLabel3.TabIndex = 5;
			this.ultraLabel3.Text = "Picture Text:";
			// 
			// pageMetaInfo
			// 
			this.pageMetaInfo.Controls.Add(this.panelMetaInfo);
			this.pageMetaInfo.Location = new System.Drawing.Point(-10000, -10000);
			this.pageMetaInfo.Name = "pageMetaInfo";
			this.pageMetaInfo.Size = new System.Drawing.Size(324, 206);
			// 
			// panelMetaInfo
			// 
			this.panelMetaInfo.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelMetaInfo.Controls.Add(this.labelExifHint);
			this.panelMetaInfo.Controls.Add(this.txbExifTagValue);
			this.panelMetaInfo.Controls.Add(this.labelExifTag);
			this.panelMetaInfo.Controls.Add(this.labelAuthor);
			this.panelMetaInfo.Controls.Add(this.labelAuthorTitle);
			this.panelMetaInfo.Controls.Add(this.labelCreatedTitle);
			this.panelMetaInfo.Controls.Add(this.labelModifiedTitle);
			this.panelMetaInfo.Controls.Add(this.labelCreated);
			this.panelMetaInfo.Controls.Add(this.labelModified);
			this.panelMetaInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMetaInfo.Location = new System.Drawing.Point(0, 0);
			this.panelMetaInfo.Name = "panelMetaInfo";
			this.panelMetaInfo.Size = new System.Drawing.Size(324, 206);
			this.panelMetaInfo.TabIndex = 0;
			// 
			// labelExifHint
			// 
			this.labelExifHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelExifHint.Location = new System.Drawing.Point(160, 104);
			this.labelExifHint.Name = "labelExifHint";
			this.labelExifHint.Size = new System.Drawing.Size(160, 16);
			this.labelExifHint.TabIndex = 10;
			this.labelExifHint.Text = "(common for all annotations)";
			this.labelExifHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txbExifTagValue
			// 
			this.txbExifTagValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txbExifTagValue.Location = new System.Drawing.Point(8, 120);
			this.txbExifTagValue.Multiline = true;
			this.txbExifTagValue.Name = "txbExifTagValue";
			this.txbExifTagValue.ReadOnly = true;
			this.txbExifTagValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txbExifTagValue.Size = new System.Drawing.Size(312, 79);
			this.txbExifTagValue.TabIndex = 9;
			this.txbExifTagValue.Text = "";
			// 
			// labelExifTag
			// 
			this.labelExifTag.Location = new System.Drawing.Point(8, 104);
			this.labelExifTag.Name = "labelExifTag";
			this.labelExifTag.Size = new System.Drawing.Size(120, 16);
			this.labelExifTag.TabIndex = 8;
			this.labelExifTag.Text = "Original Exif Value:";
			this.labelExifTag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAuthor
			// 
			this.labelAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelAuthor.BackColor = System.Drawing.Color.Transparent;
			this.labelAuthor.Location = new System.Drawing.Point(64, 8);
			this.labelAuthor.Name = "labelAuthor";
			this.labelAuthor.Size = new System.Drawing.Size(250, 23);
			this.labelAuthor.TabIndex = 7;
			// 
			// labelAuthorTitle
			// 
			this.labelAuthorTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelAuthorTitle.Location = new System.Drawing.Point(9, 8);
			this.labelAuthorTitle.Name = "labelAuthorTitle";
			this.labelAuthorTitle.Size = new System.Drawing.Size(55, 24);
			this.labelAuthorTitle.TabIndex = 4;
			this.labelAuthorTitle.Text = "Author:";
			// 
			// labelCreatedTitle
			// 
			this.labelCreatedTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelCreatedTitle.Location = new System.Drawing.Point(9, 40);
			this.labelCreatedTitle.Name = "labelCreatedTitle";
			this.labelCreatedTitle.Size = new System.Drawing.Size(55, 24);
			this.labelCreatedTitle.TabIndex = 2;
			this.labelCreatedTitle.Text = "Created:";
			// 
			// labelModifiedTitle
			// 
			this.labelModifiedTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelModifiedTitle.Location = new System.Drawing.Point(9, 72);
			this.labelModifiedTitle.Name = "labelModifiedTitle";
			this.labelModifiedTitle.Size = new System.Drawing.Size(55, 24);
			this.labelModifiedTitle.TabIndex = 3;
			this.labelModifiedTitle.Text = "Modified:";
			// 
			// labelCreated
			// 
			this.labelCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCreated.BackColor = System.Drawing.Color.Transparent;
			this.labelCreated.Location = new System.Drawing.Point(64, 40);
			this.labelCreated.Name = "labelCreated";
			this.labelCreated.Size = new System.Drawing.Size(250, 24);
			this.labelCreated.TabIndex = 6;
			// 
			// labelModified
			// 
			this.labelModified.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelModified.BackColor = System.Drawing.Color.Transparent;
			this.labelModified.Location = new System.Drawing.Point(64, 72);
			this.labelModified.Name = "labelModified";
			this.labelModified.Size = new System.Drawing.Size(250, 24);
			this.labelModified.TabIndex = 5;
			// 
			// panelRoot
			// 
			this.panelRoot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelRoot.Controls.Add(this.tabAnnotation);
			this.panelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRoot.DockPadding.All = 4;
			this.panelRoot.Location = new System.Drawing.Point(0, 0);
			this.panelRoot.Name = "panelRoot";
			this.panelRoot.Size = new System.Drawing.Size(336, 240);
			this.panelRoot.TabIndex = 0;
			// 
			// tabAnnotation
			// 
			this.tabAnnotation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(240)), ((System.Byte)(245)));
			this.tabAnnotation.Controls.Add(this.tabAnnotationSharedControlsPage);
			this.tabAnnotation.Controls.Add(this.pageInk);
			this.tabAnnotation.Controls.Add(this.pageText);
			this.tabAnnotation.Controls.Add(this.pageMetaInfo);
			this.tabAnnotation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabAnnotation.Location = new System.Drawing.Point(4, 4);
			this.tabAnnotation.Name = "tabAnnotation";
			this.tabAnnotation.SharedControlsPage = this.tabAnnotationSharedControlsPage;
			this.tabAnnotation.Size = new System.Drawing.Size(328, 232);
			this.tabAnnotation.TabIndex = 8;
			this.tabAnnotation.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.VerticalLeft;
			ultraTab1.TabPage = this.pageInk;
			ultraTab1.Text = "Ink";
			ultraTab1.ToolTipText = "Annotation Ink";
			ultraTab2.TabPage = this.pageText;
			ultraTab2.Text = "Text";
			ultraTab2.ToolTipText = "Shows the recognized Text";
			ultraTab3.TabPage = this.pageMetaInfo;
			ultraTab3.ToolTipText = "Author & Date";
			this.tabAnnotation.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									ultraTab1,
																									ultraTab2,
																									ultraTab3});
			this.tabAnnotation.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabAnnotation_SelectedTabChanged);
			// 
			// tabAnnotationSharedControlsPage
			// 
			this.tabAnnotationSharedControlsPage.Location = new System.Drawing.Point(-10000, -10000);
			this.tabAnnotationSharedControlsPage.Name = "tabAnnotationSharedControlsPage";
			this.tabAnnotationSharedControlsPage.Size = new System.Drawing.Size(324, 206);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// AnnotationDisplay
			// 
			this.Controls.Add(this.panelRoot);
			this.Name = "AnnotationDisplay";
			this.Size = new System.Drawing.Size(336, 240);
			this.SizeChanged += new System.EventHandler(this.AnnotationDisplay_SizeChanged);
			this.pageInk.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pageText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.titleText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.noteText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureText)).EndInit();
			this.pageMetaInfo.ResumeLayout(false);
			this.panelMetaInfo.ResumeLayout(false);
			this.panelRoot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabAnnotation)).EndInit();
			this.tabAnnotation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
       
        #region Annotation Properties

        /// <summary>
        /// Wired to the tab control's SelectedTabChanged event. It matches the newly chosen tab
        /// against the three page tabs and reloads only that page.
        /// </summary>
        private void tabAnnotation_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Without an annotation the tabs keep what they show. Each tab reloads its content
            // when shown, because the annotation may have changed since it was assigned.
            if (_annotation == null)
                return;
            // Each page exposes its UltraTab through Tab, so an Equals comparison identifies which
            // page was selected.
            if (e.Tab.Equals(pageText.Tab))
            {
                // refresh >> current annotation text could have been upated
                
                if (_annotation.TitleText != null)
                {
                    // A null text shows as an empty box rather than the previous annotation's
                    // text. The same rule holds for all three texts, as in the Annotation setter.
                    titleText.Text = _annotation.TitleText;
                }
                else
                {
                    titleText.Text = "";
                }

                if (_annotation.OuterText != null)
                {
                    noteText.Text = _annotation.OuterText;
                }
                else
                {
                    noteText.Text = "";
                }

                if (_annotation.InnerText != null)
                {
                    pictureText.Text = _annotation.InnerText;
                }
                else
                {
                    pictureText.Text = "";
                }
            }
            else if (e.Tab.Equals(pageInk.Tab))
            {
                // refresh >> current annotations ink could have been upated
                setTitleInk();
                // Title ink is reloaded only when present, but outer ink is handed to the viewer
                // every time.
                setOuterInk();
            }
            else if (e.Tab.Equals(pageMetaInfo.Tab))
            {
                // The tab caption reads "Author ( short modified date )".
                pageMetaInfo.Tab.Text = _annotation.Author + " ( " + _annotation.Modified.ToShortDateString() + " )";
                // The labels show the long date followed by the short time. The tab caption above
                // uses only the short modified date.
                labelAuthor.Text = _annotation.Author;
                labelCreated.Text = _annotation.Created.ToLongDateString() + " " + _annotation.Created.ToShortTimeString();
                labelModified.Text = _annotation.Modified.ToLongDateString() + " " + _annotation.Modified.ToShortTimeString(); 
            }
        }
        /// <summary>
        /// The setter requires a non-null annotation and refills every tab at once. The getter
        /// returns whatever was last assigned.
        /// </summary>
        public pink.data.Annotation Annotation
        {
            get
            {
                return _annotation;
            }
            set
            {
                // The field is stored first, because setTitleInk and setOuterInk read it rather
                // than the value argument.
                _annotation = value;
                // The panels are hidden while the ink and texts are replaced, and shown again only
                // after every field is set. The value must not be null, because its members are
                // read without a check.
                panel1.Visible = false;
                panel2.Visible = false;

                /* Display Titel Ink */
                setTitleInk();
                /* Display Annotation Ink */
                setOuterInk();
                /* Display Tab-Page with Author,Created and Modified */
                pageMetaInfo.Tab.Text = _annotation.Author + " ( " + _annotation.Modified.ToShortDateString() + " )";
                // The meta labels are filled here too, so the meta tab is correct even before it
                // is selected.
                labelAuthor.Text = _annotation.Author;
                labelCreated.Text = _annotation.Created.ToLongDateString() + " " + _annotation.Created.ToShortTimeString();
                labelModified.Text = _annotation.Modified.ToLongDateString() + " " + _annotation.Modified.ToShortTimeString(); 
                /* Display Tab-Page with Text-Service */
                AnnotationBackColor = _annotation.BackColor;

                if (_annotation.TitleText != null)
                {
                    titleText.Text = _annotation.TitleText;
                }
                else
                {
                    titleText.Text = "";
                }

                if (_annotation.OuterText != null)
                {
                    noteText.Text = _annotation.OuterText;
                }
                else
                {
                    noteText.Text = "";
                }

                if (_annotation.InnerText != null)
                {
                    pictureText.Text = _annotation.InnerText;
                }
                else
                {
                    pictureText.Text = "";
                }
                
                // Both panels are shown again only after the inks, labels, colour and texts are
                // all updated.
                panel1.Visible = true;
                panel2.Visible = true;
            }
        }
        #endregion 
        #region Original Exif-Tag

        /// <summary>
        /// This supplies the Exif tag shown on the meta tab. Its hint label marks the value as
        /// shared by all annotations.
        /// </summary>
        public pink.data.Annotations Annotations
        {
            get
            {
                return _annotations;
            }
            set
            {
                // The value is stored before the null check, so after a null assignment the getter
                // returns null while the old Exif text stays visible.
                _annotations = value;

                // A null value returns early and keeps whatever Exif label and value were shown
                // before.
                if (_annotations == null)
                {
                    // no metadata available
                    return;
                }

                try
                {
                    // These start empty, so the method only overwrites them through its ref
                    // arguments.
                    string strTagName = "";
                    string strTagValue = "";
                    // This fills the tag name and value through the ref arguments. A false result
                    // leaves the value box unchanged and only shows the default tag's description,
                    // when it has one.
                    bool exifFlagOriginal = _annotations.getExifTagAddon(ref strTagName, ref strTagValue);
                    if (exifFlagOriginal)
                    {
                        // A colon is appended to the tag name to match the other captions on the
                        // meta tab.
                        labelExifTag.Text = strTagName + ":";
                        txbExifTagValue.Text = strTagValue;
                    }
                    else
                    {
                        // Set tag name only (a common hint for images without original Exit value)
                        strTagName = pink.data.PropertyTag.Description(pink.data.Annotations.DefaultExifTagId);
                        // An empty description leaves the designer caption "Original Exif Value:"
                        // in place.
                        if (strTagName.Length > 0)
                        {
                            labelExifTag.Text = strTagName + ":";
                        }
                    }
                }
                catch (System.Exception exTag)
                {
                    // Failures while reading the tag are only traced, so the panel still shows
                    // with the default labels.
                    System.Diagnostics.Trace.WriteLine("reading original exif tag values: " + exTag.ToString());
                }
            }
        }
        #endregion
        #region Annotation State

        /// <summary>
        /// Setting this recolours the frame. The getter returns the stored flag, not the colour.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // Layout is suspended so the padding and colour change are applied together. Focus
                // picks the stronger highlight over the plain selection colour.
                _selected = value;
                panelRoot.SuspendLayout();
                if (_selected)
                {
                    // The padding is the same in both states, so the 4-pixel strip of panelRoot
                    // around the docked tab control is the only place the colour shows.
                    panelRoot.DockPadding.All = 4;
                    if (_selectedFocus)
                    {
                        // This RGB colour marks a selected display that also has focus, while
                        // Silver marks a selection without focus.
                        panelRoot.BackColor = Color.FromArgb(255, 204, 153);
                    }
                    else
                    {
                        panelRoot.BackColor = Color.Silver;
                    }
                }
                else
                {
                    panelRoot.DockPadding.All = 4;
                    // Restores the colour captured in the constructor, not the current annotation
                    // colour, which is set on panel1 and the viewers.
                    panelRoot.BackColor = _unselectedBackColor;
                }
                panelRoot.ResumeLayout();
            }
        }
        
        /// <summary>
        /// Disabling keeps the button visible but fades it and shows the No cursor over the
        /// control. EditVisible hides the button instead.
        /// </summary>
        public bool EditEnabled
        {
            get
            {
                return _editEnabled;
            }
            set
            {
                // The button's Enabled state and the field are set together. The cursor changes
                // for the whole control, not only for the button.
                editButton.Enabled = _editEnabled = value;
                if (value)
                {
                    // An alpha level of 0 draws the button image normally, while 140 fades it to
                    // mark it as disabled.
                    editButton.Appearance.AlphaLevel = ALPHA_ENABLED;
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    editButton.Appearance.AlphaLevel = ALPHA_DISABLED;
                    this.Cursor = Cursors.No;
                }

            }
        }

        /// <summary>
        /// This has no backing field and reads the button directly. Because Control.Visible also
        /// reads false while a parent is hidden, the getter can return false even after true was
        /// assigned.
        /// </summary>
        public bool EditVisible
        {
            get
            {
                return editButton.Visible;
            }
            set
            {
                editButton.Visible = value;
            }
        }

        /// <summary>
        /// Only the outer ink viewer follows this mode. The title viewer keeps the mode set in the
        /// designer.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get
            {
                return _displayMode;
            }
            set
            {
                _displayMode = value;
                _inkViewerAnnotation.DisplayMode = _displayMode;
            }
        }

        /// <summary>
        /// Unselect all Gestures and Tools
        /// </summary>
        public void Unselect()
        {
            // Moving focus to the title viewer is the only step this method takes.
            titleInkViewer.Focus();
        }

        /// <summary>
        /// Stores the focus flag and reruns the Selected setter with the unchanged selection state,
        /// so only the highlight colour changes.
        /// </summary>
        public void SetSelectedFocus(bool focus)
        {
            _selectedFocus = focus;
            // Assigning the property to itself reapplies the highlight colour for the new focus
            // state.
            Selected = Selected;
        }
        #endregion
        #region Ink-Methods

        /// <summary>
        /// Returns the title viewer's ink in the byte form GetInk produces.
        /// </summary>
        public byte[] GetTitleInk()
        {
            // An empty rectangle is passed only because GetInk needs one by reference. The region
            // it returns is discarded.
            Rectangle rInk = new Rectangle(0, 0, 0, 0);
            return titleInkViewer.GetInk(ref rInk);
        }

        /// <summary>
        /// The viewer receives r by reference, so the caller gets back whatever region it writes
        /// into it.
        /// </summary>
        public byte[] GetOuterInk(ref System.Drawing.Rectangle r)
        {
            // The rectangle's meaning on input and output is decided by the viewer's GetInk.
            return  _inkViewerAnnotation.GetInk(ref r);
        }

        /// <summary>
        /// Loads the current annotation's title ink into the title viewer together with its
        /// TitleHost value.
        /// </summary>
        private void setTitleInk()
        {
            // A missing title ink leaves the previously shown title ink in place. The outer ink,
            // by contrast, is always passed on, even when its data is null.
            if (_annotation != null && _annotation.TitleInkData != null)
            {
                titleInkViewer.SetInk(_annotation.TitleInkData, _annotation.TitleHost);
            }
        }

        private void setOuterInk()
        {
            if (_annotation != null)
            {
                // OuterHost travels with the ink data to the viewer, as TitleHost does for the
                // title.
                _inkViewerAnnotation.SetInk(_annotation.OuterInkData, _annotation.OuterHost);
            }
        }
        /// <summary>
        /// Shrinks the strokes of an InkPicture so that the ink, plus the borders, fits the
        /// control's pixel size. It compares the ink's bounding box, converted from ink space to
        /// pixels, with the control's width and height.
        /// </summary>
        private void adjustInk(Microsoft.Ink.InkPicture inkPicture)
        {
            // get the boundingbox to calculate the correct ratio
            Rectangle rCurrent = inkPicture.Ink.GetBoundingBox();
            Point p = new Point(rCurrent.Width, rCurrent.Height);
            // The Graphics object is needed only for the ink-space-to-pixel conversion and is
            // disposed at the end of the method.
            Graphics g = inkPicture.CreateGraphics();
            // The bounding box is in ink space, so its width and height go through InkSpaceToPixel
            // as a point to be compared with the control's pixel size.
            inkPicture.Renderer.InkSpaceToPixel(g, ref p);
            // A factor of 1 leaves an axis unchanged when the ink already fits along it.
            float factorX = 1.0f;
            float factorY = 1.0f;
            if (p.X > inkPicture.Width)
            {
                // This only ever shrinks the ink and never enlarges it. The border is added on
                // both sides. For example, with a 200 px wide picture, 300 px of ink and a border
                // of 5, the factor is 200 / (300 + 10) ≈ 0.645.
                factorX = (float)inkPicture.Width / (p.X + 2 * _bestFitBorderX);
            }

            // The height check works the same way as the width check. For example, 120 px of ink
            // in a 100 px tall picture with a border of 5 gives 100 / 130 ≈ 0.77.
            if (p.Y > inkPicture.Height)
            {
                factorY = (float)inkPicture.Height / (p.Y + 2 * _bestFitBorderY);
            }

            // X and Y are scaled independently, so ink that overflows in only one direction
            // changes its aspect ratio.
            inkPicture.Ink.Strokes.Scale(factorX, factorY);
            g.Dispose();
        }
        #endregion 
        #region Annotation-Color

        /// <summary>
        /// Changing the annotation colour paints panel1 and both viewers. It does not touch
        /// panelRoot, whose colour belongs to the selection frame.
        /// </summary>
        public Color AnnotationBackColor
        {
            get
            {
                return _inkViewerAnnotation.BackColor;
            }
            set
            {
                // The ink viewer holds the colour that the getter returns. The panel and title
                // viewer are kept in the same colour.
                panel1.BackColor = value;
                _inkViewerAnnotation.BackColor = value;
                titleInkViewer.BackColor = value;
            }
        }
        #endregion 
        #region Background

        /// <summary>
        /// Reads the section "Annotations", key "BesideAnnotationBackColor", with "NC:WhiteSmoke"
        /// as the default. It passes the string to ColorSerializer and applies the result to the
        /// panel and both viewers.
        /// </summary>
        public void SetPreferenceBackgroundColor()
        {
            try
            {
                // Any failure, such as a missing preference, a non-string value or an unparsable
                // colour, falls back to WhiteSmoke.
                Color colorBeside = pink.data.ColorSerializer.DeserializeColor((string)PreferencesManager.Instance.GetValue(
                    "Annotations",
                    "BesideAnnotationBackColor",
                    "NC:WhiteSmoke"));
                AnnotationBackColor = colorBeside;
                titleInkViewer.BackColor = colorBeside;
            }
            catch
            {
                // The fallback colour matches the one named by the default preference string.
                AnnotationBackColor = Color.WhiteSmoke;
                titleInkViewer.BackColor = Color.WhiteSmoke;
            }

        }
        #endregion 

        /// <summary>
        /// The constructor's InitializeComponent wires this to SizeChanged. The body is empty, so
        /// resizing relies entirely on the docking and anchors set in the designer code.
        /// </summary>
        private void AnnotationDisplay_SizeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the edit button is clicked. While EditEnabled is false the button is disabled,
        /// so the click does not reach this handler.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            // The event is raised only when it has subscribers, and the control passes itself as
            // the argument.
            if (EditInvoked != null)
            {
                EditInvoked(this);
            }
        }
    }
}

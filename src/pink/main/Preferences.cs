/*
 * A modal settings form that copies values from the shared PreferencesManager store into tabbed
 * controls and writes them back. On Load, ReadValues pulls each value with a default for its key,
 * fills the recognizer, sound-theme and catalog lists, and keeps dependent Enabled states in step.
 * OK and Apply both run CheckValues, then WriteValues into the store, then ApplyValues, and
 * finally PreferencesManager.Save. That order matters because ApplyValues reads the stored
 * indexing-filter flag rather than the checkbox, and registers or unregisters the filter assembly
 * only when that flag differs from _pinkIFilterEnabled. While the form is visible, a timer cycles
 * entries of a hidden list into a credits label.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Configuration;
using Microsoft.Ink;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using pink.dialogs;

namespace pink.main
{
    /// <summary>
    /// Modal preferences dialog. It loads values in Load, writes and applies them on OK or Apply,
    /// and persists them through PreferencesManager.Save.
    /// </summary>
    public class Preferences : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing field for Recognizer. Besides the caller, recognizersCbx_SelectedIndexChanged
        /// and WriteValues assign it, so after the dialog closes it holds the last selection even
        /// when the user pressed Cancel.
        /// </summary>
        private Microsoft.Ink.Recognizer _recognizer = null;
        /// <summary>
        /// Assign before showing the dialog. It preselects a matching recognizer and afterwards
        /// holds the user's choice.
        /// </summary>
        public Microsoft.Ink.Recognizer Recognizer { get { return _recognizer; } set { _recognizer = value; } }
        /// <summary>
        /// Backing field for Recognizers. Only ReadValues reads it, during Load, so assigning it
        /// after the form has loaded does not refill the combo.
        /// </summary>
        private Microsoft.Ink.Recognizers _recognizers = null;
        /// <summary>
        /// Source list for the recognizer combo. When it is null or empty, the combo is disabled.
        /// </summary>
        public Microsoft.Ink.Recognizers Recognizers { get { return _recognizers; } set { _recognizers = value; } }
        
        /// <summary>
        /// Filter state as read at load time, then as last applied. It serves as the baseline
        /// ApplyValues compares against.
        /// </summary>
        private bool _pinkIFilterEnabled = false;
        
        private Infragistics.Win.Misc.UltraButton btnApply;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private System.Windows.Forms.Panel panelCI;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelTabs;
        private System.Windows.Forms.PictureBox pbBanner;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tabPageCommon;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageSlideShow;
        private Infragistics.Win.Misc.UltraButton btnStationariesDir;
        /// <summary>
        /// Read-only in the designer, so only btnStationariesDir_Click changes it. WriteValues
        /// stores its text as is under StationaryDirectory.
        /// </summary>
        private System.Windows.Forms.TextBox tbStationariesDir;
        private System.Windows.Forms.Label lblStationariesDir;
        private System.Windows.Forms.Label symbolStationaries;
        private System.Windows.Forms.Label descStationaries;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label headerStationaries;
        /// <summary>
        /// Holds the picture compression rate stored under Common/ImageCompressionRate. The
        /// designer limits it to 1 to 100 with a three-digit mask.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor neImageCompressionRate;
        private System.Windows.Forms.Label lblImageCompressionRate;
        private System.Windows.Forms.Label symbolConfirmation;
        private System.Windows.Forms.Label descConfirmation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAskBeforeDeleteImages;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label headerConfirmation;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAskBeforeDeleteAnnotation;
        private Infragistics.Win.Misc.UltraButton btnBackupDir;
        /// <summary>
        /// Read-only. The backup path changes only through btnBackupDir_Click, and it names the
        /// folder that clearBackupFilesBtn_Click deletes and recreates.
        /// </summary>
        private System.Windows.Forms.TextBox tbBackupDirectory;
        private System.Windows.Forms.Label lblBackupDir;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBackupImageBeforeAnnotating;
        private System.Windows.Forms.Label symbolBackupSave;
        private System.Windows.Forms.Label descBackupSave;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label headerBackupSave;
        private System.Windows.Forms.Label symbolAuthor;
        private System.Windows.Forms.TextBox tbAuthor;
        private System.Windows.Forms.Label DescriptionAuthor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label headerAuthor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutomaticSaveRotatedImages;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Shows the picture delay in whole seconds, from 1 to 999. The store keeps milliseconds,
        /// and ReadValues and WriteValues convert by a factor of 1000.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor neDelayBetweenImages;
        private System.Windows.Forms.Label lblDelayImages;
        private System.Windows.Forms.Label symbolAnnotations;
        private System.Windows.Forms.Label descAnnotations;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label headerAnnotations;
        /// <summary>
        /// Master switch for slide-show notes. Its CheckedChanged handler enables or disables the
        /// three note sub-options below it.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkShowAnnotations;
        private System.Windows.Forms.Label symbolNavigation;
        private System.Windows.Forms.Label descNavigation;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label headerNavigation;
        private System.Windows.Forms.Label lblDelayAnnotations;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor neDelayBetweenAnnotations;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        /// <summary>
        /// fillupCatalogs fills it with Indexing Service catalog names, and WriteValues saves the
        /// selected name as Search/Catalog.
        /// </summary>
        private System.Windows.Forms.ListBox lbxCatalogs;
        private System.Windows.Forms.Label lblSelectCatalog;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label descIndexingService;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label headerIndexingService;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.PictureBox pbQuadaTra;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label lblVisit;
        private System.Windows.Forms.LinkLabel llbWebSite;
        private Infragistics.Win.Misc.UltraButton btnFileAssociations;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblAssemblyVersion;
        /// <summary>
        /// WriteValues copies its state to the store. ApplyValues then compares the stored value,
        /// not this checkbox, with _pinkIFilterEnabled.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor enablePinkIFilterChk;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton clearBackupFilesBtn;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.Misc.UltraButton sentItemsDirectoryBtn;
        /// <summary>
        /// Read-only. sentItemsDirectoryBtn_Click edits it, and clearsentItemsDirectoryBtn_Click
        /// empties the same folder.
        /// </summary>
        private System.Windows.Forms.TextBox sentItemsDirectoryTbx;
        private System.Windows.Forms.Label sentItemsDirectoryLbl;
        private Infragistics.Win.Misc.UltraButton clearsentItemsDirectoryBtn;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor startAnnotationWithinPictureChk;
        /// <summary>
        /// While this is checked, its CheckedChanged handler disables the two start-position
        /// checkboxes.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor autoSenseNewAnnotationActionChk;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker backGroundColorOI;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor startAnnotationBesidePictureChk;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        /// <summary>
        /// Hidden in the designer, yet ReadValues still loads its value and WriteValues still saves
        /// it under BesideAnnotationOpacity.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor opacityOIPanel;
        /// <summary>
        /// Holds the Recognizer objects themselves rather than names. The list shows each item's
        /// ToString text, and the code casts SelectedItem back to Recognizer.
        /// </summary>
        private System.Windows.Forms.ComboBox recognizersCbx;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label13;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor soundOnChk;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// A label used as the image holder for the sound theme preview that
        /// soundThemeCbx_SelectedIndexChanged loads.
        /// </summary>
        private System.Windows.Forms.Label soundThemePicture;
        /// <summary>
        /// Hidden in the designer, but ReadValues and WriteValues still read and write its value
        /// like the visible checkboxes.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPromptToSaveFileOnNavigate;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPromptToSaveFileOnExit;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor showAssistantChk;
        /// <summary>
        /// Two items in designer order, right-handed first. ReadValues and WriteValues map
        /// CheckedIndex 0 to true and 1 to false for Common/RightHander.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet handModeOpt;
        private System.Windows.Forms.ComboBox soundThemeCbx;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Target label for the rotating credit text that _creditsTimer_Tick sets.
        /// </summary>
        private System.Windows.Forms.Label creditText;
        /// <summary>
        /// An invisible list that only serves as the source of credit strings for
        /// _creditsTimer_Tick.
        /// </summary>
        private System.Windows.Forms.ListBox creditsList;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor promptOverWriteNonePinkExifTagDataChk;
        private UltraCheckEditor showPictureAnnotationCheck;
        private UltraCheckEditor showBesideAnnotationChk;
        private UltraCheckEditor hideEmptyBesideAnnotationChk;
        /// <summary>
        /// Slide-show background colour. It is serialised through ColorSerializer, stored as
        /// SlideShow/BkgColor and defaults to Black.
        /// </summary>
        private UltraColorPicker slideShowBkgColor;
        private Label label14;
        /// <summary>
        /// Three fixed items. The stored value is the item text, not its index.
        /// </summary>
        private ComboBox backGroundModeCombo;
        /// <summary>
        /// Drives the credits rotation. It is created with the form, wired and started in the
        /// constructor, and enabled only while the form is visible.
        /// </summary>
        private System.Windows.Forms.Timer _creditsTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Index into creditsList of the entry currently shown.
        /// </summary>
        private int _creditsIndex = 0;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, fills the version and license labels on the About tab and sets up
		/// the credits timer. Preference values are not read here, because that waits for the Load
		/// event.
		/// </summary>
		public Preferences()
		{
            // Must run first, because every control used below is created here, including the
            // labels whose prefixes are appended to.
            InitializeComponent();

            try
            {
                // The label's designer text is a prefix, and the license text is appended to it.
                // Any failure to read the license shows "not available" instead.
                lblSerialNumber.Text += pink.controls.PreferencesManager.GetLicense("PinkXpTpc.lic");
            }
            catch (Exception)
            {
                lblSerialNumber.Text += "not available";
            }

            // Appended to the designer prefix "Version: ".
            lblAssemblyVersion.Text += Application.ProductVersion;

            _creditsTimer.Tick += new EventHandler(_creditsTimer_Tick);
            // A 5000 ms interval plus the one-second blank in the tick handler gives roughly six
            // seconds per credit.
            _creditsTimer.Interval = 5000;
            // Started before the form is shown. A Windows Forms timer delivers ticks through this
            // thread's message loop, so none is handled until such a loop runs.
            _creditsTimer.Start();
            // Keeps the timer's Enabled state matched to visibility, so the Start above is
            // overridden whenever the form is shown or hidden.
            this.VisibleChanged += new EventHandler(Preferences_VisibleChanged);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Preferences));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tabPageSlideShow = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.handModeOpt = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.sentItemsDirectoryBtn = new Infragistics.Win.Misc.UltraButton();
            this.sentItemsDirectoryTbx = new System.Windows.Forms.TextBox();
            this.sentItemsDirectoryLbl = new System.Windows.Forms.Label();
            this.clearsentItemsDirectoryBtn = new Infragistics.Win.Misc.UltraButton();
            this.btnFileAssociations = new Infragistics.Win.Misc.UltraButton();
            this.btnStationariesDir = new Infragistics.Win.Misc.UltraButton();
            this.tbStationariesDir = new System.Windows.Forms.TextBox();
            this.lblStationariesDir = new System.Windows.Forms.Label();
            this.symbolStationaries = new System.Windows.Forms.Label();
            this.descStationaries = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.headerStationaries = new System.Windows.Forms.Label();
            this.neImageCompressionRate = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblImageCompressionRate = new System.Windows.Forms.Label();
            this.symbolConfirmation = new System.Windows.Forms.Label();
            this.descConfirmation = new System.Windows.Forms.Label();
            this.chkAskBeforeDeleteImages = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.headerConfirmation = new System.Windows.Forms.Label();
            this.chkAskBeforeDeleteAnnotation = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnBackupDir = new Infragistics.Win.Misc.UltraButton();
            this.tbBackupDirectory = new System.Windows.Forms.TextBox();
            this.lblBackupDir = new System.Windows.Forms.Label();
            this.chkBackupImageBeforeAnnotating = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.symbolBackupSave = new System.Windows.Forms.Label();
            this.descBackupSave = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.headerBackupSave = new System.Windows.Forms.Label();
            this.symbolAuthor = new System.Windows.Forms.Label();
            this.tbAuthor = new System.Windows.Forms.TextBox();
            this.DescriptionAuthor = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.headerAuthor = new System.Windows.Forms.Label();
            this.chkAutomaticSaveRotatedImages = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.clearBackupFilesBtn = new Infragistics.Win.Misc.UltraButton();
            this.chkPromptToSaveFileOnNavigate = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chkPromptToSaveFileOnExit = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.showAssistantChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.promptOverWriteNonePinkExifTagDataChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.opacityOIPanel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.recognizersCbx = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.backGroundColorOI = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.autoSenseNewAnnotationActionChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.startAnnotationBesidePictureChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.startAnnotationWithinPictureChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label14 = new System.Windows.Forms.Label();
            this.slideShowBkgColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.neDelayBetweenAnnotations = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.hideEmptyBesideAnnotationChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.showBesideAnnotationChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.showPictureAnnotationCheck = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.neDelayBetweenImages = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblDelayImages = new System.Windows.Forms.Label();
            this.symbolAnnotations = new System.Windows.Forms.Label();
            this.descAnnotations = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.headerAnnotations = new System.Windows.Forms.Label();
            this.chkShowAnnotations = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.symbolNavigation = new System.Windows.Forms.Label();
            this.descNavigation = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.headerNavigation = new System.Windows.Forms.Label();
            this.lblDelayAnnotations = new System.Windows.Forms.Label();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.enablePinkIFilterChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lbxCatalogs = new System.Windows.Forms.ListBox();
            this.lblSelectCatalog = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.descIndexingService = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.headerIndexingService = new System.Windows.Forms.Label();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.soundThemeCbx = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.soundOnChk = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.soundThemePicture = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.creditsList = new System.Windows.Forms.ListBox();
            this.creditText = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblAssemblyVersion = new System.Windows.Forms.Label();
            this.pbQuadaTra = new System.Windows.Forms.PictureBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lblVisit = new System.Windows.Forms.Label();
            this.llbWebSite = new System.Windows.Forms.LinkLabel();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnApply = new Infragistics.Win.Misc.UltraButton();
            this.panelCI = new System.Windows.Forms.Panel();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tabPageCommon = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.backGroundModeCombo = new System.Windows.Forms.ComboBox();
            this.tabPageSlideShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handModeOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neImageCompressionRate)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacityOIPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundColorOI)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideShowBkgColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDelayBetweenAnnotations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDelayBetweenImages)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelCI.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelTabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageSlideShow
            // 
            this.tabPageSlideShow.Controls.Add(this.handModeOpt);
            this.tabPageSlideShow.Controls.Add(this.sentItemsDirectoryBtn);
            this.tabPageSlideShow.Controls.Add(this.sentItemsDirectoryTbx);
            this.tabPageSlideShow.Controls.Add(this.sentItemsDirectoryLbl);
            this.tabPageSlideShow.Controls.Add(this.clearsentItemsDirectoryBtn);
            this.tabPageSlideShow.Controls.Add(this.btnFileAssociations);
            this.tabPageSlideShow.Controls.Add(this.btnStationariesDir);
            this.tabPageSlideShow.Controls.Add(this.tbStationariesDir);
            this.tabPageSlideShow.Controls.Add(this.lblStationariesDir);
            this.tabPageSlideShow.Controls.Add(this.symbolStationaries);
            this.tabPageSlideShow.Controls.Add(this.descStationaries);
            this.tabPageSlideShow.Controls.Add(this.panel7);
            this.tabPageSlideShow.Controls.Add(this.headerStationaries);
            this.tabPageSlideShow.Controls.Add(this.neImageCompressionRate);
            this.tabPageSlideShow.Controls.Add(this.lblImageCompressionRate);
            this.tabPageSlideShow.Controls.Add(this.symbolConfirmation);
            this.tabPageSlideShow.Controls.Add(this.descConfirmation);
            this.tabPageSlideShow.Controls.Add(this.chkAskBeforeDeleteImages);
            this.tabPageSlideShow.Controls.Add(this.panel5);
            this.tabPageSlideShow.Controls.Add(this.headerConfirmation);
            this.tabPageSlideShow.Controls.Add(this.chkAskBeforeDeleteAnnotation);
            this.tabPageSlideShow.Controls.Add(this.btnBackupDir);
            this.tabPageSlideShow.Controls.Add(this.tbBackupDirectory);
            this.tabPageSlideShow.Controls.Add(this.lblBackupDir);
            this.tabPageSlideShow.Controls.Add(this.chkBackupImageBeforeAnnotating);
            this.tabPageSlideShow.Controls.Add(this.symbolBackupSave);
            this.tabPageSlideShow.Controls.Add(this.descBackupSave);
            this.tabPageSlideShow.Controls.Add(this.panel2);
            this.tabPageSlideShow.Controls.Add(this.headerBackupSave);
            this.tabPageSlideShow.Controls.Add(this.symbolAuthor);
            this.tabPageSlideShow.Controls.Add(this.tbAuthor);
            this.tabPageSlideShow.Controls.Add(this.DescriptionAuthor);
            this.tabPageSlideShow.Controls.Add(this.panel1);
            this.tabPageSlideShow.Controls.Add(this.headerAuthor);
            this.tabPageSlideShow.Controls.Add(this.chkAutomaticSaveRotatedImages);
            this.tabPageSlideShow.Controls.Add(this.clearBackupFilesBtn);
            this.tabPageSlideShow.Controls.Add(this.chkPromptToSaveFileOnNavigate);
            this.tabPageSlideShow.Controls.Add(this.chkPromptToSaveFileOnExit);
            this.tabPageSlideShow.Controls.Add(this.showAssistantChk);
            this.tabPageSlideShow.Controls.Add(this.promptOverWriteNonePinkExifTagDataChk);
            this.tabPageSlideShow.DockPadding.All = 10;
            this.tabPageSlideShow.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageSlideShow.Name = "tabPageSlideShow";
            this.tabPageSlideShow.Size = new System.Drawing.Size(472, 451);
            //
            // handModeOpt
            // 
            this.handModeOpt.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.handModeOpt.ItemAppearance = appearance1;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "Right-handed";
            valueListItem1.Tag = true;
            valueListItem2.DataValue = "ValueListItem1";
            valueListItem2.DisplayText = "Left-handed";
            valueListItem2.Tag = false;
            this.handModeOpt.Items.Add(valueListItem1);
            this.handModeOpt.Items.Add(valueListItem2);
            this.handModeOpt.ItemSpacingVertical = 2;
            this.handModeOpt.Location = new System.Drawing.Point(360, 40);
            this.handModeOpt.Name = "handModeOpt";
            this.handModeOpt.Size = new System.Drawing.Size(96, 40);
            this.handModeOpt.TabIndex = 39;
            // 
            // sentItemsDirectoryBtn
            // 
            this.sentItemsDirectoryBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sentItemsDirectoryBtn.Location = new System.Drawing.Point(368, 200);
            this.sentItemsDirectoryBtn.Name = "sentItemsDirectoryBtn";
            this.sentItemsDirectoryBtn.Size = new System.Drawing.Size(24, 23);
            this.sentItemsDirectoryBtn.TabIndex = 37;
            this.sentItemsDirectoryBtn.Text = "...";
            this.sentItemsDirectoryBtn.Click += new System.EventHandler(this.sentItemsDirectoryBtn_Click);
            // 
            // sentItemsDirectoryTbx
            // 
            this.sentItemsDirectoryTbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sentItemsDirectoryTbx.Location = new System.Drawing.Point(184, 200);
            this.sentItemsDirectoryTbx.Name = "sentItemsDirectoryTbx";
            this.sentItemsDirectoryTbx.ReadOnly = true;
            this.sentItemsDirectoryTbx.Size = new System.Drawing.Size(176, 20);
            this.sentItemsDirectoryTbx.TabIndex = 36;
            this.sentItemsDirectoryTbx.Text = "";
            // 
            // sentItemsDirectoryLbl
            // 
            this.sentItemsDirectoryLbl.BackColor = System.Drawing.Color.Transparent;
            this.sentItemsDirectoryLbl.Location = new System.Drawing.Point(72, 200);
            this.sentItemsDirectoryLbl.Name = "sentItemsDirectoryLbl";
            this.sentItemsDirectoryLbl.Size = new System.Drawing.Size(120, 23);
            this.sentItemsDirectoryLbl.TabIndex = 35;
            this.sentItemsDirectoryLbl.Text = "Sent items directory:";
            // 
            // clearsentItemsDirectoryBtn
            // 
            this.clearsentItemsDirectoryBtn.Location = new System.Drawing.Point(400, 200);
            this.clearsentItemsDirectoryBtn.Name = "clearsentItemsDirectoryBtn";
            this.clearsentItemsDirectoryBtn.Size = new System.Drawing.Size(64, 23);
            this.clearsentItemsDirectoryBtn.TabIndex = 38;
            this.clearsentItemsDirectoryBtn.Text = "Clear";
            this.clearsentItemsDirectoryBtn.Click += new System.EventHandler(this.clearsentItemsDirectoryBtn_Click);
            // 
            // btnFileAssociations
            //
            this.btnFileAssociations.Location = new System.Drawing.Point(72, 352);
            this.btnFileAssociations.Name = "btnFileAssociations";
            this.btnFileAssociations.Size = new System.Drawing.Size(104, 23);
            this.btnFileAssociations.TabIndex = 33;
            this.btnFileAssociations.Text = "File Associations";
            this.btnFileAssociations.Click += new System.EventHandler(this.btnFileAssociations_Click);
            // 
            // btnStationariesDir
            // 
            this.btnStationariesDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStationariesDir.BackColor = System.Drawing.Color.White;
            this.btnStationariesDir.Location = new System.Drawing.Point(436, 424);
            this.btnStationariesDir.Name = "btnStationariesDir";
            this.btnStationariesDir.Size = new System.Drawing.Size(24, 23);
            this.btnStationariesDir.TabIndex = 32;
            this.btnStationariesDir.Text = "...";
            this.btnStationariesDir.Click += new System.EventHandler(this.btnStationariesDir_Click);
            // 
            // tbStationariesDir
            // 
            this.tbStationariesDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStationariesDir.Location = new System.Drawing.Point(168, 424);
            this.tbStationariesDir.Name = "tbStationariesDir";
            this.tbStationariesDir.ReadOnly = true;
            this.tbStationariesDir.Size = new System.Drawing.Size(262, 20);
            this.tbStationariesDir.TabIndex = 31;
            this.tbStationariesDir.Text = "";
            // 
            // lblStationariesDir
            // 
            this.lblStationariesDir.BackColor = System.Drawing.Color.Transparent;
            this.lblStationariesDir.Location = new System.Drawing.Point(72, 424);
            this.lblStationariesDir.Name = "lblStationariesDir";
            this.lblStationariesDir.TabIndex = 30;
            this.lblStationariesDir.Text = "Stationaries:";
            // 
            // symbolStationaries
            // 
            this.symbolStationaries.BackColor = System.Drawing.Color.White;
            this.symbolStationaries.Image = ((System.Drawing.Image)(resources.GetObject("symbolStationaries.Image")));
            this.symbolStationaries.Location = new System.Drawing.Point(13, 400);
            this.symbolStationaries.Name = "symbolStationaries";
            this.symbolStationaries.Size = new System.Drawing.Size(42, 30);
            this.symbolStationaries.TabIndex = 29;
            // 
            // descStationaries
            // 
            this.descStationaries.BackColor = System.Drawing.Color.Transparent;
            this.descStationaries.Location = new System.Drawing.Point(66, 400);
            this.descStationaries.Name = "descStationaries";
            this.descStationaries.Size = new System.Drawing.Size(378, 18);
            this.descStationaries.TabIndex = 28;
            this.descStationaries.Text = "Set the stationary settings.";
            // 
            // panel7
            //
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel7.Location = new System.Drawing.Point(78, 392);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(382, 1);
            this.panel7.TabIndex = 27;
            // 
            // headerStationaries
            // 
            this.headerStationaries.BackColor = System.Drawing.Color.Transparent;
            this.headerStationaries.Location = new System.Drawing.Point(12, 384);
            this.headerStationaries.Name = "headerStationaries";
            this.headerStationaries.Size = new System.Drawing.Size(79, 23);
            this.headerStationaries.TabIndex = 26;
            this.headerStationaries.Text = "Stationaries";
            // 
            // neImageCompressionRate
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            this.neImageCompressionRate.Appearance = appearance2;
            this.neImageCompressionRate.BackColor = System.Drawing.Color.White;
            this.neImageCompressionRate.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.neImageCompressionRate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.neImageCompressionRate.FlatMode = true;
            this.neImageCompressionRate.Location = new System.Drawing.Point(304, 136);
            this.neImageCompressionRate.MaskInput = "nnn";
            this.neImageCompressionRate.MaxValue = ((object)(100));
            this.neImageCompressionRate.MinValue = ((object)(1));
            this.neImageCompressionRate.Name = "neImageCompressionRate";
            this.neImageCompressionRate.PromptChar = ' ';
            this.neImageCompressionRate.Size = new System.Drawing.Size(64, 19);
            this.neImageCompressionRate.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.neImageCompressionRate.SupportThemes = false;
            this.neImageCompressionRate.TabIndex = 25;
            // 
            // lblImageCompressionRate
            // 
            this.lblImageCompressionRate.BackColor = System.Drawing.Color.Transparent;
            this.lblImageCompressionRate.Location = new System.Drawing.Point(304, 120);
            this.lblImageCompressionRate.Name = "lblImageCompressionRate";
            this.lblImageCompressionRate.Size = new System.Drawing.Size(136, 23);
            this.lblImageCompressionRate.TabIndex = 24;
            this.lblImageCompressionRate.Text = "Picture compression rate:";
            // 
            // symbolConfirmation
            // 
            this.symbolConfirmation.BackColor = System.Drawing.Color.White;
            this.symbolConfirmation.Image = ((System.Drawing.Image)(resources.GetObject("symbolConfirmation.Image")));
            this.symbolConfirmation.Location = new System.Drawing.Point(13, 248);
            this.symbolConfirmation.Name = "symbolConfirmation";
            this.symbolConfirmation.Size = new System.Drawing.Size(42, 30);
            this.symbolConfirmation.TabIndex = 19;
            // 
            // descConfirmation
            // 
            this.descConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.descConfirmation.Location = new System.Drawing.Point(66, 248);
            this.descConfirmation.Name = "descConfirmation";
            this.descConfirmation.Size = new System.Drawing.Size(278, 18);
            this.descConfirmation.TabIndex = 18;
            this.descConfirmation.Text = "Change the confirmation settings.";
            // 
            // chkAskBeforeDeleteImages
            // 
            this.chkAskBeforeDeleteImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAskBeforeDeleteImages.BackColor = System.Drawing.Color.Transparent;
            this.chkAskBeforeDeleteImages.Location = new System.Drawing.Point(72, 296);
            this.chkAskBeforeDeleteImages.Name = "chkAskBeforeDeleteImages";
            this.chkAskBeforeDeleteImages.Size = new System.Drawing.Size(192, 20);
            this.chkAskBeforeDeleteImages.TabIndex = 17;
            this.chkAskBeforeDeleteImages.Text = "Ask before deleting Picture files.";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel5.Location = new System.Drawing.Point(84, 240);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(376, 1);
            this.panel5.TabIndex = 15;
            // 
            // headerConfirmation
            // 
            this.headerConfirmation.BackColor = System.Drawing.Color.Transparent;
            this.headerConfirmation.Location = new System.Drawing.Point(12, 232);
            this.headerConfirmation.Name = "headerConfirmation";
            this.headerConfirmation.Size = new System.Drawing.Size(79, 23);
            this.headerConfirmation.TabIndex = 14;
            this.headerConfirmation.Text = "Confirmation";
            // 
            // chkAskBeforeDeleteAnnotation
            // 
            this.chkAskBeforeDeleteAnnotation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAskBeforeDeleteAnnotation.BackColor = System.Drawing.Color.Transparent;
            this.chkAskBeforeDeleteAnnotation.Location = new System.Drawing.Point(72, 272);
            this.chkAskBeforeDeleteAnnotation.Name = "chkAskBeforeDeleteAnnotation";
            this.chkAskBeforeDeleteAnnotation.Size = new System.Drawing.Size(192, 20);
            this.chkAskBeforeDeleteAnnotation.TabIndex = 16;
            this.chkAskBeforeDeleteAnnotation.Text = "Ask before deleting Notes";
            // 
            // btnBackupDir
            // 
            this.btnBackupDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackupDir.Location = new System.Drawing.Point(368, 176);
            this.btnBackupDir.Name = "btnBackupDir";
            this.btnBackupDir.Size = new System.Drawing.Size(24, 23);
            this.btnBackupDir.TabIndex = 13;
            this.btnBackupDir.Text = "...";
            this.btnBackupDir.Click += new System.EventHandler(this.btnBackupDir_Click);
            // 
            // tbBackupDirectory
            // 
            this.tbBackupDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBackupDirectory.Location = new System.Drawing.Point(184, 176);
            this.tbBackupDirectory.Name = "tbBackupDirectory";
            this.tbBackupDirectory.ReadOnly = true;
            this.tbBackupDirectory.Size = new System.Drawing.Size(176, 20);
            this.tbBackupDirectory.TabIndex = 12;
            this.tbBackupDirectory.Text = "";
            // 
            // lblBackupDir
            // 
            this.lblBackupDir.BackColor = System.Drawing.Color.Transparent;
            this.lblBackupDir.Location = new System.Drawing.Point(72, 176);
            this.lblBackupDir.Name = "lblBackupDir";
            this.lblBackupDir.TabIndex = 11;
            this.lblBackupDir.Text = "Backup directory:";
            // 
            // chkBackupImageBeforeAnnotating
            // 
            this.chkBackupImageBeforeAnnotating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBackupImageBeforeAnnotating.BackColor = System.Drawing.Color.Transparent;
            this.chkBackupImageBeforeAnnotating.Location = new System.Drawing.Point(72, 144);
            this.chkBackupImageBeforeAnnotating.Name = "chkBackupImageBeforeAnnotating";
            this.chkBackupImageBeforeAnnotating.Size = new System.Drawing.Size(216, 20);
            this.chkBackupImageBeforeAnnotating.TabIndex = 9;
            this.chkBackupImageBeforeAnnotating.Text = "Backup Picture before annotating.";
            // 
            // symbolBackupSave
            // 
            this.symbolBackupSave.BackColor = System.Drawing.Color.White;
            this.symbolBackupSave.Image = ((System.Drawing.Image)(resources.GetObject("symbolBackupSave.Image")));
            this.symbolBackupSave.Location = new System.Drawing.Point(13, 96);
            this.symbolBackupSave.Name = "symbolBackupSave";
            this.symbolBackupSave.Size = new System.Drawing.Size(42, 30);
            this.symbolBackupSave.TabIndex = 8;
            // 
            // descBackupSave
            // 
            this.descBackupSave.BackColor = System.Drawing.Color.Transparent;
            this.descBackupSave.Location = new System.Drawing.Point(67, 96);
            this.descBackupSave.Name = "descBackupSave";
            this.descBackupSave.Size = new System.Drawing.Size(378, 18);
            this.descBackupSave.TabIndex = 7;
            this.descBackupSave.Text = "Set the backup and save settings.";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Location = new System.Drawing.Point(90, 84);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(370, 1);
            this.panel2.TabIndex = 6;
            // 
            // headerBackupSave
            // 
            this.headerBackupSave.BackColor = System.Drawing.Color.Transparent;
            this.headerBackupSave.Location = new System.Drawing.Point(11, 78);
            this.headerBackupSave.Name = "headerBackupSave";
            this.headerBackupSave.Size = new System.Drawing.Size(79, 23);
            this.headerBackupSave.TabIndex = 5;
            this.headerBackupSave.Text = "Backup/Save";
            // 
            // symbolAuthor
            // 
            this.symbolAuthor.BackColor = System.Drawing.Color.White;
            this.symbolAuthor.Image = ((System.Drawing.Image)(resources.GetObject("symbolAuthor.Image")));
            this.symbolAuthor.Location = new System.Drawing.Point(13, 32);
            this.symbolAuthor.Name = "symbolAuthor";
            this.symbolAuthor.Size = new System.Drawing.Size(42, 30);
            this.symbolAuthor.TabIndex = 4;
            // 
            // tbAuthor
            // 
            this.tbAuthor.Location = new System.Drawing.Point(72, 48);
            this.tbAuthor.Name = "tbAuthor";
            this.tbAuthor.Size = new System.Drawing.Size(272, 20);
            this.tbAuthor.TabIndex = 3;
            this.tbAuthor.Text = "";
            // 
            // DescriptionAuthor
            // 
            this.DescriptionAuthor.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionAuthor.Location = new System.Drawing.Point(66, 32);
            this.DescriptionAuthor.Name = "DescriptionAuthor";
            this.DescriptionAuthor.Size = new System.Drawing.Size(238, 18);
            this.DescriptionAuthor.TabIndex = 2;
            this.DescriptionAuthor.Text = "Change author settings for Notes.";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Location = new System.Drawing.Point(54, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(406, 1);
            this.panel1.TabIndex = 1;
            // 
            // headerAuthor
            // 
            this.headerAuthor.BackColor = System.Drawing.Color.Transparent;
            this.headerAuthor.Location = new System.Drawing.Point(10, 10);
            this.headerAuthor.Name = "headerAuthor";
            this.headerAuthor.Size = new System.Drawing.Size(50, 23);
            this.headerAuthor.TabIndex = 0;
            this.headerAuthor.Text = "Author";
            // 
            // chkAutomaticSaveRotatedImages
            // 
            this.chkAutomaticSaveRotatedImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAutomaticSaveRotatedImages.BackColor = System.Drawing.Color.Transparent;
            this.chkAutomaticSaveRotatedImages.Location = new System.Drawing.Point(72, 120);
            this.chkAutomaticSaveRotatedImages.Name = "chkAutomaticSaveRotatedImages";
            this.chkAutomaticSaveRotatedImages.Size = new System.Drawing.Size(216, 20);
            this.chkAutomaticSaveRotatedImages.TabIndex = 9;
            this.chkAutomaticSaveRotatedImages.Text = "Automatically save rotated Pictures.";
            // 
            // clearBackupFilesBtn
            // 
            this.clearBackupFilesBtn.Location = new System.Drawing.Point(400, 176);
            this.clearBackupFilesBtn.Name = "clearBackupFilesBtn";
            this.clearBackupFilesBtn.Size = new System.Drawing.Size(64, 23);
            this.clearBackupFilesBtn.TabIndex = 33;
            this.clearBackupFilesBtn.Text = "Clear";
            this.clearBackupFilesBtn.Click += new System.EventHandler(this.clearBackupFilesBtn_Click);
            // 
            // chkPromptToSaveFileOnNavigate
            // 
            this.chkPromptToSaveFileOnNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPromptToSaveFileOnNavigate.BackColor = System.Drawing.Color.Transparent;
            this.chkPromptToSaveFileOnNavigate.Location = new System.Drawing.Point(352, 240);
            this.chkPromptToSaveFileOnNavigate.Name = "chkPromptToSaveFileOnNavigate";
            this.chkPromptToSaveFileOnNavigate.Size = new System.Drawing.Size(112, 20);
            this.chkPromptToSaveFileOnNavigate.TabIndex = 16;
            this.chkPromptToSaveFileOnNavigate.Text = "Prompt to save file on navigate.";
            this.chkPromptToSaveFileOnNavigate.Visible = false;
            // 
            // chkPromptToSaveFileOnExit
            // 
            this.chkPromptToSaveFileOnExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPromptToSaveFileOnExit.BackColor = System.Drawing.Color.Transparent;
            this.chkPromptToSaveFileOnExit.Location = new System.Drawing.Point(272, 272);
            this.chkPromptToSaveFileOnExit.Name = "chkPromptToSaveFileOnExit";
            this.chkPromptToSaveFileOnExit.Size = new System.Drawing.Size(176, 16);
            this.chkPromptToSaveFileOnExit.TabIndex = 16;
            this.chkPromptToSaveFileOnExit.Text = "Prompt to save file on exit.";
            // 
            // showAssistantChk
            // 
            this.showAssistantChk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.showAssistantChk.BackColor = System.Drawing.Color.Transparent;
            this.showAssistantChk.Location = new System.Drawing.Point(272, 296);
            this.showAssistantChk.Name = "showAssistantChk";
            this.showAssistantChk.Size = new System.Drawing.Size(176, 20);
            this.showAssistantChk.TabIndex = 16;
            this.showAssistantChk.Text = "Show assistant.";
            // 
            // promptOverWriteNonePinkExifTagDataChk
            // 
            this.promptOverWriteNonePinkExifTagDataChk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.promptOverWriteNonePinkExifTagDataChk.BackColor = System.Drawing.Color.Transparent;
            this.promptOverWriteNonePinkExifTagDataChk.Location = new System.Drawing.Point(72, 320);
            this.promptOverWriteNonePinkExifTagDataChk.Name = "promptOverWriteNonePinkExifTagDataChk";
            this.promptOverWriteNonePinkExifTagDataChk.Size = new System.Drawing.Size(264, 24);
            this.promptOverWriteNonePinkExifTagDataChk.TabIndex = 16;
            this.promptOverWriteNonePinkExifTagDataChk.Text = "Prompt to overwrite none p\'Ink EXIF Tag data.";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.opacityOIPanel);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl4.Controls.Add(this.recognizersCbx);
            this.ultraTabPageControl4.Controls.Add(this.label7);
            this.ultraTabPageControl4.Controls.Add(this.label8);
            this.ultraTabPageControl4.Controls.Add(this.panel10);
            this.ultraTabPageControl4.Controls.Add(this.label9);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControl4.Controls.Add(this.backGroundColorOI);
            this.ultraTabPageControl4.Controls.Add(this.label4);
            this.ultraTabPageControl4.Controls.Add(this.label5);
            this.ultraTabPageControl4.Controls.Add(this.panel9);
            this.ultraTabPageControl4.Controls.Add(this.label6);
            this.ultraTabPageControl4.Controls.Add(this.autoSenseNewAnnotationActionChk);
            this.ultraTabPageControl4.Controls.Add(this.startAnnotationBesidePictureChk);
            this.ultraTabPageControl4.Controls.Add(this.startAnnotationWithinPictureChk);
            this.ultraTabPageControl4.Controls.Add(this.label1);
            this.ultraTabPageControl4.Controls.Add(this.label2);
            this.ultraTabPageControl4.Controls.Add(this.panel8);
            this.ultraTabPageControl4.Controls.Add(this.label3);
            this.ultraTabPageControl4.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(472, 451);
            // 
            // opacityOIPanel
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.opacityOIPanel.Appearance = appearance3;
            this.opacityOIPanel.BackColor = System.Drawing.Color.White;
            this.opacityOIPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.opacityOIPanel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.opacityOIPanel.FlatMode = true;
            this.opacityOIPanel.Location = new System.Drawing.Point(176, 328);
            this.opacityOIPanel.MaskInput = "nnn";
            this.opacityOIPanel.MaxValue = ((object)(100));
            this.opacityOIPanel.MinValue = ((object)(20));
            this.opacityOIPanel.Name = "opacityOIPanel";
            this.opacityOIPanel.PromptChar = ' ';
            this.opacityOIPanel.Size = new System.Drawing.Size(78, 19);
            this.opacityOIPanel.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.opacityOIPanel.SupportThemes = false;
            this.opacityOIPanel.TabIndex = 26;
            this.opacityOIPanel.Value = 90;
                this.opacityOIPanel.Visible = false;
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(72, 328);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.TabIndex = 24;
            this.ultraLabel4.Text = "Opacity:";
                this.ultraLabel4.Visible = false;
            // 
            // recognizersCbx
            // 
            this.recognizersCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.recognizersCbx.Location = new System.Drawing.Point(136, 256);
            this.recognizersCbx.Name = "recognizersCbx";
            this.recognizersCbx.Size = new System.Drawing.Size(320, 21);
            this.recognizersCbx.TabIndex = 23;
            this.recognizersCbx.SelectedIndexChanged += new System.EventHandler(this.recognizersCbx_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
            this.label7.Location = new System.Drawing.Point(17, 232);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 30);
            this.label7.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(71, 232);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(378, 18);
            this.label8.TabIndex = 21;
            this.label8.Text = "Change the recognizer for Notes.";
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel10.Location = new System.Drawing.Point(113, 224);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(344, 1);
            this.panel10.TabIndex = 20;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(15, 216);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 23);
            this.label9.TabIndex = 19;
            this.label9.Text = "Recognition";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(72, 176);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.TabIndex = 18;
            this.ultraLabel2.Text = "Background Color:";
            // 
            // backGroundColorOI
            // 
            this.backGroundColorOI.AllowEmpty = false;
            this.backGroundColorOI.DefaultColor = System.Drawing.Color.WhiteSmoke;
            this.backGroundColorOI.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.backGroundColorOI.Location = new System.Drawing.Point(176, 176);
            this.backGroundColorOI.Name = "backGroundColorOI";
            this.backGroundColorOI.Size = new System.Drawing.Size(184, 21);
            this.backGroundColorOI.TabIndex = 17;
            this.backGroundColorOI.Text = "WhiteSmoke";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.Location = new System.Drawing.Point(16, 152);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 30);
            this.label4.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(70, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(378, 18);
            this.label5.TabIndex = 15;
            this.label5.Text = "Change the appearance of Beside-Picture Notes.";
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel9.Location = new System.Drawing.Point(112, 144);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(344, 1);
            this.panel9.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(14, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 23);
            this.label6.TabIndex = 13;
            this.label6.Text = "Beside Annotation";
            // 
            // autoSenseNewAnnotationActionChk
            // 
            this.autoSenseNewAnnotationActionChk.Location = new System.Drawing.Point(67, 56);
            this.autoSenseNewAnnotationActionChk.Name = "autoSenseNewAnnotationActionChk";
            this.autoSenseNewAnnotationActionChk.Size = new System.Drawing.Size(376, 20);
            this.autoSenseNewAnnotationActionChk.TabIndex = 12;
            this.autoSenseNewAnnotationActionChk.Text = "Auto detect action on New Note.";
            this.autoSenseNewAnnotationActionChk.CheckedChanged += new System.EventHandler(this.autoSenseNewAnnotationActionChk_CheckedChanged);
            // 
            // startAnnotationBesidePictureChk
            // 
            this.startAnnotationBesidePictureChk.Location = new System.Drawing.Point(96, 104);
            this.startAnnotationBesidePictureChk.Name = "startAnnotationBesidePictureChk";
            this.startAnnotationBesidePictureChk.Size = new System.Drawing.Size(376, 20);
            this.startAnnotationBesidePictureChk.TabIndex = 11;
            this.startAnnotationBesidePictureChk.Text = "Start to annotate beside Picture.";
            // 
            // startAnnotationWithinPictureChk
            // 
            this.startAnnotationWithinPictureChk.Location = new System.Drawing.Point(96, 80);
            this.startAnnotationWithinPictureChk.Name = "startAnnotationWithinPictureChk";
            this.startAnnotationWithinPictureChk.Size = new System.Drawing.Size(376, 20);
            this.startAnnotationWithinPictureChk.TabIndex = 10;
            this.startAnnotationWithinPictureChk.Text = "Start to annotate within Picture.";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(13, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 30);
            this.label1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(67, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(378, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "Change the behavior on New Note action.";
            // 
            // panel8
            // 
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel8.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel8.Location = new System.Drawing.Point(96, 24);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(360, 1);
            this.panel8.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(11, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 23);
            this.label3.TabIndex = 5;
            this.label3.Text = "New Annotation";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point(72, 256);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.TabIndex = 18;
            this.ultraLabel3.Text = "Recognizer:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.backGroundModeCombo);
            this.ultraTabPageControl2.Controls.Add(this.label14);
            this.ultraTabPageControl2.Controls.Add(this.slideShowBkgColor);
            this.ultraTabPageControl2.Controls.Add(this.neDelayBetweenAnnotations);
            this.ultraTabPageControl2.Controls.Add(this.hideEmptyBesideAnnotationChk);
            this.ultraTabPageControl2.Controls.Add(this.showBesideAnnotationChk);
            this.ultraTabPageControl2.Controls.Add(this.showPictureAnnotationCheck);
            this.ultraTabPageControl2.Controls.Add(this.neDelayBetweenImages);
            this.ultraTabPageControl2.Controls.Add(this.lblDelayImages);
            this.ultraTabPageControl2.Controls.Add(this.symbolAnnotations);
            this.ultraTabPageControl2.Controls.Add(this.descAnnotations);
            this.ultraTabPageControl2.Controls.Add(this.panel4);
            this.ultraTabPageControl2.Controls.Add(this.headerAnnotations);
            this.ultraTabPageControl2.Controls.Add(this.chkShowAnnotations);
            this.ultraTabPageControl2.Controls.Add(this.symbolNavigation);
            this.ultraTabPageControl2.Controls.Add(this.descNavigation);
            this.ultraTabPageControl2.Controls.Add(this.panel3);
            this.ultraTabPageControl2.Controls.Add(this.headerNavigation);
            this.ultraTabPageControl2.Controls.Add(this.lblDelayAnnotations);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 20);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(472, 451);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(85, 264);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 23);
            this.label14.TabIndex = 28;
            this.label14.Text = "Background";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slideShowBkgColor
            // 
            this.slideShowBkgColor.AllowEmpty = false;
            this.slideShowBkgColor.DefaultColor = System.Drawing.Color.Black;
            this.slideShowBkgColor.Location = new System.Drawing.Point(112, 328);
            this.slideShowBkgColor.Name = "slideShowBkgColor";
            this.slideShowBkgColor.Nullable = false;
            this.slideShowBkgColor.Size = new System.Drawing.Size(120, 21);
            this.slideShowBkgColor.TabIndex = 27;
            this.slideShowBkgColor.Text = "Black";
            // 
            // neDelayBetweenAnnotations
            // 
            this.neDelayBetweenAnnotations.AlwaysInEditMode = true;
            appearance4.BackColor = System.Drawing.Color.White;
            this.neDelayBetweenAnnotations.Appearance = appearance4;
            this.neDelayBetweenAnnotations.BackColor = System.Drawing.Color.White;
            this.neDelayBetweenAnnotations.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.neDelayBetweenAnnotations.Location = new System.Drawing.Point(248, 128);
            this.neDelayBetweenAnnotations.MaskInput = "nnn";
            this.neDelayBetweenAnnotations.MaxValue = ((object)(999));
            this.neDelayBetweenAnnotations.MinValue = ((object)(1));
            this.neDelayBetweenAnnotations.Name = "neDelayBetweenAnnotations";
            this.neDelayBetweenAnnotations.PromptChar = ' ';
            this.neDelayBetweenAnnotations.Size = new System.Drawing.Size(78, 21);
            this.neDelayBetweenAnnotations.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.neDelayBetweenAnnotations.TabIndex = 23;
            // 
            // hideEmptyBesideAnnotationChk
            // 
            this.hideEmptyBesideAnnotationChk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hideEmptyBesideAnnotationChk.BackColor = System.Drawing.Color.Transparent;
            this.hideEmptyBesideAnnotationChk.Location = new System.Drawing.Point(112, 232);
            this.hideEmptyBesideAnnotationChk.Name = "hideEmptyBesideAnnotationChk";
            this.hideEmptyBesideAnnotationChk.Size = new System.Drawing.Size(304, 20);
            this.hideEmptyBesideAnnotationChk.TabIndex = 26;
            this.hideEmptyBesideAnnotationChk.Text = "Hide empty Notes";
            // 
            // showBesideAnnotationChk
            // 
            this.showBesideAnnotationChk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.showBesideAnnotationChk.BackColor = System.Drawing.Color.Transparent;
            this.showBesideAnnotationChk.Location = new System.Drawing.Point(112, 208);
            this.showBesideAnnotationChk.Name = "showBesideAnnotationChk";
            this.showBesideAnnotationChk.Size = new System.Drawing.Size(304, 20);
            this.showBesideAnnotationChk.TabIndex = 25;
            this.showBesideAnnotationChk.Text = "Beside-Picture Notes";
            // 
            // showPictureAnnotationCheck
            // 
            this.showPictureAnnotationCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.showPictureAnnotationCheck.BackColor = System.Drawing.Color.Transparent;
            this.showPictureAnnotationCheck.Location = new System.Drawing.Point(112, 184);
            this.showPictureAnnotationCheck.Name = "showPictureAnnotationCheck";
            this.showPictureAnnotationCheck.Size = new System.Drawing.Size(304, 20);
            this.showPictureAnnotationCheck.TabIndex = 24;
            this.showPictureAnnotationCheck.Text = "On-Picture Notes";
            // 
            // neDelayBetweenImages
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            this.neDelayBetweenImages.Appearance = appearance5;
            this.neDelayBetweenImages.BackColor = System.Drawing.Color.White;
            this.neDelayBetweenImages.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            this.neDelayBetweenImages.Location = new System.Drawing.Point(248, 48);
            this.neDelayBetweenImages.MaskInput = "nnn";
            this.neDelayBetweenImages.MaxValue = ((object)(999));
            this.neDelayBetweenImages.MinValue = ((object)(1));
            this.neDelayBetweenImages.Name = "neDelayBetweenImages";
            this.neDelayBetweenImages.PromptChar = ' ';
            this.neDelayBetweenImages.Size = new System.Drawing.Size(78, 21);
            this.neDelayBetweenImages.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.neDelayBetweenImages.TabIndex = 23;
            // 
            // lblDelayImages
            // 
            this.lblDelayImages.BackColor = System.Drawing.Color.Transparent;
            this.lblDelayImages.Location = new System.Drawing.Point(88, 48);
            this.lblDelayImages.Name = "lblDelayImages";
            this.lblDelayImages.Size = new System.Drawing.Size(156, 23);
            this.lblDelayImages.TabIndex = 22;
            this.lblDelayImages.Text = "Seconds between Pictures";
            // 
            // symbolAnnotations
            // 
            this.symbolAnnotations.BackColor = System.Drawing.Color.White;
            this.symbolAnnotations.Image = ((System.Drawing.Image)(resources.GetObject("symbolAnnotations.Image")));
            this.symbolAnnotations.Location = new System.Drawing.Point(16, 104);
            this.symbolAnnotations.Name = "symbolAnnotations";
            this.symbolAnnotations.Size = new System.Drawing.Size(42, 30);
            this.symbolAnnotations.TabIndex = 19;
            // 
            // descAnnotations
            // 
            this.descAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.descAnnotations.Location = new System.Drawing.Point(67, 102);
            this.descAnnotations.Name = "descAnnotations";
            this.descAnnotations.Size = new System.Drawing.Size(378, 18);
            this.descAnnotations.TabIndex = 18;
            this.descAnnotations.Text = "Set the annotation display settings.";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel4.Location = new System.Drawing.Point(84, 90);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(376, 1);
            this.panel4.TabIndex = 17;
            // 
            // headerAnnotations
            // 
            this.headerAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.headerAnnotations.Location = new System.Drawing.Point(11, 84);
            this.headerAnnotations.Name = "headerAnnotations";
            this.headerAnnotations.Size = new System.Drawing.Size(79, 23);
            this.headerAnnotations.TabIndex = 16;
            this.headerAnnotations.Text = "Annotations";
            // 
            // chkShowAnnotations
            // 
            this.chkShowAnnotations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.chkShowAnnotations.Location = new System.Drawing.Point(88, 160);
            this.chkShowAnnotations.Name = "chkShowAnnotations";
            this.chkShowAnnotations.Size = new System.Drawing.Size(328, 20);
            this.chkShowAnnotations.TabIndex = 20;
            this.chkShowAnnotations.Text = "Show Notes";
            this.chkShowAnnotations.CheckedChanged += new System.EventHandler(this.chkShowAnnotations_CheckedChanged);
            // 
            // symbolNavigation
            // 
            this.symbolNavigation.BackColor = System.Drawing.SystemColors.Control;
            this.symbolNavigation.Image = ((System.Drawing.Image)(resources.GetObject("symbolNavigation.Image")));
            this.symbolNavigation.Location = new System.Drawing.Point(16, 32);
            this.symbolNavigation.Name = "symbolNavigation";
            this.symbolNavigation.Size = new System.Drawing.Size(40, 30);
            this.symbolNavigation.TabIndex = 13;
            // 
            // descNavigation
            // 
            this.descNavigation.BackColor = System.Drawing.Color.Transparent;
            this.descNavigation.Location = new System.Drawing.Point(67, 30);
            this.descNavigation.Name = "descNavigation";
            this.descNavigation.Size = new System.Drawing.Size(378, 18);
            this.descNavigation.TabIndex = 12;
            this.descNavigation.Text = "Set the navigation settings.";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel3.Location = new System.Drawing.Point(78, 18);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(382, 1);
            this.panel3.TabIndex = 11;
            // 
            // headerNavigation
            // 
            this.headerNavigation.BackColor = System.Drawing.Color.Transparent;
            this.headerNavigation.Location = new System.Drawing.Point(11, 12);
            this.headerNavigation.Name = "headerNavigation";
            this.headerNavigation.Size = new System.Drawing.Size(79, 23);
            this.headerNavigation.TabIndex = 10;
            this.headerNavigation.Text = "Navigation";
            // 
            // lblDelayAnnotations
            // 
            this.lblDelayAnnotations.BackColor = System.Drawing.Color.Transparent;
            this.lblDelayAnnotations.Location = new System.Drawing.Point(88, 128);
            this.lblDelayAnnotations.Name = "lblDelayAnnotations";
            this.lblDelayAnnotations.Size = new System.Drawing.Size(162, 23);
            this.lblDelayAnnotations.TabIndex = 22;
            this.lblDelayAnnotations.Text = "Seconds between Notes:";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Controls.Add(this.enablePinkIFilterChk);
            this.ultraTabPageControl1.Controls.Add(this.lbxCatalogs);
            this.ultraTabPageControl1.Controls.Add(this.lblSelectCatalog);
            this.ultraTabPageControl1.Controls.Add(this.label17);
            this.ultraTabPageControl1.Controls.Add(this.descIndexingService);
            this.ultraTabPageControl1.Controls.Add(this.panel6);
            this.ultraTabPageControl1.Controls.Add(this.headerIndexingService);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(472, 451);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(88, 76);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(336, 28);
            this.ultraLabel1.TabIndex = 21;
            this.ultraLabel1.Text = "(Please note, that this option requires restart of indexing service to take effec" +
                "t.)";
            // 
            // enablePinkIFilterChk
            // 
            this.enablePinkIFilterChk.Location = new System.Drawing.Point(72, 56);
            this.enablePinkIFilterChk.Name = "enablePinkIFilterChk";
            this.enablePinkIFilterChk.Size = new System.Drawing.Size(328, 20);
            this.enablePinkIFilterChk.TabIndex = 20;
            this.enablePinkIFilterChk.Text = "Enable p\'Ink indexing service filter for annotated Pictures";
            // 
            // lbxCatalogs
            // 
            this.lbxCatalogs.Location = new System.Drawing.Point(72, 128);
            this.lbxCatalogs.Name = "lbxCatalogs";
            this.lbxCatalogs.Size = new System.Drawing.Size(328, 82);
            this.lbxCatalogs.TabIndex = 19;
            // 
            // lblSelectCatalog
            // 
            this.lblSelectCatalog.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectCatalog.Location = new System.Drawing.Point(72, 112);
            this.lblSelectCatalog.Name = "lblSelectCatalog";
            this.lblSelectCatalog.Size = new System.Drawing.Size(328, 24);
            this.lblSelectCatalog.TabIndex = 18;
            this.lblSelectCatalog.Text = "Select index catalog to search in:";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.White;
            this.label17.Image = ((System.Drawing.Image)(resources.GetObject("label17.Image")));
            this.label17.Location = new System.Drawing.Point(13, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(42, 30);
            this.label17.TabIndex = 17;
            // 
            // descIndexingService
            // 
            this.descIndexingService.BackColor = System.Drawing.Color.Transparent;
            this.descIndexingService.Location = new System.Drawing.Point(67, 30);
            this.descIndexingService.Name = "descIndexingService";
            this.descIndexingService.Size = new System.Drawing.Size(378, 18);
            this.descIndexingService.TabIndex = 16;
            this.descIndexingService.Text = "Set the indexing service search settings.";
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel6.Location = new System.Drawing.Point(102, 18);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(358, 1);
            this.panel6.TabIndex = 15;
            // 
            // headerIndexingService
            // 
            this.headerIndexingService.BackColor = System.Drawing.Color.Transparent;
            this.headerIndexingService.Location = new System.Drawing.Point(11, 12);
            this.headerIndexingService.Name = "headerIndexingService";
            this.headerIndexingService.Size = new System.Drawing.Size(91, 23);
            this.headerIndexingService.TabIndex = 14;
            this.headerIndexingService.Text = "Indexing Service";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.soundThemeCbx);
            this.ultraTabPageControl5.Controls.Add(this.label10);
            this.ultraTabPageControl5.Controls.Add(this.soundOnChk);
            this.ultraTabPageControl5.Controls.Add(this.soundThemePicture);
            this.ultraTabPageControl5.Controls.Add(this.label12);
            this.ultraTabPageControl5.Controls.Add(this.panel11);
            this.ultraTabPageControl5.Controls.Add(this.label13);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(472, 451);
            // 
            // soundThemeCbx
            // 
            this.soundThemeCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soundThemeCbx.Location = new System.Drawing.Point(160, 80);
            this.soundThemeCbx.Name = "soundThemeCbx";
            this.soundThemeCbx.Size = new System.Drawing.Size(296, 21);
            this.soundThemeCbx.TabIndex = 34;
            this.soundThemeCbx.SelectedIndexChanged += new System.EventHandler(this.soundThemeCbx_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(72, 80);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 23);
            this.label10.TabIndex = 33;
            this.label10.Text = "Sound Theme:";
            // 
            // soundOnChk
            // 
            this.soundOnChk.Location = new System.Drawing.Point(72, 56);
            this.soundOnChk.Name = "soundOnChk";
            this.soundOnChk.TabIndex = 27;
            this.soundOnChk.Text = "Switch sound on.";
            // 
            // soundThemePicture
            // 
            this.soundThemePicture.BackColor = System.Drawing.Color.White;
            this.soundThemePicture.Location = new System.Drawing.Point(17, 32);
            this.soundThemePicture.Name = "soundThemePicture";
            this.soundThemePicture.Size = new System.Drawing.Size(42, 30);
            this.soundThemePicture.TabIndex = 26;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(71, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(378, 18);
            this.label12.TabIndex = 25;
            this.label12.Text = "Change the sound settings and theme.";
            // 
            // panel11
            // 
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel11.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel11.Location = new System.Drawing.Point(113, 24);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(344, 1);
            this.panel11.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(15, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(106, 23);
            this.label13.TabIndex = 23;
            this.label13.Text = "Sound";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.creditsList);
            this.ultraTabPageControl3.Controls.Add(this.creditText);
            this.ultraTabPageControl3.Controls.Add(this.label11);
            this.ultraTabPageControl3.Controls.Add(this.lblSerialNumber);
            this.ultraTabPageControl3.Controls.Add(this.lblAssemblyVersion);
            this.ultraTabPageControl3.Controls.Add(this.pbQuadaTra);
            this.ultraTabPageControl3.Controls.Add(this.panelBottom);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(472, 451);
            // 
            // creditsList
            // 
            this.creditsList.Items.AddRange(new object[] {
                                                             "Alex Example for helping and lend his Tablet PC",
                                                             "Jordan Sample for Testing and Feedback",
                                                             "Casey Placeholder for Design Tasks",
                                                             "Robin Demo for bying our first Tablet PC",
                                                             "Taylor Tester for Testing and Feedback"});
            this.creditsList.Location = new System.Drawing.Point(336, 264);
            this.creditsList.Name = "creditsList";
            this.creditsList.Size = new System.Drawing.Size(120, 56);
            this.creditsList.TabIndex = 7;
            this.creditsList.Visible = false;
            // 
            // creditText
            // 
            this.creditText.BackColor = System.Drawing.Color.White;
            this.creditText.Location = new System.Drawing.Point(64, 392);
            this.creditText.Name = "creditText";
            this.creditText.Size = new System.Drawing.Size(392, 16);
            this.creditText.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(16, 392);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 16);
            this.label11.TabIndex = 6;
            this.label11.Text = "Credits:";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.BackColor = System.Drawing.Color.White;
            this.lblSerialNumber.Location = new System.Drawing.Point(184, 320);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(288, 23);
            this.lblSerialNumber.TabIndex = 4;
            this.lblSerialNumber.Text = "Serial Number: ";
            // 
            // lblAssemblyVersion
            // 
            this.lblAssemblyVersion.BackColor = System.Drawing.Color.White;
            this.lblAssemblyVersion.Location = new System.Drawing.Point(184, 302);
            this.lblAssemblyVersion.Name = "lblAssemblyVersion";
            this.lblAssemblyVersion.Size = new System.Drawing.Size(288, 23);
            this.lblAssemblyVersion.TabIndex = 5;
            this.lblAssemblyVersion.Text = "Version: ";
            // 
            // pbQuadaTra
            // 
            this.pbQuadaTra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbQuadaTra.Image = ((System.Drawing.Image)(resources.GetObject("pbQuadaTra.Image")));
            this.pbQuadaTra.Location = new System.Drawing.Point(0, 0);
            this.pbQuadaTra.Name = "pbQuadaTra";
            this.pbQuadaTra.Size = new System.Drawing.Size(472, 413);
            this.pbQuadaTra.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbQuadaTra.TabIndex = 3;
            this.pbQuadaTra.TabStop = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lblVisit);
            this.panelBottom.Controls.Add(this.llbWebSite);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 413);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(472, 38);
            this.panelBottom.TabIndex = 1;
            // 
            // lblVisit
            // 
            this.lblVisit.Location = new System.Drawing.Point(6, 12);
            this.lblVisit.Name = "lblVisit";
            this.lblVisit.Size = new System.Drawing.Size(132, 23);
            this.lblVisit.TabIndex = 1;
            this.lblVisit.Text = "To visit our website, goto";
            // 
            // llbWebSite
            // 
            this.llbWebSite.Location = new System.Drawing.Point(144, 12);
            this.llbWebSite.Name = "llbWebSite";
            this.llbWebSite.Size = new System.Drawing.Size(306, 23);
            this.llbWebSite.TabIndex = 0;
            this.llbWebSite.TabStop = true;
            this.llbWebSite.Text = "http://www.quadatra.example";
            this.llbWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbWebSite_LinkClicked);
            // 
            // btnOK
            // 
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            this.btnOK.Appearance = appearance6;
            this.btnOK.Location = new System.Drawing.Point(224, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            this.btnCancel.Appearance = appearance7;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            this.btnApply.Appearance = appearance8;
            this.btnApply.Location = new System.Drawing.Point(392, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(78, 24);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panelCI
            // 
            this.panelCI.Controls.Add(this.pbBanner);
            this.panelCI.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCI.Location = new System.Drawing.Point(0, 0);
            this.panelCI.Name = "panelCI";
            this.panelCI.Size = new System.Drawing.Size(60, 534);
            this.panelCI.TabIndex = 2;
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(60, 192);
            this.pbBanner.TabIndex = 2;
            this.pbBanner.TabStop = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnApply);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(60, 492);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(484, 42);
            this.panelButtons.TabIndex = 3;
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.tabControl);
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabs.DockPadding.Bottom = 10;
            this.panelTabs.DockPadding.Right = 10;
            this.panelTabs.DockPadding.Top = 10;
            this.panelTabs.Location = new System.Drawing.Point(60, 0);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Size = new System.Drawing.Size(484, 492);
            this.panelTabs.TabIndex = 4;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageCommon);
            this.tabControl.Controls.Add(this.tabPageSlideShow);
            this.tabControl.Controls.Add(this.ultraTabPageControl2);
            this.tabControl.Controls.Add(this.ultraTabPageControl1);
            this.tabControl.Controls.Add(this.ultraTabPageControl3);
            this.tabControl.Controls.Add(this.ultraTabPageControl4);
            this.tabControl.Controls.Add(this.ultraTabPageControl5);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 10);
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControlsPage = this.tabPageCommon;
            this.tabControl.Size = new System.Drawing.Size(474, 472);
            this.tabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Excel;
            this.tabControl.SupportThemes = false;
            this.tabControl.TabIndex = 6;
            ultraTab1.TabPage = this.tabPageSlideShow;
            ultraTab1.Tag = "Common";
            ultraTab1.Text = "Common";
            ultraTab2.TabPage = this.ultraTabPageControl4;
            ultraTab2.Tag = "Annotations";
            ultraTab2.Text = "Notes";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Tag = "SlideShow";
            ultraTab3.Text = "Slide Show";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Tag = "Search";
            ultraTab4.Text = "Search";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Tag = "Sound";
            ultraTab5.Text = "Sound";
            ultraTab6.TabPage = this.ultraTabPageControl3;
            ultraTab6.Tag = "About";
            ultraTab6.Text = "About";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.tabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabControl_SelectedTabChanged);
            // 
            // tabPageCommon
            // 
            this.tabPageCommon.Location = new System.Drawing.Point(-10000, -10000);
            this.tabPageCommon.Name = "tabPageCommon";
            this.tabPageCommon.Size = new System.Drawing.Size(472, 451);
            // 
            // backGroundModeCombo
            // 
            this.backGroundModeCombo.Items.AddRange(new object[] {
                                                              "Same as Note",
                                                              "Colored Border",
                                                              "Color Background"});
            this.backGroundModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.backGroundModeCombo.Location = new System.Drawing.Point(112, 296);
            this.backGroundModeCombo.Name = "backGroundModeCombo";
            this.backGroundModeCombo.Size = new System.Drawing.Size(121, 21);
            this.backGroundModeCombo.TabIndex = 32;
            this.backGroundModeCombo.SelectedIndexChanged += new System.EventHandler(this.backGroundModeCombo_SelectedIndexChanged);
            // 
            // Preferences
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            this.ClientSize = new System.Drawing.Size(544, 534);
            this.Controls.Add(this.panelTabs);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Preferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "p\'Ink  Preferences";
            this.Load += new System.EventHandler(this.Preferences_Load);
            this.tabPageSlideShow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.handModeOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neImageCompressionRate)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opacityOIPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundColorOI)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.slideShowBkgColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDelayBetweenAnnotations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDelayBetweenImages)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelCI.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelTabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Read values from Preferences.
        /// </summary>
        private void ReadValues()
        {
            // A failed cast or lookup outside an inner try lands in the outer catch, which reports
            // it and skips every later section, leaving those controls at designer values. For
            // example, a stored value of the wrong type under Common stops the Annotation, Slide
            // Show, Sound and Search sections from loading. The recognizer block is the exception,
            // because it has its own catch.
            try
            {
                // The shared store instance. WriteValues writes to the same instance, and the
                // button handlers save it.
                pink.controls.PreferencesManager settings = pink.controls.PreferencesManager.Instance;

                #region Common
                // Defaults to the Windows user name when no author is stored.
                this.tbAuthor.Text = (string)settings.GetValue("Common", "Author", Environment.UserName);
                // Index 0 is the "Right-handed" item and index 1 is "Left-handed". This follows
                // the item order set up in InitializeComponent.
                this.handModeOpt.CheckedIndex = (bool)settings.GetValue("Common", "RightHander", true)?0:1;
                
                // Default of 98. The editor limits the value to 1 to 100.
                this.neImageCompressionRate.Value = (int)settings.GetValue("Common", "ImageCompressionRate", 98);
                this.chkAutomaticSaveRotatedImages.Checked = (bool)settings.GetValue("Common", "SaveRotatedImages", false);
                this.chkBackupImageBeforeAnnotating.Checked = (bool)settings.GetValue("Common", "BackupImageBeforeAnnotating", true);

                // Default resolves under the user's personal folder, for example <Personal>\My
                // Pink\Backup.
                string defaultBackupDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + "My Pink" + System.IO.Path.DirectorySeparatorChar + "Backup";
                // The path is only displayed, and nothing here checks that the folder exists.
                // btnBackupDir_Click creates a missing one.
                this.tbBackupDirectory.Text = (string)settings.GetValue("Common", "BackupDirectory", defaultBackupDir);
                string defaultSentItemsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + "My Pink" + System.IO.Path.DirectorySeparatorChar + "Sent Items";
                // Same scheme as the backup folder, but ending in Sent Items.
                this.sentItemsDirectoryTbx.Text = (string)settings.GetValue("Common", "SentItems", defaultSentItemsDir);
                this.chkAskBeforeDeleteAnnotation.Checked = (bool)settings.GetValue("Common", "AskBeforeDeleteAnnotation", true);
                this.chkAskBeforeDeleteImages.Checked = (bool)settings.GetValue("Common", "AskBeforeDeleteImage", true);
                // Loaded even though this checkbox is hidden, so a stored value is written back
                // unchanged. If none was ever stored, the default true is written on the next
                // save.
                this.chkPromptToSaveFileOnNavigate.Checked = (bool)settings.GetValue("Common", "PromptToSaveFileOnNavigate", true);
                this.chkPromptToSaveFileOnExit.Checked = (bool)settings.GetValue("Common", "PromptToSaveFileOnExit", true);
                this.showAssistantChk.Checked = (bool)settings.GetValue("Common", "ShowAssistant", true);
                this.promptOverWriteNonePinkExifTagDataChk.Checked = (bool)settings.GetValue("Common", "CheckTagUsageBy3rdParty", true);
                
                // Default is a Stationaries folder next to the executable.
                string defaultStationaryDir = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Stationaries";
                this.tbStationariesDir.Text = (string)settings.GetValue("Common", "StationaryDirectory", defaultStationaryDir);
                #endregion

                #region Annotation
                // With neither start option stored, within-picture is on and beside-picture is
                // off.
                this.startAnnotationWithinPictureChk.Checked = (bool)settings.GetValue("Annotations", "StartAnnotationWithinPictureOnNew", true);
                this.startAnnotationBesidePictureChk.Checked = (bool)settings.GetValue("Annotations", "StartAnnotationBesidePictureOnNew", false);
                // A stored true raises CheckedChanged and disables the two start options. A stored
                // false leaves them enabled as in the designer.
                this.autoSenseNewAnnotationActionChk.Checked = (bool)settings.GetValue("Annotations", "AutoSenseNewAnnotationAction", false);

                // Without a stored value the picker falls back to WhiteSmoke. An unparsable stored
                // string lands in the catch and falls back to the same colour.
                if (settings.HasValue("Annotations", "BesideAnnotationBackColor"))
                {
                    try
                    {
                        // HasValue was checked above, so the stored string is expected here rather
                        // than the default.
                        string deserial = (string)settings.GetValue("Annotations", "BesideAnnotationBackColor", "NC:WhiteSmoke");
                        // Any exception thrown while parsing the stored string is handled by the
                        // catch below.
                        Color color = pink.data.ColorSerializer.DeserializeColor(deserial);
                        this.backGroundColorOI.Color = color;
                    }
                    catch
                    {
                        this.backGroundColorOI.Color = Color.WhiteSmoke;
                    }
                }
                else
                {
                    this.backGroundColorOI.Color = Color.WhiteSmoke;
                }
                // Default of 90. The editor, which is hidden, limits the value to 20 to 100.
                this.opacityOIPanel.Value = (int)settings.GetValue("Annotations", "BesideAnnotationOpacity", 90);

                try
                {
                    // A null collection and an empty one both take the else branch.
                    if (_recognizers != null && _recognizers.Count > 0)
                    {
                        // Used only as a fallback selection when the caller's recognizer is not in
                        // the list.
                        Recognizer defaultSystemRecognizer = null;
                        try
                        {
                            // A missing default recognizer throws instead of returning null. The
                            // failure is swallowed so the locale-specific fallback below can run.
                            defaultSystemRecognizer = _recognizers.GetDefaultRecognizer();
                        }
                        catch (Exception){}
                        // Reached when the parameterless call threw or returned null.
                        if (defaultSystemRecognizer == null)
                        {
                            try
                            {
                                // Second attempt, asking for the default recognizer of locale
                                // 1033.
                                defaultSystemRecognizer = _recognizers.GetDefaultRecognizer(1033);
                            }
                            catch (Exception){}
                        }
                        
                        // The caller's recognizer is selected wherever it comes in enumeration
                        // order, the default one only while nothing is selected. Selecting fires
                        // recognizersCbx_SelectedIndexChanged, which sets _recognizer, so the
                        // caller's recognizer is kept aside first.
                        Recognizer callerRecognizer = _recognizer;
                        // Each candidate is added and, if it matches, selected at once. If two
                        // entries share the caller's recognizer name, the later one wins.
                        foreach (Recognizer candidate in _recognizers)
                        {
                            // Only recognizers whose capability flags include FreeInput are
                            // offered. This is a bitmask test, so other flags may be set as well.
                            if ((candidate.Capabilities & RecognizerCapabilities.FreeInput) == RecognizerCapabilities.FreeInput)
                            {
                                // Add all supporting recognizers
                                this.recognizersCbx.Items.Add(candidate);
                                // Matched by Name rather than by reference, so a Recognizer object
                                // obtained elsewhere still matches its enumerated counterpart.
                                if (callerRecognizer != null && callerRecognizer.Name == candidate.Name)
                                {
                                    // Select candidate
                                    this.recognizersCbx.SelectedIndex = this.recognizersCbx.Items.Count - 1;
                                }
                                else if (defaultSystemRecognizer != null && defaultSystemRecognizer.Name == candidate.Name && this.recognizersCbx.SelectedIndex == -1)
                                {
                                    // Select default candidate
                                    this.recognizersCbx.SelectedIndex = this.recognizersCbx.Items.Count - 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No recognizers were handed in, so the combo is disabled. Recognizers has
                        // to be assigned before the form loads for the list to fill.
                        this.recognizersCbx.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    // This inner catch reports the error and then continues with the Slide Show
                    // section instead of aborting the whole read.
                    System.Windows.Forms.MessageBox.Show("Can not read Preferences" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                #endregion

                #region Slide Show
                // Stored in milliseconds, shown in whole seconds. Integer division truncates, so
                // 7000 becomes 7 and 7500 also becomes 7.
                this.neDelayBetweenImages.Value = (int)settings.GetValue("SlideShow", "TimerImage", 7000) / 1000;
                // Same conversion as above: the default 4000 ms shows as 4.
                this.neDelayBetweenAnnotations.Value = (int)settings.GetValue("SlideShow", "TimerAnnotation", 4000) / 1000;
                this.chkShowAnnotations.Checked = (bool)settings.GetValue("SlideShow", "ShowAnnotations", true);
                this.showPictureAnnotationCheck.Checked = (bool)settings.GetValue("SlideShow", "ShowPictureAnnotation", true);
                this.showBesideAnnotationChk.Checked = (bool)settings.GetValue("SlideShow", "ShowBesideAnnotation", true);
                // All three note sub-options default to checked.
                this.hideEmptyBesideAnnotationChk.Checked = (bool)settings.GetValue("SlideShow", "HideEmptyBesideAnnotation", true);
            
                // The mode is stored as display text. It only shows if it matches an item of the
                // drop-down list exactly, so renaming the items orphans stored values.
                this.backGroundModeCombo.Text = (string)settings.GetValue("SlideShow", "BkgMode", "Same as Note");
                
                // Same pattern as the beside-note colour, but the fallback colour is Black.
                if (settings.HasValue("SlideShow", "BkgColor"))
                {
                    try
                    {
                        string deserial = (string)settings.GetValue("SlideShow", "BkgColor", "NC:Black");
                        Color color = pink.data.ColorSerializer.DeserializeColor(deserial);
                        this.slideShowBkgColor.Color = color;
                    }
                    catch
                    {
                        this.slideShowBkgColor.Color = Color.Black;
                    }
                }
                else
                {
                    this.slideShowBkgColor.Color = Color.Black;
                }

                // Called directly because setting Checked to its current value raises no
                // CheckedChanged. Without it, the dependent checkboxes could keep an Enabled state
                // that does not match.
                this.chkShowAnnotations_CheckedChanged(this, new EventArgs());
                #endregion
                #region Sound
                // Sound defaults to on.
                this.soundOnChk.Checked = (bool)settings.GetValue("Sound", "SoundOn", true);

                // The default theme name, matched case-insensitively against the Themes subfolder
                // names below.
                string soundTheme = (string)settings.GetValue("Sound", "SoundTheme", "p\'Ink Default");
                // A missing Themes folder lists no theme, so the Search section below is still
                // read.
                string themesFolder = Application.StartupPath + Path.DirectorySeparatorChar + "Themes";
                // Each subfolder of Themes under the startup folder is one theme.
                // Directory.GetDirectories returns full paths, and the loop reduces them to folder
                // names.
                string[] fullSoundThemes = System.IO.Directory.Exists(themesFolder) ? System.IO.Directory.GetDirectories(themesFolder) : null;
                if (fullSoundThemes != null)
                {
                    foreach (string aSoundTheme in fullSoundThemes)
                    {
                        // Path.GetFileName on a directory path yields its last segment, which is
                        // the theme name shown in the list.
                        this.soundThemeCbx.Items.Add(System.IO.Path.GetFileName(aSoundTheme));
                        // Theme folder names are compared case-insensitively. When several folders
                        // match, the last one is selected.
                        if (this.soundThemeCbx.Items[this.soundThemeCbx.Items.Count - 1].ToString().ToLower() == soundTheme.ToLower())
                        {
                            // Selecting raises soundThemeCbx_SelectedIndexChanged, which loads the
                            // theme's preview image. If no folder matches the stored name, nothing
                            // is selected.
                            this.soundThemeCbx.SelectedIndex = this.soundThemeCbx.Items.Count - 1;
                        }
                    }
                }
                // No theme folders were found, so the combo is disabled.
                if (this.soundThemeCbx.Items.Count == 0)
                {
                    // An empty combo, or one with nothing selected, has empty Text, so WriteValues
                    // then stores an empty SoundTheme.
                    this.soundThemeCbx.Enabled = false;
                }
                #endregion

                #region Search
                // Remembers the state as loaded, and ApplyValues the state it applied, so it can
                // tell whether the user toggled the filter since.
                this._pinkIFilterEnabled = this.enablePinkIFilterChk.Checked = (bool)settings.GetValue("Search", "EnablePinkIFilter", false);
                // "System" is preselected when no catalog was stored, provided that catalog
                // exists.
                fillupCatalogs((string)settings.GetValue("Search", "Catalog", "System"));
                #endregion
            }
            catch (Exception ex)
            {
                // Reports the failure. The dialog stays usable with whatever loaded before the
                // exception.
                System.Windows.Forms.MessageBox.Show("Can not read Preferences" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
        }
        /// <summary>
        /// Check values from Control.
        /// </summary>
        private bool CheckValues()
        {
            // Only the author name is validated here. OK and Apply both call this before anything
            // is written.
            try
            {
                // Whitespace-only author names count as empty and are rejected.
                if (this.tbAuthor.Text.Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Author Name can not be empty. Please fill in a reasonable author Name.", FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // Returning false stops both OK and Apply before any value is stored.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Can not read Preferences" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // An exception counts as failed validation, so Apply writes nothing.
            return false;
        }
        /// <summary>
        /// Write values from Control.
        /// </summary>
        private bool WriteValues()
        {
            // Save preferences in Preferences
            try
            {
                // This method only calls SetValue. The callers persist the values afterwards with
                // PreferencesManager.Instance.Save.
                pink.controls.PreferencesManager settings = pink.controls.PreferencesManager.Instance;

                #region Common
                // Stored as typed. CheckValues trimmed the text only for its emptiness test, so
                // leading and trailing spaces are kept.
                settings.SetValue("Common", "Author", this.tbAuthor.Text);
                // Inverse of the mapping in ReadValues: index 0 is stored as true (right-handed).
                settings.SetValue("Common", "RightHander", this.handModeOpt.CheckedIndex==0?true:false);
                
                // The editor's Value object is passed as is, and ReadValues later reads this key
                // back with an (int) cast.
                settings.SetValue("Common", "ImageCompressionRate", this.neImageCompressionRate.Value);
                settings.SetValue("Common", "SaveRotatedImages", this.chkAutomaticSaveRotatedImages.Checked);
                settings.SetValue("Common", "BackupImageBeforeAnnotating", this.chkBackupImageBeforeAnnotating.Checked);

                // The paths are stored exactly as shown, and no existence check is made on save.
                settings.SetValue("Common", "BackupDirectory", this.tbBackupDirectory.Text);
                settings.SetValue("Common", "SentItems", this.sentItemsDirectoryTbx.Text);
                settings.SetValue("Common", "AskBeforeDeleteAnnotation", this.chkAskBeforeDeleteAnnotation.Checked);
                settings.SetValue("Common", "AskBeforeDeleteImage", this.chkAskBeforeDeleteImages.Checked);
                settings.SetValue("Common", "PromptToSaveFileOnNavigate", this.chkPromptToSaveFileOnNavigate.Checked);
                settings.SetValue("Common", "PromptToSaveFileOnExit", this.chkPromptToSaveFileOnExit.Checked);
                settings.SetValue("Common", "ShowAssistant", this.showAssistantChk.Checked);
                settings.SetValue("Common", "CheckTagUsageBy3rdParty", this.promptOverWriteNonePinkExifTagDataChk.Checked);
                settings.SetValue("Common", "StationaryDirectory", this.tbStationariesDir.Text);
                #endregion
                #region Annotations
                // The start options are saved even while auto-detect has them disabled.
                settings.SetValue("Annotations", "StartAnnotationWithinPictureOnNew", this.startAnnotationWithinPictureChk.Checked);
                settings.SetValue("Annotations", "StartAnnotationBesidePictureOnNew", this.startAnnotationBesidePictureChk.Checked);
                settings.SetValue("Annotations", "AutoSenseNewAnnotationAction", this.autoSenseNewAnnotationActionChk.Checked);
                // Serialized to a string so that ColorSerializer.DeserializeColor in ReadValues
                // can restore it.
                string serial = pink.data.ColorSerializer.SerializeColor(this.backGroundColorOI.Color);
                settings.SetValue("Annotations", "BesideAnnotationBackColor", serial);
                // Saved from the hidden editor, so the value loaded in ReadValues, or its default
                // of 90, is written back.
                settings.SetValue("Annotations", "BesideAnnotationOpacity", this.opacityOIPanel.Value);
                
                // When nothing is selected, the previously stored recognizer name is left
                // untouched.
                if (this.recognizersCbx.Items.Count > 0 && this.recognizersCbx.SelectedItem != null)
                {
                    // Only the recognizer's name is stored. ReadValues does not read this key: the
                    // caller's Recognizer property drives the preselection instead.
                    settings.SetValue("Annotations", "Recognizer", ((Recognizer)this.recognizersCbx.SelectedItem).Name);
                    // Also updates the Recognizer property, so the caller can read the chosen
                    // recognizer after the dialog closes.
                    _recognizer = (Recognizer)this.recognizersCbx.SelectedItem;
                }
                #endregion
                #region Slide Show
                // Converts seconds back to milliseconds, so 7 becomes 7000. The editor range of 1
                // to 999 gives stored values from 1000 to 999000.
                settings.SetValue("SlideShow", "TimerImage", ((int)this.neDelayBetweenImages.Value) * 1000);
                // Same seconds-to-milliseconds conversion for the note delay: 4 becomes 4000.
                settings.SetValue("SlideShow", "TimerAnnotation", ((int)this.neDelayBetweenAnnotations.Value) * 1000);
                settings.SetValue("SlideShow", "ShowAnnotations", this.chkShowAnnotations.Checked);
                settings.SetValue("SlideShow", "ShowPictureAnnotation", this.showPictureAnnotationCheck.Checked);
                settings.SetValue("SlideShow", "ShowBesideAnnotation", this.showBesideAnnotationChk.Checked);
                settings.SetValue("SlideShow", "HideEmptyBesideAnnotation", this.hideEmptyBesideAnnotationChk.Checked);

                // Stored as the visible item text, which ReadValues matches back by text.
                settings.SetValue("SlideShow", "BkgMode", this.backGroundModeCombo.Text);
                // The serial variable is reused for the slide-show colour.
                serial = pink.data.ColorSerializer.SerializeColor(this.slideShowBkgColor.Color);
                settings.SetValue("SlideShow", "BkgColor", serial);
                #endregion
                #region Sound
                settings.SetValue("Sound", "SoundOn", this.soundOnChk.Checked);
                // Empty when no theme is selected, and stored as such.
                settings.SetValue("Sound", "SoundTheme", this.soundThemeCbx.Text);
                #endregion
                #region Search
                // ApplyValues compares this stored value with _pinkIFilterEnabled.
                settings.SetValue("Search", "EnablePinkIFilter", this.enablePinkIFilterChk.Checked);
                // Falls back to "System" when no catalog is selected, including when the catalog
                // list was disabled because enumeration failed.
                settings.SetValue("Search", "Catalog", this.lbxCatalogs.SelectedItem != null ? this.lbxCatalogs.SelectedItem.ToString() : "System");
                #endregion
                // True tells the callers that the store now holds the dialog's values.
                return true;
            }
            catch (Exception ex)
            {
                // Keys set before the exception are not rolled back here.
                System.Windows.Forms.MessageBox.Show("Can not save Preferences" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Reached only after an exception: the callers then apply and save nothing.
            return false;
        }
        /// <summary>
        /// Apply values from Control.
        /// </summary>
        private bool ApplyValues()
        {
            // Its only effect is COM registration or unregistration of the indexing filter
            // assembly. Other settings are not touched.
            try
            {
                // Toggle IFilter based intexing service registrations for annotated Pictures
                pink.controls.PreferencesManager settings = pink.controls.PreferencesManager.Instance;

                // Registration runs only when the filter setting differs from the value captured
                // at load or at the last apply. WriteValues must already have stored the checkbox
                // state for this comparison to see a change.
                if (this._pinkIFilterEnabled != (bool)settings.GetValue("Search", "EnablePinkIFilter"))
                {
                    string iFilterAssembly = null;
                    #region read assembly
                    try
                    {
                        // Reads the filter assembly name from the application configuration. A
                        // missing key throws, which leaves the name null.
                        AppSettingsReader reader = new AppSettingsReader();
                        iFilterAssembly = (string)reader.GetValue("PInk.IFilter Assembly", typeof(string));
                    }
                    catch (Exception){}
                    if (iFilterAssembly == null)
                    {
                        // Fully qualified assembly name used when the configuration gives none.
                        // Assembly.Load needs the full identity to find a strong-named assembly.
                        iFilterAssembly = "PInk.IFilter, Version=1.2.0.0, Culture=neutral, PublicKeyToken=5c0f6e816b7f7691, Custom=null";
                    }
                    #endregion

                    // RegistrationServices writes or removes the COM registration entries for the
                    // assembly. If that fails, the catch below reports it.
                    RegistrationServices registrator = new RegistrationServices();
                    // The stored value, which WriteValues has already written, decides whether to
                    // register or unregister.
                    if ((bool)settings.GetValue("Search", "EnablePinkIFilter"))
                    {
                        // Registers the filter assembly's COM-visible types. UnregisterAssembly
                        // below removes the same registration when the filter is turned off.
                        registrator.RegisterAssembly(Assembly.Load(iFilterAssembly), AssemblyRegistrationFlags.None);
                    }
                    else
                    {
                        // Assembly.Load throws if the assembly cannot be found, which also lands
                        // in the catch.
                        registrator.UnregisterAssembly(Assembly.Load(iFilterAssembly));
                    }
                    // Skipped when registration throws, so the baseline keeps its old value and
                    // the next Apply tries again.
                    this._pinkIFilterEnabled = (bool)settings.GetValue("Search", "EnablePinkIFilter");
                }
                // Also returns true when the flag did not change and no registration ran.
                return true;
            }
            catch (Exception ex)
            {
                // btnOK_Click and btnApply_Click ignore this result, so the store is still saved
                // after a failed registration.
                System.Windows.Forms.MessageBox.Show("Can not apply Preferences" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Reached only after an exception, which has already been reported to the user.
            return false;
        }
#region Index service
        /// <summary>
        /// Fills lbxCatalogs with Indexing Service catalog names through its COM admin object and
        /// selects the one equal to selectedCatalog. The list is not cleared first, so it expects
        /// to start empty, as it does on the single call from ReadValues.
        /// </summary>
        private void fillupCatalogs(string selectedCatalog)
        {
            try
            {
                // Walks the Indexing Service catalogs with the FindFirstCatalog/FindNextCatalog
                // cursor. The name comparison is exact and case-sensitive.
                CIODMLib.AdminIndexServerClass indexServerAdmin = new CIODMLib.AdminIndexServerClass();
                // False means no catalog exists. The list then stays empty and enabled, and
                // WriteValues stores System.
                if (indexServerAdmin.FindFirstCatalog())
                {
                    do
                    {
                        // Reads the catalog at the current cursor position, which FindFirstCatalog
                        // or FindNextCatalog has just advanced.
                        CIODMLib.CatAdm catalog = (CIODMLib.CatAdm)indexServerAdmin.GetCatalog();
                        this.lbxCatalogs.Items.Add(catalog.CatalogName);
                        if (selectedCatalog == catalog.CatalogName)
                        {
                            lbxCatalogs.SelectedIndex = this.lbxCatalogs.Items.Count - 1;
                        }

                    } while (indexServerAdmin.FindNextCatalog());
                }
            }
            catch
            {
                // Any failure, such as the admin object being unavailable, disables the list.
                // Catalogs already added stay visible.
                lbxCatalogs.Enabled = false;
            }
        }
#endregion
        #region EVENTS
        /// <summary>
        /// Runs when the form first loads, after the caller has had the chance to set Recognizer
        /// and Recognizers.
        /// </summary>
        private void Preferences_Load(object sender, System.EventArgs e)
		{
            ReadValues();
        }
        /// <summary>
        /// WriteValues must run before ApplyValues, because ApplyValues reads the stored Search
        /// setting rather than the checkbox. Save then persists both.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // As Apply does, OK validates first and keeps the dialog open while validation or
            // writing fails.
            if (!CheckValues() || !WriteValues())
            {
                // The dialog stays open. A failed check or write has already shown its own
                // message.
                return;
            }
            ApplyValues();
            
            // Persists the whole store, including any values an earlier Apply already wrote.
            pink.controls.PreferencesManager.Instance.Save();

            // DialogResult is set before Close so the caller's ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Cancel does not undo earlier Apply clicks, whose values were already saved. The
        /// Recognizer property may also hold a combo selection, because selecting updates it at
        /// once.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Unlike OK, Apply leaves the dialog open and DialogResult unchanged.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // Apply validates first and keeps the dialog open. Nothing is written while validation
            // fails, and nothing applied or saved while writing fails.
            if (CheckValues() && WriteValues())
            {
                ApplyValues();
                pink.controls.PreferencesManager.Instance.Save();
            }
        }
        /// <summary>
        /// Lets the user pick the stationaries folder. Cancelling the browser keeps the current
        /// path.
        /// </summary>
        private void btnStationariesDir_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog browserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // Only an existing folder is preselected. Otherwise the browser opens at its own
            // default.
            if (Directory.Exists(this.tbStationariesDir.Text))
            {
                browserDialog.SelectedPath = this.tbStationariesDir.Text;
            }
            if (browserDialog.ShowDialog() == DialogResult.OK)
            {
                this.tbStationariesDir.Text = browserDialog.SelectedPath;
            }
        }
        /// <summary>
        /// Opens the file association dialog modally. Its outcome does not change any value on this
        /// form.
        /// </summary>
        private void btnFileAssociations_Click(object sender, System.EventArgs e)
        {
            FileTypeAssociationDialog dlg = new FileTypeAssociationDialog();
            dlg.ShowDialog();
        }
        private void llbWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string website = "Mind&Machines Website";
            try
            {
                // The target is the link label's own text, so changing that Text changes the page
                // opened.
                website = ((LinkLabel)sender).Text;
                // Opens the link label's text with IExplore.exe by name. Failures, such as the
                // executable not being found, are shown to the user.
                System.Diagnostics.Process.Start("IExplore.exe", website);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Can not open Website" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Unlike the stationaries browser, this one creates a missing folder first and always
        /// presets the browser path.
        /// </summary>
        private void btnBackupDir_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Creates the folder first so the browser can preselect it. Creation failures are
                // ignored, and the browser still opens.
                if (!Directory.Exists(this.tbBackupDirectory.Text))
                {
                    Directory.CreateDirectory(this.tbBackupDirectory.Text);
                }
            }
            catch(Exception)
            {
            }

            System.Windows.Forms.FolderBrowserDialog browserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // Set even when creation failed, in which case the browser opens at a path that may
            // not exist.
            browserDialog.SelectedPath = this.tbBackupDirectory.Text;
            if (browserDialog.ShowDialog() == DialogResult.OK)
            {
                this.tbBackupDirectory.Text = browserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The confirmation shows the exact folder path that will be removed.
        /// </summary>
        private void clearBackupFilesBtn_Click(object sender, System.EventArgs e)
        {
            string warning = "Do you really want to remove all Picture files permanently from Backup Folder?" + Environment.NewLine + Environment.NewLine + this.tbBackupDirectory.Text;
            // Only an explicit Yes deletes. No does nothing.
            if (System.Windows.Forms.MessageBox.Show(warning, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Removes the whole folder recursively, not only picture files, and then
                    // recreates it empty.
                    Directory.Delete(this.tbBackupDirectory.Text, true);
                    // Recreated so the configured path still points at an existing folder.
                    Directory.CreateDirectory(this.tbBackupDirectory.Text);
                }
                catch (Exception ex)
                {
                    // A failure can leave the folder partly deleted or missing. The path in the
                    // text box stays unchanged.
                    System.Windows.Forms.MessageBox.Show("Can not clear Files from Backup Folder" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void sentItemsDirectoryBtn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same create-before-browse step as for the backup folder.
                if (!Directory.Exists(this.sentItemsDirectoryTbx.Text))
                {
                    Directory.CreateDirectory(this.sentItemsDirectoryTbx.Text);
                }
            }
            catch(Exception)
            {
            }

            System.Windows.Forms.FolderBrowserDialog browserDialog = new System.Windows.Forms.FolderBrowserDialog();
            browserDialog.SelectedPath = this.sentItemsDirectoryTbx.Text;
            if (browserDialog.ShowDialog() == DialogResult.OK)
            {
                this.sentItemsDirectoryTbx.Text = browserDialog.SelectedPath;
            }
        }

        private void clearsentItemsDirectoryBtn_Click(object sender, System.EventArgs e)
        {
            string warning = "Do you really want to remove all Picture files permanently from Sent Items Folder?" + Environment.NewLine + Environment.NewLine + this.sentItemsDirectoryTbx.Text;
            if (System.Windows.Forms.MessageBox.Show(warning, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Same recursive delete and recreate as for the backup folder.
                    Directory.Delete(this.sentItemsDirectoryTbx.Text, true);
                    Directory.CreateDirectory(this.sentItemsDirectoryTbx.Text);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Can not clear Files from Sent Items Folder" + Environment.NewLine + Environment.NewLine + ex.Message, FormMain.TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        private void autoSenseNewAnnotationActionChk_CheckedChanged(object sender, System.EventArgs e)
        {
            // Auto-detect overrides the explicit start choices, so those are disabled while it is
            // checked. Their values are still saved.
            this.startAnnotationWithinPictureChk.Enabled = !this.autoSenseNewAnnotationActionChk.Checked;
            this.startAnnotationBesidePictureChk.Enabled = !this.autoSenseNewAnnotationActionChk.Checked;
        }

        /// <summary>
        /// Fires both on user selection and on the selections ReadValues makes, so _recognizer
        /// follows the combo from load onward.
        /// </summary>
        private void recognizersCbx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and _recognizer then keeps the
            // last chosen recognizer.
            if (this.recognizersCbx.SelectedItem != null)
            {
                _recognizer = (Recognizer)this.recognizersCbx.SelectedItem;
            }
        }

        /// <summary>
        /// Fires during ReadValues when the stored theme is found, and whenever the user picks
        /// another theme.
        /// </summary>
        private void soundThemeCbx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Guards against SelectedIndex being -1 while the list has no selection.
            if (0 <= this.soundThemeCbx.SelectedIndex && this.soundThemeCbx.SelectedIndex < this.soundThemeCbx.Items.Count)
            {
                // Kept so that the image it replaces can be disposed once the new one is in place.
                Image previous = this.soundThemePicture.Image;
                try
                {
                    // Expects the preview at Themes\<theme>\Sounds\SoundTheme.gif under the
                    // startup folder. If it fails, the image compiled into the form's resources is
                    // used.
                    this.soundThemePicture.Image = Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "Themes" + Path.DirectorySeparatorChar + this.soundThemeCbx.SelectedItem.ToString() + Path.DirectorySeparatorChar + "Sounds" + Path.DirectorySeparatorChar + "SoundTheme.gif");
                }
                catch (Exception)
                {
                    try
                    {
                        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Preferences));
                        // If the name is not among the form's resources, GetObject returns null
                        // and the preview becomes empty. Other failures are ignored and leave the
                        // old image in place.
                        this.soundThemePicture.Image = ((System.Drawing.Image)(resources.GetObject("soundThemePicture.Image")));
                    }
                    catch
                    {
                    }
                }
                // The picture replaced is released, and with it the file it was read from.
                if (previous != null && previous != this.soundThemePicture.Image)
                {
                    // When both loads failed, the label still shows the previous image, so it is
                    // not disposed.
                    previous.Dispose();
                }
            }
        }
        private void tabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
        }
        private void Preferences_VisibleChanged(object sender, EventArgs e)
        {
            // The credits turn while the dialog shows: closing it stops the timer, which would
            // otherwise keep ticking and keep the dialog alive, and showing it again starts it.
            _creditsTimer.Enabled = this.Visible;
        }
        private void _creditsTimer_Tick(object sender, EventArgs e)
        {
            // Stops the timer during the handler so no tick queues up behind the one-second Sleep.
            _creditsTimer.Stop();

            // Hidden first, so the one-second pause shows a blank between credits.
            this.creditText.Visible = false;
            // Refresh forces a repaint now, because Sleep blocks the UI thread and the message
            // loop cannot paint meanwhile.
            this.creditText.Refresh();
            System.Threading.Thread.Sleep(1000);
            // The index wraps around. With five entries, index 4 is followed by 0. The first tick
            // shows entry 1 because the increment comes first.
            if (_creditsIndex + 1 < this.creditsList.Items.Count)
            {
                _creditsIndex++;
            }
            else
            {
                _creditsIndex = 0;
            }
            // The credits list must not be empty, since Items[0] would throw.
            this.creditText.Text = this.creditsList.Items[_creditsIndex].ToString();
            this.creditText.Visible = true;
            this.creditText.Refresh();

            // The 5000 ms interval counts from this restart, so the one-second pause comes on top
            // of it rather than out of it.
            _creditsTimer.Start();
        }

        /// <summary>
        /// Also called directly from ReadValues with this form as sender. The sender is not used.
        /// </summary>
        private void chkShowAnnotations_CheckedChanged(object sender, EventArgs e)
        {
            // Sub-options only matter while notes are shown. They stay stored but are disabled
            // otherwise.
            this.showPictureAnnotationCheck.Enabled = this.chkShowAnnotations.Checked;
            this.showBesideAnnotationChk.Enabled = this.chkShowAnnotations.Checked;
            this.hideEmptyBesideAnnotationChk.Enabled = this.chkShowAnnotations.Checked;
        }

        private void backGroundModeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}

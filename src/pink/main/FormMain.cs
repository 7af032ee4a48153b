/*
 * Runs the main window of a JPEG picture viewer that lets the user draw ink annotations on a
 * picture or beside it and stores them inside the image file. Opening a file, through the dialog,
 * drag and drop or the command line, goes through the Image setter. The setter lists the folder's
 * .jpg/.jpeg files into _images, and loadImage and displayInkAnnotations fill the viewer,
 * _annotations and the current annotation host, whose controls share the index _annotationIndex.
 * Editing is tracked by _workingMode and _formOuterInkInput: newAnnotation and editAnnotation
 * enter ink mode, and commitAnnotation, cancelAnnotation or the beside-picture dialog's events
 * leave it. Each change sets _mustSaveImage, and saveChangedImage runs before moving to another
 * picture, opening, exporting, printing and closing. Button states are kept in step by the
 * enable/disable helpers, and settings pass through PreferencesManager, which is written to disk
 * when the window closes.
 */
namespace pink.main
{
	using System;
	using System.IO;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Reflection;
	using System.Diagnostics;
	using Microsoft.Ink;
	using Infragistics.Win.UltraWinTabControl;
	using pink.xui;
	using pink.ink;
	using pink.data;
	using pink.controls;
	using pink.dialogs;
	using Xheo.Licensing;

	/// <summary>
	/// Main window of the picture annotation viewer.
	/// </summary>
	[LicenseProvider(typeof(ExtendedLicenseProvider))]
	public class FormMain : Form
	{
		#region Enumerations
		/// <summary>
		/// Callers in this class always pass InnerInk; newAnnotation picks where ink input opens
		/// from preferences, not from this value.
		/// </summary>
		enum AnnotationEditStartMode
		{
			InnerInk,
			OuterInk
		}

		/// <summary>
		/// Reload, next/previous, export, mail, postcard, slide show, print and delete act only in
		/// Navigate. Create marks an annotation just added by newAnnotation, which a cancel removes
		/// again. Edit marks changing an existing annotation, or any time the beside-picture dialog
		/// is open.
		/// </summary>
		enum WorkingMode
		{
			Create,
			Edit,
			Navigate
		}

		/// <summary>
		/// Chooses which annotation host is current, which pane buttons are shown (left/right or
		/// top/bottom) and which stored window rectangle is read and written. The constructor sets
		/// Landscape.
		/// </summary>
		enum Orientation
		{
			Landscape,
			Portrait
		}

		enum PaneState
		{
			Open,
			Close	
		}

		/// <summary>
		/// Right puts the search board on the left and the annotations board on the right, as
		/// InitializeComponent lays them out; Left swaps the two boards' contents through
		/// switchHandMode.
		/// </summary>
		enum HandMode
		{
			Left,
			Right
		}

		/// <summary>
		/// Records whether the picture or the annotation list was clicked last. With the
		/// AutoSenseNewAnnotationAction preference on, new and edit open ink in the picture for
		/// Viewer and the beside-picture dialog for Host.
		/// </summary>
		enum AutoSenseClient
		{
			Viewer,
			Host
		}
		#endregion Enumerations


		#region Constants

		/// <summary>
		/// Window caption when no picture is shown, and caption of the message boxes raised here.
		/// </summary>
		internal static string TITLE = "Mind&Machines p'Ink";
		#endregion Constants

		#region Member Variables

		/// <summary>
		/// Compared in lower case with Path.GetExtension, so ".JPG" and ".Jpeg" match too; used by
		/// the folder scan and by the drag-and-drop handlers.
		/// </summary>
		private string[] EXTENSIONS = new string[]{ ".jpg", ".jpeg" };

		private Viewer _viewer = new Viewer();
		/// <summary>
		/// Paths of the folder's JPEG files in the order Directory.GetFiles returns them;
		/// _imageIndex is the shown picture's position in it, -1 before any picture has been
		/// chosen.
		/// </summary>
		internal ArrayList _images = new ArrayList();
		internal int _imageIndex = -1;

		/// <summary>
		/// Replaced on each picture load by displayInkAnnotations. _annotationIndex indexes both
		/// this collection and the controls of _currentAnnotationHost, which are added in the same
		/// order; -1 means no annotation is selected.
		/// </summary>
		Annotations _annotations = null;
		int _annotationIndex = -1;

		/// <summary>
		/// Set whenever annotations change; cleared after a successful save, a reload or moving to
		/// another picture. Many places assign it together with pinkNaviPanel.EnableSave so the
		/// Save button follows it.
		/// </summary>
		bool _mustSaveImage = false;
		/// <summary>
		/// _fileInfo and _modificationDate hold the loaded file's last write time, so
		/// saveChangedImage can tell whether another program wrote the file since it was loaded or
		/// last saved here.
		/// </summary>
		FileInfo _fileInfo = null;
		bool _isImageReadonly = false;
		DateTime _modificationDate = DateTime.Now;

		string _author;

		/// <summary>
		/// Checked by the navigation, export, mail, postcard, slide show, print and delete methods,
		/// which do nothing outside Navigate.
		/// </summary>
		WorkingMode _workingMode = WorkingMode.Navigate;
		
		
		
		/// <summary>
		/// Non-null exactly while the beside-picture ink dialog is open. Closing the window and
		/// drag and drop are refused then, and enableNavigation only touches the editing buttons.
		/// </summary>
		FormOuterInkInput _formOuterInkInput = null;
		
		// licensing variables
		private static bool _licenseOk = false;
		/// <summary>
		/// Filled by LicenseManager.Validate in the constructor and disposed in Dispose; _licenseOk
		/// is set by Main only after the form was built without an exception.
		/// </summary>
		private License _license = null; // license provider
		private AutoSenseClient _autoSenseClient = AutoSenseClient.Viewer;
		/// <summary>
		/// Re-entry guard for the previous/reload/next handlers: while one of them runs, for
		/// example while a save question box is pumping messages, another click on these buttons is
		/// ignored.
		/// </summary>
		bool _processNaviCmd = false;
		/// <summary>
		/// When true, displayInkAnnotations selects the first annotation of each newly loaded
		/// picture. A selection in the host sets it and an empty selection clears it.
		/// </summary>
		bool _rememberAnnotationSelect = false;

		/// <summary>
		/// JPEG encoder, looked up lazily by initJpegCodec before the first save.
		/// </summary>
		ImageCodecInfo _jpegCodec = null;

		/// <summary>
		/// _handMode starts from the RightHander preference and changes through setPreferences or
		/// the hidden check box.
		/// </summary>
		Orientation _orientation = Orientation.Landscape;
		HandMode _handMode = HandMode.Left;
		/// <summary>
		/// Each animator slides one board in or out; switchHandMode swaps the content the left and
		/// right animators move.
		/// </summary>
		FlyInAnimator _leftBoardAnimator;
		FlyInAnimator _rightBoardAnimator;
		FlyInAnimator _topBoardAnimator;
		FlyInAnimator _bottomBoardAnimator;

		/// <summary>
		/// Two hosts exist for the two layouts; _currentAnnotationHost points at one of them, and
		/// all annotation indexing goes through it.
		/// </summary>
		AnnotationDisplayHost _hostAnnotationsLandscape = null;
		AnnotationDisplayHost _hostAnnotationsPortrait = null;
		AnnotationDisplayHost _currentAnnotationHost = null;
		/// <summary>
		/// Search panel placed into panelSearchLandscape; its results are cleared whenever a new
		/// picture is opened through the Image setter.
		/// </summary>
		SearchDialogLandscape _searchDialogLandscape = null;

		/// <summary>
		/// SELECTED and DESELECTED colour the viewer board to show whether the picture or the
		/// annotation list is the auto-sense client; BKG_THEME is the viewer background and is set
		/// on the board while a side pane animates.
		/// </summary>
		private readonly System.Drawing.Color BKG_COLOR_SELECTED   = System.Drawing.Color.FromArgb(255,204,153);

		private readonly System.Drawing.Color BKG_COLOR_DESELECTED = System.Drawing.Color.Silver;

		private readonly System.Drawing.Color BKG_THEME = System.Drawing.Color.FromArgb(212,222,244);

		/// <summary>
		/// While true, the pointer entering the picture shows the "OpenFile" assistant hint. It is
		/// cleared once a folder with pictures loads successfully.
		/// </summary>
		private bool _assistantActive = true;


		private System.Windows.Forms.ImageList ilLeftPaneButton;
		private System.Windows.Forms.ImageList ilRightPaneButton;
		private System.Windows.Forms.ImageList ilTopPaneButton;
		private System.Windows.Forms.ImageList ilBottomPaneButton;
		private System.Windows.Forms.Label btnLabelLeftPane;
		private System.Windows.Forms.Label btnLabelRightPane;
		private System.Windows.Forms.Label btnLabelTopPane;
		private System.Windows.Forms.Label btnLabelBottomPane;
		private System.Windows.Forms.Panel panelWorkPlaceForm;
		private System.Windows.Forms.Panel panelWorkPlaceBottomBar;
		private System.Windows.Forms.Splitter splitterPanelWorkPlaceTopBar;
		private System.Windows.Forms.Splitter splitterPanelWorkPlaceBottomBar;
		private System.Windows.Forms.Panel panelWorkPlaceBoards;
		private System.Windows.Forms.Panel panelWorkPlaceLeftRightViewerBoards;
		private System.Windows.Forms.Panel panelViewerBoard;
		private System.Windows.Forms.Splitter splitterPanelRightBoard;
		private System.Windows.Forms.Panel panelRightBoard;
		private System.Windows.Forms.Splitter splitterPanelLeftBoard;
		private System.Windows.Forms.Panel panelLeftBoard;
		private System.Windows.Forms.Panel panelSearchLandscape;
		private System.Windows.Forms.Splitter splitterPanelBottomBoard;
		private System.Windows.Forms.Panel panelBottomBoard;
		private System.Windows.Forms.Panel panelAnnotationsPortrait;
		private System.Windows.Forms.Splitter splitterPanelTopBoard;
		private System.Windows.Forms.Panel panelTopBoard;
		private System.Windows.Forms.Panel panelSearchPortrait;
		private System.Windows.Forms.Panel panelAnnotationsLandscape;
		private System.Windows.Forms.Panel panelAnnotationsLandscapeRound;
		private System.Windows.Forms.Panel panelAnnotationsLandscapeHost;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Panel panelAnnotationsPortraitRound;
		private System.Windows.Forms.Panel panelAnnotationsPortraitHost;
		private System.Windows.Forms.Panel panelWorkPlaceTopBar;
		private pink.xui.PinkNaviPanel pinkNaviPanel;
		private pink.xui.PinkActionPanel pinkActionPanel;
		private System.Windows.Forms.CheckBox checkBoxRightHand;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;


		#endregion Member Variables

		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		public FormMain()
		{
			// Preferences are loaded first because almost every step below reads them.
			PreferencesManager pm = PreferencesManager.Instance;
			pm.Load();

			// The controls must exist before anything below touches panels, panels' buttons or
			// tooltips.
			InitializeComponent();

			
			// perform licensing
			_license = LicenseManager.Validate(typeof(FormMain), this);

			// A LicenseException thrown by the Validate call above leaves the constructor here and
			// is handled in Main.
			Application.EnableVisualStyles();

			// With a null name SetTitle shows only TITLE.
			SetTitle(null, null);

			// The author name defaults to the logged-on user's name when the preference is
			// missing.
			_author = (string)pm.GetValue("Common", "Author", Environment.UserName);
			_orientation = Orientation.Landscape;
			// Missing preference means right hand, which matches the layout InitializeComponent
			// builds.
			_handMode    = ((bool)pm.GetValue("Common", "RightHander", true)) ? HandMode.Right : HandMode.Left;
			
			// inkPicViewer
			//
			_viewer.BackColor = this.BKG_THEME;
			_viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			_viewer.Location = new System.Drawing.Point(0, 0);
			_viewer.Name = "inkPictureViewer";
			_viewer.Size = new System.Drawing.Size(468, 188);
			_viewer.TabIndex = 0;

			// The viewer starts in plain viewing mode; its gesture, click and drag events are
			// routed to this form's handlers.
			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			_viewer.Gesture += new pink.ink.Viewer.GestureEventHandler(_viewer_Gesture);
			_viewer.InkSelected += new pink.ink.Viewer.InkSelectionEventHandler(Viewer_InkSelected);
			_viewer.DragDrop += new DragEventHandler(this.FormMain_DragDrop);
			_viewer.DragEnter += new DragEventHandler(this.FormMain_DragEnter);
			_viewer.DragOver += new DragEventHandler(this.FormMain_DragOver);
			_viewer.DragLeave += new EventHandler(this.FormMain_DragLeave);

			// Accept and cancel on the viewer's own ink controls end in-picture editing through
			// commitAnnotation and cancelAnnotation.
			_viewer.InkAccepted += new pink.ink.Viewer.InkControlAcceptHandler(this.PinkActionPanel_InkOk);
			_viewer.InkCanceled += new pink.ink.Viewer.InkControlCancelHandler(this.PinkActionPanel_InkCancel);
			_viewer.DoubleClick += new EventHandler(_viewer_DoubleClick);
			_viewer.Click += new EventHandler(_viewer_Click);
			_viewer.MouseEnter += new EventHandler(_viewer_MouseEnter);

			// Pen and eraser are restored from the values the SelectPen and SelectEraser handlers
			// store, or fresh defaults.
			_viewer.InkPen = (InkPen)pm.GetValue("Internal", "MainInkPen", new InkPen());
			_viewer.Eraser = (Eraser)pm.GetValue("Internal", "MainEraser", new Eraser());
			_viewer.Border = false;
			
			// The stored recognizer is matched by name, ignoring case. Any failure, including a
			// name no installed recognizer has, is swallowed so startup goes on with the viewer's
			// current recognizer.
			try
			{
				if (pm.HasValue("Annotations", "Recognizer"))
				{
					string recognizerName = (string)pm.GetValue("Annotations", "Recognizer");

					Recognizers recs = _viewer.Recognizers;
					if (recs != null)
					{
						foreach (Recognizer r in recs)
						{
							if (r.Name.ToLower() == recognizerName.ToLower())
							{
								_viewer.Recognizer = r;
								break;
							}
						}
					}								
				}
				
			}
			catch (Exception)
			{}

			// The viewer fills panelViewerBoard, which has 4 pixels of padding; that padding shows
			// the auto-sense background colour around the picture.
			this.panelViewerBoard.Controls.Add(_viewer);

			// All four boards and their splitters start hidden; the pane buttons open them.
			this.panelLeftBoard.Visible    = this.splitterPanelLeftBoard.Visible    = false;
			this.panelRightBoard.Visible   = this.splitterPanelRightBoard.Visible   = false;
			this.panelTopBoard.Visible     = this.splitterPanelTopBoard.Visible     = false;
			this.panelBottomBoard.Visible  = this.splitterPanelBottomBoard.Visible  = false;

			// Each board is paired with the panel it slides. Left holds search and right holds
			// annotations, the right-hand arrangement; switchHandMode swaps the left and right
			// contents.
			_leftBoardAnimator   = new pink.controls.FlyInAnimator(FlyInAnimationStyle.LeftRight  , panelLeftBoard  , panelSearchLandscape);
			_rightBoardAnimator  = new pink.controls.FlyInAnimator(FlyInAnimationStyle.RightLeft  , panelRightBoard , panelAnnotationsLandscape);
			_topBoardAnimator    = new pink.controls.FlyInAnimator(FlyInAnimationStyle.TopDown    , panelTopBoard   , panelSearchPortrait);
			_bottomBoardAnimator = new pink.controls.FlyInAnimator(FlyInAnimationStyle.BottomUp   , panelBottomBoard, panelAnnotationsPortrait);

			// All four boards slide at the same speed.
			_leftBoardAnimator.Speed   = 100;
			_rightBoardAnimator.Speed  = 100;
			_topBoardAnimator.Speed    = 100;
			_bottomBoardAnimator.Speed = 100;

			// The portrait host in the bottom board lays annotations out left to right, the
			// landscape host in the right board top to bottom. Both send their events to the same
			// handlers.
			_hostAnnotationsPortrait = new AnnotationDisplayHost(panelAnnotationsPortraitHost,AnnotationHostingLayout.LeftRight,false);
			_hostAnnotationsPortrait.SelectionChanged += new OnAnnotationSelectionChanged(AnnotationHost_OnSelectionChanged);
			_hostAnnotationsPortrait.ItemClicked += new OnAnnotationItemClicked(AnnotationHost_OnItemClicked);
			_hostAnnotationsPortrait.ItemDoubleClicked += new OnAnnotationItemDoubleClicked(AnnotationHost_OnItemDoubleClicked);
			_hostAnnotationsPortrait.ItemEdit += new OnAnnotationItemEdit(AnnotationHost_OnItemEdit);

			_hostAnnotationsLandscape = new AnnotationDisplayHost(panelAnnotationsLandscapeHost,AnnotationHostingLayout.TopDown,false);
			_hostAnnotationsLandscape.SelectionChanged += new OnAnnotationSelectionChanged(AnnotationHost_OnSelectionChanged);
			_hostAnnotationsLandscape.ItemClicked += new OnAnnotationItemClicked(AnnotationHost_OnItemClicked);
			_hostAnnotationsLandscape.ItemDoubleClicked += new OnAnnotationItemDoubleClicked(AnnotationHost_OnItemDoubleClicked);
			_hostAnnotationsLandscape.ItemEdit += new OnAnnotationItemEdit(AnnotationHost_OnItemEdit);

			// _currentAnnotationHost must be set before setAutoSenseClient below, which calls
			// UpdateSelectionFocus on it.
			switch (_orientation)
			{
			case Orientation.Landscape :
				_currentAnnotationHost = this._hostAnnotationsLandscape;
				break;
			case Orientation.Portrait :
				_currentAnnotationHost = this._hostAnnotationsPortrait;
				break;
			}

			// pinkNaviPanel
			this.pinkNaviPanel.PreviousImage += new PinkNaviPanel.PreviousImageEventHandler(this.PinkNaviPanel_PreviousImage);
			// Navigation bar buttons: previous, reload and next go through the _processNaviCmd
			// guard, the rest act directly.
			this.pinkNaviPanel.ReloadImage   += new PinkNaviPanel.ReloadImageEventHandler(this.PinkNaviPanel_ReloadImage);
			this.pinkNaviPanel.NextImage     += new PinkNaviPanel.NextImageEventHandler(this.PinkNaviPanel_NextImage);
			this.pinkNaviPanel.BestFitImage  += new PinkNaviPanel.BestFitEventHandler(this.PinkNaviPanel_BestFitImage);
			this.pinkNaviPanel.ActualSizeImage += new PinkNaviPanel.ActualSizeEventHandler(this.PinkNaviPanel_ActualSizeImage);
			this.pinkNaviPanel.SlideShow     += new PinkNaviPanel.SlideShowEventHandler(this.PinkNaviPanel_SlideShow);
			this.pinkNaviPanel.ZoomInImage   += new PinkNaviPanel.ZoomInEventHandler(this.PinkNaviPanel_ZoomInImage);
			this.pinkNaviPanel.ZoomOutImage  += new PinkNaviPanel.ZoomOutEventHandler(this.PinkNaviPanel_ZoomOutImage);
			this.pinkNaviPanel.RotateCW      += new PinkNaviPanel.RotateCWEventHandler(this.PinkNaviPanel_RotateCW);
			this.pinkNaviPanel.RotateCCW     += new PinkNaviPanel.RotateCCWEventHandler(this.PinkNaviPanel_RotateCCW);
			this.pinkNaviPanel.DeleteImage   += new PinkNaviPanel.DeleteEventHandler(this.PinkNaviPanel_Delete);
			this.pinkNaviPanel.SaveImage     += new PinkNaviPanel.SaveEventHandler(this.PinkNaviPanel_Save);

			// pinkActionPanel
			this.pinkActionPanel.OpenFile        += new PinkActionPanel.OpenFileEventHandler(this.PinkActionPanel_OpenFile);
			this.pinkActionPanel.NewInk          += new PinkActionPanel.NewInkEventHandler(this.PinkActionPanel_NewInk);
			this.pinkActionPanel.EditInk         += new PinkActionPanel.EditInkEventHandler(this.PinkActionPanel_EditInk);
			this.pinkActionPanel.DeleteInk       += new PinkActionPanel.DeleteInkEventHandler(this.PinkActionPanel_DeleteInk);
			this.pinkActionPanel.Export          += new PinkActionPanel.ExportEventHandler(this.PinkActionPanel_Export);
			this.pinkActionPanel.Mail            += new PinkActionPanel.MailEventHandler(this.PinkActionPanel_Mail);
			this.pinkActionPanel.Postcard        += new PinkActionPanel.PostcardEventHandler(this.PinkActionPanel_Postcard);
			this.pinkActionPanel.Preferences     += new PinkActionPanel.PreferencesEventHandler(this.PinkActionPanel_Preferences);
			this.pinkActionPanel.SelectPen       += new PinkActionPanel.SelectPenEventHandler(this.pinkActionPanel_SelectPen);
			this.pinkActionPanel.SelectEraser    += new PinkActionPanel.SelectEraserEventHandler(this.pinkActionPanel_SelectEraser);
			this.pinkActionPanel.SelectStrokes   += new PinkActionPanel.SelectStrokesEventHandler(this.pinkActionPanel_SelectStrokes);
			this.pinkActionPanel.DeleteStrokes   += new PinkActionPanel.DeleteStrokesEventHandler(this.pinkActionPanel_DeleteStrokes);
			this.pinkActionPanel.DisableAnnotations += new PinkActionPanel.DisableAnnotationsEventHandler(this.pinkActionPanel_DisableAnnotations);

			// The search dialog fills the landscape search panel and gets a reference to this
			// form.
			_searchDialogLandscape = new SearchDialogLandscape();
			_searchDialogLandscape.Dock = System.Windows.Forms.DockStyle.Fill;
			_searchDialogLandscape.CallingForm = this;
			
			this.panelSearchLandscape.Controls.Add(_searchDialogLandscape);


			// No picture is loaded yet, so navigation, image editing and ink commit buttons start
			// disabled; disableNavigation leaves Preferences enabled only while the viewer has no
			// ImageName.
			disableNavigation();
			disableImageEditing();
			disableAnnotationCommitment();

			// Focus goes to the viewer and the picture becomes the auto-sense client, which
			// colours the board with BKG_COLOR_SELECTED.
			_viewer.TabIndex = 0;
			_viewer.Focus();
			setAutoSenseClient(AutoSenseClient.Viewer);

			{
				// 
				// Restore main form size and position
				// 
				if (this._orientation == Orientation.Portrait)
				{
					// The window rectangle stored by FormMain_LocationChanged is restored; on the
					// first run the current DisplayRectangle is stored as the starting value.
					if (pm.HasValue("Internal", "LastMainFormRectanglePortrait"))
					{
						Rectangle r = (Rectangle)pm.GetValue("Internal", "LastMainFormRectanglePortrait");

						this.Location = new Point(r.Left, r.Top);
						this.Size = new Size(r.Width, r.Height);
					}
					else
					{
						pm.SetValue("Internal", "LastMainFormRectanglePortrait", this.DisplayRectangle);

					}
				}
				else
				{					
					if (pm.HasValue("Internal", "LastMainFormRectangleLandscape"))
					{
						Rectangle r = (Rectangle)pm.GetValue("Internal", "LastMainFormRectangleLandscape");

						this.Location = new Point(r.Left, r.Top);
						this.Size = new Size(r.Width, r.Height);
					}
					else
					{
						pm.SetValue("Internal", "LastMainFormRectangleLandscape", this.DisplayRectangle);

					}
				}
				// Maximized state saved by FormMain_Closing, Normal by default.
				this.WindowState = (FormWindowState)pm.GetValue("Internal", "MainFormMaximized", FormWindowState.Normal);

			

				//
				// right/left panel switch button
				//
				if (this._handMode != HandMode.Right)
				{
					// The layout from InitializeComponent is right-handed, so only the left-hand
					// mode needs switchHandMode; right-hand mode just gets its tooltips.
					this.switchHandMode(this._handMode);
				}
				else
				{
					this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Search for annotated Pictures");
					this.toolTip1.SetToolTip(this.btnLabelRightPane, "Show Annotations for the current Picture");
				}
				
		
				try
				{
					// The association dialog appears on each start until the FileTypesAssociated
					// preference is true. An error is shown but does not stop startup.
					if (!(bool)pm.GetValue("Internal", "FileTypesAssociated", false))
					{
						FileTypeAssociationDialog dlg = new FileTypeAssociationDialog();
						dlg.ShowDialog();
					}
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);			
				}

				// Assistant hints are on unless turned off; the AssistantAction handler stores
				// changes to this preference.
				_assistantActive = (bool)pm.GetValue("Common", "ShowAssistant", true);
				this.pinkActionPanel.AssistantAction += new PinkActionPanel.AssistantEventHandler(pinkActionPanel_AssistantAction);
			}
			
		}

		/// <summary>
		/// Release resources.
		/// </summary>
		/// <param name="disposing">disposing.</param>
		protected override void Dispose( bool disposing )
		{
			// The license object is released only on an explicit dispose, after the designer
			// components.
			if( disposing )
			{
				if( components != null ) components.Dispose();
				if ( _license!=null )
				{
					// release licensing resources
					_license.Dispose();
					_license=null;
				}
			}
			base.Dispose( disposing );
		}
		#endregion Construction


		#region Properties

		/// <summary>
		/// Current image file to display in the viewer.
		/// </summary>
		public string Image
		{
			get
			{
				return this._viewer.ImageName;
			}
			set
			{
				// If the user refuses to save or discard the pending changes, the current picture
				// stays and nothing is loaded.
				if (!saveChangedImage()) return;

				// Old search hits and the old folder list are dropped before the new picture is
				// loaded.
				this._searchDialogLandscape.clearFoundItems();
				_images.Clear();
				// The load result decides below which buttons end up enabled.
				bool readInkPictureViewerSucceeded = loadImage(value);

				// Any in-picture ink input of the previous picture is switched off.
				_viewer.InkControl = false;

				// Scan directory and index all relevant files.
				//
				string[] files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(value), "*");

				// Each file in the picture's folder whose extension matches is listed, and the one
				// with the same full path (ignoring case) becomes _imageIndex. Example: opening
				// "a.JPG" in a folder with a.jpg, b.jpeg and c.png gives _images = [a.jpg, b.jpeg]
				// and index 0.
				foreach (string f in files)
				{
					foreach (string e in EXTENSIONS)
					{
						if (e.ToLower() == System.IO.Path.GetExtension(f).ToLower())
						{
							_images.Add(f);
							if (System.IO.Path.GetFullPath(value).ToLower() == System.IO.Path.GetFullPath(f).ToLower())
								this._imageIndex = _images.Count - 1;
						}
					}
				}

				// Failed load with other pictures: only navigation. Failed with none: navigation
				// limited, then disabled. Loaded but not listed, for example an extension outside
				// EXTENSIONS: everything off. Otherwise full navigation and editing, and the
				// assistant is turned off.
				if (!readInkPictureViewerSucceeded && (_images.Count > 0))
				{
					this.limit2Navigation();
				}
				else if (!readInkPictureViewerSucceeded && (_images.Count == 0))
				{
					this.limit2Navigation();										
					disableNavigation();
				}
				else if (_images.Count == 0)
				{
					disableNavigation();					
					disableImageEditing();					
					disableAnnotationCommitment();
				}
				else
				{
					enableNavigation();
					enableImageEditing();
					_assistantActive = false;
				}

			}
		}

		/// <summary>
		/// Shows the picture at a position in _images. Used from outside this class; changing it
		/// saves pending changes first.
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return this._imageIndex;
			}
			set
			{
				// If the user cancels saving the current picture, it stays. An index outside 0 to
				// Count-1 throws.
				if (!saveChangedImage()) return;
				if (value >= 0 && value < _images.Count)
				{
					this._imageIndex = value;
					// On a failed load the buttons are left as they were.
					if (!loadImage((string)_images[this._imageIndex]))
					{
						return;
					}
					enableNavigation();
					enableImageEditing();
				}
				else
					throw new Exception("Image Index out of bounds");
			}
		}
		
		/// <summary>
		/// The getter returns a copy as a string array.
		/// </summary>
		public string[] Images
		{
			get
			{
				return (string[])this._images.ToArray(typeof(string));
			}
			set
			{
				// Replaces the picture list without loading a picture or changing _imageIndex;
				// only the buttons follow the new count.
				saveChangedImage();
				this._images.Clear();
				foreach (string f in value)
				{
					this._images.Add(f);
				}
				if (_images.Count == 0)
				{
					disableNavigation();					
					disableImageEditing();					
					disableAnnotationCommitment();					
				}
				else
				{
					enableNavigation();
					enableImageEditing();
				}
			}
		}
		#endregion Properties

		#region Methods

		private bool loadImage(string filePath)
		{
			// Tooltips stay off while loading and are turned back on only after a successful load.
			_viewer.ToolTips = false;

			// Loading makes the picture the auto-sense client again.
			setAutoSenseClient(AutoSenseClient.Viewer);

			// The read-only attribute drives the viewer's ReadOnly flag, the title and which
			// editing buttons enableNavigation turns on.
			_isImageReadonly = (File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
			_fileInfo = new FileInfo(filePath);
			// Baseline for the "modified by another program" check in saveChangedImage.
			_modificationDate = _fileInfo.LastWriteTime;

			try
			{
				// ReadOnly is set before ImageName so the viewer already knows about it when the
				// picture arrives.
				_viewer.ReadOnly = _isImageReadonly;
				_viewer.ImageName = filePath;
			}
			catch (System.Exception ex)
			{
				
				// The window is activated so the error box appears in front. Ink and annotation
				// controls are cleared, and the caller gets false and limits the buttons.
				this.Activate();
				MessageBox.Show("Missing, corrupted or illegal file " + Environment.NewLine + Environment.NewLine + filePath + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_viewer.ClearInk();

				_currentAnnotationHost.RemoveAll();				
				
				return false;
				
			}

			// The title shows name, pixel size, file size and read-only state.
			SetTitle(filePath, _viewer.Image);

			// Annotations are read from the freshly loaded image.
			displayInkAnnotations();

			_viewer.ToolTips = true;

			return true;
		}

		/// <summary>
		/// Takes the first installed encoder whose MIME type is image/jpeg; _jpegCodec stays null
		/// if none exists.
		/// </summary>
		private void initJpegCodec()
		{
			ImageCodecInfo [] encoders = ImageCodecInfo.GetImageEncoders();
			for ( int i=0; i<encoders.Length; i++)
			{
				if (encoders[i].MimeType.Equals("image/jpeg"))
				{
					_jpegCodec = encoders[i];
					return;
				}
			}								
		}

		/// <summary>
		/// Writes pending annotations into the picture and saves it as JPEG. Returns true when the
		/// caller may go on (nothing pending, saved, or the user chose to drop the changes) and
		/// false when the caller must stay on the current picture.
		/// </summary>
		private bool saveChangedImage()
		{
			// Starts as the current file; the "save under another name" path can replace it with a
			// name from the save dialog.
			string fileName = _viewer.ImageName;
			
			try 
			{
				// Nothing is written unless changes are pending and a named picture is loaded; the
				// method then falls through to clearing the flag and returns true.
				if (_mustSaveImage
					&& (_images.Count  > 0)
					&& (_viewer.Image  != null)
					&& (_viewer.ImageName != null)
					&& (_viewer.ImageName.Length != 0))
				{
                    
					PreferencesManager pm = PreferencesManager.Instance;
					// Refresh rereads the file's times from disk so the comparison with the
					// baseline is current.
					_fileInfo.Refresh();

					if (_fileInfo.LastWriteTime > _modificationDate)
						if (System.Windows.Forms.MessageBox.Show("Picture was modified by another Program. Do You want to save the Picture anyway?", TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
						{
							return false;
						}

					// With the check on and the metadata entry already used by other software, Yes
					// stores the answer and goes on, No returns true at once without writing
					// anything, and Cancel keeps the user on the picture.
					if ((bool)pm.GetValue("Common", "CheckTagUsageBy3rdParty", true)
						&& Annotations.checkTagUsageBy3rdParty(_viewer.Image))
					{
						DialogResult result = MessageBox.Show("The meta information (EXIF tag) of the current picture that will be used to store your Notes already contains some data which was not written by p'Ink. It was written by another Software, for example your camera. Do you want to save the picture anyway?"
																	+ Environment.NewLine + Environment.NewLine
																	+ "If not, all your Notes will be discarded."
																	+ Environment.NewLine
																	+ "If Yes, p'Ink will always use this meta data entry (EXIF tag) from now on to store your notes."
																	+ Environment.NewLine
																	+ "The original data of the other application will be stored within your notes too and will not be lost."
																	+ Environment.NewLine
																	+ "If you don't want to change the current meta data of the other application, select cancel and save the picture under a different name."
																	+ Environment.NewLine
																	+ "You can reactivate this Dialog through the preferences confirmation settings.",
																	TITLE,
																	MessageBoxButtons.YesNoCancel, 
																	MessageBoxIcon.Information);
						switch (result)
						{
						case DialogResult.Yes :
							pm.SetValue("Common", "CheckTagUsageBy3rdParty", false);
							break;
						case DialogResult.No :
							return true;
						case DialogResult.Cancel :
							return false;
						}
					}
                    
					// A negative capacity means the annotations no longer fit into the metadata
					// entry; the changes stay pending.
					if (_annotations.checkCapacity() < 0)
					{
						System.Windows.Forms.MessageBox.Show("Your Notes exceed the maximum size allowed in this version of the programm. Please reduce the number of Notes or reduce their internal complexity. We apologize for the inconvenience. Please check the p'Ink website at www.quadatra.com for updates", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}
					// backup original file once if any annotation where added to it as we can not hurt its image binary (p'Ink stays non destructive on your images):
					//
					if (_annotations.NeverAnnotatedBefore
						&& _annotations.Count > 0
						&& (bool)pm.GetValue("Common", "BackupImageBeforeAnnotating", true))
					{					
						// Backup copies go under the preference directory, by default "My
						// Pink\Backup" in the user's documents folder.
						string defaultBackupDir = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "My Pink" + Path.DirectorySeparatorChar + "Backup";
						
						string backupDir  = (string)pm.GetValue("Common", "BackupDirectory", defaultBackupDir);						
						string backupFile = Path.GetFullPath(_viewer.ImageName);						
						// The source path is turned into a relative path below the backup folder.
						// Example: "C:\Photos\a.jpg" becomes "C$\Photos\a.jpg", giving
						// "<backupDir>\C$\Photos\a.jpg".
						if ( backupFile.Length>1 && (backupFile[1] == ':'))
						{
							backupFile = backupFile.Replace(':', '$');
						}
						// A network path such as "\\server\share\a.jpg" becomes
						// "UNC-server\share\a.jpg".
						if (backupFile.Length>1 && (backupFile.StartsWith(@"\\")))
						{
							// this means the original file is stored on a non local disk 
							backupFile = backupFile.Replace(@"\\", "UNC-");
						}

						backupFile = backupDir  + Path.DirectorySeparatorChar + backupFile;

						// The copy overwrites an older backup. A read-only attribute inherited
						// from the source is replaced by Archive so a later overwrite of this
						// backup works. Backup errors are only shown; the save still goes ahead.
						try
						{
							Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
							File.Copy(_viewer.ImageName, backupFile, true);
							bool isReadOnly = (File.GetAttributes(backupFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
							if (isReadOnly)
							{
								File.SetAttributes(backupFile, FileAttributes.Archive);
							}
						}
						catch (System.Exception ex)
						{
							System.Windows.Forms.MessageBox.Show("Can not create backup file of original Picture" + Environment.NewLine + Environment.NewLine + "Backup Target " +backupFile + Environment.NewLine + Environment.NewLine + ex.Message, "Backup Annotated Image File", MessageBoxButtons.OK, MessageBoxIcon.Error);
						
						}
					}

					// write out annotations into image
					//
					try
					{
						// Annotations are written into the in-memory image's metadata; the file is
						// written below. A failure here leaves the changes pending.
						_annotations.Write(_viewer.Image);
					}
					catch (System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					// Try to save image twice. If error occurs then it is likely that the file is write protected. Create
					// a read/write copy on disk and delete the original or rename the read/write copy			
					//
					while (true)
					{
						// Per pass: the name of the moved-aside original and whether the move
						// happened, used to delete or restore it afterwards.
						string fileNameRWCopy = null;
						bool fileReadOnlyRenamed = false;
					
						try
						{
							// create a new image file copy
							//
							int retryCopy = 0;
							// Tries .bak, then .bak1, .bak2 and so on until a free name is found.
							// If the move throws, the user either aborts the whole save or carries
							// on without a moved copy, in which case fileReadOnlyRenamed stays
							// false. A pass that writes under another name leaves the original
							// where it is.
							do
							{
								// The original is moved aside only when saving onto its own name,
								// so the new file takes over that name and the moved copy can be
								// deleted on success or moved back on failure.
								if (Path.GetFullPath(fileName) != Path.GetFullPath(_viewer.ImageName)) break;
								try
								{
									fileNameRWCopy = Path.GetDirectoryName(_viewer.ImageName) + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileNameWithoutExtension(_viewer.ImageName) + ".bak" + (retryCopy == 0 ? "" : retryCopy.ToString());
									if (!File.Exists(fileNameRWCopy))
									{
										// After a successful move the loop ends; an existing name
										// bumps retryCopy and the next name is tried.
										System.IO.File.Move(_viewer.ImageName, fileNameRWCopy);
										fileReadOnlyRenamed = true;
										break;
									}
								}
								catch (System.Exception ex)
								{
									if (DialogResult.No == System.Windows.Forms.MessageBox.Show("Can not create temporary backup file of Picture" + Environment.NewLine + Environment.NewLine + (fileNameRWCopy != null ? fileNameRWCopy + Environment.NewLine + Environment.NewLine : "") + ex.Message + Environment.NewLine + Environment.NewLine + "Do you want to continue anyway?", TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
									{
										return false;
									}
									break;
								}
								retryCopy++;
							}	while (!fileReadOnlyRenamed);
						

							// now try to save the image onto the original file name
							//
							if (_jpegCodec == null)
							{
								// The codec is looked up once and reused for later saves, mail and
								// postcards.
								initJpegCodec();
							}
							EncoderParameters ep = new EncoderParameters();
							// JPEG quality from preferences, 98 by default, passed as a long as
							// the Quality encoder parameter takes it.
							ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)(int)pm.GetValue("Common", "ImageCompressionRate", 98));

							_viewer.Image.Save(fileName, _jpegCodec, ep);

							// 2nd step: everythings fine so far: delete read-only original file if any
							//
							_fileInfo.Refresh();
							_modificationDate = _fileInfo.LastWriteTime;
							try
							{
								// The moved-aside original is deleted; an error here is ignored
								// and leaves that copy on disk.
								if (fileReadOnlyRenamed && (fileNameRWCopy != null))
								{
									File.Delete(fileNameRWCopy);
								}
							}
							catch (System.Exception)
							{
							}
							break;
						}
						catch (System.Exception ex)
						{
							// restore original file name in case step 1 succeeded
							//
							try
							{
								// On failure the moved original gets its name back, so the picture
								// on disk stays as it was.
								if (fileReadOnlyRenamed && (fileNameRWCopy != null))
								{
									File.Move(fileNameRWCopy, _viewer.ImageName);
								}
							}
							catch (System.Exception)
							{
							}
						
						
							// now ask for new file name				
							//
							DialogResult dr = System.Windows.Forms.MessageBox.Show("Can not save Picture to" + Environment.NewLine + Environment.NewLine + fileName + "." + Environment.NewLine + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + "Causes could be that the target is write-protected or that the Notes exceed the maximum size allowed." + Environment.NewLine + "Please check if the file and target directory are writable and try to reduce the Notes or their internal complexity" + Environment.NewLine + "Do you want to try to save the picture under another name?", "Error Saving Picture", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);					
							// Yes asks for another name and runs the loop again, Cancel keeps the
							// changes pending, No leaves the loop and drops the changes.
							if (dr.Equals(DialogResult.Yes))
							{
								// The dialog starts at the failed file's folder and name.
								SaveFileDialog sfd = new SaveFileDialog();
								string targetFile = Path.GetFullPath(fileName);

								sfd.InitialDirectory = Path.GetDirectoryName(targetFile);
								sfd.FileName = Path.GetFileName(targetFile);

								sfd.RestoreDirectory = true;
								sfd.DefaultExt = ".jpg";
								DialogResult result = sfd.ShowDialog();

								if (result.Equals(DialogResult.OK))
								{
									fileName = sfd.FileName;
									// Runs the loop again with the new target name. The next pass
									// moves the original aside only if that name is the original's.
									continue;
								}
								// No name chosen: the changes stay unsaved, as with Cancel below.
								return false;
							}
							else if (dr.Equals(DialogResult.Cancel))
							{
								return false;
							}
							// Reached after No: the flag is cleared below and true returned, so
							// the caller goes on without the changes.
							break;
						}
					}
				}

				// Only a completed save, a dropped change or a call with nothing pending gets
				// here.
				pinkNaviPanel.EnableSave = _mustSaveImage = false;
				return true;
			} 
			catch (Exception ex)
			{
				// Unexpected errors are reported but true is returned, so the caller goes on.
				System.Windows.Forms.MessageBox.Show(this, "Can not save Picture to" + Environment.NewLine + Environment.NewLine + fileName + "." + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);			
				return true;
			}
		}

		private void openFile()
		{			
			// Pending changes are handled first; refusing them cancels the open.
			if (!saveChangedImage()) return;

			string fileName = "";

			try
			{

				System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();

				// Only JPEG files are offered, matching EXTENSIONS.
				openDialog.Filter = "JPG files (*.jpg;*.jpeg)|*.jpg;*.jpeg";

				if (_viewer.ImageName != null)
				{
					// The dialog starts in the image's folder.
					string imagePath = System.IO.Path.GetFullPath(_viewer.ImageName);
					if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(imagePath)))
					{
						openDialog.InitialDirectory = System.IO.Path.GetDirectoryName(imagePath);
					}
				}
				// CheckFileExists and CheckPathExists make the dialog reject names that are not
				// present.
				openDialog.CheckFileExists = true;
				openDialog.CheckPathExists = true;

				openDialog.RestoreDirectory = true;

				System.Windows.Forms.DialogResult result = openDialog.ShowDialog();

				if (result.Equals(DialogResult.OK))
				{
					fileName = openDialog.FileName;
					// Through the Image setter, which also lists the folder and sets the buttons.
					this.Image = fileName;
					WavPlayer.Play("open");
				}	
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not open Picture " + Environment.NewLine + Environment.NewLine + fileName + "." + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}

			// Best fit is applied even if the dialog was cancelled or opening failed.
			viewerAutoSize();
		}

		private void newAnnotation(AnnotationEditStartMode editStartMode)
		{
			// Adds an empty annotation at the end, selects it and starts ink input in the picture,
			// beside it or both, as the preferences decide.
			PreferencesManager pm = PreferencesManager.Instance;

			_author = (string)pm.GetValue("Common", "Author", Environment.UserName);
			// The author is read again so a name changed in the preferences takes effect; the back
			// colour comes from a stored colour string.
			Annotation annotationNew = _annotations.Add(new Annotation(_author));
			annotationNew.BackColor = ColorSerializer.DeserializeColor((string)pm.GetValue("Annotations", "BesideAnnotationBackColor", "NC:WhiteSmoke"));

			// The new annotation is last in both the collection and the host, so Count-1 indexes
			// both.
			_annotationIndex = _annotations.Count-1;
			_currentAnnotationHost.Add(new AnnotationDisplay(annotationNew,_annotations));

			// A new annotation counts as a change even before any ink is drawn.
			pinkNaviPanel.EnableSave = _mustSaveImage = true;

			// Create lets cancelAnnotation remove the empty annotation; with the beside-picture
			// dialog already open the mode is Edit, so a cancel keeps it.
			if (_formOuterInkInput == null)
			{
				_workingMode = WorkingMode.Create;
			}
			else
			{
				_workingMode = WorkingMode.Edit;
			}
			// The viewer is cleared so the new annotation starts without the previous one's ink.
			_viewer.ClearInk();

			WavPlayer.Play("new");			

			// With auto-sense on, ink starts where the user last clicked; otherwise two
			// independent preferences decide, and both can be on, giving ink in the picture and
			// the beside-picture dialog at once.
			if ((bool)pm.GetValue("Annotations", "AutoSenseNewAnnotationAction", false))
			{
				switch (_autoSenseClient)
				{
				case AutoSenseClient.Viewer :
					_viewer.DisplayMode = pink.ink.DisplayMode.Ink;
					enableAnnotationCommitment();
					break;
				case AutoSenseClient.Host	:
					this.showOuterInkDialog();
					break;
				}
			}
			else
			{
				if ((bool)pm.GetValue("Annotations", "StartAnnotationWithinPictureOnNew", true))
				{
					_viewer.DisplayMode = pink.ink.DisplayMode.Ink;
					enableAnnotationCommitment();
				}
				if ((bool)pm.GetValue("Annotations", "StartAnnotationBesidePictureOnNew", false))
				{
					this.showOuterInkDialog();					
				}
			}

			// The new item is selected and navigation disabled until editing ends; the annotation
			// board is opened so the new item is visible.
			_currentAnnotationHost.Select(_annotationIndex);

			disableNavigation();
			openAnnotationBoard();
			pinkActionPanel.AnnotationCount++;
		}

		private void editAnnotation()
		{
			PreferencesManager pm = PreferencesManager.Instance;	
			
			// Does nothing without a valid selection. The viewer is not cleared, so editing
			// continues on the ink already shown for the selected annotation.
			if (_annotationIndex >= 0 && _annotationIndex < _annotations.Count)
			{	
				pinkNaviPanel.EnableSave = _mustSaveImage = true;

				disableNavigation();
				pinkActionPanel.EnableOpenFile = false;

				_workingMode = WorkingMode.Edit;				

				// Ink input opens by the same preference rules as in newAnnotation.
				WavPlayer.Play("edit");
				
				// edit ink			
				if ((bool)pm.GetValue("Annotations", "AutoSenseNewAnnotationAction", false))
				{
					switch (_autoSenseClient)
					{
					case AutoSenseClient.Viewer :
						_viewer.DisplayMode = pink.ink.DisplayMode.Ink;
						enableAnnotationCommitment();
						break;
					case AutoSenseClient.Host	:
						this.showOuterInkDialog();
						break;
					}
				}
				else
				{
					if ((bool)pm.GetValue("Annotations", "StartAnnotationWithinPictureOnNew", true))
					{
						_viewer.DisplayMode = pink.ink.DisplayMode.Ink;
						enableAnnotationCommitment();
					}
					if ((bool)pm.GetValue("Annotations", "StartAnnotationBesidePictureOnNew", false))
					{
						this.showOuterInkDialog();					
					}
				}
			}
		}

		private void showOuterInkDialog()
		{
			// Only one beside-picture dialog at a time, and only for a valid selected annotation.
			if (this._formOuterInkInput != null) return;
			if (this._annotations == null 
				|| this._annotations.Count == 0
				|| this._annotationIndex < 0 
				|| this._annotationIndex >= this._annotations.Count) return;

			// The dialog edits the selected annotation inside the shared collection; its two ink
			// areas get the viewer's pen, eraser and ink mode so the drawing tools match. The tool
			// handlers below keep them in step later.
			this._formOuterInkInput = new FormOuterInkInput(this._annotations[this._annotationIndex],this._annotations,false);
			this._formOuterInkInput.InkAccepted += new Viewer.InkControlAcceptHandler(this.OuterInk_InkOk);
			this._formOuterInkInput.InkCanceled += new Viewer.InkControlCancelHandler(OuterInk_InkCanceled);

			// set pens and erasers
			//
			this._formOuterInkInput._inkViewerAnnotation.InkPen = this._viewer.InkPen;
			this._formOuterInkInput._inkViewerAnnotation.Eraser = this._viewer.Eraser;
			this._formOuterInkInput._inkViewerAnnotation.InkMode = this._viewer.InkMode;

			this._formOuterInkInput._titleInk.InkPen = this._viewer.InkPen;
			this._formOuterInkInput._titleInk.Eraser = this._viewer.Eraser;
			this._formOuterInkInput._titleInk.InkMode = this._viewer.InkMode;

			// Size and position come from preferences, kept on the primary screen.
			setOuterInkDialogBounds(this._formOuterInkInput);

			// adjust main action panel
			//
			this.disableNavigation();
			this.pinkActionPanel.EnableOpenFile = false;
			// Edit Ink stays usable while the viewer is not drawing, so ink in the picture can be
			// added while the dialog is open.
			if (!this._viewer.InkControl)
			{
				this.pinkActionPanel.EnableEditInk = true;
			}
			this.pinkActionPanel.EnableFormatting = true;

			// Navigate becomes Edit; Create from newAnnotation is kept so a cancel can still
			// remove the new annotation.
			if (_workingMode == WorkingMode.Navigate)
			{
				_workingMode = WorkingMode.Edit;
			}
			// The dialog is modeless; the result arrives through InkAccepted or InkCanceled,
			// handled by OuterInk_InkOk and OuterInk_InkCanceled.
			this._formOuterInkInput.Show();
			this._formOuterInkInput.BringToFront();
		}

		/// <summary>
		/// Restores the dialog's stored bounds or a 500 by 350 default offset by 300,200 from the
		/// main window, then moves it into the primary screen's working area.
		/// </summary>
		private void setOuterInkDialogBounds(FormOuterInkInput form)
		{
			PreferencesManager pm = PreferencesManager.Instance;	

			// Restore size/pos from main app or create a sensible default
			//
			Rectangle r = (Rectangle)pm.GetValue("Internal", "OuterInkDialogBounds", new Rectangle(this.Location.X + 300, this.Location.Y + 200, 500, 350));
			
			// Only the primary screen is considered, whatever screen the main window is on.
			Rectangle s = Screen.PrimaryScreen.WorkingArea;
			
			// fit rectangle into desktop dimensions
			//
			if (!s.Contains(r))
			{
				// Example: working area 0,0,1280,1024 and r = 1000,900,500,350. Right 1500 exceeds
				// 1280, so X = 1000-220 = 780; Bottom 1250 exceeds 1024, so Y = 900-226 = 674. The
				// size is kept.
				if (r.X < s.X)
				{
					r.X = s.X;
				}
				if (r.Y < s.Y)
				{
					r.Y = s.Y;
				}
				if (r.Right > s.Right)
				{
					r.X -= r.Right - s.Right;
				}
				if (r.Bottom > s.Bottom)
				{
					r.Y -= r.Bottom - s.Bottom;
				}
			}
			// The bounds are written back to preferences when the dialog closes.
			form.Bounds = r;
		}

		private void commitAnnotation()
		{	
			disableAnnotationCommitment();

			// The viewer's ink is copied into the annotation before the viewer leaves ink mode.
			writeBackAnnotation();

			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;

			// While the beside-picture dialog is still open, editing goes on in Edit mode.
			_workingMode = WorkingMode.Navigate;
			if (_formOuterInkInput != null)
			{
				_workingMode = WorkingMode.Edit;
			}

			// check maximum input ink capacity. If it exceeds it will be problematic to save the file as an EXIF tag 
			//
			if (_annotations.checkCapacity() < 0)
			{
				// Only a warning here; saveChangedImage refuses to save while the capacity is
				// exceeded.
				System.Windows.Forms.MessageBox.Show("Your Notes exceed the maximum size allowed in this version of the programm. Please reduce the number of Notes or reduce their internal complexity. We apologize for the inconvenience. Please check the p'Ink website at www.quadatra.com for updates", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			enableNavigation();
		}

		/// <summary>
		/// Ends in-picture editing without keeping the viewer's ink in the annotation.
		/// </summary>
		private void cancelAnnotation()
		{
			disableAnnotationCommitment();

			switch (_workingMode)
			{
			case WorkingMode.Create :
				// A newly created annotation is removed without a question, unless the
				// beside-picture dialog is still editing it.
				if (this._formOuterInkInput == null)
				{
					deleteAnnotation(true);
				}
				break;
			case WorkingMode.Edit :
				// InkControl is already false here, so if the host reports the selection through
				// AnnotationHost_OnSelectionChanged, that handler draws the annotation's stored
				// ink again.
				_viewer.ClearInk();
				_currentAnnotationHost.Select(_annotationIndex);
				break;
			}

			_viewer.DisplayMode = pink.ink.DisplayMode.Viewer;

			// With the dialog still open the working mode stays as it is.
			if (this._formOuterInkInput == null)
			{
				_workingMode = WorkingMode.Navigate;
			}
			enableNavigation();
		}

		/// <summary>
		/// Copies the viewer's current ink, its host rectangle and recognized text into the
		/// selected annotation and refreshes its display; without a valid selection nothing
		/// happens.
		/// </summary>
		private void writeBackAnnotation()
		{
			if (_annotationIndex >= 0 && _annotationIndex < _annotations.Count)
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					// GetInk fills inkHost with the rectangle the ink relates to; the rotate
					// methods change this rectangle together with the ink.
					Rectangle inkHost = new Rectangle(0, 0, 0, 0);
					_annotations[_annotationIndex].InnerInkData = _viewer.GetInk(ref inkHost);
					_annotations[_annotationIndex].InnerHost = inkHost;
					_annotations[_annotationIndex].InnerText = _viewer.GetRecognition(false);
					
					// The modification time is updated on every write-back.
					_annotations[_annotationIndex].Modified = DateTime.Now;
					this.Cursor = System.Windows.Forms.Cursors.Default;
					// Reassigning Annotation and Annotations makes the display control show the
					// new data.
					AnnotationDisplay ad = _currentAnnotationHost.GetControl(_annotationIndex);
					ad.Annotation = _annotations[_annotationIndex];
					ad.Annotations = _annotations;
				}
				catch (System.Exception ex)
				{
					// The wait cursor is reset before the error is passed on to the caller.
					this.Cursor = System.Windows.Forms.Cursors.Default;
					throw ex;
				}
			}
		}

		/// <summary>
		/// Hands the current collection to each display control; errors, for example fewer controls
		/// than annotations, are ignored.
		/// </summary>
		private void refreshAnnotations()
		{
			try
			{
				for (int i= 0; i < _annotations.Count; i++)
				{
					AnnotationDisplay ad = _currentAnnotationHost.GetControl(i);
					ad.Annotations = _annotations;
				}
			}
			catch
			{}
			
		}

		/// <summary>
		/// Colours the viewer board and moves selection focus between picture and annotation list;
		/// the stored client decides where new and edit open ink under auto-sense.
		/// </summary>
		private void setAutoSenseClient(AutoSenseClient client)
		{
			switch (client)
			{
			case AutoSenseClient.Viewer :
				this.panelViewerBoard.BackColor = this.BKG_COLOR_SELECTED;
				this._currentAnnotationHost.UpdateSelectionFocus(false);
				break;
			case AutoSenseClient.Host :
				this.panelViewerBoard.BackColor = this.BKG_COLOR_DESELECTED;
				this._currentAnnotationHost.UpdateSelectionFocus(true);
				break;
			}
			
			_autoSenseClient = client;
		}

		private void enableNavigation()
		{			
			// With the beside-picture dialog open only the editing buttons are touched, so
			// navigation stays blocked until the dialog closes.
			if (this._formOuterInkInput == null)
			{
				pinkActionPanel.EnablePreferences = true;
				pinkActionPanel.EnableOpenFile = true;
				// New, Edit and Delete need a writable file; Edit and Delete also need a selected
				// annotation.
				pinkActionPanel.EnableNewInk = !_isImageReadonly;
				pinkActionPanel.EnableEditInk = !_isImageReadonly && _annotations.Count > 0 && _annotationIndex != -1;
				pinkActionPanel.EnableDeleteInk = !_isImageReadonly && _annotations.Count > 0 && _annotationIndex != -1;
				pinkActionPanel.EnableExport = true;
				pinkActionPanel.EnablePostcard = true;
				pinkActionPanel.EnableMail = true;
				pinkActionPanel.EnableDisableAnnotations = true;
				pinkActionPanel.EnableFormatting = false;

				pinkNaviPanel.EnableNext = true;
				pinkNaviPanel.EnablePrevious = true;
				pinkNaviPanel.EnableReload = true;
				pinkNaviPanel.EnableSlideShow = true;
				pinkNaviPanel.EnableDelete = !_isImageReadonly;
				// Save is offered only for a writable file with pending changes.
				pinkNaviPanel.EnableSave = !_isImageReadonly && _mustSaveImage;

				this._hostAnnotationsPortrait.EnableSelectionChange = true;
				this._hostAnnotationsLandscape.EnableSelectionChange = true;

				_searchDialogLandscape.SearchEnabled = true;	
			}
			else
			{
				pinkActionPanel.EnableEditInk = !_isImageReadonly;
				pinkActionPanel.EnableFormatting = true;
			}
		}
		
		private void disableNavigation()
		{
			// Preferences stays usable only while no picture is loaded; Open File is not touched
			// here, callers set it.
			pinkActionPanel.EnablePreferences = (_viewer.ImageName == null);
			pinkActionPanel.EnableNewInk = false;
			pinkActionPanel.EnableEditInk = false;
			pinkActionPanel.EnableDeleteInk = false;
			pinkActionPanel.EnableExport = false;
			pinkActionPanel.EnablePostcard = false;
			pinkActionPanel.EnableMail = false;
			pinkActionPanel.EnableDisableAnnotations = false;

			pinkNaviPanel.EnableNext = false;
			pinkNaviPanel.EnablePrevious = false;
			pinkNaviPanel.EnableReload = false;
			pinkNaviPanel.EnableSlideShow = false;
			pinkNaviPanel.EnableDelete = false;
			pinkNaviPanel.EnableSave = false;

			this._hostAnnotationsPortrait.EnableSelectionChange = false;
			this._hostAnnotationsLandscape.EnableSelectionChange = false;

			this._searchDialogLandscape.SearchEnabled = false;			
		}

		private void enableImageEditing()
		{
			pinkNaviPanel.EnableActualSize = true;
			pinkNaviPanel.EnableBestFit = true;
			pinkNaviPanel.EnableRotateCW = true;
			pinkNaviPanel.EnableRotateCCW = true;
			pinkNaviPanel.EnableZoomIn = true;
			pinkNaviPanel.EnableZoomOut = true;			
		}

		private void disableImageEditing()
		{
			pinkNaviPanel.EnableActualSize = false;
			pinkNaviPanel.EnableBestFit = false;
			pinkNaviPanel.EnableRotateCW = false;
			pinkNaviPanel.EnableRotateCCW = false;
			pinkNaviPanel.EnableZoomIn = false;
			pinkNaviPanel.EnableZoomOut = false;
		}

		/// <summary>
		/// Used after a successful navigation, reload or delete.
		/// </summary>
		private void setNormalWorkingMode()
		{
			enableImageEditing();
			enableNavigation();
		}

		/// <summary>
		/// Used when a picture cannot be loaded: previous, next and reload stay usable so the user
		/// can move on, everything else is off and the annotation count shows 0.
		/// </summary>
		private void limit2Navigation()
		{
			pinkActionPanel.EnablePreferences = true;
			pinkActionPanel.AnnotationCount = 0;
			pinkActionPanel.EnableNewInk = false;
			pinkActionPanel.EnableEditInk = false;
			pinkActionPanel.EnableDeleteInk = false;
			pinkActionPanel.EnableExport = false;
			pinkActionPanel.EnablePostcard = false;
			pinkActionPanel.EnableMail = false;

			pinkNaviPanel.EnableNext = true;
			pinkNaviPanel.EnablePrevious = true;
			pinkNaviPanel.EnableReload = true;
			pinkNaviPanel.EnableSlideShow = false;
			pinkNaviPanel.EnableDelete = false;
			pinkNaviPanel.EnableSave = false;

			pinkNaviPanel.EnableActualSize = false;
			pinkNaviPanel.EnableBestFit = false;
			pinkNaviPanel.EnableRotateCW = false;
			pinkNaviPanel.EnableRotateCCW = false;
			pinkNaviPanel.EnableZoomIn = false;
			pinkNaviPanel.EnableZoomOut = false;		
		}
		
		/// <summary>
		/// InkControl shows the viewer's accept and cancel controls, wired to commitAnnotation and
		/// cancelAnnotation; tooltips are off while drawing.
		/// </summary>
		private void enableAnnotationCommitment()
		{
			_viewer.InkControl = true;
			this.pinkActionPanel.EnableFormatting = true;
			_viewer.ToolTips = false;
		}

		private void disableAnnotationCommitment()
		{
			_viewer.InkControl = false;
			_viewer.ToolTips = true;
			// Formatting stays on while the beside-picture dialog is open, since its ink areas
			// still use the tools.
			if (this._formOuterInkInput != null)
			{
				this.pinkActionPanel.EnableFormatting = true;				
			}
			else
			{
				this.pinkActionPanel.EnableFormatting = false;				
			}
		}

		/// <summary>
		/// Removes the selected annotation, asking first unless forceDelete is set or the
		/// AskBeforeDeleteAnnotation preference is off, then selects a neighbour.
		/// </summary>
		private void deleteAnnotation(bool forceDelete)
		{
			// Without a valid selection only a message is shown.
			if (_annotationIndex >= 0 && _annotationIndex < _annotations.Count)
			{
				if (forceDelete 
					|| !(bool)PreferencesManager.Instance.GetValue("Common", "AskBeforeDeleteAnnotation", true)
					|| System.Windows.Forms.MessageBox.Show("Do you really want to delete the selected Annotation?", "Delete Annotation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					WavPlayer.Play("delete");

					// The display control is removed before the data entry so both lists drop the
					// same index. The host hands the removed display back undisposed.
					AnnotationDisplay removed = this._currentAnnotationHost.Remove(_annotationIndex);
					if (removed != null)
						removed.Dispose();
					_annotations.Delete(_annotationIndex);
					// Deleting counts as a change that must be saved.
					pinkNaviPanel.EnableSave = _mustSaveImage = true;

					// The entry that moved into the freed index is selected, otherwise the
					// previous one. Example: with 3 annotations and index 2 deleted, Count is 2,
					// so index 1 is selected; deleting the only one sets -1 and clears the
					// picture's ink.
					if (_annotationIndex >= 0 && _annotationIndex < _annotations.Count)
					{
						_currentAnnotationHost.Select(_annotationIndex);
						Annotation a = _annotations[_annotationIndex];
						if (a != null)
						{
							_viewer.SetInk(a.InnerInkData, a.InnerHost);
						}
					}
					else if (_annotationIndex-1 >= 0 && _annotationIndex-1 < _annotations.Count)
					{
						_annotationIndex -= 1;
						_currentAnnotationHost.Select(_annotationIndex);
						Annotation a = _annotations[_annotationIndex];
						if (a != null)
						{
							_viewer.SetInk(a.InnerInkData, a.InnerHost);
						}
					}
					else 
					{
						_annotationIndex = -1;
						pinkActionPanel.EnableEditInk = false;
						pinkActionPanel.EnableDeleteInk = false;
						this._viewer.ClearInk();
					}

					
					// The action panel's counter follows the removal.
					pinkActionPanel.AnnotationCount--;				
				}
			}
			else
			{
				MessageBox.Show("No Annotation selected", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);			
			}
		}

		/// <summary>
		/// Redraws in the viewer the stored ink of each display control marked as selected.
		/// </summary>
		private void discardAnnotation()
		{
			for (int i = 0; i < _currentAnnotationHost.ItemCount; i++)
			{
				AnnotationDisplay ad = _currentAnnotationHost.GetControl(i);
				if (ad.Selected)
				{
					Annotation annotation = ad.Annotation;
					if (annotation != null)
					{										
						_viewer.SetInk(annotation.InnerInkData, annotation.InnerHost);
					}
				}
			}
		}

		/// <summary>
		/// Loads the current picture from disk again, dropping pending changes without saving;
		/// returns the index, or -1 when not in Navigate, without a valid index or when loading
		/// fails.
		/// </summary>
		private int reload()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return -1;
			}
			if (_imageIndex >= 0 && _imageIndex < _images.Count)
			{				
				if (!loadImage((string)_images[_imageIndex])) return -1;
				WavPlayer.Play("reload");
				// The reloaded picture has no pending changes.
				pinkNaviPanel.EnableSave = _mustSaveImage = false;

				return _imageIndex;
			}
			return -1;
		}

		/// <summary>
		/// Moves to the next picture and wraps from the last to the first. Returns -1 when not in
		/// Navigate or the load fails, 0 when the user refused to leave the picture with pending
		/// changes.
		/// </summary>
		private int navigateNext()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return -1;
			}

			if (!saveChangedImage()) return 0;

			// Example: 5 pictures at index 4 go to index 0; with _imageIndex at -1 and pictures
			// listed, the else branch also starts at 0.
			if (_imageIndex >= 0 && (_imageIndex+1) < _images.Count)
			{				
				if (!loadImage((string)_images[++_imageIndex])) return -1;
				WavPlayer.Play("next");
			}
			else if (_images.Count > 0)
			{
				_imageIndex = 0;
				if (!loadImage((string)_images[_imageIndex])) return -1;
				WavPlayer.Play("next");
			}
			// The newly loaded picture starts without pending changes.
			pinkNaviPanel.EnableSave = _mustSaveImage = false;
			return _imageIndex;
		}

		/// <summary>
		/// Mirror of navigateNext: wraps from the first picture to the last, with the same return
		/// values.
		/// </summary>
		private int navigatePrev()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return -1;
			}

			if (!saveChangedImage()) return 0;
			
			// Example: index 0 of 5 goes to index 4.
			if ((_imageIndex-1) >= 0 && (_imageIndex) < _images.Count)
			{				
				if (!loadImage((string)_images[--_imageIndex])) return -1;
				WavPlayer.Play("prev");
			}
			else if (_images.Count > 0)
			{
				_imageIndex = _images.Count-1;
				if (!loadImage((string)_images[_imageIndex])) return -1;
				WavPlayer.Play("prev");
			}
			pinkNaviPanel.EnableSave = _mustSaveImage = false;
			return _imageIndex;
		}

		/// <summary>
		/// BestFit fits the picture into the viewer; Original shows it at its pixel size.
		/// </summary>
		private void viewerAutoSize()
		{			
			this._viewer.SizeMode = pink.ink.SizeMode.BestFit;
		}

		private void viewerRealSize()
		{
			this._viewer.SizeMode = pink.ink.SizeMode.Original;
		}

		private void viewerZoomOut()
		{
			this._viewer.ZoomOut();
		}

		private void viewerZoomIn()
		{
			this._viewer.ZoomIn();			
		}

		/// <summary>
		/// Rotates the picture by 270 degrees. The stored ink of every annotation except the
		/// selected one is rotated with rotateInk, which also updates its host rectangle; the
		/// selected one's ink is on the viewer and turns with it.
		/// </summary>
		private void viewerRotateCounterClockWise()
		{
			try
			{
				try
				{
					// Errors while rotating stored ink are ignored, so the picture still rotates.
					for (int i = 0; i < this._annotations.Count; i++)
					{
						if(i != _annotationIndex)
						{
							Rectangle rect = _annotations[i].InnerHost;
							_annotations[i].InnerInkData = this._viewer.rotateInk(270,_annotations[i].InnerInkData, ref rect);
							_annotations[i].InnerHost = rect;
						}
					}
				}
				catch
				{}
				// The viewer rotates the picture and the ink it shows.
				_viewer.RotateCounterClockwise();

				// The selected annotation takes its rotated ink and rectangle back from the
				// viewer.
				if (this._annotationIndex >= 0)
				{					
					Rectangle rect = new Rectangle(0, 0, 0, 0);
					_annotations[_annotationIndex].InnerInkData = this._viewer.GetInk(ref rect);
					_annotations[_annotationIndex].InnerHost = rect;
				}

				// For a writable file, the SaveRotatedImages preference saves the rotation at
				// once; otherwise only the Save button is enabled and _mustSaveImage is left as it
				// was.
				if (!_isImageReadonly)
				{
					// rotating doesn't matter we can deal with it as it refreshes our host rect
					//

					if ((bool)PreferencesManager.Instance.GetValue("Common", "SaveRotatedImages", false))
					{
						_mustSaveImage = true;
						saveChangedImage();
					}
					else
					{
						pinkNaviPanel.EnableSave = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not rotate Picture" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same steps as viewerRotateCounterClockWise with 90 degrees and a clockwise turn of the
		/// viewer.
		/// </summary>
		private void viewerRotateClockWise()
		{
			try
			{
				try
				{
					for (int i = 0; i < this._annotations.Count; i++)
					{
						if(i != _annotationIndex)
						{
							Rectangle rect = _annotations[i].InnerHost;
							_annotations[i].InnerInkData = this._viewer.rotateInk(90,_annotations[i].InnerInkData, ref rect);
							_annotations[i].InnerHost = rect;
						}
					}
				}
				catch
				{}
				_viewer.RotateClockwise();
				
				if (this._annotationIndex >= 0)
				{					
					Rectangle rect = new Rectangle(0, 0, 0, 0);
					_annotations[_annotationIndex].InnerInkData = this._viewer.GetInk(ref rect);
					_annotations[_annotationIndex].InnerHost = rect;
				}

				if (!_isImageReadonly)
				{
					// rotating doesn't matter we can deal with it as it refreshes our host rect
					//
					if ((bool)PreferencesManager.Instance.GetValue("Common", "SaveRotatedImages", false))
					{
						_mustSaveImage = true;
						saveChangedImage();
					}
					else
					{
						pinkNaviPanel.EnableSave = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not rotate Picture" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void export()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return;
			}
			// Pending changes are saved first, and the display controls get the current collection
			// before the export dialog opens.
			if (!saveChangedImage()) return;

			refreshAnnotations();
			try
			{
				if (_images != null && _images.Count > 0)
				{
					FormExport fe = new FormExport();
					// The whole folder list is handed over, with the first picture selected, not
					// the one shown.
					fe.FileList = _images;
					fe.SelectedFileIndex = 0;
					WavPlayer.Play("export");
					fe.ShowDialog();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No Pictures available export", TITLE);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Error exporting Pictures" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
		}

		/// <summary>
		/// Saves the current picture with its annotations into a temporary file, leaving the
		/// original untouched, and starts the postcard helper from the application folder on it.
		/// </summary>
		private void sendPostCard()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return;
			}
			
			// save changes and write them into a temporary file to use them in post card :-)
			//
			string tempFile = Path.GetTempFileName();

			try
			{
				// Without a named picture nothing is sent; the temporary file from GetTempFileName
				// is left as created.
				if (_viewer.Image  == null
					|| _viewer.ImageName == null
					|| _viewer.ImageName.Length == 0)
				{
					return;
				}

				// Annotations are written into the in-memory image, then the image is saved to the
				// temporary file as JPEG with the preference quality.
				_annotations.Write(_viewer.Image);

				if (_jpegCodec == null)
				{
					initJpegCodec();
				}
				EncoderParameters ep = new EncoderParameters();
				ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)(int)PreferencesManager.Instance.GetValue("Common", "ImageCompressionRate", 98));

				_viewer.Image.Save(tempFile, _jpegCodec, ep);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not send p'Ink Postcard" + Environment.NewLine + Environment.NewLine + "Temporary Picture file could not be written - " + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// write out temporary file to send it to postcard server process
			//
			try
			{
				WavPlayer.Play("postcard");
				// Arguments are the quoted temporary path and the selected annotation index, -1
				// when none is selected.
				System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "pink.main.postcard.exe", "\"" + tempFile + "\" "  + this._annotationIndex);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not send p'Ink Postcard " + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}			
		}

		/// <summary>
		/// Same steps as sendPostCard, but starts the mail helper.
		/// </summary>
		private void sendMail()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return;
			}

			string tempFile = Path.GetTempFileName();

			// save changes and write them into a temporary file to use them in mail server process :-)
			//
			try
			{
				if (_viewer.Image  == null
					|| _viewer.ImageName == null
					|| _viewer.ImageName.Length == 0)
				{
					return;
				}

				PreferencesManager pm = PreferencesManager.Instance;

				_annotations.Write(_viewer.Image);

				if (_jpegCodec == null)
				{
					initJpegCodec();
				}
				EncoderParameters ep = new EncoderParameters();
				ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)(int)pm.GetValue("Common", "ImageCompressionRate", 98));

				_viewer.Image.Save(tempFile, _jpegCodec, ep);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not send p'Ink email" + Environment.NewLine + Environment.NewLine + "Temporary Picture file could not be written - " + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// write out temporary file to send it to mail server process
			//
			try
			{
				WavPlayer.Play("mail");
				// Same arguments as for the postcard helper: quoted temporary path and selected
				// annotation index.
				System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "pink.main.mail.exe", "\"" + tempFile + "\" "  + this._annotationIndex);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not send p'Ink email" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}			
		}

		/// <summary>
		/// Shows all listed pictures starting at the current one, after saving pending changes.
		/// </summary>
		private void slideShow()
		{
			if (_workingMode != WorkingMode.Navigate)
			{
				return;
			}
			if (!saveChangedImage()) return;

			try
			{
				PreferencesManager pm = PreferencesManager.Instance;

				SlideShow s = new SlideShow();
				s.Images = (string[])this._images.ToArray(typeof(string));

				s.ImageIndex = this._imageIndex;
				// Annotations appear only when they are enabled on the action panel and the slide
				// show preference allows it; picture and beside-picture parts are switched
				// separately.
				s.ShowAnnotations = (this.pinkActionPanel.EnableAnnotations && (bool)pm.GetValue("SlideShow", "ShowAnnotations", true));
				s.ShowInnerAnnotation = (bool)pm.GetValue("SlideShow", "ShowPictureAnnotation", true);
				s.ShowOuterAnnotation = (bool)pm.GetValue("SlideShow", "ShowBesideAnnotation", true);
				s.HideEmptyOuterAnnotation = (bool)pm.GetValue("SlideShow", "HideEmptyBesideAnnotation", true);

				s.Show();
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not run slideshow" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
		}
		
		private void print()
		{
			try
			{
				if (_workingMode != WorkingMode.Navigate)
				{
					return;
				}
				// Pending changes are handled before printing.
				saveChangedImage();
				if (_imageIndex >= 0 && _imageIndex < _images.Count)
				{			
				
					// Only the whole picture is printed, so page ranges are turned off; the page
					// is drawn by printDocument_PrintPage.
					this.printDialog.Document = this.printDocument;
					this.printDialog.AllowSomePages = false;

					if (printDialog.ShowDialog() == DialogResult.OK)
					{
						this.printDocument.DocumentName = _viewer.ImageName;
						this.printDocument.Print();
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not print picture" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}
		}

		/// <summary>
		/// Deletes the current picture file after an optional question, then shows the picture that
		/// takes its place in the list, or clears the window when none is left.
		/// </summary>
		private void delete()
		{					
			if (_workingMode != WorkingMode.Navigate)
			{
				return;
			}
			if (_imageIndex >= 0 && _imageIndex < _images.Count)
			{
				if (!(bool)PreferencesManager.Instance.GetValue("Common", "AskBeforeDeleteImage", true)
					|| System.Windows.Forms.MessageBox.Show("Do you really want to delete the current Picture file permanently from your disk?", "Delete Picture File", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{			
					string fileName = (string)_images[_imageIndex];
			
					try
					{
						// Viewer and annotation list are cleared before the file is deleted.
						this._viewer.ClearInk();
						this._viewer.Clear();
						this._currentAnnotationHost.RemoveAll();
						this.pinkActionPanel.AnnotationCount = 0;

						System.IO.File.Delete(fileName);
						
						WavPlayer.Play("recycle");
						// After removal, _imageIndex points at the next picture, or one past the
						// end if the last was deleted.
						_images.RemoveAt(_imageIndex);

					}
					catch (System.Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("Can not delete Picture" + Environment.NewLine + Environment.NewLine + fileName + "." + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
						this._currentAnnotationHost.RemoveAll();
						this._viewer.ClearInk();
						// If the delete fails, the index moves to the next picture, wrapping to 0,
						// and the list is left as it was.
						if (_imageIndex >= 0 && (_imageIndex+1) < _images.Count)
							_imageIndex += 1;
						else
							_imageIndex = 0;
					}
				
					// Example: [a, b, c] with c deleted leaves [a, b] and index 2, which equals
					// Count, so index 0 and picture a are loaded. The working mode is Navigate
					// here, as reload requires.
					if (_imageIndex < _images.Count)
					{
						reload();
						setNormalWorkingMode();
					}
					else if (_images.Count > 0)
					{
						_imageIndex = 0;
						reload();
						setNormalWorkingMode();
					}
					else
					{
						// With no pictures left the window returns to its empty state.
						_imageIndex = -1;
						_viewer.ClearInk();
						_viewer.Clear();
						disableNavigation();
						disableImageEditing();
					}
				}
			}
		}

		private void help()
		{
			MessageBox.Show("No help available", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		/// <summary>
		/// Rebuilds _annotations and the host's controls from the viewer's current image; on any
		/// error a message names the picture if known.
		/// </summary>
		private void displayInkAnnotations()
		{			
			try
			{
				// Old ink, controls and collection are dropped first, so a picture without
				// annotations shows an empty list.
				_viewer.ClearInk();
				_currentAnnotationHost.RemoveAll();

				if (_annotations != null)
				{
					_annotations.Clear();
					_annotations = null;
				}
				_annotationIndex = -1;

				// Without an image or annotations the method stops with _annotations possibly null
				// and _annotationIndex at -1.
				if (_viewer.Image == null) return;

				_annotations = Annotations.Read(_viewer.Image);

				if (_annotations == null) return;

				ArrayList adl = new ArrayList();
				for (int i= 0; i < _annotations.Count; i++)
				{
					Annotation a = _annotations[i];
					// Null entries get no display control.
					if (a != null)
					{
						adl.Add(new AnnotationDisplay(a,_annotations));
					}
				}
				// Layout is suspended while all controls are added in one call.
				this.SuspendLayout();
				_currentAnnotationHost.Add((AnnotationDisplay[])adl.ToArray(typeof(AnnotationDisplay)));
				// The first annotation is selected only if the user had a selection or re-enabled
				// annotations before.
				if (this._rememberAnnotationSelect && _annotations.Count > 0)
				{
					this._annotationIndex = 0;
					_currentAnnotationHost.Select(_annotationIndex);
				}
				pinkActionPanel.AnnotationCount = _annotations.Count;
				this.ResumeLayout();
			}
			catch (System.Exception ex)
			{
				if (_viewer.ImageName != null)
				{
					System.Windows.Forms.MessageBox.Show("Can not read Annotations from Picture" + Environment.NewLine + Environment.NewLine + _viewer.ImageName + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Can not read Annotations from Picture" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}
		
		/// <summary>
		/// Opens the preferences dialog with the installed recognizers; after OK the changed hand
		/// mode, recognizer and assistant setting are read back and applied.
		/// </summary>
		private void setPreferences()
		{
			Preferences preferences = new Preferences();
			PreferencesManager pm = PreferencesManager.Instance;

			preferences.Recognizers = _viewer.Recognizers;
			preferences.Recognizer = _viewer.Recognizer;

			WavPlayer.Play("preferences");
			if (preferences.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Hand mode is read from the stored preference and applied only when it
					// changed.
					HandMode handMode = ((bool)pm.GetValue("Common", "RightHander", true)) ? HandMode.Right : HandMode.Left;
					if (this._handMode != handMode)
					{
						this._handMode = handMode;
						this.switchHandMode(this._handMode);
					}
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Can not switch hand mode" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				try
				{
					// A recognizer is applied only when one was chosen and it differs from the
					// current one.
					if (preferences.Recognizer != null && !preferences.Recognizer.Equals(_viewer.Recognizer))
					{
						_viewer.Recognizer = preferences.Recognizer;
					}
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Can not set recognizer" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Assistant hints stay active only while no picture is loaded.
				_assistantActive = (bool)pm.GetValue("Common", "ShowAssistant", true) && (_viewer.ImageName == null);
			}
		}

		/// <summary>
		/// Moves the panes between the landscape and portrait layouts according to _orientation.
		/// </summary>
		private void switchOrientation(Orientation orientation)
		{
			// Both hosts must exist, since their content is swapped.
			if ( _hostAnnotationsLandscape == null || _hostAnnotationsPortrait == null) return;

			if (this._orientation == Orientation.Portrait)
			{
				// portrait
				this.btnLabelLeftPane.Visible = this.btnLabelLeftPane.Enabled = false;
				this.btnLabelRightPane.Visible = this.btnLabelRightPane.Enabled = false;
				this.btnLabelTopPane.Visible = this.btnLabelTopPane.Enabled = true;
				this.btnLabelBottomPane.Visible = this.btnLabelBottomPane.Enabled = true;

				// The annotation controls move from the landscape host to the portrait host.
				_hostAnnotationsLandscape.swap(_hostAnnotationsPortrait);

				// An open side board is closed and the matching top or bottom board opened. In
				// right-hand mode the left board holds search, so it maps to the top board, and
				// the right board holds annotations, so it maps to the bottom board; left-hand
				// mode maps the other way.
				if (panelLeftBoard.Visible)
				{
					this.btnLabelLeftPane_Click(this, new EventArgs());
					if (_handMode == HandMode.Right) 
						this.btnLabelTopPane_Click(this, new EventArgs());
					else
						this.btnLabelBottomPane_Click(this, new EventArgs());
				}
				if (panelRightBoard.Visible)
				{
					this.btnLabelRightPane_Click(this, new EventArgs());
					if (_handMode == HandMode.Right) 
						this.btnLabelBottomPane_Click(this, new EventArgs());
					else
						this.btnLabelTopPane_Click(this, new EventArgs());
				}
			}
			else
			{
				// landscape
				this.btnLabelLeftPane.Visible = this.btnLabelLeftPane.Enabled = true;
				this.btnLabelRightPane.Visible = this.btnLabelRightPane.Enabled = true;
				this.btnLabelTopPane.Visible = this.btnLabelTopPane.Enabled = false;
				this.btnLabelBottomPane.Visible = this.btnLabelBottomPane.Enabled = false;

				// The annotation controls move back to the landscape host, and open top/bottom
				// boards are mapped back to the side that holds the same content in the current
				// hand mode.
				_hostAnnotationsPortrait.swap(_hostAnnotationsLandscape);

				if (panelBottomBoard.Visible)
				{
					this.btnLabelBottomPane_Click(this, new EventArgs());
					if (_handMode == HandMode.Right) 
						this.btnLabelRightPane_Click(this, new EventArgs());
					else
						this.btnLabelLeftPane_Click(this, new EventArgs());
				}
				if (panelTopBoard.Visible)
				{
					this.btnLabelTopPane_Click(this, new EventArgs());
					if (_handMode == HandMode.Right) 
						this.btnLabelLeftPane_Click(this, new EventArgs());
					else
						this.btnLabelRightPane_Click(this, new EventArgs());
				}
			}		
		}

		/// <summary>
		/// Swaps the search and annotations boards between left and right and moves the top/bottom
		/// buttons to the matching edge, reopening whatever was open so the same content stays
		/// visible.
		/// </summary>
		private void switchHandMode(HandMode handMode)
		{
			// Open boards are closed first so the content can be moved while hidden.
			bool isLeftOpen = this.panelLeftBoard.Visible;
			bool isRightOpen = this.panelRightBoard.Visible;

			if (isLeftOpen)
				this.btnLabelLeftPane_Click(this, new EventArgs());
			if (isRightOpen)
				this.btnLabelRightPane_Click(this, new EventArgs());

			if (handMode == HandMode.Right)
			{
				// Right-hand mode anchors the top and bottom buttons to the right edge, one pixel
				// inside the workplace panel.
				this.btnLabelTopPane.Location = new Point(this.panelWorkPlaceForm.Location.X + this.panelWorkPlaceForm.Width - this.btnLabelTopPane.Width - 1, this.btnLabelTopPane.Location.Y);
				this.btnLabelBottomPane.Location = new Point(this.panelWorkPlaceForm.Location.X + this.panelWorkPlaceForm.Width - this.btnLabelBottomPane.Width - 1, this.btnLabelBottomPane.Location.Y);
				this.btnLabelTopPane.Anchor = AnchorStyles.Right | AnchorStyles.Top;
				this.btnLabelBottomPane.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

				// Each panel is removed from its board before being added to the other, and the
				// board's width is set to the panel's width.
				this.panelLeftBoard.Controls.Remove(this.panelAnnotationsLandscape);
				this.panelRightBoard.Controls.Remove(this.panelSearchLandscape);
				this.panelLeftBoard.Width = this.panelSearchLandscape.Width;
				this.panelLeftBoard.Controls.Add(this.panelSearchLandscape);
				this.panelRightBoard.Width = this.panelAnnotationsLandscape.Width;
				this.panelRightBoard.Controls.Add(this.panelAnnotationsLandscape);
				// The animators are pointed at the new contents so they slide the right panels.
				this._leftBoardAnimator.Content = this.panelSearchLandscape;
				this._rightBoardAnimator.Content = this.panelAnnotationsLandscape;

				this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Search for annotated Pictures");
				this.toolTip1.SetToolTip(this.btnLabelRightPane, "Show Annotations for the current Picture");
			}
			else
			{
				this.btnLabelTopPane.Location = new Point(this.panelWorkPlaceForm.Location.X + 1, this.btnLabelTopPane.Location.Y);
				this.btnLabelBottomPane.Location = new Point(this.panelWorkPlaceForm.Location.X + 1, this.btnLabelBottomPane.Location.Y);	
				this.btnLabelTopPane.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				this.btnLabelBottomPane.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;

				this.panelLeftBoard.Controls.Remove(this.panelSearchLandscape);
				this.panelRightBoard.Controls.Remove(this.panelAnnotationsLandscape);
				this.panelLeftBoard.Width = this.panelAnnotationsLandscape.Width;
				this.panelLeftBoard.Controls.Add(this.panelAnnotationsLandscape);
				this.panelRightBoard.Width = this.panelSearchLandscape.Width;
				this.panelRightBoard.Controls.Add(this.panelSearchLandscape);
				this._leftBoardAnimator.Content = this.panelAnnotationsLandscape;
				this._rightBoardAnimator.Content = this.panelSearchLandscape;

				this.toolTip1.SetToolTip(this.btnLabelRightPane, "Search for annotated Pictures");
				this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Show Annotations for the current Picture");
			}

			// A board open on the left reopens on the right and vice versa, because its content
			// moved there. Example: annotations open on the right, switching to left hand reopens
			// them on the left.
			if (isLeftOpen)
				this.btnLabelRightPane_Click(this, new EventArgs());
			if (isRightOpen)
				this.btnLabelLeftPane_Click(this, new EventArgs());
		}

		/// <summary>
		/// Shows the annotations board if hidden: bottom in portrait, otherwise right for right
		/// hand and left for left hand. The pane handlers toggle, so visibility is checked first.
		/// </summary>
		private void openAnnotationBoard()
		{
			if (_orientation == Orientation.Portrait)
			{
				if (!panelBottomBoard.Visible)
					btnLabelBottomPane_Click(this, new EventArgs());
			}
			else
			{
				if (_handMode == HandMode.Right)
				{
					if (!panelRightBoard.Visible)
						btnLabelRightPane_Click(this, new EventArgs());
				}
				else
				{
					if (!panelLeftBoard.Visible)
						btnLabelLeftPane_Click(this, new EventArgs());
				}
			}		
		}

		/// <summary>
		/// Hides the annotations board chosen by the same rules as openAnnotationBoard.
		/// </summary>
		private void closeAnnotationBoard()
		{
			if (_orientation == Orientation.Portrait)
			{
				if (panelBottomBoard.Visible)
					btnLabelBottomPane_Click(this, new EventArgs());
			}
			else
			{
				if (_handMode == HandMode.Right)
				{
					if (panelRightBoard.Visible)
						btnLabelRightPane_Click(this, new EventArgs());
				}
				else
				{
					if (panelLeftBoard.Visible)
						btnLabelLeftPane_Click(this, new EventArgs());
				}
			}		
		}
		
		/// <summary>
		/// Builds and sets the window caption and returns it; a null or empty name shows only
		/// TITLE.
		/// </summary>
		private string SetTitle(string fileName, Image image)
		{
			if (fileName == null || fileName.Length == 0)
			{
				this.Text = TITLE;
			}
			else
			{
				// Details are pixel size, file size and read-only state, joined by commas.
				string t = "";
				if (image != null)
				{
					t = image.Width.ToString() + " x " + image.Height.ToString();
				}
			
				if (_fileInfo != null)
				{
					long fileSize = _fileInfo.Length;
					// Under 1024 bytes the size shows in bytes, under 1048576 in whole KB (2048
					// gives "2 KB").
					if (fileSize < 1024) // < KB
					{
						t += (t.Length > 0 ? ", " : "") + fileSize.ToString() + " Bytes";
					}
					else if (fileSize < 1048576) // < MB = 1024 KB
					{
						t += (t.Length > 0 ? ", " : "") + ((int)(fileSize/1024d)).ToString() + " KB";
					}
					else
					{
						// Example: 1536000 bytes give 1536000/1024/1024 = 1.46484375, shown as
						// "1.46 MB".
						t += (t.Length > 0 ? ", " : "") + (fileSize/1024d/1024d).ToString("0.##") + " MB";
					}
				}

				if (_isImageReadonly)
				{
					t += (t.Length > 0 ? ", " : "") + "Read-only";
				}

				// Names longer than 80 characters keep their last 80, prefixed with "... ", so the
				// file name stays readable.
				string file = fileName.Length > 80 ? "... " + fileName.Substring(fileName.Length-80) : fileName;
				this.Text = " " + file + " - " + TITLE + (t.Length > 0 ? " (" + t + ")" : "");
			}
			return this.Text;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.btnLabelLeftPane = new System.Windows.Forms.Label();
			this.ilLeftPaneButton = new System.Windows.Forms.ImageList(this.components);
			this.btnLabelRightPane = new System.Windows.Forms.Label();
			this.ilRightPaneButton = new System.Windows.Forms.ImageList(this.components);
			this.btnLabelTopPane = new System.Windows.Forms.Label();
			this.ilTopPaneButton = new System.Windows.Forms.ImageList(this.components);
			this.ilBottomPaneButton = new System.Windows.Forms.ImageList(this.components);
			this.btnLabelBottomPane = new System.Windows.Forms.Label();
			this.panelWorkPlaceForm = new System.Windows.Forms.Panel();
			this.panelWorkPlaceBoards = new System.Windows.Forms.Panel();
			this.panelWorkPlaceLeftRightViewerBoards = new System.Windows.Forms.Panel();
			this.panelViewerBoard = new System.Windows.Forms.Panel();
			this.splitterPanelRightBoard = new System.Windows.Forms.Splitter();
			this.panelRightBoard = new System.Windows.Forms.Panel();
			this.panelAnnotationsLandscape = new System.Windows.Forms.Panel();
			this.panelAnnotationsLandscapeRound = new System.Windows.Forms.Panel();
			this.panelAnnotationsLandscapeHost = new System.Windows.Forms.Panel();
			this.splitterPanelLeftBoard = new System.Windows.Forms.Splitter();
			this.panelLeftBoard = new System.Windows.Forms.Panel();
			this.panelSearchLandscape = new System.Windows.Forms.Panel();
			this.splitterPanelBottomBoard = new System.Windows.Forms.Splitter();
			this.panelBottomBoard = new System.Windows.Forms.Panel();
			this.panelAnnotationsPortrait = new System.Windows.Forms.Panel();
			this.panelAnnotationsPortraitRound = new System.Windows.Forms.Panel();
			this.panelAnnotationsPortraitHost = new System.Windows.Forms.Panel();
			this.splitterPanelTopBoard = new System.Windows.Forms.Splitter();
			this.panelTopBoard = new System.Windows.Forms.Panel();
			this.panelSearchPortrait = new System.Windows.Forms.Panel();
			this.splitterPanelWorkPlaceBottomBar = new System.Windows.Forms.Splitter();
			this.splitterPanelWorkPlaceTopBar = new System.Windows.Forms.Splitter();
			this.panelWorkPlaceBottomBar = new System.Windows.Forms.Panel();
			this.pinkNaviPanel = new pink.xui.PinkNaviPanel();
			this.panelWorkPlaceTopBar = new System.Windows.Forms.Panel();
			this.pinkActionPanel = new pink.xui.PinkActionPanel();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.checkBoxRightHand = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelWorkPlaceForm.SuspendLayout();
			this.panelWorkPlaceBoards.SuspendLayout();
			this.panelWorkPlaceLeftRightViewerBoards.SuspendLayout();
			this.panelRightBoard.SuspendLayout();
			this.panelAnnotationsLandscape.SuspendLayout();
			this.panelAnnotationsLandscapeRound.SuspendLayout();
			this.panelLeftBoard.SuspendLayout();
			this.panelBottomBoard.SuspendLayout();
			this.panelAnnotationsPortrait.SuspendLayout();
			this.panelAnnotationsPortraitRound.SuspendLayout();
			this.panelTopBoard.SuspendLayout();
			this.panelWorkPlaceBottomBar.SuspendLayout();
			this.panelWorkPlaceTopBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnLabelLeftPane
			// 
			this.btnLabelLeftPane.BackColor = System.Drawing.Color.Transparent;
			this.btnLabelLeftPane.ImageIndex = 0;
			this.btnLabelLeftPane.ImageList = this.ilLeftPaneButton;
			this.btnLabelLeftPane.Location = new System.Drawing.Point(1, 115);
			this.btnLabelLeftPane.Name = "btnLabelLeftPane";
			this.btnLabelLeftPane.Size = new System.Drawing.Size(14, 69);
			this.btnLabelLeftPane.TabIndex = 1;
			this.btnLabelLeftPane.Click += new System.EventHandler(this.btnLabelLeftPane_Click);
			// 
			// ilLeftPaneButton
			// 
			this.ilLeftPaneButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilLeftPaneButton.ImageSize = new System.Drawing.Size(14, 69);
			this.ilLeftPaneButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLeftPaneButton.ImageStream")));
			this.ilLeftPaneButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnLabelRightPane
			// 
			this.btnLabelRightPane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLabelRightPane.BackColor = System.Drawing.Color.Transparent;
			this.btnLabelRightPane.ImageIndex = 0;
			this.btnLabelRightPane.ImageList = this.ilRightPaneButton;
			this.btnLabelRightPane.Location = new System.Drawing.Point(1001, 107);
			this.btnLabelRightPane.Name = "btnLabelRightPane";
			this.btnLabelRightPane.Size = new System.Drawing.Size(14, 69);
			this.btnLabelRightPane.TabIndex = 2;
			this.btnLabelRightPane.Click += new System.EventHandler(this.btnLabelRightPane_Click);
			// 
			// ilRightPaneButton
			// 
			this.ilRightPaneButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilRightPaneButton.ImageSize = new System.Drawing.Size(14, 69);
			this.ilRightPaneButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilRightPaneButton.ImageStream")));
			this.ilRightPaneButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnLabelTopPane
			// 
			this.btnLabelTopPane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLabelTopPane.BackColor = System.Drawing.Color.Transparent;
			this.btnLabelTopPane.ImageIndex = 0;
			this.btnLabelTopPane.ImageList = this.ilTopPaneButton;
			this.btnLabelTopPane.Location = new System.Drawing.Point(847, -7);
			this.btnLabelTopPane.Name = "btnLabelTopPane";
			this.btnLabelTopPane.Size = new System.Drawing.Size(69, 14);
			this.btnLabelTopPane.TabIndex = 3;
			this.btnLabelTopPane.Visible = false;
			this.btnLabelTopPane.Click += new System.EventHandler(this.btnLabelTopPane_Click);
			// 
			// ilTopPaneButton
			// 
			this.ilTopPaneButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilTopPaneButton.ImageSize = new System.Drawing.Size(69, 14);
			this.ilTopPaneButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTopPaneButton.ImageStream")));
			this.ilTopPaneButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ilBottomPaneButton
			// 
			this.ilBottomPaneButton.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilBottomPaneButton.ImageSize = new System.Drawing.Size(69, 14);
			this.ilBottomPaneButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBottomPaneButton.ImageStream")));
			this.ilBottomPaneButton.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnLabelBottomPane
			// 
			this.btnLabelBottomPane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLabelBottomPane.BackColor = System.Drawing.Color.Transparent;
			this.btnLabelBottomPane.ImageIndex = 0;
			this.btnLabelBottomPane.ImageList = this.ilBottomPaneButton;
			this.btnLabelBottomPane.Location = new System.Drawing.Point(847, 727);
			this.btnLabelBottomPane.Name = "btnLabelBottomPane";
			this.btnLabelBottomPane.Size = new System.Drawing.Size(69, 14);
			this.btnLabelBottomPane.TabIndex = 4;
			this.btnLabelBottomPane.Visible = false;
			this.btnLabelBottomPane.Click += new System.EventHandler(this.btnLabelBottomPane_Click);
			// 
			// panelWorkPlaceForm
			// 
			this.panelWorkPlaceForm.Controls.Add(this.panelWorkPlaceBoards);
			this.panelWorkPlaceForm.Controls.Add(this.splitterPanelWorkPlaceBottomBar);
			this.panelWorkPlaceForm.Controls.Add(this.splitterPanelWorkPlaceTopBar);
			this.panelWorkPlaceForm.Controls.Add(this.panelWorkPlaceBottomBar);
			this.panelWorkPlaceForm.Controls.Add(this.panelWorkPlaceTopBar);
			this.panelWorkPlaceForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkPlaceForm.Location = new System.Drawing.Point(16, 8);
			this.panelWorkPlaceForm.Name = "panelWorkPlaceForm";
			this.panelWorkPlaceForm.Size = new System.Drawing.Size(984, 722);
			this.panelWorkPlaceForm.TabIndex = 6;
			// 
			// panelWorkPlaceBoards
			// 
			this.panelWorkPlaceBoards.Controls.Add(this.panelWorkPlaceLeftRightViewerBoards);
			this.panelWorkPlaceBoards.Controls.Add(this.splitterPanelBottomBoard);
			this.panelWorkPlaceBoards.Controls.Add(this.panelBottomBoard);
			this.panelWorkPlaceBoards.Controls.Add(this.splitterPanelTopBoard);
			this.panelWorkPlaceBoards.Controls.Add(this.panelTopBoard);
			this.panelWorkPlaceBoards.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkPlaceBoards.Location = new System.Drawing.Point(0, 98);
			this.panelWorkPlaceBoards.Name = "panelWorkPlaceBoards";
			this.panelWorkPlaceBoards.Size = new System.Drawing.Size(984, 527);
			this.panelWorkPlaceBoards.TabIndex = 8;
			// 
			// panelWorkPlaceLeftRightViewerBoards
			// 
			this.panelWorkPlaceLeftRightViewerBoards.BackColor = System.Drawing.SystemColors.Window;
			this.panelWorkPlaceLeftRightViewerBoards.Controls.Add(this.panelViewerBoard);
			this.panelWorkPlaceLeftRightViewerBoards.Controls.Add(this.splitterPanelRightBoard);
			this.panelWorkPlaceLeftRightViewerBoards.Controls.Add(this.panelRightBoard);
			this.panelWorkPlaceLeftRightViewerBoards.Controls.Add(this.splitterPanelLeftBoard);
			this.panelWorkPlaceLeftRightViewerBoards.Controls.Add(this.panelLeftBoard);
			this.panelWorkPlaceLeftRightViewerBoards.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkPlaceLeftRightViewerBoards.Location = new System.Drawing.Point(0, 21);
			this.panelWorkPlaceLeftRightViewerBoards.Name = "panelWorkPlaceLeftRightViewerBoards";
			this.panelWorkPlaceLeftRightViewerBoards.Size = new System.Drawing.Size(984, 277);
			this.panelWorkPlaceLeftRightViewerBoards.TabIndex = 4;
			// 
			// panelViewerBoard
			// 
			this.panelViewerBoard.AllowDrop = true;
			this.panelViewerBoard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelViewerBoard.DockPadding.All = 4;
			this.panelViewerBoard.Location = new System.Drawing.Point(237, 0);
			this.panelViewerBoard.Name = "panelViewerBoard";
			this.panelViewerBoard.Size = new System.Drawing.Size(438, 277);
			this.panelViewerBoard.TabIndex = 4;
			// 
			// splitterPanelRightBoard
			// 
			this.splitterPanelRightBoard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.splitterPanelRightBoard.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterPanelRightBoard.Location = new System.Drawing.Point(675, 0);
			this.splitterPanelRightBoard.Name = "splitterPanelRightBoard";
			this.splitterPanelRightBoard.Size = new System.Drawing.Size(5, 277);
			this.splitterPanelRightBoard.TabIndex = 3;
			this.splitterPanelRightBoard.TabStop = false;
			// 
			// panelRightBoard
			// 
			this.panelRightBoard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelRightBoard.Controls.Add(this.panelAnnotationsLandscape);
			this.panelRightBoard.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRightBoard.Location = new System.Drawing.Point(680, 0);
			this.panelRightBoard.Name = "panelRightBoard";
			this.panelRightBoard.Size = new System.Drawing.Size(304, 277);
			this.panelRightBoard.TabIndex = 2;
			// 
			// panelAnnotationsLandscape
			// 
			this.panelAnnotationsLandscape.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelAnnotationsLandscape.Controls.Add(this.panelAnnotationsLandscapeRound);
			this.panelAnnotationsLandscape.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsLandscape.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsLandscape.Name = "panelAnnotationsLandscape";
			this.panelAnnotationsLandscape.Size = new System.Drawing.Size(304, 277);
			this.panelAnnotationsLandscape.TabIndex = 3;
			// 
			// panelAnnotationsLandscapeRound
			// 
			this.panelAnnotationsLandscapeRound.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelAnnotationsLandscapeRound.Controls.Add(this.panelAnnotationsLandscapeHost);
			this.panelAnnotationsLandscapeRound.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsLandscapeRound.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsLandscapeRound.Name = "panelAnnotationsLandscapeRound";
			this.panelAnnotationsLandscapeRound.Size = new System.Drawing.Size(304, 277);
			this.panelAnnotationsLandscapeRound.TabIndex = 2;
			// 
			// panelAnnotationsLandscapeHost
			// 
			this.panelAnnotationsLandscapeHost.AutoScroll = true;
			this.panelAnnotationsLandscapeHost.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelAnnotationsLandscapeHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsLandscapeHost.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsLandscapeHost.Name = "panelAnnotationsLandscapeHost";
			this.panelAnnotationsLandscapeHost.Size = new System.Drawing.Size(304, 277);
			this.panelAnnotationsLandscapeHost.TabIndex = 0;
			// 
			// splitterPanelLeftBoard
			// 
			this.splitterPanelLeftBoard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.splitterPanelLeftBoard.Location = new System.Drawing.Point(232, 0);
			this.splitterPanelLeftBoard.Name = "splitterPanelLeftBoard";
			this.splitterPanelLeftBoard.Size = new System.Drawing.Size(5, 277);
			this.splitterPanelLeftBoard.TabIndex = 1;
			this.splitterPanelLeftBoard.TabStop = false;
			// 
			// panelLeftBoard
			// 
			this.panelLeftBoard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelLeftBoard.Controls.Add(this.panelSearchLandscape);
			this.panelLeftBoard.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeftBoard.Location = new System.Drawing.Point(0, 0);
			this.panelLeftBoard.Name = "panelLeftBoard";
			this.panelLeftBoard.Size = new System.Drawing.Size(232, 277);
			this.panelLeftBoard.TabIndex = 0;
			// 
			// panelSearchLandscape
			// 
			this.panelSearchLandscape.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelSearchLandscape.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSearchLandscape.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSearchLandscape.Location = new System.Drawing.Point(0, 0);
			this.panelSearchLandscape.Name = "panelSearchLandscape";
			this.panelSearchLandscape.Size = new System.Drawing.Size(232, 277);
			this.panelSearchLandscape.TabIndex = 0;
			// 
			// splitterPanelBottomBoard
			// 
			this.splitterPanelBottomBoard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterPanelBottomBoard.Location = new System.Drawing.Point(0, 298);
			this.splitterPanelBottomBoard.Name = "splitterPanelBottomBoard";
			this.splitterPanelBottomBoard.Size = new System.Drawing.Size(984, 5);
			this.splitterPanelBottomBoard.TabIndex = 3;
			this.splitterPanelBottomBoard.TabStop = false;
			// 
			// panelBottomBoard
			// 
			this.panelBottomBoard.Controls.Add(this.panelAnnotationsPortrait);
			this.panelBottomBoard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomBoard.Location = new System.Drawing.Point(0, 303);
			this.panelBottomBoard.Name = "panelBottomBoard";
			this.panelBottomBoard.Size = new System.Drawing.Size(984, 224);
			this.panelBottomBoard.TabIndex = 2;
			// 
			// panelAnnotationsPortrait
			// 
			this.panelAnnotationsPortrait.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.panelAnnotationsPortrait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelAnnotationsPortrait.Controls.Add(this.panelAnnotationsPortraitRound);
			this.panelAnnotationsPortrait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsPortrait.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsPortrait.Name = "panelAnnotationsPortrait";
			this.panelAnnotationsPortrait.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.panelAnnotationsPortrait.Size = new System.Drawing.Size(984, 224);
			this.panelAnnotationsPortrait.TabIndex = 4;
			// 
			// panelAnnotationsPortraitRound
			// 
			this.panelAnnotationsPortraitRound.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelAnnotationsPortraitRound.Controls.Add(this.panelAnnotationsPortraitHost);
			this.panelAnnotationsPortraitRound.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsPortraitRound.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsPortraitRound.Name = "panelAnnotationsPortraitRound";
			this.panelAnnotationsPortraitRound.Size = new System.Drawing.Size(982, 222);
			this.panelAnnotationsPortraitRound.TabIndex = 4;
			// 
			// panelAnnotationsPortraitHost
			// 
			this.panelAnnotationsPortraitHost.AutoScroll = true;
			this.panelAnnotationsPortraitHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAnnotationsPortraitHost.Location = new System.Drawing.Point(0, 0);
			this.panelAnnotationsPortraitHost.Name = "panelAnnotationsPortraitHost";
			this.panelAnnotationsPortraitHost.Size = new System.Drawing.Size(982, 222);
			this.panelAnnotationsPortraitHost.TabIndex = 0;
			// 
			// splitterPanelTopBoard
			// 
			this.splitterPanelTopBoard.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterPanelTopBoard.Location = new System.Drawing.Point(0, 16);
			this.splitterPanelTopBoard.Name = "splitterPanelTopBoard";
			this.splitterPanelTopBoard.Size = new System.Drawing.Size(984, 5);
			this.splitterPanelTopBoard.TabIndex = 1;
			this.splitterPanelTopBoard.TabStop = false;
			// 
			// panelTopBoard
			// 
			this.panelTopBoard.Controls.Add(this.panelSearchPortrait);
			this.panelTopBoard.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopBoard.DockPadding.All = 5;
			this.panelTopBoard.Location = new System.Drawing.Point(0, 0);
			this.panelTopBoard.Name = "panelTopBoard";
			this.panelTopBoard.Size = new System.Drawing.Size(984, 16);
			this.panelTopBoard.TabIndex = 0;
			// 
			// panelSearchPortrait
			// 
			this.panelSearchPortrait.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.panelSearchPortrait.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSearchPortrait.Location = new System.Drawing.Point(5, 5);
			this.panelSearchPortrait.Name = "panelSearchPortrait";
			this.panelSearchPortrait.Size = new System.Drawing.Size(974, 6);
			this.panelSearchPortrait.TabIndex = 4;
			// 
			// splitterPanelWorkPlaceBottomBar
			// 
			this.splitterPanelWorkPlaceBottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterPanelWorkPlaceBottomBar.Enabled = false;
			this.splitterPanelWorkPlaceBottomBar.Location = new System.Drawing.Point(0, 625);
			this.splitterPanelWorkPlaceBottomBar.Name = "splitterPanelWorkPlaceBottomBar";
			this.splitterPanelWorkPlaceBottomBar.Size = new System.Drawing.Size(984, 1);
			this.splitterPanelWorkPlaceBottomBar.TabIndex = 3;
			this.splitterPanelWorkPlaceBottomBar.TabStop = false;
			// 
			// splitterPanelWorkPlaceTopBar
			// 
			this.splitterPanelWorkPlaceTopBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterPanelWorkPlaceTopBar.Enabled = false;
			this.splitterPanelWorkPlaceTopBar.Location = new System.Drawing.Point(0, 97);
			this.splitterPanelWorkPlaceTopBar.Name = "splitterPanelWorkPlaceTopBar";
			this.splitterPanelWorkPlaceTopBar.Size = new System.Drawing.Size(984, 1);
			this.splitterPanelWorkPlaceTopBar.TabIndex = 2;
			this.splitterPanelWorkPlaceTopBar.TabStop = false;
			// 
			// panelWorkPlaceBottomBar
			// 
			this.panelWorkPlaceBottomBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelWorkPlaceBottomBar.Controls.Add(this.pinkNaviPanel);
			this.panelWorkPlaceBottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelWorkPlaceBottomBar.Location = new System.Drawing.Point(0, 626);
			this.panelWorkPlaceBottomBar.Name = "panelWorkPlaceBottomBar";
			this.panelWorkPlaceBottomBar.Size = new System.Drawing.Size(984, 96);
			this.panelWorkPlaceBottomBar.TabIndex = 1;
			// 
			// pinkNaviPanel
			// 
			this.pinkNaviPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.pinkNaviPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pinkNaviPanel.EnableActualSize = true;
			this.pinkNaviPanel.EnableDelete = true;
			this.pinkNaviPanel.EnableNext = true;
			this.pinkNaviPanel.EnablePrevious = true;
			this.pinkNaviPanel.EnableReload = true;
			this.pinkNaviPanel.EnableRotateCCW = true;
			this.pinkNaviPanel.EnableRotateCW = true;
			this.pinkNaviPanel.EnableSave = false;
			this.pinkNaviPanel.EnableSlideShow = true;
			this.pinkNaviPanel.EnableZoomIn = true;
			this.pinkNaviPanel.EnableZoomOut = true;
			this.pinkNaviPanel.EnableBestFit = true;
			this.pinkNaviPanel.Location = new System.Drawing.Point(0, -1);
			this.pinkNaviPanel.Name = "pinkNaviPanel";
			this.pinkNaviPanel.Size = new System.Drawing.Size(984, 97);
			this.pinkNaviPanel.TabIndex = 5;
			// 
			// panelWorkPlaceTopBar
			// 
			this.panelWorkPlaceTopBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.panelWorkPlaceTopBar.Controls.Add(this.pinkActionPanel);
			this.panelWorkPlaceTopBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWorkPlaceTopBar.Location = new System.Drawing.Point(0, 0);
			this.panelWorkPlaceTopBar.Name = "panelWorkPlaceTopBar";
			this.panelWorkPlaceTopBar.Size = new System.Drawing.Size(984, 97);
			this.panelWorkPlaceTopBar.TabIndex = 0;
			// 
			// pinkActionPanel
			// 
			this.pinkActionPanel.AnnotationCount = 0;
			this.pinkActionPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.pinkActionPanel.EnableDeleteInk = true;
			this.pinkActionPanel.EnableEditInk = true;
			this.pinkActionPanel.EnableExport = false;
			this.pinkActionPanel.EnableFormatting = false;
			this.pinkActionPanel.EnableMail = true;
			this.pinkActionPanel.EnableNewInk = true;
			this.pinkActionPanel.EnableOpenFile = true;
			this.pinkActionPanel.EnablePostcard = true;
			this.pinkActionPanel.EnablePreferences = true;
			this.pinkActionPanel.Location = new System.Drawing.Point(0, 0);
			this.pinkActionPanel.Name = "pinkActionPanel";
			this.pinkActionPanel.Size = new System.Drawing.Size(984, 97);
			this.pinkActionPanel.TabIndex = 2;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// checkBoxRightHand
			// 
			this.checkBoxRightHand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxRightHand.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxRightHand.Checked = true;
			this.checkBoxRightHand.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRightHand.Location = new System.Drawing.Point(17, 727);
			this.checkBoxRightHand.Name = "checkBoxRightHand";
			this.checkBoxRightHand.Size = new System.Drawing.Size(56, 16);
			this.checkBoxRightHand.TabIndex = 7;
			this.checkBoxRightHand.Text = "&Right";
			this.checkBoxRightHand.Visible = false;
			this.checkBoxRightHand.Click += new System.EventHandler(this.checkBoxRightHand_CheckedChanged);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// FormMain
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.ClientSize = new System.Drawing.Size(1016, 730);
			this.Controls.Add(this.checkBoxRightHand);
			this.Controls.Add(this.btnLabelBottomPane);
			this.Controls.Add(this.btnLabelTopPane);
			this.Controls.Add(this.btnLabelRightPane);
			this.Controls.Add(this.btnLabelLeftPane);
			this.Controls.Add(this.panelWorkPlaceForm);
			this.DockPadding.Left = 16;
			this.DockPadding.Right = 16;
			this.DockPadding.Top = 8;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "p\'Ink";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormMain_DragOver);
			this.LocationChanged += new System.EventHandler(this.FormMain_LocationChanged);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.Activated += new System.EventHandler(this.FormMain_Activated);
			this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.FormMain_QueryContinueDrag);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
			this.DragLeave += new System.EventHandler(this.FormMain_DragLeave);
			this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.FormMain_GiveFeedback);
			this.panelWorkPlaceForm.ResumeLayout(false);
			this.panelWorkPlaceBoards.ResumeLayout(false);
			this.panelWorkPlaceLeftRightViewerBoards.ResumeLayout(false);
			this.panelRightBoard.ResumeLayout(false);
			this.panelAnnotationsLandscape.ResumeLayout(false);
			this.panelAnnotationsLandscapeRound.ResumeLayout(false);
			this.panelLeftBoard.ResumeLayout(false);
			this.panelBottomBoard.ResumeLayout(false);
			this.panelAnnotationsPortrait.ResumeLayout(false);
			this.panelAnnotationsPortraitRound.ResumeLayout(false);
			this.panelTopBoard.ResumeLayout(false);
			this.panelWorkPlaceBottomBar.ResumeLayout(false);
			this.panelWorkPlaceTopBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FormMain_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears the highlight on both button panels and asks the selected annotation's display to
		/// unselect when the window becomes active.
		/// </summary>
		private void FormMain_Activated(object sender, System.EventArgs e)
		{
			this.pinkNaviPanel.Unselect();
			this.pinkActionPanel.Unselect();

			if (_annotationIndex >= 0)
			{
				AnnotationDisplay ad = this._currentAnnotationHost.GetControl(_annotationIndex);
				if (ad != null)
					ad.Unselect();
			}			
		}

		/// <summary>
		/// F9 without modifiers opens the preferences; KeyPreview is set in InitializeComponent, so
		/// the form gets the key before its controls.
		/// </summary>
		private void FormMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Modifiers == Keys.None)
				switch (e.KeyCode)
				{
				case Keys.F9 :
					setPreferences();
					break;
				}
		}

		/// <summary>
		/// Only the first selected control counts; every other control is marked unselected, and
		/// the index found becomes _annotationIndex.
		/// </summary>
		private void AnnotationHost_OnSelectionChanged(AnnotationDisplay[] SelectedControls)
		{
			// The flag is set again below only when a valid item is found.
			this._rememberAnnotationSelect = false;
			if (SelectedControls.Length > 0)
			{
				AnnotationDisplay selectedControl = null;
				int selectedIndex = -1;
				// The index is found by comparing each host control with the selected one, so it
				// matches _annotations' order.
				for ( int i = 0; i < this._currentAnnotationHost.ItemCount; i++)
				{
					AnnotationDisplay ad = this._currentAnnotationHost.GetControl(i);
					if (SelectedControls[0].Equals(ad))
					{
						selectedControl = ad;
						selectedIndex   = i;
						ad.Selected = true;
					}
					else
					{
						ad.Selected = false;
					}
				}

				if ((selectedControl != null) && (selectedIndex != -1))
				{
					// writeback current ink into selected annotation before assigning and displaying the new one
					//
					if (selectedIndex != _annotationIndex)
					{
						writeBackAnnotation();
					}

					// The viewer's ink was written back into the previously selected annotation
					// just before, while _annotationIndex still pointed at it.
					_annotationIndex = selectedIndex;
					// While the viewer is drawing its ink is kept, so input goes on; otherwise the
					// newly selected annotation's ink is shown.
					if (!_viewer.InkControl)
					{
						_viewer.SetInk(selectedControl.Annotation.InnerInkData, selectedControl.Annotation.InnerHost);											
					}
					pinkActionPanel.EnableDeleteInk = true;
					pinkActionPanel.EnableEditInk = true;
					pinkActionPanel.EnableAnnotations = true;
					this._rememberAnnotationSelect = true;
				}
				else 
				{
					_annotationIndex = -1;
				}
			}
			else
			{
				_annotationIndex = -1;
			}
			// Without a selection the picture's ink is cleared unless drawing, the picture becomes
			// the auto-sense client and Edit and Delete are disabled.
			if (_annotationIndex == -1)
			{
				if (!_viewer.InkControl)
				{
					_viewer.ClearInk();
				}
				this.setAutoSenseClient(AutoSenseClient.Viewer);
				pinkActionPanel.EnableDeleteInk = false;
				pinkActionPanel.EnableEditInk = false;
			}		
		}

		/// <summary>
		/// A click in the annotation list makes the list the auto-sense client.
		/// </summary>
		private void AnnotationHost_OnItemClicked(AnnotationDisplay DisplayClicked)
		{
			if (DisplayClicked != null)
			{
				this.setAutoSenseClient(AutoSenseClient.Host);			
			}
		}

		/// <summary>
		/// Double-click and the item's edit command both open the beside-picture dialog, except for
		/// read-only files.
		/// </summary>
		private void AnnotationHost_OnItemDoubleClicked(AnnotationDisplay DisplayDoubleClicked)
		{
			if (DisplayDoubleClicked != null && !this._isImageReadonly)
			{
				this.showOuterInkDialog();
			}
		}
		private void AnnotationHost_OnItemEdit(AnnotationDisplay DisplayToEdit)
		{
			if (DisplayToEdit != null && !this._isImageReadonly)
			{
				this.showOuterInkDialog();
			}		
		}
		private void PinkActionPanel_OpenFile(object sender, System.EventArgs e)
		{
			openFile();
		}

		/// <summary>
		/// Always starts with InnerInk; the preferences decide where input really opens.
		/// </summary>
		private void PinkActionPanel_NewInk(object sender, System.EventArgs e)
		{
			newAnnotation(AnnotationEditStartMode.InnerInk);
		}

		private void PinkActionPanel_EditInk(object sender, System.EventArgs e)
		{
			editAnnotation();
		}

		private void PinkActionPanel_DeleteInk(object sender, System.EventArgs e)
		{
			deleteAnnotation(false);
		}

		private void PinkActionPanel_Export(object sender, System.EventArgs e)
		{
			export();
		}

		private void PinkActionPanel_Mail(object sender, System.EventArgs e)
		{
			sendMail();
		}

		private void PinkActionPanel_Postcard(object sender, System.EventArgs e)
		{
			sendPostCard();
		}
		private void PinkActionPanel_Preferences(object sender, System.EventArgs e)
		{
			setPreferences();
		}

		/// <summary>
		/// The viewer's accept and cancel controls end in-picture editing.
		/// </summary>
		private void PinkActionPanel_InkOk(object sender, System.EventArgs e)
		{
			commitAnnotation();
		}
		private void PinkActionPanel_InkCancel(object sender, System.EventArgs e)
		{
			this.cancelAnnotation();
		}

		/// <summary>
		/// Toggles whether annotations are shown.
		/// </summary>
		private void pinkActionPanel_DisableAnnotations(object sender, System.EventArgs e)
		{
			// Switching off clears the selection and hides the annotations board.
			if (this.pinkActionPanel.EnableAnnotations)
			{
				_currentAnnotationHost.Select(-1);

				closeAnnotationBoard();

				pinkActionPanel.EnableAnnotations = false;
			}
			else	
			{
				// Switching on selects the first annotation, if any, and lets later pictures start
				// with their first annotation selected.
				if (this._currentAnnotationHost.ItemCount > 0)				
					this._currentAnnotationHost.Select(0);
				pinkActionPanel.EnableAnnotations = true;
				_rememberAnnotationSelect = true;
			}
		}
		
		/// <summary>
		/// Pen gestures on the picture call the same methods as the navigation buttons, without the
		/// button handlers' updates of enabled buttons and best fit.
		/// </summary>
		private void _viewer_Gesture(object sender, pink.ink.GestureEventArgs e)
		{
			switch (e.Gesture)
			{
			case Microsoft.Ink.ApplicationGesture.Circle : reload(); break;
			case Microsoft.Ink.ApplicationGesture.Square : slideShow(); break;
							
			case Microsoft.Ink.ApplicationGesture.SemiCircleLeft : viewerRotateCounterClockWise(); break;
			case Microsoft.Ink.ApplicationGesture.SemiCircleRight : viewerRotateClockWise(); break;
				
			case Microsoft.Ink.ApplicationGesture.ChevronUp : viewerZoomIn(); break;
			case Microsoft.Ink.ApplicationGesture.ChevronDown : viewerZoomOut(); break;

			case Microsoft.Ink.ApplicationGesture.ChevronLeft : navigatePrev(); break;
			case Microsoft.Ink.ApplicationGesture.ChevronRight : navigateNext(); break;
			}
		}
		/// <summary>
		/// A click on the picture makes it the auto-sense client.
		/// </summary>
		private void _viewer_Click(object sender, System.EventArgs e)
		{
			this.setAutoSenseClient(AutoSenseClient.Viewer);
		}

		private void _viewer_DoubleClick(object sender, System.EventArgs e)
		{
			this.setAutoSenseClient(AutoSenseClient.Viewer);
			// Double-click does nothing on read-only files or without a picture.
			if (this._isImageReadonly || this._viewer.ImageName == null) return;

			// Without a selection a new annotation is created first.
			if (_annotationIndex == -1)
			{
				newAnnotation(AnnotationEditStartMode.InnerInk);
			}

			// If ink input did not start in the picture, editAnnotation tries again with the now
			// selected annotation.
			if (this._viewer.DisplayMode != pink.ink.DisplayMode.Ink) editAnnotation();
		}
		
		private void PinkNaviPanel_PreviousImage(object sender, System.EventArgs e)
		{
			// While one of the three guarded commands runs, further clicks are ignored.
			if (this._processNaviCmd) return;
			this._processNaviCmd = true;
			// -1 means the load failed or the mode is not Navigate, so only navigation stays
			// usable; other results restore the normal buttons. The picture is fitted to the
			// viewer afterwards.
			if (this.navigatePrev() == -1)
			{
				this.limit2Navigation();
			}
			else
			{
				this.setNormalWorkingMode();
			}
			this.viewerAutoSize();
			this._processNaviCmd = false;
		}

		/// <summary>
		/// Same pattern as PinkNaviPanel_PreviousImage with reload.
		/// </summary>
		private void PinkNaviPanel_ReloadImage(object sender, System.EventArgs e)
		{
			if (this._processNaviCmd) return;
			this._processNaviCmd = true;
			if (this.reload() == -1)
			{
				this.limit2Navigation();
			}
			else
			{
				this.setNormalWorkingMode();
			}
			this.viewerAutoSize();
			this._processNaviCmd = false;
		}

		/// <summary>
		/// Same pattern as PinkNaviPanel_PreviousImage with navigateNext.
		/// </summary>
		private void PinkNaviPanel_NextImage(object sender, System.EventArgs e)
		{
			if (this._processNaviCmd) return;
			this._processNaviCmd = true;
			if (this.navigateNext() == -1)
			{
				this.limit2Navigation();
			}
			else
			{
				this.setNormalWorkingMode();
			}
			this.viewerAutoSize();
			this._processNaviCmd = false;
		}
		
		/// <summary>
		/// Each remaining navigation handler plays its sound before acting.
		/// </summary>
		private void PinkNaviPanel_BestFitImage(object sender, System.EventArgs e)
		{
			WavPlayer.Play("bestfit");
			this.viewerAutoSize();
		}

		private void PinkNaviPanel_ActualSizeImage(object sender, System.EventArgs e)
		{
			WavPlayer.Play("actualsize");
			this.viewerRealSize();
		}

		private void PinkNaviPanel_SlideShow(object sender, System.EventArgs e)
		{
			WavPlayer.Play("slideshow");
			this.slideShow();
		}

		private void PinkNaviPanel_ZoomInImage(object sender, System.EventArgs e)
		{
			WavPlayer.Play("zoomin");
			this.viewerZoomIn();
		}

		private void PinkNaviPanel_ZoomOutImage(object sender, System.EventArgs e)
		{
			WavPlayer.Play("zoomout");
			this.viewerZoomOut();
		}

		private void PinkNaviPanel_RotateCW(object sender, System.EventArgs e)
		{
			WavPlayer.Play("flipright");
			this.viewerRotateClockWise();
		}

		private void PinkNaviPanel_RotateCCW(object sender, System.EventArgs e)
		{
			WavPlayer.Play("flipleft");
			this.viewerRotateCounterClockWise();
		}
		
		private void PinkNaviPanel_Delete(object sender, System.EventArgs e)
		{
			this.delete();
		}

		private void PinkNaviPanel_Save(object sender, System.EventArgs e)
		{
			WavPlayer.Play("save");
			// The flag is forced on, so the Save button writes the picture even for a rotation
			// that only enabled Save.
			_mustSaveImage = true;
			saveChangedImage();
			refreshAnnotations();
		}
		/// <summary>
		/// Applies the beside-picture dialog's accepted result: refreshes the displays, marks the
		/// picture as changed, stores the dialog bounds and ends the dialog's edit state.
		/// </summary>
		private void commitOuterInk()
		{
			// The selected display gets the annotation again and every display the collection, so
			// all show the dialog's changes.
			if (_annotationIndex >= 0 && _annotationIndex < _annotations.Count)
			{
				AnnotationDisplay ad = this._currentAnnotationHost.GetControl(_annotationIndex);
				ad.Annotation = _annotations[_annotationIndex];
				for (int i = 0; i < this._currentAnnotationHost.ItemCount; i++)
				{
					AnnotationDisplay ad1 = this._currentAnnotationHost.GetControl(i);
					ad1.Annotations = this._annotations;
				}
			}
			
			_mustSaveImage = true;
			// Formatting stays on only while the viewer is still drawing.
			this.pinkActionPanel.EnableFormatting = this._viewer.InkControl;
			
			// save bounds into preferences
			//
			PreferencesManager pm = PreferencesManager.Instance;	
			// The bounds are read before the field is cleared; setOuterInkDialogBounds restores
			// them next time.
			pm.SetValue("Internal", "OuterInkDialogBounds", this._formOuterInkInput.Bounds);

			// Clearing the field unblocks navigation, closing and drag and drop.
			this._formOuterInkInput = null;
			// Navigate is restored only if no in-picture input is still running.
			if (!_viewer.InkControl)
			{
				_workingMode = WorkingMode.Navigate;
				enableNavigation();
			}
			else
			{				
				_workingMode = WorkingMode.Edit;
			}

			// check maximum input ink capacity. If it exceeds it will be problematic to save the file as an EXIF tag 
			//
			if (_annotations.checkCapacity() < 0)
			{
				System.Windows.Forms.MessageBox.Show("Your Notes exceed the maximum size allowed in this version of the programm. Please reduce the number of Notes or reduce their internal complexity. We apologize for the inconvenience. Please check the p'Ink website at www.quadatra.com for updates", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		private	void OuterInk_InkOk(object sender, System.EventArgs e)
		{
			this.commitOuterInk();	
		}

		/// <summary>
		/// Closes the beside-picture edit without keeping its changes.
		/// </summary>
		private void OuterInk_InkCanceled(object sender, System.EventArgs e)
		{
			this.pinkActionPanel.EnableFormatting = this._viewer.InkControl;			
			
			// save bounds into preferences
			//
			if (this._formOuterInkInput != null)
			{
				// Bounds are stored even on cancel.
				PreferencesManager pm = PreferencesManager.Instance;	
				pm.SetValue("Internal", "OuterInkDialogBounds", this._formOuterInkInput.Bounds);
			}

			this._formOuterInkInput = null;
			// An annotation created for this dialog is removed without a question, unless ink
			// input in the picture is still running for it.
			if (this._workingMode == WorkingMode.Create 
				&& !this._viewer.InkControl)
			{
				this.deleteAnnotation(true);
			}
			if (!_viewer.InkControl)
			{				
				_workingMode = WorkingMode.Navigate;
				enableNavigation();
			}
		}

		/// <summary>
		/// A chosen pen applies to the viewer and, if open, to both ink areas of the beside-picture
		/// dialog, and is stored for the next start.
		/// </summary>
		private void pinkActionPanel_SelectPen(object sender, pink.xui.PenEventArgs e)
		{
			this._viewer.InkPen = e.Pen;
			this._viewer.InkMode = InkMode.Ink;

			if (_formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.InkPen = e.Pen;
			if (_formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.InkMode = InkMode.Ink;
			if (_formOuterInkInput != null) this._formOuterInkInput._titleInk.InkPen = e.Pen;
			if (_formOuterInkInput != null) this._formOuterInkInput._titleInk.InkMode = InkMode.Ink;
			PreferencesManager pm = PreferencesManager.Instance;
			pm.SetValue("Internal", "MainInkPen", this._viewer.InkPen);
		}

		/// <summary>
		/// The eraser is applied like the pen and switches every ink area to delete mode; it is
		/// stored for the next start.
		/// </summary>
		private void pinkActionPanel_SelectEraser(object sender, pink.xui.EraserEventArgs e)
		{
			this._viewer.Eraser = e.Eraser;
			this._viewer.InkMode = InkMode.Delete;
			
			if (this._formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.Eraser = e.Eraser;
			if (this._formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.InkMode = InkMode.Delete;
			if (this._formOuterInkInput != null) this._formOuterInkInput._titleInk.Eraser = e.Eraser;
			if (this._formOuterInkInput != null) this._formOuterInkInput._titleInk.InkMode = InkMode.Delete;
			PreferencesManager pm = PreferencesManager.Instance;
			pm.SetValue("Internal", "MainEraser", this._viewer.Eraser);
		}

		/// <summary>
		/// Selection mode is applied to the viewer and, if open, to both dialog ink areas.
		/// </summary>
		private void pinkActionPanel_SelectStrokes(object sender, pink.xui.StateEventArgs e)
		{
			this._viewer.InkMode = InkMode.Select;
			if (this._formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.InkMode = InkMode.Select;
			if (this._formOuterInkInput != null) this._formOuterInkInput._titleInk.InkMode = InkMode.Select;
		}

		/// <summary>
		/// Selected strokes are cut from the viewer and from both dialog ink areas.
		/// </summary>
		private void pinkActionPanel_DeleteStrokes(object sender, System.EventArgs e)
		{
			_viewer.ClipCut();
			if (this._formOuterInkInput != null) this._formOuterInkInput._inkViewerAnnotation.ClipCut();
			if (this._formOuterInkInput != null) this._formOuterInkInput._titleInk.ClipCut();		
		}

		private void Viewer_InkSelected(object sender, pink.ink.InkSelectionEventArgs e)
		{
		}

		/// <summary>
		/// The check box is hidden in InitializeComponent; its Click event switches the hand mode.
		/// </summary>
		private void checkBoxRightHand_CheckedChanged(object sender, System.EventArgs e)
		{
			this._handMode = checkBoxRightHand.Checked ? HandMode.Right : HandMode.Left;
			this.switchHandMode(this._handMode);
		}

		/// <summary>
		/// Opens or closes the left board. The button's ImageIndex doubles as state: 0 closed, 1
		/// open.
		/// </summary>
		private void btnLabelLeftPane_Click(object sender, System.EventArgs e)
		{
			// The viewer board's colour is set to the theme during the animation and restored at
			// the end, so the auto-sense colour survives.
			System.Drawing.Color c = this.panelViewerBoard.BackColor;
			this.panelViewerBoard.BackColor = this.BKG_THEME;
			if (this.btnLabelLeftPane.ImageIndex == 0)
			{	
				this.btnLabelLeftPane.ImageIndex = 1;
				this.panelLeftBoard.Visible = true;
				this.splitterPanelLeftBoard.Visible = true;		
				this.splitterPanelLeftBoard.Refresh();
				WavPlayer.Play("openslider");
				// A 50 ms pause follows the sound before the board slides in.
				Thread.Sleep(50);
				this._leftBoardAnimator.Animate();				

				// Tooltips depend on the hand mode because the left board holds search in
				// right-hand mode and annotations in left-hand mode.
				if (_handMode == HandMode.Right)
				{
					this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Hide Search for annotated Pictures");
				}
				else
				{
					this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Hide Annotations for the current Picture");
				}
			}
			else
			{
				this.btnLabelLeftPane.ImageIndex = 0;
				WavPlayer.Play("closeslider");
				this._leftBoardAnimator.Hide();	

				if (_handMode == HandMode.Right)
				{
					this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Search for annotated Pictures");
				}
				else
				{
					this.toolTip1.SetToolTip(this.btnLabelLeftPane, "Show Annotations for the current Picture");
				}
				// The board is hidden after the slide-out, and focus returns to the picture.
				this.splitterPanelLeftBoard.Visible = false;
				this.panelLeftBoard.Visible = false;
				this._viewer.Focus();
			}
			this.panelViewerBoard.BackColor = c;
		}

		/// <summary>
		/// Mirror of btnLabelLeftPane_Click for the right board; the viewer board's layout is
		/// suspended while board and splitter become visible.
		/// </summary>
		private void btnLabelRightPane_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Color c = this.panelViewerBoard.BackColor;
			this.panelViewerBoard.BackColor = this.BKG_THEME;
			if (this.btnLabelRightPane.ImageIndex == 0)
			{
				this.btnLabelRightPane.ImageIndex = 1;
				this.panelViewerBoard.SuspendLayout();
				this.splitterPanelRightBoard.Visible = true;
				this.panelRightBoard.Visible = true;
				this.splitterPanelRightBoard.Refresh();
				this.panelViewerBoard.ResumeLayout();
				WavPlayer.Play("openslider");
				Thread.Sleep(50);
				this._rightBoardAnimator.Animate();		

				if (_handMode == HandMode.Right)
				{
					this.toolTip1.SetToolTip(this.btnLabelRightPane, "Hide Annotations for the current Picture");
				}
				else
				{
					this.toolTip1.SetToolTip(this.btnLabelRightPane, "Hide Search for annotated Pictures");
				}
			}
			else
			{
				this.btnLabelRightPane.ImageIndex = 0;
				WavPlayer.Play("closeslider");
				this._rightBoardAnimator.Hide();

				if (_handMode == HandMode.Right)
				{
					this.toolTip1.SetToolTip(this.btnLabelRightPane, "Show Annotations for the current Picture");
				}
				else
				{
					this.toolTip1.SetToolTip(this.btnLabelRightPane, "Search for annotated Pictures");
				}
				this.splitterPanelRightBoard.Visible = false;
				this.panelRightBoard.Visible = false;
				this._viewer.Focus();
			}
			this.panelViewerBoard.BackColor = c;
		}

		/// <summary>
		/// Opens or closes the top board with the same ImageIndex state, without changing tooltips
		/// or colours.
		/// </summary>
		private void btnLabelTopPane_Click(object sender, System.EventArgs e)
		{
			if (this.btnLabelTopPane.ImageIndex == 0)
			{
				this.btnLabelTopPane.ImageIndex = 1;
				this.splitterPanelTopBoard.Visible = true;
				this.panelTopBoard.Visible = true;
				this.splitterPanelTopBoard.Refresh();
				WavPlayer.Play("openslider");
				Thread.Sleep(50);
				this._topBoardAnimator.Animate();	
			}
			else
			{
				this.btnLabelTopPane.ImageIndex = 0;
				WavPlayer.Play("closeslider");
				this._topBoardAnimator.Hide();
				this.splitterPanelTopBoard.Visible = false;
				this.panelTopBoard.Visible = false;
				this._viewer.Focus();
			}
		}

		/// <summary>
		/// Opens or closes the bottom board in the same way as the top board.
		/// </summary>
		private void btnLabelBottomPane_Click(object sender, System.EventArgs e)
		{
			if (this.btnLabelBottomPane.ImageIndex == 0)
			{
				this.btnLabelBottomPane.ImageIndex = 1;
				this.splitterPanelBottomBoard.Visible = true;
				this.panelBottomBoard.Visible = true;
				this.splitterPanelBottomBoard.Refresh();
				WavPlayer.Play("openslider");
				Thread.Sleep(50);
				this._bottomBoardAnimator.Animate();		
			}
			else
			{
				this.btnLabelBottomPane.ImageIndex = 0;
				WavPlayer.Play("closeslider");
				this._bottomBoardAnimator.Hide();
				this.splitterPanelBottomBoard.Visible = false;
				this.panelBottomBoard.Visible = false;
				this._viewer.Focus();
			}
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try
			{

				Image image = null;
				// With a selected annotation the viewer's composite of picture and that annotation
				// is printed, otherwise the bare picture.
				if (this._annotationIndex >= 0 && _annotationIndex < _annotations.Count)
				{
					Annotation a = _annotations[_annotationIndex];
					image = _viewer.GetCompositeImage(a, false);
				}
				else
				{
					image = _viewer.Image;
				}

				if (image != null)
				{
					Rectangle p = e.PageBounds;
					// The image is scaled to the page width with the aspect kept. Example: 3000 by
					// 2000 pixels on a page 850 wide gives a height of 2000*850/3000 = 566.
					p.Height = image.Height * e.PageBounds.Width / image.Width;
					e.Graphics.DrawImage(image, p);
					e.HasMorePages = false;
				}
			} 
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can not print picture" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}		
		}

		private void FormMain_SizeChanged(object sender, System.EventArgs e)
		{
			// The window's bounds on the screen are stored as when it is moved, as the
			// constructor reads them back.
			FormMain_LocationChanged(sender, e);
		}

		/// <summary>
		/// Stores the window's bounds under the key for the current orientation, which the
		/// constructor reads back.
		/// </summary>
		private void FormMain_LocationChanged(object sender, System.EventArgs e)
		{
			// Only a normal window is stored, so maximized or minimized bounds don't overwrite the
			// last normal rectangle.
			if (this.WindowState == FormWindowState.Normal)
			{
				PreferencesManager pm = PreferencesManager.Instance;	

				switch (this._orientation)
				{
				case Orientation.Portrait :
					pm.SetValue("Internal", "LastMainFormRectanglePortrait", new Rectangle(this.Location, this.Size));
					break;
				case Orientation.Landscape :
					pm.SetValue("Internal", "LastMainFormRectangleLandscape", new Rectangle(this.Location, this.Size));
					break;
				}
			}
		}

		/// <summary>
		/// Keeps the window open while the beside-picture dialog is open or when saving is refused,
		/// and stores the maximized state.
		/// </summary>
		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			PreferencesManager pm = PreferencesManager.Instance;	

			if (this._formOuterInkInput != null)
			{
				e.Cancel = true;
				return;
			}
			// With the prompt preference on: Cancel keeps the window open, Yes commits running
			// in-picture ink and saves, and No closes without saving.
			if (this._mustSaveImage)
			{
				if ((bool)pm.GetValue("Common", "PromptToSaveFileOnExit", true))
				{									
					DialogResult r = MessageBox.Show("Do you want to save your changes to" + Environment.NewLine + Environment.NewLine + _viewer.ImageName,"Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					switch (r)
					{
					case DialogResult.Cancel :
						e.Cancel = true;
						return;
					case DialogResult.Yes :
						{
							if (_viewer.InkControl)
							{
								commitAnnotation();
							}
							// A refused or failed save keeps the window open.
							if (!saveChangedImage()) 
							{
								e.Cancel = true;
								return;
							}
						}
						break;
					default :
						break;
					}
				}
				else if(!saveChangedImage()) 
				{
					e.Cancel = true;
					return;
				}
			}
			
			// Read back by the constructor on the next start.
			pm.SetValue("Internal", "MainFormMaximized", this.WindowState);
		}

		/// <summary>
		/// Preferences changed during the session are written to disk here.
		/// </summary>
		private void FormMain_Closed(object sender, System.EventArgs e)
		{
			PreferencesManager pm = PreferencesManager.Instance;

			pm.Save();
		}

		/// <summary>
		/// Opens the first dropped file with a JPEG extension through the Image setter; drops are
		/// refused while ink input is running or the beside-picture dialog is open.
		/// </summary>
		private void FormMain_DragDrop(object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop,true) 
				&& !_viewer.InkControl 
				&& this._formOuterInkInput == null)
			{			
				try
				{
					// Non-file data gives null, which ends in DragDropEffects.None.
					string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
					if (data != null)
					{
						bool extensionOK;
						foreach(string s in data)
						{
							extensionOK = false;

							foreach (string ext in EXTENSIONS)
							{
								if (ext.ToLower() == System.IO.Path.GetExtension(s).ToLower())
								{
									extensionOK = true;
									break;
								}											
							}
							if (extensionOK)
							{
								// Move is reported only if the source allows it.
								if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
								{
									e.Effect = DragDropEffects.Move ;
								}
								// The Image setter saves pending changes, loads the picture and
								// lists its folder; the remaining dropped files are ignored.
								Image = s;
								viewerAutoSize();
								this.Activate();								
								return;
							}
						}
						// None of the dropped files had a JPEG extension.
						e.Effect = DragDropEffects.None;
					}
					else
					{
						e.Effect = DragDropEffects.None;
					}
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Can not accept dropped item" + Environment.NewLine + Environment.NewLine + ex.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);	
				}
			}					
			else
			{
				e.Effect = DragDropEffects.None;
			}
		
		}

		/// <summary>
		/// Refuses drags while ink input is running or the dialog is open; otherwise shows Move
		/// when any dragged file has a JPEG extension.
		/// </summary>
		private void FormMain_DragEnter(object sender, DragEventArgs e)
		{
			if (_viewer.InkControl 
				|| this._formOuterInkInput != null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// Only sources that allow moving are checked; the inner break leaves the extension
			// loop only, so later files are still checked.
			if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (data != null)
				{
					foreach (string s in data)
					{
						foreach (string ext in EXTENSIONS)
						{
							if (ext.ToLower() == System.IO.Path.GetExtension(s).ToLower())
							{
								e.Effect = DragDropEffects.Move;
								break;
							}											
						}
					}
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		private void FormMain_DragLeave(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Same checks as FormMain_DragEnter, repeated while the pointer moves.
		/// </summary>
		private void FormMain_DragOver(object sender, DragEventArgs e)
		{
			if (_viewer.InkControl 
				|| this._formOuterInkInput != null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (data != null)
				{
					foreach (string s in data)
					{
						foreach (string ext in EXTENSIONS)
						{
							if (ext.ToLower() == System.IO.Path.GetExtension(s).ToLower())
							{
								e.Effect = DragDropEffects.Move;
								break;
							}											
						}
					}
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		private void FormMain_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if (!e.EscapePressed)
			{
				e.Action = DragAction.Cancel;
			}
			else
			{
				e.Action = DragAction.Drop;
			}
		}

		private void FormMain_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			e.UseDefaultCursors = true;        
		}

		/// <summary>
		/// Main entry point.
		/// </summary>
		[STAThread]
		static void Main()
		{		
			// Builds the form, opens a picture given on the command line and runs the window;
			// errors during startup or the message loop lead to an error box or a bug report
			// offer.
			FormMain form = null;			
			// args[0] is the program itself, so a picture path is expected in args[1].
			string[] args = Environment.GetCommandLineArgs();

			
			try
			{
				// A LicenseException from LicenseManager.Validate in the constructor goes to the
				// catch below.
				form = new FormMain();				

				if (args.Length > 1)
				{
					form.Image = args[1];
				}
				// Application.Exit is called here before any message loop runs.
				if (form.Image == null || form.Image.Length == 0)
				{
					Application.Exit();
				}
				// Reached only when the form was built without an exception; this gates
				// Application.Run below.
				_licenseOk = true;
			}
			catch(Exception e)
			{
				// License failures close without a message; a given file that fails gives a load
				// error, anything else a bug report offer.
				if(!(e is LicenseException))
				{
					if (args.Length > 1)
					{
						MessageBox.Show("Can not load Picture" + Environment.NewLine + Environment.NewLine + "'" + args[1] + "'" + Environment.NewLine + Environment.NewLine + e.Message, TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);				
					}
					else
					{
						DialogResult result = MessageBox.Show("Ending up here means that you found a bug! You can help improving p'Ink by sending us the an automatically generated information. Do you want to participate?" + Environment.NewLine + Environment.NewLine + "Error was - " + e.Message, TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (result.Equals(DialogResult.Yes))
						{
							// The report holds a new random ID, product name and version, local
							// time, the error message, any inner message and the stack trace.
							string info = "Bug Report ID: " + Guid.NewGuid().ToString() + 
								Environment.NewLine + Environment.NewLine +
								Application.ProductName + " " + Application.ProductVersion +
								Environment.NewLine + Environment.NewLine + 
								DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString() +
								Environment.NewLine + Environment.NewLine + 
								e.Message + Environment.NewLine + Environment.NewLine;
							if (e.InnerException != null)
							{
								info += e.InnerException.Message + Environment.NewLine + Environment.NewLine;							
							}
							info += e.StackTrace.ToString();							
							
							FormBugReport bugReportDialog = new FormBugReport(info);
							if (bugReportDialog.ShowDialog() == DialogResult.OK)
							{
								MessageBox.Show("Thank you!", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);							
							}							
						}
					}
				}
				Application.Exit();
			}

			try
			{
				// The message loop runs only when construction succeeded.
				if (_licenseOk)
				{
					Application.Run(form);
				}
				else
				{
					Application.Exit();
				}
			}
			catch(Exception e)
			{
				// Exceptions escaping the message loop lead to the same bug report offer as above.
				DialogResult result = MessageBox.Show("Ending up here means that you found a bug! You can help improving p'Ink by sending us the an automatically generated information. Do you want to participate?" + Environment.NewLine + Environment.NewLine + "Error was - " + e.Message, TITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result.Equals(DialogResult.Yes))
				{
					string info = "Bug Report ID: " + Guid.NewGuid().ToString() + 
						Environment.NewLine + Environment.NewLine +
						Application.ProductName + " " + Application.ProductVersion +
						Environment.NewLine + Environment.NewLine + 
						DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString() +
						Environment.NewLine + Environment.NewLine + 
						e.Message + Environment.NewLine + Environment.NewLine;
					if (e.InnerException != null)
					{
						info += e.InnerException.Message + Environment.NewLine + Environment.NewLine;							
					}
					info += e.StackTrace.ToString();							
							
					FormBugReport bugReportDialog = new FormBugReport(info);
					if (bugReportDialog.ShowDialog() == DialogResult.OK)
					{
						MessageBox.Show("Thank you!", TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);							
					}							
				}
			}
		}

		#endregion Methods

		/// <summary>
		/// Shows the "OpenFile" hint when the pointer enters the picture while hints are active.
		/// </summary>
		private void _viewer_MouseEnter(object sender, System.EventArgs e)
		{
			if (this._assistantActive)
			{
				this.pinkActionPanel.ShowAssistant("OpenFile");
			}
		}

		private void pinkActionPanel_AssistantAction(object sender, pink.xui.AssistantEventArgs e)
		{
			// Commands are compared in lower case; only "showassistant" is handled, and its state
			// is applied and stored in preferences.
			switch (e.Command.ToLower())
			{
			case "showassistant" :
				this._assistantActive = e.State;
				PreferencesManager.Instance.SetValue("Common", "ShowAssistant", e.State);
				break;

			}
		}
	}
}

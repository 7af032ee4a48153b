/*
 * Lets the user tick pictures from one source folder, preview each picture with one of its ink
 * notes merged in, and save the ticked pictures as JPEG files into an output folder. The caller
 * sets FileList, and then optionally Stationaries and SelectedFileIndex. Selecting a list item
 * loads that picture into an embedded Viewer, and _showAnnotation picks a note by the First, Last
 * or title choice and draws it into the preview. Many option handlers rebuild that preview through
 * filesLvw_SelectedIndexChanged, then reset the progress bar and return to export mode.
 * exportBtn_Click repeats the note choice for each ticked file, saves it, and swaps the export
 * button for Finish, which closes the dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using pink.data;
using pink.controls;
using pink.ink;

using Infragistics.Win;

namespace pink.main
{
	/// <summary>
	/// Summary description for FormExport.
	/// </summary>
	public class FormExport : System.Windows.Forms.Form
	{
		private enum Mode
		{
			Export = 0,
			Finish = 1
		};
		
		/// <summary>
		/// Index of the list item being previewed. It is -1 after SelectedFileIndex receives a
		/// value outside the list, so every use checks its range first.
		/// </summary>
		private int _selectedFileIndex = 0;
		/// <summary>
		/// Full picture paths as strings. The FileList setter casts each entry to string.
		/// </summary>
		private System.Collections.ArrayList _fileList = new ArrayList();
		private System.Collections.ArrayList _stationaries = new ArrayList();
		/// <summary>
		/// Created in the constructor, not by the designer. It holds the preview and also serves as
		/// the working canvas during export, so after an export it shows the last picture written.
		/// </summary>
		private pink.ink.Viewer _viewer;
		/// <summary>
		/// Common folder of the listed paths, taken from the first entry. List texts are the paths
		/// with this prefix and one separator removed.
		/// </summary>
		private string _srcDirectory = "";
		private string _selectedStationary = "";
		/// <summary>
		/// Shared by the title list and the path box. True means the next change event should not
		/// rebuild the preview or reset export state.
		/// </summary>
		private bool _ignoreChange = false;
		/// <summary>
		/// Notes read from the picture now in the viewer. Null when no item is selected or when
		/// reading returns none.
		/// </summary>
		private Annotations _annotations = null;
		/// <summary>
		/// Background handed to GetCompositeImage. It is set again for each note, from the picker
		/// in "Custom" mode or from the note otherwise.
		/// </summary>
		private System.Drawing.Color _bkgColor = System.Drawing.Color.Black;

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Panel panelCI;
		private System.Windows.Forms.Panel panelMiddle;
		private System.Windows.Forms.Panel panelTopBar;
		private System.Windows.Forms.Panel panelBottomBar;
		private System.Windows.Forms.Panel panelWorkPlace;
		private System.Windows.Forms.PictureBox pbBanner;
		private Infragistics.Win.Misc.UltraButton exportBtn;
		private Infragistics.Win.Misc.UltraLabel stationariesLbl;
		private System.Windows.Forms.ComboBox stattionariesCbx;
		private System.Windows.Forms.GroupBox annotationsGrp;
		private System.Windows.Forms.RadioButton selectCustomRbt;
		private System.Windows.Forms.RadioButton selectLastRbt;
		private System.Windows.Forms.RadioButton selectFirstRbt;
		private Infragistics.Win.Misc.UltraButton selectAllBtn;
		private Infragistics.Win.Misc.UltraButton clearAllBtn;
		private Infragistics.Win.Misc.UltraLabel destDirLbl;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor destDirTbx;
		private Infragistics.Win.Misc.UltraButton destDirBtn;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
		private System.Windows.Forms.ListView filesLvw;
		private Infragistics.Win.Misc.UltraLabel dirNameLbl;
		private Infragistics.Win.Misc.UltraLabel srcDirLbl;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox stationaryPicture;
		private System.Windows.Forms.Label captionLbl;
		private System.Windows.Forms.Panel viewerPanel;
		private System.Windows.Forms.ComboBox titlesCbx;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton finishButton;

		private Infragistics.Win.UltraWinEditors.UltraColorPicker ultraColorPicker1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox useInnerCheck;
		private System.Windows.Forms.CheckBox userOuterCheck;
		private System.Windows.Forms.ComboBox backGroundMode;
		private System.Windows.Forms.CheckBox ignoreEmptyCheck;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormExport()
		{			
			InitializeComponent();

			// viewerPanel exists only after InitializeComponent, so the viewer is created and
			// added here.
			_viewer = new Viewer();
			_viewer.Dock = DockStyle.Fill;
			_viewer.DisplayMode = DisplayMode.Viewer;
			_viewer.SizeMode = pink.ink.SizeMode.BestFit;
			_viewer.Border = false;
			_viewer.BackColor = Color.FromArgb(212,222,244);
			viewerPanel.Controls.Add(_viewer);

			_viewer.ToolTips = false;

			PreferencesManager preferencesManager = PreferencesManager.Instance;
			// Without a stored folder, a default under My Documents is used. A failure to create
			// it is ignored, because export creates the folder again.
			if(!preferencesManager.HasValue("Internal","ExportFolder"))
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
					+ System.IO.Path.DirectorySeparatorChar + "My Pink"
					+ System.IO.Path.DirectorySeparatorChar + "Export";

				try
				{
					System.IO.Directory.CreateDirectory(path);
				}
				catch
				{
				}

				destDirTbx.Text = path;
				folderBrowserDialog.SelectedPath = path;
			}
			else
			{
				// The stored preference is cast to string, so it must have been saved as a string,
				// as selDestDirBtn_Click and exportBtn_Click do.
				destDirTbx.Text = (string) preferencesManager.GetValue("Internal","ExportFolder");
				folderBrowserDialog.SelectedPath = destDirTbx.Text;
			}
			// Place Forms Centered on the Screen
			int start_x = Math.Max(0,System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2
				- Math.Max(this.MinimumSize.Width,this.Size.Width) / 2);
			// Uses the larger of MinimumSize and Size, halved. For example, a 1280-pixel-wide
			// working area and a 584-pixel form give x = 640 - 292 = 348. Max(0, ...) keeps the
			// top-left corner on screen when the form is bigger than the working area.
			int start_y = Math.Max(0,System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height  / 2 
				- Math.Max(this.MinimumSize.Height,this.Size.Height) / 2);
			// Manual overrides the CenterParent set in the designer, so the location above is
			// used.
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location = new Point(start_x,start_y);
			// Raises backGroundMode_SelectedIndexChanged. The list is still empty, so its preview
			// refresh returns at once.
			backGroundMode.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		public ArrayList FileList
		{
			get { return _fileList; }
			set
			{
				// The list object is stored, not copied. Later changes made through the getter do
				// not reach filesLvw until the property is set again.
				_fileList = value;

				filesLvw.Clear();
				// An empty list leaves the view empty and keeps the previous _srcDirectory.
				if(_fileList.Count == 0) return;
				bool first = true;
				for (int i = 0; i < _fileList.Count; i++ )
				{
					string st = (string) _fileList[i];
					if(first)
					{
						// The source directory is taken from the first path up to its last
						// directory separator. Every entry must contain one and lie under this
						// directory. For example, "C:\p\a.jpg" gives "C:\p" and the list text
						// "a.jpg".
						_srcDirectory = st.Substring(0,st.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
						srcDirLbl.Text = _srcDirectory;
					}
					filesLvw.Items.Add(st.Substring(_srcDirectory.Length + 1));
					// The Tag holds the full path. Both the preview and the export read the file
					// from it.
					filesLvw.Items[i].Tag = st;
					filesLvw.Items[i].Checked = true;
					// _selectedFileIndex is 0 unless a previous list set it, so the first item is
					// selected by default. SelectedFileIndex checks the list's item count, so it
					// only works when set after FileList.
					if(i == _selectedFileIndex)
						filesLvw.Items[i].Selected = true;
				}
			}
		}
		
		public ArrayList Stationaries
		{
			get { return _stationaries; }
			set
			{
				// Entries are appended to whatever the combo already holds, so setting this twice
				// lists the names twice.
				_stationaries = value;
				bool noneStationaryFound = false;

				foreach(string st in _stationaries)
				{
					stattionariesCbx.Items.Add(st);
					// These four spellings count as the empty choice. If none of them is present,
					// "none" is appended, so the list always offers it.
					if(st.Equals("NONE") || st.Equals("none")
						|| st.Equals("<none>") || st.Equals("<None>"))
					{
						noneStationaryFound = true;
					}
				}

				if(!noneStationaryFound)
				{
					stattionariesCbx.Items.Add("none");
				}
				
				// Selects the first entry, or "none" when the list was empty. This raises
				// stattionariesCbx_SelectedIndexChanged, which records the choice.
				stattionariesCbx.SelectedIndex = 0;
			}
		}

		public int SelectedFileIndex
		{
			get { return _selectedFileIndex; }
			set
			{
				// Only meaningful after FileList is set. Before that, the item count is 0 and
				// every value becomes -1.
				if(0 <= value && value < filesLvw.Items.Count)
				{
					_selectedFileIndex = value;
					filesLvw.Items[_selectedFileIndex].Selected = true;
				}
				else
				{
					// -1 marks an index outside the current list.
					_selectedFileIndex = -1;
				}
			}
		}

		#region infragistics windowsdesigner generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormExport));
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.filesLvw = new System.Windows.Forms.ListView();
			this.exportBtn = new Infragistics.Win.Misc.UltraButton();
			this.dirNameLbl = new Infragistics.Win.Misc.UltraLabel();
			this.stationariesLbl = new Infragistics.Win.Misc.UltraLabel();
			this.stattionariesCbx = new System.Windows.Forms.ComboBox();
			this.annotationsGrp = new System.Windows.Forms.GroupBox();
			this.ignoreEmptyCheck = new System.Windows.Forms.CheckBox();
			this.userOuterCheck = new System.Windows.Forms.CheckBox();
			this.useInnerCheck = new System.Windows.Forms.CheckBox();
			this.titlesCbx = new System.Windows.Forms.ComboBox();
			this.selectCustomRbt = new System.Windows.Forms.RadioButton();
			this.selectLastRbt = new System.Windows.Forms.RadioButton();
			this.selectFirstRbt = new System.Windows.Forms.RadioButton();
			this.stationaryPicture = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.selectAllBtn = new Infragistics.Win.Misc.UltraButton();
			this.clearAllBtn = new Infragistics.Win.Misc.UltraButton();
			this.destDirLbl = new Infragistics.Win.Misc.UltraLabel();
			this.destDirTbx = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.destDirBtn = new Infragistics.Win.Misc.UltraButton();
			this.srcDirLbl = new Infragistics.Win.Misc.UltraLabel();
			this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.panelCI = new System.Windows.Forms.Panel();
			this.pbBanner = new System.Windows.Forms.PictureBox();
			this.panelMiddle = new System.Windows.Forms.Panel();
			this.panelWorkPlace = new System.Windows.Forms.Panel();
			this.backGroundMode = new System.Windows.Forms.ComboBox();
			this.ultraColorPicker1 = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.label1 = new System.Windows.Forms.Label();
			this.viewerPanel = new System.Windows.Forms.Panel();
			this.panelBottomBar = new System.Windows.Forms.Panel();
			this.finishButton = new Infragistics.Win.Misc.UltraButton();
			this.panelTopBar = new System.Windows.Forms.Panel();
			this.captionLbl = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.annotationsGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.destDirTbx)).BeginInit();
			this.panelCI.SuspendLayout();
			this.panelMiddle.SuspendLayout();
			this.panelWorkPlace.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker1)).BeginInit();
			this.panelBottomBar.SuspendLayout();
			this.panelTopBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// filesLvw
			// 
			this.filesLvw.CheckBoxes = true;
			this.filesLvw.FullRowSelect = true;
			this.filesLvw.HideSelection = false;
			this.filesLvw.Location = new System.Drawing.Point(8, 32);
			this.filesLvw.Name = "filesLvw";
			this.filesLvw.Size = new System.Drawing.Size(224, 392);
			this.filesLvw.TabIndex = 1;
			this.toolTip1.SetToolTip(this.filesLvw, "Select Pictures to Export");
			this.filesLvw.View = System.Windows.Forms.View.List;
			this.filesLvw.SelectedIndexChanged += new System.EventHandler(this.filesLvw_SelectedIndexChanged);
			this.filesLvw.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.filesLvw_ItemCheck);
			// 
			// exportBtn
			// 
			this.exportBtn.AcceptsFocus = false;
			this.exportBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			appearance12.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			this.exportBtn.Appearance = appearance12;
			this.exportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.exportBtn.FlatMode = true;
			appearance13.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			this.exportBtn.HotTrackAppearance = appearance13;
			this.exportBtn.HotTracking = true;
			this.exportBtn.Location = new System.Drawing.Point(444, 8);
			this.exportBtn.Name = "exportBtn";
			appearance34.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			this.exportBtn.PressedAppearance = appearance34;
			this.exportBtn.ShowFocusRect = false;
			this.exportBtn.ShowOutline = false;
			this.exportBtn.Size = new System.Drawing.Size(60, 55);
			this.exportBtn.SupportThemes = false;
			this.exportBtn.TabIndex = 2;
			this.toolTip1.SetToolTip(this.exportBtn, "Export selected files");
			this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
			// 
			// dirNameLbl
			// 
			this.dirNameLbl.Location = new System.Drawing.Point(8, 8);
			this.dirNameLbl.Name = "dirNameLbl";
			this.dirNameLbl.Size = new System.Drawing.Size(96, 23);
			this.dirNameLbl.TabIndex = 4;
			this.dirNameLbl.Text = "Source Directory:";
			// 
			// stationariesLbl
			// 
			this.stationariesLbl.Location = new System.Drawing.Point(440, 272);
			this.stationariesLbl.Name = "stationariesLbl";
			this.stationariesLbl.Size = new System.Drawing.Size(64, 16);
			this.stationariesLbl.TabIndex = 9;
			this.stationariesLbl.Text = "Stationary";
			this.stationariesLbl.Visible = false;
			// 
			// stattionariesCbx
			// 
			this.stattionariesCbx.Location = new System.Drawing.Point(392, 320);
			this.stattionariesCbx.Name = "stattionariesCbx";
			this.stattionariesCbx.Size = new System.Drawing.Size(72, 21);
			this.stattionariesCbx.TabIndex = 10;
			this.stattionariesCbx.Visible = false;
			this.stattionariesCbx.SelectedIndexChanged += new System.EventHandler(this.stattionariesCbx_SelectedIndexChanged);
			// 
			// annotationsGrp
			// 
			this.annotationsGrp.Controls.Add(this.ignoreEmptyCheck);
			this.annotationsGrp.Controls.Add(this.userOuterCheck);
			this.annotationsGrp.Controls.Add(this.useInnerCheck);
			this.annotationsGrp.Controls.Add(this.titlesCbx);
			this.annotationsGrp.Controls.Add(this.selectCustomRbt);
			this.annotationsGrp.Controls.Add(this.selectLastRbt);
			this.annotationsGrp.Controls.Add(this.selectFirstRbt);
			this.annotationsGrp.Controls.Add(this.stationaryPicture);
			this.annotationsGrp.Location = new System.Drawing.Point(248, 280);
			this.annotationsGrp.Name = "annotationsGrp";
			this.annotationsGrp.Size = new System.Drawing.Size(248, 112);
			this.annotationsGrp.TabIndex = 11;
			this.annotationsGrp.TabStop = false;
			this.annotationsGrp.Text = "Annotation";
			this.toolTip1.SetToolTip(this.annotationsGrp, "Select the Annotaion to export with each Picture");
			// 
			// ignoreEmptyCheck
			// 
			this.ignoreEmptyCheck.Checked = true;
			this.ignoreEmptyCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ignoreEmptyCheck.Location = new System.Drawing.Point(112, 54);
			this.ignoreEmptyCheck.Name = "ignoreEmptyCheck";
			this.ignoreEmptyCheck.Size = new System.Drawing.Size(120, 24);
			this.ignoreEmptyCheck.TabIndex = 16;
			this.ignoreEmptyCheck.Text = "ignore empty Note";
			this.ignoreEmptyCheck.CheckedChanged += new System.EventHandler(this.ignoreEmptyCheck_CheckedChanged);
			// 
			// userOuterCheck
			// 
			this.userOuterCheck.Checked = true;
			this.userOuterCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.userOuterCheck.Location = new System.Drawing.Point(112, 30);
			this.userOuterCheck.Name = "userOuterCheck";
			this.userOuterCheck.Size = new System.Drawing.Size(128, 24);
			this.userOuterCheck.TabIndex = 15;
			this.userOuterCheck.Text = "Note beside picture";
			this.toolTip1.SetToolTip(this.userOuterCheck, "Export the beside Notes");
			this.userOuterCheck.CheckedChanged += new System.EventHandler(this.userOuterCheck_CheckedChanged);
			// 
			// useInnerCheck
			// 
			this.useInnerCheck.Checked = true;
			this.useInnerCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.useInnerCheck.Location = new System.Drawing.Point(112, 6);
			this.useInnerCheck.Name = "useInnerCheck";
			this.useInnerCheck.TabIndex = 5;
			this.useInnerCheck.Text = "Note on picture";
			this.toolTip1.SetToolTip(this.useInnerCheck, "Export the on picture Notes");
			this.useInnerCheck.CheckedChanged += new System.EventHandler(this.useInnerCheck_CheckedChanged);
			// 
			// titlesCbx
			// 
			this.titlesCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.titlesCbx.Enabled = false;
			this.titlesCbx.Location = new System.Drawing.Point(24, 80);
			this.titlesCbx.Name = "titlesCbx";
			this.titlesCbx.Size = new System.Drawing.Size(208, 21);
			this.titlesCbx.TabIndex = 3;
			this.titlesCbx.SelectedIndexChanged += new System.EventHandler(this.titlesCbx_SelectedIndexChanged);
			// 
			// selectCustomRbt
			// 
			this.selectCustomRbt.Location = new System.Drawing.Point(8, 80);
			this.selectCustomRbt.Name = "selectCustomRbt";
			this.selectCustomRbt.Size = new System.Drawing.Size(112, 24);
			this.selectCustomRbt.TabIndex = 2;
			this.toolTip1.SetToolTip(this.selectCustomRbt, "Export a custom Annotation by its Title");
			this.selectCustomRbt.CheckedChanged += new System.EventHandler(this.selectCustomRbt_CheckedChanged);
			// 
			// selectLastRbt
			// 
			this.selectLastRbt.Location = new System.Drawing.Point(8, 56);
			this.selectLastRbt.Name = "selectLastRbt";
			this.selectLastRbt.Size = new System.Drawing.Size(80, 24);
			this.selectLastRbt.TabIndex = 1;
			this.selectLastRbt.Text = "Last";
			this.toolTip1.SetToolTip(this.selectLastRbt, "Always export the last Annotation");
			this.selectLastRbt.CheckedChanged += new System.EventHandler(this.selectLastRbt_CheckedChanged);
			// 
			// selectFirstRbt
			// 
			this.selectFirstRbt.Checked = true;
			this.selectFirstRbt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.selectFirstRbt.Location = new System.Drawing.Point(8, 32);
			this.selectFirstRbt.Name = "selectFirstRbt";
			this.selectFirstRbt.Size = new System.Drawing.Size(72, 24);
			this.selectFirstRbt.TabIndex = 0;
			this.selectFirstRbt.TabStop = true;
			this.selectFirstRbt.Text = "First";
			this.toolTip1.SetToolTip(this.selectFirstRbt, "Always export the first Annotation");
			this.selectFirstRbt.CheckedChanged += new System.EventHandler(this.selectFirstRbt_CheckedChanged);
			// 
			// stationaryPicture
			// 
			appearance15.ImageHAlign = Infragistics.Win.HAlign.Right;
			this.stationaryPicture.Appearance = appearance15;
			this.stationaryPicture.BorderShadowColor = System.Drawing.Color.Empty;
			this.stationaryPicture.Location = new System.Drawing.Point(72, 16);
			this.stationaryPicture.Name = "stationaryPicture";
			this.stationaryPicture.Size = new System.Drawing.Size(56, 40);
			this.stationaryPicture.TabIndex = 14;
			this.stationaryPicture.Visible = false;
			// 
			// selectAllBtn
			// 
			this.selectAllBtn.Location = new System.Drawing.Point(248, 224);
			this.selectAllBtn.Name = "selectAllBtn";
			this.selectAllBtn.Size = new System.Drawing.Size(32, 24);
			this.selectAllBtn.TabIndex = 12;
			this.selectAllBtn.Text = "<<";
			this.toolTip1.SetToolTip(this.selectAllBtn, "Select All");
			this.selectAllBtn.Click += new System.EventHandler(this.selectAllBtn_Click);
			// 
			// clearAllBtn
			// 
			this.clearAllBtn.Location = new System.Drawing.Point(248, 248);
			this.clearAllBtn.Name = "clearAllBtn";
			appearance16.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
			this.clearAllBtn.PressedAppearance = appearance16;
			this.clearAllBtn.Size = new System.Drawing.Size(32, 24);
			this.clearAllBtn.TabIndex = 13;
			this.clearAllBtn.Text = ">>";
			this.toolTip1.SetToolTip(this.clearAllBtn, "Unselect all");
			this.clearAllBtn.Click += new System.EventHandler(this.clearAllBtn_Click);
			// 
			// destDirLbl
			// 
			this.destDirLbl.Location = new System.Drawing.Point(248, 400);
			this.destDirLbl.Name = "destDirLbl";
			this.destDirLbl.Size = new System.Drawing.Size(160, 16);
			this.destDirLbl.TabIndex = 15;
			this.destDirLbl.Text = "Select Output Directory";
			// 
			// destDirTbx
			// 
			this.destDirTbx.AccessibleName = "OutputDirectory";
			this.destDirTbx.Location = new System.Drawing.Point(248, 416);
			this.destDirTbx.Name = "destDirTbx";
			this.destDirTbx.Size = new System.Drawing.Size(224, 21);
			this.destDirTbx.TabIndex = 17;
			this.toolTip1.SetToolTip(this.destDirTbx, "Select output target directory");
			this.destDirTbx.Leave += new System.EventHandler(this.destDirTbx_Leave);
			this.destDirTbx.TextChanged += new System.EventHandler(this.destDirTbx_TextChanged);
			this.destDirTbx.ValueChanged += new System.EventHandler(this.destDirTbx_ValueChanged);
			this.destDirTbx.Enter += new System.EventHandler(this.destDirTbx_Enter);
			// 
			// destDirBtn
			// 
			this.destDirBtn.Location = new System.Drawing.Point(480, 416);
			this.destDirBtn.Name = "destDirBtn";
			this.destDirBtn.Size = new System.Drawing.Size(24, 23);
			this.destDirBtn.TabIndex = 18;
			this.destDirBtn.Text = "...";
			this.toolTip1.SetToolTip(this.destDirBtn, "Choose directory");
			this.destDirBtn.Click += new System.EventHandler(this.selDestDirBtn_Click);
			// 
			// srcDirLbl
			// 
			this.srcDirLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.srcDirLbl.Location = new System.Drawing.Point(112, 8);
			this.srcDirLbl.Name = "srcDirLbl";
			this.srcDirLbl.Size = new System.Drawing.Size(388, 23);
			this.srcDirLbl.TabIndex = 19;
			this.toolTip1.SetToolTip(this.srcDirLbl, "Source directory to export process Pictures from");
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance17.FontData.BoldAsString = "True";
			appearance17.ForeColor = System.Drawing.Color.Black;
			this.progressBar.Appearance = appearance17;
			this.progressBar.Enabled = false;
			appearance18.FontData.BoldAsString = "True";
			appearance18.ForeColor = System.Drawing.Color.Black;
			this.progressBar.FillAppearance = appearance18;
			this.progressBar.Location = new System.Drawing.Point(8, 24);
			this.progressBar.Name = "progressBar";
			this.progressBar.PercentFormat = "P1";
			this.progressBar.Size = new System.Drawing.Size(420, 24);
			this.progressBar.TabIndex = 20;
			this.progressBar.Text = "[Formatted]";
			this.toolTip1.SetToolTip(this.progressBar, "Actual progress of the export process");
			// 
			// panelCI
			// 
			this.panelCI.Controls.Add(this.pbBanner);
			this.panelCI.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCI.Location = new System.Drawing.Point(0, 0);
			this.panelCI.Name = "panelCI";
			this.panelCI.Size = new System.Drawing.Size(56, 534);
			this.panelCI.TabIndex = 21;
			// 
			// pbBanner
			// 
			this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
			this.pbBanner.Location = new System.Drawing.Point(0, 0);
			this.pbBanner.Name = "pbBanner";
			this.pbBanner.Size = new System.Drawing.Size(56, 192);
			this.pbBanner.TabIndex = 3;
			this.pbBanner.TabStop = false;
			// 
			// panelMiddle
			// 
			this.panelMiddle.Controls.Add(this.panelWorkPlace);
			this.panelMiddle.Controls.Add(this.panelBottomBar);
			this.panelMiddle.Controls.Add(this.panelTopBar);
			this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMiddle.Location = new System.Drawing.Point(56, 0);
			this.panelMiddle.Name = "panelMiddle";
			this.panelMiddle.Size = new System.Drawing.Size(522, 534);
			this.panelMiddle.TabIndex = 23;
			// 
			// panelWorkPlace
			// 
			this.panelWorkPlace.Controls.Add(this.backGroundMode);
			this.panelWorkPlace.Controls.Add(this.annotationsGrp);
			this.panelWorkPlace.Controls.Add(this.ultraColorPicker1);
			this.panelWorkPlace.Controls.Add(this.label1);
			this.panelWorkPlace.Controls.Add(this.viewerPanel);
			this.panelWorkPlace.Controls.Add(this.destDirTbx);
			this.panelWorkPlace.Controls.Add(this.destDirLbl);
			this.panelWorkPlace.Controls.Add(this.destDirBtn);
			this.panelWorkPlace.Controls.Add(this.filesLvw);
			this.panelWorkPlace.Controls.Add(this.stattionariesCbx);
			this.panelWorkPlace.Controls.Add(this.stationariesLbl);
			this.panelWorkPlace.Controls.Add(this.clearAllBtn);
			this.panelWorkPlace.Controls.Add(this.selectAllBtn);
			this.panelWorkPlace.Controls.Add(this.dirNameLbl);
			this.panelWorkPlace.Controls.Add(this.srcDirLbl);
			this.panelWorkPlace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWorkPlace.Location = new System.Drawing.Point(0, 32);
			this.panelWorkPlace.Name = "panelWorkPlace";
			this.panelWorkPlace.Size = new System.Drawing.Size(522, 438);
			this.panelWorkPlace.TabIndex = 23;
			// 
			// backGroundMode
			// 
			this.backGroundMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.backGroundMode.Items.AddRange(new object[] {
															"Same as Note",
															"Custom"});
			this.backGroundMode.Location = new System.Drawing.Point(368, 224);
			this.backGroundMode.Name = "backGroundMode";
			this.backGroundMode.Size = new System.Drawing.Size(136, 21);
			this.backGroundMode.TabIndex = 24;
			this.backGroundMode.SelectedIndexChanged += new System.EventHandler(this.backGroundMode_SelectedIndexChanged);
			// 
			// ultraColorPicker1
			// 
			this.ultraColorPicker1.DefaultColor = System.Drawing.Color.Black;
			this.ultraColorPicker1.Enabled = false;
			this.ultraColorPicker1.Location = new System.Drawing.Point(368, 248);
			this.ultraColorPicker1.Name = "ultraColorPicker1";
			this.ultraColorPicker1.Size = new System.Drawing.Size(136, 21);
			this.ultraColorPicker1.TabIndex = 23;
			this.ultraColorPicker1.Text = "Black";
			this.toolTip1.SetToolTip(this.ultraColorPicker1, "Select the Background color to be used");
			this.ultraColorPicker1.ColorChanged += new System.EventHandler(this.ultraColorPicker1_ColorChanged);
			this.ultraColorPicker1.AfterCloseUp += new System.EventHandler(this.ultraColorPicker1_AfterCloseUp);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(296, 224);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 22;
			this.label1.Text = "Background";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// viewerPanel
			// 
			this.viewerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.viewerPanel.Location = new System.Drawing.Point(248, 32);
			this.viewerPanel.Name = "viewerPanel";
			this.viewerPanel.Size = new System.Drawing.Size(256, 184);
			this.viewerPanel.TabIndex = 20;
			// 
			// panelBottomBar
			// 
			this.panelBottomBar.Controls.Add(this.progressBar);
			this.panelBottomBar.Controls.Add(this.exportBtn);
			this.panelBottomBar.Controls.Add(this.finishButton);
			this.panelBottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomBar.Location = new System.Drawing.Point(0, 470);
			this.panelBottomBar.Name = "panelBottomBar";
			this.panelBottomBar.Size = new System.Drawing.Size(522, 64);
			this.panelBottomBar.TabIndex = 22;
			// 
			// finishButton
			// 
			this.finishButton.AcceptsFocus = false;
			this.finishButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
			this.finishButton.Appearance = appearance19;
			this.finishButton.BackColor = System.Drawing.Color.Transparent;
			this.finishButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.finishButton.Enabled = false;
			this.finishButton.FlatMode = true;
			appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
			this.finishButton.HotTrackAppearance = appearance20;
			this.finishButton.HotTracking = true;
			this.finishButton.Location = new System.Drawing.Point(444, 8);
			this.finishButton.Name = "finishButton";
			appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
			this.finishButton.PressedAppearance = appearance7;
			this.finishButton.ShowFocusRect = false;
			this.finishButton.ShowOutline = false;
			this.finishButton.Size = new System.Drawing.Size(60, 55);
			this.finishButton.SupportThemes = false;
			this.finishButton.TabIndex = 21;
			this.toolTip1.SetToolTip(this.finishButton, "Closes the Dialog");
			this.finishButton.Visible = false;
			this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
			// 
			// panelTopBar
			// 
			this.panelTopBar.Controls.Add(this.captionLbl);
			this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopBar.Location = new System.Drawing.Point(0, 0);
			this.panelTopBar.Name = "panelTopBar";
			this.panelTopBar.Size = new System.Drawing.Size(522, 32);
			this.panelTopBar.TabIndex = 21;
			// 
			// captionLbl
			// 
			this.captionLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.captionLbl.Location = new System.Drawing.Point(8, 8);
			this.captionLbl.Name = "captionLbl";
			this.captionLbl.Size = new System.Drawing.Size(560, 23);
			this.captionLbl.TabIndex = 0;
			this.captionLbl.Text = "Select Pictures to export";
			// 
			// FormExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this.ClientSize = new System.Drawing.Size(578, 534);
			this.Controls.Add(this.panelMiddle);
			this.Controls.Add(this.panelCI);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(584, 566);
			this.MinimumSize = new System.Drawing.Size(584, 566);
			this.Name = "FormExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Pictures with Annotations";
			this.annotationsGrp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.destDirTbx)).EndInit();
			this.panelCI.ResumeLayout(false);
			this.panelMiddle.ResumeLayout(false);
			this.panelWorkPlace.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraColorPicker1)).EndInit();
			this.panelBottomBar.ResumeLayout(false);
			this.panelTopBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region application code

		/// <summary>
		/// The export and finish buttons share one location, and exactly one of them is visible.
		/// </summary>
		private void setExportMode()
		{
			// Suspend and ResumeLayout(false) batch the four changes so they apply as one, without
			// forcing an immediate layout.
			this.SuspendLayout();
			finishButton.Enabled = false;
			finishButton.Visible = false;
			exportBtn.Enabled = true;
			exportBtn.Visible = true;
			this.ResumeLayout(false);
		}

		private void setFinishMode()
		{
			// Used once an export run ends. Any later change to the options calls setExportMode
			// again.
			this.SuspendLayout();
			finishButton.Enabled = true;
			finishButton.Visible = true;
			exportBtn.Enabled = false;
			exportBtn.Visible = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Rebuilds the title list from the notes of the picture in the viewer and replaces the
		/// viewer image with that picture merged with the chosen note. The loop keeps running after
		/// a match so that every title is still listed.
		/// </summary>
		private void _showAnnotation()
		{
			// Read the current title before Items.Clear, because clearing a drop-down list also
			// clears its Text.
			string selText = titlesCbx.Text;
			int selIdx = 0;
			bool found = false;
		
			titlesCbx.Items.Clear();
			// Notes are read from the image already loaded through ImageName, so ImageName must be
			// set first.
			_annotations = Annotations.Read(_viewer.Image);

			// With no notes, the title list stays empty, the viewer keeps the plain picture, and
			// the selection block below is skipped.
			if(_annotations != null && _annotations.Count > 0)
			{
				for(int i=0;i<_annotations.Count;i++)
				{
					Annotation a = _annotations[i];
					if(backGroundMode.Text=="Custom")
					{
						_bkgColor = ultraColorPicker1.Color;
					}
					else
					{
						_bkgColor = a.BackColor;
					}

					if(!found)
					{
						if(selectFirstRbt.Checked && i == 0)
						{
							// The chosen note's ink is loaded, then the viewer image is replaced
							// by the merged picture.
							_viewer.SetInk(a.InnerInkData,a.InnerHost);
							_viewer.Image = _viewer.GetCompositeImage(a,false,true,_bkgColor,
								!ignoreEmptyCheck.Checked,
								useInnerCheck.Checked,
								userOuterCheck.Checked);
							found = true;
						}
						else if(selectLastRbt.Checked&& i == _annotations.Count - 1)
						{
							_viewer.SetInk(a.InnerInkData,a.InnerHost);
							_viewer.Image = _viewer.GetCompositeImage(a,false,true,_bkgColor,
								!ignoreEmptyCheck.Checked,
								useInnerCheck.Checked,
								userOuterCheck.Checked);
							found = true;
						}
						else if(selectCustomRbt.Checked && a.TitleText != null
							&& selText != null && selText.Length > 0 && a.TitleText.Equals(selText))
						{
							_viewer.SetInk(a.InnerInkData,a.InnerHost);
							_viewer.Image = _viewer.GetCompositeImage(a,false,true,_bkgColor,
								!ignoreEmptyCheck.Checked,
								useInnerCheck.Checked,
								userOuterCheck.Checked);
							// The list holds only the titled notes: this one is added below as the next.
							selIdx = titlesCbx.Items.Count;
							found = true;
						}
					}

					// Only titled notes are listed, so title indexes can differ from note indexes.
					// For example, notes [untitled, "A", "B"] give titles ["A", "B"]: choosing "B"
					// yields selIdx 1 while the note index is 2.
					if(a.TitleText != null && a.TitleText.Length > 0)
						titlesCbx.Items.Add(a.TitleText);
				}
			}

			if (titlesCbx.Items.Count > 0)
			{
				// Set before changing the title selection so that titlesCbx_SelectedIndexChanged
				// does not call back into filesLvw_SelectedIndexChanged and rebuild this preview
				// again.
				_ignoreChange = true;
				titlesCbx.SelectedIndex = selIdx;
				if(!found)
				{
					// No note matched, for example a custom title that this picture lacks. Fall
					// back to First, which fires selectFirstRbt_CheckedChanged and redraws the
					// preview.
					selectFirstRbt.Checked = true;
				}
			}
			return;
		}

		/// <summary>
		/// The preview rebuild used by most option handlers. It reads the selection from sender, so
		/// callers pass filesLvw.
		/// </summary>
		private void filesLvw_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView lvw = (ListView) sender;
			// With no selection, the notes of the last picture are dropped. A multiple selection
			// is ignored and keeps the current preview.
			if(lvw.SelectedItems.Count == 0)
			{
				_annotations = null;
				return;
			}
			if(lvw.SelectedItems.Count > 1) return;
			// A new single selection invalidates a finished export, so the export button comes
			// back.
			setExportMode();

			try
			{
				_selectedFileIndex = filesLvw.SelectedIndices[0];
				_viewer.ImageName = (string) lvw.SelectedItems[0].Tag;
				_showAnnotation();
			}
			catch(Exception)
			{
				// A failure while loading the file or composing the note lands here. The viewer
				// keeps whatever state it had reached.
				MessageBox.Show("Illegal or corrupted Picture " + Environment.NewLine
					+ Environment.NewLine + (string) lvw.SelectedItems[0].Tag,
					this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void filesLvw_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			setExportMode();
			// Changing which files are checked invalidates a finished export, so the bar resets
			// and the export button returns.
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void selectAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem lvi in filesLvw.Items)
			{
				lvi.Checked = true;
			}
			// Reselecting the previewed item keeps the preview in step with the highlighted row
			// after the bulk check change.
			if(0 <= _selectedFileIndex && _selectedFileIndex < filesLvw.Items.Count)
				filesLvw.Items[_selectedFileIndex].Selected = true;
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void clearAllBtn_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem lvi in filesLvw.Items)
			{
				lvi.Checked = false;
			}
			// Unchecking everything leaves the preview unchanged. Export then stops at its "select
			// pictures" warning.
			if(0 <= _selectedFileIndex && _selectedFileIndex < filesLvw.Items.Count)
				filesLvw.Items[_selectedFileIndex].Selected = true;
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void selectCustomRbt_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler does not redraw the preview. When switching from First or Last, that
			// button's own CheckedChanged fires as it is unchecked and redraws.
			titlesCbx.Enabled = selectCustomRbt.Checked;
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void selDestDirBtn_Click(object sender, System.EventArgs e)
		{
			// The browser starts in the typed folder only if that folder exists.
			if(System.IO.Directory.Exists(destDirTbx.Text.Trim()))
			{
				folderBrowserDialog.SelectedPath = destDirTbx.Text.Trim();
			}
			// Cancel leaves both the path box and the stored preference unchanged.
			DialogResult dr = folderBrowserDialog.ShowDialog();
			if(dr == DialogResult.OK)
			{
				// Setting Text raises the path box's change events, which may reset export mode
				// depending on _ignoreChange.
				destDirTbx.Text = folderBrowserDialog.SelectedPath;
				PreferencesManager preferencesManager = PreferencesManager.Instance;
				preferencesManager.SetValue("Internal","ExportFolder",folderBrowserDialog.SelectedPath);
			}
		}

		private void stattionariesCbx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Becomes null when no entry is selected.
			_selectedStationary = (string) stattionariesCbx.SelectedItem;
		}

		private void destDirTbx_TextChanged(object sender, System.EventArgs e)
		{
			// _ignoreChange is shared with the title list. When it is false, the next edit resets export
			// mode once, and then the flag blocks further resets.
			if(!_ignoreChange)
			{
				setExportMode();
				progressBar.Value = 0;
				progressBar.Enabled = false;
			}
			_ignoreChange = true;
		}

		private void exportBtn_Click(object sender, System.EventArgs e)
		{
			// Moves focus off the path box, so its Leave handler expands the text to a full path
			// before it is read below.
			exportBtn.Focus();

			// Only checked items are exported, whatever row is selected for preview.
			int totfiles = filesLvw.CheckedItems.Count;
			if (totfiles < 1)
			{
				MessageBox.Show(this, "Please select pictures to export",
					this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if (destDirTbx.Text.Trim().Length < 1)
			{
				MessageBox.Show(this, "Please specify output directory",
					this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			progressBar.Minimum = 0;
			// One extra step is taken before any file is written, so the bar moves at once. For
			// example, 4 checked files give Maximum 5: the bar is at 1/5 before the first save and
			// 5/5 after the last.
			progressBar.Maximum = totfiles + 1;
			progressBar.Value = 0;
			progressBar.Step = 1;
			progressBar.Visible = true;
			progressBar.PerformStep();

			// Read after Focus, so it is the full path produced by destDirTbx_Leave whenever
			// GetFullPath accepted the text.
			string destDirectory = destDirTbx.Text.Trim();



			try
			{
				// CreateDirectory also creates any missing parent folders.
				if(!System.IO.Directory.Exists(destDirectory))
				{
					System.IO.Directory.CreateDirectory(destDirectory);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, 
					"Error creating Export Directory " + Environment.NewLine
					+ Environment.NewLine + destDirectory + Environment.NewLine
					+ Environment.NewLine + ex.Message, 
					this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				progressBar.Visible = false;
				return;
			}

			// These inputs are disabled for the run so that the file list and note choice cannot
			// change while the loop is using them.
			this.SuspendLayout();
			selectAllBtn.Enabled = false;
			clearAllBtn.Enabled = false;
			filesLvw.Enabled = false;
			stattionariesCbx.Enabled = false;
			selectCustomRbt.Enabled = false;
			selectFirstRbt.Enabled = false;
			selectLastRbt.Enabled = false;

			this.ResumeLayout(false);

			// GetImageEncoders lists the codecs installed with GDI+. The loop stops at the first
			// one whose MIME type matches.
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			ImageCodecInfo jpegImageCodec = null;
			// The JPEG encoder is found by its MIME type.
			for (int i=0;i<encoders.Length;i++)
			{
				if(encoders[i].MimeType.Equals("image/jpeg"))
				{
					jpegImageCodec = encoders[i];
					break;
				}
			}
			// The default constructor holds a single slot, so Param[0] is the only encoder
			// setting.
			EncoderParameters jpegImageProps = new EncoderParameters();
			// JPEG quality comes from preferences, with 98 when the value is unset.
			jpegImageProps.Param[0] = new EncoderParameter(Encoder.Quality,(int) PreferencesManager.Instance.GetValue("Common","ImageCompressionRate",98));
			
			// Runs in list order. The quality value above is cast to int, so the stored preference
			// must be an integer.
			foreach(ListViewItem listViewItem in filesLvw.CheckedItems)
			{
				// Holds the source path until the output name is built. A failure while loading
				// therefore names the source file in the message.
				string destFile = listViewItem.Tag.ToString();
				try
				{
					int annIndex = -1;
					// Reload only when the viewer holds a different file. The file shown in the
					// preview is not loaded again.
					if(_viewer.ImageName != listViewItem.Tag.ToString())
					{
						_viewer.ImageName = destFile;
						_viewer.Refresh();
					}
					// Notes are read again for each file. The preview's _annotations and title
					// list are not used here.
					Annotations anns = Annotations.Read(_viewer.Image);

					if(selectFirstRbt.Checked && anns.Count > 0)
					{
						annIndex = 0;
					}
					else if(selectLastRbt.Checked && anns.Count > 0)
					{
						annIndex = anns.Count - 1;
					}
					else if(selectCustomRbt.Checked && titlesCbx.SelectedIndex >= 0)
					{
						// Case-insensitive, and the first matching note wins. A picture without
						// that title keeps annIndex -1.
						string seltitle = titlesCbx.SelectedItem.ToString().ToLower();
						for(int k=0;k<anns.Count;k++)
						{
							Annotation ann = anns[k];
							if(ann.TitleText != null &&	ann.TitleText.ToLower() == seltitle)
							{
								annIndex = k;
								break;
							}
						}
					}

					// annIndex stays -1 when there are no notes or no title matches. The picture
					// is then saved without any note merged in.
					if(0 <= annIndex && annIndex < anns.Count)
					{
						bool useinner = useInnerCheck.Checked;
						bool useouter = userOuterCheck.Checked;
						

						// Compared with the item text in backGroundMode, so the two strings must
						// match exactly.
						if(backGroundMode.Text=="Custom")
						{
							_bkgColor = ultraColorPicker1.Color;
						}
						else
						{
							_bkgColor = anns[annIndex].BackColor;
						}

						// The viewer image is replaced in memory by the merged picture, which is
						// what the Save below writes.
						_viewer.Image = _viewer.GetCompositeImage(anns[annIndex],false,true,_bkgColor,!ignoreEmptyCheck.Checked,useinner,useouter);

						_viewer.Refresh();
					}

					
					// Only the file name of the list text is kept, so every export lands directly
					// in destDirectory.
					destFile = destDirectory + System.IO.Path.DirectorySeparatorChar 
						+ System.IO.Path.GetFileName(listViewItem.Text);

					// The name and extension are kept but the encoding is always JPEG. For
					// example, "sub\b.png" in "D:\out" is written as JPEG data to "D:\out\b.png".
					// Two checked files with the same name in different subfolders map to the same
					// output path.
					_viewer.Image.Save(destFile,jpegImageCodec,jpegImageProps);
					progressBar.PerformStep();
				}
				catch(Exception ex)
				{
					// Yes skips this file and goes on. No ends the run.
					DialogResult dr = MessageBox.Show(this, 
						"Error exporting file " + Environment.NewLine
						+ Environment.NewLine + destFile + Environment.NewLine
						+ Environment.NewLine + ex.Message + Environment.NewLine
						+ Environment.NewLine + "Do you want to continue?", 
						this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					// Answering No stops the loop. The remaining checked files are not written,
					// and the dialog still switches to finish mode.
					if(dr.Equals(DialogResult.No)) break;
					// Repaints and reactivates the form after the message box.
					this.Invalidate();
					this.Refresh();
					this.Activate();
					// Step on a skipped file too, so the bar still reaches Maximum when the user
					// chooses to continue.
					progressBar.PerformStep();
				}
			}

			// The folder is remembered even if some files failed.
			PreferencesManager.Instance.SetValue("Internal","ExportFolder",destDirectory);

			// Reached after a normal end and after a break, so the inputs are always re-enabled.
			this.SuspendLayout();
			selectAllBtn.Enabled = true;
			clearAllBtn.Enabled = true;
			filesLvw.Enabled = true;
			stattionariesCbx.Enabled = true;
			selectCustomRbt.Enabled = true;
			selectFirstRbt.Enabled = true;
			selectLastRbt.Enabled = true;

			this.ResumeLayout(true);
			setFinishMode();

		}

		/// <summary>
		/// Radio buttons raise CheckedChanged both when checked and when unchecked, so this runs
		/// for either transition.
		/// </summary>
		private void selectFirstRbt_CheckedChanged(object sender, System.EventArgs e)
		{
			// Called with null EventArgs. The handler only uses the sender.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void selectLastRbt_CheckedChanged(object sender, System.EventArgs e)
		{
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void titlesCbx_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a user change (_ignoreChange false) redraws the preview. A selection made by
			// _showAnnotation just clears the flag.
			if(!_ignoreChange) filesLvw_SelectedIndexChanged(filesLvw,null); 
			_ignoreChange = false;
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void destDirTbx_ValueChanged(object sender, System.EventArgs e)
		{
			// Shares the flag with TextChanged. After destDirTbx_Enter clears it, whichever of the
			// two events runs first does the reset, and the other one is then skipped.
			if(!_ignoreChange)
			{
				filesLvw_SelectedIndexChanged(filesLvw,null);
				setExportMode();
				progressBar.Value = 0;
				progressBar.Enabled = false;
			}
			_ignoreChange = true;
		}

		private void finishButton_Click(object sender, System.EventArgs e)
		{
			// The only action in finish mode.
			this.Close();
		}

		/// <summary>
		/// A colour change alone does not redraw. The preview updates in AfterCloseUp once the
		/// drop-down closes.
		/// </summary>
		private void ultraColorPicker1_ColorChanged(object sender, System.EventArgs e)
		{
		}

		private void ultraColorPicker1_AfterCloseUp(object sender, System.EventArgs e)
		{
			// Picks up the new colour through _showAnnotation, which reads ultraColorPicker1.Color
			// only in "Custom" mode.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void useInnerCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The box's state goes straight into GetCompositeImage, both for the preview and for
			// the export.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void userOuterCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void destDirTbx_Leave(object sender, System.EventArgs e)
		{
			// True while the text is rewritten, so the change events raised by GetFullPath do not
			// reset the export state. A relative entry such as "out" resolves against the
			// process's current directory.
			_ignoreChange = true;
			if(destDirTbx.Text.Trim().Length > 0)
			{
				try
				{
					// A path that GetFullPath rejects is left as typed.
					destDirTbx.Text = System.IO.Path.GetFullPath(destDirTbx.Text.Trim());
				}
				catch
				{
				}
			}
			// Cleared again, so the next title chosen redraws the preview.
			_ignoreChange = false;
		}

		private void destDirTbx_Enter(object sender, System.EventArgs e)
		{
			// Clearing _ignoreChange lets the first edit in the path box reset the progress and export
			// state.
			_ignoreChange = false;
			// Entering the box also rebuilds the preview and resets the progress bar.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void backGroundMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(backGroundMode.Text)
			{
				// The colour picker is used only in "Custom" mode. Otherwise each note's own
				// background colour applies.
				case "Custom":ultraColorPicker1.Enabled=true;break;
				default:ultraColorPicker1.Enabled=false;break;
			}

			// Redrawn so that _showAnnotation picks the background from the new mode.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;
		}

		private void ignoreEmptyCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The negated box state is the argument passed to GetCompositeImage. Preview and
			// export pass it in the same way.
			filesLvw_SelectedIndexChanged(filesLvw,null);
			setExportMode();
			progressBar.Value = 0;
			progressBar.Enabled = false;		
		}
		#endregion

	}
}

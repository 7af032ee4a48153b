using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using pink.data;
using pink.ink;

namespace pink.main
{
	partial class FormOuterInkInput 
	{
		internal pink.ink.Viewer _inkViewerAnnotation;
		private System.ComponentModel.IContainer components;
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
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraColorPicker colorBackGround;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor titleText;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor noteText;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor pictureText;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private System.Windows.Forms.Label labelExifHint;
		private System.Windows.Forms.TextBox txbExifTagValue;
		private System.Windows.Forms.Label labelExifTag;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		internal pink.ink.Viewer _titleInk;

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Die Bereinigung aller verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
         if (_titleInk != null)
         {
            if (_titleInk.BackgroundImage != null)
               _titleInk.BackgroundImage.Dispose();
         }
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOuterInkInput));
			this.pageInk = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pageText = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.titleText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.noteText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.pictureText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.colorBackGround = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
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
			this._titleInk = new pink.ink.Viewer();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pageInk.SuspendLayout();
			this.panel3.SuspendLayout();
			this.pageText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.titleText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.noteText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureText)).BeginInit();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorBackGround)).BeginInit();
			this.pageMetaInfo.SuspendLayout();
			this.panelMetaInfo.SuspendLayout();
			this.panelRoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabAnnotation)).BeginInit();
			this.tabAnnotation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageInk
			// 
			this.pageInk.Controls.Add(this.panel3);
			this.pageInk.Location = new System.Drawing.Point(1, 1);
			this.pageInk.Name = "pageInk";
			this.pageInk.Size = new System.Drawing.Size(536, 388);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.panel1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(536, 388);
			this.panel3.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Location = new System.Drawing.Point(0, 80);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(536, 304);
			this.panel2.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(520, 64);
			this.panel1.TabIndex = 0;
			// 
			// pageText
			// 
			this.pageText.Controls.Add(this.titleText);
			this.pageText.Controls.Add(this.noteText);
			this.pageText.Controls.Add(this.ultraLabel2);
			this.pageText.Controls.Add(this.ultraLabel3);
			this.pageText.Controls.Add(this.pictureText);
			this.pageText.Controls.Add(this.ultraLabel4);
			this.pageText.Location = new System.Drawing.Point(-10000, -10000);
			this.pageText.Name = "pageText";
			this.pageText.Size = new System.Drawing.Size(536, 349);
			// 
			// titleText
			// 
			this.titleText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.titleText.Appearance = appearance1;
			this.titleText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.titleText.Location = new System.Drawing.Point(80, 8);
			this.titleText.Multiline = true;
			this.titleText.Name = "titleText";
			this.titleText.ReadOnly = true;
			this.titleText.Size = new System.Drawing.Size(448, 40);
			this.titleText.SupportThemes = false;
			this.titleText.TabIndex = 12;
			this.titleText.WordWrap = false;
			// 
			// noteText
			// 
			this.noteText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.noteText.Appearance = appearance2;
			this.noteText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.noteText.Location = new System.Drawing.Point(80, 56);
			this.noteText.Multiline = true;
			this.noteText.Name = "noteText";
			this.noteText.ReadOnly = true;
			this.noteText.Size = new System.Drawing.Size(448, 208);
			this.noteText.SupportThemes = false;
			this.noteText.TabIndex = 8;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.Location = new System.Drawing.Point(8, 8);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(56, 24);
			this.ultraLabel2.TabIndex = 11;
			this.ultraLabel2.Text = "Title Text:";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.Location = new System.Drawing.Point(8, 56);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(56, 24);
			this.ultraLabel3.SupportThemes = false;
			this.ultraLabel3.TabIndex = 9;
			this.ultraLabel3.Text = "Note Text:";
			// 
			// pictureText
			// 
			this.pictureText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.pictureText.Appearance = appearance3;
			this.pictureText.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
			this.pictureText.Location = new System.Drawing.Point(80, 272);
			this.pictureText.Multiline = true;
			this.pictureText.Name = "pictureText";
			this.pictureText.ReadOnly = true;
			this.pictureText.Size = new System.Drawing.Size(448, 72);
			this.pictureText.SupportThemes = false;
			this.pictureText.TabIndex = 13;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.Location = new System.Drawing.Point(8, 272);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(72, 24);
			this.ultraLabel4.SupportThemes = false;
			this.ultraLabel4.TabIndex = 10;
			this.ultraLabel4.Text = "Picture Text:";
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.colorBackGround);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(536, 349);
			// 
			// colorBackGround
			// 
			this.colorBackGround.Location = new System.Drawing.Point(152, 16);
			this.colorBackGround.Name = "colorBackGround";
			this.colorBackGround.TabIndex = 6;
			this.colorBackGround.Text = "Control";
			this.colorBackGround.ColorChanged += new System.EventHandler(this.colorBackGround_ColorChanged);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(128, 24);
			this.ultraLabel1.TabIndex = 5;
			this.ultraLabel1.Text = "Annotation Back Color:";
			// 
			// pageMetaInfo
			// 
			this.pageMetaInfo.Controls.Add(this.panelMetaInfo);
			this.pageMetaInfo.Location = new System.Drawing.Point(1, 1);
			this.pageMetaInfo.Name = "pageMetaInfo";
			this.pageMetaInfo.Size = new System.Drawing.Size(538, 199);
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
			this.panelMetaInfo.Size = new System.Drawing.Size(538, 199);
			this.panelMetaInfo.TabIndex = 0;
			// 
			// labelExifHint
			// 
			this.labelExifHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelExifHint.Location = new System.Drawing.Point(370, 112);
			this.labelExifHint.Name = "labelExifHint";
			this.labelExifHint.Size = new System.Drawing.Size(160, 16);
			this.labelExifHint.TabIndex = 13;
			this.labelExifHint.Text = "(common for all annotations)";
			this.labelExifHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txbExifTagValue
			// 
			this.txbExifTagValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txbExifTagValue.Location = new System.Drawing.Point(8, 128);
			this.txbExifTagValue.Multiline = true;
			this.txbExifTagValue.Name = "txbExifTagValue";
			this.txbExifTagValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txbExifTagValue.Size = new System.Drawing.Size(522, 64);
			this.txbExifTagValue.TabIndex = 12;
			this.txbExifTagValue.Text = "";
			// 
			// labelExifTag
			// 
			this.labelExifTag.Location = new System.Drawing.Point(8, 112);
			this.labelExifTag.Name = "labelExifTag";
			this.labelExifTag.Size = new System.Drawing.Size(120, 16);
			this.labelExifTag.TabIndex = 11;
			this.labelExifTag.Text = "Original Exif Value:";
			this.labelExifTag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAuthor
			// 
			this.labelAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelAuthor.BackColor = System.Drawing.Color.Transparent;
			this.labelAuthor.Location = new System.Drawing.Point(64, 20);
			this.labelAuthor.Name = "labelAuthor";
			this.labelAuthor.Size = new System.Drawing.Size(464, 23);
			this.labelAuthor.TabIndex = 7;
			// 
			// labelAuthorTitle
			// 
			this.labelAuthorTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelAuthorTitle.Location = new System.Drawing.Point(9, 20);
			this.labelAuthorTitle.Name = "labelAuthorTitle";
			this.labelAuthorTitle.Size = new System.Drawing.Size(55, 24);
			this.labelAuthorTitle.TabIndex = 4;
			this.labelAuthorTitle.Text = "Author:";
			// 
			// labelCreatedTitle
			// 
			this.labelCreatedTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelCreatedTitle.Location = new System.Drawing.Point(9, 52);
			this.labelCreatedTitle.Name = "labelCreatedTitle";
			this.labelCreatedTitle.Size = new System.Drawing.Size(55, 24);
			this.labelCreatedTitle.TabIndex = 2;
			this.labelCreatedTitle.Text = "Created:";
			// 
			// labelModifiedTitle
			// 
			this.labelModifiedTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelModifiedTitle.Location = new System.Drawing.Point(9, 84);
			this.labelModifiedTitle.Name = "labelModifiedTitle";
			this.labelModifiedTitle.Size = new System.Drawing.Size(55, 24);
			this.labelModifiedTitle.TabIndex = 3;
			this.labelModifiedTitle.Text = "Modified:";
			// 
			// labelCreated
			// 
			this.labelCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelCreated.BackColor = System.Drawing.Color.Transparent;
			this.labelCreated.Location = new System.Drawing.Point(64, 52);
			this.labelCreated.Name = "labelCreated";
			this.labelCreated.Size = new System.Drawing.Size(464, 23);
			this.labelCreated.TabIndex = 6;
			// 
			// labelModified
			// 
			this.labelModified.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelModified.BackColor = System.Drawing.Color.Transparent;
			this.labelModified.Location = new System.Drawing.Point(64, 84);
			this.labelModified.Name = "labelModified";
			this.labelModified.Size = new System.Drawing.Size(464, 23);
			this.labelModified.TabIndex = 5;
			// 
			// panelRoot
			// 
			this.panelRoot.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(240)), ((System.Byte)(245)));
			this.panelRoot.Controls.Add(this.tabAnnotation);
			this.panelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRoot.DockPadding.All = 1;
			this.panelRoot.Location = new System.Drawing.Point(0, 0);
			this.panelRoot.Name = "panelRoot";
			this.panelRoot.Size = new System.Drawing.Size(544, 266);
			this.panelRoot.TabIndex = 0;
			// 
			// tabAnnotation
			// 
			this.tabAnnotation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(240)), ((System.Byte)(245)));
			this.tabAnnotation.Controls.Add(this.tabAnnotationSharedControlsPage);
			this.tabAnnotation.Controls.Add(this.pageInk);
			this.tabAnnotation.Controls.Add(this.pageText);
			this.tabAnnotation.Controls.Add(this.pageMetaInfo);
			this.tabAnnotation.Controls.Add(this.ultraTabPageControl1);
			this.tabAnnotation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabAnnotation.Location = new System.Drawing.Point(1, 40);
			this.tabAnnotation.Name = "tabAnnotation";
			this.tabAnnotation.SharedControlsPage = this.tabAnnotationSharedControlsPage;
			this.tabAnnotation.Size = new System.Drawing.Size(542, 225);
			this.tabAnnotation.TabIndex = 8;
			this.tabAnnotation.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight;
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance4.BackColor2 = System.Drawing.Color.White;
			appearance4.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			ultraTab1.ActiveAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance5.BackColor2 = System.Drawing.Color.White;
			appearance5.BackGradientAlignment = Infragistics.Win.GradientAlignment.Container;
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			ultraTab1.Appearance = appearance5;
			appearance6.BackColor = System.Drawing.Color.White;
			ultraTab1.ClientAreaAppearance = appearance6;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			appearance7.BackColor2 = System.Drawing.Color.White;
			appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			ultraTab1.SelectedAppearance = appearance7;
			ultraTab1.TabPage = this.pageInk;
			ultraTab1.Text = "Ink";
			ultraTab1.ToolTipText = "Annotation Ink";
			ultraTab2.TabPage = this.pageText;
			ultraTab2.Text = "Text";
			ultraTab2.ToolTipText = "Shows the recognized Text";
			ultraTab3.TabPage = this.ultraTabPageControl1;
			ultraTab3.Text = "Set";
			ultraTab3.ToolTipText = "Annotation Settings";
			ultraTab4.TabPage = this.pageMetaInfo;
			ultraTab4.ToolTipText = "Author and Date";
			this.tabAnnotation.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																								 ultraTab1,
																								 ultraTab2,
																								 ultraTab3,
																								 ultraTab4});
			this.tabAnnotation.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabAnnotation_SelectedTabChanged);
			// 
			// tabAnnotationSharedControlsPage
			// 
			this.tabAnnotationSharedControlsPage.Location = new System.Drawing.Point(-10000, -10000);
			this.tabAnnotationSharedControlsPage.Name = "tabAnnotationSharedControlsPage";
			this.tabAnnotationSharedControlsPage.Size = new System.Drawing.Size(538, 199);
			// 
			// _titleInk
			// 
			this._titleInk.AllowDrop = true;
			this._titleInk.BestFitBorderX = 30;
			this._titleInk.BestFitBorderY = 30;
			this._titleInk.Border = false;
			this._titleInk.DisplayMode = pink.ink.DisplayMode.Ink;
			this._titleInk.Dock = System.Windows.Forms.DockStyle.Fill;
			this._titleInk.Eraser = ((pink.ink.Eraser)(resources.GetObject("_titleInk.Eraser")));
			this._titleInk.Image = null;
			this._titleInk.ImageName = null;
			this._titleInk.InkAutoScale = true;
			this._titleInk.InkControl = false;
			this._titleInk.InkMode = pink.ink.InkMode.Ink;
			this._titleInk.Location = new System.Drawing.Point(0, 0);
			this._titleInk.Name = "_titleInk";
			this._titleInk.ReadOnly = false;
			this._titleInk.RoundEdges = false;
			this._titleInk.ScaleFactor = 1F;
			this._titleInk.ScratchOutEnabled = true;
			this._titleInk.Size = new System.Drawing.Size(332, 39);
			this._titleInk.SizeMode = pink.ink.SizeMode.BestFit;
			this._titleInk.TabIndex = 0;
			this._titleInk.ToolTips = false;
			// 
			// FormOuterInkInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 266);
			this.Controls.Add(this.panelRoot);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(750, 550);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "FormOuterInkInput";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Annotate the Picture";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOuterInkInput_Closing);
			this.pageInk.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.pageText.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.titleText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.noteText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureText)).EndInit();
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.colorBackGround)).EndInit();
			this.pageMetaInfo.ResumeLayout(false);
			this.panelMetaInfo.ResumeLayout(false);
			this.panelRoot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabAnnotation)).EndInit();
			this.tabAnnotation.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

    void _inkViewerAnnotation_InkSelected(object sender, pink.ink.InkSelectionEventArgs e)
    {
      if (_inkViewerAnnotation.IsInkSelected)
        _titleInk.Unselect();
    }

    void _titleInk_InkSelected(object sender, pink.ink.InkSelectionEventArgs e)
    {
      if (_titleInk.IsInkSelected)
        _inkViewerAnnotation.Unselect();
    }

    #region Ink events
    private Viewer.InkControlCancelHandler InkCanceledHandler;
    public event pink.ink.Viewer.InkControlCancelHandler InkCanceled 
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {  InkCanceledHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {  InkCanceledHandler -= value;  }
    }

    private Viewer.InkControlAcceptHandler InkAcceptedHandler;
    public event pink.ink.Viewer.InkControlAcceptHandler InkAccepted 
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {  InkAcceptedHandler += value; }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {  InkAcceptedHandler -= value;  }
    }
    #endregion Ink events
  }
}

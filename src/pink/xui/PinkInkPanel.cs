/*
 * Hosts a locked toolbar for picking ink tools: pen widths, a highlighter, a pressure toggle,
 * eraser sizes, ink colour, stroke selection and deletion. InitializeComponent builds the toolbar
 * and wires its ToolClick and ToolValueChanged events to the two handlers below. Those handlers
 * change the shared _selectedPen, _selectedEraser and _penPressure, redraw the Pens or Eraser icon
 * from _case, and then raise the public events through the On* methods. The toolbar starts
 * disabled, so the host must subscribe to the events and set EnableFormatting before clicks have
 * any effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using pink.ink;
using pink.controls;

namespace pink.xui
{
	public class PinkInkPanel : System.Windows.Forms.UserControl
	{

		const int	ALPHA_ENABLED = 0;
		const int	ALPHA_DISABLED = 140;

		#region UI VARIABLES
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager inkFormatting;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Form1_Toolbars_Dock_Area_Right;
		#endregion

		#region VARIABLES
		/// <summary>
		/// Set only by the Pressure button. OnSelectPen stamps it onto every pen it sends out.
		/// </summary>
		bool	_penPressure = false;
		/// <summary>
		/// The width buttons and the colour picker change this instance in place. The highlighter
		/// swaps in a new instance, so later width clicks change the new one.
		/// </summary>
		InkPen			_selectedPen = new InkPen();
		/// <summary>
		/// The size buttons replace this eraser. The Eraser button re-sends it unchanged.
		/// </summary>
		Eraser			_selectedEraser = new Eraser();
		/// <summary>
		/// Draws the icons for the Pens and Eraser buttons from the current pen or eraser, so each
		/// icon follows its tool's settings.
		/// </summary>
		InkPencilCase	_case = new InkPencilCase();
		/// <summary>
		/// The toolbar manager is created with this container, so disposing it in Dispose also
		/// releases the toolbar.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		public PinkInkPanel()
		{
			InitializeComponent();

			// This runs after InitializeComponent because the tools exist only once the designer
			// code has added them.
			PopupMenuTool	pens   = (PopupMenuTool) inkFormatting.Tools["Pens"];
			// Setting the icon from the default pen makes the Pens button match _selectedPen
			// before any click.
			pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
			// Clearing the Pressure button's image starts pressure sensitivity as off.
			StateButtonTool	pressure = (StateButtonTool) inkFormatting.Tools["Pressure"];
			pressure.SharedProps.AppearancesSmall.Appearance.Image = null;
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

		#region EVENTS

		/// <summary>
		/// Each event is raised with the panel as sender, not the toolbar, and only when a handler
		/// is attached.
		/// </summary>
		public event SelectStrokesEventHandler	SelectStrokes;
		public event DeleteStrokesEventHandler	DeleteStrokes;
		public event SelectPenEventHandler		SelectPen;
		public event SelectEraserEventHandler	SelectEraser;
		#endregion

		#region PROPERTIES

		/// <summary>
		/// The designer creates the toolbar disabled, so the host must set this to true before any
		/// tool responds.
		/// </summary>
		public bool EnableFormatting
		{
			set { inkFormatting.Enabled = value; }
			get { return inkFormatting.Enabled; }
		}

		/// <summary>
		/// Greys out or re-enables one entry of the Pens menu by its key, for example
		/// SetPenState("Highlighter", false). If the Pens menu or the named entry comes back null,
		/// nothing changes.
		/// </summary>
		public void SetPenState(string pen, bool enabled)
		{
			PopupMenuTool	pens = (PopupMenuTool) inkFormatting.Tools["Pens"];
			if (pens == null) return;
			ToolBase	tool = pens.Tools[pen];
			if (tool != null)
				tool.SharedProps.Enabled = enabled;
		}

		#endregion

		#region UI EVENT LISTENERS

		private void OnSelectStrokes(object sender, StateEventArgs e)
		{
			if (SelectStrokes != null)
				SelectStrokes(this, e);
		}

		/// <summary>
		/// The toolbar's click args pass through unchanged as plain EventArgs.
		/// </summary>
		private void OnDeleteStrokes(object sender, EventArgs e)
		{
			if (DeleteStrokes != null)
				DeleteStrokes(this, e);
		}

		private void OnSelectPen(object sender, PenEventArgs e)
		{
			if (SelectPen != null)
			{
				// The pen always goes out with the panel's pressure flag, whatever the caller set
				// on it. This happens only when the host has subscribed.
				e.Pen.PressureSensitive = _penPressure;
				SelectPen(this, e);
			}
		}

		private void OnSelectEraser(object sender, EraserEventArgs e)
		{
			if (SelectEraser != null)
				SelectEraser(this, e);
		}

		#endregion

		#region WINDOWS
		/// <summary>
		/// Builds the panel, its four dock areas and the toolbar manager. The docked toolbar holds
		/// Pens, Eraser, Color, Select and Delete, while the manager's own Tools collection carries
		/// the captions, images and menu contents for each key. Every image is loaded from a
		/// resource entry named appearanceN.Image. The three event hookups near the end route all
		/// toolbar input to this class.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("Mode");
			Infragistics.Win.UltraWinToolbars.UltraToolbar inkFormatting_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("InkFormatting");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool inkFormatting_PopupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Pens");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool inkFormatting_PopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
			Infragistics.Win.UltraWinToolbars.PopupColorPickerTool inkFormatting_PopupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
			Infragistics.Win.UltraWinToolbars.StateButtonTool inkFormatting_StateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool inkFormatting_PopupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Pens");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PinkInkPanel));
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenThin");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenMedium");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenLarge");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Highlighter");
			Infragistics.Win.UltraWinToolbars.StateButtonTool inkFormatting_StateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pressure", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool inkFormatting_PopupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Small");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Medium");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Large");
			Infragistics.Win.UltraWinToolbars.LabelTool inkFormatting_LabelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stroke");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Strokes");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool inkFormatting_PopupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Line");
			Infragistics.Win.UltraWinToolbars.StateButtonTool inkFormatting_StateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Select", "");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupColorPickerTool inkFormatting_PopupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Color");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Small");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Medium");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Large");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.LabelTool inkFormatting_LabelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stoke");
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Stokes");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.LabelTool inkFormatting_LabelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("------");
			Infragistics.Win.UltraWinToolbars.LabelTool inkFormatting_LabelTool4 = new Infragistics.Win.UltraWinToolbars.LabelTool("Stroke");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Strokes");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenThin");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenMedium");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PenLarge");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool inkFormatting_ButtonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Highlighter");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool inkFormatting_StateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pressure", "");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this._Form1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.inkFormatting = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._Form1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Form1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Form1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inkFormatting)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Bottom);
			this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Left);
			this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Right);
			this.panel1.Controls.Add(this._Form1_Toolbars_Dock_Area_Top);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 32);
			this.panel1.TabIndex = 6;
			// 
			// _Form1_Toolbars_Dock_Area_Bottom
			// 
			this._Form1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this._Form1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._Form1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 32);
			this._Form1_Toolbars_Dock_Area_Bottom.Name = "_Form1_Toolbars_Dock_Area_Bottom";
			this._Form1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(160, 0);
			this._Form1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.inkFormatting;
			// 
			// inkFormatting
			// 
			this.inkFormatting.AlwaysShowFullMenus = true;
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.inkFormatting.Appearance = appearance1;
			this.inkFormatting.DesignerFlags = 1;
			this.inkFormatting.DockWithinContainer = this;
			this.inkFormatting.Enabled = false;
			this.inkFormatting.ImageSizeSmall = new System.Drawing.Size(20, 20);
			this.inkFormatting.LockToolbars = true;
			this.inkFormatting.MdiMergeable = false;
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.inkFormatting.MenuSettings.Appearance = appearance2;
			optionSet1.AllowAllUp = false;
			this.inkFormatting.OptionSets.Add(optionSet1);
			this.inkFormatting.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.inkFormatting.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.True;
			this.inkFormatting.ShowQuickCustomizeButton = false;
			inkFormatting_Toolbar.DockedColumn = 0;
			inkFormatting_Toolbar.DockedRow = 0;
			inkFormatting_Toolbar.Text = "InkFormatting";
			inkFormatting_Toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  inkFormatting_PopupMenuTool1,
																									  inkFormatting_PopupMenuTool2,
																									  inkFormatting_PopupColorPickerTool1,
																									  inkFormatting_StateButtonTool1,
																									  inkFormatting_ButtonTool1});
			this.inkFormatting.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																										 inkFormatting_Toolbar});
			this.inkFormatting.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.inkFormatting.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.inkFormatting.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.inkFormatting.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.inkFormatting.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
			this.inkFormatting.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.inkFormatting.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			inkFormatting_PopupMenuTool3.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			inkFormatting_PopupMenuTool3.SharedProps.AppearancesSmall.Appearance = appearance3;
			inkFormatting_PopupMenuTool3.SharedProps.Caption = "Pens";
			inkFormatting_PopupMenuTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			inkFormatting_PopupMenuTool3.SharedProps.ToolTipText = "Select Pen Width";
			inkFormatting_PopupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																											 inkFormatting_ButtonTool2,
																											 inkFormatting_ButtonTool3,
																											 inkFormatting_ButtonTool4,
																											 inkFormatting_ButtonTool5,
																											 inkFormatting_StateButtonTool2});
			inkFormatting_PopupMenuTool4.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			inkFormatting_PopupMenuTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
			inkFormatting_PopupMenuTool4.SharedProps.Caption = "Eraser";
			inkFormatting_PopupMenuTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			inkFormatting_PopupMenuTool4.SharedProps.ToolTipText = "Select Eraser Size";
			inkFormatting_PopupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																											 inkFormatting_ButtonTool6,
																											 inkFormatting_ButtonTool7,
																											 inkFormatting_ButtonTool8,
																											 inkFormatting_LabelTool1,
																											 inkFormatting_ButtonTool9});
			inkFormatting_PopupMenuTool5.SharedProps.Caption = "Line";
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			inkFormatting_StateButtonTool3.SharedProps.AppearancesSmall.Appearance = appearance5;
			inkFormatting_StateButtonTool3.SharedProps.Caption = "Select";
			inkFormatting_StateButtonTool3.SharedProps.ToolTipText = "Select Ink";
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			inkFormatting_ButtonTool10.SharedProps.AppearancesSmall.Appearance = appearance6;
			inkFormatting_ButtonTool10.SharedProps.Caption = "Delete";
			inkFormatting_ButtonTool10.SharedProps.ToolTipText = "Cut Selected Ink";
			inkFormatting_PopupColorPickerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			inkFormatting_PopupColorPickerTool2.SharedProps.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			inkFormatting_PopupColorPickerTool2.SharedProps.AppearancesSmall.Appearance = appearance8;
			inkFormatting_PopupColorPickerTool2.SharedProps.Caption = "Color";
			inkFormatting_PopupColorPickerTool2.SharedProps.ToolTipText = "Choose Ink Color";
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			inkFormatting_ButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance9;
			inkFormatting_ButtonTool11.SharedProps.Caption = "Small";
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			inkFormatting_ButtonTool12.SharedProps.AppearancesSmall.Appearance = appearance10;
			inkFormatting_ButtonTool12.SharedProps.Caption = "Medium";
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			inkFormatting_ButtonTool13.SharedProps.AppearancesSmall.Appearance = appearance11;
			inkFormatting_ButtonTool13.SharedProps.Caption = "Large";
			inkFormatting_LabelTool2.SharedProps.Caption = "Stoke";
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			inkFormatting_ButtonTool14.SharedProps.AppearancesSmall.Appearance = appearance12;
			inkFormatting_ButtonTool14.SharedProps.Caption = "Stokes";
			inkFormatting_LabelTool3.SharedProps.Caption = "------";
			inkFormatting_LabelTool4.SharedProps.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
			appearance13.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			inkFormatting_LabelTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
			inkFormatting_LabelTool4.SharedProps.Caption = "Stroke";
			inkFormatting_LabelTool4.SharedProps.Enabled = false;
			inkFormatting_LabelTool4.SharedProps.ShowInCustomizer = false;
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			inkFormatting_ButtonTool15.SharedProps.AppearancesSmall.Appearance = appearance14;
			inkFormatting_ButtonTool15.SharedProps.Caption = "Strokes";
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			inkFormatting_ButtonTool16.SharedProps.AppearancesSmall.Appearance = appearance15;
			inkFormatting_ButtonTool16.SharedProps.Caption = "Pen (Thin)";
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			inkFormatting_ButtonTool17.SharedProps.AppearancesSmall.Appearance = appearance16;
			inkFormatting_ButtonTool17.SharedProps.Caption = "Pen (Medium)";
			appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
			inkFormatting_ButtonTool18.SharedProps.AppearancesSmall.Appearance = appearance17;
			inkFormatting_ButtonTool18.SharedProps.Caption = "Pen (Large)";
			appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
			inkFormatting_ButtonTool19.SharedProps.AppearancesSmall.Appearance = appearance18;
			inkFormatting_ButtonTool19.SharedProps.Caption = "Highlighter";
			appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
			inkFormatting_StateButtonTool4.SharedProps.AppearancesSmall.Appearance = appearance19;
			inkFormatting_StateButtonTool4.SharedProps.Caption = "Pressure";
			this.inkFormatting.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								   inkFormatting_PopupMenuTool3,
																								   inkFormatting_PopupMenuTool4,
																								   inkFormatting_PopupMenuTool5,
																								   inkFormatting_StateButtonTool3,
																								   inkFormatting_ButtonTool10,
																								   inkFormatting_PopupColorPickerTool2,
																								   inkFormatting_ButtonTool11,
																								   inkFormatting_ButtonTool12,
																								   inkFormatting_ButtonTool13,
																								   inkFormatting_LabelTool2,
																								   inkFormatting_ButtonTool14,
																								   inkFormatting_LabelTool3,
																								   inkFormatting_LabelTool4,
																								   inkFormatting_ButtonTool15,
																								   inkFormatting_ButtonTool16,
																								   inkFormatting_ButtonTool17,
																								   inkFormatting_ButtonTool18,
																								   inkFormatting_ButtonTool19,
																								   inkFormatting_StateButtonTool4});
			this.inkFormatting.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.inkFormatting_AfterToolCloseup);
			this.inkFormatting.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.inkFormatting_ToolClick);
			this.inkFormatting.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.inkFormatting_ToolValueChanged);
			// 
			// _Form1_Toolbars_Dock_Area_Left
			// 
			this._Form1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this._Form1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._Form1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 73);
			this._Form1_Toolbars_Dock_Area_Left.Name = "_Form1_Toolbars_Dock_Area_Left";
			this._Form1_Toolbars_Dock_Area_Left.ToolbarsManager = this.inkFormatting;
			// 
			// _Form1_Toolbars_Dock_Area_Right
			// 
			this._Form1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this._Form1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._Form1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(160, 73);
			this._Form1_Toolbars_Dock_Area_Right.Name = "_Form1_Toolbars_Dock_Area_Right";
			this._Form1_Toolbars_Dock_Area_Right.ToolbarsManager = this.inkFormatting;
			// 
			// _Form1_Toolbars_Dock_Area_Top
			// 
			this._Form1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Form1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
			this._Form1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._Form1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Form1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._Form1_Toolbars_Dock_Area_Top.Name = "_Form1_Toolbars_Dock_Area_Top";
			this._Form1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(160, 73);
			this._Form1_Toolbars_Dock_Area_Top.ToolbarsManager = this.inkFormatting;
			// 
			// PinkInkPanel
			// 
			this.Controls.Add(this.panel1);
			this.Name = "PinkInkPanel";
			this.Size = new System.Drawing.Size(160, 28);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.inkFormatting)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion WINDOWS

		#region UI DESIGNER GENERATED CODE
		/// <summary>
		/// The three tools are looked up by key on every click because each case unchecks or reads
		/// them.
		/// </summary>
		private void inkFormatting_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			PopupMenuTool	pens   = (PopupMenuTool) inkFormatting.Tools["Pens"];
			PopupMenuTool	eraser = (PopupMenuTool) inkFormatting.Tools["Eraser"];
			StateButtonTool	select = (StateButtonTool) inkFormatting.Tools["Select"];
		
			// Choosing Pens, Eraser or Select unchecks the other two, so only one mode shows as
			// active. Keys not listed here, such as Line, are ignored.
			switch (e.Tool.Key)
			{
				// Sends the current pen again without changing it, switching the host back to
				// inking.
				case "Pens":
				{
					eraser.Checked = false;
					select.Checked = false;
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				// Each width button sets a square tip and restores the pen type and ball tip: Thin
				// 40 by 40, Medium 120 by 120, Large 220 by 220. The icon is redrawn before the
				// host is told.
				case "PenThin":
				{
					eraser.Checked = false;
					select.Checked = false;
					_selectedPen.Width  = 40;
					_selectedPen.Height = 40;
					_selectedPen.PenType = PenType.Pen;
					_selectedPen.PenTipType = PenTipType.Ball;
					pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				case "PenMedium":
				{
					eraser.Checked = false;
					select.Checked = false;
					_selectedPen.Width  = 120;
					_selectedPen.Height = 120;
					_selectedPen.PenType = PenType.Pen;
					_selectedPen.PenTipType = PenTipType.Ball;
					pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				case "PenLarge":
				{
					eraser.Checked = false;
					select.Checked = false;
					_selectedPen.Width  = 220;
					_selectedPen.Height = 220;
					_selectedPen.PenType = PenType.Pen;
					_selectedPen.PenTipType = PenTipType.Ball;
					pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				case "Highlighter": // HighLighter
				{
					eraser.Checked = false;
					select.Checked = false;
					// The highlighter replaces the shared pen with a new instance that keeps only
					// the current colour. The width buttons set the type and tip every time so
					// that choosing a width after the highlighter turns the pen back into a round
					// crayon.
					_selectedPen = new InkPen(_selectedPen.Color, PenType.Marker, 350, 350, false, true);
					_selectedPen.PenTipType = PenTipType.Rectangle;
					pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				case "Pressure":
				{
					eraser.Checked = false;
					select.Checked = false;
					StateButtonTool	pressure = (StateButtonTool) inkFormatting.Tools["Pressure"];
					// The on/off state of pressure is held by the tool's image, not by Checked. A
					// null image means off. The constructor clears the image so that it matches
					// the initial false flag.
					if (pressure.SharedProps.AppearancesSmall.Appearance.Image != null)
					{
						pressure.SharedProps.AppearancesSmall.Appearance.Image = null;					
						_penPressure = false;
					}
					else
					{
						// The image is reloaded from the same resource key that
						// InitializeComponent gave this button. If that lookup returns null, the
						// button keeps reading as off, so every later click turns pressure on
						// again.
						ResourceManager	resources = new ResourceManager(typeof(PinkInkPanel));
						pressure.SharedProps.AppearancesSmall.Appearance.Image = resources.GetObject("appearance19.Image");					
						_penPressure = true;
					}
					// The flag is also stored on the pen itself, so the pen carries it even when
					// no SelectPen handler is attached.
					_selectedPen.PressureSensitive = _penPressure;
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				// Unchecks pens and select and re-sends the current eraser, so the host switches
				// to erasing with its last size.
				case "Eraser":
				{
					pens.Checked = false;
					select.Checked = false;
					OnSelectEraser(this, new EraserEventArgs(_selectedEraser));
					break;
				}
				// The size buttons replace the eraser with a new one and refresh the Eraser icon.
				// Unlike the pen buttons, they leave the pen and select checks as they are.
				case "Small":
				{
					// Small, Medium and Large map to the matching EraserMode. Strokes maps to
					// EraserMode.Stroke.
					_selectedEraser = new Eraser(EraserMode.Small);
					eraser.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedEraser);
					OnSelectEraser(this, new EraserEventArgs(_selectedEraser));
					break;
				}
				case "Medium":
				{
					_selectedEraser = new Eraser(EraserMode.Medium);
					eraser.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedEraser);
					OnSelectEraser(this, new EraserEventArgs(_selectedEraser));
					break;
				}
				case "Large":
				{
					_selectedEraser = new Eraser(EraserMode.Large);
					eraser.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedEraser);
					OnSelectEraser(this, new EraserEventArgs(_selectedEraser));
					break;
				}
				case "Strokes":
				{
					_selectedEraser = new Eraser(EraserMode.Stroke);
					eraser.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedEraser);
					OnSelectEraser(this, new EraserEventArgs(_selectedEraser));
					break;
				}
				// Colour is applied in ToolValueChanged when the picker's SelectedColor changes,
				// so a plain click has nothing to do.
				case "Color":
					break;
				case "Select":
				{
					pens.Checked = false;
					eraser.Checked = false;
					// The host receives the Select tool's checked state as it stands when the
					// click is handled.
					OnSelectStrokes(this, new StateEventArgs(select.Checked));
					break;
				}
				// Raised on every click, whether or not anything is selected; the host decides
				// what to cut.
				case "Delete":
				{
					OnDeleteStrokes(this, e);
					break;
				}
			}
		}

		/// <summary>
		/// Fires when a tool's value changes, such as a checked state or a picked colour. Keys not
		/// handled here are ignored.
		/// </summary>
		private void inkFormatting_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
			switch (e.Tool.Key)
			{
				// Toggling the Pens button re-sends the current pen without changing it.
				case "Pens":
				{
					OnSelectPen(this, new PenEventArgs(_selectedPen));
					break;
				}
				// Nothing happens here; the eraser is sent from ToolClick.
				case "Eraser":
					break;
				case "Color":
				{
					PopupColorPickerTool	color = (PopupColorPickerTool) inkFormatting.Tools["Color"];
					// When the Color tool is found, the picked colour is applied at once without
					// waiting for a pen click. The host then receives the recoloured pen.
					if (color != null)
					{
						// The colour goes onto whichever pen is current, including the
						// highlighter. The Pens icon is then redrawn to match.
						_selectedPen.Color = color.SelectedColor;
						PopupMenuTool	pens = (PopupMenuTool) inkFormatting.Tools["Pens"];
						pens.SharedProps.AppearancesSmall.Appearance.Image = _case.GetImage(_selectedPen);
						OnSelectPen(this, new PenEventArgs(_selectedPen));
					}
					break;
				}
				case "Select":
				case "Delete":
					break;
			}
		}

		private void inkFormatting_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e) 
		{
		  try 
		  {
		    switch (e.Tool.Key) 
		    {
		    	case "Pens":
				case "Eraser":
				case "Color":
				case "Select":
					break;
		    }
		  }
		  catch (Exception) 
		  {
		  }
		}

		#endregion UI DESIGNER GENERATED CODE

		#region DELEGATES

		/// <summary>
		/// Delete carries no tool data. The other three carry the chosen eraser, the chosen pen or
		/// the Select checked state.
		/// </summary>
		public delegate void	DeleteStrokesEventHandler(object sender, EventArgs e);
		public delegate void	SelectEraserEventHandler(object sender, EraserEventArgs e);
		public delegate void	SelectPenEventHandler(object sender, PenEventArgs e);
		public delegate void	SelectStrokesEventHandler(object sender, StateEventArgs e);

		#endregion
	}
}

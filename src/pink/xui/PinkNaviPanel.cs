/*
 * Shows twelve image-action buttons in a horizontal strip on an XUIPanel and turns their clicks
 * into public events. A click goes from the button's Click handler to a private On method, which
 * raises the matching event only when it has subscribers. The host drives the strip the other way:
 * the Enable properties keep each button's transparency in step with its Enabled state, and
 * Unselect moves focus. The panel keeps no image state of its own, so every action is carried out
 * by whoever subscribes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

namespace pink.xui
{
	/// <summary>
	/// Every button has TabStop off and draws no focus rectangle, so Tab never lands on one and
	/// focus is never shown on the panel.
	/// </summary>
	public class PinkNaviPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The Enable properties set AlphaLevel only to these two values, so a button's dimmed look
		/// follows its Enabled state.
		/// </summary>
		const int ALPHA_ENABLED = 0;
		const int ALPHA_DISABLED = 80;
		/// <summary>
		/// Parent of all twelve buttons. It is docked Fill, and the buttons sit at x = 22, 82, 142
		/// and so on up to 682, each 60 wide, so they touch edge to edge. Because they are anchored
		/// Bottom|Left, they keep their distance from the bottom-left corner when the panel is
		/// resized.
		/// </summary>
		private XUIPanel xuiPanel1;
		private Infragistics.Win.Misc.UltraButton zoomInButton;
		private Infragistics.Win.Misc.UltraButton zoomOutButton;
		private Infragistics.Win.Misc.UltraButton prevImageButton;
		private Infragistics.Win.Misc.UltraButton nextImageButton;
		private Infragistics.Win.Misc.UltraButton fitButton;
		private Infragistics.Win.Misc.UltraButton slideShowButton;
		private Infragistics.Win.Misc.UltraButton actualSizeButton;
		private Infragistics.Win.Misc.UltraButton reloadButton;
		private Infragistics.Win.Misc.UltraButton deleteButton;
		private Infragistics.Win.Misc.UltraButton saveButton;
		private Infragistics.Win.Misc.UltraButton rotateCCWButton;
		private Infragistics.Win.Misc.UltraButton rotateCWButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created with components as its container. ShowAlways is true, so the tips appear even
		/// when the containing form is not the active window.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Stays null until a handler is added, which is why every On method checks for null before
		/// raising.
		/// </summary>
		public event PreviousImageEventHandler PreviousImage;
		/// <summary>
		/// Handlers always receive this panel as sender, never the clicked button, because the
		/// incoming sender is ignored. With no subscribers a click does nothing.
		/// </summary>
		private void OnPreviousImage(object sender, EventArgs e)
		{
			// Invoking a null delegate would throw NullReferenceException, so this check is what
			// turns the no-subscriber case into a silent no-op.
			if(PreviousImage != null)
				PreviousImage(this, e);
		}

		public event ReloadImageEventHandler ReloadImage;
		/// <summary>
		/// All twelve On methods use the same pattern as OnPreviousImage and differ only in which
		/// event they raise.
		/// </summary>
		private void OnReloadImage(object sender, EventArgs e)
		{
			if(ReloadImage != null)
				ReloadImage(this, e);
		}

		public event NextImageEventHandler NextImage;
		private void OnNextImage(object sender, EventArgs e)
		{
			if(NextImage != null)
				NextImage(this, e);
		}

		public event BestFitEventHandler BestFitImage;
		private void OnBestFitImage(object sender, EventArgs e)
		{
			if(BestFitImage != null)
				BestFitImage(this, e);
		}

		public event ActualSizeEventHandler ActualSizeImage;
		private void OnActualSizeImage(object sender, EventArgs e)
		{
			if(ActualSizeImage != null)
				ActualSizeImage(this, e);
		}

		public event SlideShowEventHandler SlideShow;
		private void OnSlideShow(object sender, EventArgs e)
		{
			if(SlideShow != null)
				SlideShow(this, e);
		}

		public event ZoomInEventHandler ZoomInImage;
		private void OnZoomInImage(object sender, EventArgs e)
		{
			if(ZoomInImage != null)
				ZoomInImage(this, e);
		}

		public event ZoomOutEventHandler ZoomOutImage;
		private void OnZoomOutImage(object sender, EventArgs e)
		{
			if(ZoomOutImage != null)
				ZoomOutImage(this, e);
		}

		public event RotateCWEventHandler RotateCW;
		private void OnRotateCW(object sender, EventArgs e)
		{
			if(RotateCW != null)
				RotateCW(this, e);
		}

		public event RotateCCWEventHandler RotateCCW;
		private void OnRotateCCW(object sender, EventArgs e)
		{
			if(RotateCCW != null)
				RotateCCW(this, e);
		}

		public event DeleteEventHandler DeleteImage;
		/// <summary>
		/// Only raises the event and passes the panel as sender. This class never touches the file.
		/// </summary>
		private void OnDeleteImage(object sender, EventArgs e)
		{
			if(DeleteImage != null)
				DeleteImage(this, e);
		}

		public event SaveEventHandler SaveImage;
		private void OnSaveImage(object sender, EventArgs e)
		{
			if(SaveImage != null)
				SaveImage(this, e);
		}

		/// <summary>
		/// Each Enable setter dims the button through its normal Appearance before changing
		/// Enabled. The hot-track and pressed appearances are left unchanged. The getter reads only
		/// Enabled, so an alpha level set elsewhere is not reflected.
		/// </summary>
		public bool EnableRotateCW
		{
			// True only while the button accepts clicks, and the getter has no side effects.
			get{	return rotateCWButton.Enabled;	}
			set
			{
				// Worked example: setting EnableRotateCW = false writes AlphaLevel 80 and then
				// Enabled = false, and setting it to true writes AlphaLevel 0 and then Enabled =
				// true. The value can be toggled any number of times with the same result.
				if(value)
					rotateCWButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					rotateCWButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				// A disabled button raises no Click, so while this is false the RotateCW event
				// cannot be raised from this button.
				rotateCWButton.Enabled = value;
			}
		}

		/// <summary>
		/// The remaining Enable properties follow the same pattern as EnableRotateCW, each bound to
		/// one button.
		/// </summary>
		public bool EnableRotateCCW
		{
			get{	return rotateCCWButton.Enabled;	}
			set
			{
				if(value)
					rotateCCWButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					rotateCCWButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				rotateCCWButton.Enabled = value;
			}
		}

		public bool EnableSlideShow
		{
			get{	return slideShowButton.Enabled;	}
			set
			{
				if(value)
					slideShowButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					slideShowButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				slideShowButton.Enabled = value;
			}
		}

		public bool EnableActualSize
		{
			get{	return actualSizeButton.Enabled;	}
			set
			{
				if(value)
					actualSizeButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					actualSizeButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				actualSizeButton.Enabled = value;
			}
		}

		public bool EnableBestFit
		{
			get{	return fitButton.Enabled;	}
			set
			{
				if(value)
					fitButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					fitButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				fitButton.Enabled = value;
			}
		}

		public bool EnablePrevious
		{
			get{	return prevImageButton.Enabled;	}
			set
			{
				if(value)
					prevImageButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					prevImageButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				prevImageButton.Enabled = value;
			}
		}

		public bool EnableNext
		{
			get{	return nextImageButton.Enabled;	}
			set
			{
				if(value)
					nextImageButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					nextImageButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				nextImageButton.Enabled = value;
			}
		}

		public bool EnableReload
		{
			get{	return reloadButton.Enabled;	}
			set
			{
				if(value)
					reloadButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					reloadButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				reloadButton.Enabled = value;
			}
		}

		public bool EnableZoomIn
		{
			get{	return zoomInButton.Enabled;	}
			set
			{
				if(value)
					zoomInButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					zoomInButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				zoomInButton.Enabled = value;
			}
		}

		public bool EnableZoomOut
		{
			get{	return zoomOutButton.Enabled;	}
			set
			{
				if(value)
					zoomOutButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					zoomOutButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				zoomOutButton.Enabled = value;
			}
		}

		public bool EnableDelete
		{
			get{	return deleteButton.Enabled;	}
			set
			{
				if(value)
					deleteButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					deleteButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				deleteButton.Enabled = value;
			}
		}

		public bool EnableSave
		{
			get{	return saveButton.Enabled;	}
			set
			{
				if(value)
					saveButton.Appearance.AlphaLevel = ALPHA_ENABLED;
				else
					saveButton.Appearance.AlphaLevel = ALPHA_DISABLED;

				saveButton.Enabled = value;
			}
		}

		/// <summary>
		/// Moves focus onto fitButton so that no other control keeps it. Focus returns false when
		/// fitButton is disabled or hidden, and focus then stays where it was.
		/// </summary>
		public void Unselect()
		{
			// Focus() does not depend on TabStop, so this works even though fitButton cannot be
			// reached with Tab.
			fitButton.Focus();
		}
	
		/// <summary>
		/// The panel's size of 760 by 97 and its layout come from InitializeComponent. The
		/// constructor adds only the tooltip texts.
		/// </summary>
		public PinkNaviPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Tooltips are attached after InitializeComponent because toolTip1 and the buttons are
			// created there. Calling SetToolTip earlier would dereference null.
			toolTip1.SetToolTip(actualSizeButton, "Set the Picture to its actual size");
			// Each SetToolTip call replaces any earlier text for that button, so calling it twice
			// for the same button leaves only the last string.
			toolTip1.SetToolTip(fitButton, "Best fit the Picture to the screen");
			toolTip1.SetToolTip(rotateCWButton, "Rotate the Picture clockwise");
			toolTip1.SetToolTip(rotateCCWButton, "Rotate the Picture counterclockwise");
			toolTip1.SetToolTip(slideShowButton, "Watch an annotated slideshow");
			toolTip1.SetToolTip(prevImageButton, "Mavigate to the previous Picture");
			toolTip1.SetToolTip(reloadButton, "Reload the current Picture");
			toolTip1.SetToolTip(nextImageButton, "Navigate to the next Picture");
			toolTip1.SetToolTip(zoomInButton, "Zoom into the Picture");
			toolTip1.SetToolTip(zoomOutButton, "Zoom out of the Picture");
			toolTip1.SetToolTip(deleteButton, "Permanently delete the Picture from disk");
			toolTip1.SetToolTip(saveButton, "Save the Picture to the disk");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so the tooltip is disposed here. The buttons are disposed
			// with xuiPanel1 as child controls through base.Dispose.
			if( disposing )
			{
				// components stays null if InitializeComponent never ran, for example when it
				// threw, so this check keeps Dispose from failing in that case.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base control always releases its own
			// handle.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PinkNaviPanel));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			this.xuiPanel1 = new XUIPanel();
			this.saveButton = new Infragistics.Win.Misc.UltraButton();
			this.deleteButton = new Infragistics.Win.Misc.UltraButton();
			this.reloadButton = new Infragistics.Win.Misc.UltraButton();
			this.actualSizeButton = new Infragistics.Win.Misc.UltraButton();
			this.rotateCCWButton = new Infragistics.Win.Misc.UltraButton();
			this.rotateCWButton = new Infragistics.Win.Misc.UltraButton();
			this.slideShowButton = new Infragistics.Win.Misc.UltraButton();
			this.fitButton = new Infragistics.Win.Misc.UltraButton();
			this.nextImageButton = new Infragistics.Win.Misc.UltraButton();
			this.prevImageButton = new Infragistics.Win.Misc.UltraButton();
			this.zoomOutButton = new Infragistics.Win.Misc.UltraButton();
			this.zoomInButton = new Infragistics.Win.Misc.UltraButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.xuiPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xuiPanel1
			// 
			this.xuiPanel1.BackGroundImage = ((System.Drawing.Image)(resources.GetObject("xuiPanel1.BackGroundImage")));
			this.xuiPanel1.BreakPointX = 550;
			this.xuiPanel1.BreakPointY = 0;
			this.xuiPanel1.Controls.Add(this.saveButton);
			this.xuiPanel1.Controls.Add(this.deleteButton);
			this.xuiPanel1.Controls.Add(this.reloadButton);
			this.xuiPanel1.Controls.Add(this.actualSizeButton);
			this.xuiPanel1.Controls.Add(this.rotateCCWButton);
			this.xuiPanel1.Controls.Add(this.rotateCWButton);
			this.xuiPanel1.Controls.Add(this.slideShowButton);
			this.xuiPanel1.Controls.Add(this.fitButton);
			this.xuiPanel1.Controls.Add(this.nextImageButton);
			this.xuiPanel1.Controls.Add(this.prevImageButton);
			this.xuiPanel1.Controls.Add(this.zoomOutButton);
			this.xuiPanel1.Controls.Add(this.zoomInButton);
			this.xuiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xuiPanel1.Location = new System.Drawing.Point(0, 0);
			this.xuiPanel1.Mode = XUIPanelMode.Split;
			this.xuiPanel1.Name = "xuiPanel1";
			this.xuiPanel1.Orientation = XUIPanelOrientation.Horizontal;
			this.xuiPanel1.OrigSizeX = 761;
			this.xuiPanel1.OrigSizeY = 1;
			this.xuiPanel1.Size = new System.Drawing.Size(760, 97);
			this.xuiPanel1.TabIndex = 0;
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance1.ImageBackground")));
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.saveButton.Appearance = appearance1;
			this.saveButton.BackColor = System.Drawing.Color.Transparent;
			this.saveButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance2.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance2.ImageBackground")));
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.saveButton.HotTrackAppearance = appearance2;
			this.saveButton.HotTracking = true;
			this.saveButton.Location = new System.Drawing.Point(682, 16);
			this.saveButton.Name = "saveButton";
			appearance3.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance3.ImageBackground")));
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.saveButton.PressedAppearance = appearance3;
			this.saveButton.ShowFocusRect = false;
			this.saveButton.ShowOutline = false;
			this.saveButton.Size = new System.Drawing.Size(60, 51);
			this.saveButton.SupportThemes = false;
			this.saveButton.TabIndex = 11;
			this.saveButton.TabStop = false;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance4.BorderColor = System.Drawing.Color.Transparent;
			appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
			appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.deleteButton.Appearance = appearance4;
			this.deleteButton.BackColor = System.Drawing.Color.Transparent;
			this.deleteButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.deleteButton.HotTrackAppearance = appearance5;
			this.deleteButton.HotTracking = true;
			this.deleteButton.Location = new System.Drawing.Point(622, 16);
			this.deleteButton.Name = "deleteButton";
			appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.deleteButton.PressedAppearance = appearance6;
			this.deleteButton.ShowFocusRect = false;
			this.deleteButton.ShowOutline = false;
			this.deleteButton.Size = new System.Drawing.Size(60, 51);
			this.deleteButton.SupportThemes = false;
			this.deleteButton.TabIndex = 10;
			this.deleteButton.TabStop = false;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// reloadButton
			// 
			this.reloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance7.BorderColor = System.Drawing.Color.Transparent;
			appearance7.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.reloadButton.Appearance = appearance7;
			this.reloadButton.BackColor = System.Drawing.Color.Transparent;
			this.reloadButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
			appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.reloadButton.HotTrackAppearance = appearance8;
			this.reloadButton.HotTracking = true;
			this.reloadButton.Location = new System.Drawing.Point(382, 16);
			this.reloadButton.Name = "reloadButton";
			appearance9.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
			appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.reloadButton.PressedAppearance = appearance9;
			this.reloadButton.ShowFocusRect = false;
			this.reloadButton.ShowOutline = false;
			this.reloadButton.Size = new System.Drawing.Size(60, 51);
			this.reloadButton.SupportThemes = false;
			this.reloadButton.TabIndex = 9;
			this.reloadButton.TabStop = false;
			this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
			// 
			// actualSizeButton
			// 
			this.actualSizeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance10.BorderColor = System.Drawing.Color.Transparent;
			appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance10.ImageBackground")));
			appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.actualSizeButton.Appearance = appearance10;
			this.actualSizeButton.BackColor = System.Drawing.Color.Transparent;
			this.actualSizeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance11.ImageBackground")));
			appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.actualSizeButton.HotTrackAppearance = appearance11;
			this.actualSizeButton.HotTracking = true;
			this.actualSizeButton.Location = new System.Drawing.Point(22, 16);
			this.actualSizeButton.Name = "actualSizeButton";
			appearance12.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance12.ImageBackground")));
			appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.actualSizeButton.PressedAppearance = appearance12;
			this.actualSizeButton.ShowFocusRect = false;
			this.actualSizeButton.ShowOutline = false;
			this.actualSizeButton.Size = new System.Drawing.Size(60, 51);
			this.actualSizeButton.SupportThemes = false;
			this.actualSizeButton.TabIndex = 8;
			this.actualSizeButton.TabStop = false;
			this.actualSizeButton.Click += new System.EventHandler(this.actualSizeButton_Click);
			// 
			// rotateCCWButton
			// 
			this.rotateCCWButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance13.BorderColor = System.Drawing.Color.Transparent;
			appearance13.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance13.ImageBackground")));
			appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCCWButton.Appearance = appearance13;
			this.rotateCCWButton.BackColor = System.Drawing.Color.Transparent;
			this.rotateCCWButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance14.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance14.ImageBackground")));
			appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCCWButton.HotTrackAppearance = appearance14;
			this.rotateCCWButton.HotTracking = true;
			this.rotateCCWButton.Location = new System.Drawing.Point(142, 16);
			this.rotateCCWButton.Name = "rotateCCWButton";
			appearance15.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance15.ImageBackground")));
			appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCCWButton.PressedAppearance = appearance15;
			this.rotateCCWButton.ShowFocusRect = false;
			this.rotateCCWButton.ShowOutline = false;
			this.rotateCCWButton.Size = new System.Drawing.Size(60, 51);
			this.rotateCCWButton.SupportThemes = false;
			this.rotateCCWButton.TabIndex = 7;
			this.rotateCCWButton.TabStop = false;
			this.rotateCCWButton.Click += new System.EventHandler(this.rotateCCWButton_Click_1);
			// 
			// rotateCWButton
			// 
			this.rotateCWButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance16.BorderColor = System.Drawing.Color.Transparent;
			appearance16.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
			appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCWButton.Appearance = appearance16;
			this.rotateCWButton.BackColor = System.Drawing.Color.Transparent;
			this.rotateCWButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance17.ImageBackground")));
			appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCWButton.HotTrackAppearance = appearance17;
			this.rotateCWButton.HotTracking = true;
			this.rotateCWButton.Location = new System.Drawing.Point(202, 16);
			this.rotateCWButton.Name = "rotateCWButton";
			appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
			appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.rotateCWButton.PressedAppearance = appearance18;
			this.rotateCWButton.ShowFocusRect = false;
			this.rotateCWButton.ShowOutline = false;
			this.rotateCWButton.Size = new System.Drawing.Size(60, 51);
			this.rotateCWButton.SupportThemes = false;
			this.rotateCWButton.TabIndex = 6;
			this.rotateCWButton.TabStop = false;
			this.rotateCWButton.Click += new System.EventHandler(this.rotateCWButton_Click_1);
			// 
			// slideShowButton
			// 
			this.slideShowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance19.BorderColor = System.Drawing.Color.Transparent;
			appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
			appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.slideShowButton.Appearance = appearance19;
			this.slideShowButton.BackColor = System.Drawing.Color.Transparent;
			this.slideShowButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance20.ImageBackground")));
			appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.slideShowButton.HotTrackAppearance = appearance20;
			this.slideShowButton.HotTracking = true;
			this.slideShowButton.Location = new System.Drawing.Point(262, 16);
			this.slideShowButton.Name = "slideShowButton";
			appearance21.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance21.ImageBackground")));
			appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.slideShowButton.PressedAppearance = appearance21;
			this.slideShowButton.ShowFocusRect = false;
			this.slideShowButton.ShowOutline = false;
			this.slideShowButton.Size = new System.Drawing.Size(60, 51);
			this.slideShowButton.SupportThemes = false;
			this.slideShowButton.TabIndex = 5;
			this.slideShowButton.TabStop = false;
			this.slideShowButton.Click += new System.EventHandler(this.slideShowButton_Click);
			// 
			// fitButton
			// 
			this.fitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance22.BorderColor = System.Drawing.Color.Transparent;
			appearance22.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance22.ImageBackground")));
			appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.fitButton.Appearance = appearance22;
			this.fitButton.BackColor = System.Drawing.Color.Transparent;
			this.fitButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance23.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance23.ImageBackground")));
			appearance23.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.fitButton.HotTrackAppearance = appearance23;
			this.fitButton.HotTracking = true;
			this.fitButton.Location = new System.Drawing.Point(82, 16);
			this.fitButton.Name = "fitButton";
			appearance24.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance24.ImageBackground")));
			appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.fitButton.PressedAppearance = appearance24;
			this.fitButton.ShowFocusRect = false;
			this.fitButton.ShowOutline = false;
			this.fitButton.Size = new System.Drawing.Size(60, 51);
			this.fitButton.SupportThemes = false;
			this.fitButton.TabIndex = 4;
			this.fitButton.TabStop = false;
			this.fitButton.Click += new System.EventHandler(this.fitButton_Click);
			// 
			// nextImageButton
			// 
			this.nextImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance25.BorderColor = System.Drawing.Color.Transparent;
			appearance25.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance25.ImageBackground")));
			appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.nextImageButton.Appearance = appearance25;
			this.nextImageButton.BackColor = System.Drawing.Color.Transparent;
			this.nextImageButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance26.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance26.ImageBackground")));
			appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.nextImageButton.HotTrackAppearance = appearance26;
			this.nextImageButton.HotTracking = true;
			this.nextImageButton.Location = new System.Drawing.Point(442, 16);
			this.nextImageButton.Name = "nextImageButton";
			appearance27.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance27.ImageBackground")));
			appearance27.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.nextImageButton.PressedAppearance = appearance27;
			this.nextImageButton.ShowFocusRect = false;
			this.nextImageButton.ShowOutline = false;
			this.nextImageButton.Size = new System.Drawing.Size(60, 51);
			this.nextImageButton.SupportThemes = false;
			this.nextImageButton.TabIndex = 3;
			this.nextImageButton.TabStop = false;
			this.nextImageButton.Click += new System.EventHandler(this.nextImageButton_Click);
			// 
			// prevImageButton
			// 
			this.prevImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance28.BorderColor = System.Drawing.Color.Transparent;
			appearance28.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance28.ImageBackground")));
			appearance28.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.prevImageButton.Appearance = appearance28;
			this.prevImageButton.BackColor = System.Drawing.Color.Transparent;
			this.prevImageButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance29.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance29.ImageBackground")));
			appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.prevImageButton.HotTrackAppearance = appearance29;
			this.prevImageButton.HotTracking = true;
			this.prevImageButton.Location = new System.Drawing.Point(322, 16);
			this.prevImageButton.Name = "prevImageButton";
			appearance30.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance30.ImageBackground")));
			appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.prevImageButton.PressedAppearance = appearance30;
			this.prevImageButton.ShowFocusRect = false;
			this.prevImageButton.ShowOutline = false;
			this.prevImageButton.Size = new System.Drawing.Size(60, 51);
			this.prevImageButton.SupportThemes = false;
			this.prevImageButton.TabIndex = 2;
			this.prevImageButton.TabStop = false;
			this.prevImageButton.Click += new System.EventHandler(this.prevImageButton_Click);
			// 
			// zoomOutButton
			// 
			this.zoomOutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance31.BorderColor = System.Drawing.Color.Transparent;
			appearance31.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance31.ImageBackground")));
			appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomOutButton.Appearance = appearance31;
			this.zoomOutButton.BackColor = System.Drawing.Color.Transparent;
			this.zoomOutButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance32.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance32.ImageBackground")));
			appearance32.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomOutButton.HotTrackAppearance = appearance32;
			this.zoomOutButton.HotTracking = true;
			this.zoomOutButton.Location = new System.Drawing.Point(562, 16);
			this.zoomOutButton.Name = "zoomOutButton";
			appearance33.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance33.ImageBackground")));
			appearance33.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomOutButton.PressedAppearance = appearance33;
			this.zoomOutButton.ShowFocusRect = false;
			this.zoomOutButton.ShowOutline = false;
			this.zoomOutButton.Size = new System.Drawing.Size(60, 51);
			this.zoomOutButton.SupportThemes = false;
			this.zoomOutButton.TabIndex = 1;
			this.zoomOutButton.TabStop = false;
			this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
			// 
			// zoomInButton
			// 
			this.zoomInButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance34.BorderColor = System.Drawing.Color.Transparent;
			appearance34.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance34.ImageBackground")));
			appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomInButton.Appearance = appearance34;
			this.zoomInButton.BackColor = System.Drawing.Color.Transparent;
			this.zoomInButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			appearance35.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance35.ImageBackground")));
			appearance35.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomInButton.HotTrackAppearance = appearance35;
			this.zoomInButton.HotTracking = true;
			this.zoomInButton.Location = new System.Drawing.Point(502, 16);
			this.zoomInButton.Name = "zoomInButton";
			appearance36.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance36.ImageBackground")));
			appearance36.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.zoomInButton.PressedAppearance = appearance36;
			this.zoomInButton.ShowFocusRect = false;
			this.zoomInButton.ShowOutline = false;
			this.zoomInButton.Size = new System.Drawing.Size(60, 51);
			this.zoomInButton.SupportThemes = false;
			this.zoomInButton.TabIndex = 0;
			this.zoomInButton.TabStop = false;
			this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// PinkNaviPanel
			// 
			this.Controls.Add(this.xuiPanel1);
			this.Name = "PinkNaviPanel";
			this.Size = new System.Drawing.Size(760, 97);
			this.xuiPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each button's Click goes through one of these handlers and then its On method, which
		/// raises the matching public event.
		/// </summary>
		private void zoomInButton_Click(object sender, System.EventArgs e)
		{
			// The button is passed on as sender, but OnZoomInImage swaps it for the panel, so
			// subscribers cannot tell which control was clicked.
			OnZoomInImage(sender, e);
		}

		private void prevImageButton_Click(object sender, System.EventArgs e)
		{
			OnPreviousImage(sender, e);
		}

		private void nextImageButton_Click(object sender, System.EventArgs e)
		{
			OnNextImage(sender, e);
		}

		private void fitButton_Click(object sender, System.EventArgs e)
		{
			OnBestFitImage(sender, e);
		}

		private void slideShowButton_Click(object sender, System.EventArgs e)
		{
			OnSlideShow(sender, e);
		}

		private void zoomOutButton_Click(object sender, System.EventArgs e)
		{
			OnZoomOutImage(sender, e);
		}

		private void rotateCWButton_Click(object sender, System.EventArgs e)
		{
			OnRotateCW(sender, e);
		}

		private void rotateCCWButton_Click(object sender, System.EventArgs e)
		{
			OnRotateCCW(sender, e);
		}

		private void actualSizeButton_Click(object sender, System.EventArgs e)
		{
			OnActualSizeImage(sender, e);
		}

		private void reloadButton_Click(object sender, System.EventArgs e)
		{
			OnReloadImage(sender, e);
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			OnDeleteImage(sender, e);
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			OnSaveImage(sender, e);
		}

		/// <summary>
		/// This is the handler InitializeComponent attaches to rotateCWButton's Click.
		/// </summary>
		private void rotateCWButton_Click_1(object sender, System.EventArgs e)
		{
			// Forwards to OnRotateCW, so one click raises RotateCW exactly once.
			OnRotateCW(sender, e);
		}

		/// <summary>
		/// This is the handler InitializeComponent attaches to rotateCCWButton's Click.
		/// </summary>
		private void rotateCCWButton_Click_1(object sender, System.EventArgs e)
		{
		   // Forwards to OnRotateCCW, so one click raises RotateCCW exactly once.
		   OnRotateCCW(sender, e);	
		}
	
		/// <summary>
		/// Each delegate has the same signature as EventHandler. Because they are nested, callers
		/// refer to them as PinkNaviPanel.PreviousImageEventHandler and so on.
		/// </summary>
		public delegate void PreviousImageEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Like PreviousImageEventHandler, each of these takes (object, EventArgs), so a method
		/// written for EventHandler can be subscribed to any of them through a new delegate of the
		/// nested type.
		/// </summary>
		public delegate void ReloadImageEventHandler(object sender, EventArgs e);
		public delegate void NextImageEventHandler(object sender, EventArgs e);
		public delegate void BestFitEventHandler(object sender, EventArgs e);
		public delegate void ActualSizeEventHandler(object sender, EventArgs e);
		public delegate void SlideShowEventHandler(object sender, EventArgs e);
		public delegate void ZoomInEventHandler(object sender, EventArgs e);
		public delegate void ZoomOutEventHandler(object sender, EventArgs e);
		public delegate void RotateCWEventHandler(object sender, EventArgs e);
		public delegate void RotateCCWEventHandler(object sender, EventArgs e);
		public delegate void DeleteEventHandler(object sender, EventArgs e);
		public delegate void SaveEventHandler(object sender, EventArgs e);
	}
}

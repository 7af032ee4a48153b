// Stand-in for the vendor's Infragistics.Win.UltraWinTabControl and UltraWinTabs libraries, which
// can't be had here; written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabOrientation { BottomRight, VerticalLeft }
}

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle { Excel }

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class SelectedTabChangedEventArgs : EventArgs
	{
		UltraTab tab;

		internal SelectedTabChangedEventArgs(UltraTab tab)
		{
			this.tab = tab;
		}

		public UltraTab Tab
		{
			get { return tab; }
		}
	}

	public class UltraTabPageControl : Panel
	{
		internal UltraTab tab;

		public UltraTab Tab
		{
			get { return tab; }
		}
	}

	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class UltraTab
	{
		string text;
		UltraTabPageControl tabPage;
		internal UltraTabControl control;

		/// <summary>
		/// These appearances are stored but never read in this stub, so tabs and pages draw in
		/// system colours; Infragistics paints its tabs and client area with them.
		/// </summary>
		public Appearance ActiveAppearance { get; set; }
		public Appearance Appearance { get; set; }
		public Appearance ClientAreaAppearance { get; set; }
		public Appearance SelectedAppearance { get; set; }

		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				tabPage = value;
				tabPage.tab = this;
			}
		}

		public object Tag { get; set; }

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (control != null)
					control.Invalidate();
			}
		}

		public string ToolTipText { get; set; }
	}

	/// <summary>
	/// Shows its tabs in a strip (along the bottom, or down the left with VerticalLeft) and the
	/// selected tab's page beside it. The shared page's controls move to whichever page is shown.
	/// The first tab is selected at EndInit; a click on another tab selects it and raises
	/// SelectedTabChanged.
	/// </summary>
	public class UltraTabControl : UltraControlBase, ISupportInitialize
	{
		List<UltraTab> tabs = new List<UltraTab>();
		UltraTab selectedTab;
		Control[] sharedControls = new Control[0];

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		/// <summary>
		/// Style and SupportThemes are stored but ignored in this stub, which always draws plain
		/// flat tabs; Infragistics draws Excel-style sheet tabs for UltraTabControlStyle.Excel and
		/// honours themes.
		/// </summary>
		public UltraTabControlStyle Style { get; set; }
		public bool SupportThemes { get; set; }
		public TabOrientation TabOrientation { get; set; }

		public List<UltraTab> Tabs
		{
			get { return tabs; }
		}

		int StripSize
		{
			get { return Font.Height + 8; }
		}

		Rectangle PageBounds
		{
			get
			{
				if (TabOrientation == TabOrientation.VerticalLeft)
					return Rectangle.FromLTRB(StripSize, 0, Width, Height);
				return new Rectangle(0, 0, Width, Height - StripSize);
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			foreach (UltraTab tab in tabs)
				tab.control = this;
			if (SharedControlsPage != null)
			{
				sharedControls = new Control[SharedControlsPage.Controls.Count];
				SharedControlsPage.Controls.CopyTo(sharedControls, 0);
			}
			if (tabs.Count > 0)
				ShowTab(tabs[0]);
		}

		void ShowTab(UltraTab tab)
		{
			selectedTab = tab;
			foreach (UltraTab other in tabs)
				if (other.TabPage != null)
					other.TabPage.Visible = other == tab;
			if (tab.TabPage != null)
			{
				tab.TabPage.Bounds = PageBounds;
				tab.TabPage.Controls.AddRange(sharedControls);
			}
			Invalidate();
		}

		Rectangle[] TabBounds()
		{
			Rectangle[] bounds = new Rectangle[tabs.Count];
			int offset = 0;
			for (int i = 0; i < tabs.Count; i++)
			{
				int length = TextRenderer.MeasureText(tabs[i].Text ?? "", Font).Width + 16;
				if (TabOrientation == TabOrientation.VerticalLeft)
					bounds[i] = new Rectangle(0, offset, StripSize, length);
				else
					bounds[i] = new Rectangle(offset, Height - StripSize, length, StripSize);
				offset += length;
			}
			return bounds;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			foreach (UltraTab tab in tabs)
				if (tab.TabPage != null)
					tab.TabPage.Bounds = PageBounds;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Rectangle[] bounds = TabBounds();
			for (int i = 0; i < tabs.Count; i++)
				if (bounds[i].Contains(e.Location) && tabs[i] != selectedTab)
				{
					ShowTab(tabs[i]);
					if (SelectedTabChanged != null)
						SelectedTabChanged(this, new SelectedTabChangedEventArgs(tabs[i]));
				}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle[] bounds = TabBounds();
			for (int i = 0; i < tabs.Count; i++)
			{
				Rectangle tab = bounds[i];
				e.Graphics.FillRectangle(tabs[i] == selectedTab ? SystemBrushes.Window : SystemBrushes.Control, tab);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
				GraphicsState state = e.Graphics.Save();
				if (TabOrientation == TabOrientation.VerticalLeft)
				{
					// The text runs downwards: draw it across a turned rectangle.
					e.Graphics.TranslateTransform(tab.Right, tab.Top);
					e.Graphics.RotateTransform(90);
					tab = new Rectangle(0, 0, tab.Height, tab.Width);
				}
				TextRenderer.DrawText(e.Graphics, tabs[i].Text, Font, tab, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				e.Graphics.Restore(state);
			}
		}
	}
}

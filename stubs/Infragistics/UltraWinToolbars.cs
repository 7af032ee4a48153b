// Stand-in for the vendor's Infragistics.Win.UltraWinToolbars library, which can't be had here;
// written from the project's callers. The toolbars are shown with Mono's ToolStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right }
	public enum DropDownArrowStyle { Standard, SegmentedStateButton }
	public enum RuntimeCustomizationOptions { None }
	public enum ToolDisplayStyle { ImageOnlyOnToolbars = 1 }

	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

	public class ToolEventArgs : EventArgs
	{
		ToolBase tool;

		internal ToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return tool; }
		}
	}

	public class ToolClickEventArgs : ToolEventArgs
	{
		internal ToolClickEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class ToolDropdownEventArgs : ToolEventArgs
	{
		internal ToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class AppearancesHolder
	{
		Appearance appearance;

		internal event EventHandler Changed;

		public Appearance Appearance
		{
			get
			{
				if (appearance == null)
					Appearance = new Appearance();
				return appearance;
			}
			set
			{
				if (appearance != null)
					appearance.Changed -= new EventHandler(OnChanged);
				appearance = value;
				appearance.Changed += new EventHandler(OnChanged);
				OnChanged(this, EventArgs.Empty);
			}
		}

		void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The properties a tool shares with every other tool of its key. Toolbars show the small
	/// appearance's image.
	/// </summary>
	public class ToolPropsBase
	{
		AppearancesHolder appearancesLarge = new AppearancesHolder();
		AppearancesHolder appearancesSmall = new AppearancesHolder();
		string caption;
		bool enabled = true;
		string toolTipText;

		internal event EventHandler Changed;

		internal ToolPropsBase()
		{
			appearancesSmall.Changed += new EventHandler(OnChanged);
		}

		public AccessibleRole AccessibleRole { get; set; }

		public AppearancesHolder AppearancesLarge
		{
			get { return appearancesLarge; }
		}

		public AppearancesHolder AppearancesSmall
		{
			get { return appearancesSmall; }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; OnChanged(this, EventArgs.Empty); }
		}

		public ToolDisplayStyle DisplayStyle { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(this, EventArgs.Empty); }
		}

		public bool ShowInCustomizer { get; set; }

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; OnChanged(this, EventArgs.Empty); }
		}

		internal void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A tool. The manager's Tools hold one tool per key; a toolbar or menu holds tools of the same
	/// keys, which take on the shared properties of the manager's tool when the toolbars are built.
	/// </summary>
	public class ToolBase
	{
		string key;
		internal ToolPropsBase sharedProps = new ToolPropsBase();
		internal bool isChecked;

		internal ToolBase(string key)
		{
			this.key = key;
		}

		public string Key
		{
			get { return key; }
		}

		public ToolPropsBase SharedProps
		{
			get { return sharedProps; }
		}

		internal void SetChecked(bool value)
		{
			isChecked = value;
			sharedProps.OnChanged(this, EventArgs.Empty);
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// A button that stays down while checked. Within an option set checking it releases the
	/// others, and without AllowAllUp a click leaves a checked one down.
	/// </summary>
	public class StateButtonTool : ToolBase
	{
		internal string optionSetKey;

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			this.optionSetKey = optionSetKey;
		}

		public bool Checked
		{
			get { return isChecked; }
			set { SetChecked(value); }
		}
	}

	/// <summary>
	/// A button with a menu of its Tools. With the segmented style its button part is a state
	/// button and the arrow beside it opens the menu.
	/// </summary>
	public class PopupMenuTool : ToolBase
	{
		ToolsCollection tools = new ToolsCollection();

		public PopupMenuTool(string key) : base(key)
		{
		}

		public bool Checked
		{
			set { SetChecked(value); }
		}

		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		public ToolsCollection Tools
		{
			get { return tools; }
		}
	}

	/// <summary>
	/// A button whose menu is a palette of colours; picking one sets SelectedColor.
	/// </summary>
	public class PopupColorPickerTool : ToolBase
	{
		public PopupColorPickerTool(string key) : base(key)
		{
		}

		public DropDownArrowStyle DropDownArrowStyle { get; set; }
		public Color SelectedColor { get; internal set; }
	}

	public class ToolsCollection : List<ToolBase>
	{
		public ToolBase this[string key]
		{
			get
			{
				foreach (ToolBase tool in this)
					if (tool.Key == key)
						return tool;
				return null;
			}
		}
	}

	public class OptionSet
	{
		internal string key;

		public OptionSet(string key)
		{
			this.key = key;
			AllowAllUp = true;
		}

		public bool AllowAllUp { get; set; }
	}

	public class MenuSettings
	{
		public Appearance Appearance { get; set; }
	}

	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
	}

	public class UltraToolbar
	{
		internal string key;
		ToolsCollection tools = new ToolsCollection();

		public UltraToolbar(string key)
		{
			this.key = key;
		}

		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public string Text { get; set; }

		public ToolsCollection Tools
		{
			get { return tools; }
		}
	}

	/// <summary>
	/// The area a manager's toolbars are shown in; the toolbars go into the top area.
	/// </summary>
	public class UltraToolbarsDockArea : Control
	{
		public DockedPosition DockedPosition { get; set; }

		public UltraToolbarsManager ToolbarsManager
		{
			set { value.dockAreas.Add(this); }
		}
	}

	/// <summary>
	/// The narrow arrow beside a segmented menu's button; it shows no image or text.
	/// </summary>
	class MenuArrow : ToolStripDropDownButton
	{
		public override Size GetPreferredSize(Size constrainingSize)
		{
			return new Size(13, base.GetPreferredSize(constrainingSize).Height);
		}
	}

	/// <summary>
	/// Builds its toolbars into its top dock area at EndInit, after the designer code has filled
	/// Tools, Toolbars and the dock areas. A click on a tool raises ToolClick; a state button, or
	/// the button part of a segmented menu, first toggles and raises ToolValueChanged; a colour
	/// picked raises ToolValueChanged; a closing menu raises AfterToolCloseup. Changes to Enabled,
	/// to a tool's Checked or to its shared properties show at once.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		static readonly Color[] palette = {
			Color.Black, Color.White, Color.Gray, Color.Brown, Color.Red, Color.Orange,
			Color.Yellow, Color.Green, Color.Cyan, Color.Blue, Color.Purple, Color.Magenta };

		internal List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		List<ToolStripItem> items = new List<ToolStripItem>();
		bool enabled = true;
		MenuSettings menuSettings = new MenuSettings();
		List<OptionSet> optionSets = new List<OptionSet>();
		ToolbarSettings toolbarSettings = new ToolbarSettings();
		List<UltraToolbar> toolbars = new List<UltraToolbar>();
		ToolsCollection tools = new ToolsCollection();

		public event ToolDropdownEventHandler AfterToolCloseup;
		public event ToolClickEventHandler ToolClick;
		public event ToolEventHandler ToolValueChanged;

		public UltraToolbarsManager(IContainer container)
		{
			container.Add(this);
		}

		public bool AlwaysShowFullMenus { get; set; }
		public Appearance Appearance { get; set; }
		public int DesignerFlags { get; set; }
		public ContainerControl DockWithinContainer { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; RefreshItems(this, EventArgs.Empty); }
		}

		public Size ImageSizeSmall { get; set; }
		public bool LockToolbars { get; set; }
		public bool MdiMergeable { get; set; }

		public MenuSettings MenuSettings
		{
			get { return menuSettings; }
		}

		public List<OptionSet> OptionSets
		{
			get { return optionSets; }
		}

		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public DefaultableBoolean ShowMenuShadows { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }

		public ToolbarSettings ToolbarSettings
		{
			get { return toolbarSettings; }
		}

		public List<UltraToolbar> Toolbars
		{
			get { return toolbars; }
		}

		public ToolsCollection Tools
		{
			get { return tools; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			foreach (UltraToolbarsDockArea area in dockAreas)
				if (area.DockedPosition == DockedPosition.Top)
					foreach (UltraToolbar toolbar in toolbars)
					{
						ToolStrip strip = new ToolStrip();
						strip.Name = toolbar.key;
						strip.Text = toolbar.Text;
						strip.GripStyle = ToolStripGripStyle.Hidden;
						strip.ImageScalingSize = ImageSizeSmall;
						foreach (ToolBase tool in toolbar.Tools)
							AddItems(strip.Items, tool, false);
						area.Controls.Add(strip);
					}
			RefreshItems(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds the items showing a toolbar's or menu's tool; they show the manager's tool of the
		/// same key.
		/// </summary>
		void AddItems(ToolStripItemCollection target, ToolBase instance, bool inMenu)
		{
			ToolBase tool = tools[instance.Key] ?? instance;
			instance.sharedProps = tool.sharedProps;
			tool.sharedProps.Changed += new EventHandler(RefreshItems);
			PopupMenuTool menu = tool as PopupMenuTool;
			PopupColorPickerTool picker = tool as PopupColorPickerTool;
			if (tool is LabelTool)
			{
				target.Add(Track(new ToolStripLabel(), tool));
				return;
			}
			if (menu == null && picker == null)
			{
				ToolStripItem button = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
				button.Click += new EventHandler(OnItemClick);
				target.Add(Track(button, tool));
				return;
			}
			bool segmented = menu != null && menu.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && !inMenu;
			if (segmented)
			{
				ToolStripButton button = new ToolStripButton();
				button.Click += new EventHandler(OnItemClick);
				target.Add(Track(button, tool));
			}
			ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : segmented ? new MenuArrow() : new ToolStripDropDownButton();
			if (menu != null)
				foreach (ToolBase child in menu.Tools)
					AddItems(dropDown.DropDownItems, child, true);
			else
				foreach (Color color in palette)
					dropDown.DropDownItems.Add(PaletteItem(picker, color));
			dropDown.DropDownClosed += delegate
			{
				if (AfterToolCloseup != null)
					AfterToolCloseup(this, new ToolDropdownEventArgs(tool));
			};
			target.Add(Track(dropDown, tool));
		}

		ToolStripItem PaletteItem(PopupColorPickerTool picker, Color color)
		{
			Bitmap swatch = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(swatch))
			{
				g.Clear(color);
				g.DrawRectangle(SystemPens.ControlDark, 0, 0, 15, 15);
			}
			return new ToolStripMenuItem(color.Name, swatch, delegate
			{
				picker.SelectedColor = color;
				if (ToolValueChanged != null)
					ToolValueChanged(this, new ToolEventArgs(picker));
			});
		}

		ToolStripItem Track(ToolStripItem item, ToolBase tool)
		{
			item.Tag = tool;
			items.Add(item);
			return item;
		}

		void OnItemClick(object sender, EventArgs e)
		{
			ToolBase tool = (ToolBase)((ToolStripItem)sender).Tag;
			if ((tool is StateButtonTool || tool is PopupMenuTool) && Toggle(tool) && ToolValueChanged != null)
				ToolValueChanged(this, new ToolEventArgs(tool));
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}

		bool Toggle(ToolBase tool)
		{
			StateButtonTool state = tool as StateButtonTool;
			OptionSet set = null;
			if (state != null)
				foreach (OptionSet candidate in optionSets)
					if (candidate.key == state.optionSetKey)
						set = candidate;
			if (set == null)
			{
				tool.SetChecked(!tool.isChecked);
				return true;
			}
			if (tool.isChecked && !set.AllowAllUp)
				return false;
			foreach (ToolBase other in tools)
				if (other is StateButtonTool && ((StateButtonTool)other).optionSetKey == set.key && other != tool)
					other.SetChecked(false);
			tool.SetChecked(!tool.isChecked);
			return true;
		}

		/// <summary>
		/// Shows each tool's shared properties and checked state on its items. On a toolbar a tool
		/// with an image shows the image alone.
		/// </summary>
		void RefreshItems(object sender, EventArgs e)
		{
			foreach (ToolStripItem item in items)
			{
				ToolBase tool = (ToolBase)item.Tag;
				ToolPropsBase props = tool.sharedProps;
				item.Enabled = enabled && props.Enabled;
				item.ToolTipText = props.ToolTipText;
				if (item is ToolStripButton)
					((ToolStripButton)item).Checked = tool.isChecked;
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem)item).Checked = tool.isChecked;
				if (item is MenuArrow)
					continue;
				item.Text = props.Caption;
				item.Image = props.AppearancesSmall.Appearance.Image as Image;
				if (!(item.Owner is ToolStripDropDown))
					item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
			}
		}
	}
}

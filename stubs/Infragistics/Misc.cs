// Stand-in for the vendor's Infragistics.Win.Misc controls (button and label), which can't be had
// here; written from the project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A button drawn from its Appearance. Its hot-track and pressed appearances and its style
	/// flags are kept but not drawn.
	/// </summary>
	public class UltraButton : UltraControlBase
	{
		Appearance appearance;

		public bool AcceptsFocus { get; set; }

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
					appearance.Changed -= new EventHandler(OnAppearanceChanged);
				appearance = value;
				appearance.Changed += new EventHandler(OnAppearanceChanged);
				Invalidate();
			}
		}

		public UIElementButtonStyle ButtonStyle { get; set; }
		public DialogResult DialogResult { get; set; }
		public bool FlatMode { get; set; }
		public Appearance HotTrackAppearance { get; set; }
		public bool HotTracking { get; set; }
		public new Size Padding { get; set; }
		public Appearance PressedAppearance { get; set; }
		public bool ShowFocusRect { get; set; }
		public bool ShowOutline { get; set; }
		public bool SupportThemes { get; set; }

		protected override Size DefaultSize
		{
			get { return new Size(75, 23); }
		}

		void OnAppearanceChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		// a quick second click is a click, as on a Windows Forms button
		protected override void OnDoubleClick(EventArgs e)
		{
			OnClick(e);
		}

		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			if (DialogResult != DialogResult.None && form != null)
				form.DialogResult = DialogResult;
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Appearance.Draw(e.Graphics, ClientRectangle, Text, Font, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			if (Appearance.BorderColor != Color.Transparent)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor,
					ButtonBorderStyle.Solid);
		}
	}

	public class UltraLabel : UltraControlBase
	{
		public Appearance Appearance { get; set; }
		public bool SupportThemes { get; set; }

		protected override Size DefaultSize
		{
			get { return new Size(100, 23); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			(Appearance ?? new Appearance()).Draw(e.Graphics, ClientRectangle, Text, Font, ForeColor, TextFormatFlags.WordBreak);
		}
	}
}

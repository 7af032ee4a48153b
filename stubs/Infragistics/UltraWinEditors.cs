// Stand-in for the vendor's Infragistics.Win.UltraWinEditors controls, which can't be had here;
// written from the project's callers. The editors are Mono's Windows Forms editors with the
// vendor's property names; their appearances and styling flags are kept but not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraCheckEditor : CheckBox
	{
	}

	/// <summary>
	/// Shows a colour swatch and its name; a click opens the colour dialog. While no colour is set
	/// the colour is DefaultColor.
	/// </summary>
	public class UltraColorPicker : UltraControlBase, ISupportInitialize
	{
		Color color;

		public event EventHandler AfterCloseUp;
		public event EventHandler ColorChanged;

		public bool AllowEmpty { get; set; }

		public Color Color
		{
			get { return color.IsEmpty ? DefaultColor : color; }
			set
			{
				if (value == color)
					return;
				color = value;
				Invalidate();
				if (ColorChanged != null)
					ColorChanged(this, EventArgs.Empty);
			}
		}

		public Color DefaultColor { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public bool Nullable { get; set; }

		protected override Size DefaultSize
		{
			get { return new Size(120, 21); }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = Color;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Color = dialog.Color;
			}
			if (AfterCloseUp != null)
				AfterCloseUp(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle swatch = new Rectangle(3, 3, Height - 7, Height - 7);
			using (Brush brush = new SolidBrush(Color))
				e.Graphics.FillRectangle(brush, swatch);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
			TextRenderer.DrawText(e.Graphics, Color.Name, Font, Rectangle.FromLTRB(swatch.Right + 4, 0, Width, Height),
				Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}

	public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
	{
		public DateTime DateTime
		{
			get { return base.Value; }
			set { base.Value = value; }
		}

		public new object Value
		{
			// Setting null throws here, because unboxing null to DateTime fails. The vendor's
			// editor accepts null and shows an empty date.
			set { base.Value = (DateTime)value; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// A whole-number editor whose Value is a boxed int kept within MinValue and MaxValue.
	/// </summary>
	public class UltraNumericEditor : NumericUpDown
	{
		public bool AlwaysInEditMode { get; set; }
		public Appearance Appearance { get; set; }
		public new UIElementBorderStyle BorderStyle { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public bool FlatMode { get; set; }
		public string MaskInput { get; set; }

		public object MaxValue
		{
			set { Maximum = Convert.ToDecimal(value); }
		}

		public object MinValue
		{
			set { Minimum = Convert.ToDecimal(value); }
		}

		public char PromptChar { get; set; }
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
		public bool SupportThemes { get; set; }

		public new object Value
		{
			get { return (int)base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
		}
	}

	/// <summary>
	/// Shows its items as a column of choices; a click on one checks it.
	/// </summary>
	public class UltraOptionSet : UltraControlBase, ISupportInitialize
	{
		List<ValueListItem> items = new List<ValueListItem>();
		int checkedIndex = -1;

		public event EventHandler ValueChanged;

		public UIElementBorderStyle BorderStyle { get; set; }

		public int CheckedIndex
		{
			get { return checkedIndex; }
			set
			{
				if (value == checkedIndex)
					return;
				checkedIndex = value;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public Appearance ItemAppearance { get; set; }

		public List<ValueListItem> Items
		{
			get { return items; }
		}

		public int ItemSpacingVertical { get; set; }

		int RowHeight
		{
			get { return Math.Max(Font.Height, 13) + ItemSpacingVertical; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Y / RowHeight < items.Count)
				CheckedIndex = e.Y / RowHeight;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			for (int i = 0; i < items.Count; i++)
			{
				int y = i * RowHeight;
				ControlPaint.DrawRadioButton(e.Graphics, 0, y + (RowHeight - ItemSpacingVertical - 13) / 2, 13, 13,
					i == checkedIndex ? ButtonState.Checked : ButtonState.Normal);
				string text = items[i].DisplayText ?? Convert.ToString(items[i].DataValue);
				TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(16, y, Width - 16, RowHeight - ItemSpacingVertical),
					Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter);
			}
		}
	}

	public class UltraPictureBox : UltraControlBase
	{
		public Appearance Appearance { get; set; }
		public Color BorderShadowColor { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Appearance != null)
				Appearance.Draw(e.Graphics, ClientRectangle, "", Font, ForeColor, TextFormatFlags.Default);
		}
	}

	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public event EventHandler ValueChanged;

		public Appearance Appearance { get; set; }
		public new UIElementBorderStyle BorderStyle { get; set; }
		public bool SupportThemes { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, e);
		}
	}
}

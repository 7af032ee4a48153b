// Stand-in for the third-party CDIHelpBubble component, which can't be had here; written from the
// project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CDIHelpBubble
{
	public enum DefaultButtons { Close = 1 }

	public class HelpBubbleEventArgs : EventArgs
	{
	}

	public class HelpBubbleControlEventArgs : EventArgs
	{
		string name;
		bool isChecked;

		internal HelpBubbleControlEventArgs(string name, bool isChecked)
		{
			this.name = name;
			this.isChecked = isChecked;
		}

		public string Name
		{
			get { return name; }
		}

		public bool Checked
		{
			get { return isChecked; }
		}
	}

	/// <summary>
	/// A bubble window with a title and a text, shown at a screen point InitialDelay milliseconds
	/// after Show. The text may hold &lt;br&gt; line breaks, &lt;a&gt; links, which raise
	/// HyperLink_Clicked, and &lt;input type='checkbox' Name='…' Checked&gt; check boxes, labelled by
	/// the text after them, which raise Control_Clicked. Where Show gets no title or text, the ones
	/// set for the control are shown; the lines set for the control follow the text.
	/// </summary>
	public class HelpBubble : Component
	{
		const int Margin = 8;

		public delegate void Control_ClickedEventHandler(object sender, HelpBubbleControlEventArgs e);
		public delegate void HyperLink_ClickedEventHandler(object sender, HelpBubbleEventArgs e);

		public event Control_ClickedEventHandler Control_Clicked;
		public event HyperLink_ClickedEventHandler HyperLink_Clicked;

		Dictionary<Control, string> titles = new Dictionary<Control, string>();
		Dictionary<Control, string> texts = new Dictionary<Control, string>();
		Dictionary<Control, string> lines = new Dictionary<Control, string>();
		Form bubble;
		int right;
		Timer delay = new Timer();

		public HelpBubble()
		{
			BackColor1 = SystemColors.Info;
			BackColor2 = SystemColors.Info;
			Font = Control.DefaultFont;
			TitleFont = Control.DefaultFont;
			delay.Tick += new EventHandler(OnDelayTick);
		}

		public Color BackColor1 { get; set; }
		public Color BackColor2 { get; set; }
		public DefaultButtons DefaultButton { get; set; }
		public Font Font { get; set; }
		public LinearGradientMode Gradient { get; set; }
		public int InitialDelay { get; set; }
		public Font TitleFont { get; set; }

		public void SetTitle(Control control, string title)
		{
			titles[control] = title;
		}

		public void SetHelpText(Control control, string text)
		{
			texts[control] = text;
		}

		public void SetHelpLines(Control control, string helpLines)
		{
			lines[control] = helpLines;
		}

		public void Show(Point location, string text, string title, bool modal, Control control)
		{
			string value;
			if (title == null && titles.TryGetValue(control, out value))
				title = value;
			if (text == null && texts.TryGetValue(control, out value))
				text = value;
			if (lines.TryGetValue(control, out value) && value != null)
				text += "<br>" + value;

			Hide();
			if (bubble != null)
				bubble.Dispose();
			bubble = new Form();
			bubble.FormBorderStyle = FormBorderStyle.None;
			bubble.ShowInTaskbar = false;
			bubble.StartPosition = FormStartPosition.Manual;
			bubble.TopMost = true;
			bubble.Location = location;
			bubble.BackColor = BackColor1;
			bubble.Paint += new PaintEventHandler(OnBubblePaint);

			int y = Margin;
			right = 0;
			if (title != null)
			{
				Label label = new Label();
				label.Text = title;
				label.Font = TitleFont;
				y += Place(label, Margin, y).Height;
			}
			if (text != null)
				y = AddText(text, y);
			if (DefaultButton == DefaultButtons.Close)
			{
				Button close = new Button();
				close.Text = "Close";
				close.Click += delegate { Hide(); };
				y += Place(close, Margin, y + Margin).Height + Margin;
			}
			bubble.ClientSize = new Size(right + Margin, y + Margin);

			if (modal)
				bubble.ShowDialog();
			else
			{
				delay.Interval = Math.Max(1, InitialDelay);
				delay.Start();
			}
		}

		public void Hide()
		{
			delay.Stop();
			if (bubble != null)
				bubble.Hide();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				delay.Dispose();
				if (bubble != null)
					bubble.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the text from y down, one control per run of text, and returns the y below it.
		/// </summary>
		int AddText(string text, int y)
		{
			int x = Margin;
			int lineHeight = Font.Height;
			bool inLink = false;
			CheckBox box = null;
			foreach (string part in Regex.Split(text + "<br>", "(<[^>]*>)"))
			{
				Control run = null;
				Match tag = Regex.Match(part, @"^<\s*(/?\w+)(.*)>$");
				if (tag.Success)
				{
					run = box;
					box = null;
					string name = tag.Groups[1].Value.ToLower();
					if (name == "a" || name == "/a")
						inLink = name == "a";
					else if (name == "input")
						box = NewCheckBox(tag.Groups[2].Value);
				}
				else if (part.Length > 0)
				{
					run = (Control)box ?? (inLink ? NewLink() : new Label());
					run.Text = WebUtility.HtmlDecode(part);
					box = null;
				}
				if (run != null)
				{
					run.Font = Font;
					if (run is Label)
						((Label)run).UseMnemonic = false;
					Place(run, x, y);
					x = run.Right;
					lineHeight = Math.Max(lineHeight, run.Height);
				}
				if (tag.Success && tag.Groups[1].Value.ToLower() == "br")
				{
					x = Margin;
					y += lineHeight;
					lineHeight = Font.Height;
				}
			}
			return y;
		}

		CheckBox NewCheckBox(string attributes)
		{
			CheckBox box = new CheckBox();
			box.Name = Regex.Match(attributes, @"\bname\s*=\s*['""]?([^'""\s>]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			box.Checked = Regex.IsMatch(attributes, @"\bchecked\b", RegexOptions.IgnoreCase);
			box.Click += delegate
			{
				if (Control_Clicked != null)
					Control_Clicked(this, new HelpBubbleControlEventArgs(box.Name, box.Checked));
			};
			return box;
		}

		LinkLabel NewLink()
		{
			LinkLabel link = new LinkLabel();
			link.LinkClicked += delegate
			{
				if (HyperLink_Clicked != null)
					HyperLink_Clicked(this, new HelpBubbleEventArgs());
			};
			return link;
		}

		Control Place(Control control, int x, int y)
		{
			control.BackColor = Color.Transparent;
			control.Location = new Point(x, y);
			control.AutoSize = true;
			bubble.Controls.Add(control);
			right = Math.Max(right, control.Right);
			return control;
		}

		void OnBubblePaint(object sender, PaintEventArgs e)
		{
			Rectangle bounds = bubble.ClientRectangle;
			using (Brush brush = new LinearGradientBrush(bounds, BackColor1, BackColor2, Gradient))
				e.Graphics.FillRectangle(brush, bounds);
			e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, bounds.Width - 1, bounds.Height - 1);
		}

		void OnDelayTick(object sender, EventArgs e)
		{
			delay.Stop();
			bubble.Show();
		}
	}
}

// Stand-in for the vendor's Infragistics.Win library (appearances, the control base, value list
// items and the shared enums), which can't be had here; written from the project's callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum Alpha { Opaque = 1 }
	public enum ButtonDisplayStyle { Always }
	public enum DefaultableBoolean { False, True }
	public enum EmbeddableElementDisplayStyle { Flat }
	public enum GradientAlignment { Container, Control, Element, Form }
	public enum GradientStyle { BackwardDiagonal, ForwardDiagonal, Horizontal, Vertical }
	public enum HAlign { Right }
	public enum ImageBackgroundStyle { Centered = 1, Stretched, Tiled }
	public enum UIElementBorderStyle { None, Rounded1, Solid, ThemedSolid }
	public enum UIElementButtonStyle { Button, Flat, FlatBorderless, NonUniform, WindowsVista, WindowsVistaButton, WindowsXPToolbarButton }
	public enum VAlign { Bottom, Middle }

	public class FontData
	{
		public string BoldAsString { get; set; }
	}

	/// <summary>
	/// How an element looks. AlphaLevel 0 draws normally, any other level fades the colours and
	/// images to that level out of 255, except a background image set to Alpha.Opaque.
	/// </summary>
	public class Appearance
	{
		short alphaLevel;
		object image;
		FontData fontData = new FontData();

		internal event EventHandler Changed;

		public short AlphaLevel
		{
			get { return alphaLevel; }
			set { alphaLevel = value; OnChanged(); }
		}

		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public GradientAlignment BackGradientAlignment { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public Color BorderColor { get; set; }

		public FontData FontData
		{
			get { return fontData; }
		}

		public Color ForeColor { get; set; }

		public object Image
		{
			get { return image; }
			set { image = value; OnChanged(); }
		}

		public Image ImageBackground { get; set; }
		public Alpha ImageBackgroundAlpha { get; set; }
		public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign TextVAlign { get; set; }

		void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Draws the back colour, the background image, the image and the text into bounds. With
		/// both an image and a text the image sits at the left and the text beside it.
		/// </summary>
		internal void Draw(Graphics g, Rectangle bounds, string text, Font font, Color foreColor, TextFormatFlags flags)
		{
			ImageAttributes fade = null;
			if (alphaLevel > 0 && alphaLevel < 255)
			{
				ColorMatrix matrix = new ColorMatrix();
				matrix.Matrix33 = alphaLevel / 255f;
				fade = new ImageAttributes();
				fade.SetColorMatrix(matrix);
			}
			if (!BackColor.IsEmpty)
				using (Brush brush = new SolidBrush(fade == null ? BackColor : Color.FromArgb(BackColor.A * alphaLevel / 255, BackColor)))
					g.FillRectangle(brush, bounds);
			if (ImageBackground != null)
				DrawImage(g, ImageBackground, ImageBackgroundStyle == ImageBackgroundStyle.Centered ? Center(ImageBackground.Size, bounds) : bounds,
					ImageBackgroundAlpha == Alpha.Opaque ? null : fade);
			Image picture = image as Image;
			if (picture != null)
			{
				Rectangle place = Center(picture.Size, bounds);
				if (text.Length > 0)
				{
					place.X = bounds.X + 2;
					bounds = Rectangle.FromLTRB(place.Right, bounds.Top, bounds.Right, bounds.Bottom);
				}
				DrawImage(g, picture, place, fade);
			}
			if (text.Length == 0)
				return;
			if (!ForeColor.IsEmpty)
				foreColor = ForeColor;
			if (fontData.BoldAsString == "True")
				using (Font bold = new Font(font, FontStyle.Bold))
					TextRenderer.DrawText(g, text, bold, bounds, foreColor, flags);
			else
				TextRenderer.DrawText(g, text, font, bounds, foreColor, flags);
		}

		static Rectangle Center(Size size, Rectangle bounds)
		{
			return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
		}

		static void DrawImage(Graphics g, Image image, Rectangle place, ImageAttributes attributes)
		{
			g.DrawImage(image, place, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
		}
	}

	public class ValueListItem
	{
		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public object Tag { get; set; }
	}

	/// <summary>
	/// Base of the painted controls: they draw themselves, may have a transparent back colour and
	/// redraw when their text changes.
	/// </summary>
	public class UltraControlBase : Control
	{
		[DllImport("libasound.so.2")]
		static extern int snd_pcm_open(out IntPtr pcm, string name, int stream, int mode);

		[DllImport("libasound.so.2")]
		static extern int snd_pcm_close(IntPtr pcm);

		protected UltraControlBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Starts playing a WAV file and returns at once. Mono's SoundPlayer plays through ALSA's
		/// default device and, when that can't be opened, spins on a background thread for ever, so
		/// on Unix nothing is played unless the device opens.
		/// </summary>
		public static void PlaySound(string file)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix && !CanPlay())
				return;
			new SoundPlayer(file).Play();
		}

		static bool CanPlay()
		{
			IntPtr pcm;
			try
			{
				if (snd_pcm_open(out pcm, "default", 0, 0) < 0)
					return false;
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			snd_pcm_close(pcm);
			return true;
		}
	}
}

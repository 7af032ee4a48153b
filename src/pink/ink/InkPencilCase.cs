/*
 * Loads embedded PNG icons for pens and erasers once per instance, then composes them into new
 * bitmaps with a transparent margin. For pens, it also draws a bar under the icon, either black or
 * in the pen's color. Each GetImage or GetColorImage call allocates a fresh Bitmap that the caller
 * owns and must dispose, while the shared source icons are released by Dispose. It also keeps an
 * untyped list of added pens, reached only through Count, Clear and Add.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using sdl=System.Diagnostics.Debug;


namespace pink.ink
{
	public class InkPencilCase : IDisposable
	{
		public InkPencilCase()
		{
			// Resource names are the assembly name plus the file name, so the images must be
			// embedded under that prefix; a missing resource makes construction fail.
			System.Reflection.Assembly reflAssembly=System.Reflection.Assembly.GetExecutingAssembly();
			_iconPencil=new Bitmap(reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".pencil_thin.png"));
			_iconHighlighter=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".highlighter.png"));
			_iconGlower=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".pencil_thin.png"));
			_iconEraserSmall=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".eraser_small.png"));
			_iconEraserMedium=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".eraser_medium.png"));
			_iconEraserLarge=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".eraser_large.png"));
			_iconEraserStroke=new Bitmap (reflAssembly.GetManifestResourceStream(
				reflAssembly.GetName().Name+".eraser_strokes.png"));
		}


		~InkPencilCase()
		{
			Dispose(false);
		}


		public void Dispose()
		{
			Dispose(true);
		}


		/// <summary>
		/// Only the explicit Dispose path frees the icons; from the finalizer they are left alone,
		/// since other managed objects may already be finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_iconPencil != null) _iconPencil.Dispose();
				if (_iconHighlighter != null) _iconHighlighter.Dispose();
				if (_iconGlower != null) _iconGlower.Dispose();
				if (_iconEraserSmall != null) _iconEraserSmall.Dispose();
				if (_iconEraserMedium != null) _iconEraserMedium.Dispose();
				if (_iconEraserLarge != null) _iconEraserLarge.Dispose();
				if (_iconEraserStroke != null) _iconEraserStroke.Dispose();
			}
		}


		public int Count
		{
			get { return _pencils.Count; }
		}


		private const int BAR_HEIGHT=4;
		private const int BORDER=2;
		private const int GAP=1;


		/// <summary>
		/// Holds InkPen instances in insertion order; duplicates and null are accepted.
		/// </summary>
		private ArrayList _pencils=new ArrayList();

		private Image _iconPencil=null;
		private Image _iconHighlighter=null;
		private Image _iconGlower=null;
		private Image _iconEraserSmall=null;
		private Image _iconEraserMedium=null;
		private Image _iconEraserLarge=null;
		private Image _iconEraserStroke=null;


		public Image GetImage(Eraser eraser)
		{
			return GetImage(eraser,BORDER);
		}


		public Image GetImage(Eraser eraser, int border)
		{
			Image icon=null;
			switch (eraser.EraserMode)
			{
				case EraserMode.Stroke: icon=_iconEraserStroke; break;
				case EraserMode.Small: icon=_iconEraserSmall; break;
				case EraserMode.Medium: icon=_iconEraserMedium; break;
				case EraserMode.Large: icon=_iconEraserLarge; break;
			}
			// Eraser modes not listed above leave icon null, so the caller gets null instead of an
			// image.
			if (icon==null) return null;
			// Example: a 16x16 icon with border 2 gives a 20x20 bitmap with the icon drawn at
			// (2,2).
			int w=icon.Width+2*border;
			int h=icon.Height+2*border;
			Bitmap bmpImage=new Bitmap(w,h);
			Graphics gfxImage=Graphics.FromImage(bmpImage);
			gfxImage.DrawImage(icon,border,border);
			gfxImage.Dispose();
			return bmpImage;

		}


		public Image GetImage(InkPen pen)
		{
			return GetImage(pen,BORDER,BAR_HEIGHT,GAP);
		}


		public Image GetImage(InkPen pen, int border, int barHeight, int gap)
		{
			if (pen==null) return null;
			Image icon=null;
			switch (pen.PenType)
			{
				case PenType.Pen: icon=_iconPencil; break;
				case PenType.Marker: icon=_iconHighlighter; break;
				case PenType.Glow: icon=_iconGlower; break;
			}
			// Pen types not listed above yield null.
			if (icon==null) return null;
			int w=icon.Width+2*border;
			// Height stacks border, icon, gap, bar and border: a 16x16 icon with the defaults 2,
			// 4, 1 gives a 20x25 bitmap.
			int h=icon.Height+barHeight+2*border+gap;
			Bitmap bmpImage=new Bitmap(w,h);
			Graphics gfxImage=Graphics.FromImage(bmpImage);
			// Clearing keeps the margins and gap transparent, so only the icon and bar show.
			gfxImage.Clear(Color.Transparent);
			gfxImage.DrawImage(icon,new Rectangle(border,border,icon.Width,icon.Height));

			Brush brshBlack=new SolidBrush(Color.Black);
			Pen penLine=new Pen (brshBlack,1);
			Pen penShadow=new Pen (brshBlack,2);

			// In that example the thin line sits at row 19, one gap row below the icon's last row
			// 17; the 2-pixel shadow at row 22 runs one pixel further right.
			gfxImage.DrawLine(penLine,border,h-border-barHeight,w-border,h-border-barHeight);
			gfxImage.DrawLine(penShadow,border,h-border-1,w-border+1,h-border-1);
			
			penLine.Dispose();
			penShadow.Dispose();
			brshBlack.Dispose();
			gfxImage.Dispose();
			return bmpImage;
		}


		public Image GetColorImage(InkPen pen, int border, int barHeight, int gap)
		{
			if (pen==null) return null;
			Image icon=null;
			switch (pen.PenType)
			{
				case PenType.Pen: icon=_iconPencil; break;
				case PenType.Marker: icon=_iconHighlighter; break;
				case PenType.Glow: icon=_iconGlower; break;
			}
			if (icon==null) return null;
			int w=icon.Width+2*border;
			int h=icon.Height+barHeight+2*border+gap;
			Bitmap bmpImage=new Bitmap(w,h);
			Graphics gfxImage=Graphics.FromImage(bmpImage);
			gfxImage.Clear(Color.Transparent);
			gfxImage.DrawImage(icon,new Rectangle(border,border,icon.Width,icon.Height));

			Brush brushColor=new SolidBrush(pen.Color);
			// The bar takes the pen's color and is barHeight pixels thick, centred on the same row
			// as the thin line in GetImage.
			Pen penLine=new Pen (brushColor,barHeight);

			gfxImage.DrawLine(penLine,border,h-border-barHeight,w-border,h-border-barHeight);
			
			penLine.Dispose();
			brushColor.Dispose();
			gfxImage.Dispose();
			return bmpImage;
		}


		public bool Save(string filename)
		{
			return true;
		}


		public bool Load(string filename)
		{
			return false;
		}


		/// <summary>
		/// Pencilcase klar.
		/// </summary>
		public void Clear()
		{
			_pencils.Clear();
		}


		/// <summary>
		/// Fügt die Element ein.
		/// </summary>
		/// <param name="pen">Füller.</param>
		public InkPen Add(InkPen pen)
		{
			// Returns the same instance so a caller can add a pen and keep using it in one
			// expression.
			_pencils.Add(pen);
			return pen;
		}
	}
}

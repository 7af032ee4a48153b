using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.Ink;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using pink.data;

namespace pink.ink {
	/// <summary>
	/// A wrapper for the tablet pen with accessors for properties
	/// such as size, color, name, and others.
	/// </summary>
	[Serializable]
	public class InkPen {

		#region Constructors

		public InkPen() {
			this._defaultPen();
		}

		public InkPen(Color color) {
			this._defaultPen();
			this.Color = color;
		}

		public InkPen(Color color, PenType type) {
			this._defaultPen();
			this.Color = color;
			this.PenType = type;
		}

		public InkPen(Color color, PenType type, int width, int height) {
			this._defaultPen();
			this.Color = color;
			this.PenType = type;
			this.Width = width;
			this.Height = height;
		}

		public InkPen(Color color, PenType type, int width, int height, 
					  bool pressure, bool antialias) {
			this._defaultPen();
			this.Color = color;
			this.PenType = type;
			this.Width = width;
			this.Height = height;
			this.PressureSensitive = pressure;
			this.Antialiased = antialias;
		}

		public InkPen(Color color, PenType type, int width, int height, 
					  bool pressure, bool antialias, byte transparency) {
			this._defaultPen();
			this.Color = color;
			this.PenType = type;
			this.Width = width;
			this.Height = height;
			this.PressureSensitive = pressure;
			this.Antialiased = antialias;
			this.Transparency = transparency;
		}

		public InkPen(Color color, PenType type, int width, int height, 
					  bool pressure, bool antialias, byte transparency, bool curveFit) {
			this._defaultPen();
			this.Color = color;
			this.PenType = type;
			this.Width = width;
			this.Height = height;
			this.PressureSensitive = pressure;
			this.Antialiased = antialias;
			this.Transparency = transparency;
			this.FitToCurve = curveFit;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The first entry wins, so the table has to stay in descending size order. A match on
		/// either width or height is enough, so a 30 by 90 pen is called "thick". The w and h
		/// parameters are ignored and the pen's own size is used.
		/// </summary>
		private string _dimension(float w, float h) {
			foreach ( InkDimension dim in this._dims ) {
				if ( this.Width >= dim.Width || this.Height >= dim.Height ) {
					return dim.Text;
				}
			}
			// Reached only if the table is empty or a size is negative, because the last entry has
			// a threshold of 0.
			return "";
		}

		/// <summary>
		/// Takes the text between the first "[" and the last "]" of Color.ToString(). For example,
		/// "Color [Red]" with width 100 gives "Red (thick)". An ARGB colour gives a label such as
		/// "A=255, R=1, G=2, B=3".
		/// </summary>
		private string _autoName() {
			string cs = this.Color.ToString();
			int i1 = cs.IndexOf( "[" );
			int i2 = cs.LastIndexOf( "]" );
			return cs.Substring( i1+1, i2-i1-1 )
				+ " (" + this._dimension( this.Width, this.Height ) + ")";
		}

		/// <summary>
		/// Every constructor calls this first and then overrides individual values, so anything set
		/// here acts as a fallback. It appends to _dims, so calling it a second time would
		/// duplicate the table.
		/// </summary>
		private void _defaultPen() {
			#region Initialize Pen Dimensions

			// These entries must be kept largest first; see _dimension.
			this._dims.Add( new InkDimension( 500, 500, "very thick" ) );
			this._dims.Add( new InkDimension( 80, 80, "thick" ) );
			this._dims.Add( new InkDimension( 40, 40, "thin" ) );
			this._dims.Add( new InkDimension( 0, 0, "very thin" ) );

			#endregion

			#region Set Default Values

			this.Color = Color.Black;
			this.PenTipType = PenTipType.Ball;
			this.PenType = PenType.Pen;
			this.Antialiased = true;
			this.PressureSensitive = false;
			// A pen of 100 by 100 is labelled "thick", because 100 is below 500 but at least 80.
			this.Width = 100;
			this.Height = 100;
			// Be default this option should be selected
			this.FitToCurve = true;

			#endregion
		}

		#endregion

		#region Public Properties

		public bool Glow {
			get {
				return this._glow;
			}
			set {
				this._glow = value;
			}
		}

		/// <summary>
		/// Whether this pen is a marker or pen.
		/// </summary>
		public PenType PenType {
			get {
				return this._type;
			}
			// A marker uses MaskPen so that it combines with the ink underneath instead of
			// covering it. Glow draws like a normal pen and has no raster mode of its own. An
			// unknown type keeps the previous raster operation.
			set {
				this._type = value;
				switch ( this._type ) {
					case PenType.Pen:
						this._da.RasterOperation = RasterOperation.CopyPen;
						break;
					case PenType.Marker:
						this._da.RasterOperation = RasterOperation.MaskPen;
						break;
					case PenType.Glow:
						this._da.RasterOperation = RasterOperation.CopyPen;
						break;
					default:
						break;
				}
			}
		} 

		/// <summary>
		/// The shape of the pen's tip.
		/// </summary>
		public PenTipType PenTipType {
			get {
				return this._tipType;
			}
			set {
				this._tipType = value;
				// An unknown tip type only updates the stored value, so the drawing attributes
				// keep their previous tip.
				switch ( this._tipType ) {
					case PenTipType.Ball:
						this._da.PenTip = PenTip.Ball;
						break;
					case PenTipType.Rectangle:
						this._da.PenTip = PenTip.Rectangle;
						break;
					default:
						break;
				}
			}
		} 

		/// <summary>
		/// A descriptive name for this pen, will be generated if
		/// it was not set.
		/// </summary>
		public string Name {
			get {
				// Null and empty are treated alike, so assigning "" brings back the generated
				// name.
				if ( this._name == null || this._name.Length == 0 ) {
					return this._autoName();
				} else {
					return this._name;
				}
			}
			set {
				this._name = value;
			}
		} 

		/// <summary>
		/// The color of the pen. 
		/// 
		/// Note: This will not be propagated to the serializer, because
		/// the Ink Color object is not serializable, use the XmlColor
		/// property instead.
		/// </summary>
		[XmlIgnore]
		public Color Color {
			// Colour, size, pressure, transparency, antialiasing and curve fitting are stored only
			// in the drawing attributes. This class keeps no separate copy of them.
			get {
				return this._da.Color;
			}
			set {
				this._da.Color = value;
			}
		} 

		/// <summary>
		/// Use this property to set the Color when serializing 
		/// and deserializing from an XML file.
		/// </summary>
		[XmlElement("Color")]
		[Browsable(false)]
		public string XmlColor {
			get {
				// This is the form of the colour that is written to and read from XML, because
				// Color itself is excluded by XmlIgnore.
				return ColorSerializer.SerializeColor(this.Color);
			}
			set {
				this.Color = ColorSerializer.DeserializeColor(value);
			}
		}

		/// <summary>
		/// Whether or not pressure is to be taken into account
		/// when drawing strokes using this pen. All strokes will be
		/// the same size if this is false.
		/// </summary>
		public bool PressureSensitive {
			get {
				// The ink layer stores the opposite flag, so the value is inverted in both the
				// getter and the setter.
				return !this._da.IgnorePressure;
			}
			set {
				this._da.IgnorePressure = !value;
			}
		}

		/// <summary>
		/// The pen's transparency from 0 (opaque) to 255 (transparent).
		/// </summary>
		public byte Transparency {
			get {
				return this._da.Transparency;
			}
			set {
				this._da.Transparency = value;
			}
		} 

		/// <summary>
		/// The width of this pen in ink space units.
		/// </summary>
		public float Width {
			get {
				return this._da.Width;
			}
			set {
				this._da.Width = value;
			}
		} 

		/// <summary>
		/// The height of this pen in ink space units.
		/// </summary>
		public float Height {
			get {
				return this._da.Height;
			}
			set {
				this._da.Height = value;
			}
		} 

		/// <summary>
		/// Whether or not antialiasing is to be applied to the rendering
		/// of a stroke created by this pen.
		/// </summary>
		public bool Antialiased {
			get {
				return this._da.AntiAliased;
			}
			set {
				this._da.AntiAliased = value;
			}
		} 

		/// <summary>
		/// Whether or not new strokes created by this pen will be fit
		/// to curves.
		/// </summary>
		public bool FitToCurve {
			get {
				return this._da.FitToCurve;
			}
			set {
				this._da.FitToCurve = value;
			}
		} 

		#endregion

		#region Private Variables

		private string _name;
		private PenType _type = PenType.Pen;
		private PenTipType _tipType = PenTipType.Ball;
		private DrawingAttributes _da = new DrawingAttributes();
		private bool _glow = false;
		private ArrayList _dims = new ArrayList();

		#endregion

	}
}

using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace pink.data
{
	/// <summary>
	/// One note with three areas (title, inner, outer), each with a rectangle, text and optional
	/// ink bytes. The short element names are the stored format, so renaming one stops notes
	/// already saved in pictures from reading that field back.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(NameValuePairs))]
	public class Annotation
	{
		//public and static
        public static readonly Color DefaultBackColor = Color.WhiteSmoke;
        private string _version = "1.0";

		//properties
		private Guid _guid;
		private string _author;
		private string _contributor;
		private DateTime _creation;
		private DateTime _modified;
		//dimensions of the 3 windows used in the app for note-taking
		private Rectangle _outerhost;
		private Rectangle _innerhost;
		private Rectangle _titlehost;
		//text for the various locations of text that will be displayed
		private string _outertext;
		private string _titletext;
		private string _innertext;
		private NameValuePairs _nameValuePairs;
		//other streaming properties
		private byte[] _titleInk = null;
		private byte[] _innerInk = null;
		private byte[] _outerInk = null;

        /// <summary>
        /// Notes whose stored XML has no BC element keep this default colour after loading.
        /// </summary>
        private Color _backColor = DefaultBackColor;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It runs before the stored values are
        /// applied, so the author defaults to "unknown" until the XML sets it.
        /// </summary>
        public Annotation()
        {
            _initialize("unknown");        
        }

		public Annotation(string author)
		{
            _initialize(author);
        }

        private void _initialize(string author)
        {

            // Id has only a getter, so XmlSerializer neither writes nor reads it. Every note gets
            // a new Guid each time it is loaded.
            _guid = Guid.NewGuid();
            _creation = DateTime.Now;
            // Created and Modified start equal. Nothing in this class updates Modified later.
            _modified = _creation;
            _author = author;
            _contributor = author;
            _nameValuePairs = new NameValuePairs();
        }


        /// <summary>
        /// Serial version number
        /// </summary>
        [XmlElement("V")]
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
	
	
		/// <summary>
		/// Open data container for any related information
		/// you'd like to store on a per-annotation basis.
		/// </summary>
         [XmlElement("NV")]
		public NameValuePairs NameValuePairs
		{
			get
			{
				return _nameValuePairs;
			}
			set
			{
				_nameValuePairs=value;
			}
		}
		/// <summary>
		/// Id of the individual annotation
		/// </summary>
        [XmlElement("I")]
		public Guid Id
		{
			get
			{
				return _guid;
			}
		}
		/// <summary>
		/// Author
		/// </summary>
        [XmlElement("A")]
		public string Author
		{
			get
			{
				return _author;
			}
			set
			{
				_author=value;
			}
		}
		/// <summary>
		/// Contribute
		/// </summary>
        [XmlElement("C")]
		public string Contributor
		{
			get
			{
				return _contributor;
			}
			set
			{
				_contributor=value;
			}
		}
		/// <summary>
		/// Created
		/// </summary>
        [XmlElement("Cr")]
		public DateTime Created
		{
			get
			{
				return _creation;
			}
			set
			{
				_creation=value;
			}
		}
		/// <summary>
		/// Modified
		/// </summary>
        [XmlElement("M")]
		public DateTime Modified
		{
			get
			{
				return _modified;
			}
			set
			{
				_modified=value;
			}
		}

		/// <summary>
		/// Ink for inner rectangle
		/// </summary>
        [XmlElement("ID")]
		public byte[] InnerInkData
		{
			get
			{
				return _innerInk;
			}
			set
			{
				_innerInk=value;
			}
		}
		/// <summary>
		/// Ink for outer rectangle
		/// </summary>
        [XmlElement("OD")]
		public byte[] OuterInkData
		{
			get
			{
				return _outerInk;
			}
			set
			{
				_outerInk=value;
			}
		}
		/// <summary>
		/// Ink for title area
		/// </summary>
        [XmlElement("TD")]
		public byte[] TitleInkData
		{
			get
			{
				return _titleInk;
			}
			set
			{
				_titleInk=value;
			}
		}


		/// <summary>
		/// Host for inner area
		/// </summary>
        [XmlElement("IH")]
		public Rectangle InnerHost
		{
			get
			{
				return _innerhost;
			}
			set
			{
				_innerhost=value;
			}
		}
		/// <summary>
		/// Host for outer area
		/// </summary>
        [XmlElement("OH")]
		public Rectangle OuterHost
		{
			get
			{
				return _outerhost;
			}
			set
			{
				_outerhost=value;
			}
		}
		/// <summary>
		/// Host for Title area
		/// </summary>
        [XmlElement("TH")]
		public Rectangle TitleHost
		{
			get
			{
				return _titlehost;
			}
			set
			{
				_titlehost=value;
			}
		}


		/// <summary>
		/// Text for inner area
		/// </summary>
        [XmlElement("IT")]
		public string InnerText
		{
			get
			{
				return (_innertext);
			}
			set
			{
				_innertext = value;
			}
		}
		/// <summary>
		/// Text for outer area
		/// </summary>
        [XmlElement("OT")]
		public string OuterText
		{
			get
			{
				return (_outertext);
			}
			set
			{
				_outertext = value;
			}
		}
		/// <summary>
		/// Text for hover text under cursor
		/// </summary>
        [XmlElement("TT")]
		public string TitleText
		{
			get
			{
				return (_titletext);
			}
			set
			{
				_titletext = value;
			}
		}

        /// <summary>
        /// The colour is kept out of the XML directly and travels as the string in XmlBackColor
        /// instead.
        /// </summary>
        [XmlIgnore()]
        public Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                _backColor = value;
            }
        }

        /// <summary>
        /// This is the serialized form of BackColor. Setting it replaces BackColor, and
        /// Browsable(false) keeps it out of property grids.
        /// </summary>
        [Browsable(false)]
        [XmlElement("BC")]
        public string XmlBackColor
        {
            get
            {
                return ColorSerializer.SerializeColor(this.BackColor);
            }
            set
            {
                BackColor = ColorSerializer.DeserializeColor(value);
            }
        }
	}
	
}

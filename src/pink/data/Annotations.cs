using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization; 
using System.Collections;

using pink.zip;


namespace pink.data
{
	/// <summary>
	/// All notes of one picture, stored as compressed XML in a single EXIF property. Envelopes is
	/// the stored list. _displayedAnnotations holds only the unsealed notes, and Count and the
	/// indexer use it.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(Annotation))]
    [XmlInclude(typeof(NameValuePairs))]
    [XmlInclude(typeof(Envelope))]
	public class Annotations
	{
        private string _version = "1.0";

		private ArrayList _envelopes;
		private NameValuePairs _keys;
		private ArrayList _displayedAnnotations;
		private NameValuePairs _nameValuePairs;
		private bool _neverAnnotatedBefore = true;

        /// <summary>
        /// These are used when the registry gives no tag id and type.
        /// </summary>
        public static int DefaultExifTagId = PropertyTag.ExifUserComment_ID;
        public static short DefaultExifTagType = 7;

        /// <summary>
        /// A value of -1 means not read yet. initExifTag fills both once per process.
        /// </summary>
        private static int _exifPropertyTagId = -1;
        private static short _exifPropertyTagType = -1;
        /// <summary>
        /// This is the size budget for the whole header. For example, with 10,000 bytes of other
        /// properties, compressed notes may take up to 65536 - 10000 - 3072 - 2048 = 50416 bytes.
        /// </summary>
        public static int HeaderMaxCapacity = 64 * 1024;
        public static int HeaderAdminSpace = 3 * 1024;
        public static int HeaderSpareSpace = 2 * 1024;

        public static string ORIGINAL_EXIF_PROPERTY = "OriginalExifProperty";
        public static string TAG_NAME = "TagName";
        public static string TAG_VALUE = "TagValue";

        /// <summary>
        /// This is the total length of the other property items, set only by Read. It stays 0 for
        /// an Annotations built in code, so then the checks ignore other properties.
        /// </summary>
        private int _headerDataSize = 0; 

		public Annotations()
		{
			_keys = new NameValuePairs();
			_nameValuePairs = new NameValuePairs();
			_envelopes = new ArrayList();
			_displayedAnnotations = new ArrayList();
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
		/// list of annotations
		/// </summary>
        [XmlElement("E")]
		public ArrayList Envelopes
		{
			get
			{
				return _envelopes;
			}
			set
			{
				_envelopes=value;
			}
		}

		/// <summary>
		/// Open data container for any related information
		/// you'd like to store on a per-level basis.
		/// </summary>
        [XmlIgnore()]
		public NameValuePairs Keys
		{
			get
			{
				return _keys;
			}
			set
			{
				_keys=value;
			}
		}		

        /// <summary>
        /// This is true for a new object, and when Read found no tag or could not decompress or
        /// parse it.
        /// </summary>
        [XmlIgnore()]
		public bool NeverAnnotatedBefore
		{
			get
			{
				return _neverAnnotatedBefore;
			}
		}

        /// <summary>
        /// It counts displayed notes only. Sealed envelopes are not included.
        /// </summary>
        [XmlIgnore()]
		public int Count
		{
			get
			{
				return _displayedAnnotations.Count;
			}
		}
        
        [XmlIgnore()]
		public Annotation this[int index]
		{
			get
			{
				return (Annotation)_displayedAnnotations[index];
			}
		}
	

		
		/// <summary>
		/// Every note goes into both lists, and Delete relies on them staying in step.
		/// </summary>
		public Annotation Add(Annotation annotation)
		{
			Envelope envelope = new Envelope();
			envelope.Annotation = annotation;
			_envelopes.Add(envelope);
			
			//Add to the display collection;
			_displayedAnnotations.Add(annotation);
			return annotation;
		}
		/// <summary>
		/// A non-Annotation argument throws InvalidCastException.
		/// </summary>
		public Annotation Add(object o)
		{
			return Add((Annotation)o);
		}


		/// <summary>
		/// Annotation defines no Equals, so this matches the very same object. Removing inside the
		/// foreach works only because the loop breaks right after.
		/// </summary>
		public void Delete(int index)
		{
			Annotation annot = (Annotation)_displayedAnnotations[index];
			int j = 0;
			foreach (Envelope envelope in _envelopes)
			{
				if (envelope.Annotation.Equals(annot))
				{
						_envelopes.RemoveAt(j);
						break;	
				}
				j++;
			}
			_displayedAnnotations.RemoveAt(index);
		}
		
		public void Delete(Annotation annotation)
		{	
			int j = 0;
			foreach (Envelope envelope in _envelopes)
			{
				if (envelope.Annotation.Equals(annotation))
				{
						_envelopes.RemoveAt(j);
						break;	
				}
				j++;
			}
			_displayedAnnotations.Remove(annotation);
		}
		

		/// <summary>
		/// Only displayed notes are removed. Sealed envelopes stay in Envelopes and are written
		/// back. The return value is the number of displayed notes before clearing.
		/// </summary>
		public int Clear()
		{
			int cleared = Count;

			// Ignore all security for this.
			// Anyone can clear if the person has the GUI to do it;
			// as the pink app implements

			while (_displayedAnnotations.Count > 0)
			{
				Delete(0);
			}

			return cleared;
		}
		/// <summary>
		/// Retrives the Tag to use to store annotations from the registry or from defaults if it can't be read
		/// </summary>
		private static void initExifTag()
		{
			// If the key exists but a value is missing or not numeric, Parse throws and both fall
			// back to the defaults.
			if(_exifPropertyTagId == -1 || _exifPropertyTagType == -1)
			{

				try
				{
					using(Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\QuadaTra\pink", false))
					{
						if( root != null)
						{
							_exifPropertyTagId =int.Parse((string)root.GetValue("ExifTagId"));
							_exifPropertyTagType = short.Parse((string)root.GetValue("ExifTagType"));
						}
						else
						{
							_exifPropertyTagId = DefaultExifTagId;
							_exifPropertyTagType = DefaultExifTagType;
						}
					}
				}
				catch(Exception)
				{
					_exifPropertyTagId = DefaultExifTagId;
					_exifPropertyTagType = DefaultExifTagType;
				}
			}
		}
		/// <summary>
		/// Reads Annotations from the properties in the image or returns an empty annotations if none applicable
		/// </summary>
		/// <param name="image">image to read the annotations from</param>
		/// <returns>Annotations from the image</returns>
		public static Annotations Read(Image image)
		{

			initExifTag();
			int i =0;
			int usedHeaderSpace = 0;

			PropertyItem pink = null; 
			// The first item with the tag id holds the notes. Every other item, including later
			// items with the same id, counts toward the used header space.
			for (i = 0; i < image.PropertyItems.Length;i++)
			{
				PropertyItem pi = (PropertyItem) image.PropertyItems.GetValue(i);
			
				//multiple properties in a single tag are simply elements in the array that need to be aggregated
				if (pi.Id == _exifPropertyTagId && pink == null)		
				{
					pink = pi;
				}
				// adjust header size
				else
				{
					usedHeaderSpace += pi.Len;
				}
			}
		
			// if no pink data found return empty string;
			if (pink != null)	
			{				
				// A failure to decompress or parse gives an empty Annotations, the same as having
				// no tag, with _headerDataSize left at 0.
				try
				{
					UTF8Encoding enc = new UTF8Encoding(); 
					string result = enc.GetString(Shrink.DeShrink(pink.Value, "pink"));
					Annotations anns =  parseFrom(result);
					anns._headerDataSize = usedHeaderSpace;
					return anns; 
				}
				catch(Exception)
				{              
                    // no action, all we want is not thowing the error                        
				}
			}
			return new Annotations();
		}
		/// <summary>
		/// Takes an XML string (or another format in the future) and returns the Annotations object contained in it. 
		/// </summary>
		/// <param name="data">string representation of the annotations object</param>
		/// <returns>actual Annotations object</returns>
		private static Annotations parseFrom(string data)
		{
			XmlSerializer s = new XmlSerializer(typeof(Annotations));
			StringReader sr = new StringReader(data);
			Annotations anns = (Annotations)s.Deserialize(sr);
			anns._neverAnnotatedBefore = false;

			sr.Close(); 

			// build a list of the unsealed Annotations in thie collection.
			foreach(Envelope envelope in anns._envelopes)
			{
				// Only unsealed envelopes are shown. Sealed ones are still kept in _envelopes.
				if (!envelope.IsSealed && !envelope.IsSealed)
				{
					anns._displayedAnnotations.Add(envelope.Annotation);
				}
			}
			return anns;
		}
		/// <summary>
		/// Checks if the current settings fit in the JPG Header or if the settings exceed the maximum allowed.
		/// </summary>
		/// <returns>positive number if there's room left, negative number if there's not enough space</returns>
		public int checkCapacity()
		{
			// This is an estimate made before compressing. Ink bytes are scaled by 1.37 for their
			// text encoding, text counts one per character, and each envelope adds 1500 for other
			// XML, with the total then scaled by 0.70 for compression. For example, one note with
			// 1000 ink bytes and 100 characters gives 2970, then 2079, leaving 65536 - 3072 - 2048
			// - 2079 = 58337 when _headerDataSize is 0.
			int size = 0;
			for (int i = 0; i < _envelopes.Count; i++)
			{
				Envelope envelope = (Envelope)_envelopes[i];
				size += envelope.Annotation.InnerInkData != null ? (int)((envelope.Annotation.InnerInkData.Length) * 1.37) : 0;
				size += envelope.Annotation.OuterInkData != null ? (int)((envelope.Annotation.OuterInkData.Length) * 1.37) : 0;
				size += envelope.Annotation.TitleInkData != null ? (int)((envelope.Annotation.TitleInkData.Length) * 1.37) : 0;
				size += envelope.Annotation.InnerText != null ? envelope.Annotation.InnerText.Length : 0;
				size += envelope.Annotation.OuterText != null ? envelope.Annotation.OuterText.Length : 0;
				size += envelope.Annotation.TitleText != null ? envelope.Annotation.TitleText.Length : 0;
				size += 1500; // estimate of padding for other tags in xml 


			}
			return HeaderMaxCapacity - _headerDataSize - HeaderAdminSpace - HeaderSpareSpace - (int)((size) * 0.70) ;
		}
		/// <summary>
		/// Checks if the tag that pink uses to store Annotations is used by other applications.
		/// </summary>
		/// <param name="image">the image to verify</param>
		/// <returns>true if it's being used by other applications, false otherwise</returns>
		public static bool checkTagUsageBy3rdParty(Image image)
		{
			initExifTag();

			byte[] foreignContent = null;
			return nonPinkTagContent(image,_exifPropertyTagId,ref foreignContent);
		}
		/// <summary>
		/// retrieves the data contained in a Exif tag that's not a valid pink Annot.xml file
		/// </summary>
		/// <param name="image">image to retrieve from</param>
		/// <param name="exifPropertyTagId">id of the tag to retrieve</param>
		/// <param name="data">output parameter with the contents of the tag</param>
		/// <returns>true if tag found and data grabbed</returns>
		public static bool nonPinkTagContent(Image image, int exifPropertyTagId, ref byte[] data)
		{

			// It returns true with the raw bytes only when the tag holds something that does not
			// decompress, or decompresses but does not parse as notes. An absent tag, an empty
			// tag, or notes from this library give false.
			PropertyItem pink = null; 
			for (int j = 0; j < image.PropertyItems.Length;j++)
			{
				PropertyItem pi = (PropertyItem) image.PropertyItems.GetValue(j);
			
				if (pi.Id == exifPropertyTagId)		
				{
					pink = pi;
					break;
				}
			
			}

			if (pink == null || pink.Len == 0)
			{
				return false;
			}

			string result=null;
			try
			{
				UTF8Encoding enc = new UTF8Encoding(); 
			
				result = enc.GetString(Shrink.DeShrink(pink.Value, "pink"));
			}
			catch(Exception)
			{
				// it's not a compressed format at all
				data =pink.Value;
				return true;
				
			}
		
			if (result !=null)
			{
				try
				{
					parseFrom(result);
					//we found an annotation file, thus pink is being used.
					return false;
				}
				catch(Exception)
				{
					//Ops, no file found to be deserialized.. seems that 3rd party app is using our tag =(
					data =pink.Value;
					return true;
				}			
			}
			else
			{
				data =pink.Value;
				return false;
			}
		}

		/// <summary>
		/// This reads back foreign tag content saved in NameValuePairs. It returns true once a name
		/// is found, and TAG_VALUE must hold a byte array.
		/// </summary>
		public bool getExifTagAddon(ref string tagName, ref string tagValue)
		{
			tagName = "";
			tagValue = "";

			// NO NULL Value types
			foreach(NameValuePair pair in NameValuePairs.Pairs)
			{
				if (tagName.Length >0 && tagValue.Length >0 ) break;

				if (pair.Group == ORIGINAL_EXIF_PROPERTY && pair.Name == TAG_NAME)
				{
					tagName = pair.Value.ToString();  // always a string
				}
				else if (pair.Group == ORIGINAL_EXIF_PROPERTY && pair.Name == TAG_VALUE)
				{
					UTF8Encoding enc = new UTF8Encoding(); 
					tagValue = enc.GetString((byte[])pair.Value);
				}

			}

			return tagName.Length > 0; 
		}

		/// <summary>
		/// An existing TAG_VALUE is overwritten even with empty content. New pairs are added only
		/// for non-empty content, and they are named after DefaultExifTagId.
		/// </summary>
		public void addExifTagAddon(string content)
		{
			bool foundTagValue = false;
			foreach(NameValuePair pair in NameValuePairs.Pairs)
			{
				if (pair.Group == ORIGINAL_EXIF_PROPERTY && pair.Name == TAG_VALUE)
				{
					UTF8Encoding enc = new UTF8Encoding(); 
					pair.Value = enc.GetBytes(content); 
					foundTagValue = true;
					break;
				}
			}
			if (!foundTagValue && content.Length >0)
			{
				string name = PropertyTag.Description(DefaultExifTagId);
				NameValuePairs.Pairs.Add(new NameValuePair(ORIGINAL_EXIF_PROPERTY,TAG_NAME,name));
				UTF8Encoding enc = new UTF8Encoding(); 
				NameValuePairs.Pairs.Add(new NameValuePair(ORIGINAL_EXIF_PROPERTY,TAG_VALUE, enc.GetBytes(content)));
			}
		}

		/// <summary>
		/// Saves the current values of this Annotations onto the Exif tag of the image 
		/// </summary>
		/// <param name="image">image for annotations to be saved in</param>
		public void Write(Image image)
		{
			initExifTag();

			UTF8Encoding enc = new UTF8Encoding(); 
			byte[] bits = null;
			// Foreign content in the tag is moved into NameValuePairs so it survives inside the
			// XML, prepended to any value kept earlier, with NUL characters turned into newlines.
			// After the first Write the tag holds compressed notes, so this block is skipped on
			// later Writes.
			if (nonPinkTagContent(image,_exifPropertyTagId, ref bits)  && bits != null)
			{
				bool foundName = false;
				bool foundValue = false;
				foreach(NameValuePair pair in NameValuePairs.Pairs)
				{
					if (foundName && foundValue) break;



					if (pair.Group == ORIGINAL_EXIF_PROPERTY && pair.Name == TAG_NAME)
					{
						foundName = true;
					}
					else if (pair.Group == ORIGINAL_EXIF_PROPERTY && pair.Name == TAG_VALUE)
					{
						string val =  enc.GetString(bits) + enc.GetString((byte[])pair.Value);
						val = val.Replace("\0", Environment.NewLine); 
						pair.Value = enc.GetBytes(val);
						foundValue = true;
					}
				}
				if (!foundName)
				{
					string name = PropertyTag.Description(_exifPropertyTagId);
					NameValuePairs.Pairs.Add(new NameValuePair(ORIGINAL_EXIF_PROPERTY,TAG_NAME,name.Length > 0? name : _exifPropertyTagId.ToString()));
				}
				if (!foundValue)
				{
					NameValuePairs.Pairs.Add(new NameValuePair(ORIGINAL_EXIF_PROPERTY,TAG_VALUE,bits));
				}
			}
			// The image's first property item is reused as the container, because PropertyItem has
			// no public constructor. An image without property items throws here.
			PropertyItem pink =(PropertyItem) image.PropertyItems.GetValue(0);
        
			//preserve original structure, do not load an empty image, just set the new tag.
			pink.Id = _exifPropertyTagId;
			pink.Type = _exifPropertyTagType;

			string xml = toXml();
         
			//C#  must have the utf8 provider object even though we try to use it in a utf-16 instance
			Byte[] xmlBytes = enc.GetBytes(xml);
            
			// Read and nonPinkTagContent pass the same "pink" argument to DeShrink.
			byte[] content = Shrink.EnShrink(xmlBytes, "pink", 9);

			// if exceded maximum capacity
			if (HeaderMaxCapacity -_headerDataSize - HeaderAdminSpace - HeaderSpareSpace - content.Length < 0)
			{
				throw new Exception ("Notes exceeded the maximum size allowed to store in pictures in this version of the program. " +
					" Please reduce the number of Notes or reduce their internal complexity." +
					" We apologize for the inconvenience. Please check the p'Ink website at www.quadatra.com for updates");

			}
			
			pink.Len = content.Length;
			pink.Value = content;
			
			image.SetPropertyItem(pink);
		}
		/// <summary>
		/// Converts this object to an XML string
		/// </summary>
		/// <returns>XML string with this objects values</returns>
		private string toXml()
		{
			XmlSerializer s = new XmlSerializer(typeof(Annotations));
			StringWriter sw = new StringWriter();
			s.Serialize(sw, this);
			sw.Close();
			return sw.ToString();
		}
	}
}

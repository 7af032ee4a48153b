/*
 * Keeps an open-ended list of group, name and value entries that Annotation, Annotations and
 * Envelope each carry for extra data. Annotations keeps the content of an Exif tag used by other
 * software under the group "OriginalExifProperty", with the name "TagName" holding a string and
 * "TagValue" holding a byte array.
 */
using System;
using System.Collections;
using System.Drawing; 
using System.Xml.Serialization;

namespace pink.data
{
	/// <summary>
	/// Convenience class for getting the values of properties easily
	/// This is implemented mostly to allow us to modify and extend
	/// easily the initial propertiesin important classes.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(NameValuePair))]
    [XmlInclude(typeof(System.Drawing.Color))]
    [XmlInclude(typeof(System.Drawing.Rectangle))]
	public class NameValuePairs
	{
		private ArrayList _pairs = new ArrayList();

      

		public NameValuePairs()
		{
		}

		/// <summary>
		/// Each entry is written as a "P" element. Callers add only NameValuePair objects, because
		/// Annotations casts every entry to NameValuePair in its foreach loops.
		/// </summary>
		[XmlElement("P")]
		public ArrayList Pairs
		{
			get
			{
				return _pairs; 
			}
			set
			{
				_pairs = value;
			}
		}
	}
    [Serializable]
    public class NameValuePair
    {
        private string _group = null;
        private string _name = null;
        private object _value = null;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild pairs while reading.
        /// </summary>
        public NameValuePair()
        {
        }

        public NameValuePair(string Group, string Name, object Value)
        {
            this.Group = Group;
            this.Name = Name;
            this.Value = Value;
        }


        [XmlElement("G")]
        public string Group
        {
            get
            {
                return _group; 
            }
            set
            {

                // Setting null stores an empty string instead. A pair made with the parameterless
                // constructor still holds null until Group is assigned.
                if(value == null)
                {
                    _group = "";
                }
                else
                {
                    _group = value;
                }
            }
        }

        [XmlElement("N")]
        public string Name
        {
            get
            {
                return _name; 
            }
            set
            {
                if(value == null)
                {
                    _name = "";
                }
                else
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// The type is untyped, and readers must cast it to match what was stored. For example,
        /// Annotations reads "TagValue" back as a byte array.
        /// </summary>
        [XmlElement("V")]
        public object Value
        {
            get
            {
                return _value; 
            }
            set
            {
                _value = value;
            }
        }
    }
}

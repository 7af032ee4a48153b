/*
 * Wraps one Annotation for storage in an Annotations collection, together with sealed and
 * encrypted flags, a slot for encrypted bytes and its own name-value container. Every member maps
 * to a short XML element name, so the whole envelope round-trips through the collection's
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace pink.data
{
	[Serializable]
	[XmlInclude(typeof(Annotation))]
    [XmlInclude(typeof(NameValuePairs))]
	public class Envelope
	{
		private NameValuePairs _nameValuePairs;
        private string _version = "1.0";

        public Envelope()
		{
			_nameValuePairs = new NameValuePairs();
		}

		private bool _isEncrypted=false;
		private bool _isSealed=false;
		private byte[] _encryptedData = null; 
		private Annotation _annotation = null; 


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

        [XmlElement("E")]
		public bool IsEncrypted
		{
			get
			{
				return _isEncrypted;
			}
			set
			{
				_isEncrypted=value;
			}
		}

        /// <summary>
        /// When a collection is read back from XML, an envelope's Annotation is put in the display
        /// list only if this is false; a sealed envelope stays in Envelopes but is hidden from
        /// Count and the indexer.
        /// </summary>
        [XmlElement("S")]
		public bool IsSealed
		{
			get
			{
				return _isSealed;
			}
			set
			{
				_isSealed=value;
			}
		}

        [XmlElement("D")]
		public byte[] EncryptedData
		{
			get
			{
				return _encryptedData;
			}
			set
			{
				_encryptedData=value;
			}
		}

        /// <summary>
        /// Annotations.Add sets this, and Annotations.Delete finds the envelope to remove by
        /// comparing this value with Equals.
        /// </summary>
        [XmlElement("A")]
		public Annotation Annotation
		{	
			get
			{
				return _annotation; 
			}
			set
			{
				_annotation=value;
			}
		}


		public void Seal(string key)
		{
		}


		public void Unseal(string key)
		{
		}

		private byte[] Encrypt(string key, Annotation annotation)
		{
			return null;
		}

		private Annotation Decrypt(string key, byte[] encryptedData)
		{
			return null;
		}
	}
}

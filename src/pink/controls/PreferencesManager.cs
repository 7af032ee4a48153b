/*
 * Keeps application preferences as a flat list of group/name/value entries in one shared instance,
 * loaded from and saved to an XML file. The file path comes from the "Preferences" app setting, or
 * else from a default under %APPDATA%, with environment variables expanded in either case.
 * Lookups, updates and counts all scan the list in order and match on exact group and name
 * strings. Most failures are caught: lookups return null, false or -1, and load or save errors are
 * shown in a message box rather than thrown. A separate static method reads a license pack file
 * and reports a serial number or trial tag.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using pink.data;

using Xheo.Licensing;

namespace pink.controls
{
	public class PreferencesManager
	{
		/// <summary>
		/// Replaced as a whole only by a successful Load; every accessor below walks its Pairs list
		/// from the start.
		/// </summary>
		private PrefNameValuePairs _values = new PrefNameValuePairs();
        /// <summary>
        /// Created once during type initialisation; the constructor is private, so Instance is the
        /// only way to reach the store.
        /// </summary>
        private static readonly PreferencesManager _instance = new PreferencesManager();

        private PreferencesManager(){}

        public static PreferencesManager Instance
        {
            get
            {
                return _instance;
            }
        }

        public String[] Groups
        {
            get
            {
                // The Hashtable acts as a set keyed by group name, so each group is listed once
                // however many entries share it; the result follows the Hashtable's key order, not
                // the order of the list.
                Hashtable groups = new Hashtable();

                foreach( NameValuePair pref in _values.Pairs )
                {
                    groups[pref.Group] = pref.Group;
                }

                String[] result = new String[groups.Count];

                groups.Keys.CopyTo( result, 0 );

                return result;
            }
        }

        public String PreferencesUrl
		{
			get
			{
                String url = null;

                try
                {
                    AppSettingsReader reader = new AppSettingsReader();
                    // AppSettingsReader.GetValue throws when the key is absent, and the empty
                    // catch turns that into the fallback below.
                    url = (String)reader.GetValue( "Preferences", typeof(String) );
                }
                catch
                {
                }

                if( url == null )
                {
                    url = @"%APPDATA%\MindAndMachines\PInk\Preferences.xml";
                }

                // Expansion applies to a configured path as well, so the setting may also contain
                // %VAR% tokens.
                return Environment.ExpandEnvironmentVariables( url );
            }
		}

        /// <summary>
        /// Matching uses string ==, which is ordinal and case-sensitive; any exception during the
        /// scan is reported as false.
        /// </summary>
        public Boolean HasValue( String group, String name )
        {
            try
            {
                foreach( NameValuePair pref in _values.Pairs )
                {
                    if( pref.Group == group && pref.Name == name )
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// A null result means either no match or a stored null value; HasValue tells the two
		/// apart.
		/// </summary>
		public object GetValue( String group, String name )
		{
			try 
			{
				foreach( NameValuePair pref in _values.Pairs )
				{
					if( pref.Group == group && pref.Name == name )
					{
						return pref.Value;
					}
				}
				
				return null;			
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The default is returned only when nothing matches; on an exception the result is null,
		/// not the default.
		/// </summary>
		public object GetValue( String group, String name, object defaultValue )
		{
			try 
			{
				foreach( NameValuePair pref in _values.Pairs )
				{
					if( pref.Group == group && pref.Name == name )
					{
						return pref.Value;
					}
				}

                return defaultValue;			
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Only the first matching entry is updated in place; if none matches, a new entry is
		/// appended. The stored value is returned, or null on failure.
		/// </summary>
		public object SetValue( String group, String name, object Value )
		{
			try 
			{
				foreach( NameValuePair pref in _values.Pairs )
				{
					if( pref.Group == group && pref.Name == name )
					{
						return pref.Value = Value;
					}
				}
				
                _values.Pairs.Add( new NameValuePair( group, name, Value ) );

                return Value;			
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns 0 for an unknown group and -1 only if the scan throws.
		/// </summary>
		public int ItemCount( String group )
		{
			try 
			{
				int Count = 0;

				foreach( NameValuePair pref in _values.Pairs )
				{
					if( pref.Group == group )
					{
						Count++;
					}
				}
				
				return Count;			
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// The index is zero-based among entries of that group in list order. For example, with
		/// entries A/x, B/y, A/z, Item("A", 1, ...) yields name z. The ref arguments are left
		/// untouched when it returns false.
		/// </summary>
		public bool Item( String group, int index, ref String name, ref object Value )
		{
			try 
			{
				int Count = 0;

				foreach( NameValuePair pref in _values.Pairs )
				{
					if( pref.Group == group )
					{
						if( Count == index ) 
						{
							name = pref.Name;
							Value = pref.Value;

							return true;
						}

						Count++;
					}
				}

				return false;			
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A missing file leaves the current values unchanged and shows no message.
		/// </summary>
		public void Load()
		{
			String FileName = PreferencesUrl;
			
			if(File.Exists(FileName))
			{
				Load(FileName);
			}
		}

		/// <summary>
		/// If creating the directory fails, the message is shown and Save(FileName) still runs, so
		/// its own failure message follows.
		/// </summary>
		public void Save()
		{
			String FileName = PreferencesUrl;
            String Directory = Path.GetDirectoryName( FileName );

            try
            {
                if( !System.IO.Directory.Exists( Directory ) )
                {
                    System.IO.Directory.CreateDirectory( Directory );
                }
            }
            catch( Exception e )
            {
                MessageBox.Show( "Can not save preferences to directory" + Environment.NewLine + Environment.NewLine +
                    "'" + Directory + "'" + Environment.NewLine + Environment.NewLine + e.Message,
                    "Preferences", MessageBoxButtons.OK, MessageBoxIcon.Error );     
            }

			Save(FileName);
		}

		internal void Load(String fileName)
		{
			try
			{
                // DTDs are prohibited and no resolver is set, so the file cannot pull in external
                // content. On any failure _values keeps its previous contents, because the
                // assignment only happens after deserialisation returns.
                XmlSerializer ser = new XmlSerializer( typeof( PrefNameValuePairs ) );
                using( TextReader reader = new StreamReader(fileName) )
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    XmlReader xmlReader = XmlReader.Create( reader, settings );

                    _values = (PrefNameValuePairs)ser.Deserialize( xmlReader );
                }
			}
			catch(Exception e)
			{
				MessageBox.Show("Can not load Preferences from" + Environment.NewLine + Environment.NewLine + 
								"'" + fileName + "'" + Environment.NewLine + Environment.NewLine + e.Message,
								"Preferences", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// The writer is closed also when serializing fails.
        /// </summary>
        internal void Save( String fileName )
		{
			// StreamWriter creates the file or overwrites an existing one.
			try
			{
                XmlSerializer ser = new XmlSerializer( typeof( PrefNameValuePairs ) );
                using( TextWriter writer = new StreamWriter( fileName ) )
                {
                    ser.Serialize( writer, _values );
                }
			}
			catch(Exception e)
			{
				MessageBox.Show("Can not save Preferences to" + Environment.NewLine + Environment.NewLine + 
					"'" + fileName + "'" + Environment.NewLine + Environment.NewLine + e.Message,
					"Preferences", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The first activated license's serial number wins and ends the loop. Otherwise the tag of
		/// the last trial license seen is kept, and "not available" is returned if there is
		/// neither. Any failure is rethrown wrapped, unlike the preference methods.
		/// </summary>
		public static String GetLicense( String licenseFile )
		{
			String license = "not available";

			try
			{
				ExtendedLicensePack pack = new ExtendedLicensePack( licenseFile );
				if( pack != null )
				{
					foreach( ExtendedLicense lic in pack )
					{
						if( lic.IsActivated )
						{
							license = lic.SerialNumber;
							break;
						}
						else
						{
							if( lic.IsTrial )
							{
								license = lic.Tag;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				throw new Exception( "Could not retrieve License!", e );
			}

			return license;
		}
	}

    /// <summary>
    /// XmlInclude registers the Eraser and InkPen types so values of those types can be written and
    /// read back as entries. XmlSerializer needs the public parameterless constructor.
    /// </summary>
    [Serializable]
    [XmlInclude( typeof( pink.ink.Eraser ) )]
    [XmlInclude( typeof( pink.ink.InkPen ) )]
    public class PrefNameValuePairs : NameValuePairs
    {
        public PrefNameValuePairs()
        {
        }
    }
}

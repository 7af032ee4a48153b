/*
 * Exposes the annotation text stored in JPEG images through the IFilter and persistent-file COM
 * interfaces, so that an indexing host can read it as content. The host passes a path to Load,
 * then calls Init, which decides from the requested attributes or flags whether content will be
 * submitted and, if so, decodes the image and reads its annotations. GetChunk then returns one
 * chunk per annotation and builds that chunk's text into the shared _content string. GetText
 * copies that string out in buffer-sized pieces, tracking its position in _contentCharsSubmitted.
 * The static Register and Unregister methods point the listed extensions at a persistent handler
 * that maps to this class, backing up and restoring earlier registry values.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

using pink.data;


namespace pink.ifilter
{
	// The requred GUID attribute
  [GuidAttribute("A67DF1BC-37D1-49f7-B63D-E31BA5783F11")]
  // Make this class COM invisible except for the IFilter interface
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  public class PInkFilter : IFilter,UCOMIPersistFile, IDisposable
  {

    // Constats
    internal const string PINK_FILTER_ASSEMBLY_NAME = "PInk.IFilter.dll";
    /// <summary>
    /// Written as the default value of each extension's PersistentHandler subkey; Register maps
    /// this handler to this class's CLSID.
    /// </summary>
    internal const string PERSISTENT_HANDLER_GUID = "{C85E50F5-CC71-45a9-A3C5-87564D3B62F8}";
    /// <summary>
    /// Subkey of the handler's PersistentAddinsRegistered key; Register sets its default value to
    /// this class's CLSID.
    /// </summary>
    internal const string PERSISTENT_ADDINS_REGISTERED_GUID = "{89BCB740-6119-101A-BCB7-00DD010655AF}";
    
    // Column indexes into the EXTENSIONS table
    internal const int IDX_EXTENSION = 0;
    /// <summary>
    /// Register backs up an existing content type only when it differs from this column, compared
    /// case-insensitively.
    /// </summary>
    internal const int IDX_CONTENTTYPE = 1;
    internal const int IDX_PINKEXCLUSIVE = 2; // If pinkExclusive is set to 1, the extension's key is removed completely on unregistration


    /// <summary>
    /// Each row is read through the IDX_ constants. With the single row shown, only .jpg is
    /// registered, and its key survives unregistration because the exclusive flag is "0".
    /// </summary>
    internal static string[][] EXTENSIONS = {
        new string[] {".jpg", @"image/jpeg", "0"},
	  };
    /// <summary>
    /// Together with property id 19, this is what Init matches in the requested attributes and what
    /// GetChunk stamps on every chunk.
    /// </summary>
    internal static Guid PSGUID_STORAGE = new Guid("B725F130-47EF-101A-A5F1-02608C9EEBAC");

    // Vars
    private string _content;
    /// <summary>
    /// Set by Load with any \\?\ prefix removed. It stays empty until then, which makes GetCurFile
    /// report "*.jpg".
    /// </summary>
    private string _fileName = "";
    /// <summary>
    /// Decoded copy owned by this instance. It is disposed on the next Load, on an Init that
    /// submits no content, and in Dispose(true).
    /// </summary>
    private System.Drawing.Image _image = null;
    /// <summary>
    /// Filled by Init; GetChunk maps chunk id n to element n-1.
    /// </summary>
    private Annotations _annotations = null;

    /// <summary>
    /// Offset into _content of the next character GetText sends; each GetChunk resets it to 0.
    /// </summary>
    private int _contentCharsSubmitted = 0;
    /// <summary>
    /// Decided by Init. When false, GetChunk and GetText report that there is no data.
    /// </summary>
    private bool _submitContent = false;
    /// <summary>
    /// One-based id of the next chunk; Init resets it to 1.
    /// </summary>
    private int _chunkId = 1;

    #region Implementation of IDisposable
    /// <summary>
    /// Makes a second Dispose call return at once.
    /// </summary>
    bool _disposed = false;
    #endregion

    
    /// <summary>
    /// Field initialisers run first, so logging starts enabled with a temp-folder path. If the
    /// CLSID key is missing, OpenSubKey returns null and GetValue throws; the catch then keeps
    /// those defaults.
    /// </summary>
    public PInkFilter()
    {
        // The creating thread's hash code goes into the file name, so instances created on
        // different threads can write separate logs.
        _logFname = Path.GetTempPath() + Path.DirectorySeparatorChar + "PInk.IFilter_" + System.Threading.Thread.CurrentThread.GetHashCode().ToString() + ".log";

        try
        {
            string strGuid = typeof(PInkFilter).GUID.ToString("B");

            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + strGuid);
            // A missing value or the string "0" disables logging; any other string, for example
            // "1", enables it.
            string sLogging = (string)key.GetValue("Logging", "0");
            _loggingEnabled = (sLogging == "0") ? false : true;
            string sLoggingPath = (string)key.GetValue("LoggingPath", @"c:\temp");
            // Without a LoggingPath value, the folder defaults to c:\temp.
            _logFname = sLoggingPath + Path.DirectorySeparatorChar + "PInk.IFilter_" + System.Threading.Thread.CurrentThread.GetHashCode().ToString() + ".log";
        }
        catch (Exception ex)
        {
            // A registry failure is only printed; construction itself never fails here.
            System.Console.WriteLine("{0}", ex.Message);
        }
        Log("==============================================================================================================");
        Log("New PInkFilter instance created!");
        Log("==============================================================================================================");

    }

    // Finalizer
    ~PInkFilter()
    {
        // Passing false keeps the managed Image untouched, since during finalisation it may
        // already have been finalised.
        Dispose(false);//invoke Dispose(false) and let managed code decide what to do
    }

    #region IDisposable Members
    public void Dispose()
    {
        Dispose(true);//when user call Dispose,explictly invoke Dispose(true) and release unmanaged and managed resources
        // Resources are already released, so the finaliser no longer needs to run.
        GC.SuppressFinalize(this);
    }

    //Dispose pattern
    //Dispose method might be called multiple times,so I add bool variable to indicate whether it has been freed
    //note that virtual- nonsealed classes need a virtual Dispose method.
    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }
        _disposed = true;
        // Only the explicit Dispose path releases the image.
        if (disposing && _image != null)
            _image.Dispose();
    }
    #endregion

    // Variables
    #region Variables

    bool _loggingEnabled = true;
    string _logFname = null;
    #endregion

    /// <summary>
    /// Opens, appends one timestamped line to and closes the log file on every call, and echoes the
    /// line to the console. Write errors are swallowed, so logging never breaks filtering.
    /// </summary>
    internal void Log(string message)
    {
        if (!_loggingEnabled) return;

        try
        {
            using (StreamWriter w = File.AppendText(_logFname))
            {
                string log = string.Format("{0} {1}", System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss:fff: "), message);
                w.WriteLine(log);
                System.Console.WriteLine(log);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("error writing log to '{0}', {1}", _logFname, ex.Message); 
        }
    }

    /// <summary>
    /// The enabled check comes before string.Format, so a disabled log costs no formatting.
    /// </summary>
    internal void Log(string format, params object[] args)
    {
        if (!_loggingEnabled) return;
        Log(string.Format(format, args));
    }

    public void GetClassID(out Guid pClassID)
    {
      pClassID = typeof(PInkFilter).GUID;
      Log("GetClassID(), returns '{0}'", pClassID);
    }

    public void GetCurFile(out string ppszFileName)
    {
        // Before any Load, a wildcard pattern is returned in place of a path.
        ppszFileName = _fileName.Length > 0 ? _fileName : "*.jpg";
      Log("GetCurFile(), returns '{0}'", ppszFileName);
    }

    public int IsDirty()
    {
      Log("IsDirty(), returns 'S_FALSE'");
      // Nothing is ever modified, so the object is never reported as dirty.
      return (int)IFilterReturnCodes.S_FALSE;
    }

    /// <summary>
    /// Only records the path; decoding waits for Init. On failure the state is reset and a plain
    /// Exception carrying the message is thrown.
    /// </summary>
    public void Load(string pszFileName, int dwMode)
    {
      try
      {
        _fileName = pszFileName;
        Log(@"-------------------------------------------------------------------------------------------------------------");
        Log(@"Load('" + _fileName + @"'), load is delayed, until IFilter.Init() is called with read content parameters");

        // remove rogue unc prefix by window directory indexer
        string uncPrefix = @"\\?\";
        // For example, \\?\D:\pics\a.jpg becomes D:\pics\a.jpg, which is the form Image.FromFile
        // receives later.
        if (_fileName.StartsWith(uncPrefix))
        {
          _fileName = _fileName.Remove(0, uncPrefix.Length);
          Log(@"remove bad unc prefix, FileName='" + _fileName + @"'");
        }
        // Releases the image from a previous file when the instance is reused for another one.
        if (_image != null) _image.Dispose();
        _image = null;
      }
      catch (Exception ex)
      {
        _fileName = "";
        _image = null;

        string msg = "error opening image: " + pszFileName + "; " + ex.Message;
        Log(msg);
        throw new Exception(msg);

      }
    }

    /// <summary>
    /// The file is only read, so nothing is saved.
    /// </summary>
    public void Save(string pszFileName, bool fRemember)
    {
      Log("Save(), file is opened readonly, thus Save method dows nothing");
    }

    /// <summary>
    /// Same no-op as Save.
    /// </summary>
    public void SaveCompleted(string pszFileName)
    {
      Log("SaveCompleted(), file is opened readonly, thus SaveComplete method dows nothing");
    }

    /// <summary>
    /// Chooses _submitContent either from the attribute array or, when that array is empty, from
    /// the flags. It loads the image and annotations only when content is wanted, and always
    /// reports OLE property support.
    /// </summary>
    public IFilterReturnCodes
    Init(IFILTER_INIT grfFlags, int cAttributes, IntPtr aAttributes, ref IFILTER_FLAGS pdwFlags)
    {
      Log(@"-------------------------------------------------------------------------------------------------------------");
      Log("Init()");

      _submitContent = false;

      Log("{0} init attribute(s) passed", cAttributes);

      // With attributes present, content is submitted only when one of them matches PSGUID_STORAGE
      // by property id 19. The loop stops at the first match.
      if (0 < cAttributes)
      {
        if (IntPtr.Zero == aAttributes)
        {
          Log("calling error: count of attributes > 0, but attributes are empty or null, break with E_INVALIDARG");
          return IFilterReturnCodes.E_INVALIDARG;
        }

        FULLPROPSPEC[] fullpropspecArray = new FULLPROPSPEC[cAttributes];
        IntPtr aPtr = aAttributes;
        for (int i = 0; i < cAttributes; i++)
        {
          fullpropspecArray[i] = new FULLPROPSPEC();
          // Copies the next structure out of unmanaged memory; the object created on the line
          // above is simply replaced.
          fullpropspecArray[i] = (FULLPROPSPEC)Marshal.PtrToStructure(aPtr, typeof(FULLPROPSPEC));

          if (PSGUID_STORAGE == fullpropspecArray[i].guidPropSet &&
              PROPSPECKIND.PRSPEC_PROPID == fullpropspecArray[i].psProperty.ulKind &&
              19 == (int)fullpropspecArray[i].psProperty.data)
          {
            Log("PID_STG_CONTENTS attribute passed, Filter will submit content");
            _submitContent = true;
            break;
          }

          // Steps by the marshalled struct size, so element i is read at aAttributes plus i times
          // that size.
          aPtr = new IntPtr(aPtr.ToInt64() + Marshal.SizeOf(fullpropspecArray[i]));
        }
      }
      else
        // SQL server sends IFILTER_INIT_FULL_PROPERTY_SCAN flag, which is not supported, just return attributes and never load content
        // Lucene.NET sends IFILTER_INIT_APPLY_INDEX_ATTRIBUTES when Store.YES Field.Index.[xxxx] used.
      {
        Log("inspect Init Flags");
        // Zero flags or the APPLY_INDEX_ATTRIBUTES bit enable content. Any other flags alone leave
        // _submitContent false, so only OLE properties are reported.
        if ((grfFlags == IFILTER_INIT.NONE) ||
            ((IFILTER_INIT.IFILTER_INIT_APPLY_INDEX_ATTRIBUTES & grfFlags) > 0))
        {
          Log("IFILTER_INIT_APPLY_INDEX_ATTRIBUTES flag passed, Filter will submit content");
          _submitContent = true;
        }
      }

      if (!_submitContent)
        Log("no content criteria passed, Filter will not submit content");

      // Resetting _chunkId means a repeated Init restarts chunk numbering at 1.
      pdwFlags = IFILTER_FLAGS.IFILTER_FLAGS_OLE_PROPERTIES;
      _chunkId = 1;
      if (_submitContent)
      {
        // Load annotations
        try
        {
          Log("load image '{0}'", _fileName); 
          // The file is decoded, cloned, and the original is disposed, so the file handle is
          // released before the filter finishes. The clone keeps the property items, which
          // Annotations.Read reads from _image; the loop below sets them again.
          Image origImg = System.Drawing.Image.FromFile(_fileName);
          _image = (Image)origImg.Clone();
          PropertyItem[] props = origImg.PropertyItems;
          foreach(PropertyItem pi in props)
            _image.SetPropertyItem(pi);
          origImg.Dispose();
          origImg = null;

          Log("load annotations for '{0}'", _fileName);
          // A null result is tolerated; the log counts it as 0 and GetChunk then ends at once.
          _annotations = Annotations.Read(_image);
          Log("{0} annotations loaded", _annotations != null ? _annotations.Count : 0);
        }
        catch (Exception ex)
        {
          Log("cannot load image '" + _fileName + "', " + ex.Message);
          // Any decode or annotation error is reported as FILTER_E_ACCESS. When FromFile fails,
          // _image stays null, so a later GetChunk returns end-of-chunks.
          return IFilterReturnCodes.FILTER_E_ACCESS;
        }
      }
      else
      {
        // No content is wanted, so any previously loaded image is released.
        if(_image != null)
          _image.Dispose();
        _image = null;
      }

      return IFilterReturnCodes.S_OK;
    }

    public IFilterReturnCodes GetChunk(ref STAT_CHUNK pStat)
    {
      Log("GetChunk()");

      // End of chunks when content was not requested, the image failed to load, or no annotations
      // were read.
      if ((!_submitContent) || (_image == null) || (_annotations == null))
      {
        Log("no chunk to submit");
        return IFilterReturnCodes.FILTER_E_END_OF_CHUNKS;
      }
      // With 3 annotations, the first three calls return ids 1, 2 and 3, and the fourth call ends
      // here.
      if (_chunkId > _annotations.Count)
      {
        Log("all annotation chunks submitted, return FILTER_E_END_OF_CHUNKS");
        return IFilterReturnCodes.FILTER_E_END_OF_CHUNKS;
      }

      // Post-increment: the chunk takes the current id and the counter moves to the next.
      pStat.idChunk = _chunkId++;
      pStat.breakType = CHUNK_BREAKTYPE.CHUNK_NO_BREAK;
      pStat.flags = CHUNKSTATE.CHUNK_TEXT;
      pStat.attribute.guidPropSet = PSGUID_STORAGE;
      pStat.attribute.psProperty.ulKind = PROPSPECKIND.PRSPEC_PROPID;
      // Same property id that Init matches. The chunk is its own source, with an empty source
      // range.
      pStat.attribute.psProperty.data = (IntPtr)19;
      pStat.idChunkSource = pStat.idChunk;
      pStat.cwcStartSource = 0;
      pStat.cwcLenSource = 0;

      Log("submit annotation {0} of {1}", pStat.idChunk, _annotations.Count);

      Annotation annotation = _annotations[pStat.idChunk - 1];

      // Four annotation fields joined by single spaces form the chunk text.
      _content = annotation.Author + " " + annotation.TitleText + " " + annotation.OuterText + " " + annotation.InnerText;
      // For each pair in the ORIGINAL_EXIF_PROPERTY group named TAG_VALUE, the first chunk also
      // appends its bytes, decoded as UTF-8.
      if (pStat.idChunk == 1) // Add TAG_VALUE at first instance
      {
        foreach(NameValuePair nvp in _annotations.NameValuePairs.Pairs)
          if(nvp.Group == Annotations.ORIGINAL_EXIF_PROPERTY && nvp.Name == Annotations.TAG_VALUE)
          {
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            _content += " " + enc.GetString((byte[])nvp.Value);
          }
      }
      
      // GetText restarts at the start of the new chunk text.
      _contentCharsSubmitted = 0;

      Log("text length to submit = {0}", _content.Length);

      return IFilterReturnCodes.S_OK;
    }

    /// <summary>
    /// Copies the current chunk text into the caller's buffer piece by piece, keeping its position
    /// in _contentCharsSubmitted.
    /// </summary>
    public IFilterReturnCodes GetText(ref int pcwcBuffer, StringBuilder awcBuffer)
    {
      Log("GetText()");

      if ((!_submitContent) || _contentCharsSubmitted >= _content.Length)
      {
        Log("all text submitted, return FILTER_E_NO_MORE_TEXT");
        return IFilterReturnCodes.FILTER_E_NO_MORE_TEXT;
      }

      try
      {
        // One slot less than the smaller of the buffer's capacity and the caller's count. With
        // pcwcBuffer 100 and 250 characters of text, three calls send 99, 99 and 52 characters.
        int maxBuffer = System.Math.Min(awcBuffer.MaxCapacity, pcwcBuffer) - 1;

        if (_content.Length - _contentCharsSubmitted >= maxBuffer)
        {
          // The piece is inserted at the start of the buffer.
          awcBuffer.Insert(0, _content.Substring(_contentCharsSubmitted, maxBuffer));

          // On return, pcwcBuffer holds the number of characters actually written.
          pcwcBuffer = maxBuffer;
          _contentCharsSubmitted = _contentCharsSubmitted + maxBuffer;
        }
        else
        {
          string sLeftContent = _content.Substring(_contentCharsSubmitted);
          awcBuffer.Insert(0, sLeftContent);

          pcwcBuffer = sLeftContent.Length;
          _contentCharsSubmitted = _contentCharsSubmitted + sLeftContent.Length;
        }

        Log("submit {0} characters, text = '{1}'", pcwcBuffer, awcBuffer);
        Log("characters left to submit = {0}", _content.Length - _contentCharsSubmitted);
      }
      catch (Exception ex)
      {
        // Exceptions are only logged; the return code is still decided below from the counter.
        Log("GetText() caused an exception: " + ex.Message);
      }

      // FILTER_S_LAST_TEXT marks the piece that finishes the chunk text; S_OK means more text
      // remains.
      if (_contentCharsSubmitted >= _content.Length)
        return IFilterReturnCodes.FILTER_S_LAST_TEXT;

      return IFilterReturnCodes.S_OK;
    }

    public IFilterReturnCodes
    GetValue(ref IntPtr ppPropValue)
    {
      Log("GetValue(), filter does not retrieve any properties");
      // No property values are ever produced.
      return IFilterReturnCodes.FILTER_E_NO_VALUES;
    }

    public IFilterReturnCodes
    BindRegion(ref FILTERREGION origPos, ref Guid riid, ref IUnknown ppunk)
    {
      Log("BindRegion(), this is currently reserved for future use");
      // Region binding is not supported.
      return IFilterReturnCodes.E_NOTIMPL;
    }

    /// <summary>
    /// Runs at COM registration. It writes the CLSID key, the extension mappings, the persistent
    /// handler and the content index DLL list. Errors are printed and rethrown, so registration
    /// fails.
    /// </summary>
    [ComRegisterFunction]
    public static void Register(Type type)
    {
      try
      {
        string strGuid = type.GUID.ToString("B");

        // Create the CLSID entry
        RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + strGuid);
        key.SetValue(null, "PInk IFilter");
        key.SetValue("LoggingInfo", "Add Values 'Logging=1' and 'LoggingPath=c:\\temp' to control logging behavior");

        // The Restore subkey under this CLSID holds per-extension originals for Unregister to read
        // back.
        RegistryKey restoreRoot = key.CreateSubKey("Restore");
        for (int i = 0; i < EXTENSIONS.Length; i++)
        {
          string extension = EXTENSIONS[i][IDX_EXTENSION];
          string contentType = EXTENSIONS[i][IDX_CONTENTTYPE];

          RegistryKey RkExtension = Registry.ClassesRoot.OpenSubKey(extension, true);
          if (RkExtension != null)
          {
            // Back up the original Content Type & PersistentHandler.
            object ctOrig = RkExtension.GetValue("Content Type");
            object phOrig = null;
            RegistryKey RkPersistentHandler = RkExtension.OpenSubKey("PersistentHandler");
            if (RkPersistentHandler != null)
            {
              phOrig = RkPersistentHandler.GetValue(null);
            }

            RegistryKey rk = restoreRoot.CreateSubKey(extension);
            if (rk != null)
            {
              // Only a differing value is saved, so registering again never stores this filter's
              // own content type as the original.
              if (ctOrig != null && ctOrig.ToString().ToLower() != contentType.ToLower())
              {
                rk.SetValue("Content Type", ctOrig != null ? ctOrig.ToString() : "");
              }
              // For the same reason, a handler equal to PERSISTENT_HANDLER_GUID is not backed up.
              if (phOrig != null && phOrig.ToString().ToLower() != PERSISTENT_HANDLER_GUID.ToLower())
              {
                rk.SetValue("PersistentHandler", phOrig != null ? phOrig.ToString() : "");
              }
            }

            // Overwrite the Content Type & PersistentHandler.
            RkPersistentHandler = RkExtension.CreateSubKey("PersistentHandler");
            RkPersistentHandler.SetValue(null, PERSISTENT_HANDLER_GUID);
            RkExtension.SetValue("Content Type", EXTENSIONS[i][IDX_CONTENTTYPE]);
          }
          else
          {
            // Extension does not exist, creating a new one and set the persistent handler and content type.
            RkExtension = Registry.ClassesRoot.CreateSubKey(extension);
            if (RkExtension != null)
            {
              RegistryKey RkPersistentHandler = RkExtension.CreateSubKey("PersistentHandler");
              RkPersistentHandler.SetValue(null, PERSISTENT_HANDLER_GUID);
              RkExtension.SetValue("Content Type", EXTENSIONS[i][IDX_CONTENTTYPE]);
            }
          }
        }

        // This part makes the necessary registry entries for the persistant handler.
        RegistryKey RkPerHandler = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + PERSISTENT_HANDLER_GUID);
        // Creates the handler CLSID key that the extensions now point to.
        RkPerHandler.SetValue(null, "PInk Annotated Images Persistent Handler");

        // Registry entries for HKEY_CLASSES_ROOT\CLSID\{C85E50F5-CC71-45a9-A3C5-87564D3B62F8}\PersistentAddinsRegistered
        RegistryKey RkPersistentAddinsRegistered = RkPerHandler.CreateSubKey("PersistentAddinsRegistered");

        // Registry Entreis for HKEY_CLASSES_ROOT\CLSID\{C85E50F5-CC71-45a9-A3C5-87564D3B62F8}\PersistentAddinsRegistered\{89BCB740-6119-101A-BCB7-00DD010655AF}
        RegistryKey RkPersistentAddinsRegisteredGUID = RkPersistentAddinsRegistered.CreateSubKey(PERSISTENT_ADDINS_REGISTERED_GUID);
        // Maps the handler to this class's CLSID.
        RkPersistentAddinsRegisteredGUID.SetValue(null, strGuid);

        // Regitry entries for the HKEY_LOCAL_MACHINE\system\currentcontrolset\control\contentindex\DllsToRegister.
        RegistryKey RkContentIndex = Registry.LocalMachine.OpenSubKey(@"system\currentcontrolset\control\contentindex", true);
        // A multi-string list. Matching is a case-insensitive substring test, so an entry with a
        // full path also counts as registered.
        string[] DllsToRegister = (string[])RkContentIndex.GetValue("DllsToRegister");

        bool bAlreadyRegistered = false;
        foreach (string dllName in DllsToRegister)
        {
          if (dllName.ToLower().IndexOf(PINK_FILTER_ASSEMBLY_NAME.ToLower()) != -1)
          {
            bAlreadyRegistered = true;
            break;
          }
        }

        if (!bAlreadyRegistered)
        {
          // Empty entries are dropped while the list is copied, and then the assembly name is
          // appended.
          ArrayList newDllsToRegister = new ArrayList();
          for (int i = 0; i < DllsToRegister.Length; i++)
            if (DllsToRegister[i] != null && DllsToRegister[i].Length > 0)
              newDllsToRegister.Add(DllsToRegister[i]);

          newDllsToRegister.Add(PINK_FILTER_ASSEMBLY_NAME);
          RkContentIndex.SetValue("DllsToRegister", (string[])newDllsToRegister.ToArray(typeof(string)));
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Reverses Register: it restores or removes each extension's values, deletes the handler and
    /// own CLSID trees, and removes this assembly from the DLL list.
    /// </summary>
    [ComUnregisterFunction()]
    public static void Unregister(Type type)
    {
      try
      {
        string strGuid = type.GUID.ToString("B");

        // CreateSubKey opens the key or creates it, so the Restore lookup below also works on a
        // fresh key.
        RegistryKey RkCLSID = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + strGuid);
        RegistryKey RkRestore = RkCLSID.CreateSubKey("Restore");
        for (int i = 0; i < EXTENSIONS.Length; i++)
        {
          string extension = EXTENSIONS[i][IDX_EXTENSION];
          bool pinkExclusive = EXTENSIONS[i][IDX_PINKEXCLUSIVE] == "1";

          object ctOrig = null;
          object phOrig = null;

          // A value missing from Restore means no differing original was saved for it.
          RegistryKey rk = RkRestore.OpenSubKey(extension, false);
          if (rk != null)
          {
            ctOrig = rk.GetValue("Content Type");
            phOrig = rk.GetValue("PersistentHandler");
          }

          if (pinkExclusive)
          {
            // An exclusive extension has its whole key removed.
            Registry.ClassesRoot.DeleteSubKeyTree(extension);
          }
          else
          {
            RegistryKey RkExtension = Registry.ClassesRoot.OpenSubKey(extension, true);
            if (RkExtension != null)
            {
              // Puts the saved handler back, or removes the PersistentHandler subkey when there
              // was none.
              if (phOrig != null)
              {
                RegistryKey RkPersistentHandler = RkExtension.OpenSubKey("PersistentHandler", true);
                if (RkPersistentHandler != null)
                {
                  RkPersistentHandler.SetValue(null, phOrig);
                }
              }
              else
              {
                RkExtension.DeleteSubKeyTree("PersistentHandler");
              }

              // Puts the saved content type back, or deletes the value.
              if (ctOrig != null)
              {
                RkExtension.SetValue("Content Type", ctOrig.ToString());
              }
              else
              {
                RkExtension.DeleteValue("Content Type");
              }
            }
          }

        }

        // Deleting the CLSID tree also removes Restore, so this must come after the loop has read
        // the originals.
        Registry.ClassesRoot.CreateSubKey("CLSID").DeleteSubKeyTree(PERSISTENT_HANDLER_GUID);
        Registry.ClassesRoot.CreateSubKey("CLSID").DeleteSubKeyTree(strGuid);

        RegistryKey RkContentIndex = Registry.LocalMachine.OpenSubKey(@"system\currentcontrolset\control\contentindex", true);
        string[] DllsToRegister = (string[])RkContentIndex.GetValue("DllsToRegister");
        bool bAlreadyRegistered = false;
        foreach (string dllName in DllsToRegister)
        {
          if (dllName.ToLower().IndexOf(PINK_FILTER_ASSEMBLY_NAME.ToLower()) != -1)
          {
            bAlreadyRegistered = true;
            break;
          }
        }
        if (bAlreadyRegistered)
        {
          ArrayList newDllsToRegister = new ArrayList();
          for (int i = 0; i < DllsToRegister.Length; i++)
          {
            // Keeps the non-empty entries that do not contain the assembly name.
            if (DllsToRegister[i] != null && DllsToRegister[i].Length > 0
                && DllsToRegister[i].ToLower().IndexOf(PINK_FILTER_ASSEMBLY_NAME.ToLower()) == -1)
            {
              newDllsToRegister.Add(DllsToRegister[i]);
            }
          }
          RkContentIndex.SetValue("DllsToRegister", (string[])newDllsToRegister.ToArray(typeof(string)));
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        throw;
      }
    }
  }
}

/*
 * Declares the COM IFilter interface with the enums and structures it passes. A caller drives it
 * by calling Init once, then calling GetChunk until the result is not S_OK, and calling GetText
 * for each chunk while it returns S_OK.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace pink.ifilter
{
  // The IFilter COM interface and the types it passes, as PInkFilter implements and uses them.
  // Values and layouts are those of the Windows SDK's filter.h, filterr.h and propidl.h.

  [ComImport]
  [Guid("89BCB740-6119-101A-BCB7-00DD010655AF")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IFilter
  {
    /// <summary>
    /// With PreserveSig, each method returns its HRESULT as an IFilterReturnCodes value instead of
    /// throwing on a failure code, so callers compare the results themselves.
    /// </summary>
    [PreserveSig]
    IFilterReturnCodes Init(IFILTER_INIT grfFlags, int cAttributes, IntPtr aAttributes, ref IFILTER_FLAGS pdwFlags);

    [PreserveSig]
    IFilterReturnCodes GetChunk(ref STAT_CHUNK pStat);

    /// <summary>
    /// On the way in, pcwcBuffer is the buffer's size in characters; on the way out, it is the
    /// number of characters written, which the caller uses to cut the buffer.
    /// </summary>
    [PreserveSig]
    IFilterReturnCodes GetText(ref int pcwcBuffer, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder awcBuffer);

    [PreserveSig]
    IFilterReturnCodes GetValue(ref IntPtr ppPropValue);

    [PreserveSig]
    IFilterReturnCodes BindRegion(ref FILTERREGION origPos, ref Guid riid, ref IUnknown ppunk);
  }

  [ComImport]
  [Guid("00000000-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IUnknown
  {
  }

  /// <summary>
  /// The type is uint because failure HRESULTs have the high bit set; 0x80041700, for example, is
  /// larger than int.MaxValue.
  /// </summary>
  public enum IFilterReturnCodes : uint
  {
    S_OK = 0,
    S_FALSE = 1,
    E_INVALIDARG = 0x80070057,
    E_NOTIMPL = 0x80004001,
    FILTER_E_END_OF_CHUNKS = 0x80041700,
    FILTER_E_NO_MORE_TEXT = 0x80041701,
    FILTER_E_ACCESS = 0x80041703,
    FILTER_E_NO_VALUES = 0x80041706,
    /// <summary>
    /// A success code, since its high bit is clear. It comes with the last text of a chunk, so a
    /// loop that continues only on S_OK stops right after keeping that text.
    /// </summary>
    FILTER_S_LAST_TEXT = 0x00041709
  }

  public enum IFILTER_INIT : uint
  {
    NONE = 0,
    IFILTER_INIT_APPLY_INDEX_ATTRIBUTES = 0x10
  }

  public enum IFILTER_FLAGS : uint
  {
    IFILTER_FLAGS_OLE_PROPERTIES = 1
  }

  public enum CHUNK_BREAKTYPE : uint
  {
    CHUNK_NO_BREAK = 0
  }

  public enum CHUNKSTATE : uint
  {
    CHUNK_TEXT = 0x1
  }

  public enum PROPSPECKIND : uint
  {
    PRSPEC_PROPID = 1
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct PROPSPEC
  {
    public PROPSPECKIND ulKind;
    // The union of a property id and a name pointer.
    public IntPtr data;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct FULLPROPSPEC
  {
    public Guid guidPropSet;
    public PROPSPEC psProperty;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct STAT_CHUNK
  {
    /// <summary>
    /// The chunk count is in characters, as are cwcStartSource and cwcLenSource below.
    /// </summary>
    public int idChunk;
    public CHUNK_BREAKTYPE breakType;
    public CHUNKSTATE flags;
    public int locale;
    public FULLPROPSPEC attribute;
    public int idChunkSource;
    public int cwcStartSource;
    public int cwcLenSource;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct FILTERREGION
  {
    public int idChunk;
    public int cwcStart;
    public int cwcExtent;
  }
}

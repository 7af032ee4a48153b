using System;
using System.Text;

using pink.ifilter;


// Does the indexing service's part, which can't run here: loads a picture into the plug-in and
// prints the text of each chunk it hands out.
class Example
{
  static void Main(string[] args)
  {
    PInkFilter pink = new PInkFilter();
    pink.Load(args[0], 0);
    IFilter filter = pink;
    IFILTER_FLAGS flags = 0;
    IFilterReturnCodes result = filter.Init(IFILTER_INIT.IFILTER_INIT_APPLY_INDEX_ATTRIBUTES, 0, IntPtr.Zero, ref flags);
    Console.WriteLine("Init: {0}", result);

    STAT_CHUNK chunk = new STAT_CHUNK();
    while (filter.GetChunk(ref chunk) == IFilterReturnCodes.S_OK)
    {
      string text = "";
      IFilterReturnCodes got;
      do
      {
        int size = 256;
        StringBuilder buffer = new StringBuilder();
        got = filter.GetText(ref size, buffer);
        if (got != IFilterReturnCodes.FILTER_E_NO_MORE_TEXT)
          text += buffer.ToString(0, size);
      } while (got == IFilterReturnCodes.S_OK);
      Console.WriteLine("chunk {0}: {1}", chunk.idChunk, text);
    }
  }
}

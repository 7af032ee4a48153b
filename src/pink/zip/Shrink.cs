/*
 * Packs a byte array into a one-entry zip archive held in memory, under a given entry name, and
 * unpacks such an archive by finding that entry and copying out its bytes. The two static methods
 * share no state, and DeShrink reads what EnShrink writes when given the same tag.
 */
using System;
using System.IO;
using System.Drawing;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace pink.zip
{
	public class Shrink
	{
		public Shrink()
		{
		}
		
		public static byte[] EnShrink(byte[] buffer, string tag, int rate)
		{
			try
			{
				// Invalid input returns null instead of throwing; rate is the compression level, 0
				// through 9.
				if((buffer == null)||(buffer.Length == 0)||(tag == null)||(tag.Length == 0)||(rate < 0)||(rate > 9))return null;
				
				// Compress the data
				MemoryStream Stream = new MemoryStream();
				ZipOutputStream Zipper = new ZipOutputStream(Stream);
				
				// Setup Zip...
				Crc32 Checksum = new Crc32();
				Zipper.SetLevel (rate);
							
				ZipEntry Entry = new ZipEntry(tag);
				Entry.DateTime = System.DateTime.Now;						
				// Size and CRC are computed from the whole buffer before the entry is written.
				Entry.Size = buffer.Length;				
				Checksum.Reset ();
				Checksum.Update (buffer);				
				Entry.Crc  = Checksum.Value;

				// Start Zipping...
				Zipper.PutNextEntry (Entry);
				Zipper.Write (buffer, 0, buffer.Length);
				// Finish completes the archive without closing the memory stream, so ToArray still
				// works.
				Zipper.Finish ();
				
				// Get result
				byte[] result = Stream.ToArray();
				Stream.Close ();

				return result;

			}
			catch(Exception e)
			{
				throw new Exception("Error Schrinking data. " + e.Message);
			}
			
		}
		
		public static byte[] DeShrink(byte[] buffer, string tag)
		{
			try
			{
				// Decompress the data
				MemoryStream Stream = new MemoryStream(buffer);
				ZipInputStream Unzipper = new ZipInputStream(Stream);
				
				ZipEntry Entry;
				int Size = 2048;
				byte[] Data = new byte[2048];			
				MemoryStream MemStream = new MemoryStream();
										
				while ((Entry = Unzipper.GetNextEntry()) != null)
				{
					// Entries with other names are skipped; if none matches, an empty array is
					// returned.
					if (Entry.Name != tag)continue;
					
					while (true)
					{   
						// Read returns 0 at the end of the current entry, which ends the copy
						// loop.
						Size = Unzipper.Read(Data, 0, Data.Length);
						if (Size > 0)MemStream.Write(Data, 0, Size);
						else break;
					}
					// Only the first entry whose name matches tag is read.
					break;
				}
				
				Unzipper.Close ();
				
				// Get result
				byte[] result = MemStream.ToArray();
				MemStream.Close ();
		
				return result;
			}
			catch(Exception e)
			{
				throw new Exception("Error Unschrinking data. " + e.Message);
			}			
		}
		
	}
}

/*
 * Drives PInkFilter through its IFilter interface the way an indexer would. It checks the text
 * chunks produced for a picture with notes, for a picture without notes and for a file that is not
 * a picture. It then checks that registering and unregistering leave the .jpg file type and the
 * content-index DLL list as they were. Index is the shared driver: it loads and inits the filter,
 * collects each chunk's text into the given list, and returns Init's result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Win32;
using pink.data;
using pink.ifilter;
using Xunit;

public class FilterTests
{
	// Does the indexing service's part: Load, Init, then every chunk's text, read in small pieces.
	static IFilterReturnCodes Index(string file, List<string> chunks)
	{
		PInkFilter pink = new PInkFilter();
		// Load runs before Init. A file that cannot be read is reported in Init's return code,
		// which Index hands back to the test.
		pink.Load(file, 0);
		IFilter filter = pink;
		IFILTER_FLAGS flags = 0;
		// Init's result is returned even when it fails. In that case GetChunk gives no chunk, as
		// the access-error test expects.
		IFilterReturnCodes result = filter.Init(IFILTER_INIT.IFILTER_INIT_APPLY_INDEX_ATTRIBUTES, 0, IntPtr.Zero, ref flags);
		STAT_CHUNK chunk = new STAT_CHUNK();
		while (filter.GetChunk(ref chunk) == IFilterReturnCodes.S_OK)
		{
			string text = "";
			IFilterReturnCodes got;
			do
			{
				// A 16-character buffer makes longer texts arrive over several GetText calls. The
				// size is passed by ref, so the number of characters actually written is read from
				// it after the call.
				int size = 16;
				StringBuilder buffer = new StringBuilder();
				got = filter.GetText(ref size, buffer);
				// The call that reports no more text adds nothing. Any other result appends size
				// characters, and the loop continues only while the result is S_OK.
				if (got != IFilterReturnCodes.FILTER_E_NO_MORE_TEXT)
					text += buffer.ToString(0, size);
			} while (got == IFilterReturnCodes.S_OK);
			chunks.Add(text);
		}
		return result;
	}

	[Fact]
	public void APictureWithTwoNotesGivesTheirTextsAndTheForeignCommentOnce()
	{
		using (Image image = Image.FromFile("data/foreign.jpg"))
		{
			Annotations annotations = Annotations.Read(image);
			Annotation note = annotations.Add(new Annotation("Ann"));
			note.TitleText = "Holiday";
			note.OuterText = "the sky";
			note.InnerText = "the beach";
			note = annotations.Add(new Annotation("Bob"));
			note.InnerText = "the sea";
			annotations.Write(image);
			// The notes exist only in the Image in memory, so they are saved into notes.jpg for
			// the filter to open.
			TestPictures.Save(image, "data/foreign.jpg", "notes.jpg");
		}

		List<string> chunks = new List<string>();
		Assert.Equal(IFilterReturnCodes.S_OK, Index("notes.jpg", chunks));
		Assert.Equal(2, chunks.Count);
		// Each note's fields come in the order author, title, outer text, inner text, separated by
		// spaces. The foreign comment is appended to the first chunk only. Bob's empty title and
		// outer text leave three spaces in the second chunk.
		Assert.StartsWith("Ann Holiday the sky the beach ", chunks[0]);
		Assert.EndsWith("written by another program", chunks[0]);
		Assert.Equal("Bob   the sea", chunks[1]);
	}

	[Fact]
	public void APictureWithoutNotesGivesNoChunks()
	{
		List<string> chunks = new List<string>();
		Assert.Equal(IFilterReturnCodes.S_OK, Index("data/exif.jpg", chunks));
		Assert.Empty(chunks);
	}

	[Fact]
	public void AFileThatIsNotAPictureGivesAnAccessError()
	{
		File.WriteAllText("text.jpg", "not a picture");
		List<string> chunks = new List<string>();
		Assert.Equal(IFilterReturnCodes.FILTER_E_ACCESS, Index("text.jpg", chunks));
		Assert.Empty(chunks);
	}

	[Fact]
	public void UnregisteringKeepsThePicturesFileType()
	{
		// what Windows has before the plug-in is registered
		RegistryKey jpg = Registry.ClassesRoot.CreateSubKey(".jpg");
		// The registry is first given a default .jpg type and a content-index DLL list, so the
		// test can check that Unregister leaves both as they were.
		jpg.SetValue(null, "jpegfile");
		jpg.SetValue("Content Type", "image/jpeg");
		Registry.LocalMachine.CreateSubKey(@"system\currentcontrolset\control\contentindex").SetValue("DllsToRegister", new string[] { "query.dll" });

		// what RegistrationServices calls for the Search tab's switch, on and off
		PInkFilter.Register(typeof(PInkFilter));
		Assert.NotNull(Registry.ClassesRoot.OpenSubKey(@".jpg\PersistentHandler"));
		PInkFilter.Unregister(typeof(PInkFilter));

		jpg = Registry.ClassesRoot.OpenSubKey(".jpg");
		Assert.Equal("jpegfile", jpg.GetValue(null));
		Assert.Null(jpg.OpenSubKey("PersistentHandler"));
		Assert.Equal(new string[] { "query.dll" }, Registry.LocalMachine.OpenSubKey(@"system\currentcontrolset\control\contentindex").GetValue("DllsToRegister"));
	}
}

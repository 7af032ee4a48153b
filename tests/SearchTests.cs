using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using pink.data;
using pink.main;
using Xunit;

public class SearchTests
{
	static readonly string Folder = Path.GetFullPath("search");

	// A picture in the search folder with the notes; the notes' texts as stored data.
	static void Picture(string name, params Annotation[] notes)
	{
		string file = Path.Combine(Folder, name);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		TestPictures.Save(file, "data/exif.jpg", notes);
	}

	static Annotation Note(string author, string title, string outer, DateTime modified)
	{
		Annotation note = new Annotation(author);
		note.TitleText = title;
		note.OuterText = outer;
		note.Modified = modified;
		return note;
	}

	public SearchTests()
	{
		if (Directory.Exists(Folder))
			Directory.Delete(Folder, true);
		Picture("beach.jpg", Note("Ann", "Holiday", "the sandy beach", new DateTime(2020, 6, 15)));
		Picture("hills/peak.jpg", Note("Bob", "Snowy hills", null, new DateTime(2021, 1, 10)), Note("Ann", "Summit", null, new DateTime(2022, 3, 1)));
		File.Copy("data/exif.jpg", Path.Combine(Folder, "plain.jpg"));
		File.WriteAllText(Path.Combine(Folder, "beach notes.txt"), "the sandy beach");
	}

	// What SearchDialogLandscape.search does with SearchService: it hands the hits (ItemFound) to
	// FormMain's image list (FormMain.Images), and FormMain can't be built past its licence.
	// Gives the names found, sorted, as ItemFound handed them; the search's own answer is the same.
	static string[] Search(SearchService.SearchModeValue mode, string filePart, string text, string author, DateTime from, DateTime to)
	{
		SearchService service = new SearchService();
		List<string> found = new List<string>();
		service.ItemFound += delegate(string item) { found.Add(item); };
		string[] answer = service.search(mode, Folder, filePart, text, author, from, to);
		Assert.Equal(found, answer);
		return found.Select(f => f.Substring(Folder.Length + 1)).OrderBy(f => f).ToArray();
	}

	static string[] Search(string filePart, string text, string author, DateTime from, DateTime to)
	{
		return Search(SearchService.SearchModeValue.Sequentially, filePart, text, author, from, to);
	}

	[Fact]
	public void ASequentialSearchFindsThePicturesByNameTextAuthorAndDate()
	{
		DateTime any = DateTime.MinValue, ever = DateTime.MaxValue;
		Assert.Equal(new[] { "beach.jpg" }, Search("BEA", "", null, any, ever));
		Assert.Equal(new[] { "beach.jpg" }, Search("", "Sandy", null, any, ever));
		Assert.Equal(new[] { "beach.jpg", "hills/peak.jpg" }, Search("", "", "ann", any, ever));
		Assert.Equal(new[] { "hills/peak.jpg" }, Search("", "", null, new DateTime(2021, 1, 10), new DateTime(2021, 12, 31)));
		// every criterion is met by one note: Ann's notes are from 2020 and 2022
		Assert.Empty(Search("", "", "Ann", new DateTime(2021, 1, 1), new DateTime(2021, 12, 31)));
	}

	[Fact]
	public void ASequentialSearchPassesOverAFolderTheUserMayNotRead()
	{
		Picture("locked/secret.jpg", Note("Ann", "Secret", null, new DateTime(2020, 1, 1)));
		string locked = Path.Combine(Folder, "locked");
		chmod(locked, 0);
		// root may read every folder, by CAP_DAC_OVERRIDE and CAP_DAC_READ_SEARCH (bits 1 and 2): this
		// thread reads without them, as the folders' owner, whom mode 0 shuts out too
		uint[] header = { 0x20080522, 0 }, caps = new uint[6];
		capget(header, caps);
		uint effective = caps[0];
		caps[0] &= ~6u;
		capset(header, caps);
		string[] found;
		try
		{
			found = Search("", "", "ann", DateTime.MinValue, DateTime.MaxValue);
		}
		finally
		{
			caps[0] = effective;
			capset(header, caps);
			// rwx------ again, so that the next test can delete it
			chmod(locked, 448);
		}
		Assert.Equal(new[] { "beach.jpg", "hills/peak.jpg" }, found);
	}

	[DllImport("libc")]
	static extern int chmod(string path, uint mode);

	// header: version 3, this thread; caps: effective, permitted and inheritable of caps 0-31, then of 32-63
	[DllImport("libc")]
	static extern int capget(uint[] header, uint[] caps);

	[DllImport("libc")]
	static extern int capset(uint[] header, uint[] caps);

	[Fact]
	public void AnIndexingServiceSearchReportsThatThereIsNoOleDbHere()
	{
		string message = null;
		string[] found;
		using (Ui.Answer(delegate(Form f) { message = Ui.Field<string>(f, "msgbox_text"); f.Close(); }))
			found = Search(SearchService.SearchModeValue.IndexService, "", "beach", null, DateTime.MinValue, DateTime.MaxValue);
		Assert.Empty(found);
		// the Indexing Service's OLE DB provider is reached through System.Data.OleDb, which Mono lacks
		Assert.Equal("Error while searching" + Environment.NewLine + Environment.NewLine + "OleDb is not implemented.", message);
	}

	[Fact]
	public void TheSearchShowsAndResetsThePanelOnThePanelsThread()
	{
		// the panel alone, as FormMain can't be built past its licence: the search ends at once
		// in an error for want of the main form's pictures, and ends as every search does
		using (Form form = new Form())
		using (SearchDialogLandscape dialog = new SearchDialogLandscape())
		{
			form.Controls.Add(dialog);
			form.Show();
			List<int> threads = new List<int>();
			Control label = Ui.Field<Control>(dialog, "labelFoundItems"), search = Ui.Field<Control>(dialog, "btnSearch");
			label.Text = "Found Items (2)";
			label.TextChanged += delegate { threads.Add(Thread.CurrentThread.ManagedThreadId); };
			search.EnabledChanged += delegate { threads.Add(Thread.CurrentThread.ManagedThreadId); };
			using (Ui.Answer(delegate(Form f) { f.Close(); }))
			{
				Ui.Click(search);
				Thread searching = Ui.Field<Thread>(dialog, "_searchThread");
				while (searching.IsAlive)
					Application.DoEvents();
			}
			Assert.Equal("Found Items", label.Text);
			Assert.True(search.Enabled);
			Assert.Equal(Enumerable.Repeat(Thread.CurrentThread.ManagedThreadId, 3), threads);
		}
	}

	[Fact]
	public void TheSearchPanelsButtonsHaveTheirDefaultSize()
	{
		// SearchDialogLandscape's designer code leaves out the Size its buttons have by default
		using (SearchDialogLandscape dialog = new SearchDialogLandscape())
			foreach (string button in new string[] { "btnSearch", "btnStop" })
				Assert.Equal(new Size(75, 23), Ui.Field<Control>(dialog, button).Size);
	}
}

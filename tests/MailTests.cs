/*
 * Tests that the mail form and the bug report form each write one .eml message into a per-test
 * outbox folder, and that the mail form also puts a timestamped copy of the picture into a Sent
 * Items folder. Outbox must run before a form sends: it empties the folders and points the
 * environment variable and the preferences singleton at them. Both settings are process-wide, so
 * each test uses its own folder prefix. Picture builds the JPEG with one yellow note, and Mail
 * reads back the single message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using pink.controls;
using pink.data;
using pink.main;
using Xunit;

// The mail program's window and the bug report send through Win32Mapi.Mapi into the outbox of
// the MAPI32.DLL stand-in, which reads MAPI32_OUTBOX and MAPI32_ADDRESS_BOOK at each call.
public class MailTests
{
	// A test's own outbox and Sent Items folder, emptied.
	static void Outbox(string name)
	{
		// Deleting both folders first stops files left from an earlier run from satisfying
		// Assert.Single or the Sent Items checks.
		foreach (string folder in new string[] { name + "-outbox", name + "-sent" })
		{
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		}
		// Only the outbox is created, so a test can check that a refused send never made the Sent
		// Items folder.
		Directory.CreateDirectory(name + "-outbox");
		Environment.SetEnvironmentVariable("MAPI32_OUTBOX", Path.GetFullPath(name + "-outbox"));
		PreferencesManager.Instance.SetValue("Common", "SentItems", Path.GetFullPath(name + "-sent"));
	}

	// A picture with one note, with its outbox and Sent Items folder.
	static string Picture(string name)
	{
		Outbox(name);
		Annotation note = new Annotation("Ann");
		note.BackColor = Color.Yellow;
		TestPictures.Save(name + ".jpg", "data/exif.jpg", note);
		return name + ".jpg";
	}

	// The one message in the outbox, by lines.
	static string[] Mail(string name)
	{
		string[] mails = Directory.GetFiles(name + "-outbox", "*.eml");
		// Fails unless the send wrote exactly one message.
		Assert.Single(mails);
		return File.ReadAllLines(mails[0]);
	}

	[Fact]
	public void TheAddressBooksRecipientsGetThePictureWithItsNoteAndSentItemsACopy()
	{
		File.WriteAllLines("book.txt", new string[] { "Ann Example <ann@example.org>", "bob@example.org" });
		Environment.SetEnvironmentVariable("MAPI32_ADDRESS_BOOK", Path.GetFullPath("book.txt"));
		FormMail form = new FormMail(Picture("book"), 0);
		form.Show();
		// the picture with its note below it
		Size composite = new Size(3 * 290 + 2 * 25, 12 + 2 * 25 + 3 * 193);
		// The expected size is 920 by 641 (3*290+2*25 wide, 12+2*25+3*193 high); matching it shows
		// the viewer holds the picture combined with its note, not the plain photo.
		Assert.Equal(composite, Ui.Field<pink.ink.Viewer>(form, "_viewer").Image.Size);

		// The address book button joins every book entry's address with semicolons, reducing the
		// named entry to its bare address.
		Ui.Click(Ui.Field<Control>(form, "btnEmailAddress"));
		Assert.Equal("ann@example.org;bob@example.org", Ui.Field<Control>(form, "tbEmailAddress").Text);
		Ui.Click(Ui.Field<Control>(form, "btnSendMail"));
		// A successful send disposes the form.
		Assert.True(form.IsDisposed);

		string[] mail = Mail("book");
		// Each recipient gets its own To line, with the address repeated as the display name even
		// for the named entry.
		Assert.Equal("To: ann@example.org <ann@example.org>", mail[0]);
		Assert.Equal("To: bob@example.org <bob@example.org>", mail[1]);
		Assert.Equal("Subject: An electronic picture card", mail[2]);
		string[] sent = Directory.GetFiles("book-sent");
		Assert.Single(sent);
		Assert.Matches(@"PinkMail_\d{4}-\d\d-\d\d_\d{6}\.jpg$", sent[0]);
		Assert.Equal("X-Attachment: " + Path.GetFileName(sent[0]), mail[3]);
		// mail[5] names the attachment's copy in the outbox; equal bytes prove the mailed file and
		// the Sent Items copy are the same.
		string attached = Path.Combine("book-outbox", mail[5].Substring("X-Attachment-Copy: ".Length));
		Assert.Equal(File.ReadAllBytes(sent[0]), File.ReadAllBytes(attached));
		using (Bitmap image = new Bitmap(attached))
		{
			Assert.Equal(composite, image.Size);
			// the note in its own colour
			Color note = image.GetPixel(composite.Width / 2, 12 + 25 + 100);
			// The point 137 pixels down (12+25+100) at mid-width lies in the note, so yellow there
			// means the note was drawn in its own colour.
			Assert.True(note.R > 200 && note.G > 200 && note.B < 80);
		}
	}

	[Fact]
	public void APictureGivenWithoutANoteOpensWithTheNoteSwitchedOff()
	{
		// Both constructors, from a path and from an image, are checked with a null note.
		foreach (FormMail form in new FormMail[] { new FormMail("data/exif.jpg", (Annotation)null), new FormMail(Image.FromFile("data/exif.jpg"), (Annotation)null) })
		{
			Assert.False(Ui.Field<CheckBox>(form, "exOuter").Checked);
			Assert.NotNull(Ui.Field<pink.ink.Viewer>(form, "_viewer").Image);
			form.Dispose();
		}
	}

	[Fact]
	public void TypedAddressesAreMailedTo()
	{
		FormMail form = new FormMail(Picture("typed"), 0);
		form.Show();
		// The surrounding spaces are trimmed and the semicolon splits the text into two
		// recipients.
		Ui.Field<Control>(form, "tbEmailAddress").Text = " carol@example.org;dave@example.org ";
		Ui.Click(Ui.Field<Control>(form, "btnSendMail"));

		string[] mail = Mail("typed");
		Assert.Equal("To: carol@example.org <carol@example.org>", mail[0]);
		Assert.Equal("To: dave@example.org <dave@example.org>", mail[1]);
	}

	[Fact]
	public void AnEmptyAddressIsRefused()
	{
		FormMail form = new FormMail(Picture("empty"), 0);
		form.Show();
		Ui.Field<Control>(form, "tbEmailAddress").Text = " ";
		List<string> answered = new List<string>();
		// Records each dialog's title and closes it, so the modal wait returns.
		using (Ui.Answer(delegate(Form f) { answered.Add(f.Text); f.Close(); }))
			Ui.Click(Ui.Field<Control>(form, "btnSendMail"));

		// Exactly one message box, carrying the mail form's own title.
		Assert.Equal(new string[] { form.Text }, answered.ToArray());
		Assert.False(form.IsDisposed);
		Assert.Empty(Directory.GetFiles("empty-outbox"));
		Assert.False(Directory.Exists("empty-sent"));
		form.Dispose();
	}

	[Fact]
	public void TheBugReportIsMailedToSupport()
	{
		Outbox("bug");
		// The report text given here becomes the first body line, after a blank line.
		FormBugReport form = new FormBugReport("Bug Report ID: 1");
		form.Show();
		Ui.Field<Control>(form, "addInfoTbx").Text = "after a rotation";
		Ui.Click(Ui.Field<Control>(form, "btnSendMail"));

		string[] mail = Mail("bug");
		Assert.Equal(new string[] { "To: support@fabrikam.example <support@fabrikam.example>", "Subject: p'Ink bug report", "",
			"Bug Report ID: 1", "", "Additional User Information: after a rotation" }, mail);
	}

	[Fact]
	public void TheMailProgramStartsAsTheMainProgramStartsIt()
	{
		// FormMain.sendMail's start: the program in the main program's folder (its StartupPath when it
		// runs), the picture and the note's index
		string folder = Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
		using (Process program = Process.Start(folder + Path.DirectorySeparatorChar + "pink.main.mail.exe", "\"" + Path.GetFullPath(Picture("start")) + "\" " + 0))
		{
			// its window waits for the user; a failed start ends the program
			bool ended = program.WaitForExit(15000);
			// Still running after 15 seconds means the window opened; it is killed so that no
			// process outlives the test.
			if (!ended)
				program.Kill();
			Assert.False(ended);
		}
	}
}

/*
 * Opens postcard windows on generated pictures and checks their layout, ink tools, sending and
 * printing by reaching the window's private fields. Picture writes a JPEG with one ink note. Card
 * sets the stationery folder preference before building and showing the form. Send empties the
 * sent and outbox folders, points the outbox environment variable at a folder and presses the send
 * button, and the tests then read what landed in those folders.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Ink;
using pink.controls;
using pink.data;
using pink.ink;
using pink.main;
using pink.xui;
using Xunit;

public class PostCardTests
{
	// A blue picture of the size given whose first note holds a red line drawn across its
	// 300x200 note area at a third of its height, written as FormMain hands it to the program.
	static string Picture(string name, int width, int height)
	{
		using (Bitmap blue = new Bitmap(width, height))
		{
			using (Graphics g = Graphics.FromImage(blue))
				g.Clear(Color.Blue);
			blue.Save("blue.jpg", ImageFormat.Jpeg);
		}
		Annotation note = new Annotation("Ann");
		using (Form form = new Form())
		{
			// The viewer is 300x200, so the drag at y=66 lies about a third of the way down, and
			// the stroke runs from x=50 to x=250 across it.
			Viewer viewer = new Viewer();
			viewer.Size = new Size(300, 200);
			form.Controls.Add(viewer);
			form.Show();
			viewer.InkPen = new InkPen(Color.Red, PenType.Pen, 100, 100);
			Ui.Drag(Ui.Field<InkPicture>(viewer, "_pink"), new Point(50, 66), new Point(150, 66), new Point(250, 66));
			Rectangle host = new Rectangle();
			// GetInk fills host by reference with the rectangle the ink was drawn against, and the
			// note stores both so its ink can be placed again later.
			note.InnerInkData = viewer.GetInk(ref host);
			note.InnerHost = host;
		}
		TestPictures.Save(name, "blue.jpg", note);
		return name;
	}

	// The card of the picture with its first note, in a shown window, on the stationery shipped
	// beside the program.
	static FormPostCard Card(string picture, int note)
	{
		// The stationery folder is made absolute from the working directory and stored before
		// FormPostCard is built.
		PreferencesManager.Instance.SetValue("Common", "StationaryDirectory", Path.GetFullPath("Stationaries"));
		FormPostCard card = new FormPostCard(picture, note);
		card.Show();
		return card;
	}

	static InkPicture Ink(FormPostCard card)
	{
		return Ui.Field<InkPicture>(Ui.Field<Viewer>(card, "_viewer"), "_pink");
	}

	// Addresses the card and presses Send, with the MAPI stand-in's outbox and the Sent Items
	// folder made empty.
	static void Send(FormPostCard card, string outbox)
	{
		PreferencesManager.Instance.SetValue("Common", "SentItems", Path.GetFullPath("sent"));
		// Deleting and recreating both folders means each test sees only the files its own send
		// produced.
		foreach (string folder in new string[] { "sent", "outbox" })
		{
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
		}
		// The outbox folder is passed through this environment variable, and passing null removes
		// the variable, which the retry test uses to make mailing fail.
		Environment.SetEnvironmentVariable("MAPI32_OUTBOX", outbox);
		Ui.Field<Control>(card, "tbEmailAddress").Text = "ann@example.org";
		Ui.Click(Ui.Field<Control>(card, "btnSendMail"));
	}

	static void AssertColor(Color expected, Color actual)
	{
		// JPEG keeps colours only roughly
		Assert.True(Math.Abs(expected.R - actual.R) < 60 && Math.Abs(expected.G - actual.G) < 60 && Math.Abs(expected.B - actual.B) < 60, actual.ToString());
	}

	[Fact]
	public void ALandscapePictureOpensBelowTheNotesInkOnTheCard()
	{
		using (FormPostCard card = Card(Picture("landscape.jpg", 400, 300), 0))
		{
			Viewer viewer = Ui.Field<Viewer>(card, "_viewer");
			Assert.Equal(new Size(1749, 2485), viewer.Image.Size);
			Assert.Equal(1, Ink(card).Ink.Strokes.Count);
			// the note's line lies a third down the writing area above the picture
			Bitmap composite = (Bitmap)viewer.GetCompositeImage();
			// The card is 1749 wide, and 1749 / 2 gives 874, so the checks run down the middle
			// column: blue low on the card, white above it and red at row 1247 / 3 = 415.
			AssertColor(Color.Blue, composite.GetPixel(874, 1860));
			Assert.Equal(Color.White.ToArgb(), composite.GetPixel(874, 1000).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), composite.GetPixel(874, 1247 / 3).ToArgb());
		}
	}

	[Fact]
	public void APortraitPictureOpensRightOfTheWritingSideWithoutInkForANoteNotThere()
	{
		// Note index 1 is past the single note Picture writes, so the card opens with no strokes.
		using (FormPostCard card = Card(Picture("portrait.jpg", 300, 400), 1))
		{
			Viewer viewer = Ui.Field<Viewer>(card, "_viewer");
			Assert.Equal(new Size(2637, 1240), viewer.Image.Size);
			Assert.Equal(0, Ink(card).Ink.Strokes.Count);
			AssertColor(Color.Blue, ((Bitmap)viewer.Image).GetPixel(2200, 620));
			Assert.Equal(Color.White.ToArgb(), ((Bitmap)viewer.Image).GetPixel(800, 620).ToArgb());
		}
	}

	[Fact]
	public void TheInkToolbarsToolsActOnTheCardsInk()
	{
		using (FormPostCard card = Card(Picture("tools.jpg", 400, 300), 0))
		{
			Viewer viewer = Ui.Field<Viewer>(card, "_viewer");
			Control tools = Ui.Field<Control>(card, "pinkInkPanel1");
			InkPicture ink = Ink(card);

			// The first stroke comes from the note, and the drag at y=200 from x=20 to x=100 adds
			// a second.
			Ui.ClickTool(tools, "PenThin");
			Assert.Equal(pink.ink.InkMode.Ink, viewer.InkMode);
			Ui.Drag(ink, new Point(20, 200), new Point(100, 200));
			Assert.Equal(2, ink.Ink.Strokes.Count);

			Ui.ClickTool(tools, "Strokes");
			Assert.Equal(pink.ink.InkMode.Delete, viewer.InkMode);
			// The vertical drag at x=60 crosses only the new stroke, which spans x=20 to x=100, so
			// one stroke is left.
			Ui.Drag(ink, new Point(60, 190), new Point(60, 210));
			Assert.Equal(1, ink.Ink.Strokes.Count);

			Ui.ClickTool(tools, "Select");
			Assert.Equal(pink.ink.InkMode.Select, viewer.InkMode);
			Rectangle all = new Rectangle(Point.Empty, ink.Size);
			// The drag traces the ink control's whole border as a closed lasso, so every stroke is
			// selected before Delete.
			Ui.Drag(ink, all.Location, new Point(all.Right - 1, 0), new Point(all.Right - 1, all.Bottom - 1), new Point(0, all.Bottom - 1), all.Location);
			Ui.ClickTool(tools, "Delete");
			Assert.Equal(0, ink.Ink.Strokes.Count);
		}
	}

	[Fact]
	public void SendSavesTheCardInSentItemsAndMailsItAttached()
	{
		FormPostCard card = Card(Picture("send.jpg", 400, 300), 0);
		Send(card, Path.GetFullPath("outbox"));
		// A successful send disposes the card, which is why this test has no using block.
		Assert.True(card.IsDisposed);

		string sent = Path.GetFileName(Assert.Single(Directory.GetFiles("sent")));
		Assert.Matches(@"^PinkPostCard_\d{4}-\d\d-\d\d_\d{6}\.jpg$", sent);
		string mail = File.ReadAllText(Assert.Single(Directory.GetFiles("outbox", "*.eml")));
		Assert.Contains("To: ann@example.org <ann@example.org>", mail);
		Assert.Contains("X-Attachment: " + sent, mail);
		// The attachment is found by the sent file's name after a -1- part, and the same
		// middle-column pixels as the composite are checked in it.
		using (Bitmap attached = new Bitmap(Assert.Single(Directory.GetFiles("outbox", "*-1-" + sent))))
		{
			Assert.Equal(new Size(1749, 2485), attached.Size);
			AssertColor(Color.Blue, attached.GetPixel(874, 1860));
			// the note's line, a third down the writing area
			AssertColor(Color.Red, attached.GetPixel(874, 1247 / 3));
		}
	}

	[Fact]
	public void ACardNotSentIsKeptOpenWhenRetryIsChosen()
	{
		using (FormPostCard card = Card(Picture("retry.jpg", 400, 300), 0))
		{
			// With the outbox variable removed, mailing fails and the dialog is answered with
			// Retry. The single file in Sent Items shows the card was still saved even though
			// nothing reached the outbox.
			using (Ui.Answer("Retry"))
				Send(card, null);
			Assert.False(card.IsDisposed);
			Assert.Single(Directory.GetFiles("sent"));
			Assert.Empty(Directory.GetFiles("outbox"));
		}
	}

	[Fact]
	public void CtrlPPrintsTheCardAfterThePrintDialog()
	{
		using (FormPostCard card = Card(Picture("print.jpg", 400, 300), 0))
		{
			System.Drawing.Printing.PrintDocument document = Ui.Field<System.Drawing.Printing.PrintDocument>(card, "printDocument");
			string printed = null;
			// no printer here: the job stops before it reaches one
			document.BeginPrint += delegate(object sender, System.Drawing.Printing.PrintEventArgs e) { printed = document.DocumentName; e.Cancel = true; };
			using (Ui.Answer("OK"))
				typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(card, new object[] { new KeyEventArgs(Keys.Control | Keys.P) });
			Assert.Equal("p'Ink Postcard", printed);
		}
	}
}

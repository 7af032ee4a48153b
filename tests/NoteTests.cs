using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using pink.controls;
using pink.data;
using pink.ink;
using pink.main;
using Xunit;

public class NoteTests
{
	static InkPicture Ink(Viewer viewer)
	{
		return Ui.Field<InkPicture>(viewer, "_pink");
	}

	static int Strokes(byte[] ink)
	{
		Microsoft.Ink.Ink i = new Microsoft.Ink.Ink();
		i.Load(ink);
		return i.Strokes.Count;
	}

	// The dialog's viewers of the title's ink and of the note's ink.
	static Viewer Title(FormOuterInkInput dialog)
	{
		return Ui.Field<Viewer>(dialog, "_titleInk");
	}

	static Viewer Body(FormOuterInkInput dialog)
	{
		return Ui.Field<Viewer>(dialog, "_inkViewerAnnotation");
	}

	// What FormMain.showOuterInkDialog does for the selected note (less the action panel): the
	// dialog on the note, with the main viewer's pen, eraser and ink mode, at the bounds stored
	// (setOuterInkDialogBounds), by default at FormMain's default bounds.
	static FormOuterInkInput ShowOuterInkDialog(Annotations annotations, int index, Viewer main, Rectangle? bounds = null)
	{
		FormOuterInkInput dialog = new FormOuterInkInput(annotations[index], annotations, false);
		foreach (Viewer v in new Viewer[] { Body(dialog), Title(dialog) })
		{
			v.InkPen = main.InkPen;
			v.Eraser = main.Eraser;
			v.InkMode = main.InkMode;
		}
		dialog.Bounds = bounds ?? new Rectangle(300, 200, 500, 350);
		dialog.Show();
		return dialog;
	}

	// One stroke of title ink and two of note ink.
	static void Write(FormOuterInkInput dialog)
	{
		Ui.Drag(Ink(Title(dialog)), new Point(10, 10), new Point(100, 30));
		Ui.Drag(Ink(Body(dialog)), new Point(20, 20), new Point(200, 60));
		Ui.Drag(Ink(Body(dialog)), new Point(20, 100), new Point(200, 140));
	}

	[Fact]
	public void TheNoteBesideThePictureAcceptedLandsInTheNote()
	{
		PreferencesManager.Instance.SetValue("Common", "Author", "Ann");
		Annotations annotations = new Annotations();
		Annotation note = annotations.Add(new Annotation("Bob"));
		note.Modified = new DateTime(2006, 1, 1);
		using (Viewer main = new Viewer())
		{
			FormOuterInkInput dialog = ShowOuterInkDialog(annotations, 0, main);
			List<string> raised = Ui.Listen(dialog);
			Write(dialog);
			Size title = Ink(Title(dialog)).Size, body = Ink(Body(dialog)).Size;
			DateTime before = DateTime.Now;
			Ui.Click(Ui.Field<Control>(Body(dialog), "inkOkButton"));

			Assert.Equal(new string[] { "InkAccepted" }, raised.ToArray());
			Assert.True(dialog.IsDisposed);
			Assert.Same(note, annotations[0]);
			Assert.Equal(1, annotations.Count);
			Assert.Equal(1, Strokes(note.TitleInkData));
			Assert.Equal(title, note.TitleHost.Size);
			Assert.Equal(2, Strokes(note.OuterInkData));
			Assert.Equal(body, note.OuterHost.Size);
			Assert.Equal("Ann", note.Author);
			Assert.InRange(note.Modified, before, DateTime.Now);
		}
	}

	[Fact]
	public void TheNoteBesideThePictureCancelledStaysAsItWas()
	{
		PreferencesManager.Instance.SetValue("Common", "Author", "Ann");
		Annotations annotations = new Annotations();
		Annotation note = annotations.Add(new Annotation("Bob"));
		DateTime modified = note.Modified = new DateTime(2006, 1, 1);
		using (Viewer main = new Viewer())
		{
			FormOuterInkInput dialog = ShowOuterInkDialog(annotations, 0, main);
			List<string> raised = Ui.Listen(dialog);
			Write(dialog);
			Ui.Click(Ui.Field<Control>(Body(dialog), "inkCancelButton"));

			Assert.Equal(new string[] { "InkCanceled" }, raised.ToArray());
			Assert.True(dialog.IsDisposed);
			Assert.Null(note.TitleInkData);
			Assert.Null(note.OuterInkData);
			Assert.Equal("Bob", note.Author);
			Assert.Equal(modified, note.Modified);
		}
	}

	[Fact]
	public void TheNoteBesideThePictureOpenedAgainKeepsItsSize()
	{
		Annotations annotations = new Annotations();
		annotations.Add(new Annotation("Bob"));
		Rectangle stored = new Rectangle(300, 200, 500, 350);
		using (Viewer main = new Viewer())
			for (int i = 0; i < 2; i++)
			{
				FormOuterInkInput dialog = ShowOuterInkDialog(annotations, 0, main, stored);
				// FormMain.OuterInk_InkCanceled stores the dialog's bounds for its next opening
				stored = dialog.Bounds;
				Ui.Click(Ui.Field<Control>(Body(dialog), "inkCancelButton"));
				Assert.Equal(new Size(500, 350), stored.Size);
			}
	}

	// FormMain.loadImage and displayInkAnnotations: the picture into the viewer, its notes read.
	static Annotations Open(Viewer viewer, string file)
	{
		viewer.ImageName = file;
		return Annotations.Read(viewer.Image);
	}

	// FormMain.saveChangedImage writes the notes into the viewer's picture and saves it onto its
	// file; libgdiplus's encoder writes no EXIF, so TestPictures saves it.
	static void Save(Annotations annotations, Viewer viewer, string file)
	{
		annotations.Write(viewer.Image);
		TestPictures.Save(viewer.Image, file, file);
	}

	[Fact]
	public void ANoteDrawnOnThePictureIsKeptInItAndDeletedFromIt()
	{
		TestPictures.Save("drawn.jpg", "data/exif.jpg", new Annotation("Bob"));
		using (Form form = new Form())
		{
			Viewer viewer = new Viewer();
			viewer.Size = new Size(300, 200);
			form.Controls.Add(viewer);
			form.Show();
			Annotations annotations = Open(viewer, "drawn.jpg");

			// FormMain.newAnnotation: a new note, selected, and the viewer taking ink
			annotations.Add(new Annotation("Ann"));
			int index = annotations.Count - 1;
			viewer.ClearInk();
			viewer.DisplayMode = pink.ink.DisplayMode.Ink;
			Ui.Drag(Ink(viewer), new Point(2, 2), new Point(8, 6), new Point(14, 10));
			Rectangle drawn = Ink(viewer).Ink.GetBoundingBox();

			// FormMain.commitAnnotation and writeBackAnnotation
			Rectangle inkHost = new Rectangle(0, 0, 0, 0);
			annotations[index].InnerInkData = viewer.GetInk(ref inkHost);
			annotations[index].InnerHost = inkHost;
			annotations[index].InnerText = viewer.GetRecognition(false);
			annotations[index].Modified = DateTime.Now;
			viewer.DisplayMode = pink.ink.DisplayMode.Viewer;
			Save(annotations, viewer, "drawn.jpg");

			annotations = Open(viewer, "drawn.jpg");
			Assert.Equal(2, annotations.Count);
			Assert.Equal("Bob", annotations[0].Author);
			Assert.Equal("Ann", annotations[1].Author);
			Assert.Equal(inkHost, annotations[1].InnerHost);
			viewer.SetInk(annotations[1].InnerInkData, annotations[1].InnerHost);
			Assert.Equal(1, Ink(viewer).Ink.Strokes.Count);
			Assert.Equal(drawn, Ink(viewer).Ink.GetBoundingBox());

			// FormMain.deleteAnnotation takes the note out of the notes, then the save
			annotations.Delete(1);
			Save(annotations, viewer, "drawn.jpg");

			annotations = Open(viewer, "drawn.jpg");
			Assert.Equal(1, annotations.Count);
			Assert.Equal("Bob", annotations[0].Author);
		}
	}
}

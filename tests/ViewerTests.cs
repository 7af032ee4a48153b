/*
 * Drives Viewer controls inside shown forms to check loading pictures by name, moving ink between
 * viewers, erasing, selecting, zooming, rotating, scrolling, stationery and composite images, and
 * storing pen and eraser preferences. Show gives each viewer a blank 400x300 picture at 72 dpi.
 * Drawn adds one red horizontal stroke at y=100 from x=50 to x=250 in Ink display mode. Ink
 * reaches the inner ink control through its private field, and strokes are made with Ui.Drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using pink.controls;
using pink.data;
using pink.ink;
using Xunit;

public class ViewerTests
{
	// A viewer in a window, with a 400x300 picture, as FormMain holds it.
	static Viewer Show(Form form, Size size)
	{
		Viewer viewer = new Viewer();
		viewer.Size = size;
		form.Controls.Add(viewer);
		form.Show();
		Bitmap picture = new Bitmap(400, 300);
		// at 72 dpi, as most camera pictures are
		picture.SetResolution(72, 72);
		viewer.Image = picture;
		return viewer;
	}

	static InkPicture Ink(Viewer viewer)
	{
		return Ui.Field<InkPicture>(viewer, "_pink");
	}

	static Viewer Drawn(Form form)
	{
		Viewer viewer = Show(form, new Size(600, 400));
		viewer.DisplayMode = pink.ink.DisplayMode.Ink;
		viewer.InkPen = new InkPen(Color.Red, PenType.Pen, 100, 100);
		Ui.Drag(Ink(viewer), new Point(50, 100), new Point(150, 100), new Point(250, 100));
		return viewer;
	}

	[Fact]
	public void APictureShownByNameKeepsItsNotesReadable()
	{
		TestPictures.Save("viewer.jpg", "data/exif.jpg", new Annotation("Ann"));
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(200, 150));
			// Loading by name replaces the blank picture with the saved 16x12 file, and the note
			// written into that file must be readable from the image's properties.
			viewer.ImageName = "viewer.jpg";
			Assert.Equal(new Size(16, 12), viewer.Image.Size);
			Assert.Equal("Ann", Annotations.Read(viewer.Image)[0].Author);

			// drawn once, then turned clockwise and back (FormMain's rotate buttons)
			viewer.GetCompositeImage();
			// Both turns must leave the note data in the image intact, so the author is read again
			// afterwards.
			viewer.RotateClockwise();
			viewer.RotateCounterClockwise();
			Assert.Equal("Ann", Annotations.Read(viewer.Image)[0].Author);
		}
	}

	[Fact]
	public void TwoSameSizePicturesShownInTurnKeepTheirSize()
	{
		TestPictures.Save("first.jpg", "data/exif.jpg");
		TestPictures.Save("second.jpg", "data/exif.jpg");
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(200, 150));
			viewer.ImageName = "first.jpg";
			Rectangle first = Ink(viewer).Bounds;
			viewer.ImageName = "second.jpg";
			// DoEvents runs the queued messages so that any layout posted by the second load
			// happens before the bounds are compared.
			Application.DoEvents();
			Assert.Equal(first, Ink(viewer).Bounds);
			Assert.Equal(new Size(16, 12), first.Size);
		}
	}

	[Fact]
	public void InkDrawnInOneViewerIsSetIntoAnother()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			Rectangle host = new Rectangle();
			byte[] ink = viewer.GetInk(ref host);
			// The host rectangle is the whole 400x300 picture, not the 600x400 viewer.
			Assert.Equal(new Rectangle(0, 0, 400, 300), host);

			Viewer other = Show(form, new Size(600, 400));
			other.SetInk(ink, host);
			Assert.Equal(1, Ink(other).Ink.Strokes.Count);
			// the composite draws the ink over the picture, where it was drawn
			Bitmap composite = (Bitmap)other.GetCompositeImage();
			// Point 150,100 lies on the stroke drawn at y=100, and 150,150 lies fifty rows below
			// it.
			Assert.Equal(Color.Red.ToArgb(), composite.GetPixel(150, 100).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), composite.GetPixel(150, 150).ToArgb());
		}
	}

	[Fact]
	public void ThePointEraserSplitsAStrokeTheStrokeEraserRemovesIt()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			viewer.InkMode = pink.ink.InkMode.Delete;
			viewer.Eraser = new Eraser(EraserMode.Medium);
			// A vertical drag at x=150 with the medium eraser cuts the stroke in two, leaving one
			// piece on each side.
			Ui.Drag(Ink(viewer), new Point(150, 80), new Point(150, 120));
			Assert.Equal(2, Ink(viewer).Ink.Strokes.Count);

			viewer.Eraser = new Eraser(EraserMode.Stroke);
			// The stroke eraser's path crosses y=100 at x=60 and at x=240, so it touches each
			// piece once and removes both.
			Ui.Drag(Ink(viewer), new Point(60, 80), new Point(60, 120), new Point(240, 120), new Point(240, 80));
			Assert.Equal(0, Ink(viewer).Ink.Strokes.Count);
		}
	}

	[Fact]
	public void SelectedInkIsCut()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			bool selected = false;
			viewer.InkSelected += delegate(object sender, InkSelectionEventArgs e) { selected = e.Selected; };
			viewer.InkMode = pink.ink.InkMode.Select;
			// The closed lasso from 30,70 to 270,130 encloses the whole stroke, which runs from
			// x=50 to x=250 at y=100.
			Ui.Drag(Ink(viewer), new Point(30, 70), new Point(270, 70), new Point(270, 130), new Point(30, 130), new Point(30, 70));
			Assert.True(viewer.IsInkSelected);
			Assert.True(selected);

			viewer.ClipCut();
			Assert.Equal(0, Ink(viewer).Ink.Strokes.Count);
			Assert.False(viewer.IsInkSelected);
		}
	}

	[Fact]
	public void ZoomStopsAtTheBestFitAndOriginalSizeIsOneToOne()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(200, 150));
			viewer.SizeMode = pink.ink.SizeMode.BestFit;
			// A 400x300 picture in a 200x150 viewer fits at 0.5, so the ink control shrinks to
			// 200x150.
			Assert.Equal(0.5f, viewer.ScaleFactor);
			Assert.Equal(new Size(200, 150), Ink(viewer).Size);

			// Zooming in from best fit returns 0.55 and moves the viewer into Original size mode,
			// and two zoom-outs bring it back to 0.5 and BestFit.
			Assert.Equal(0.55f, viewer.ZoomIn(), 3);
			Assert.Equal(pink.ink.SizeMode.Original, viewer.SizeMode);
			viewer.ZoomOut();
			viewer.ZoomOut();
			Assert.Equal(0.5f, viewer.ScaleFactor);
			Assert.Equal(pink.ink.SizeMode.BestFit, viewer.SizeMode);

			viewer.SizeMode = pink.ink.SizeMode.Original;
			Assert.Equal(1f, viewer.ScaleFactor);
			Assert.Equal(new Size(400, 300), Ink(viewer).Size);
		}
	}

	[Fact]
	public void RotatingTurnsThePictureAndTheInk()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			Rectangle before = Ink(viewer).Ink.GetBoundingBox();
			// Turning the 400x300 picture gives 300x400, and the box around the horizontal stroke
			// becomes taller than it is wide.
			viewer.RotateClockwise();
			Assert.Equal(new Size(300, 400), viewer.Image.Size);
			Rectangle after = Ink(viewer).Ink.GetBoundingBox();
			Assert.True(after.Height > after.Width && before.Width > before.Height);

			Rectangle host = new Rectangle();
			byte[] note = viewer.GetInk(ref host);
			// rotateInk turns the saved ink by 90 and updates host by reference. Here the ink
			// taken from the already turned 300x400 picture comes back as a wide box with a
			// 400x300 host.
			byte[] turned = viewer.rotateInk(90, note, ref host);
			Assert.Equal(new Size(400, 300), host.Size);
			Microsoft.Ink.Ink ink = new Microsoft.Ink.Ink();
			ink.Load(turned);
			Rectangle box = ink.GetBoundingBox();
			Assert.True(box.Width > box.Height);
		}
	}

	[Fact]
	public void AScrolledPictureKeepsItsPlaceWhenTheViewerIsResized()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(200, 150));
			viewer.SizeMode = pink.ink.SizeMode.Original;
			Panel panel = Ui.Field<Panel>(viewer, "_Panel");
			// the user scrolls the picture to 120, 85
			panel.AutoScrollPosition = new Point(120, 85);
			// grown by 20, 10, the viewer shows the centre at 90, 70: the user's place moves with it
			viewer.Size = new Size(220, 160);
			// Growing the viewer by 20,10 shifts the position by half of that, from 120,85 to
			// 110,80, and AutoScrollPosition reads back negated. Shrinking it again restores
			// 120,85.
			Assert.Equal(new Point(-110, -80), panel.AutoScrollPosition);
			viewer.Size = new Size(200, 150);
			Assert.Equal(new Point(-120, -85), panel.AutoScrollPosition);
		}
	}

	[Fact]
	public void AStationeryTheRectangleDoesNotFitIsRefusedAndThePictureKept()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			// the portrait card's photo rectangle, on the landscape stationery
			Assert.Throws<Exception>(() => viewer.ApplyStationary("Stationaries/LandscapeStat.png", new Rectangle(1754, 0, 883, 1240), StationaryMode.Stationary2Image));
			Assert.Equal(new Size(400, 300), viewer.Image.Size);
			Assert.Equal(1, Ink(viewer).Ink.Strokes.Count);
		}
	}

	[Fact]
	public void AMarkerStrokeLandsInTheCompositeWhereItWasDrawn()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(200, 150));
			viewer.SizeMode = pink.ink.SizeMode.BestFit;
			viewer.DisplayMode = pink.ink.DisplayMode.Ink;
			viewer.InkPen = new InkPen(Color.Red, PenType.Marker, 100, 100);
			Ui.Drag(Ink(viewer), new Point(25, 50), new Point(75, 50));
			// the picture is shown at half its size; the postcard's composite has no see-through ink
			Bitmap composite = (Bitmap)viewer.GetCompositeImage(true);
			// The drag from 25,50 to 75,50 is on a picture shown at half size, so its midpoint
			// 50,50 lands at 100,100 in the full-size composite.
			Assert.Equal(Color.Red.ToArgb(), composite.GetPixel(100, 100).ToArgb());
		}
	}

	[Fact]
	public void ANoteWithMarkerInkInItsTitleAloneHasSpecialInk()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Show(form, new Size(600, 400));
			viewer.InkPen = new InkPen(Color.Red, PenType.Marker, 100, 100);
			Ui.Drag(Ink(viewer), new Point(50, 100), new Point(150, 100));
			Rectangle host = new Rectangle();
			Annotation note = new Annotation("Ann");
			note.TitleInkData = viewer.GetInk(ref host);
			// Marker ink held only in TitleInkData is enough for hasSpecialInk to report true.
			Assert.True(viewer.hasSpecialInk(note));
		}
	}

	[Fact]
	public void TheCompositeOfAPictureWithANoteShowsTheNoteBesideIt()
	{
		using (Form form = new Form())
		{
			Viewer viewer = Drawn(form);
			Annotation note = new Annotation("Ann");
			Rectangle host = new Rectangle();
			note.InnerInkData = viewer.GetInk(ref host);
			note.InnerHost = host;
			note.TitleInkData = note.InnerInkData;
			note.TitleHost = host;
			note.BackColor = Color.Yellow;
			// The viewer's own stroke is cleared, so the red at 150,100 in the composite must come
			// from the note's ink.
			viewer.ClearInk();

			Bitmap composite = (Bitmap)viewer.GetCompositeImage(note);
			// a landscape picture gets the note below it, three times the note's template in size
			Assert.Equal(new Size(3 * 290 + 2 * 25, 300 + 2 * 25 + 3 * 193), composite.Size);
			Assert.Equal(Color.Red.ToArgb(), composite.GetPixel(150, 100).ToArgb());
			Assert.Equal(Color.Yellow.ToArgb(), composite.GetPixel(composite.Width / 2, 300 + 25 + 100).ToArgb());
		}
	}

	[Fact]
	public void PenAndEraserAreKeptInThePreferencesFile()
	{
		PreferencesManager pm = PreferencesManager.Instance;
		pm.SetValue("Internal", "MainInkPen", new InkPen(Color.Blue, PenType.Marker, 350, 350));
		pm.SetValue("Internal", "MainEraser", new Eraser(EraserMode.Medium));
		pm.Save();
		// Clearing both values in memory before Load makes the asserts show they were read back
		// from the file.
		pm.SetValue("Internal", "MainInkPen", null);
		pm.SetValue("Internal", "MainEraser", null);

		pm.Load();
		InkPen pen = (InkPen)pm.GetValue("Internal", "MainInkPen");
		Assert.Equal(Color.Blue, pen.Color);
		Assert.Equal(PenType.Marker, pen.PenType);
		Assert.Equal(350f, pen.Width);
		Assert.Equal(EraserMode.Medium, ((Eraser)pm.GetValue("Internal", "MainEraser")).EraserMode);
	}
}

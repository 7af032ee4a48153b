/*
 * Tests the pink.xui panels, the note display and its host list, and the slide show, all inside a
 * Form that is shown. Shown adds a control to a form and shows the form. EachButtonRaisesItsEvent
 * clicks each named button and expects exactly one event name for it. Note draws one stroke in a
 * temporary viewer to build a note with ink and texts. The tests cover the button events, the pen
 * and eraser events of the ink toolbar, double-click input on Mono, selecting and editing notes in
 * the host, moving notes between hosts, and the slide show's timer and Escape key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using pink.data;
using pink.ink;
using pink.xui;
using Xunit;

public class PanelTests
{
	static T Shown<T>(Form form, T panel) where T : Control
	{
		// The control is added before Show, so its handle is created together with the form's.
		form.Controls.Add(panel);
		form.Show();
		return panel;
	}

	static void EachButtonRaisesItsEvent(Control panel, string[,] buttons)
	{
		List<string> raised = Ui.Listen(panel);
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			// The list is cleared for each button, so each click is checked against its own event
			// only. A second event, or none, fails the assertion.
			raised.Clear();
			Ui.Click(Ui.Field<Control>(panel, buttons[i, 0]));
			Assert.Equal(new string[] { buttons[i, 1] }, raised.ToArray());
		}
	}

	[Fact]
	public void EachActionPanelButtonRaisesItsEvent()
	{
		// disableAnnotations and disableAnnotations2 both raise DisableAnnotations, so these two
		// buttons share one event.
		using (Form form = new Form())
			EachButtonRaisesItsEvent(Shown(form, new PinkActionPanel()), new string[,] {
				{ "openButton", "OpenFile" }, { "newInkButton", "NewInk" }, { "editInkButton", "EditInk" },
				{ "deleteInkButton", "DeleteInk" }, { "exportButton", "Export" }, { "mailButton", "Mail" },
				{ "postcardButton", "Postcard" }, { "prefsButton", "Preferences" },
				{ "disableAnnotations", "DisableAnnotations" }, { "disableAnnotations2", "DisableAnnotations" } });
	}

	[Fact]
	public void EachNaviPanelButtonRaisesItsEvent()
	{
		using (Form form = new Form())
			EachButtonRaisesItsEvent(Shown(form, new PinkNaviPanel()), new string[,] {
				{ "prevImageButton", "PreviousImage" }, { "reloadButton", "ReloadImage" }, { "nextImageButton", "NextImage" },
				{ "fitButton", "BestFitImage" }, { "actualSizeButton", "ActualSizeImage" }, { "slideShowButton", "SlideShow" },
				{ "zoomInButton", "ZoomInImage" }, { "zoomOutButton", "ZoomOutImage" }, { "rotateCWButton", "RotateCW" },
				{ "rotateCCWButton", "RotateCCW" }, { "deleteButton", "DeleteImage" }, { "saveButton", "SaveImage" } });
	}

	[Fact]
	public void TheInkToolbarHandsOnThePenOrEraserChosen()
	{
		using (Form form = new Form())
		{
			PinkActionPanel panel = Shown(form, new PinkActionPanel());
			panel.EnableFormatting = true;
			InkPen pen = null;
			Eraser eraser = null;
			bool? selecting = null;
			int deletes = 0;
			panel.SelectPen += delegate(object sender, PenEventArgs e) { pen = e.Pen; };
			panel.SelectEraser += delegate(object sender, EraserEventArgs e) { eraser = e.Eraser; };
			panel.SelectStrokes += delegate(object sender, StateEventArgs e) { selecting = e.Checked; };
			panel.DeleteStrokes += delegate(object sender, EventArgs e) { deletes++; };

			Ui.ClickTool(panel, "PenThin");
			// PenThin gives a plain pen 40 wide. Red then changes only the colour, and Highlighter
			// changes the type to Marker while the colour stays red.
			Assert.Equal(40f, pen.Width);
			Assert.Equal(PenType.Pen, pen.PenType);
			Ui.ClickTool(panel, "Red");
			Assert.Equal(Color.Red, pen.Color);
			Ui.ClickTool(panel, "Highlighter");
			Assert.Equal(PenType.Marker, pen.PenType);
			Assert.Equal(Color.Red, pen.Color);

			Ui.ClickTool(panel, "Large");
			// Large and Strokes each raise SelectEraser with the matching EraserMode.
			Assert.Equal(EraserMode.Large, eraser.EraserMode);
			Ui.ClickTool(panel, "Strokes");
			Assert.Equal(EraserMode.Stroke, eraser.EraserMode);

			Ui.ClickTool(panel, "Select");
			// Select passes true through StateEventArgs, and Delete raises DeleteStrokes exactly
			// once.
			Assert.True(selecting);
			Ui.ClickTool(panel, "Delete");
			Assert.Equal(1, deletes);
		}
	}

	[Fact]
	public void ThePostcardInkPanelDisablesAndEnablesThePenNamed()
	{
		using (Form form = new Form())
		{
			PinkInkPanel panel = Shown(form, new PinkInkPanel());
			panel.EnableFormatting = true;
			InkPen pen = null;
			panel.SelectPen += delegate(object sender, PenEventArgs e) { pen = e.Pen; };

			// While PenThin is disabled, clicking it raises no SelectPen, so pen stays null. Once
			// it is enabled again, the same click gives a pen 40 wide.
			panel.SetPenState("PenThin", false);
			Ui.ClickTool(panel, "PenThin");
			Assert.Null(pen);
			panel.SetPenState("PenThin", true);
			Ui.ClickTool(panel, "PenThin");
			Assert.Equal(40f, pen.Width);
		}
	}

	[Fact]
	public void EveryInkToolIsWithinTheActionPanel()
	{
		using (Form form = new Form())
		{
			PinkActionPanel panel = Shown(form, new PinkActionPanel());
			// the toolbar of PinkActionPanel's inkFormatting, in its 160 px wide panel1
			ToolStrip strip = (ToolStrip)Ui.Field<Control>(panel, "_Form1_Toolbars_Dock_Area_Top").Controls[0];
			foreach (ToolStripItem item in strip.Items)
				Assert.True(item.Placement == ToolStripItemPlacement.Main && strip.ClientRectangle.Contains(item.Bounds), item.Text);
		}
	}

	[Fact]
	public void TwoQuickClicksOnZoomInZoomTwice()
	{
		using (Form form = new Form())
		{
			PinkNaviPanel panel = Shown(form, new PinkNaviPanel());
			Control zoomIn = Ui.Field<Control>(panel, "zoomInButton");
			List<string> raised = Ui.Listen(panel);
			// a click and a quick second one, as Mono's X11 driver hands them: down, up, double-click, up
			foreach (int message in new int[] { 0x201, 0x202, 0x203, 0x202 })
				typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(zoomIn, new object[] { Message.Create(zoomIn.Handle, message, (IntPtr)1, (IntPtr)0x50005) });
			Assert.Equal(new string[] { "ZoomInImage", "ZoomInImage" }, raised.ToArray());
		}
	}

	// A note with title ink, note ink and texts, drawn in a viewer.
	static Annotation Note(Form form, string author)
	{
		Viewer viewer = new Viewer();
		viewer.Size = new Size(300, 200);
		form.Controls.Add(viewer);
		viewer.DisplayMode = pink.ink.DisplayMode.Ink;
		Ui.Drag(Ui.Field<InkPicture>(viewer, "_pink"), new Point(20, 20), new Point(120, 60));
		Annotation note = new Annotation(author);
		Rectangle host = new Rectangle();
		// The same ink bytes and host rectangle serve as both the title ink and the note ink.
		note.TitleInkData = note.OuterInkData = viewer.GetInk(ref host);
		note.TitleHost = note.OuterHost = host;
		note.TitleText = "Holiday";
		note.OuterText = "the sea";
		note.InnerText = "the beach";
		// The viewer is removed once its ink has been copied out; the note keeps only the bytes
		// and the host rectangle.
		form.Controls.Remove(viewer);
		return note;
	}

	[Fact]
	public void ANoteShowsItsInkTextsAndAuthor()
	{
		using (Form form = new Form())
		{
			form.Show();
			AnnotationDisplay display = Shown(form, new AnnotationDisplay(Note(form, "Ann"), new Annotations()));
			// Both ink viewers of the display must hold the single stroke drawn in Note.
			Assert.Equal(1, Ui.Field<InkPicture>(Ui.Field<Viewer>(display, "titleInkViewer"), "_pink").Ink.Strokes.Count);
			Assert.Equal(1, Ui.Field<InkPicture>(Ui.Field<Viewer>(display, "_inkViewerAnnotation"), "_pink").Ink.Strokes.Count);
			Assert.Equal("Holiday", Ui.Field<Control>(display, "titleText").Text);
			Assert.Equal("the sea", Ui.Field<Control>(display, "noteText").Text);
			Assert.Equal("the beach", Ui.Field<Control>(display, "pictureText").Text);
			Assert.Equal("Ann", Ui.Field<Control>(display, "labelAuthor").Text);
		}
	}

	[Fact]
	public void ADisplayWithoutANoteShowsItsTextAndAuthorTabs()
	{
		using (Form form = new Form())
		{
			AnnotationDisplay display = Shown(form, new AnnotationDisplay(null, null));
			Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = Ui.Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(display, "tabAnnotation");
			// The tab rectangles come from the non-public TabBounds method, called by reflection.
			// Each tab is then pressed at its centre.
			Rectangle[] bounds = (Rectangle[])tabs.GetType().GetMethod("TabBounds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tabs, null);
			// the Text tab, then the author's
			Ui.Drag(tabs, new Point(bounds[1].X + bounds[1].Width / 2, bounds[1].Y + bounds[1].Height / 2));
			Ui.Drag(tabs, new Point(bounds[2].X + bounds[2].Width / 2, bounds[2].Y + bounds[2].Height / 2));
			// The author's page must be visible even though the display was built with no note and
			// no notes list.
			Assert.True(Ui.Field<Control>(display, "pageMetaInfo").Visible);
		}
	}

	[Fact]
	public void TheNotesListSelectsByClickAndEditsFromTheEditButton()
	{
		using (Form form = new Form())
		{
			Panel panel = Shown(form, new Panel());
			form.Show();
			AnnotationDisplay first = new AnnotationDisplay(Note(form, "Ann"), null);
			AnnotationDisplay second = new AnnotationDisplay(Note(form, "Bob"), null);
			AnnotationDisplayHost host = new AnnotationDisplayHost(panel, AnnotationHostingLayout.TopDown, false);
			host.Add(new AnnotationDisplay[] { first, second });
			Assert.Equal(2, host.ItemCount);

			AnnotationDisplay[] selection = null;
			AnnotationDisplay edited = null;
			host.SelectionChanged += delegate(AnnotationDisplay[] selected) { selection = selected; };
			host.ItemEdit += delegate(AnnotationDisplay display) { edited = display; };
			// Clicking a display selects it, and SelectionChanged passes the whole selection as an
			// array.
			Ui.Click(second);
			Assert.Equal(new AnnotationDisplay[] { second }, selection);

			// The edit button of an unselected display raises ItemEdit and also moves the
			// selection to that display.
			Ui.Click(Ui.Field<Control>(first, "editButton"));
			Assert.Same(first, edited);
			Assert.Equal(new AnnotationDisplay[] { first }, selection);
		}
	}

	[Fact]
	public void AnEarlierNoteSelectedLeavesTheLaterOneUnselected()
	{
		using (Form form = new Form())
		{
			Panel panel = Shown(form, new Panel());
			AnnotationDisplay first = new AnnotationDisplay(Note(form, "Ann"), null);
			AnnotationDisplay second = new AnnotationDisplay(Note(form, "Bob"), null);
			AnnotationDisplayHost host = new AnnotationDisplayHost(panel, AnnotationHostingLayout.TopDown, false);
			host.Add(new AnnotationDisplay[] { first, second });
			AnnotationDisplay edited = null;
			host.ItemEdit += delegate(AnnotationDisplay display) { edited = display; };

			host.Select(1);
			host.Select(0);
			// while the first note is edited, the second can't be
			host.EnableSelectionChange = false;
			// With selection changes switched off, the other note's edit button raises no
			// ItemEdit.
			Ui.Click(Ui.Field<Control>(second, "editButton"));
			Assert.Null(edited);
		}
	}

	[Fact]
	public void NotesMovedToTheOtherListStayUsable()
	{
		using (Form form = new Form())
		{
			Panel landscape = Shown(form, new Panel());
			Panel portrait = Shown(form, new Panel());
			AnnotationDisplay first = new AnnotationDisplay(Note(form, "Ann"), null);
			AnnotationDisplayHost from = new AnnotationDisplayHost(landscape, AnnotationHostingLayout.TopDown, false);
			AnnotationDisplayHost to = new AnnotationDisplayHost(portrait, AnnotationHostingLayout.LeftRight, false);
			from.Add(first);

			// swap moves the displays into a host with another layout. They must stay undisposed
			// and be reachable there by index.
			from.swap(to);
			Assert.Equal(0, from.ItemCount);
			Assert.Same(first, to.GetControl(0));
			Assert.False(first.IsDisposed);
		}
	}

	[Fact]
	public void TheSlideShowShowsEachPictureAndItsNotesAndClosesOnEscape()
	{
		using (Form form = new Form())
		{
			form.Show();
			// The note is saved into slide1.jpg inside the using block, while the form and its
			// viewer still exist.
			TestPictures.Save("slide1.jpg", "data/exif.jpg", Note(form, "Ann"));
		}
		SlideShow show = new SlideShow();
		show.Images = new string[] { "slide1.jpg", "data/exif.jpg" };
		show.ImageIndex = 0;
		show.ShowAnnotations = show.ShowInnerAnnotation = show.ShowOuterAnnotation = true;
		show.Show();
		Viewer viewer = Ui.Field<Viewer>(show, "_viewer");
		// The timer handler is invoked directly with a null sender, so each call moves on one
		// picture without waiting for the interval.
		Action tick = delegate { typeof(SlideShow).GetMethod("_timer_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(show, new object[] { null, EventArgs.Empty }); };

		// a picture with notes comes with its first note below it
		tick();
		Assert.Equal("slide1.jpg", viewer.ImageName);
		// slide1.jpg is expected at this exact size, much larger than the 16 by 12 sample, because
		// its first note is drawn below the picture.
		Assert.Equal(new Size(920, 12 + 2 * 25 + 3 * 193), viewer.Image.Size);
		tick();
		Assert.Equal("data/exif.jpg", viewer.ImageName);
		Assert.Equal(new Size(16, 12), viewer.Image.Size);
		// After the last picture the show wraps round to the first.
		tick();
		Assert.Equal("slide1.jpg", viewer.ImageName);

		// OnKeyUp is called by reflection with Escape, and the slide show must end up disposed,
		// not just hidden.
		typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(show, new object[] { new KeyEventArgs(Keys.Escape) });
		Assert.True(show.IsDisposed);
	}
}

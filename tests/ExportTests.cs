using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Ink;
using pink.data;
using pink.ink;
using pink.main;
using Xunit;

public class ExportTests
{
	// Three pictures in a fresh export/src, each with three notes with title ink: a red
	// "Holiday", a green "Beach" and a blue "Sea".
	static ArrayList Pictures()
	{
		return Pictures("Holiday", "Beach", "Sea");
	}

	// The same with the three notes' titles given.
	static ArrayList Pictures(params string[] titles)
	{
		if (Directory.Exists("export"))
			Directory.Delete("export", true);
		Directory.CreateDirectory("export/src");
		byte[] ink;
		Rectangle host = new Rectangle();
		using (Form form = new Form())
		{
			Viewer viewer = new Viewer();
			viewer.Size = new Size(300, 100);
			form.Controls.Add(viewer);
			form.Show();
			viewer.DisplayMode = pink.ink.DisplayMode.Ink;
			Ui.Drag(Ui.Field<InkPicture>(viewer, "_pink"), new Point(20, 20), new Point(120, 60));
			ink = viewer.GetInk(ref host);
		}
		ArrayList files = new ArrayList();
		Color[] colours = { Color.Red, Color.Lime, Color.Blue };
		foreach (string name in new string[] { "a.jpg", "b.jpg", "c.jpg" })
		{
			Annotation[] notes = new Annotation[titles.Length];
			for (int i = 0; i < titles.Length; i++)
			{
				notes[i] = new Annotation("Ann");
				notes[i].TitleText = titles[i];
				notes[i].TitleInkData = ink;
				notes[i].TitleHost = host;
				notes[i].BackColor = colours[i];
			}
			string file = Path.GetFullPath("export/src/" + name);
			TestPictures.Save(file, "data/exif.jpg", notes);
			files.Add(file);
		}
		return files;
	}

	// What FormMain.export does with the pictures of the folder (less its sound), the dialog
	// answered by the user's part, run from a timer while it is open.
	static void Export(ArrayList images, Action<FormExport> user)
	{
		using (FormExport fe = new FormExport())
		{
			fe.FileList = images;
			fe.SelectedFileIndex = 0;
			using (Ui.Answer(delegate(Form f)
			{
				try { user(fe); }
				finally { fe.Close(); }
			}))
				fe.ShowDialog();
		}
	}

	// The user types the folder and presses Export.
	static void ExportTo(FormExport fe, string folder)
	{
		Ui.Field<Control>(fe, "destDirTbx").Text = Path.GetFullPath(folder);
		Ui.Click(Ui.Field<Control>(fe, "exportBtn"));
	}

	// The colour of the note below an exported picture, by its strongest channel, or null for a
	// picture exported without a note.
	static string Note(string file)
	{
		using (Bitmap picture = new Bitmap(file))
		{
			if (picture.Size == new Size(16, 12))
				return null;
			Color c = picture.GetPixel(picture.Width / 2, picture.Height / 2);
			return c.R > c.G && c.R > c.B ? "Red" : c.G > c.B ? "Green" : "Blue";
		}
	}

	static string[] Exported(string folder)
	{
		return Directory.GetFiles(folder).Select(f => Path.GetFileName(f) + " " + Note(f)).OrderBy(f => f).ToArray();
	}

	[Fact]
	public void TheTickedPicturesAreExportedWithTheFirstOrTheLastNote()
	{
		ArrayList images = Pictures();
		Export(images, delegate(FormExport fe)
		{
			Ui.Field<ListView>(fe, "filesLvw").Items[2].Checked = false;
			ExportTo(fe, "export/first");
			Ui.Click(Ui.Field<Control>(fe, "selectLastRbt"));
			ExportTo(fe, "export/last");
			Ui.Click(Ui.Field<Control>(fe, "finishButton"));
		});
		Assert.Equal(new string[] { "a.jpg Red", "b.jpg Red" }, Exported("export/first"));
		Assert.Equal(new string[] { "a.jpg Blue", "b.jpg Blue" }, Exported("export/last"));
	}

	[Fact]
	public void EachPictureIsExportedWithTheNoteOfTheChosenTitle()
	{
		ArrayList images = Pictures();
		Export(images, delegate(FormExport fe)
		{
			Ui.Click(Ui.Field<Control>(fe, "selectCustomRbt"));
			ComboBox titles = Ui.Field<ComboBox>(fe, "titlesCbx");
			titles.SelectedIndex = titles.Items.IndexOf("Beach");
			ExportTo(fe, "export/title");
			Ui.Click(Ui.Field<Control>(fe, "finishButton"));
		});
		Assert.Equal(new string[] { "a.jpg Green", "b.jpg Green", "c.jpg Green" }, Exported("export/title"));
	}

	[Fact]
	public void TheChosenTitleStaysChosenAfterANoteWithoutTitle()
	{
		ArrayList images = Pictures("", "Beach", "Sea");
		Export(images, delegate(FormExport fe)
		{
			Ui.Click(Ui.Field<Control>(fe, "selectCustomRbt"));
			ComboBox titles = Ui.Field<ComboBox>(fe, "titlesCbx");
			titles.SelectedIndex = titles.Items.IndexOf("Beach");
			Assert.Equal("Beach", titles.SelectedItem);
			ExportTo(fe, "export/title");
			Ui.Click(Ui.Field<Control>(fe, "finishButton"));
		});
		Assert.Equal(new string[] { "a.jpg Green", "b.jpg Green", "c.jpg Green" }, Exported("export/title"));
	}
}

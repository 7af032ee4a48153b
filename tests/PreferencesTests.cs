/*
 * Tests the Preferences dialog by showing it modally and working its controls from a Ui.Answer
 * delegate. Any other form that opens meanwhile is treated as a message box: its text is collected
 * and the form is closed. Values are changed on several tabs, and reading the preferences file
 * back checks what was saved. The tests share the PreferencesManager singleton, so each sets the
 * keys it depends on first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using pink.controls;
using pink.ink;
using pink.main;
using Xunit;

public class PreferencesTests
{
	public PreferencesTests()
	{
		// xUnit builds a new instance for each test, so StartupPath points at pink.main.exe before
		// every test, where WavPlayer and the Sound tab look for themes.
		Ui.RunAsProgram();
	}

	// What FormMain.setPreferences does up to the dialog's answer (FormMain can't be built past its
	// licence); answer works the dialog, and the message boxes it raises are closed and their texts
	// kept in messages.
	static DialogResult SetPreferences(Action<Preferences> answer, out string messages)
	{
		// the viewer's recognizers: none, the ink stand-in has no recognizer
		Viewer viewer = new Viewer();
		Preferences preferences = new Preferences();
		preferences.Recognizers = viewer.Recognizers;
		preferences.Recognizer = viewer.Recognizer;
		WavPlayer.Play("preferences");
		string texts = "";
		DialogResult result;
		// The preferences form goes to answer. Every other form's text is read and the form is
		// closed, so no message box blocks ShowDialog.
		using (Ui.Answer(delegate(Form f)
		{
			if (f == preferences)
				answer(preferences);
			else
			{
				// Texts are joined without separators, so an empty result means no message box
				// opened.
				texts += Ui.Field<string>(f, "msgbox_text");
				f.Close();
			}
		}))
			result = preferences.ShowDialog();
		messages = texts;
		return result;
	}

	[Fact]
	public void ValuesChangedOnEachTabAreSavedAndReadBack()
	{
		PreferencesManager pm = PreferencesManager.Instance;
		// Deleting the file means the later Load sees only what the dialog saved.
		File.Delete(pm.PreferencesUrl);
		pm.SetValue("Common", "Author", "Ann");
		pm.SetValue("Common", "RightHander", true);
		pm.SetValue("Annotations", "StartAnnotationBesidePictureOnNew", false);
		pm.SetValue("SlideShow", "TimerImage", 7000);
		pm.SetValue("SlideShow", "BkgColor", "NC:Black");
		pm.SetValue("Sound", "SoundOn", true);
		pm.SetValue("Sound", "SoundTheme", "none");
		pm.SetValue("Search", "Catalog", "Web");

		string serial = null, theme = null, messages;
		int catalogues = -1;
		Image picture = null;
		DialogResult result = SetPreferences(delegate(Preferences p)
		{
			// Read inside the answer, while the dialog's controls are live.
			serial = Ui.Field<Label>(p, "lblSerialNumber").Text;
			catalogues = Ui.Field<ListBox>(p, "lbxCatalogs").Items.Count;
			Ui.Field<TextBox>(p, "tbAuthor").Text = "Bob";
			// Index 1 is saved as RightHander false.
			Ui.Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(p, "handModeOpt").CheckedIndex = 1;
			Ui.Field<CheckBox>(p, "startAnnotationBesidePictureChk").Checked = true;
			// Nine seconds is stored as 9000 milliseconds.
			Ui.Field<NumericUpDown>(p, "neDelayBetweenImages").Value = 9;
			// Navy comes back as "NC:Navy".
			Ui.Field<Infragistics.Win.UltraWinEditors.UltraColorPicker>(p, "slideShowBkgColor").Color = Color.Navy;
			Ui.Field<CheckBox>(p, "soundOnChk").Checked = false;
			ComboBox themes = Ui.Field<ComboBox>(p, "soundThemeCbx");
			themes.SelectedIndex = themes.Items.IndexOf("p'Ink Default");
			theme = themes.Text;
			picture = Ui.Field<Label>(p, "soundThemePicture").Image;
			Ui.Click(Ui.Field<Control>(p, "btnOK"));
		}, out messages);

		Assert.Equal(DialogResult.OK, result);
		Assert.Equal("", messages);
		// the About tab: the licence stand-in refuses
		Assert.Equal("Serial Number: not available", serial);
		// the Search tab: no Indexing Service, no catalogue
		Assert.Equal(0, catalogues);
		// the Sound tab lists the theme shipped beside the program and shows its picture
		Assert.Equal("p'Ink Default", theme);
		Assert.Equal(new Size(42, 30), picture.Size);

		string[,] keys = { { "Common", "Author" }, { "Common", "RightHander" }, { "Annotations", "StartAnnotationBesidePictureOnNew" },
			{ "SlideShow", "TimerImage" }, { "SlideShow", "BkgColor" }, { "Sound", "SoundOn" }, { "Sound", "SoundTheme" }, { "Search", "Catalog" } };
		// Each key is cleared in memory, so the values checked after Load come from the saved
		// file.
		for (int i = 0; i < keys.GetLength(0); i++)
			pm.SetValue(keys[i, 0], keys[i, 1], null);
		pm.Load();
		Assert.Equal("Bob", pm.GetValue("Common", "Author"));
		Assert.Equal(false, pm.GetValue("Common", "RightHander"));
		Assert.Equal(true, pm.GetValue("Annotations", "StartAnnotationBesidePictureOnNew"));
		Assert.Equal(9000, pm.GetValue("SlideShow", "TimerImage"));
		Assert.Equal("NC:Navy", pm.GetValue("SlideShow", "BkgColor"));
		Assert.Equal(false, pm.GetValue("Sound", "SoundOn"));
		Assert.Equal("p'Ink Default", pm.GetValue("Sound", "SoundTheme"));
		// "Web" comes back as "System" with no catalogue listed.
		Assert.Equal("System", pm.GetValue("Search", "Catalog"));
	}

	[Fact]
	public void TheCreditsStopWhenTheDialogCloses()
	{
		Timer credits = null;
		string messages;
		DialogResult result = SetPreferences(delegate(Preferences p)
		{
			// Captured while the dialog is shown, so it can be checked after the dialog closes.
			credits = Ui.Field<Timer>(p, "_creditsTimer");
			Assert.True(credits.Enabled);
			Ui.Click(Ui.Field<Control>(p, "btnCancel"));
		}, out messages);
		Assert.Equal(DialogResult.Cancel, result);
		Assert.False(credits.Enabled);
	}

	[Fact]
	public void TheFilterSwitchReportsThatMonoCanNotRegisterThePlugIn()
	{
		PreferencesManager pm = PreferencesManager.Instance;
		// Starting from false means checking the box changes the value.
		pm.SetValue("Search", "EnablePinkIFilter", false);
		string messages;
		DialogResult result = SetPreferences(delegate(Preferences p)
		{
			Ui.Field<CheckBox>(p, "enablePinkIFilterChk").Checked = true;
			Ui.Click(Ui.Field<Control>(p, "btnOK"));
		}, out messages);

		// the assembly the app setting names loads, and Mono's RegistrationServices has no
		// RegisterAssembly: the code reports it, then saves and closes
		Assert.Equal("Can not apply Preferences" + Environment.NewLine + Environment.NewLine + new NotImplementedException().Message, messages);
		// The dialog still closes with OK and saves the switch, despite the message.
		Assert.Equal(DialogResult.OK, result);
		Assert.Equal(true, pm.GetValue("Search", "EnablePinkIFilter"));
	}
}

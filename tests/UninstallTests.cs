/*
 * Tests the uninstall in pink.main.Installer. Installed builds an installed state on disk and in
 * the registry, and Uninstall answers the uninstall dialog by setting its checkboxes and clicking
 * a button. Each test then checks which folders, preference file and registry keys remain. Both
 * tests begin with Installed because they share working-directory folders and registry keys.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using pink.controls;
using pink.dialogs;
using pink.main;
using Xunit;

public class UninstallTests
{
	// The user's folders, named in the preferences file, and the .jpg files opened by p'Ink, as
	// FileTypeAssociationDialog leaves them; the preferences in memory then name other folders,
	// as in the installer host, which never read the file.
	static PreferencesManager Installed()
	{
		foreach (string dir in new string[] { "sent", "backup" })
		{
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "PinkMail.jpg"), "");
		}
		// Passing false clears keys left from an earlier run without throwing when they are
		// absent.
		Registry.ClassesRoot.DeleteSubKeyTree("pinkfile", false);
		Registry.LocalMachine.DeleteSubKeyTree(@"Software\QuadaTra\pink", false);
		// Sets jpegfile as the .jpg default beforehand, so the first test can check that this
		// value comes back after uninstall.
		Registry.ClassesRoot.CreateSubKey(".jpg").SetValue(null, "jpegfile");
		ShellExtension.AssociateProgram(Application.ExecutablePath, "pink.main.exe", Application.ExecutablePath, 0, ".jpg", "pinkfile", "p'Ink Picture");

		PreferencesManager pm = PreferencesManager.Instance;
		pm.SetValue("Common", "SentItems", Path.GetFullPath("sent"));
		pm.SetValue("Common", "BackupDirectory", Path.GetFullPath("backup"));
		// Only the sent and backup paths reach the file; the next two values stay in memory, so
		// deleting sent shows the uninstall reads the saved file.
		pm.Save();
		pm.SetValue("Common", "SentItems", Path.GetFullPath("other-sent"));
		pm.SetValue("Common", "BackupDirectory", Path.GetFullPath("other-backup"));
		return pm;
	}

	// Runs the uninstall as the installer host does, answering its dialog with the choices.
	static void Uninstall(bool sentItems, bool backupPictures, bool preferences, string button)
	{
		using (Ui.Answer(delegate(Form form)
		{
			Ui.Field<CheckBox>(form, "chkSentItems").Checked = sentItems;
			Ui.Field<CheckBox>(form, "chkBackupPictures").Checked = backupPictures;
			Ui.Field<CheckBox>(form, "chkPreferences").Checked = preferences;
			Ui.Click(Ui.Field<Button>(form, button));
		}))
			new pink.main.Installer().Uninstall(new Hashtable());
	}

	[Fact]
	public void UninstallingDeletesWhatIsTickedAndRestoresThePictures()
	{
		PreferencesManager pm = Installed();
		// Sent items and preferences are ticked but backup is not, so sent goes and backup keeps
		// its picture.
		Uninstall(true, false, true, "btnOk");

		Assert.False(Directory.Exists("sent"));
		Assert.True(File.Exists(Path.Combine("backup", "PinkMail.jpg")));
		Assert.False(File.Exists(pm.PreferencesUrl));
		Assert.Equal("jpegfile", Registry.ClassesRoot.OpenSubKey(".jpg").GetValue(null));
		Assert.Null(Registry.ClassesRoot.OpenSubKey("pinkfile"));
		Assert.Null(Registry.ClassesRoot.OpenSubKey(@"Applications\pink.main.exe"));
		Assert.Null(Registry.LocalMachine.OpenSubKey(@"Software\QuadaTra\pink"));
	}

	[Fact]
	public void CancellingTheUninstallDialogDeletesNothing()
	{
		PreferencesManager pm = Installed();
		// Everything is ticked, yet cancelling must leave all three in place.
		Uninstall(true, true, true, "btnCancel");

		Assert.True(File.Exists(Path.Combine("sent", "PinkMail.jpg")));
		Assert.True(File.Exists(Path.Combine("backup", "PinkMail.jpg")));
		Assert.True(File.Exists(pm.PreferencesUrl));
	}
}

/*
 * Runs the built program under Mono and checks that it reaches the licence check and exits with
 * code 0. It also drives the Yes and No buttons of the file-type dialog and checks the registry
 * entries and the stored preference they produce. Both tests change state outside the test: one
 * starts a child process and the other writes to the registry.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using pink.controls;
using pink.dialogs;
using Xunit;

public class MainTests
{
	[Fact]
	public void TheProgramStartsAndEndsAtTheLicenceCheck()
	{
		// Mono's trace option prints the named exception when it is thrown, so the output shows
		// that LicenseException was raised.
		ProcessStartInfo start = new ProcessStartInfo("mono", "--trace=E:System.ComponentModel.LicenseException pink.main.exe");
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		using (Process program = Process.Start(start))
		{
			// Output is read asynchronously before waiting, so a full output pipe cannot block the
			// child while WaitForExit runs.
			System.Threading.Tasks.Task<string> output = program.StandardOutput.ReadToEndAsync();
			// a bug-report offer or any other message would wait for an answer
			bool ended = program.WaitForExit(60000);
			// After 60 seconds the process is killed, so a hung program fails the test instead of
			// staying alive.
			if (!ended)
				program.Kill();
			Assert.True(ended);
			Assert.Equal(0, program.ExitCode);
			Assert.Contains("LicenseException", output.Result);
		}
	}

	[Fact]
	public void TheFileTypeAnswerReachesTheRegistryAndThePreference()
	{
		// as on a machine where another program opens the pictures
		Registry.ClassesRoot.DeleteSubKeyTree("pinkfile", false);
		// .jpg starts out mapped to another type, so pressing Yes must replace that type and keep
		// the old one.
		Registry.ClassesRoot.CreateSubKey(".jpg").SetValue(null, "jpegfile");
		using (FileTypeAssociationDialog dialog = new FileTypeAssociationDialog())
		{
			dialog.Show();
			Ui.Click(Ui.Field<Control>(dialog, "btnYes"));
		}
		Assert.Equal(true, PreferencesManager.Instance.GetValue("Internal", "FileTypesAssociated"));
		Assert.Equal("pinkfile", Registry.ClassesRoot.OpenSubKey(".jpg").GetValue(null));
		Assert.Equal("pinkfile", Registry.ClassesRoot.OpenSubKey(".jpeg").GetValue(null));
		// The open command quotes both the executable path and %1, so paths with spaces stay a
		// single argument.
		Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", Registry.ClassesRoot.OpenSubKey(@"pinkfile\shell\open\command").GetValue(null));
		Assert.Equal("pink.main.exe", Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.jpg").GetValue("Application"));
		// the program that opened the pictures before is kept for uninstalling
		Assert.Equal("jpegfile", Registry.LocalMachine.OpenSubKey(@"Software\QuadaTra\pink\Restore\.jpg").GetValue("FileType"));

		using (FileTypeAssociationDialog dialog = new FileTypeAssociationDialog())
		{
			dialog.Show();
			// After No, only the preference is checked; the registry is left as Yes set it.
			Ui.Click(Ui.Field<Control>(dialog, "btnNo"));
		}
		Assert.Equal(false, PreferencesManager.Instance.GetValue("Internal", "FileTypesAssociated"));
	}
}

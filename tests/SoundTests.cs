using System;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Xunit;

public class SoundTests
{
	// each sound the code plays through WavPlayer.Play (FormMain, FormBugReport, FormMail)
	static readonly string[] Sounds = { "actualsize", "bestfit", "closeslider", "delete", "edit", "export", "flipleft",
		"flipright", "mail", "new", "next", "open", "openslider", "postcard", "preferences", "prev", "recycle", "reload",
		"save", "sendmail", "slideshow", "zoomin", "zoomout" };

	[Fact]
	public void EachSoundTheCodePlaysIsAWavFileOfTheDefaultThemeBesideTheProgram()
	{
		Ui.RunAsProgram();
		foreach (string sound in Sounds)
		{
			// where WavPlayer.Play looks with the default theme; Play hands the file to the
			// stand-in's PlaySound, which plays nothing here (ALSA opens no device), so the test
			// reads the file as Mono's player does
			string file = string.Join(Path.DirectorySeparatorChar.ToString(), Application.StartupPath, "Themes", "p'Ink Default", "Sounds", sound + ".wav");
			using (Stream wav = File.OpenRead(file))
				Activator.CreateInstance(typeof(SoundPlayer).Assembly.GetType("Mono.Audio.WavData"), wav);
		}
	}
}

using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Media;
using System.IO;
using System.Windows.Forms;
using pink.controls;

namespace pink.main
{
	/// <summary>
	/// Provides utility methods for playing .wav files
	/// </summary>
	public class WavPlayer
	{
        /// <summary>
        /// Constructor for a WavPlayer object
        /// </summary>
		public WavPlayer()
		{
		}

		/// <summary>
		/// Plays the sound with the given name
		/// </summary>
        /// <param name="soundName">Name of the sound without the .wav file extension</param>
        public static void Play(string soundName)
        {
            string file = "";
            // Any exception, including a failed cast of a stored preference, is swallowed so
            // playback never interrupts data entry.
            try
            {
                PreferencesManager preferencesManager = PreferencesManager.Instance;
                // Sound plays only when the "Sound/SoundOn" preference is true; an unset
                // preference defaults to on.
                if ((bool)preferencesManager.GetValue("Sound", "SoundOn", true))
                {
                    // Path is StartupPath\Themes\<SoundTheme>\Sounds\<soundName>.wav, with "p'Ink
                    // Default" as the theme when none is set.
                    file = Application.StartupPath + Path.DirectorySeparatorChar + "Themes" + Path.DirectorySeparatorChar + (string)preferencesManager.GetValue("Sound", "SoundTheme", "p'Ink Default") + Path.DirectorySeparatorChar +
                        "Sounds" + Path.DirectorySeparatorChar + soundName + ".wav";
                    // A missing file is skipped without error, so themes may leave out any sound.
                    if (File.Exists(file))
                    {
						Infragistics.Win.UltraControlBase.PlaySound(file);
                    }
                }
            }
            catch (Exception)
            {
                // Reading sound file failed
            }
        }
    }
}

using System;
using System.Windows.Forms;
using System.IO;

namespace pink.main
{
	/// <summary>
	/// The WavPlayer class plays the WAV sound files.
	/// </summary>
	public class WavPlayer{

		/// <summary>
		/// Creates a new WavPlayer.
		/// </summary>
		public WavPlayer(){
		}
		
		/// <summary>
		/// Plays a sound.
		/// </summary> 
		/// <param name="soundName">sound file name</param>
		public static void Play(string soundName)
		{
			string sound = "";
			// Any failure, including a missing preference or a playback error, is swallowed, so a
			// sound request never throws.
			try
			{
				pink.controls.PreferencesManager pm = pink.controls.PreferencesManager.Instance;
				// Sound plays by default when no SoundOn preference is stored.
				if((bool)pm.GetValue("Sound", "SoundOn", true)) {
					// Path is StartupPath\Themes\<SoundTheme>\Sounds\<soundName>.wav; the theme
					// falls back to "p'Ink Default" when unset.
					sound = Application.StartupPath  + Path.DirectorySeparatorChar + "Themes" + Path.DirectorySeparatorChar + (string)pm.GetValue("Sound", "SoundTheme", "p'Ink Default") + Path.DirectorySeparatorChar + "Sounds" + Path.DirectorySeparatorChar + soundName + ".wav";
					if(File.Exists(sound))
					{
						new pink.main.WavPlayer();
						Infragistics.Win.UltraControlBase.PlaySound(sound);
					}
				}
			}
			catch(Exception)
			{
			}
		}
	}

}

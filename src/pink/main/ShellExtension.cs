/*
 * Registers a program as the opener of a file extension in the Windows registry and can undo that
 * later. AssociateProgram first calls SaveOriginalProgram, which stores the extension's current
 * file type and Explorer per-user choice under Restore keys. It then writes the Applications
 * entry, the file type with its description, icon and open command, points the extension at that
 * type, and sets the per-user Explorer choice. RestoreProgram writes the saved values back, while
 * clearFileType and clearApplication delete keys the association created. The save has to run
 * before anything is changed, or it would store the new values.
 */
using System;

namespace pink.main
{
	public class ShellExtension
	{
		public ShellExtension()
		{
		}

        /// <summary>
        /// Existing icon and open-command keys are left as they are, so a later call with another
        /// program path does not replace them. Only the description, the extension's type and the
        /// per-user choice are updated on every call. The method returns true when it completes;
        /// registry errors outside the extension step are thrown.
        /// </summary>
        public static bool AssociateProgram(string openProgramPath, 
											string binaryName, 
											string iconProgramPath, 
											int iconIndex, 
											string extension,
											string fileType,
											string fileDescription)
		{
			// Runs before any write, so the saved values are the ones in place before this call.
			// Its result is ignored.
			SaveOriginalProgram(openProgramPath, 
								binaryName, 
								iconProgramPath, 
								iconIndex, 
								extension, 
								fileType, 
								fileDescription);

            //HKEY_CLASSES_ROOT\Applications\<binary>
            string subKeyName = "Applications\\" + binaryName;
            // Only creates the key; nothing is written under it here.
            if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName) == null)
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subKeyName);

            //HKEY_CLASSES_ROOT\<file type>
            //	Flags this file as having an icon and shell command
            Microsoft.Win32.RegistryKey rk = null;
            if ((rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileType)) == null)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(fileType);
            }
            // OpenSubKey returns a read-only key, so the key is reopened writable before the
            // description is set. The write is skipped when the description is empty or already
            // equal, ignoring case.
            if ((fileDescription.Length > 0) && (rk.GetValue("", "").ToString().ToLower() != fileDescription.ToLower()))
            {
                rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileType, true);
                rk.SetValue(null, fileDescription);
            }

            //HKEY_CLASSES_ROOT\<file type>\DefaultIcon
            //	Associate icon with picture files
            rk = null;
            subKeyName = fileType + "\\DefaultIcon";
            // Written only when the key is new, as the quoted icon program path followed by a
            // comma and the icon index.
            if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName) == null)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subKeyName);
                rk.SetValue("", "\"" + iconProgramPath + "\"," + iconIndex.ToString());
            }

            //HKEY_CLASSES_ROOT\<file type>\shell\open\command
            //	Associate open action with picture files
            rk = null;
            subKeyName = fileType + "\\shell\\open\\command";
            if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName) == null)
            {
                rk = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subKeyName);
                // The shell replaces %1 with the path of the file being opened. Quoting both parts
                // keeps paths that contain spaces intact.
                rk.SetValue("", "\"" + openProgramPath + "\" \"%1\"");
            }

            //HKEY_CLASSES_ROOT\<extension>
            //	Associate standard picture file with icon and shell command
            rk = null;
            // Failures while pointing the extension at the file type are swallowed, so the
            // per-user step below still runs.
            try
            {
                if ((rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension)) == null)
                {
                    rk = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(extension);
                    rk.SetValue(null, fileType);
                }
                else
                {
                    if (rk.GetValue("", "").ToString().ToLower() != fileType.ToLower())
                    {
                        rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension, true);
                        rk.SetValue(null, fileType);
                    }
                }
                rk = null;
            }
            catch (Exception)
            {
            }

            //HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\<extension>
            //	Overrides any previous windows file ownership
            subKeyName = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + extension;
            // CreateSubKey opens the key writable whether or not it already exists. Progid was
            // already saved by SaveOriginalProgram, so removing it here leaves only the
            // Application value written just above.
            rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKeyName);
            rk.SetValue("Application", binaryName);
            if (rk.GetValue("Progid") != null) rk.DeleteValue("Progid");

			return true;
		}

        /// <summary>
        /// Saves only values set by another program: the extension's file type under the
        /// machine-wide Restore key, and Explorer's Application and Progid under the per-user one.
        /// A type or application equal to the one being installed is not stored, so associating
        /// twice does not overwrite the saved original with itself. Any exception returns false.
        /// </summary>
        public static bool SaveOriginalProgram(string openProgramPath, 
												string binaryName, 
												string iconProgramPath, 
												int iconIndex, 
												string extension, 
												string fileType, 
												string fileDescription)
        {
            try
            {
                // CreateSubKey opens or creates, so both Restore keys exist once this succeeds. A
                // failure here returns false before anything is saved.
                Microsoft.Win32.RegistryKey rkLM = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\QuadaTra\\pink\\Restore");
                Microsoft.Win32.RegistryKey rkCU = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\QuadaTra\\pink\\Restore");
                if ((rkLM != null) && (rkCU != null))
                {
                    Microsoft.Win32.RegistryKey extensionSubKeyLM = rkLM.CreateSubKey(extension);
                    Microsoft.Win32.RegistryKey extensionSubKeyCU = rkCU.CreateSubKey(extension);
                    if ((extensionSubKeyLM != null) && (extensionSubKeyCU != null))
                    {
                        string openFileType = "";
                        string openApplication = "";
                        string progId = "";

                        Microsoft.Win32.RegistryKey rkFT = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension);
                        if (rkFT != null)
                        {
                            openFileType = rkFT.GetValue(null, "").ToString();
                        }

                        Microsoft.Win32.RegistryKey rkFE = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + extension);
                        if (rkFE != null)
                        {
                            openApplication = rkFE.GetValue("Application", "").ToString();
                            progId = rkFE.GetValue("Progid", "").ToString();
                        }

                        if ((openFileType.Length > 0) &&
                            (openFileType.ToLower() != fileType.ToLower()))
                        {
                            extensionSubKeyLM.SetValue("FileType", openFileType);
                        }

                        if ((openApplication.Length > 0) &&
                            (openApplication.ToLower() != binaryName.ToLower()))
                        {
                            extensionSubKeyCU.SetValue("Application", openApplication);
                        }

                        if (progId.Length > 0)
                            extensionSubKeyCU.SetValue("Progid", progId);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes back only saved, non-empty values, and only into keys that still exist; the saved
        /// values stay in place afterwards. The Restore keys are created if missing, so a call with
        /// nothing saved changes nothing and returns true.
        /// </summary>
        public static bool RestoreProgram(string extension)
        {
            try
            {
                Microsoft.Win32.RegistryKey rkLM = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\QuadaTra\\pink\\Restore");
                Microsoft.Win32.RegistryKey rkCU = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\QuadaTra\\pink\\Restore");
                if ((rkLM != null) && (rkCU != null))
                {
                    Microsoft.Win32.RegistryKey extensionSubKeyLM = rkLM.CreateSubKey(extension);
                    Microsoft.Win32.RegistryKey extensionSubKeyCU = rkCU.CreateSubKey(extension);
                    if ((extensionSubKeyLM != null) && (extensionSubKeyCU != null))
                    {
                        string openFileType = extensionSubKeyLM.GetValue("FileType", "").ToString();
                        string openApplication = extensionSubKeyCU.GetValue("Application", "").ToString();
                        string progId = extensionSubKeyCU.GetValue("Progid", "").ToString();

                        Microsoft.Win32.RegistryKey rkFT = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension, true);
                        if ((rkFT != null) && (openFileType.Length > 0))
                        {
                            rkFT.SetValue(null, openFileType);
                        }

                        Microsoft.Win32.RegistryKey rkFE = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\" + extension, true);
                        if (rkFE != null)
                        {
                            if (openApplication.Length > 0)
                                rkFE.SetValue("Application", openApplication);
                            if (progId.Length > 0)
                                rkFE.SetValue("Progid", progId);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the file type key together with its subkeys, such as DefaultIcon and
        /// shell\open\command. A missing key is not an error, and any exception returns false. The
        /// read handle is closed before the tree is deleted.
        /// </summary>
        public static bool clearFileType(string fileType)
		{
			try
			{
                Microsoft.Win32.RegistryKey rkFT = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(fileType);
                if (rkFT != null)
                {
                    rkFT.Close();
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(fileType);
                }
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same pattern for the Applications entry that AssociateProgram creates.
		/// </summary>
		public static bool clearApplication(string application)
		{
			try
			{
				// HKEY_CLASSES_ROOT\Applications\<application>
				string subKeyName = "Applications\\" + application;
                Microsoft.Win32.RegistryKey rkFT = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName);
                if (rkFT != null)
                {
                    rkFT.Close();
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(subKeyName);
                }
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
    }
}

/*
 * Hooks custom steps into the .NET install framework for this application. Install runs the
 * standard base installers, logs any failure to the console and rethrows it. Uninstall first loads
 * stored preferences and shows a dialog for choosing which user data to remove, then deletes the
 * chosen folders or the preferences file. It then restores the image file associations, removes
 * the application and file-type entries, and deletes the program's registry tree. The base
 * uninstall runs last in a finally block, whatever happened before.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using pink.controls;
using pink.dialogs;

namespace pink.main
{
	/// <summary>
	/// This class is used by the Framework to perform install and uninstall tasks.
	/// </summary>
	[RunInstallerAttribute(true)]
	public class Installer: System.Configuration.Install.Installer
	{
		#region fields
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		#endregion

		public Installer()
		{
			// This call is required by the Designer.
			InitializeComponent();
	
		}
		
		#region Dispose
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer-added parts create it, so the check avoids
            // disposing nothing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Installer1
			// 
		}
		#endregion
		
		#region OnInstall
		/// <summary>
		/// Runs the standard install.
		/// </summary>
		/// <param name="stateServer"></param>
		public override void Install(IDictionary stateServer)
		{
			try 
			{
				base.Install(stateServer);
			}
			catch(Exception e) 
			{
				// Install failures are written to the console and passed on, so the installer
				// rolls back.
				Console.WriteLine( "An exception was thrown during installation:\n"+ e.ToString() );
				// A bare throw keeps the original stack trace on the exception that is passed on.
				throw;
			}
		}
		
		#endregion
		#region OnUnInstall
		public override void Uninstall (IDictionary  stateServer) 
		{
			try 
			{
				// The singleton is loaded before the dialog so GetValue and PreferencesUrl below
				// reflect the stored settings.
				PreferencesManager pm = PreferencesManager.Instance ; 
				pm.Load();
				
				UninstallDialog dlg = new UninstallDialog();
				dlg.ShowDialog();

				// Cancel skips only the user-data deletions; file associations, registration
				// entries and registry keys are still removed below.
				if (dlg.DialogResult != DialogResult.Cancel) 
				{
				

					if (dlg.SentItems) 
					{
						try 
						{
							// This path under the user's Personal folder is only the fallback,
							// used when the preferences hold no SentItems value.
							string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + "My Pink" + System.IO.Path.DirectorySeparatorChar + "Sent Items"  ;
							string csi = (string)pm.GetValue("Common","SentItems",dir) ; 
							if (System.IO.Directory.Exists(csi)) 
							{
								// Recursive delete removes all contents; a failure is reported in
								// a message box and the remaining options still run.
								System.IO.Directory.Delete(csi,true);
							}
						} 
						catch (Exception ex) 
						{
							System.Windows.Forms.MessageBox.Show("Can not clear Files from Sent Items Folder" + System.Environment.NewLine + System.Environment.NewLine 
								+ ex.Message, "p'Ink Uninstall", MessageBoxButtons.OK ,MessageBoxIcon.Error) ; 
						} 
					}
									
					// When this flag is set, the backup folder is deleted; its stored path falls
					// back to a default the same way as Sent Items.
					if (dlg.BackupPictures) 
					{
						try 
						{
							string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + "My Pink" + System.IO.Path.DirectorySeparatorChar + "Backup" ;
							string bfd = (string)pm.GetValue("Common","BackupDirectory",dir) ; 
							if (System.IO.Directory.Exists(bfd)) 
							{
								System.IO.Directory.Delete(bfd,true);
							}
						} 
						catch (Exception ex) 
						{
							System.Windows.Forms.MessageBox.Show("Can not clear Files from Backup Folder" + System.Environment.NewLine + System.Environment.NewLine 
													   + ex.Message, "p'Ink Uninstall", MessageBoxButtons.OK ,MessageBoxIcon.Error) ; 
						} 
			
					}
					
					if (dlg.Preferences) 
					{
						try 
						{
							// Deletes the file at PreferencesUrl; any error only shows a message.
							System.IO.File.Delete(pm.PreferencesUrl);
						}
						catch (Exception ex) 
						{
							System.Windows.Forms.MessageBox.Show("Can not delete preferences" + System.Environment.NewLine + System.Environment.NewLine 
								+ ex.Message, "p'Ink Uninstall", MessageBoxButtons.OK ,MessageBoxIcon.Error) ; 
						} 
					}
				}
				ShellExtension.RestoreProgram(".jpg");
				ShellExtension.RestoreProgram(".jpeg");

				//delete from application list
				ShellExtension.clearApplication("pink.main.exe");

				//delete from file list
				ShellExtension.clearFileType("pinkfile");

				//delete reg key
				try 
				{
					// The key is opened only to test that it exists, because
					// DeleteSubKeyTree(string) throws when the subkey is missing; the handle is
					// closed before the delete.
					RegistryKey key =  Registry.LocalMachine.OpenSubKey(@"Software\QuadaTra\pink");
					if (key!=null) 
					{
						key.Close();
						Registry.LocalMachine.DeleteSubKeyTree(@"Software\QuadaTra\pink");
					}
					// Shares the try with the machine-hive delete, so an exception there skips
					// this user-hive cleanup.
					key =  Registry.CurrentUser.OpenSubKey(@"Software\QuadaTra\pink");
					if (key!=null) 
					{
						key.Close();
						Registry.CurrentUser.DeleteSubKeyTree(@"Software\QuadaTra\pink");
					}
				} 
				catch (Exception e) 
				{
					Console.WriteLine( "Exception encountered while uninstalling service:\n"+ e.ToString() );
				}
		
			} 
			catch (Exception e) 
			{
				// Errors are logged and swallowed, so a failing step never stops the uninstall.
				Console.WriteLine( "Exception encountered while uninstalling service:\n"+ e.ToString() ); 
				
			} 
			finally 
			{ 
				// Runs even after a dialog or cleanup exception, so the base uninstall always
				// takes place.
				base.Uninstall( stateServer ); 
			} 
		}


		#endregion

	}
}

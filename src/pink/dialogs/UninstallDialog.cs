/*
 * The dialog shows three unchecked boxes, and its properties report their state whichever button
 * closed it. The caller therefore has to check the DialogResult for OK before acting on SentItems,
 * BackupPictures or Preferences.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pink.dialogs
{
	/// <summary>
	/// Asks what uninstalling removes beside the program: the Sent Items folder, the backup
	/// pictures and the preferences file.
	/// </summary>
	public class UninstallDialog : System.Windows.Forms.Form
	{
		#region designer
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.CheckBox chkSentItems;
		private System.Windows.Forms.CheckBox chkBackupPictures;
		private System.Windows.Forms.CheckBox chkPreferences;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		public UninstallDialog()
		{
			InitializeComponent();
		}

		public bool SentItems
		{
			get { return chkSentItems.Checked; }
		}

		public bool BackupPictures
		{
			get { return chkBackupPictures.Checked; }
		}

		public bool Preferences
		{
			get { return chkPreferences.Checked; }
		}

		private void InitializeComponent()
		{
			this.labelQuestion = new System.Windows.Forms.Label();
			this.chkSentItems = new System.Windows.Forms.CheckBox();
			this.chkBackupPictures = new System.Windows.Forms.CheckBox();
			this.chkPreferences = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			this.labelQuestion.Location = new System.Drawing.Point(12, 12);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(336, 20);
			this.labelQuestion.Text = "Also delete:";
			// 
			// chkSentItems
			// 
			this.chkSentItems.Location = new System.Drawing.Point(24, 36);
			this.chkSentItems.Name = "chkSentItems";
			this.chkSentItems.Size = new System.Drawing.Size(324, 20);
			this.chkSentItems.Text = "the pictures in the Sent Items folder";
			// 
			// chkBackupPictures
			// 
			this.chkBackupPictures.Location = new System.Drawing.Point(24, 60);
			this.chkBackupPictures.Name = "chkBackupPictures";
			this.chkBackupPictures.Size = new System.Drawing.Size(324, 20);
			this.chkBackupPictures.Text = "the backup pictures";
			// 
			// chkPreferences
			// 
			this.chkPreferences.Location = new System.Drawing.Point(24, 84);
			this.chkPreferences.Name = "chkPreferences";
			this.chkPreferences.Size = new System.Drawing.Size(324, 20);
			this.chkPreferences.Text = "your preferences";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(192, 116);
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 116);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// UninstallDialog
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 152);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.chkSentItems);
			this.Controls.Add(this.chkBackupPictures);
			this.Controls.Add(this.chkPreferences);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UninstallDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "p'Ink Uninstall";
			this.ResumeLayout(false);
		}
	}
}

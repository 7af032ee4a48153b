/*
 * Asks whether p'Ink should open JPEG pictures and stores the answer as a preference. Yes tries to
 * register the program for each extension and stores whether every registration succeeded; No
 * stores false. Each button also carries a DialogResult, so a click closes the dialog after its
 * handler runs. Closing the window without a button stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using pink.controls;
using pink.main;

namespace pink.dialogs
{
	/// <summary>
	/// Offers to make p'Ink the program that opens .jpg and .jpeg pictures, and records the
	/// answer in the preference Internal/FileTypesAssociated.
	/// </summary>
	public class FileTypeAssociationDialog : System.Windows.Forms.Form
	{
		private static readonly string[] EXTENSIONS = { ".jpg", ".jpeg" };

		#region designer
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
		#endregion

		public FileTypeAssociationDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelQuestion = new System.Windows.Forms.Label();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			this.labelQuestion.Location = new System.Drawing.Point(12, 12);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(336, 48);
			this.labelQuestion.Text = "Do you want p'Ink to open your JPEG pictures (.jpg, .jpeg)?";
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(192, 72);
			this.btnYes.Name = "btnYes";
			this.btnYes.Text = "Yes";
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(273, 72);
			this.btnNo.Name = "btnNo";
			this.btnNo.Text = "No";
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// FileTypeAssociationDialog
			// 
			this.AcceptButton = this.btnYes;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(360, 108);
			this.Controls.Add(this.labelQuestion);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileTypeAssociationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "p'Ink File Associations";
			this.ResumeLayout(false);
		}

		private void btnYes_Click(object sender, System.EventArgs e)
		{
			// &= does not short-circuit, so both extensions are tried even after one fails; a
			// failure for either one stores false.
			bool associated = true;
			foreach (string extension in EXTENSIONS)
			{
				// AssociateProgram keeps the program that opened the pictures before, so that
				// uninstalling can restore it.
				associated &= ShellExtension.AssociateProgram(Application.ExecutablePath, "pink.main.exe",
					Application.ExecutablePath, 0, extension, "pinkfile", "p'Ink Picture");
			}
			PreferencesManager.Instance.SetValue("Internal", "FileTypesAssociated", associated);
		}

		private void btnNo_Click(object sender, System.EventArgs e)
		{
			PreferencesManager.Instance.SetValue("Internal", "FileTypesAssociated", false);
		}
	}
}

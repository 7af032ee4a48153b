/*
 * Shows a fixed-size dialog that displays a prepared error report read-only, lets the user add
 * optional text, and mails both through a MAPI wrapper. The recipient box's Tag mirrors its
 * trimmed text through the TextChanged handler, and the send handler splits both by semicolons to
 * pair display names with addresses. The address-book handler fills the same box from a picker,
 * keeping only the part of each address after its last colon. Each handler logs on, resets, does
 * its work, resets again and logs off, and shows any exception in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Ink;
using pink;
using pink.dialogs;

namespace pink.main
{
	/// <summary>
	/// Dialog that sends a bug report by e-mail.
	/// </summary>
	public class FormBugReport : System.Windows.Forms.Form
	{
		#region designer
		private System.Windows.Forms.Panel panelWorkPlace;
		private System.Windows.Forms.Panel panelViewer;
		private System.Windows.Forms.Panel panelTopBar;
		private System.Windows.Forms.Panel panelEmail;
		private Infragistics.Win.Misc.UltraButton btnEmailAddress;
		/// <summary>
		/// Its Tag holds the semicolon-separated addresses the send handler uses, while its Text
		/// supplies the matching display names.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbEmailAddress;
		private System.Windows.Forms.Panel panelRight;
		private Infragistics.Win.Misc.UltraButton btnSendMail;
		private System.Windows.Forms.Panel panelCI;
		private System.Windows.Forms.PictureBox pbBanner;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox bugReportTbx;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox addInfoTbx;
		private System.ComponentModel.IContainer components;
		#endregion
		#region constr./destr.

		/// <summary>
		/// The report is shown read-only, so the user can change what is sent only through the
		/// additional-information box.
		/// </summary>
		public FormBugReport(string bugReport)
		{
			InitializeComponent();
			this.bugReportTbx.Text = bugReport;
		}
		#endregion
		#region overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region component designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormBugReport));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.panelWorkPlace = new System.Windows.Forms.Panel();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.bugReportTbx = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelTopBar = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEmail = new System.Windows.Forms.Panel();
            this.btnEmailAddress = new Infragistics.Win.Misc.UltraButton();
            this.tbEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnSendMail = new Infragistics.Win.Misc.UltraButton();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelCI = new System.Windows.Forms.Panel();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.addInfoTbx = new System.Windows.Forms.TextBox();
            this.panelWorkPlace.SuspendLayout();
            this.panelViewer.SuspendLayout();
            this.panelTopBar.SuspendLayout();
            this.panelEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).BeginInit();
            this.panelCI.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWorkPlace
            // 
            this.panelWorkPlace.Controls.Add(this.panelViewer);
            this.panelWorkPlace.Controls.Add(this.panelTopBar);
            this.panelWorkPlace.Controls.Add(this.panelEmail);
            this.panelWorkPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkPlace.Location = new System.Drawing.Point(60, 0);
            this.panelWorkPlace.Name = "panelWorkPlace";
            this.panelWorkPlace.Size = new System.Drawing.Size(518, 512);
            this.panelWorkPlace.TabIndex = 5;
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.addInfoTbx);
            this.panelViewer.Controls.Add(this.label4);
            this.panelViewer.Controls.Add(this.label3);
            this.panelViewer.Controls.Add(this.bugReportTbx);
            this.panelViewer.Controls.Add(this.label2);
            this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViewer.Location = new System.Drawing.Point(0, 40);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(518, 400);
            this.panelViewer.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(480, 32);
            this.label3.TabIndex = 2;
            this.label3.Text = "No personal information will be included in this mail nor your email address wil" +
                "l be used for any other commercial purpose as for our customer support program." +
                "";
            // 
            // bugReportTbx
            // 
            this.bugReportTbx.Location = new System.Drawing.Point(16, 64);
            this.bugReportTbx.Multiline = true;
            this.bugReportTbx.Name = "bugReportTbx";
            this.bugReportTbx.ReadOnly = true;
            this.bugReportTbx.Size = new System.Drawing.Size(488, 248);
            this.bugReportTbx.TabIndex = 1;
            this.bugReportTbx.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(376, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "The following information will be sended to Fabrikam.";
            // 
            // panelTopBar
            // 
            this.panelTopBar.Controls.Add(this.label1);
            this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopBar.Location = new System.Drawing.Point(0, 0);
            this.panelTopBar.Name = "panelTopBar";
            this.panelTopBar.Size = new System.Drawing.Size(518, 40);
            this.panelTopBar.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(392, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Send a bug report to Fabrikam.";
            // 
            // panelEmail
            // 
            this.panelEmail.Controls.Add(this.btnEmailAddress);
            this.panelEmail.Controls.Add(this.tbEmailAddress);
            this.panelEmail.Controls.Add(this.btnSendMail);
            this.panelEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEmail.Location = new System.Drawing.Point(0, 440);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(518, 72);
            this.panelEmail.TabIndex = 0;
            // 
            // btnEmailAddress
            // 
            this.btnEmailAddress.AcceptsFocus = false;
            this.btnEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.FontData.BoldAsString = "False";
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnEmailAddress.Appearance = appearance1;
            this.btnEmailAddress.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.btnEmailAddress.Enabled = false;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.btnEmailAddress.HotTrackAppearance = appearance2;
            this.btnEmailAddress.HotTracking = true;
            this.btnEmailAddress.Location = new System.Drawing.Point(24, 24);
            this.btnEmailAddress.Name = "btnEmailAddress";
            this.btnEmailAddress.Padding = new System.Drawing.Size(4, 0);
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(210)), ((System.Byte)(225)));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.btnEmailAddress.PressedAppearance = appearance3;
            this.btnEmailAddress.ShowFocusRect = false;
            this.btnEmailAddress.ShowOutline = false;
            this.btnEmailAddress.Size = new System.Drawing.Size(56, 23);
            this.btnEmailAddress.SupportThemes = false;
            this.btnEmailAddress.TabIndex = 1;
            this.btnEmailAddress.Text = "To...";
            this.toolTip1.SetToolTip(this.btnEmailAddress, "Address Book");
            this.btnEmailAddress.Click += new System.EventHandler(this.btnEmailAddress_Click);
            // 
            // tbEmailAddress
            // 
            this.tbEmailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEmailAddress.Enabled = false;
            this.tbEmailAddress.Location = new System.Drawing.Point(96, 24);
            this.tbEmailAddress.Name = "tbEmailAddress";
            this.tbEmailAddress.Size = new System.Drawing.Size(330, 21);
            this.tbEmailAddress.TabIndex = 0;
            this.tbEmailAddress.Tag = "support@fabrikam.example";
            this.tbEmailAddress.Text = "support@fabrikam.example";
            this.tbEmailAddress.TextChanged += new System.EventHandler(this.tbEmailAddress_TextChanged);
            // 
            // btnSendMail
            // 
            this.btnSendMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance4.ImageBackground")));
            appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.Appearance = appearance4;
            this.btnSendMail.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.HotTrackAppearance = appearance5;
            this.btnSendMail.HotTracking = true;
            this.btnSendMail.Location = new System.Drawing.Point(442, 4);
            this.btnSendMail.Name = "btnSendMail";
            appearance6.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance6.ImageBackground")));
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnSendMail.PressedAppearance = appearance6;
            this.btnSendMail.ShowFocusRect = false;
            this.btnSendMail.ShowOutline = false;
            this.btnSendMail.Size = new System.Drawing.Size(75, 64);
            this.btnSendMail.SupportThemes = false;
            this.btnSendMail.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnSendMail, "Send p\'Ink E-mail");
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(578, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(16, 512);
            this.panelRight.TabIndex = 4;
            // 
            // panelCI
            // 
            this.panelCI.Controls.Add(this.pbBanner);
            this.panelCI.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCI.Location = new System.Drawing.Point(0, 0);
            this.panelCI.Name = "panelCI";
            this.panelCI.Size = new System.Drawing.Size(60, 512);
            this.panelCI.TabIndex = 3;
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(60, 192);
            this.pbBanner.TabIndex = 0;
            this.pbBanner.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 320);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(376, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Add additional information here (optional).";
            // 
            // addInfoTbx
            // 
            this.addInfoTbx.Location = new System.Drawing.Point(16, 336);
            this.addInfoTbx.Multiline = true;
            this.addInfoTbx.Name = "addInfoTbx";
            this.addInfoTbx.Size = new System.Drawing.Size(488, 56);
            this.addInfoTbx.TabIndex = 4;
            this.addInfoTbx.Text = "";
            // 
            // FormBugReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(222)), ((System.Byte)(244)));
            this.ClientSize = new System.Drawing.Size(594, 512);
            this.Controls.Add(this.panelWorkPlace);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelCI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1400, 1050);
            this.MinimumSize = new System.Drawing.Size(600, 437);
            this.Name = "FormBugReport";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fabrikam p\'Ink Bug Report E-mail";
            this.panelWorkPlace.ResumeLayout(false);
            this.panelViewer.ResumeLayout(false);
            this.panelTopBar.ResumeLayout(false);
            this.panelEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbEmailAddress)).EndInit();
            this.panelCI.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region aux.functions
		/// <summary>
		/// Returns the text after the last colon, so "SMTP:x@y" gives "x@y", a string with no colon
		/// comes back whole, and null gives an empty string.
		/// </summary>
		private string stripMailFormat(string addr)
		{
			if (addr==null)
				return "";

			char[] delimiterChars1 = { ':' };
			string[] split_atom = addr.Split(delimiterChars1);

			if (split_atom==null)
				return "";

			return split_atom[split_atom.Length-1];
		}
		#endregion
		#region event handlers
		private void btnEmailAddress_Click(object sender, System.EventArgs e)
		{
			try
			{
				Win32Mapi.Mapi mapi = new Win32Mapi.Mapi();

				mapi.Logon(this.Handle);

				// Resets Recipients,Files, etc...
				mapi.Reset();
			
				string[] addrDispList,addrEmailList;

				// MultiAddress returns false when nothing is picked, and then the box keeps its
				// old contents.
				if (mapi.MultiAddress(null,out addrDispList,out addrEmailList))
				{
					this.tbEmailAddress.Text = "";
					this.tbEmailAddress.Tag = null;

					string s = "";
					for(int i=0;i<addrDispList.Length;i++)
					{
						// Every address but the last gets a trailing semicolon, which survives
						// stripMailFormat because it follows the colon, so two picks give "x;y".
						// Each += fires TextChanged and rewrites Tag before the final value is
						// stored after the loop.
						if (i < addrDispList.Length - 1)
						{
							this.tbEmailAddress.Text += stripMailFormat(addrEmailList[i] + ";");
							s += stripMailFormat(addrEmailList[i]+";");
						}
						else
						{
							this.tbEmailAddress.Text += stripMailFormat(addrEmailList[i]);
							s += stripMailFormat(addrEmailList[i]);
						}
					}
					this.tbEmailAddress.Tag = s;
				}

				// Resets Recipients,Files, etc...
				mapi.Reset();

				mapi.Logoff();
				mapi = null;
			}
			catch(Exception x)
			{
				MessageBox.Show(x.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

        private void tbEmailAddress_TextChanged(object sender, System.EventArgs e)
        {
            // Keeps Tag equal to the trimmed text so the send handler splits two lists of the same
            // length.
            this.tbEmailAddress.Tag = this.tbEmailAddress.Text.Trim();
        }

		// Sends the p'Ink Mail
		private void btnSendMail_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Assigning the trimmed text fires TextChanged, which trims Tag as well.
				this.tbEmailAddress.Text = this.tbEmailAddress.Text.Trim();

				// A blank recipient stops here, before any MAPI session is opened.
				if (this.tbEmailAddress.Text.Length==0)
				{
					MessageBox.Show("No valid E-mail Address selected",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

                    Win32Mapi.Mapi mapi = new Win32Mapi.Mapi();

                    mapi.Logon(this.Handle);
                
                    // Resets Recipients,Files, etc...
                    mapi.Reset();

                    char[] delimiterChars1 = { ';' };
                    string[] addrDispList = this.tbEmailAddress.Text.Split(delimiterChars1);
                    string[] addrEmailList = ((string)this.tbEmailAddress.Tag).Split(delimiterChars1);

                    // Pairs entry i of the text with entry i of Tag, and because both come from
                    // the same string their counts match.
                    for (int i = 0; i < addrDispList.Length; i++)
                        mapi.AddRecip(addrDispList[i], addrEmailList[i], false);

                    // Retry leaves the dialog open so the user can press send again, while
                    // success, or Cancel after a failure, closes it with OK.
                    bool retry = false;
                    WavPlayer.Play("sendmail");
                    // The body is the report, a blank line, a fixed label and then the user's
                    // extra text.
                    if (!mapi.Send("p'Ink bug report", this.bugReportTbx.Text + System.Environment.NewLine + System.Environment.NewLine + "Additional User Information: " + this.addInfoTbx.Text))
                        if (MessageBox.Show("Sending p'Ink Bug Report E-Mail failed!" + System.Environment.NewLine + System.Environment.NewLine + mapi.Error(), "p'Ink Bug Report E-mail", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question) == DialogResult.Retry)
                            retry = true;

                    // Resets Recipients,Files, etc...
                    mapi.Reset();

                    mapi.Logoff();
                    mapi = null;

                    if (!retry)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
            }
			catch(Exception x)
			{
				MessageBox.Show(x.Message,"p'Ink Bug Report E-mail",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}
		#endregion
	}
}

using System;
using System.Windows.Forms;

namespace pink.main
{
	/// <summary>
	/// Start of pink.main.mail.exe: FormMain.sendMail passes the picture file and the note's index.
	/// </summary>
	public class MailMain
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new FormMail(args[0], int.Parse(args[1])));
		}
	}
}

using System;

namespace Win32Mapi
{
	/// <summary>
	/// Holds the header of one mail item; atts is kept as a plain count.
	/// </summary>
	public class MailEnvelop
	{
		public string id = null;
		public DateTime date;
		public string from = null;
		public string subject = null;
		public bool unread;
		public int atts;

		public MailEnvelop(){}

	}

	/// <summary>
	/// Describes one attachment of a mail item.
	/// </summary>
	public class MailAttach 
	{
		public int position;
		public string path = null;
		public string name = null;

		public MailAttach(){}
	}
}

/*
 * Holds the outgoing mail account settings for remote mails and persists them to an XML file in
 * the system folder. Load and Save hand this instance to a reader or writer, which fills or reads
 * these properties.
 */
using System;
using System.IO;

using DTUCon.Src.Enum;
using DTUCon.Src.IO;

namespace DTUCon.Src.Model
{
	public class RmtAccount
	{
		/// <summary>
		/// Starts with port 587 and authentication on. The string properties and SslType keep their
		/// language defaults until Load or a caller sets them.
		/// </summary>
		public RmtAccount()
		{
			Port = 587;
			IsUseAuth = true;
		}

		public string FromAddress { get; set; }
		public string ReplyAddress { get; set; }

		public string ServerName { get; set; }
		public SslType SslType { get; set; }
		public int Port { get; set; }

		public bool IsUseAuth { get; set; }
		public string User { get; set; }
		public string Pass { get; set; }

		public void Load()
		{
			var reader = new RmtAccountIO.FileReader(this);
			reader.Read(XmlFileName);
		}

		public void Save()
		{
			var writer = new RmtAccountIO.FileWriter(this);
			writer.Write(XmlFileName);
		}

		private string XmlFileName
		{
			// The path is rebuilt on each access from Program.GetSystemPath.
			get { return Path.Combine(Program.GetSystemPath(), "RmtAccount.xml"); }
		}

		public event EventHandler ItemUpdated;

		public void OnNotifyUpdated()
		{
			ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}

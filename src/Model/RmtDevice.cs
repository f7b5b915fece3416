/*
 * Describes one remote-controlled device by mail address, serial number, name and note. It also
 * defines event argument wrappers that carry arrays of devices or of remote mails.
 */
using System;

namespace DTUCon.Src.Model
{
	public class RmtDevice
	{
		public RmtDevice()
		{
		}

		public string MailAddress { get; set; }
		public int SerialNum { get; set; }
		public string DeviceName { get; set; }
		public string Note { get; set; }

		/// <summary>
		/// Overwrites the four data fields in place. ItemUpdated subscribers on this instance are
		/// kept.
		/// </summary>
		public void Import(RmtDevice src)
		{
			this.MailAddress = src.MailAddress;
			this.SerialNum = src.SerialNum;
			this.DeviceName = src.DeviceName;
			this.Note = src.Note;
		}

		public event EventHandler ItemUpdated;

		public void OnNotifyUpdated()
		{
			ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RmtDeviceListEventArgs : EventArgs
	{
		public RmtDeviceListEventArgs(RmtDevice[] obj)
		{
			RmtDevices = obj;
		}

		public RmtDevice[] RmtDevices { get; }
	}

	public class RmtHistoryEventArgs : EventArgs
	{
		public RmtHistoryEventArgs(RmtMail[] obj)
		{
			RmtMails = obj;
		}

		public RmtMail[] RmtMails { get; }
	}
}

/*
 * Carries one mail's recipients, sender, subject, body and send time to Smtp.Send; the constructor
 * gives every property an empty array, empty string or DateTimeOffset.MinValue so none start null.
 */
using System;


namespace DTUCon.Src.Util
{
	/// <summary>
	/// Smtpモジュールのメール送信処理引数用
	/// </summary>
	public class MailItem
	{
		public MailItem()
		{
			ToList = new string[0];
			CcList = new string[0];
			BccList = new string[0];
			From = "";
			Subject = "";
			Body = "";
			SendTime = DateTimeOffset.MinValue;
		}

		public string[] ToList { get; set; }
		public string[] CcList { get; set; }
		public string[] BccList { get; set; }
		public string From { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public DateTimeOffset SendTime { get; set; }
	}
}

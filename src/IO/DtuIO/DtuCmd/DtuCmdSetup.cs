/*
 * Builds the two "#Setup." command lines, serial number and clock, each as "Key=value" text for
 * the caller to send.
 */
using System;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUの社内初期設定（section "#Setup."）
	/// 書き込んだ値は、ステータス情報（section "#Status."）の製造番号と時計に現れる。
	/// </summary>
	public static class DtuCmdSetup
	{
		public static readonly string Title = "Setup.";

		/// <summary>
		/// 製造番号："SerialNum=製造番号"
		/// </summary>
		public static string SetSerialNumText(int serialNum)
		{
			// Four hex digits at least, e.g. 300 gives "SerialNum=012C"; values above 0xFFFF print
			// more digits.
			return(String.Format("SerialNum={0}", DtuCmdArg.FromSerial(serialNum)));
		}

		/// <summary>
		/// 時計："Clock=yyMMddHHmmss"（ステータス情報のCalendarと同じ形）
		/// </summary>
		public static string SetClockText(DateTime clock)
		{
			// Twelve digits, two per field with the year modulo 100; the time is written as given,
			// with no time zone conversion.
			return(String.Format("Clock={0:yyMMddHHmmss}", clock));
		}
	}
}

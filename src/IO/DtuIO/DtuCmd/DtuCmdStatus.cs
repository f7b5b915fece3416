/*
 * Requests the DTU status and reads it from the answer lines collected in a DtuLink. ParseStatus
 * must be called on the same DtuLink right after its Request with GetText. It returns false,
 * leaving info unchanged, when any of the four lines is missing or the version, clock or voltage
 * cannot be parsed.
 */
using System;
using System.Globalization;

using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUのステータス情報（section "#Status."）
	/// "Get=" に対し、DTUは次の行で答える：
	/// "Version=リビジョン（16進4桁）"、"Calendar=時計（yymmddhhmmss）"、
	/// "BattValue=電源電圧（V）"、"Active=稼働中（1/0）"。
	/// </summary>
	public static class DtuCmdStatus
	{
		public static readonly string Title = "Status.";

		/// <summary>
		/// 現在のステータスを要求する
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をinfoに読む。行が欠けているか読めなければfalse
		/// </summary>
		public static bool ParseStatus(DtuLink link, Model.DtuStatusInfo info)
		{
			string[] version  = link.Find("Version");
			string[] calendar = link.Find("Calendar");
			string[] batt     = link.Find("BattValue");
			string[] active   = link.Find("Active");
			if (version == null || calendar == null || batt == null || active == null)
				return(false);

			int revision;
			DateTime clock;
			double value;
			if (int.TryParse(version[0], NumberStyles.HexNumber, null, out revision) == false)
				return(false);
			if (DateTime.TryParseExact(calendar[0], "yyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out clock) == false)
				return(false);
			if (double.TryParse(batt[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value) == false)
				return(false);

			info.Version   = new Model.Version(revision).GetText();
			info.Calendar  = clock;
			info.BattValue = value;
			// Active is not validated; anything other than "1" counts as inactive.
			info.IsActive  = active[0] == "1";
			// SerialNum comes from the Serial line the link read, not from the status lines.
			info.SerialNum = link.SerialNum;

			return(true);
		}
	}
}

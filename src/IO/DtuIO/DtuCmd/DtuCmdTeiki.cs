/*
 * Formats the four "#Teiki." lines for the periodic report: interval in minutes, base hour, mail
 * subject and mail body. Reads a "Get=" answer back into DtuSettingBasicTeiki. Subject and body
 * are written with DtuCmdArg.FromText and read with DtuCmdParse.ToText, so the two must stay
 * paired; the numbers are plain integers.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 定期通報設定（section "#Teiki."）
	/// </summary>
	public static class DtuCmdTeiki
	{
		public static readonly string Title = "Teiki.";

		/// <summary>
		/// 通報インターバル（分）
		/// </summary>
		public static string SetIntervalText(int interval)
		{
			return(String.Format("Interval={0}", interval));
		}

		/// <summary>
		/// 基準時刻（時）
		/// </summary>
		public static string SetBaseHourText(int baseHour)
		{
			return(String.Format("BaseHour={0}", baseHour));
		}

		/// <summary>
		/// 通報メールの件名
		/// </summary>
		public static string SetSubjText(string subj)
		{
			return(String.Format("Subj={0}", DtuCmdArg.FromText(subj)));
		}

		/// <summary>
		/// 通報メールの本文
		/// </summary>
		public static string SetBodyText(string body)
		{
			return(String.Format("Body={0}", DtuCmdArg.FromText(body)));
		}

		/// <summary>
		/// 現在の設定を要求する（Set...Text と同じ行で答える）
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をmodelに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingBasicTeiki model)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Unrecognised keys are ignored, and fields whose lines are absent keep their
				// current values.
				switch (key)
				{
					case "Interval":	model.Interval = DtuCmdParse.ToInt(arg);	break;
					case "BaseHour":	model.BaseHour = DtuCmdParse.ToInt(arg);	break;
					case "Subj":		model.Subj = DtuCmdParse.ToText(arg);		break;
					case "Body":		model.Body = DtuCmdParse.ToText(arg);		break;
				}
			}));
		}
	}
}

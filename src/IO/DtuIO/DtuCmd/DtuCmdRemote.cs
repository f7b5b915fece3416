/*
 * Formats the two "#Remote." lines, the mail-check interval in minutes and the base hour, as plain
 * integers. Reads the same two keys back from a "Get=" answer into DtuSettingBasicRemote with
 * DtuCmdParse.ToInt.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 遠隔制御設定（section "#Remote."）
	/// </summary>
	public static class DtuCmdRemote
	{
		public static readonly string Title = "Remote.";

		/// <summary>
		/// メール受信インターバル（分）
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
		/// 現在の設定を要求する（Set...Text と同じ行で答える）
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をmodelに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingBasicRemote model)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Keys not listed here are skipped, so a field whose line is missing from the
				// answer keeps the value the model already had.
				switch (key)
				{
					case "Interval":	model.Interval = DtuCmdParse.ToInt(arg);	break;
					case "BaseHour":	model.BaseHour = DtuCmdParse.ToInt(arg);	break;
				}
			}));
		}
	}
}

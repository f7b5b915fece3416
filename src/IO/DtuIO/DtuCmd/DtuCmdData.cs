/*
 * Builds and reads the DTU's data-sending settings: the interval, the base hour, whether
 * successful sends are logged, and the memory initialization count. Each Set...Text writes one
 * Key=value line, with integers in plain decimal and the flag as 1/0. Parse reads a Get= answer
 * back into a DtuSettingBasicData.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// データ送信設定（section "#Data."）
	/// </summary>
	public static class DtuCmdData
	{
		public static readonly string Title = "Data.";

		/// <summary>
		/// データ送信インターバル（分）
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
		/// データ送信成功ログを残す
		/// </summary>
		public static string SetIsUseLogText(bool isUseLog)
		{
			return(String.Format("IsUseLog={0}", DtuCmdArg.FromBool(isUseLog)));
		}

		/// <summary>
		/// メモリ初期化個数
		/// </summary>
		public static string SetMemMaxText(int memMax)
		{
			return(String.Format("MemMax={0}", memMax));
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
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingBasicData model)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				switch (key)
				{
					// ToInt allows only a leading sign, so text such as "1.0" or " 5" throws, and
					// Lines turns that into false.
					case "Interval":	model.Interval = DtuCmdParse.ToInt(arg);	break;
					case "BaseHour":	model.BaseHour = DtuCmdParse.ToInt(arg);	break;
					// IsUseLog accepts only "1" or "0". Anything else throws FormatException,
					// which Lines turns into a false result for the whole answer.
					case "IsUseLog":	model.IsUseLog = DtuCmdParse.ToBool(arg);	break;
					case "MemMax":		model.MemMax = DtuCmdParse.ToInt(arg);		break;
				}
			}));
		}
	}
}

/*
 * Builds and reads the DTU's option settings: the mail retry count, the supply voltage threshold,
 * the contact input judgment time and minimum interval, and the communication wait time. Integers
 * go out in decimal and the two real values through DtuCmdArg.FromDouble, so a threshold of 3.3 is
 * always written BattLimit=3.3, with a dot and never a comma. Parse reads a Get= answer back into
 * a DtuSettingBasicOption.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// オプション設定（section "#Option."）
	/// </summary>
	public static class DtuCmdOption
	{
		public static readonly string Title = "Option.";

		/// <summary>
		/// メール送信リトライ回数
		/// </summary>
		public static string SetRetryMaxText(int retryMax)
		{
			return(String.Format("RetryMax={0}", retryMax));
		}

		/// <summary>
		/// 電源電圧低下しきい値（V）
		/// </summary>
		public static string SetBattLimitText(double battLimit)
		{
			return(String.Format("BattLimit={0}", DtuCmdArg.FromDouble(battLimit)));
		}

		/// <summary>
		/// 接点入力判定時間（秒）
		/// </summary>
		public static string SetCInTimeText(double cInTime)
		{
			return(String.Format("CInTime={0}", DtuCmdArg.FromDouble(cInTime)));
		}

		/// <summary>
		/// 接点連続入力最小間隔（秒）
		/// </summary>
		public static string SetCInSpanText(int cInSpan)
		{
			return(String.Format("CInSpan={0}", cInSpan));
		}

		/// <summary>
		/// 通信待ち時間（秒）
		/// </summary>
		public static string SetDelayTimeText(int delayTime)
		{
			return(String.Format("DelayTime={0}", delayTime));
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
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingBasicOption model)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				switch (key)
				{
					case "RetryMax":	model.RetryMax = DtuCmdParse.ToInt(arg);		break;
					case "BattLimit":	model.BattLimit = DtuCmdParse.ToDouble(arg);	break;
					case "CInTime":		model.CInTime = DtuCmdParse.ToDouble(arg);		break;
					case "CInSpan":		model.CInSpan = DtuCmdParse.ToInt(arg);			break;
					case "DelayTime":	model.DelayTime = DtuCmdParse.ToInt(arg);		break;
				}
			}));
		}
	}
}

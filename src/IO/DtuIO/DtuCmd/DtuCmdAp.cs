/*
 * Builds and reads the command lines of the DTU's LTE access-point section. Each Set...Text turns
 * one value into a Key=text line escaped by DtuCmdArg.FromText. Parse unescapes the matching lines
 * of a Get= answer into the model and ignores keys it does not know.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// LTE接続先（アクセスポイント）設定（section "#Ap."）
	/// </summary>
	public static class DtuCmdAp
	{
		public static readonly string Title = "Ap.";

		/// <summary>
		/// APN
		/// </summary>
		public static string SetApnText(string apn)
		{
			return(String.Format("Apn={0}", DtuCmdArg.FromText(apn)));
		}

		/// <summary>
		/// ユーザー名
		/// </summary>
		public static string SetUserText(string user)
		{
			return(String.Format("User={0}", DtuCmdArg.FromText(user)));
		}

		/// <summary>
		/// パスワード
		/// </summary>
		public static string SetPassText(string pass)
		{
			return(String.Format("Pass={0}", DtuCmdArg.FromText(pass)));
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
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingProviderAp model)
		{
			// A key missing from the answer leaves the model's value untouched, so a partial
			// answer still returns true.
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				switch (key)
				{
					case "Apn":		model.Apn = DtuCmdParse.ToText(arg);	break;
					case "User":	model.User = DtuCmdParse.ToText(arg);	break;
					case "Pass":	model.Pass = DtuCmdParse.ToText(arg);	break;
				}
			}));
		}
	}
}

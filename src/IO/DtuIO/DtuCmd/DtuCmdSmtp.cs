/*
 * Formats the six "#Smtp." lines for the outgoing mail account and reads a "Get=" answer back into
 * DtuSettingProviderSmtp. Text values are written with DtuCmdArg.FromText and read with
 * DtuCmdParse.ToText, the flag with FromBool and ToBool, and the port as a plain integer. Each Set
 * line and its case in Parse therefore share one encoding. DtuSettingProviderWriter sends all six
 * Set lines in one request, and DtuSettingProviderReader sends GetText and then calls Parse.
 */
using System;
using System.Collections.Generic;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUのメール送信（SMTP）アカウント設定（section "#Smtp."）
	/// </summary>
	public static class DtuCmdSmtp
	{
		public static readonly string Title = "Smtp.";

		/// <summary>
		/// 送信元メールアドレス
		/// </summary>
		public static string SetFromAddressText(string address)
		{
			return(String.Format("FromAddress={0}", DtuCmdArg.FromText(address)));
		}

		/// <summary>
		/// SMTPサーバー名
		/// </summary>
		public static string SetServerNameText(string serverName)
		{
			return(String.Format("ServerName={0}", DtuCmdArg.FromText(serverName)));
		}

		/// <summary>
		/// ポート番号
		/// </summary>
		public static string SetPortText(int port)
		{
			return(String.Format("Port={0}", port));
		}

		/// <summary>
		/// SMTP認証を使う
		/// </summary>
		public static string SetIsUseAuthText(bool isUseAuth)
		{
			// The flag is written through FromBool, not as String.Format's default True/False, and
			// ToBool in Parse has to read that form back.
			return(String.Format("IsUseAuth={0}", DtuCmdArg.FromBool(isUseAuth)));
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
		public static bool Parse(IEnumerable<string> lines, Model.DtuSettingProviderSmtp model)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Keys not listed are ignored, and fields whose lines are absent keep their
				// current values.
				switch (key)
				{
					case "FromAddress":	model.FromAddress = DtuCmdParse.ToText(arg);	break;
					case "ServerName":	model.ServerName = DtuCmdParse.ToText(arg);		break;
					case "Port":		model.Port = DtuCmdParse.ToInt(arg);			break;
					case "IsUseAuth":	model.IsUseAuth = DtuCmdParse.ToBool(arg);		break;
					case "User":		model.User = DtuCmdParse.ToText(arg);			break;
					case "Pass":		model.Pass = DtuCmdParse.ToText(arg);			break;
				}
			}));
		}
	}
}

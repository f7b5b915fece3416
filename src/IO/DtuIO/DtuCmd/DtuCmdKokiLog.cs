using System;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 子機のログ（section "#KokiLog."、子機用ポートで話す）
	/// "Read=" に対し、子機は記録しているログを古い順に1行ずつ "Log=テキスト" で答える。
	/// "Clear=" でログをすべて消す。
	/// </summary>
	public static class DtuCmdKokiLog
	{
		public static readonly string Title = "KokiLog.";

		/// <summary>
		/// ログをすべて要求する
		/// </summary>
		public static string ReadText()
		{
			return("Read=");
		}

		/// <summary>
		/// ログを消す
		/// </summary>
		public static string ClearText()
		{
			return("Clear=");
		}

		/// <summary>
		/// "Read=" の応答1行からログのテキストを取り出す（ログ行でなければnull）
		/// </summary>
		public static string ParseLog(string line)
		{
			if (line.StartsWith("Log=") == false)
				return(null);

			return(line.Substring(4));
		}
	}
}

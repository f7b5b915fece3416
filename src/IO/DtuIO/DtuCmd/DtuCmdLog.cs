using System;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUのログ（section "#Log."、遠隔制御のログ収集メールと同じ）
	/// "Read=1,件数" に対し、DTUは新しい方から件数分（0は全件）のログレコードを
	/// Log.Create が読む形（Log.Export の形）で1行ずつ古い順に答える。
	/// </summary>
	public static class DtuCmdLog
	{
		public static readonly string Title = "Log.";

		/// <summary>
		/// ログを要求する："Read=1,件数"（0は全件）
		/// </summary>
		public static string ReadText(int count)
		{
			return(String.Format("Read=1,{0}", count));
		}
	}
}

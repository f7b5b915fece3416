using System;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUのLTE通信の状態（section "#Lte."）
	/// "Get=AntLv" に対し、DTUはその場で測った "AntLv=アンテナレベル,RSSI（dBm）" で答える。
	/// "Get=Sim" に対し、DTUはSIMカードの情報を1行ずつ "Sim=テキスト" で答える。
	/// </summary>
	public static class DtuCmdLte
	{
		public static readonly string Title = "Lte.";

		/// <summary>
		/// アンテナレベルとRSSIを要求する
		/// </summary>
		public static string GetAntLvText()
		{
			return("Get=AntLv");
		}

		/// <summary>
		/// SIMカードの情報を要求する
		/// </summary>
		public static string GetSimText()
		{
			return("Get=Sim");
		}

		/// <summary>
		/// "Get=AntLv" の応答を読む。行が欠けているか読めなければfalse
		/// </summary>
		public static bool ParseAntLv(DtuLink link, out int antLv, out int rssi)
		{
			antLv = 0;
			rssi = 0;
			string[] args = link.Find("AntLv");
			if (args == null || args.Length < 2)
				return(false);

			return(int.TryParse(args[0], out antLv) && int.TryParse(args[1], out rssi));
		}

		/// <summary>
		/// "Get=Sim" の応答を、DTUが答えたとおりの行で返す（"Sim=" 行がなければnull）
		/// </summary>
		public static string[] ParseSim(DtuLink link)
		{
			var lines = link.Answer.FindAll(line => line.StartsWith("Sim="));
			if (lines.Count == 0)
				return(null);

			return(lines.ConvertAll(line => line.Substring(4)).ToArray());
		}
	}
}

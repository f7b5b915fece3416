/*
 * Reads SIM card information from the DTU in one request. ParseSim returns the answer lines or
 * null on failure. On success the lines are joined into SimText and the serial number is stored.
 * On failure both properties keep their previous values.
 */
using System;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.LteIO
{
	/// <summary>
	/// DTUが答えるSIMカードの情報を読む
	/// </summary>
	public class SimReader
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] DTUが答えたSIMカードの情報（行は "\r\n" でつなぐ）
		/// </summary>
		public string SimText { get; private set; } = "";

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// SIMカードの情報を読む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("SIMカードの情報を読み込んでいます...");

			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdLte.Title, DtuCmdLte.GetSimText());
			if (err != "")
				return(err);

			string[] lines = DtuCmdLte.ParseSim(link);
			// Only null counts as failure. An empty array is accepted and gives an empty SimText.
			if (lines == null)
				return("SIMカードの情報を読み取れませんでした。");

			this.SerialNum = link.SerialNum;
			// For example, lines {"A", "B"} become "A\r\nB".
			this.SimText = String.Join("\r\n", lines);

			return("");
		}

		#endregion
		#region イベント

		/// <summary>
		/// [イベント] 進捗の表示（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;
		private void OnStatusInfo(string text)
		{
			this.StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion
	}
}

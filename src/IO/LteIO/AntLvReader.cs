/*
 * Asks the DTU to measure LTE antenna level and RSSI in one request, then parses both values from
 * the answer. On success it replaces Item with a new AntLvItem holding the values, the local time
 * of parsing and the DTU serial number. On failure Item keeps its previous measurement.
 */
using System;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.LteIO
{
	/// <summary>
	/// DTUにLTEのアンテナレベルとRSSIを測らせて読む
	/// </summary>
	public class AntLvReader
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 読み込んだ測定値（読んだ時刻とDTUの製造番号つき）
		/// </summary>
		public AntLvItem Item { get; private set; } = new AntLvItem();

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// アンテナレベルを読む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("LTEのアンテナレベルを測定しています...");

			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdLte.Title, DtuCmdLte.GetAntLvText());
			if (err != "")
				return(err);

			int antLv;
			int rssi;
			// Both values must parse; if either fails nothing is stored.
			if (DtuCmdLte.ParseAntLv(link, out antLv, out rssi) == false)
				return("アンテナレベルを読み取れませんでした。");

			this.SerialNum = link.SerialNum;
			// DateTime.Now marks when the answer was parsed here, not a time reported by the DTU.
			this.Item = new AntLvItem(DateTime.Now, antLv, rssi, link.SerialNum);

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

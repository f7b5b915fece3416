/*
 * Reads the whole DTU log in one request. Each answer line is converted with Log.Create as it
 * arrives, and StatusInfo reports the running count. The parsed logs are collected in a local list
 * and replace the LogList given to the constructor only after the request ends with OK.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuStatusIO
{
	/// <summary>
	/// DTUのログをすべて読み、Log.Create で解析してLogListに入れる（読めない行は捨てる）
	/// </summary>
	public class DtuLogReader
	{
		#region コンストラクタ

		public DtuLogReader(LogList logList)
		{
			this.logList = logList;
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// ログを読む。成功した時だけLogListを読んだログで置き換える。
		/// 成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("DTUのログを読み込んでいます...");

			var logs = new List<Log>();
			var link = new DtuLink();
			string err = link.Request(new string[] { "#" + DtuCmdLog.Title, DtuCmdLog.ReadText(0) }, line =>
			{
				Log log = Log.Create(line);
				// Lines that Log.Create cannot turn into a Log are skipped and not counted.
				if (log == null)
					return;
				logs.Add(log);
				this.OnStatusInfo(String.Format("DTUのログを読み込んでいます...（{0}件）", logs.Count));
			});
			if (err != "")
				return(err);

			this.SerialNum = link.SerialNum;
			// Clear and Add run only after success, so a timeout or an NG answer leaves the
			// previous logs in place.
			this.logList.Clear();
			this.logList.Add(logs.ToArray());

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

		private readonly LogList logList;
	}
}

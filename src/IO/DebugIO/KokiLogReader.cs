/*
 * Reads and clears the log stored in a child unit on the child-unit port. Read sends the section
 * header and Read= through a DtuLink and passes it a callback that receives answer lines. The
 * callback keeps only Log= lines, buffers them, and raises LogReaded and a progress StatusInfo
 * every BatchSize lines. Whatever remains in the buffer is flushed after Request returns.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DebugIO
{
	/// <summary>
	/// 子機用ポートにつないだ子機のログを読む・消す
	/// 読んだログは BatchSize 行ずつ LogReaded で渡す。
	/// </summary>
	public class KokiLogReader
	{
		#region コンストラクタ

		public KokiLogReader(string portName)
		{
			this.portName = portName;
		}

		#endregion
		#region メソッド

		/// <summary>
		/// ログを読む。成功は ""、失敗は画面に出すエラー文字列（途中まで読んだ分は渡し済み）
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("子機のログを読み込んでいます...");

			int count = 0;
			var batch = new List<string>();
			var link = new DtuLink(this.portName);
			// batch and count live outside the callback so they accumulate across all the lines it
			// is given.
			string err = link.Request(new string[] { "#" + DtuCmdKokiLog.Title, DtuCmdKokiLog.ReadText() }, line =>
			{
				string log = DtuCmdKokiLog.ParseLog(line);
				if (log == null)
					return;
				batch.Add(log);
				count++;
				// For example, 120 log lines raise LogReaded with 50, then 50, then, after Request
				// returns, 20 lines. Progress shows 50 and then 100 lines.
				if (batch.Count >= BatchSize)
				{
					// ToArray hands listeners a copy, so clearing the buffer on the next line does
					// not empty the array they received.
					this.OnLogReaded(batch.ToArray());
					batch.Clear();
					this.OnStatusInfo(String.Format("子機のログを読み込んでいます...（{0}行）", count));
				}
			});
			// The partial batch is flushed even when err is not empty, so lines read before a
			// failure still reach the listener.
			if (batch.Count > 0)
				this.OnLogReaded(batch.ToArray());

			return(err);
		}

		/// <summary>
		/// ログを消す。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Clear()
		{
			this.OnStatusInfo("子機のログをクリアしています...");

			var link = new DtuLink(this.portName);
			return(link.Request("#" + DtuCmdKokiLog.Title, DtuCmdKokiLog.ClearText()));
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

		/// <summary>
		/// [イベント] ログを読んだ（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<LogReadedEventArgs> LogReaded;
		private void OnLogReaded(string[] logs)
		{
			this.LogReaded?.Invoke(this, new LogReadedEventArgs(logs));
		}

		public class LogReadedEventArgs : EventArgs
		{
			public LogReadedEventArgs(string[] logs)
			{
				this.Logs = logs;
			}

			/// <summary>
			/// [プロパティ] 読んだログの行
			/// </summary>
			public string[] Logs { get; }
		}

		#endregion

		/// <summary>
		/// LogReaded 1回で渡す行数
		/// </summary>
		private const int BatchSize = 50;

		private readonly string portName;
	}
}

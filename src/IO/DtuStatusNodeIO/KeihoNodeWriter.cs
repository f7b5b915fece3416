/*
 * Sends enable, delete and clear commands for alarm/relay nodes to the DTU without changing any
 * list. Every public method builds its command lines and passes them to Send. Send prefixes the
 * section title, sends all lines in one request and records the serial number only when the
 * request succeeds.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuStatusNodeIO
{
	/// <summary>
	/// DTUに登録された警報・中継子機の変更・削除
	/// リストは変えない（成功した後で呼び出し側が反映する）
	/// </summary>
	public class KeihoNodeWriter
	{
		#region プロパティ・イベント

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		/// <summary>
		/// [イベント] 進捗報告
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;

		#endregion
		#region メソッド

		/// <summary>
		/// 有効／無効を送る
		/// </summary>
		public string SetEnabled(KeihoNode node)
		{
			return Send("設定を送信しています...", DtuCmdKeihoNode.SetEnabledText(node));
		}

		/// <summary>
		/// 指定した子機の登録を削除する
		/// </summary>
		public string DelNodes(KeihoNode[] nodes)
		{
			// Each node adds one delete line and all are sent together. An empty array sends just
			// the title line.
			var lines = new List<string>();
			foreach (var node in nodes)
			{
				lines.Add(DtuCmdKeihoNode.DelNodeText(node));
			}
			return Send("削除を送信しています...", lines.ToArray());
		}

		/// <summary>
		/// 全ての子機の登録を削除する
		/// </summary>
		public string Clear()
		{
			return Send("削除を送信しています...", DtuCmdKeihoNode.ClearText());
		}

		/// <summary>
		/// params lets single-line commands and the multi-line delete share one send path.
		/// </summary>
		private string Send(string status, params string[] lines)
		{
			StatusInfo?.Invoke(this, new StatusEventArgs(status));

			var request = new List<string>();
			request.Add("#" + DtuCmdKeihoNode.Title);
			request.AddRange(lines);

			var link = new DtuLink();
			string err = link.Request(request, null);
			if (err != "")
			{
				return err;
			}

			// Only reached on success, so a failed request keeps the previous SerialNum.
			SerialNum = link.SerialNum;
			return "";
		}

		#endregion
	}
}

/*
 * Reads and reorders the data-node list with one DTU request per call. Each call raises a progress
 * message and sends its request. Only on success does it record the serial number and replace the
 * contents of the DataNodeList given at construction through Set. Read and Order do not depend on
 * each other, so either can be called first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuStatusNodeIO
{
	/// <summary>
	/// DTUに登録された通信子機の読み出しと並び替え
	/// 成功した時だけリストを入れ替える（エラー時はリストをそのまま残す）
	/// ワーカースレッドから呼ぶ（リストのイベントもそのスレッドで発生する）
	/// </summary>
	public class DataNodeReader
	{
		#region コンストラクタ

		public DataNodeReader(DataNodeList list)
		{
			this.list = list;
		}

		#endregion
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
		/// 登録されている通信子機を読み出してリストに入れる
		/// </summary>
		public string Read()
		{
			OnStatusInfo("通信子機の一覧を読み出しています...");

			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdDataNode.Title, DtuCmdDataNode.GetText());
			if (err != "")
			{
				return err;
			}

			var nodes = new List<DataNode>();
			// Nodes are parsed into a local list, so an answer that fails to parse leaves the
			// shared list as it was.
			if (DtuCmdDataNode.Parse(link.Answer, nodes) == false)
			{
				return "通信子機の一覧を読み取れませんでした。";
			}

			SerialNum = link.SerialNum;
			// Set clears and refills the list, then raises ListCleared followed by one ItemAdded
			// carrying every node.
			list.Set(nodes.ToArray());
			return "";
		}

		/// <summary>
		/// 新しい並び順をDTUに送り、成功したらリストをその順にする
		/// </summary>
		public string Order(DataNode[] ordered)
		{
			OnStatusInfo("並び順を送信しています...");

			var link = new DtuLink();
			// No answer is parsed here; an empty error string alone is taken as the DTU accepting
			// the new order.
			string err = link.Request("#" + DtuCmdDataNode.Title, DtuCmdDataNode.SetOrderText(ordered));
			if (err != "")
			{
				return err;
			}

			SerialNum = link.SerialNum;
			// ToArray gives the list its own array, so later changes to the caller's array do not
			// reach it.
			list.Set(ordered.ToArray());
			return "";
		}

		private void OnStatusInfo(string text)
		{
			StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion

		private readonly DataNodeList list;
	}
}

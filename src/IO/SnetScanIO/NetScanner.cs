/*
 * Scans the network in two phases over one DtuLink. A list request yields Node lines, which are
 * parsed into SnetTreeItems. Each enabled node then gets its own scan request, and each answer
 * line goes through a callback into OnScanLine. Every node gets a fresh SnetTreeBody, which enters
 * the shared SnetTreeList once its node result arrives; FindItem attaches HUB, port and
 * data-logger lines to that body. IsError is cleared at the start and set by any non-OK result or
 * an "E" port status.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.SnetScanIO
{
	/// <summary>
	/// ネットワークのスキャン
	/// DTUに登録された通信子機を1台ずつ経由ルートで確認し、応答が届くたびにスキャンリストへ入れる。
	/// 無効な子機は確認せずに一覧へ載せる。キャンセルは子機と子機の間で受け付ける。
	/// </summary>
	public class NetScanner
	{
		#region コンストラクタ

		public NetScanner(SnetTreeList list)
		{
			this.list = list;
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		/// <summary>
		/// [プロパティ] 応答のない子機・データロガー、HUBのエラーがあったか
		/// </summary>
		public bool IsError { get; private set; }

		/// <summary>
		/// [イベント] 進捗報告（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;

		#endregion
		#region メソッド

		/// <summary>
		/// スキャン実行（失敗した子機があっても最後まで確認できれば ""、キャンセル時も ""）
		/// </summary>
		public string Scan(CancellationToken token)
		{
			// Reset so an error from an earlier scan does not carry into this one.
			IsError = false;
			DtuLink link = new DtuLink();

			OnStatusInfo("通信子機の一覧を読み込んでいます。");
			string ret = link.Request("#" + DtuCmdSnetScan.Title, DtuCmdSnetScan.GetListText());
			if ( ret != "" ) {
				return ret;
			}
			// The serial number comes from the list answer; the per-node requests do not update
			// it.
			SerialNum = link.SerialNum;

			List<SnetTreeItem> nodes = new List<SnetTreeItem>();
			foreach ( string line in link.Answer ) {
				string key;
				// Lines whose key is not "Node" are skipped.
				string[] args = DtuCmdSnetScan.Split(line, out key);
				if ( key == "Node" ) {
					nodes.Add(DtuCmdSnetScan.ParseNode(args));
				}
			}

			for ( int i = 0; i < nodes.Count; i++ ) {
				// Checked before each node. Bodies already added stay in the list, and the return
				// value is the same "" as a finished scan.
				if ( token.IsCancellationRequested ) {
					return "";
				}

				SnetTreeItem node = nodes[i];
				SnetTreeBody body = new SnetTreeBody();
				// A disabled node is added as its own body right away, with no request sent.
				if ( node.IsEnabled == false ) {
					body.Add(node);
					list.Add(body);
					continue;
				}

				OnStatusInfo(String.Format("通信子機 No.{0:X4} を確認しています。（{1}/{2}）", node.NodeID, i + 1, nodes.Count));
				ret = link.Request(new string[] { "#" + DtuCmdSnetScan.Title, DtuCmdSnetScan.GetScanText(node.SerialNum) },
					line => OnScanLine(body, node, line));
				// A failed request stops the scan. Bodies added for earlier nodes stay in the
				// list.
				if ( ret != "" ) {
					return ret;
				}
			}
			return "";
		}

		// 応答1行をツリーに入れる。子機はその結果が届いた時に、HUBは届いた順に一覧へ載る
		private void OnScanLine(SnetTreeBody body, SnetTreeItem node, string line)
		{
			string key;
			string[] args = DtuCmdSnetScan.Split(line, out key);
			int hubNum, port;

			switch ( key ) {
				case "Dtk":
					DtuCmdSnetScan.ParseDtk(args, node);
					if ( node.SnetResult != SnetRet.OK ) {
						IsError = true;
					}
					// The body enters the shared list only here. HUB lines that arrived earlier
					// appear with it, and later ones go into a body already shown.
					body.Add(node);
					list.Add(body);
					break;

				case "Hub":
					SnetTreeItem hub = DtuCmdSnetScan.ParseHub(args);
					// The HUB takes its parent node's ID so it stays tied to the node it was found
					// under.
					hub.NodeID = node.NodeID;
					body.Add(hub);
					break;

				case "Port":
					string status = DtuCmdSnetScan.ParsePort(args, out hubNum, out port);
					SnetTreeItem owner = FindItem(body, hubNum);
					// port indexes the owner's PortStatus directly. The status text is stored as
					// received, and "E" marks an error.
					owner.PortStatus[port] = status;
					if ( status == "E" ) {
						IsError = true;
					}
					// The port status was changed in place, so the owner is told to report the
					// update.
					owner.OnNotifyUpdated();
					break;

				case "TmSd":
					SnetTreeTmSd tmsd = DtuCmdSnetScan.ParseTmSd(args, out hubNum, out port);
					if ( tmsd.SnetResult != SnetRet.OK ) {
						IsError = true;
					}
					// The logger is set on the node itself for HUB number 0, or on the matching
					// HUB for any other number.
					FindItem(body, hubNum).SetTmSd(port, tmsd);
					break;
			}
		}

		// HUB番号 0 は子機自身、それ以外はそのHUB
		private SnetTreeItem FindItem(SnetTreeBody body, int hubNum)
		{
			foreach ( SnetTreeItem item in body.GetEnum() ) {
				// For HUB number 0 the first item in the body is taken as the node itself.
				if ( hubNum == 0 || (item.ProductID == ProductID.HUB && item.HubNum == hubNum) ) {
					return item;
				}
			}
			// Reached when no HUB in the body has the requested number.
			return null;
		}

		private void OnStatusInfo(string text)
		{
			StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion

		private readonly SnetTreeList list;
	}
}

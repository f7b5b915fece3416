/*
 * Reads the data loggers registered on the DTU in one request. It raises a progress message, sends
 * the request and parses the answer into a local list. Only when all of that succeeds are
 * SerialNum and the contents of the TmSdNodeList given at construction replaced.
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
	/// DTUに登録されたデータロガーの読み出し
	/// 成功した時だけリストを入れ替える（エラー時はリストをそのまま残す）
	/// </summary>
	public class TmSdNodeReader
	{
		#region コンストラクタ

		public TmSdNodeReader(TmSdNodeList list)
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
		/// 登録されているデータロガーを読み出してリストに入れる
		/// </summary>
		public string Read()
		{
			StatusInfo?.Invoke(this, new StatusEventArgs("データロガーの一覧を読み出しています..."));

			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdTmSdNode.Title, DtuCmdTmSdNode.GetText());
			if (err != "")
			{
				return err;
			}

			var nodes = new List<TmSdNode>();
			// A failed parse returns before the shared list is touched, so it keeps its previous
			// contents.
			if (DtuCmdTmSdNode.Parse(link.Answer, nodes) == false)
			{
				return "データロガーの一覧を読み取れませんでした。";
			}

			SerialNum = link.SerialNum;
			// Set receives its own array copy of the parsed nodes.
			list.Set(nodes.ToArray());
			return "";
		}

		#endregion

		private readonly TmSdNodeList list;
	}
}

/*
 * Builds a remote mail that rolls back node data and carries a list of serial-number, value-A and
 * value-B entries in Params. Body writes a '#'-titled section with one rollback line per entry, in
 * list order, and wraps it with RmtMail.CreateBody. Detail prints one aligned line per entry.
 * RmtParams owns the list and raises ItemAdded, ItemDeleted and ListCleared after Add, Del and
 * Clear, while Import rebuilds the list without raising events. RmtMailRollBackEventArgs carries
 * the affected entries to the handlers.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;

namespace DTUCon.Src.Model
{
	using DtuCmdTmSdNode = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdTmSdNode;

	/// <summary>
	/// リモートメール　データロールバック
	/// </summary>
	public class RmtMailRollBack : RmtMail
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RmtMailRollBack()
		{

		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] コマンド種別
		/// </summary>
		public override RmtType RmtType { get { return RmtType.RollBack; } }

		/// <summary>
		/// [プロパティ] メール件名
		/// </summary>
		public override string Subject { get { return this.CreateSubject(); } }

		/// <summary>
		/// [プロパティ] メール本文（外部送信用）
		/// </summary>
		public override string Body { get { return this.CreateBody(); } }

		/// <summary>
		/// [プロパティ] メール本文（内部表示用）
		/// </summary>
		public override string Detail { get { return this.CreateDetail(); } }

		/// <summary>
		/// [プロパティ] Paramsの実体を保持する
		/// </summary>
		public RmtParams Params { get; } = new RmtParams();

		#endregion
		#region メソッド

		/// <summary>
		/// [メソッド] インスタンスのコピーを作成する
		/// </summary>
		/// <returns></returns>
		public override RmtMail CreateCopy()
		{
			var cRmtObj = new RmtMailRollBack()
			{
				Timestamp = this.Timestamp,
				ReplyAddress = this.ReplyAddress,
			};
			cRmtObj.RmtDevice.Import(this.RmtDevice);
			// Import copies each entry into a fresh object, so editing the copy's entries leaves
			// the original's entries untouched.
			cRmtObj.Params.Import(this.Params);

			return cRmtObj;
		}
		private string CreateSubject()
		{
			return SubjectPrefix + "RollBack";
		}
		private string CreateBody()
		{
			var cBuilder = new System.Text.StringBuilder();
			cBuilder.AppendLine("#" + DtuCmdTmSdNode.Title);

			// An empty list still produces the title line, giving a section with no entries.
			foreach (var cItem in Params.GetEnum())
			{
				cBuilder.AppendLine(DtuCmdTmSdNode.GetRollBackText(cItem.SerialNum, cItem.ValueA, cItem.ValueB));
			}

			return RmtMail.CreateBody(this, cBuilder.ToString());
		}
		private string CreateDetail()
		{
			var cBuilder = new System.Text.StringBuilder();

			foreach (var item in Params.GetEnum())
			{
				// Values are right-aligned to width four, so serial 12 with A=5 and B=130 gives
				// '[12]:A=   5, B= 130'.
				cBuilder.AppendFormat("[{0}]:A={1,4}, B={2,4}",
					item.SerialNum, item.ValueA, item.ValueB);
				cBuilder.AppendLine();
			}

			return cBuilder.ToString();
		}

		#endregion

		#region メール情報保持クラス

		/// <summary>
		/// リモートメールで使用する情報
		/// </summary>
		public class RmtParams
		{
			#region コンストラクタ

			/// <summary>
			/// デフォルトコンストラクタ
			/// </summary>
			public RmtParams()
			{

			}
			#endregion

			#region プロパティ

			/// <summary>
			/// [プロパティ] 格納可能数
			/// </summary>
			public static readonly int MaxCount = 10;

			#endregion

			#region 単項目の操作用メソッド

			/// <summary>
			/// 要素を追加する
			/// </summary>
			/// <param name="obj">追加する要素</param>
			public void Add(RmtTmSdRollBackParam obj)
			{
				// Entries are appended with no count or duplicate check, and the event fires after
				// the list has changed.
				this.list.Add(obj);

				this.OnItemAdded(obj);
			}

			/// <summary>
			/// 要素を指定して削除する
			/// </summary>
			/// <param name="obj">削除する要素</param>
			public void Del(RmtTmSdRollBackParam[] obj)
			{
				foreach (var item in obj)
				{
					// Remove drops only the first entry that matches and ignores entries that are
					// not in the list. ItemDeleted still receives the whole array that was passed
					// in.
					this.list.Remove(item);
				}

				this.OnItemDeleted(obj);
			}
			/// <summary>
			/// リストを空にします
			/// </summary>
			public void Clear()
			{
				this.list.Clear();

				this.OnListCleared();
			}

			/// <summary>
			/// 登録数を取得する
			/// </summary>
			public int Count()
			{
				return this.list.Count;
			}
			#endregion

			#region コレクション操作用メソッド
			/// <summary>
			/// 要素を取得する。
			/// </summary>
			/// <returns></returns>
			public IEnumerable<RmtTmSdRollBackParam> GetEnum()
			{
				return this.list;
			}

			public void Import(RmtMailRollBack.RmtParams src)
			{
				// The existing entries are cleared first, so Import replaces the list rather than
				// merging into it.
				this.list.Clear();

				foreach (var item in src.GetEnum())
				{
					var cRollBack = new RmtTmSdRollBackParam();
					cRollBack.SerialNum = item.SerialNum;
					cRollBack.ValueA = item.ValueA;
					cRollBack.ValueB = item.ValueB;

					this.list.Add(cRollBack);
				}
			}

			/// <summary>
			/// [イベント] 単項目を追加した時に発生するイベント
			/// </summary>
			public event EventHandler<RmtMailRollBackEventArgs> ItemAdded;
			private void OnItemAdded(RmtTmSdRollBackParam obj)
			{
				// A single added entry is wrapped in a one-element array so that both add and
				// delete events share one argument type.
				this.ItemAdded?.Invoke(this, new RmtMailRollBackEventArgs(new RmtTmSdRollBackParam[1] { obj }));
			}

			/// <summary>
			/// [イベント] 単項目を削除した時に発生するイベント
			/// </summary>
			public event EventHandler<RmtMailRollBackEventArgs> ItemDeleted;
			private void OnItemDeleted(RmtTmSdRollBackParam[] obj)
			{
				this.ItemDeleted?.Invoke(this, new RmtMailRollBackEventArgs(obj));
			}

			/// <summary>
			/// [イベント] オブジェクトが空になった時に発生するイベント
			/// </summary>
			public event EventHandler ListCleared;
			private void OnListCleared()
			{
				this.ListCleared?.Invoke(this, EventArgs.Empty);
			}

			/// <summary>
			/// Holds the entries in insertion order. GetEnum returns this live list, so Add, Del or
			/// Clear must not be called while it is being enumerated.
			/// </summary>
			private List<RmtTmSdRollBackParam> list = new List<RmtTmSdRollBackParam>();

			#endregion
		}

		#endregion
	}

	public class RmtMailRollBackEventArgs : EventArgs
	{
		public RmtMailRollBackEventArgs(RmtTmSdRollBackParam[] obj)
		{
			this.Params = obj;
		}

		public RmtTmSdRollBackParam[] Params { get; }
	}
}

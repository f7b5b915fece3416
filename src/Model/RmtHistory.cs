using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// 送信した遠隔制御メールの履歴（アプリ起動中のみ保持）
	/// </summary>
	public class RmtHistory
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RmtHistory()
		{

		}

		#endregion

		#region 単項目の操作用メソッド

		/// <summary>
		/// 要素を追加する
		/// </summary>
		/// <param name="obj">追加する要素</param>
		public void Add(RmtMail obj)
		{
			this.list.Add(obj);

			this.OnItemAdded(obj);
		}

		/// <summary>
		/// 要素を指定して削除する
		/// </summary>
		/// <param name="obj">削除する要素</param>
		public void Del(RmtMail[] obj)
		{
			foreach (var item in obj)
			{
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
		/// 要素を取得する（呼び出し時点の複製、古い順）
		/// </summary>
		public IEnumerable<RmtMail> GetEnum()
		{
			return this.list.ToArray();
		}

		/// <summary>
		/// [イベント] 単項目を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<RmtHistoryEventArgs> ItemAdded;
		private void OnItemAdded(RmtMail obj)
		{
			this.ItemAdded?.Invoke(this, new RmtHistoryEventArgs(new RmtMail[1] { obj }));
		}

		/// <summary>
		/// [イベント] 単項目を削除した時に発生するイベント
		/// </summary>
		public event EventHandler<RmtHistoryEventArgs> ItemDeleted;
		private void OnItemDeleted(RmtMail[] obj)
		{
			this.ItemDeleted?.Invoke(this, new RmtHistoryEventArgs(obj));
		}

		/// <summary>
		/// [イベント] オブジェクトが空になった時に発生するイベント
		/// </summary>
		public event EventHandler ListCleared;
		private void OnListCleared()
		{
			this.ListCleared?.Invoke(this, EventArgs.Empty);
		}

		private List<RmtMail> list = new List<RmtMail>();

		#endregion
	}
}

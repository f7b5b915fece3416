using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// DTUに登録された警報・中継子機の一覧
	/// </summary>
	/// <remarks>
	/// The reader fills the list from its worker thread, so every access is locked, GetArray
	/// hands out a snapshot and events are raised outside the lock on the caller's thread.
	/// </remarks>
	public class KeihoNodeList
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public KeihoNodeList()
		{

		}

		#endregion

		#region 単項目の操作用メソッド

		/// <summary>
		/// 要素を指定して削除する
		/// </summary>
		/// <param name="obj">削除する要素</param>
		public void Del(KeihoNode[] obj)
		{
			lock (this.list)
			{
				foreach (var item in obj)
				{
					this.list.Remove(item);
				}
			}

			this.OnItemDeleted(obj);
		}

		/// <summary>
		/// 登録数を取得する
		/// </summary>
		public int Count()
		{
			lock (this.list)
			{
				return this.list.Count;
			}
		}

		#endregion

		#region コレクション操作用メソッド

		/// <summary>
		/// 内容を入れ替える（ListCleared の後に全要素で ItemAdded を1回発生させる）
		/// </summary>
		/// <param name="obj">新しい内容（この並び順で保持する）</param>
		public void Set(KeihoNode[] obj)
		{
			lock (this.list)
			{
				this.list.Clear();
				this.list.AddRange(obj);
			}

			this.OnListCleared();
			this.OnItemAdded(obj);
		}

		/// <summary>
		/// 要素を配列で取得する（呼び出し時点の複製）
		/// </summary>
		public KeihoNode[] GetArray()
		{
			lock (this.list)
			{
				return this.list.ToArray();
			}
		}

		/// <summary>
		/// [イベント] 要素を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<KeihoNodeListEventArgs> ItemAdded;
		private void OnItemAdded(KeihoNode[] obj)
		{
			this.ItemAdded?.Invoke(this, new KeihoNodeListEventArgs(obj));
		}

		/// <summary>
		/// [イベント] 要素を削除した時に発生するイベント
		/// </summary>
		public event EventHandler<KeihoNodeListEventArgs> ItemDeleted;
		private void OnItemDeleted(KeihoNode[] obj)
		{
			this.ItemDeleted?.Invoke(this, new KeihoNodeListEventArgs(obj));
		}

		/// <summary>
		/// [イベント] オブジェクトが空になった時に発生するイベント
		/// </summary>
		public event EventHandler ListCleared;
		private void OnListCleared()
		{
			this.ListCleared?.Invoke(this, EventArgs.Empty);
		}

		private List<KeihoNode> list = new List<KeihoNode>();

		#endregion
	}
}

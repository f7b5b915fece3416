using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// DTUに登録されたデータロガーの一覧
	/// </summary>
	/// <remarks>
	/// TmSdNodeListEventArgs carries one node, so ItemAdded is raised once per node. The reader
	/// fills the list from its worker thread, so every access is locked, GetEnum hands out a
	/// snapshot and events are raised outside the lock on the caller's thread.
	/// </remarks>
	public class TmSdNodeList
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public TmSdNodeList()
		{

		}

		#endregion

		#region コレクション操作用メソッド

		/// <summary>
		/// 内容を入れ替える（ListCleared の後に要素ごとに ItemAdded を発生させる）
		/// </summary>
		/// <param name="obj">新しい内容（この並び順で保持する）</param>
		public void Set(TmSdNode[] obj)
		{
			lock (this.list)
			{
				this.list.Clear();
				this.list.AddRange(obj);
			}

			this.OnListCleared();
			foreach (var item in obj)
			{
				this.OnItemAdded(item);
			}
		}

		/// <summary>
		/// 要素を取得する（呼び出し時点の複製）
		/// </summary>
		public IEnumerable<TmSdNode> GetEnum()
		{
			lock (this.list)
			{
				return this.list.ToArray();
			}
		}

		/// <summary>
		/// [イベント] 要素を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<TmSdNodeListEventArgs> ItemAdded;
		private void OnItemAdded(TmSdNode obj)
		{
			this.ItemAdded?.Invoke(this, new TmSdNodeListEventArgs(obj));
		}

		/// <summary>
		/// [イベント] オブジェクトが空になった時に発生するイベント
		/// </summary>
		public event EventHandler ListCleared;
		private void OnListCleared()
		{
			this.ListCleared?.Invoke(this, EventArgs.Empty);
		}

		private List<TmSdNode> list = new List<TmSdNode>();

		#endregion
	}
}

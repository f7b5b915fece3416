using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// DTUから読み出したログの一覧
	/// </summary>
	/// <remarks>
	/// The reader fills the list from its worker thread, so every access is locked and events are
	/// raised outside the lock on the caller's thread.
	/// </remarks>
	public class LogList
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public LogList()
		{

		}

		#endregion

		#region 単項目の操作用メソッド

		/// <summary>
		/// 要素をまとめて追加する（イベントは1回）
		/// </summary>
		/// <param name="obj">追加する要素</param>
		public void Add(Log[] obj)
		{
			lock (this.list)
			{
				this.list.AddRange(obj);
			}

			this.OnItemAdded(obj);
		}

		/// <summary>
		/// リストを空にします
		/// </summary>
		public void Clear()
		{
			lock (this.list)
			{
				this.list.Clear();
			}

			this.OnListCleared();
		}

		#endregion

		#region コレクション操作用メソッド

		/// <summary>
		/// [イベント] 要素を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<LogListEventArgs> ItemAdded;
		private void OnItemAdded(Log[] obj)
		{
			this.ItemAdded?.Invoke(this, new LogListEventArgs(obj));
		}

		/// <summary>
		/// [イベント] オブジェクトが空になった時に発生するイベント
		/// </summary>
		public event EventHandler ListCleared;
		private void OnListCleared()
		{
			this.ListCleared?.Invoke(this, EventArgs.Empty);
		}

		private List<Log> list = new List<Log>();

		#endregion
	}
}

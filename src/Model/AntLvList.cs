using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// DTUから読み出したアンテナレベル（LTE受信状態）の一覧
	/// </summary>
	/// <remarks>
	/// The reader fills the list from its worker thread, so every access is locked, GetEnum hands
	/// out a snapshot and events are raised outside the lock on the caller's thread.
	/// </remarks>
	public class AntLvList
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public AntLvList()
		{

		}

		#endregion

		#region 単項目の操作用メソッド

		/// <summary>
		/// 要素を追加する
		/// </summary>
		/// <param name="obj">追加する要素</param>
		public void Add(AntLvItem obj)
		{
			lock (this.list)
			{
				this.list.Add(obj);
			}

			this.OnItemAdded(new AntLvItem[1] { obj });
		}

		#endregion

		#region コレクション操作用メソッド

		/// <summary>
		/// 要素を取得する（呼び出し時点の複製）
		/// </summary>
		public IEnumerable<AntLvItem> GetEnum()
		{
			lock (this.list)
			{
				return this.list.ToArray();
			}
		}

		/// <summary>
		/// [イベント] 要素を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<AntLvListEventArgs> ItemAdded;
		private void OnItemAdded(AntLvItem[] obj)
		{
			this.ItemAdded?.Invoke(this, new AntLvListEventArgs(obj));
		}

		private List<AntLvItem> list = new List<AntLvItem>();

		#endregion
	}
}

using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線通信テストの実行履歴（アプリ起動中のみ、最新 MaxCount 件を保持）
    /// </summary>
    public class SnetTestHistory
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SnetTestHistory()
        {

        }

        #endregion

        #region プロパティ

        /// <summary>
        /// [プロパティ] 格納可能数
        /// </summary>
        public static readonly int MaxCount = 20;

        #endregion

        #region 単項目の操作用メソッド

        /// <summary>
        /// 要素を追加する
        /// </summary>
        /// <remarks>
        /// When the list is full the oldest entries are removed first and reported with one
        /// ItemDeleted, then ItemAdded reports the new entry.
        /// </remarks>
        /// <param name="obj">追加する要素</param>
        public void Add(SnetTestItem obj)
        {
            int over = this.list.Count + 1 - MaxCount;
            if (over > 0)
            {
                var cOld = this.list.GetRange(0, over).ToArray();
                this.list.RemoveRange(0, over);

                this.OnItemDeleted(cOld);
            }

            this.list.Add(obj);

            this.OnItemAdded(obj);
        }

        /// <summary>
        /// 要素を指定して削除する
        /// </summary>
        /// <param name="obj">削除する要素</param>
        public void Del(SnetTestItem[] obj)
        {
            foreach (var item in obj)
            {
                this.list.Remove(item);
            }

            this.OnItemDeleted(obj);
        }

        #endregion

        #region コレクション操作用メソッド

        /// <summary>
        /// 要素を取得する（呼び出し時点の複製、古い順）
        /// </summary>
        public IEnumerable<SnetTestItem> GetEnum()
        {
            return this.list.ToArray();
        }

        /// <summary>
        /// [イベント] 単項目を追加した時に発生するイベント
        /// </summary>
        public event EventHandler<SnetTestHistoryEventArgs> ItemAdded;
        private void OnItemAdded(SnetTestItem obj)
        {
            this.ItemAdded?.Invoke(this, new SnetTestHistoryEventArgs(new SnetTestItem[1] { obj }));
        }

        /// <summary>
        /// [イベント] 単項目を削除した時に発生するイベント
        /// </summary>
        public event EventHandler<SnetTestHistoryEventArgs> ItemDeleted;
        private void OnItemDeleted(SnetTestItem[] obj)
        {
            this.ItemDeleted?.Invoke(this, new SnetTestHistoryEventArgs(obj));
        }

        private List<SnetTestItem> list = new List<SnetTestItem>();

        #endregion
    }
}

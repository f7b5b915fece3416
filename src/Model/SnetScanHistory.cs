using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// ネットワークスキャンの実行履歴（アプリ起動中のみ保持）
    /// </summary>
    public class SnetScanHistory
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SnetScanHistory()
        {

        }

        #endregion

        #region 単項目の操作用メソッド

        /// <summary>
        /// 要素を追加する
        /// </summary>
        /// <param name="obj">追加する要素</param>
        public void Add(SnetScanItem obj)
        {
            this.list.Add(obj);

            this.OnItemAdded(obj);
        }

        /// <summary>
        /// 要素を指定して削除する
        /// </summary>
        /// <param name="obj">削除する要素</param>
        public void Del(SnetScanItem[] obj)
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
        public IEnumerable<SnetScanItem> GetEnum()
        {
            return this.list.ToArray();
        }

        /// <summary>
        /// [イベント] 単項目を追加した時に発生するイベント
        /// </summary>
        public event EventHandler<SnetScanHistoryEventArgs> ItemAdded;
        private void OnItemAdded(SnetScanItem obj)
        {
            this.ItemAdded?.Invoke(this, new SnetScanHistoryEventArgs(new SnetScanItem[1] { obj }));
        }

        /// <summary>
        /// [イベント] 単項目を削除した時に発生するイベント
        /// </summary>
        public event EventHandler<SnetScanHistoryEventArgs> ItemDeleted;
        private void OnItemDeleted(SnetScanItem[] obj)
        {
            this.ItemDeleted?.Invoke(this, new SnetScanHistoryEventArgs(obj));
        }

        /// <summary>
        /// [イベント] オブジェクトが空になった時に発生するイベント
        /// </summary>
        public event EventHandler ListCleared;
        private void OnListCleared()
        {
            this.ListCleared?.Invoke(this, EventArgs.Empty);
        }

        private List<SnetScanItem> list = new List<SnetScanItem>();

        #endregion
    }
}

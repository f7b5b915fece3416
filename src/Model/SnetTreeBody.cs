using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// ネットワークスキャン結果の1無線子機分
    /// 先頭が親機（DTU）または通信子機（DTK）、続いてその配下のHUB
    /// </summary>
    /// <remarks>
    /// The scanner fills it from its worker thread while the report enumerates it on the UI
    /// thread, so every access is locked and GetEnum hands out a snapshot. Events are raised
    /// outside the lock on the scanner's thread, with the added or updated SnetTreeItem as sender.
    /// </remarks>
    public class SnetTreeBody
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SnetTreeBody()
        {

        }

        #endregion

        #region 単項目の操作用メソッド

        /// <summary>
        /// 要素を追加する（以後その要素の ItemUpdated も ItemUpdated として通知する）
        /// </summary>
        /// <param name="obj">追加する要素</param>
        public void Add(SnetTreeItem obj)
        {
            lock (this.list)
            {
                this.list.Add(obj);
            }
            obj.ItemUpdated += this.Item_ItemUpdated;

            this.ItemAdded?.Invoke(obj, EventArgs.Empty);
        }

        #endregion

        #region コレクション操作用メソッド

        /// <summary>
        /// 要素を取得する（呼び出し時点の複製、追加順）
        /// </summary>
        public IEnumerable<SnetTreeItem> GetEnum()
        {
            lock (this.list)
            {
                return this.list.ToArray();
            }
        }

        /// <summary>
        /// [イベント] 要素を追加した時に発生するイベント
        /// </summary>
        public event EventHandler ItemAdded;

        /// <summary>
        /// [イベント] 要素が更新された時に発生するイベント
        /// </summary>
        public event EventHandler ItemUpdated;

        private void Item_ItemUpdated(object sender, EventArgs e)
        {
            this.ItemUpdated?.Invoke(sender, e);
        }

        private List<SnetTreeItem> list = new List<SnetTreeItem>();

        #endregion
    }
}

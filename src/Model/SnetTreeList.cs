using System;
using System.Collections.Generic;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// ネットワークスキャン結果（無線子機ごとの SnetTreeBody の一覧）
    /// </summary>
    /// <remarks>
    /// The scanner fills it from its worker thread while the report enumerates it on the UI
    /// thread, so every access is locked and GetEnum hands out a snapshot. ItemAdded fires for a
    /// new body and for each item added to a listed body, ItemUpdated for each update of a listed
    /// item; both are raised on the scanner's thread, so handlers marshal to the UI thread.
    /// </remarks>
    public class SnetTreeList
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SnetTreeList()
        {

        }

        #endregion

        #region 単項目の操作用メソッド

        /// <summary>
        /// 要素を追加する
        /// </summary>
        /// <param name="obj">追加する要素</param>
        public void Add(SnetTreeBody obj)
        {
            lock (this.list)
            {
                this.list.Add(obj);
            }
            obj.ItemAdded += this.Body_ItemAdded;
            obj.ItemUpdated += this.Body_ItemUpdated;

            this.ItemAdded?.Invoke(obj, EventArgs.Empty);
        }

        /// <summary>
        /// リストを空にします（外した要素からの通知も止める）
        /// </summary>
        public void Clear()
        {
            SnetTreeBody[] cOld;
            lock (this.list)
            {
                cOld = this.list.ToArray();
                this.list.Clear();
            }

            foreach (var body in cOld)
            {
                body.ItemAdded -= this.Body_ItemAdded;
                body.ItemUpdated -= this.Body_ItemUpdated;
            }
        }

        #endregion

        #region コレクション操作用メソッド

        /// <summary>
        /// 要素を取得する（呼び出し時点の複製、追加順）
        /// </summary>
        public IEnumerable<SnetTreeBody> GetEnum()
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

        private void Body_ItemAdded(object sender, EventArgs e)
        {
            this.ItemAdded?.Invoke(sender, e);
        }

        private void Body_ItemUpdated(object sender, EventArgs e)
        {
            this.ItemUpdated?.Invoke(sender, e);
        }

        private List<SnetTreeBody> list = new List<SnetTreeBody>();

        #endregion
    }
}

/*
 * Keeps scan history entries in memory in the order they are added. Add appends and GetEnum
 * returns an array copy, so a caller can keep enumerating while new entries arrive. No lock is
 * taken and no event is raised.
 */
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
        }

        #endregion

        #region コレクション操作用メソッド

        /// <summary>
        /// 要素を取得する（呼び出し時点の複製、古い順）
        /// </summary>
        public IEnumerable<SnetScanItem> GetEnum()
        {
            // The copy is made when this is called, so later entries are not included.
            return this.list.ToArray();
        }

        private List<SnetScanItem> list = new List<SnetScanItem>();

        #endregion
    }
}

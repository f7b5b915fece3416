/*
 * Represents one node in the communication tree: identity, product, enable flag, battery, version,
 * the relay route used to reach it, and the outcome of the latest Snet request. Port-bearing nodes
 * are sized through SetPortNums, which allocates PortStatus and a private array of per-port
 * SnetTreeTmSd entries; GetTmSd and SetTmSd do nothing useful until it has run. Within this class,
 * ItemUpdated fires only from SetTmSd with a non-null entry or from an explicit OnNotifyUpdated
 * call, and plain property setters never raise it.
 */
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;
using System;

namespace DTUCon.Src.Model
{
    public class SnetTreeItem
    {
        public SnetTreeItem()
        {
            // SnetResult starts at OK, the initial value that later Snet outcomes are compared
            // against.
            IsEnabled = true;
            SnetResult = SnetRet.OK;
        }

        /// <summary>
        /// ネットワークID
        /// </summary>
        public int NodeID { get; set; }
        /// <summary>
        /// 子機番号
        /// 中継機、DTKCCは親IDに等しい
        /// </summary>
        public int HubNum { get; set; }
        /// <summary>
        /// 通信子機のシリアル番号
        /// </summary>
        public int SerialNum { get; set; }           //通信子機のシリアル番号
        /// <summary>
        /// 親機・中継機はProductID.DTK
        /// その他の機能を持つ子機はその機能のProductIDが入る
        /// 不明な場合はProductID.NON
        /// </summary>
        public ProductID ProductID { get; set; }
        /// <summary>
        /// 有効／無効
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 電源
        /// </summary>
        public double BattValue { get; set; }

        /// <summary>
        /// バージョン情報
        /// </summary>
        public Version Version { get; set; }

        //--------------------------------------------------------------------------
        //  TmSd関連
        //--------------------------------------------------------------------------
        /// <summary>
        /// ポート数
        /// </summary>
        public int PortNums { get; private set; }
        /// <summary>
        /// 各ポートのステータス
        /// ポート数に等しいサイズに初期化される
        /// </summary>
        public string[] PortStatus { get; private set; }

        //--------------------------------------------------------------------------
        //  中継機などが持つプロパティ
        //--------------------------------------------------------------------------
        /// <summary>
        /// この子機を中継機を経由して呼び出すときのルート
        /// IM920のIDで記述する
        /// 例） 親(5000) -> 中継機(5002) -> 中継機の子機(5003)
        /// の場合、
        /// RadioRoute = {0x5002}
        /// 直接接続されている子機の場合はRadioRouteはnull
        /// 親機自身についてもRadioRouteはnulll
        /// </summary>
        public int[] RadioRoute { get; set; }

        //--------------------------------------------------------------------------
        //  Snet用の一時データ
        //--------------------------------------------------------------------------
        /// <summary>
        /// Snet要求の結果
        /// これが初期値でない場合は、何かしらの問題が起こっている通信ツリー上のデータと思われる
        /// </summary>
        public SnetRet SnetResult { get; set; }
        /// <summary>
        /// Snet要求に対する有効な回答があったときのSnetAnswerのSrcNodeID
        /// </summary>
        public int SnetAnswerNode { get; set; }
        /// <summary>
        /// Snet要求に対する有効な回答があったときのSnetAnswerのHub
        /// </summary>
        public int SnetAnswerHub { get; set; }

        //--------------------------------------------------------------------------
        //  各ポートの情報
        //--------------------------------------------------------------------------
        public void SetPortNums(int nums)
        {
            // Calling this again discards all earlier port statuses and TmSd entries. A count of 0
            // gives empty arrays, so every GetTmSd call returns null, and a negative count makes
            // the allocation throw OverflowException.
            PortNums = nums;
            PortStatus = new string[nums];
            TmSdList = new SnetTreeTmSd[nums];
        }
        public SnetTreeTmSd GetTmSd(int port)
        {
            // Null comes back when SetPortNums has not run, when port is at or beyond PortNums, or
            // when the slot was never set, so a caller cannot tell these cases apart.
            if (TmSdList == null) { return null; }
            if (port >= TmSdList.Length) { return null; }

            return TmSdList[port]; 
        }
        public void SetTmSd(int port, SnetTreeTmSd tmsd)
        {
            // Under the same conditions that make GetTmSd return null, the write is dropped
            // without any event.
            if (TmSdList == null) { return; }
            if (port >= TmSdList.Length) { return; }

            TmSdList[port] = tmsd;
            // Storing null clears the slot but does not notify handlers.
            if (tmsd != null)
            {
                OnNotifyUpdated();
            }
        }

        //--------------------------------------------------------------------------
        //  イベント通知
        //--------------------------------------------------------------------------
        private SnetTreeTmSd[] TmSdList;

        public event EventHandler ItemUpdated;
        public void OnNotifyUpdated()
        {
            ItemUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

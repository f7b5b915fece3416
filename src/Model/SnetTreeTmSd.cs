using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;
using System;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// Device on one TmSd port of a tree node; the Snet fields hold temporary results of the last
    /// request.
    /// </summary>
    public class SnetTreeTmSd
    {
        public SnetTreeTmSd()
        {
            // Starts as Ok so that only a request that fails changes the result.
            SnetResult = SnetRet.OK;
        }

        /// <summary>
        /// このポートに接続されたTmSd機器のシリアル番号
        /// </summary>
        public int SerialNum { get; set; }
        /// <summary>
        /// 子機の種類
        /// </summary>
        public TmSdType Type { get; set; }
        /// <summary>
        /// インターバルパルス
        /// </summary>
        public int IntervalA { get; set; }
        /// <summary>
        /// インターバルバルス
        /// </summary>
        public int IntervalB { get; set; }
        /// <summary>
        /// 電源電圧⇒×10して内部の値
        /// </summary>
        public double BattValue { get; set; }

        //----------------------------------------------------------------------
        //  Snet用の一時データ
        //----------------------------------------------------------------------
        /// <summary>
        /// Snet要求の結果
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
    }
}

/*
 * Presents a log entry for a radio frequency channel change, decoding the channel from Param[0]
 * each time FreqCh is read. Both text builders branch only on whether Result is Ok, and any other
 * result is shown as the same radio module failure text without reading the channel.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線周波数変更。
    /// </summary>
    internal class LogSnetFreq : Log
    {
        #region プロパティ

        /// <summary>
        /// 変更した無線周波数CH番号。
        /// </summary>
        public int FreqCh
        {
            get { return GetFreqCh(); }
        }

        #endregion

        #region 周波数情報

        private int GetFreqCh()
        {
            // Shown as stored with no offset, so channel 0 prints as CH = 0.
            return Param[0];
        }

        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "無線周波数変更"; }
        }

        /// <summary>
        /// サマリテキスト。
        /// </summary>
        public override string Text
        {
            get { return CreateText(); }
        }

        /// <summary>
        /// 詳細テキスト。
        /// </summary>
        public override string Detail
        {
            get { return CreateDetail(); }
        }

        #endregion

        #region テキスト整形

        /// <summary>
        /// サマリテキストを作成。
        /// </summary>
        private string CreateText()
        {
            // Every non-Ok result shares one failure text; Result.GetText() is not consulted here
            // or in the detail.
            if (Result == LogResult.Ok)
            {
                return string.Format("CH = {0}", FreqCh);
            }
            return "失敗：無線モジュールエラー";
        }

        /// <summary>
        /// 詳細テキストを作成。
        /// </summary>
        private string CreateDetail()
        {
            StringBuilder b = new StringBuilder();

            // ヘッダ
            PrintHeader(b, this);

            // タイトル
            PrintTitleDetail(b);
            b.Append("無線周波数変更。");
            b.AppendLine();
            b.AppendLine();

            // 周波数
            PrintTitleExecResult(b);
            if (Result == LogResult.Ok)
            {
                b.AppendFormat("CH = {0}。", FreqCh);
                // Channel 0 gets the extra note only in the detail; the summary shows CH = 0
                // without it.
                if (FreqCh == 0)
                {
                    b.Append("（無線スリープ）");
                }
            }
            else
            {
                b.Append("失敗：無線モジュールエラー。");
            }
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

/*
 * Presents a failed alarm packet transmission, taking only a channel number from Param[0]. Result
 * is never read: the summary is always the fixed failure text, and the detail always carries the
 * same explanation followed by the channel.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 警報パケット送信エラー。
    /// </summary>
    internal class LogSnetKeihoTx : Log
    {
        #region プロパティ

        /// <summary>
        /// 無線CH番号。
        /// </summary>
        public int ChNum
        {
            get { return GetChNum(); }
        }

        #endregion

        #region 警報パケット情報

        private int GetChNum()
        {
            // Stored zero-based; CreateDetail adds one when printing, so 0 shows as CH = 1.
            return Param[0];
        }

        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "警報パケット送信"; }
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
        /// サマリテキスト生成。
        /// </summary>
        private string CreateText()
        {
            // Constant whatever Result or Param holds.
            return "失敗";
        }

        /// <summary>
        /// 詳細テキスト生成。
        /// </summary>
        private string CreateDetail()
        {
            StringBuilder b = new StringBuilder();

            // ヘッダ
            PrintHeader(b, this);

            // タイトル
            PrintTitleDetail(b);
            b.Append("警報パケットの送信エラー。");
            b.AppendLine();
            b.Append("頻繁に発生する場合は無線モジュールの故障が考えられます。");
            b.AppendLine();
            b.AppendLine();

            // 警報パケット情報
            b.AppendFormat(
                "警報発生元：CH = {0}",
                ChNum+1);
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

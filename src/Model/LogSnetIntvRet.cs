/*
 * Presents the outcome of an observation interval change for one data logger, identified by a
 * serial number packed into Param[0] through Param[3]. Summary and detail both choose a success or
 * failure prefix by comparing Result with Ok, and only the detail adds Result.GetText() on
 * failure.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 観測周期変更結果。
    /// </summary>
    public class LogSnetIntvRet:Log
    {
        #region プロパティ

        /// <summary>
        /// データロガー製造番号。
        /// </summary>
        public int SerialNum
        {
            get { return GetSerialNum(); }
        }

        #endregion

        #region 観測周期変更情報

        private int GetSerialNum()
        {
            // Little-endian 32-bit value with Param[0] as the lowest byte: 0x40, 0xE2, 0x01, 0x00
            // give 0x0001E240, which is 123456. A top byte of 0x80 or more sets the int's sign bit
            // and makes the value negative.
            return Param[3] << 24 | Param[2] << 16 |
                Param[1] << 8 | Param[0];
        }

        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "観測周期変更実行"; }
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
            string headString;
            if (Result == LogResult.Ok)
            {
                headString = "成功：";
            }
            else
            {
                headString = "失敗：";
            }

            // D6 pads to at least six decimal digits, so serial 42 prints as No.000042, and longer
            // numbers print in full.
            return string.Format("{0}No.{1}",
                        headString,
                        SerialNum.ToString("D6"));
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
            b.Append("観測周期変更実行結果。");
            b.AppendLine();
            b.AppendLine();
            b.AppendFormat("データロガー製造番号：No.{0:D6}",
                SerialNum);
            b.AppendLine();
            b.AppendLine();

            // 実行結果
            PrintTitleExecResult(b);
            if (Result == LogResult.Ok)
            {
                b.Append("成功。");
            }
            else
            {
                // The failure detail adds the result text that the summary leaves out.
                b.Append("失敗：");
                b.Append(Result.GetText());
                b.Append("。");
            }
            b.AppendLine();
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

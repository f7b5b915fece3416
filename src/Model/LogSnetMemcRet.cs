/*
 * Presents the outcome of a data logger memory initialisation, identified by a serial number
 * packed into Param[0] through Param[3]. Summary and detail both pick a success or failure prefix
 * from whether Result is Ok. On failure only the detail adds Result.GetText().
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// メモリ初期化実行結果。
    /// </summary>
    public class LogSnetMemcRet:Log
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

        #region メモリ初期化情報

        private int GetSerialNum()
        {
            // Little-endian 32-bit value with Param[0] lowest: 0x39, 0x30, 0x00, 0x00 give 0x3039,
            // which is 12345. A top byte of 0x80 or more makes the int negative.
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
            get { return "メモリ初期化実行"; }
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

            // D6 pads to six decimal digits, so 12345 prints as No.012345.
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
            b.Append("データロガーメモリ初期化実行結果。");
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
                // The failure detail names the result, which the summary does not.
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

/*
 * Presents a radio test result for one slave unit: a 16-bit serial from Param[0] and Param[1],
 * three signal-strength readings from Param[2] through Param[4], and a rate from Param[5]. Each
 * value is decoded on read. Name embeds the serial, so entries for different units carry different
 * names. Result is never consulted by any of the text.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線テスト結果
    /// </summary>
    public class LogSnetRssi:Log
    {
        #region プロパティ

        /// <summary>
        /// 子機製造番号。
        /// </summary>
        public int SerialNum
        {
            get { return GetSerialNum(); }
        }

        /// <summary>
        /// RSSI平均値。
        /// </summary>
        public int Ave
        {
            get { return GetAve(); }
        }

        /// <summary>
        /// RSSI最大値。
        /// </summary>
        public int Max
        {
            get { return GetMax(); }
        }

        /// <summary>
        /// RSSI最小値。
        /// </summary>
        public int Min
        {
            get { return GetMin(); }
        }

        /// <summary>
        /// エラー率。
        /// </summary>
        public int Per
        {
            get { return GetPer(); }
        }

        #endregion

        #region RSSI情報

        private int GetSerialNum()
        {
            // Little-endian: Param[0]=0x2C and Param[1]=0x01 give 0x012C.
            return Param[1] << 8 | Param[0];
        }

        private int GetAve()
        {
            // The sbyte cast reinterprets the byte as signed, so a stored 0xC8 (200) reads as -56,
            // while values up to 127 are unchanged.
            return (sbyte)Param[2];
        }

        private int GetMax()
        {
            // Same signed reinterpretation as the average.
            return (sbyte)Param[3];
        }

        private int GetMin()
        {
            // Same signed reinterpretation as the average.
            return (sbyte)Param[4];
        }

        private int GetPer()
        {
            // Read unsigned, unlike the three strength values, and printed as a percentage without
            // scaling.
            return Param[5];
        }
        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            // The serial is appended in four hex digits, so serial 0x012C gives a name ending in
            // (012C).
            get { return "無線テスト結果 (" + SerialNum.ToString("X4") + ")"; }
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
            // Only the rate appears in the summary; the strength readings are detail-only.
            return string.Format(
                "エラー率：{0}%",
                Per);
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
            b.Append("無線テスト結果。");
            b.AppendLine();
            b.AppendLine();

            // 実行結果
            PrintTitleExecResult(b);
            b.AppendFormat(
                "無線子機：{0:X4}",
                SerialNum);
            b.AppendLine();
            // Printed in MAX, AVE, MIN order, not the stored order of average, maximum, minimum;
            // with stored bytes 0xC8, 0xCE, 0xC4 this prints MAX:[-50dB] AVE:[-56dB] MIN:[-60dB].
            b.AppendFormat(
                "電波強度：MAX:[{0}dB] AVE:[{1}dB] MIN:[{2}dB]",
                Max,
                Ave,
                Min);
            b.AppendLine();
            b.AppendFormat(
                "エラー率：{0}%",
                Per);
            b.AppendLine();
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

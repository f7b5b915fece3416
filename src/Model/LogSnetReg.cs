/*
 * Presents registration of a wireless slave unit, with a 16-bit serial in Param[0] and Param[1]
 * and a product code in Param[2]. Unlike the link and alarm entries, both text builders branch on
 * Result: Ok shows the product and serial, and any other result shows only the failure prefix and
 * Result.GetText(). On failure the serial and product are never read.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線子機登録。
    /// </summary>
    public class LogSnetReg:Log
    {
        #region プロパティ

        /// <summary>
        /// 製造番号。
        /// </summary>
        public int SerialNum
        {
            get { return GetSerialNum(); }
        }

        /// <summary>
        /// 機種ID。
        /// </summary>
        public ProductID ProductID
        {
            get { return GetProductID(); }
        }

        #endregion

        #region 無線子機情報

        private int GetSerialNum()
        {
            // Low byte Param[0], high byte Param[1]: 0x01 and 0x20 give 0x2001.
            return Param[1] << 8 | Param[0];
        }

        private ProductID GetProductID()
        {
            // Undefined codes map to ProductID.NONE before GetText is called on them.
            int  enumInt = Param[2];
            if (!ProductIDExt.IsDefined(enumInt))
            {
                return ProductID.NONE;
            }

            return ProductIDExt.GetEnum(enumInt);
        }
        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "無線子機登録"; }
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
            // Only Ok prints the unit identity; serial 0x2001 gives No.2001 after the product
            // text.
            if (Result == LogResult.Ok)
            {
                return string.Format(
                    "{0} No.{1:X4}",
                    ProductID.GetText(),
                    SerialNum);
            }
            return string.Format(
                "失敗：{0}",
                Result.GetText());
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
            b.Append("無線子機登録。");
            b.AppendLine();
            b.AppendLine();

            // 実行結果
            PrintTitleExecResult(b);
            // Mirrors CreateText, with a trailing full stop added in each branch.
            if (Result == LogResult.Ok)
            {
                b.AppendFormat(
                    "{0} No.{1:X4}。",
                    ProductID.GetText(),
                    SerialNum);
            }
            else
            {
                b.AppendFormat(
                    "失敗：{0}。",
                    Result.GetText());
            }
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

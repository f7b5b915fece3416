/*
 * Presents loss of the radio link to one slave unit, identified by product type and a 16-bit
 * serial. The serial comes from Param[0] and Param[1] and the product code from Param[2], each
 * decoded on every read. Summary and detail ignore Result and differ only in the detail's title
 * and explanation lines.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線回線断。
    /// </summary>
    public class LogSnetLost:Log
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

        #region 無線回線情報

        private int GetSerialNum()
        {
            // Little-endian 16-bit serial: Param[0]=0x05 and Param[1]=0x01 give 0x0105.
            return Param[1] << 8 | Param[0];
        }

        private ProductID GetProductID()
        {
            // An undefined code in Param[2] yields ProductID.NONE, so the text builders never see
            // an unmapped value.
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
            get { return "無線回線断線"; }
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
            // The serial is printed in hex with X4, so 0x0105 appears as No.0105.
            return string.Format(
                "{0} No.{1:X4}",
                ProductID.GetText(),
                SerialNum);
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
            b.Append("無線回線の断線。（子機からの定期パケット未受信。）");
            b.AppendLine();
            b.AppendLine();

            // 回線情報
            b.AppendFormat(
                "対象子機：{0} No.{1:X4}",
                ProductID.GetText(),
                SerialNum);
            b.AppendLine();
            b.AppendLine();

            return b.ToString();
        }

        #endregion
    }
}

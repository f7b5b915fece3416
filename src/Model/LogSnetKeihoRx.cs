/*
 * Presents receipt of an alarm packet from a wireless slave unit, naming the sender by product
 * type and a 16-bit serial. The serial comes from Param[0] (low) and Param[1] (high) and the
 * product code from Param[2], and both are decoded on every read. Result is not consulted, so
 * summary and detail read the same whatever it holds.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// 無線警報パケット受信結果。
    /// </summary>
    public class LogSnetKeihoRx:Log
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

        #region 警報パケット情報

        private int GetSerialNum()
        {
            // Little-endian: Param[0]=0xCD and Param[1]=0xAB give 0xABCD, which the text prints as
            // No.ABCD.
            return Param[1] << 8 | Param[0];
        }

        private ProductID GetProductID()
        {
            // Codes that ProductIDExt does not define fall back to ProductID.NONE, so GetText in
            // the text builders always receives a defined value.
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
            get { return "警報パケット受信"; }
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
            // X4 shows the serial as four uppercase hex digits: serial 0x001F gives No.001F after
            // the product text.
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
            b.Append("警報子機から警報パケット受信。");
            b.AppendLine();
            b.AppendLine();

            // 警報パケット情報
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

/*
 * Decodes the parameters of a log entry for a communication failure during data logger memory
 * initialisation, and renders a name, summary and detail. Each property re-reads Param through its
 * private getter, so no decoded value is held between reads. CreateDetail creates the nested
 * TextFormatter over this entry, and its DstAddress and ReplyAddress read those properties back to
 * build the address lines. DstProductID decides only how far the destination address extends, and
 * the detail has no separate target-device line.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// データロガーメモリ初期化通信エラー。
    /// </summary>
    public class LogSnetMemcErr:Log
    {
        #region プロパティ

        /// <summary>
        /// 対象機種依存。
        /// </summary>
        public ProductID DstProductID
        {
            get { return GetDstProductID(); }
        }

        /// <summary>
        /// 対象ノードID。
        /// </summary>
        public int DstNodeID
        {
            get { return GetDstNodeID(); }
        }

        /// <summary>
        /// 宛先HUB番号。
        /// </summary>
        public int DstHubNum
        {
            get { return GetDstHubNum(); }
        }

        /// <summary>
        /// 宛先ポート番号。
        /// </summary>
        public int DstPort
        {
            get { return GetDstPort(); }
        }

        /// <summary>
        /// 応答元ノードID。
        /// </summary>
        public int ReplyNodeID
        {
            get { return GetReplyNodeID(); }
        }

        /// <summary>
        /// 応答元HUB番号。
        /// </summary>
        public int ReplyHubNum
        {
            get { return GetReplyHubNum(); }
        }

        #endregion

        #region 機種依存

        /// <summary>
        /// Param[0] values that ProductIDExt does not define become ProductID.NONE, which the
        /// formatter treats like any non-DTK, non-HUB target.
        /// </summary>
        private ProductID GetDstProductID()
        {
            int  enumInt = Param[0];
            if (!ProductIDExt.IsDefined(enumInt))
            {
                return ProductID.NONE;
            }

            return ProductIDExt.GetEnum(enumInt);
        }

        #endregion

        #region 対象アドレス関連

        private int GetDstNodeID()
        {
            // Two bytes, low first: Param[1]=0xFF and Param[2]=0x00 give node 0x00FF.
            return Param[2] << 8 | Param[1];
        }

        private int GetDstHubNum()
        {
            // Printed only when the destination is not a DTK.
            return Param[3];
        }

        private int GetDstPort()
        {
            // Zero-based; shown plus one as the channel.
            return Param[4];
        }

        private int GetReplyNodeID()
        {
            // Reply node, laid out little-endian in Param[5] and Param[6].
            return Param[6] << 8 | Param[5];
        }

        private int GetReplyHubNum()
        {
            // Zero selects the node-only reply address.
            return Param[7];
        }

        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "メモリ初期化通信エラー"; }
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

        #region テキストフォーマット

        /// <summary>
        /// サマリテキスト。
        /// </summary>
        private string CreateText()
        {
            // Results outside these ten, Ok included, produce the unknown-error text instead of
            // their own.
            switch (Result)
            {
                case LogResult.ErrSnetRadioNg:
                case LogResult.ErrSnetRadioBusy:
                case LogResult.ErrSnetRadioTimeout:
                case LogResult.ErrSnetHubError:
                case LogResult.ErrSnetHubDiscon:
                case LogResult.ErrSnetHubTimeout:
                case LogResult.ErrSnetHubBadFunc:
                case LogResult.ErrSnetTmSdError:
                case LogResult.ErrSnetTmSdBusy:
                case LogResult.ErrSnetTmSdTimeout:
                    return Result.GetText();
                default:
                    return "不明なエラー";
            }
        }

        /// <summary>
        /// 詳細テキスト。
        /// </summary>
        private string CreateDetail()
        {
            StringBuilder b = new StringBuilder();
            // The formatter reads through this entry lazily, so each address reflects Param when
            // it is read.
            TextFormatter fmt = new TextFormatter(this);

            // ヘッダ
            PrintHeader(b, this);

            // 詳細
            PrintTitleDetail(b);
            b.Append("データロガーメモリ初期化時の通信エラー。");
            b.AppendLine();
            b.AppendLine();

            // エラー情報
            PrintTitleError(b);
            // The detail prints Result.GetText() for any result, not only the ten CreateText
            // accepts.
            b.Append(Result.GetText() + "。");
            b.AppendLine();
            b.AppendLine();

            // アドレス情報
            b.Append("宛先アドレス：");
            // The destination line comes first, then the reply line, each closed by one line
            // break.
            b.Append(fmt.DstAddress);
            b.AppendLine();
            b.Append("応答アドレス：");
            b.Append(fmt.ReplyAddress);
            b.AppendLine();

            return b.ToString();
        }

        /// <summary>
        /// テキスト整形補助クラス。
        /// </summary>
        private class TextFormatter
        {
            /// <summary>
            /// ログイベントオブジェクト。
            /// </summary>
            private LogSnetMemcErr log;

            /// <summary>
            /// コンストラクタ。
            /// </summary>
            public TextFormatter(LogSnetMemcErr log)
            {
                // Only the entry reference is kept; nothing is decoded here.
                this.log = log;
            }

            /// <summary>
            /// 宛先アドレス。
            /// </summary>
            public string DstAddress
            {
                get
                {
                    // A DTK target gives the node alone, a HUB target adds the hub, and any other
                    // type, NONE included, also appends the one-based channel.
                    string addr = GetNodeName(log.DstNodeID);
                    if (log.DstProductID == ProductID.DTK)
                    {
                        // DTK直結
                        return addr;
                    }
                    addr = string.Format(
                        "{0}-[HUB {1:D2}]", addr, log.DstHubNum);
                    if (log.DstProductID == ProductID.HUB)
                    {
                        // HUB直結
                        return addr;
                    }
                    // Port 0 with hub 2 under node 0x00FF gives [DTK 00FF]-[HUB 02]-[CH 01].
                    addr = string.Format(
                        "{0}-[CH {1:D2}]", addr, log.DstPort + 1);
                    return addr;
                }
            }

            /// <summary>
            /// 応答アドレス。
            /// </summary>
            public string ReplyAddress
            {
                get
                {
                    string addr = GetNodeName(log.ReplyNodeID);
                    // The reply side has no product type, so the hub number alone decides the
                    // form: 0 prints the node alone, 2 appends -[HUB 02].
                    if (log.ReplyHubNum == 0)
                    {
                        // DTK直結
                        return addr;
                    }
                    addr = string.Format(
                        "{0}-[HUB {1:D2}]", addr, log.ReplyHubNum);
                    return addr;
                }
            }

            /// <summary>
            /// ノード名を取得。
            /// </summary>
            /// <param name="id">ノードID。</param>
            private string GetNodeName(int id)
            {
                string name = "";
                // ID 1 is labelled DTU and all other IDs DTK.
                if (id == 1)
                {
                    name = "DTU";
                }
                else
                {
                    name = "DTK";
                }
                // Four uppercase hex digits follow the label, for example [DTK 00FF].
                return string.Format("[{0} {1:X4}]", name, id);
            }
        }

        #endregion
    }
}

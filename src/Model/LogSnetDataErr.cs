/*
 * Decodes the parameter bytes of a log entry for a failed exchange with a target device, and
 * renders them as a name, a one-line summary and a multi-line detail. Each public property
 * re-reads Param through its private getter on every access, so nothing decoded is cached and the
 * values always track what Param holds. CreateDetail hands this instance to the nested
 * TextFormatter, which reads those same properties back to build the target, destination and reply
 * strings. Param indices 0 through 7 are read.
 */
using System.Linq;
using System.Text;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// データロガー通信エラー。
    /// 今の所は「データロガーとの通信エラー」だけだけど
    /// 考慮の為にこういう名前にしておく。
    /// </summary>
    public class LogSnetDataErr:Log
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
        /// Maps Param[0] to a ProductID, returning ProductID.NONE when ProductIDExt reports the
        /// value undefined, so GetEnum only ever sees defined codes; TextFormatter then treats NONE
        /// through its default branches.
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
            // Little-endian 16-bit value with Param[1] as the low byte and Param[2] as the high
            // byte, so 0x34 and 0x12 give 0x1234; shift binds tighter than OR, so no parentheses
            // are needed.
            return Param[2] << 8 | Param[1];
        }

        private int GetDstHubNum()
        {
            // Used by TextFormatter only when the target is not a DTK.
            return Param[3];
        }

        private int GetDstPort()
        {
            // Zero-based; TextFormatter prints it plus one, so port 0 appears as CH 01.
            return Param[4];
        }

        private int GetReplyNodeID()
        {
            // Same little-endian layout as the destination node, from Param[5] (low) and Param[6]
            // (high).
            return Param[6] << 8 | Param[5];
        }

        private int GetReplyHubNum()
        {
            // A value of 0 makes ReplyAddress print the node alone, with no hub part.
            return Param[7];
        }

        #endregion

        #region 表示用

        /// <summary>
        /// 名称。
        /// </summary>
        public override string Name
        {
            get { return "データ通信エラー"; }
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
            // Only the ten radio, hub and TmSd results listed here get their own text; any other
            // Result, Ok included, yields the fixed unknown-error text.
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
            // The formatter keeps a reference to this entry rather than copied values, so each
            // address it returns is decoded from Param at the moment it is read.
            TextFormatter fmt = new TextFormatter(this);

            // ヘッダ
            PrintHeader(b, this);

            // 詳細
            PrintTitleDetail(b);
            b.Append("データロガーとの通信エラー。");
            b.AppendLine();
            b.AppendLine();

            // エラー情報
            PrintTitleError(b);
            // Unlike CreateText, the detail always uses Result.GetText(), even for results outside
            // the ten listed there.
            b.Append(Result.GetText() + "。");
            b.AppendLine();
            b.AppendLine();

            // アドレス情報
            b.Append("通信対象機器：");
            // Target, destination and reply lines follow in this order, each ended by a line
            // break, and the two extra breaks close the block.
            b.Append(fmt.Target);
            b.AppendLine();
            b.Append("宛先アドレス：");
            b.Append(fmt.DstAddress);
            b.AppendLine();
            b.Append("応答アドレス：");
            b.Append(fmt.ReplyAddress);
            b.AppendLine();
            b.AppendLine();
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
            private LogSnetDataErr log;

            /// <summary>
            /// コンストラクタ。
            /// </summary>
            public TextFormatter(LogSnetDataErr log)
            {
                // Stores only the owning entry; every property below goes back through it to
                // Param.
                this.log = log;
            }

            /// <summary>
            /// 対象機器。
            /// </summary>
            public string Target
            {
                get
                {
                    // DTK, HUB and TML have fixed labels; any other value, including NONE from an
                    // undefined code, prints its enum name through ToString.
                    switch (log.DstProductID)
                    {
                        case ProductID.DTK:
                            return "DTK";
                        case ProductID.HUB:
                            return "HUB";
                        case ProductID.TML:
                            return "データロガー";
                        default:
                            return log.DstProductID.ToString();
                    }
                }
            }

            /// <summary>
            /// 宛先アドレス。
            /// </summary>
            public string DstAddress
            {
                get
                {
                    // Builds the address outward from the node and stops at the depth the target
                    // type implies: a DTK gives the node alone, a HUB adds the hub, and anything
                    // else, NONE included, adds the channel as well.
                    string addr = GetNodeName(log.DstNodeID);
                    if (log.DstProductID == ProductID.DTK)
                    {
                        // DTK直結
                        return addr;
                    }
                    // D2 pads to two digits, so hub 3 becomes HUB 03.
                    addr = string.Format(
                        "{0}-[HUB {1:D2}]", addr, log.DstHubNum);
                    if (log.DstProductID == ProductID.HUB)
                    {
                        // HUB直結
                        return addr;
                    }
                    // Port is shown one-based: node 0x0002, hub 3 and port 0 on a TML target give
                    // [DTK 0002]-[HUB 03]-[CH 01].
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
                    // The reply side carries no product type, so the hub number alone decides
                    // whether the hub part is shown.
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
                // Only ID 1 is labelled DTU; every other ID, 0 included, is labelled DTK.
                if (id == 1)
                {
                    name = "DTU";
                }
                else
                {
                    name = "DTK";
                }
                // X4 prints the ID as four uppercase hex digits: ID 1 gives [DTU 0001] and ID
                // 0x00AB gives [DTK 00AB].
                return string.Format("[{0} {1:X4}]", name, id);
            }
        }

        #endregion
    }
}

/*
 * Builds a remote mail that requests log records, with the record count held in Params.Value. Body
 * emits a '#Log.' header and a 'Read=1,<count>' line, wrapped by the shared RmtMail.CreateBody.
 * Detail describes the request in Japanese for display. Subject, Body and Detail are rebuilt on
 * each read. CreateCopy copies the count together with the timestamp, reply address and device
 * data.
 */
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
    /// <summary>
    /// リモートメール　ログ収集
    /// </summary>
    public class RmtMailLog : RmtMail
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        public RmtMailLog()
        {
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// [プロパティ] コマンド種別
        /// </summary>
        public override RmtType RmtType
        {
            get { return RmtType.Log; }
        }

        /// <summary>
        /// [プロパティ] メール件名
        /// </summary>
        public override string Subject
        {
            get { return this.CreateSubject(); }
        }

        /// <summary>
        /// [プロパティ] メール本文（外部送信用）
        /// </summary>
        public override string Body
        {
            get { return this.CreateBody(); }
        }

        /// <summary>
        /// [プロパティ] メール本文（内部表示用）
        /// </summary>
        public override string Detail
        {
            get { return this.CreateDetail(); }
        }

        /// <summary>
        /// [プロパティ] Paramsの実体を保持する
        /// </summary>
        public RmtParams Params { get; } = new RmtParams();

        #endregion
        #region メソッド

        /// <summary>
        /// [メソッド] インスタンスのコピーを作成する 
        /// </summary>
        /// <returns></returns>
        public override RmtMail CreateCopy()
        {
            var cRmtObj = new RmtMailLog()
            {
                Timestamp = this.Timestamp,
                ReplyAddress = this.ReplyAddress,
            };
            cRmtObj.RmtDevice.Import(this.RmtDevice);
            // Params is get-only, so the count is copied by value into the copy's own RmtParams.
            cRmtObj.Params.Value = this.Params.Value;

            return cRmtObj;
        }

        //--------------
        // メール生成

        private string CreateSubject()
        {
            return SubjectPrefix + "Log";
        }

        /// <summary>
        /// [メソッド] メール本文を作成する
        /// </summary>
        /// <returns></returns>
        private string CreateBody()
        {
            var cBuilder = new System.Text.StringBuilder();

            cBuilder.AppendLine("#Log.");
            // For Value 20 this writes 'Read=1,20'. AppendFormat adds no line break, which is why
            // AppendLine follows.
            cBuilder.AppendFormat("Read=1,{0}", this.Params.Value);
            cBuilder.AppendLine();

            // The finished command text goes to the shared RmtMail.CreateBody together with this
            // instance.
            return RmtMail.CreateBody(this, cBuilder.ToString());
        }

        //--------------
        // メール解析

        /// <summary>
        /// [メソッド] メール本文を解析する
        /// </summary>
        /// <returns></returns>
        private string CreateDetail()
        {
            var cBuilder = new System.Text.StringBuilder();

            // A count of 0 means all logs are requested. Any other value, for example 5, is shown
            // as the newest 5 records.
            if (this.Params.Value == 0)
            {
                cBuilder.AppendLine("すべてのログを取得");

            }
            else
            {
                cBuilder.AppendFormat("最新から{0}件を取得", this.Params.Value);
                cBuilder.AppendLine();
            }

            return cBuilder.ToString();
        }

        #endregion
        #region メール情報保持クラス

        /// <summary>
        /// リモートメールで使用する情報
        /// </summary>
        public class RmtParams
        {
            /// <summary>
            /// [プロパティ] ログ取得レコード件数
            /// </summary>
            public int Value { get; set; }

        }
        #endregion
    }
}

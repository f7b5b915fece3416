/*
 * Builds a remote mail that asks for the current parameter settings and carries no parameters of
 * its own. The subject is SubjectPrefix plus 'ParamGet'. The body is the shared RmtMail.CreateBody
 * output with empty command text, and Detail is always empty. CreateCopy copies the timestamp,
 * reply address and device data into a new instance.
 */
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	using static DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdTeiki;
	using static DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdData;
	using static DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdRemote;
	using static DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdOption;

    /// <summary>
    /// リモートメール　パラメータ設定取得
    /// </summary>
    public class RmtMailParamGet : RmtMail
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
		public RmtMailParamGet()
        {
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// [プロパティ] コマンド種別
        /// </summary>
        public override RmtType RmtType
        {
            get { return RmtType.ParamGet; }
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

        #endregion
        #region メソッド

        /// <summary>
        /// [メソッド] インスタンスのコピーを作成する
        /// </summary>
        /// <returns></returns>
        public override RmtMail CreateCopy()
        {
            // Only base-class state exists to copy: the timestamp and reply address are assigned
            // and the device data is imported.
            var cRmtObj = new RmtMailParamGet()
            {
				Timestamp = Timestamp,
                ReplyAddress = this.ReplyAddress,
            };
            cRmtObj.RmtDevice.Import(this.RmtDevice);

            return cRmtObj;
        }

        //--------------
        // メール生成

        private string CreateSubject()
        {
            return SubjectPrefix + "ParamGet";
        }
        private string CreateBody()
        {
			// An empty string is passed as the command text, so the body holds only what
			// RmtMail.CreateBody produces for this instance.
			return RmtMail.CreateBody(this, "");
        }

        //--------------
        // メール解析

        /// <summary>
        /// [メソッド] メールの詳細情報を作成する
        /// </summary>
        /// <returns></returns>
        private string CreateDetail()
        {
			// The detail view has nothing to show because the request carries no settings.
			return "";
        }

        #endregion
    }
}

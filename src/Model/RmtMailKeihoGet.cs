using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// リモートメール　警報取得
	/// </summary>
	public class RmtMailKeihoGet : RmtMail
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RmtMailKeihoGet()
		{

		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] コマンド種別
		/// </summary>
		public override RmtType RmtType { get { return RmtType.KeihoGet; } }

		/// <summary>
		/// [プロパティ] メール件名
		/// </summary>
		public override string Subject { get { return this.CreateSubject(); } }

		/// <summary>
		/// [プロパティ] メール本文（外部送信用）
		/// </summary>
		public override string Body { get { return CreateBody(); } }

		/// <summary>
		/// [プロパティ] メール本文（内部表示用）
		/// </summary>
		public override string Detail { get { return this.CreateDetail(); } }

		#endregion
		#region メソッド

		/// <summary>
		/// [メソッド] インスタンスのコピーを作成する
		/// </summary>
		/// <returns></returns>
		public override RmtMail CreateCopy()
		{
			// A copy carries the timestamp, reply address and device; this command has no
			// parameters of its own to copy.
			var cRmtObj = new RmtMailKeihoGet()
			{
				Timestamp = Timestamp,
				ReplyAddress = this.ReplyAddress,
			};
			// Device settings go through Import, so the copy shares no device object with this
			// instance.
			cRmtObj.RmtDevice.Import(this.RmtDevice);

			return cRmtObj;
		}
		private string CreateSubject()
		{
			// The subject is the shared prefix plus a fixed command word; the receiving unit reads
			// the command from the subject.
			return SubjectPrefix + "KeihoGet";
		}
		private string CreateBody()
		{
			// A get command sends no settings, so the common body is built around empty content.
			return RmtMail.CreateBody(this, "");
		}
		private string CreateDetail()
		{
			// Nothing is sent, so the display summary is empty.
			return "";
		}

		#endregion
	}
}

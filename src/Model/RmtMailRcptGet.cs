using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// リモートメール　宛先設定取得
	/// </summary>
	public class RmtMailRcptGet : RmtMail
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ。
		/// </summary>
		public RmtMailRcptGet()
		{

		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] コマンド種別
		/// </summary>
		public override RmtType RmtType { get { return RmtType.RcptGet; } }

		/// <summary>
		/// [プロパティ] メール件名
		/// </summary>
		public override string Subject { get { return this.CreateSubject(); } }

		/// <summary>
		/// [プロパティ] メール本文（外部送信用）
		/// </summary>
		public override string Body { get { return this.CreateBody(); } }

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
			// A get command copies only the timestamp, reply address and device.
			var cRmtObj = new RmtMailRcptGet()
			{
				Timestamp = Timestamp,
				ReplyAddress = this.ReplyAddress,
			};
			cRmtObj.RmtDevice.Import(this.RmtDevice);

			return cRmtObj;
		}
		private string CreateSubject()
		{
			// The subject word names the command the unit acts on.
			return SubjectPrefix + "RcptGet";
		}
		private string CreateBody()
		{
			// Nothing is set, so the common body is built around empty content.
			return RmtMail.CreateBody(this, "");
		}
		private string CreateDetail()
		{
			// There is nothing to summarise, so the display text is empty.
			return "";
		}

		#endregion
	}
}

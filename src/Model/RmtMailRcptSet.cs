/*
 * Builds a remote mail that writes the recipient table, a grid of RcptList.MaxGroup groups by
 * RcptList.MaxNumber numbers. Body emits one '#'-titled section with address, note, address-type
 * and notification-flag lines for every cell, and wraps it with RmtMail.CreateBody. Detail lists
 * the same cells through the nested TextFormatter and shows only an index and '---' for cells
 * whose address type is None. CreateCopy imports the recipient list into the copy's own Params.
 */
using System;
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	using DtuCmdRcpt = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdRcpt;

	/// <summary>
	/// リモートメール　宛先設定
	/// </summary>
	public class RmtMailRcptSet : RmtMail
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ。
		/// </summary>
		public RmtMailRcptSet()
		{

		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] コマンド種別
		/// </summary>
		public override RmtType RmtType { get { return RmtType.RcptSet; } }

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

		/// <summary>
		/// [プロパティ] Paramsの実体を保持する
		/// </summary>
		public DtuSettingBasicRcpt Params { get; } = new DtuSettingBasicRcpt();

		#endregion
		#region メソッド

		/// <summary>
		/// [メソッド] インスタンスのコピーを作成する
		/// </summary>
		/// <returns></returns>
		public override RmtMail CreateCopy()
		{
			var cRmtObj = new RmtMailRcptSet()
			{
				Timestamp = Timestamp,
				ReplyAddress = this.ReplyAddress,
			};
			cRmtObj.RmtDevice.Import(this.RmtDevice);
			// Params has no setter, so the recipient list is imported into the Params object the
			// copy already owns.
			cRmtObj.Params.RcptList.Import(this.Params.RcptList);

			return cRmtObj;
		}

		//--------------
		// メール生成

		private string CreateSubject()
		{
			return SubjectPrefix + "RcptSet";
		}

		/// <summary>
		/// [メソッド] メール本文を作成する
		/// </summary>
		/// <returns></returns>
		private string CreateBody()
		{
			var cBuilder = new System.Text.StringBuilder();

			cBuilder.AppendLine("#" + DtuCmdRcpt.Title);

			// Groups form the outer loop and numbers the inner one, so cells are written group by
			// group. No cell is skipped, whatever its address type.
			for (int cGroup = 0; cGroup < RcptList.MaxGroup; cGroup++)
			{
				for (int cNum = 0; cNum < RcptList.MaxNumber; cNum++)
				{
					var cRcpt = this.Params.RcptList.GetItem(cGroup, cNum);
					cBuilder.AppendLine(DtuCmdRcpt.SetMailAddressText(cGroup, cNum, cRcpt.MailAddress));
					cBuilder.AppendLine(DtuCmdRcpt.SetNoteText(cGroup, cNum, cRcpt.Note));
					cBuilder.AppendLine(DtuCmdRcpt.SetTypeText(cGroup, cNum, cRcpt.AddressType));
					cBuilder.AppendLine(DtuCmdRcpt.SetBitFlagText(cGroup, cNum, cRcpt.Flag));
				}
			}

			return RmtMail.CreateBody(this, cBuilder.ToString());
		}

		//--------------
		// メール解析

		/// <summary>
		/// [メソッド] メールの詳細情報を作成する
		/// </summary>
		/// <returns></returns>
		private string CreateDetail()
		{
			var cBuilder = new StringBuilder();

			//--------------
			// 宛先設定

			for (int cGroup = 0; cGroup < RcptList.MaxGroup; cGroup++)
			{
				for (int cNum = 0; cNum < RcptList.MaxNumber; cNum++)
				{
					var cRcpt = this.Params.RcptList.GetItem(cGroup, cNum);
					var cFormatter = new TextFormatter(cRcpt);
					cBuilder.AppendLine(cFormatter.Line1);

					// A cell with AddressType None takes a single line; any other cell adds its
					// notification and note lines.
					if (cRcpt.AddressType != DTUCon.Src.Enum.AddressType.None)
					{
						cBuilder.AppendLine(cFormatter.Line2);
						cBuilder.AppendLine(cFormatter.Line3);
					}
				}
			}

			return cBuilder.ToString();
		}

		/// <summary>
		/// テキストフォーマット
		/// </summary>
		private class TextFormatter
		{
			private RcptItem rcpt;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="rcpt">宛先設定モデル</param>
			public TextFormatter(RcptItem rcpt)
			{
				this.rcpt = rcpt;
			}

			/// <summary>
			/// [プロパティ] １行目
			/// </summary>
			public string Line1
			{
				get
				{
					if (this.rcpt.AddressType == DTUCon.Src.Enum.AddressType.None)
					{
						return this.Index + "---";
					}

					// A filled cell looks like '1-2:CC \t[address]'. The three-character type
					// label keeps the address column aligned.
					return string.Format("{0}{1}\t[{2}]", this.Index, this.AddressType, this.MailAddress);
				}
			}

			/// <summary>
			/// [プロパティ] ２行目
			/// </summary>
			public string Line2
			{
				get
				{
					if (this.rcpt.AddressType == DTUCon.Src.Enum.AddressType.None)
					{
						return "";
					}

					return string.Format("\t[{0}]", this.Target);
				}
			}

			/// <summary>
			/// [プロパティ] ３行目
			/// </summary>
			public string Line3
			{
				get
				{
					if (this.rcpt.AddressType == DTUCon.Src.Enum.AddressType.None)
					{
						return "";
					}

					return string.Format("\t[{0}]", this.Note);
				}
			}

			/// <summary>
			/// [プロパティ] 登録番号
			/// </summary>
			public string Index
			{
				get
				{
					// Group and number are zero-based and shown one-based, so group 0, number 1
					// displays as '1-2:'.
					return string.Format("{0}-{1}:", this.rcpt.Group+ 1, this.rcpt.Number + 1);
				}
			}

			/// <summary>
			/// [プロパティ] 宛先形式
			/// </summary>
			public string AddressType
			{
				get
				{
					// Every label is three characters wide, and a type not listed here returns
					// three spaces.
					switch (this.rcpt.AddressType)
					{
						case DTUCon.Src.Enum.AddressType.To: return "TO ";
						case DTUCon.Src.Enum.AddressType.Cc: return "CC ";
						case DTUCon.Src.Enum.AddressType.Bcc: return "BCC";
						default: break;
					}
					return "   ";
				}
			}

			/// <summary>
			/// [プロパティ] メールアドレス
			/// </summary>
			public string MailAddress
			{
				get
				{
					return this.rcpt.MailAddress;
				}
			}

			/// <summary>
			/// [プロパティ] 備考
			/// </summary>
			public string Note
			{
				get
				{
					// Note repeats the None check, so it returns empty for an unused cell even
					// when it is called directly.
					if (this.rcpt.AddressType == DTUCon.Src.Enum.AddressType.None)
					{
						return "";
					}

					return this.rcpt.Note;
				}
			}

			/// <summary>
			/// [プロパティ] 通知内容
			/// </summary>
			public string Target
			{
				get
				{
					if (this.rcpt.AddressType == DTUCon.Src.Enum.AddressType.None)
					{
						return "";
					}

					// Index 0 of this table is never used below, because alarm slot i shows the
					// digit for i + 1.
					string[] cFullWidthDigits = { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

					var cBuilder = new System.Text.StringBuilder();
					// Each flag takes one full-width character, with a full-width space when the
					// flag is cleared, so every row has the same width. The order is data,
					// periodic, line, default alarm, then one column per alarm slot.
					cBuilder.Append(this.rcpt.Flag.Data ? "デ" : "　");
					cBuilder.Append(this.rcpt.Flag.Teiki ? "定" : "　");
					cBuilder.Append(this.rcpt.Flag.Line ? "回" : "　");
					cBuilder.Append(this.rcpt.Flag.KeihoDefault ? "警" : "　");
					for (int i = 0; i < KeihoList.MaxCount; i++)
					{
						// Slot 0 shows '１' and slot 2 shows '３'. This needs KeihoList.MaxCount to
						// be at most 9, because the table stops at '９'.
						cBuilder.Append(this.rcpt.Flag.KeihoItem[i] ? cFullWidthDigits[i + 1] : "　");
					}
					return cBuilder.ToString();
				}
			}
		}

		#endregion
	}
}

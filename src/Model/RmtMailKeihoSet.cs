/*
 * Builds a remote mail that sets the alarm entries. Body writes a '#'-titled section with four
 * setting lines for each slot from 0 to KeihoList.MaxCount - 1, then hands the text to the shared
 * RmtMail.CreateBody. Detail renders a readable summary through the nested TextFormatter. Subject,
 * Body and Detail are recomputed from Params on every read, so changes to Params show up at once.
 * CreateCopy builds a new instance and imports the device and alarm settings into that instance's
 * own Params rather than sharing them.
 */
using System;
using System.Text;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;

namespace DTUCon.Src.Model
{
	using DtuCmdKeiho = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdKeiho;

	/// <summary>
	/// リモートメール　警報設定
	/// </summary>
	public class RmtMailKeihoSet : RmtMail
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RmtMailKeihoSet()
		{

		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] コマンド種別
		/// </summary>
		public override RmtType RmtType { get { return RmtType.KeihoSet; } }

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
		public DtuSettingBasicKeiho Params { get; } = new DtuSettingBasicKeiho();

		#endregion
		#region メソッド

		/// <summary>
		/// [メソッド] インスタンスのコピーを作成する
		/// </summary>
		/// <returns></returns>
		public override RmtMail CreateCopy()
		{
			var cRmtObj = new RmtMailKeihoSet()
			{
				Timestamp = Timestamp,
				ReplyAddress = this.ReplyAddress,
			};
			cRmtObj.RmtDevice.Import(this.RmtDevice);
			// Params has no setter, so the copy receives the alarm settings through Import into
			// the Params object it already owns.
			cRmtObj.Params.Import(this.Params);

			return cRmtObj;
		}

		//--------------
		// メール生成

		private string CreateSubject()
		{
			return SubjectPrefix + "KeihoSet";
		}

		/// <summary>
		/// [メソッド] メール本文を作成する
		/// </summary>
		/// <returns></returns>
		private string CreateBody()
		{
			var cBuilder = new System.Text.StringBuilder();

			cBuilder.AppendLine("#" + DtuCmdKeiho.Title);

			// No slot is skipped, whatever its contents, so the body always carries MaxCount
			// groups of four setting lines.
			for (int i = 0; i < KeihoList.MaxCount; i++)
			{
				var cItem = this.Params.KeihoList.GetItem(i);
				cBuilder.AppendLine(DtuCmdKeiho.SetKeihoSrcText(i, cItem.KeihoSrc));
				cBuilder.AppendLine(DtuCmdKeiho.SetNameText(i, cItem.Name));
				cBuilder.AppendLine(DtuCmdKeiho.SetSubjText(i, cItem.Subj));
				cBuilder.AppendLine(DtuCmdKeiho.SetBodyText(i, cItem.Body));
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
			// 警報設定

			foreach (var cItem in this.Params.KeihoList.GetEnum())
			{
				var cFormatter = new TextFormatter(cItem);
				cBuilder.AppendLine(cFormatter.Line1);
				// An empty slot shows only its numbered '---' line. A filled slot adds its subject
				// and body lines. Every entry ends with a blank line.
				if (!cItem.IsEmpty)
				{
					cBuilder.AppendLine(cFormatter.Line2);
					cBuilder.AppendLine(cFormatter.Line3);
				}
				cBuilder.AppendLine();
			}

			return cBuilder.ToString();
		}

		/// <summary>
		/// テキストフォーマット
		/// </summary>
		private class TextFormatter
		{
			private KeihoItem item;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="item">警報設定モデル</param>
			public TextFormatter(KeihoItem item)
			{
				this.item = item;
			}

			/// <summary>
			/// [プロパティ] １行目
			/// </summary>
			public string Line1
			{
				get
				{
					if (this.item.IsEmpty)
					{
						return this.Index + "---";
					}

					return string.Format("{0}{1} [{2}]", this.Index, this.KeihoSrc, this.item.Name);
				}
			}

			/// <summary>
			/// [プロパティ] 件名
			/// </summary>
			public string Line2
			{
				get
				{
					if (this.item.IsEmpty)
					{
						return "";
					}

					return string.Format("\t[{0}]", this.item.Subj);
				}
			}

			/// <summary>
			/// [プロパティ] 本文
			/// </summary>
			public string Line3
			{
				get
				{
					if (this.item.IsEmpty)
					{
						return "";
					}

					// '~%' is removed only from the displayed text; the stored body is left
					// unchanged.
					return string.Format("\t[{0}]", this.item.Body.Replace("~%", ""));
				}
			}

			/// <summary>
			/// [プロパティ] 登録番号
			/// </summary>
			public string Index
			{
				get
				{
					// The stored index is zero-based and shown one-based, so index 0 displays as
					// '1:'.
					return string.Format("{0}:", this.item.Index + 1);
				}
			}

			/// <summary>
			/// [プロパティ] 警報元
			/// </summary>
			public string KeihoSrc
			{
				get
				{
					// The node ID is written as four upper-case hex digits and the channel as two
					// decimal digits, so NodeID 255 with ChNum 3 gives '00FF-03'.
					return string.Format("{0:X4}-{1:D2}", this.item.KeihoSrc.NodeID, this.item.KeihoSrc.ChNum);
				}
			}
		}

		#endregion
	}
}

/*
 * Builds a remote mail that writes the basic device settings in four groups: periodic report, data
 * sending, remote control and options. Each group has its own settings object inside Params. Body
 * emits a '#'-titled section per group, uses the matching DtuCmd helper to format each setting
 * line, and passes the result to RmtMail.CreateBody. Detail renders the same groups under Japanese
 * headings through private formatters that add units such as minutes, hours, volts and seconds.
 * CreateCopy imports all four groups into the new instance's own objects.
 */
using System;
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	using DtuCmdTeiki = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdTeiki;
	using DtuCmdData = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdData;
	using DtuCmdRemote = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdRemote;
	using DtuCmdOption = DTUCon.Src.IO.DtuIO.DtuCmd.DtuCmdOption;

	/// <summary>
	/// リモートメール　パラメータ設定
	/// </summary>
    public class RmtMailParamSet : RmtMail
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
		public RmtMailParamSet()
        {
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// [プロパティ] コマンド種別
        /// </summary>
        public override RmtType RmtType
        {
            get { return RmtType.ParamSet; }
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
            var cRmtObj = new RmtMailParamSet()
            {
				Timestamp = Timestamp,
                ReplyAddress = this.ReplyAddress,
            };
            cRmtObj.RmtDevice.Import(this.RmtDevice);
            // Every group has to be imported. Each Params member is get-only and created fresh, so
            // a group left out here would keep its default values in the copy.
            cRmtObj.Params.Teiki.Import(this.Params.Teiki);
            cRmtObj.Params.Data.Import(this.Params.Data);
            cRmtObj.Params.Remote.Import(this.Params.Remote);
            cRmtObj.Params.Option.Import(this.Params.Option);

            return cRmtObj;
        }

        //--------------
        // メール生成

        private string CreateSubject()
        {
            return SubjectPrefix + "ParamSet";
        }

        private string CreateBody()
        {
            // Sections are written in a fixed order: periodic report, data, remote, then option.
            // Each section is headed by '#' plus the helper's Title.
            var cBuilder = new System.Text.StringBuilder();

            // 定期通報
            cBuilder.AppendLine("#" + DtuCmdTeiki.Title);
            cBuilder.AppendLine(DtuCmdTeiki.SetIntervalText(this.Params.Teiki.Interval));
            // The body writes BaseHour as a line of its own, while Detail folds it into the
            // interval text.
            cBuilder.AppendLine(DtuCmdTeiki.SetBaseHourText(this.Params.Teiki.BaseHour));
            cBuilder.AppendLine(DtuCmdTeiki.SetSubjText(this.Params.Teiki.Subj));
            cBuilder.AppendLine(DtuCmdTeiki.SetBodyText(this.Params.Teiki.Body));

            // データ
            cBuilder.AppendLine("#" + DtuCmdData.Title);
            cBuilder.AppendLine(DtuCmdData.SetIntervalText(this.Params.Data.Interval));
            cBuilder.AppendLine(DtuCmdData.SetBaseHourText(this.Params.Data.BaseHour));
            cBuilder.AppendLine(DtuCmdData.SetIsUseLogText(this.Params.Data.IsUseLog));
            cBuilder.AppendLine(DtuCmdData.SetMemMaxText(this.Params.Data.MemMax));

            // リモート
            cBuilder.AppendLine("#" + DtuCmdRemote.Title);
            cBuilder.AppendLine(DtuCmdRemote.SetIntervalText(this.Params.Remote.Interval));
            cBuilder.AppendLine(DtuCmdRemote.SetBaseHourText(this.Params.Remote.BaseHour));

            // オプション
            cBuilder.AppendLine("#" + DtuCmdOption.Title);
            cBuilder.AppendLine(DtuCmdOption.SetRetryMaxText(this.Params.Option.RetryMax));
            cBuilder.AppendLine(DtuCmdOption.SetBattLimitText(this.Params.Option.BattLimit));
            cBuilder.AppendLine(DtuCmdOption.SetCInTimeText(this.Params.Option.CInTime));
            cBuilder.AppendLine(DtuCmdOption.SetCInSpanText(this.Params.Option.CInSpan));
            cBuilder.AppendLine(DtuCmdOption.SetDelayTimeText(this.Params.Option.DelayTime));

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
			// The detail text starts with an empty line, followed by the four groups in the same
			// order as the body.
			cBuilder.AppendLine();

			// Each helper appends its heading, a blank line and its '◆'-labelled values to the
			// shared builder, so the call order sets the section order.
			this.CreateDetailTeiki(cBuilder);
			this.CreateDetailData(cBuilder);
			this.CreateDetailRemote(cBuilder);
			this.CreateDetailOption(cBuilder);

			return cBuilder.ToString();
		}

		private void CreateDetailTeiki(StringBuilder sb)
		{
			var cFormatter = new TeikiTextFormatter(this.Params.Teiki);

			//--------------
			// 定期通報設定

			sb.AppendLine("－－【 定期通報設定 】－－");
			sb.AppendLine();

			// The base hour has no entry of its own here; the formatter's Interval text already
			// includes it.
			sb.AppendLine("◆定期通報インターバル");
			sb.AppendLine(cFormatter.Interval);
			sb.AppendLine();

			sb.AppendLine("◆メール件名");
			sb.AppendLine(cFormatter.Subj);
			sb.AppendLine();

			sb.AppendLine("◆メール本文");
			sb.AppendLine(cFormatter.Body);
			sb.AppendLine();
		}

		private void CreateDetailData(StringBuilder sb)
		{
			var cFormatter = new DataTextFormatter(this.Params.Data);

			//--------------
			// データ送信設定

			sb.AppendLine("－－【 データ送信設定 】－－");
			sb.AppendLine();

			sb.AppendLine("◆データ送信インターバル");
			sb.AppendLine(cFormatter.Interval);
			sb.AppendLine();

			sb.AppendLine("◆データ送信成功ログを残す");
			sb.AppendLine(cFormatter.IsUseLog);
			sb.AppendLine();

			sb.AppendLine("◆メモリ初期化個数");
			sb.AppendLine(cFormatter.MemMax);
			sb.AppendLine();

		}

		private void CreateDetailRemote(StringBuilder sb)
		{
			var cFormatter = new RemoteTextFormatter(this.Params.Remote);

			//--------------
			// 遠隔制御設定

			sb.AppendLine("－－【 遠隔制御設定 】－－");
			sb.AppendLine();

			sb.AppendLine("◆メール受信インターバル");
			sb.AppendLine(cFormatter.Interval);
			sb.AppendLine();
		}

		/// <summary>
		/// Five option values are listed here, matching the five option lines written to the body.
		/// </summary>
		private void CreateDetailOption(StringBuilder sb)
		{
			var cFormatter = new OptionTextFormatter(this.Params.Option);

			//--------------
			// オプション設定

			sb.AppendLine("－－【 オプション設定 】－－");
			sb.AppendLine();

			sb.AppendLine("◆メール送信リトライ回数");
			sb.AppendLine(cFormatter.RetryMax);
			sb.AppendLine();

			sb.AppendLine("◆電源電圧低下しきい値");
			sb.AppendLine(cFormatter.BattLimit);
			sb.AppendLine();

			sb.AppendLine("◆接点入力判定時間");
			sb.AppendLine(cFormatter.CInTime);
			sb.AppendLine();

			sb.AppendLine("◆接点連続入力最小間隔");
			sb.AppendLine(cFormatter.CInSpan);
			sb.AppendLine();

			sb.AppendLine("◆通信待ち時間");
			sb.AppendLine(cFormatter.DelayTime);
			sb.AppendLine();
		}

		#endregion
		#region メール情報保持クラス

		/// <summary>
		/// リモートメールで使用する情報
		/// </summary>
		public class RmtParams
		{
			/// <summary>
			/// [プロパティ] 定期通報
			/// </summary>
			public DtuSettingBasicTeiki Teiki { get; } = new DtuSettingBasicTeiki();

			/// <summary>
			/// [プロパティ] データ送信
			/// </summary>
			public DtuSettingBasicData Data { get; } = new DtuSettingBasicData();

			/// <summary>
			/// [プロパティ] リモート通報
			/// </summary>
			public DtuSettingBasicRemote Remote { get; } = new DtuSettingBasicRemote();

			/// <summary>
			/// [プロパティ] オプション設定
			/// </summary>
			public DtuSettingBasicOption Option { get; } = new DtuSettingBasicOption();
		}
		#endregion

		#region 詳細用クラス

		/// <summary>
		/// Formats the periodic-report settings for Detail. It keeps a reference to the model and
		/// reads it on every property access, so the text reflects the current values.
		/// </summary>
		private class TeikiTextFormatter
		{
			private DtuSettingBasicTeiki model;

			public TeikiTextFormatter(DtuSettingBasicTeiki model)
			{
				this.model = model;
			}

			public string Subj
			{
				get
				{
					return this.model.Subj;
				}
			}

			public string Body
			{
				get
				{
					// '~%' is stripped for display only; the model's body text is left unchanged.
					return this.model.Body.Replace("~%", "");
				}
			}

			public string Interval
			{
				get
				{
					string cOut;

					// The interval is in minutes and is shown in the largest unit that fits. 45
					// gives '45 分毎', 180 gives '3 時間毎' and 2880 gives '2 日毎'.
					if (model.Interval < 60)
					{
						cOut = $"{model.Interval} 分毎";
					}
					else if (model.Interval < 24 * 60)
					{
						cOut = $"{model.Interval / 60} 時間毎";
					}
					else
					{
						cOut = $"{model.Interval / (24 * 60)} 日毎";
					}

					// The base hour is padded to at least two digits, so BaseHour 7 gives '（07
					// 時基準）'.
					return cOut + $"（{model.BaseHour:00} 時基準）";
				}
			}

			public string BaseHour
			{
				get
				{
					return $"{model.BaseHour} 時";
				}
			}
		}

		/// <summary>
		/// Formats the data-sending settings. Like the other formatters, it holds the model and
		/// reads it lazily.
		/// </summary>
		private class DataTextFormatter
		{
			private DtuSettingBasicData model;

			public DataTextFormatter(DtuSettingBasicData model)
			{
				this.model = model;
			}

			public string Interval
			{
				get
				{
					string cOut;

					// The data interval has no day unit, so 1440 minutes shows as '24 時間毎'.
					if (model.Interval < 60)
					{
						cOut = $"{model.Interval} 分毎";
					}
					else
					{
						cOut = $"{model.Interval / 60} 時間毎";
					}

					return cOut + $"（{model.BaseHour:00} 時基準）";
				}
			}

			public string BaseHour
			{
				get
				{
					return $"{model.BaseHour} 時";
				}
			}

			public string IsUseLog
			{
				get
				{
					// The flag maps to '残す' (keep) when set and to '残さない' (do not keep) when
					// cleared.
					if (!model.IsUseLog)
					{
						return "残さない";
					}
					return "残す";
				}
			}

			public string MemMax
			{
				get
				{
					// The memory count gets the unit '個', so 100 gives '100 個'.
					return $"{model.MemMax} 個";
				}
			}
		}

		private class RemoteTextFormatter
		{
			private DtuSettingBasicRemote model;

			public RemoteTextFormatter(DtuSettingBasicRemote model)
			{
				this.model = model;
			}

			public string Interval
			{
				get
				{
					string cOut;

					// This uses the same minute/hour split as the data interval and has no day
					// unit.
					if (model.Interval < 60)
					{
						cOut = $"{model.Interval} 分毎";
					}
					else
					{
						cOut = $"{model.Interval / 60} 時間毎";
					}

					return cOut + $"（{model.BaseHour:00} 時基準）";
				}
			}

			public string BaseHour
			{
				get
				{
					return $"{model.BaseHour} 時";
				}
			}

			public string DevName
			{
				get
				{
					return this.model.DevName;
				}
			}
		}

		private class OptionTextFormatter
		{
			private DtuSettingBasicOption model;

			public OptionTextFormatter(DtuSettingBasicOption model)
			{
				this.model = model;
			}

			public string RetryMax
			{
				get
				{
					// The retry count gets the unit '回', so 3 gives '3 回'.
					return $"{model.RetryMax} 回";
				}
			}

			public string BattLimit
			{
				get
				{
					// The battery threshold always shows one decimal place, so 12 gives '12.0 V'.
					return $"{model.BattLimit:0.0} V";
				}
			}

			public string CInTime
			{
				get
				{
					// The contact input time also keeps one decimal, so 0.5 shows as '0.5 秒' and 1
					// as '1.0 秒'.
					return $"{model.CInTime:0.0} 秒";
				}
			}

			public string CInSpan
			{
				get
				{
					// CInSpan and DelayTime use default number formatting with no fixed decimal
					// places.
					return $"{model.CInSpan} 秒";
				}
			}

			public string DelayTime
			{
				get
				{
					return $"{model.DelayTime} 秒";
				}
			}

			public string OffsetTime
			{
				get
				{
					return $"{model.OffsetTime} 秒";
				}
			}
		}

		#endregion
	}
}

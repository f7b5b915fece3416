/*
 * Writes each basic-setting section to the DTU as its own request: a "#Title" header followed by
 * the Set lines built from the model, sent through a fresh DtuLink. The Write methods are
 * independent, so callers choose which sections to send and in what order. StatusInfo reports
 * progress before sending, and SerialNum is taken from the device's answer after a successful
 * write.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuSettingIO
{
	/// <summary>
	/// DTUの基本設定を項目ごとに書く（遠隔制御メールと同じSet行）
	/// </summary>
	public class DtuSettingBasicWriter
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// 宛先アドレス設定を書く（全宛先）。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string WriteRcpt(DtuSettingBasicRcpt model)
		{
			// Every recipient slot is sent, filled or not. MaxGroup × MaxNumber × 4 lines plus the
			// header go out in one request; 2 groups of 5 would make 41 lines.
			var lines = new List<string>() { "#" + DtuCmdRcpt.Title };
			for (int group = 0; group < RcptList.MaxGroup; group++)
			{
				for (int num = 0; num < RcptList.MaxNumber; num++)
				{
					RcptItem item = model.RcptList.GetItem(group, num);
					lines.Add(DtuCmdRcpt.SetMailAddressText(group, num, item.MailAddress));
					lines.Add(DtuCmdRcpt.SetNoteText(group, num, item.Note));
					lines.Add(DtuCmdRcpt.SetTypeText(group, num, item.AddressType));
					lines.Add(DtuCmdRcpt.SetBitFlagText(group, num, item.Flag));
				}
			}
			return(Write("宛先アドレス設定", lines));
		}

		/// <summary>
		/// 警報フィルタ設定を書く（全フィルタ）
		/// </summary>
		public string WriteKeiho(DtuSettingBasicKeiho model)
		{
			var lines = new List<string>() { "#" + DtuCmdKeiho.Title };
			// All KeihoList.MaxCount filters are sent with four lines each, so slots left at their
			// defaults are written too.
			for (int i = 0; i < KeihoList.MaxCount; i++)
			{
				KeihoItem item = model.KeihoList.GetItem(i);
				lines.Add(DtuCmdKeiho.SetKeihoSrcText(i, item.KeihoSrc));
				lines.Add(DtuCmdKeiho.SetNameText(i, item.Name));
				lines.Add(DtuCmdKeiho.SetSubjText(i, item.Subj));
				lines.Add(DtuCmdKeiho.SetBodyText(i, item.Body));
			}
			return(Write("警報フィルタ設定", lines));
		}

		/// <summary>
		/// 定期通報設定を書く
		/// </summary>
		public string WriteTeiki(DtuSettingBasicTeiki model)
		{
			// The "#" header comes first so that the Set lines after it belong to the Teiki
			// section.
			return(Write("定期通報設定", new List<string>() {
				"#" + DtuCmdTeiki.Title,
				DtuCmdTeiki.SetIntervalText(model.Interval),
				DtuCmdTeiki.SetBaseHourText(model.BaseHour),
				DtuCmdTeiki.SetSubjText(model.Subj),
				DtuCmdTeiki.SetBodyText(model.Body),
			}));
		}

		/// <summary>
		/// データ送信設定を書く
		/// </summary>
		public string WriteData(DtuSettingBasicData model)
		{
			return(Write("データ送信設定", new List<string>() {
				"#" + DtuCmdData.Title,
				DtuCmdData.SetIntervalText(model.Interval),
				DtuCmdData.SetBaseHourText(model.BaseHour),
				DtuCmdData.SetIsUseLogText(model.IsUseLog),
				DtuCmdData.SetMemMaxText(model.MemMax),
			}));
		}

		/// <summary>
		/// 遠隔制御設定を書く
		/// </summary>
		public string WriteRemote(DtuSettingBasicRemote model)
		{
			return(Write("遠隔制御設定", new List<string>() {
				"#" + DtuCmdRemote.Title,
				DtuCmdRemote.SetIntervalText(model.Interval),
				DtuCmdRemote.SetBaseHourText(model.BaseHour),
			}));
		}

		/// <summary>
		/// オプション設定を書く
		/// </summary>
		public string WriteOption(DtuSettingBasicOption model)
		{
			return(Write("オプション設定", new List<string>() {
				"#" + DtuCmdOption.Title,
				DtuCmdOption.SetRetryMaxText(model.RetryMax),
				DtuCmdOption.SetBattLimitText(model.BattLimit),
				DtuCmdOption.SetCInTimeText(model.CInTime),
				DtuCmdOption.SetCInSpanText(model.CInSpan),
				DtuCmdOption.SetDelayTimeText(model.DelayTime),
			}));
		}

		private string Write(string name, List<string> lines)
		{
			this.OnStatusInfo(name + "を書き込んでいます...");

			var link = new DtuLink();
			// No callback is passed, so answer lines stay only in link.Answer, which is dropped
			// along with the link.
			string err = link.Request(lines, null);
			if (err != "")
				return(err);

			// SerialNum changes only on success, so after a failed write it still holds the value
			// from the last successful one.
			this.SerialNum = link.SerialNum;
			return("");
		}

		#endregion
		#region イベント

		/// <summary>
		/// [イベント] 進捗の表示（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;
		private void OnStatusInfo(string text)
		{
			this.StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion
	}
}

/*
 * Reads the access-point, outgoing-mail and incoming-mail sections in that order, each in its own
 * DtuLink request, into a fresh DtuSettingProvider. The results are imported into the caller's
 * model only when all three parse. The first communication or parse error ends the sequence and is
 * returned as display text.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DtuSettingIO
{
	/// <summary>
	/// DTUの通信設定（アクセスポイント・メール送信・メール受信）を読む
	/// すべて読めた時だけモデルを書き換える（エラー時はそのまま残す）
	/// </summary>
	public class DtuSettingProviderReader
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// 全項目を読む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read(Model.DtuSettingProvider model)
		{
			var buf = new Model.DtuSettingProvider();

			string err = ReadSection("アクセスポイント設定", DtuCmdAp.Title, DtuCmdAp.GetText(), lines => DtuCmdAp.Parse(lines, buf.Ap));
			if (err == "")
				err = ReadSection("メール送信設定", DtuCmdSmtp.Title, DtuCmdSmtp.GetText(), lines => DtuCmdSmtp.Parse(lines, buf.Smtp));
			if (err == "")
				err = ReadSection("メール受信設定", DtuCmdPop.Title, DtuCmdPop.GetText(), lines => DtuCmdPop.Parse(lines, buf.Pop));
			// Reaching here with an error means model has not been touched, even if one or two
			// sections were already read.
			if (err != "")
				return(err);

			model.Ap.Import(buf.Ap);
			model.Smtp.Import(buf.Smtp);
			model.Pop.Import(buf.Pop);

			return("");
		}

		private string ReadSection(string name, string title, string getText, Func<List<string>, bool> parse)
		{
			this.OnStatusInfo(name + "を読み込んでいます...");

			var link = new DtuLink();
			string err = link.Request("#" + title, getText);
			if (err != "")
				return(err);

			if (parse(link.Answer) == false)
				return(name + "を読み取れませんでした。");

			// Set per section, so it ends with the serial from the last successful section.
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

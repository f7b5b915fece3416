/*
 * Reads the six basic-setting sections from the DTU one after another into a fresh
 * DtuSettingBasic, one DtuLink request per section. The results are copied into the caller's model
 * only when all six succeed. The first error stops the chain and is returned, and StatusInfo
 * reports progress before each section.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DtuSettingIO
{
	/// <summary>
	/// DTUの基本設定（宛先・警報フィルタ・定期通報・データ送信・遠隔制御・オプション）を読む
	/// すべて読めた時だけモデルを書き換える（エラー時はそのまま残す）
	/// </summary>
	public class DtuSettingBasicReader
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
		public string Read(Model.DtuSettingBasic model)
		{
			// Parsing into a separate buffer means a failure partway through, say in the fourth
			// section, leaves all six parts of model as they were.
			var buf = new Model.DtuSettingBasic();

			string err = ReadSection("宛先アドレス設定", DtuCmdRcpt.Title, DtuCmdRcpt.GetText(), lines => DtuCmdRcpt.Parse(lines, buf.Rcpt.RcptList));
			if (err == "")
				err = ReadSection("警報フィルタ設定", DtuCmdKeiho.Title, DtuCmdKeiho.GetText(), lines => DtuCmdKeiho.Parse(lines, buf.Keiho.KeihoList));
			if (err == "")
				err = ReadSection("定期通報設定", DtuCmdTeiki.Title, DtuCmdTeiki.GetText(), lines => DtuCmdTeiki.Parse(lines, buf.Teiki));
			if (err == "")
				err = ReadSection("データ送信設定", DtuCmdData.Title, DtuCmdData.GetText(), lines => DtuCmdData.Parse(lines, buf.Data));
			if (err == "")
				err = ReadSection("遠隔制御設定", DtuCmdRemote.Title, DtuCmdRemote.GetText(), lines => DtuCmdRemote.Parse(lines, buf.Remote));
			if (err == "")
				err = ReadSection("オプション設定", DtuCmdOption.Title, DtuCmdOption.GetText(), lines => DtuCmdOption.Parse(lines, buf.Option));
			if (err != "")
				return(err);

			model.Rcpt.Import(buf.Rcpt);
			model.Keiho.Import(buf.Keiho);
			model.Teiki.Import(buf.Teiki);
			model.Data.Import(buf.Data);
			model.Remote.Import(buf.Remote);
			model.Option.Import(buf.Option);

			return("");
		}

		private string ReadSection(string name, string title, string getText, Func<List<string>, bool> parse)
		{
			this.OnStatusInfo(name + "を読み込んでいます...");

			var link = new DtuLink();
			string err = link.Request("#" + title, getText);
			if (err != "")
				return(err);

			// A failed parse becomes a message naming the section, which is distinct from the
			// communication errors Request returns.
			if (parse(link.Answer) == false)
				return(name + "を読み取れませんでした。");

			// Each successful section overwrites SerialNum, so it ends up holding the serial from
			// the last section read.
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

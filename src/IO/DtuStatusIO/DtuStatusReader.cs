/*
 * Reads the DTU status in one round: it raises a progress message, sends one request, parses the
 * answer into a scratch object, and updates SerialNum and the public status only when both steps
 * succeed. DtuStatusInfo is never replaced, only refilled through Import, so a reference a caller
 * holds stays current.
 */
using System;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DtuStatusIO
{
	/// <summary>
	/// DTUのステータス情報（製造番号、バージョン、時計、電源電圧、稼働状態）を読む
	/// </summary>
	public class DtuStatusReader
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 読み込んだステータス（Readが成功した時だけ書き換わる）
		/// </summary>
		public Model.DtuStatusInfo DtuStatusInfo { get; } = new Model.DtuStatusInfo();

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// ステータスを読む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("DTUのステータス情報を読み込んでいます...");

			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdStatus.Title, DtuCmdStatus.GetText());
			// A non-empty string from Request counts as failure and is returned unchanged, before
			// anything is parsed or stored.
			if (err != "")
				return(err);

			var info = new Model.DtuStatusInfo();
			// Parsing into a fresh object means a rejected answer never touches the public
			// DtuStatusInfo.
			if (DtuCmdStatus.ParseStatus(link, info) == false)
				return("DTUのステータス情報を読み取れませんでした。");

			this.SerialNum = link.SerialNum;
			this.DtuStatusInfo.Import(info);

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

using System;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DebugIO
{
	/// <summary>
	/// DTUの社内初期設定（製造番号の書き込み、時計合わせ）をDTUのポートで行う
	/// </summary>
	public class DtuSetupWriter
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// 製造番号を書き込む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string WriteSerialNum(int serialNum)
		{
			this.OnStatusInfo("DTUに製造番号を書き込んでいます...");
			return(this.Write(DtuCmdSetup.SetSerialNumText(serialNum)));
		}

		/// <summary>
		/// 時計を合わせる。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string WriteClock(DateTime clock)
		{
			this.OnStatusInfo("DTUの時計を合わせています...");
			return(this.Write(DtuCmdSetup.SetClockText(clock)));
		}

		private string Write(string line)
		{
			var link = new DtuLink();
			string err = link.Request("#" + DtuCmdSetup.Title, line);
			if (err != "")
				return(err);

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

/*
 * Performs the in-house initial setup of a DTU: it writes the serial number or sets the clock.
 * Each call raises StatusInfo first, then sends one command line under the section header "#" plus
 * DtuCmdSetup.Title through a DtuLink created without a port name. It returns DtuLink's result,
 * which is an empty string on success or an error text for display.
 */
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
			return(new DtuLink().Request("#" + DtuCmdSetup.Title, line));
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

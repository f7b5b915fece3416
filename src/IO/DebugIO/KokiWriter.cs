/*
 * Writes a serial number into the child unit on the given child-unit port. It raises StatusInfo,
 * sends the section header and a SerialNum= line through a new DtuLink, and returns DtuLink's
 * result, which is empty on success or an error text for display. The number goes out as four hex
 * digits, so 1234 is sent as 04D2.
 */
using System;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DebugIO
{
	/// <summary>
	/// 子機用ポートにつないだ子機に製造番号を書き込む
	/// </summary>
	public class KokiWriter
	{
		#region コンストラクタ

		public KokiWriter(string portName)
		{
			this.portName = portName;
		}

		#endregion
		#region メソッド

		/// <summary>
		/// 製造番号を書き込む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string WriteSerialNum(int serialNum)
		{
			this.OnStatusInfo("子機に製造番号を書き込んでいます...");

			var link = new DtuLink(this.portName);
			return(link.Request("#" + DtuCmdKoki.Title, DtuCmdKoki.SetSerialNumText(serialNum)));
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

		private readonly string portName;
	}
}

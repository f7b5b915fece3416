/*
 * Asks the child unit on the child-unit port for its type and serial number with one Get= request.
 * On success it stores both in Type and SerialNum for the caller to read afterwards. A failed Read
 * leaves both properties as they were, which is NONE and 0 before any success.
 */
using System;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;

namespace DTUCon.Src.IO.DebugIO
{
	/// <summary>
	/// 子機用ポートにつないだ子機の種類と製造番号を読む
	/// </summary>
	public class KokiReader
	{
		#region コンストラクタ

		public KokiReader(string portName)
		{
			this.portName = portName;
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] 読み込んだ子機の種類
		/// </summary>
		public ProductID Type { get; private set; } = ProductID.NONE;

		/// <summary>
		/// [プロパティ] 読み込んだ子機の製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// 子機を読む。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string Read()
		{
			this.OnStatusInfo("子機の情報を読み込んでいます...");

			var link = new DtuLink(this.portName);
			string err = link.Request("#" + DtuCmdKoki.Title, DtuCmdKoki.GetText());
			if (err != "")
				return(err);

			ProductID type;
			// The type must be a number that ProductID defines; an unknown one fails the read
			// without changing either property. SerialNum is then taken from the same link that
			// received the answer.
			if (DtuCmdKoki.ParseType(link, out type) == false)
				return("子機の種類を読み取れませんでした。");

			this.Type = type;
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

		private readonly string portName;
	}
}

using System;

using DTUCon.Src.Enum;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// データロガーの計測インターバル設定（section "#TmSd."）
	/// </summary>
	public static class DtuCmdTmSd
	{
		public static readonly string Title = "TmSd.";

		/// <summary>
		/// "Interval=製造番号,種類,インターバルA,インターバルB,開始方法,開始時刻"。
		/// 種類は "M"（Multi）か "N"、開始方法は TmSdStartMode の番号。
		/// </summary>
		public static string SetIntervalText(string serialNum, string type, int intervalA, int intervalB, TmSdStartMode startMode, int startHour)
		{
			return(String.Format("Interval={0},{1},{2},{3},{4},{5}",
				serialNum, type, intervalA, intervalB, (int)startMode, startHour));
		}
	}
}

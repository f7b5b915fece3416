/*
 * Converts the stored integer for a data logger's start mode into TmSdStartMode and a display
 * label. GetText returns 時刻指定 only for Sitei. Every other value, including an undefined number
 * from the unchecked GetEnum cast, reads 即時開始.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region TmSdStartMode

	/// <summary>
	/// データロガーの計測開始方法。
	/// </summary>
	public enum TmSdStartMode
	{
		Sokuji	= 0,	// 設定後すぐに開始
		Sitei	= 1,	// 指定した時刻に開始
	}

	#endregion

	#region TmSdStartModeExt

	public static class TmSdStartModeExt
	{
		public static TmSdStartMode GetEnum(int value)
		{
			return((TmSdStartMode)value);
		}

		/// <summary>
		/// Sitei の場合、呼び出し側が「：09時開始」のように開始時刻を続ける。
		/// </summary>
		public static string GetText(this TmSdStartMode value)
		{
			switch (value)
			{
				case TmSdStartMode.Sitei:	return("時刻指定");
			}

			return("即時開始");
		}
	}

	#endregion
}

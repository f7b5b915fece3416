/*
 * Four log severity levels with codes 0 to 3, a range check for parsed numbers, and an unchecked
 * cast.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region LogType

	/// <summary>
	/// ログ種別。ログ行に16進2桁で書かれる。
	/// </summary>
	public enum LogType
	{
		Debug	= 0x00,	// デバッグ
		Info	= 0x01,	// 情報
		Warning	= 0x02,	// 警告
		Error	= 0x03,	// エラー
	}

	#endregion

	#region LogTypeExt

	public static class LogTypeExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(LogType), value));
		}

		public static LogType GetEnum(int value)
		{
			return((LogType)value);
		}
	}

	#endregion
}

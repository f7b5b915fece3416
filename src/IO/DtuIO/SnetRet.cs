/*
 * Lists the result codes of SGnet radio requests and converts an integer into the enum and the
 * enum into Japanese display text.
 */
using System;

namespace DTUCon.Src.IO.DtuIO
{
	#region SnetRet

	/// <summary>
	/// SGnet無線要求の結果。番号は LogResult の ErrSnet* と同じ（成功は0）。
	/// </summary>
	public enum SnetRet
	{
		OK				= 0x00,	// 正常

		// 無線区間
		RadioNg			= 0x30,	// 無線通信エラー
		RadioTimeout	= 0x32,	// 経路上の無線子機から応答なし

		// HUB
		HubError		= 0x40,	// HUB通信エラー
		HubDiscon		= 0x41,	// HUBに何も接続されていない

		// データロガー
		TmSdTimeout		= 0x52,	// データロガーから応答なし
	}

	#endregion

	#region SnetRetExt

	public static class SnetRetExt
	{
		public static SnetRet GetEnum(int value)
		{
			// The cast accepts any integer, so codes not listed here still become SnetRet values,
			// and GetText shows them as unknown.
			return((SnetRet)value);
		}

		public static string GetText(this SnetRet value)
		{
			switch (value)
			{
				case SnetRet.OK:			return("正常");

				case SnetRet.RadioNg:		return("無線通信エラー");
				case SnetRet.RadioTimeout:	return("無線通信の応答なし");

				case SnetRet.HubError:		return("HUB通信エラー");
				case SnetRet.HubDiscon:		return("子機未接続");

				case SnetRet.TmSdTimeout:	return("データロガーの応答なし");
			}

			return("不明なエラー");
		}
	}

	#endregion
}

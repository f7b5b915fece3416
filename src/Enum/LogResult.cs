/*
 * Log result codes. The helpers check a parsed number, cast it and turn a code into a Japanese
 * message for display.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region LogResult

	/// <summary>
	/// ログ結果。ログ行に16進で書かれる。
	/// 装置は成功を0で書くが、読み込み時に Ok(1) に置き換えられる（Log.ParseLogResult）。
	/// 上位の桁が分類（00:共通 10:LTE 20:メール受信 28:メール送信 30～50:SGnet無線）。
	/// </summary>
	public enum LogResult
	{
		// 共通
		Ok						= 0x01,	// 成功
		/// <summary>
		/// No member has value 0, so IsDefined(0) returns false.
		/// </summary>
		Cancel					= 0x02,	// イベントキャンセル
		CInDetect				= 0x03,	// 接点入力検知

		// LTE
		ErrLtePowFail			= 0x10,
		ErrLteCmdFaiil			= 0x11,
		ErrLteBadSim			= 0x12,
		ErrLteOffLine			= 0x13,
		ErrLteCalFail			= 0x14,
		ErrLteBadCal			= 0x15,

		// メール受信
		ErrPopSys				= 0x20,
		ErrPopNet				= 0x21,
		ErrPopAuth				= 0x22,

		// SGnet無線：無線区間
		ErrSnetRadioNg			= 0x30,
		ErrSnetRadioBusy		= 0x31,
		ErrSnetRadioTimeout		= 0x32,

		// SGnet無線：HUB
		ErrSnetHubError			= 0x40,
		ErrSnetHubDiscon		= 0x41,
		ErrSnetHubTimeout		= 0x42,
		ErrSnetHubBadFunc		= 0x43,

		// SGnet無線：データロガー
		ErrSnetTmSdError		= 0x50,
		ErrSnetTmSdBusy			= 0x51,
		ErrSnetTmSdTimeout		= 0x52,
	}

	#endregion

	#region LogResultExt

	public static class LogResultExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(LogResult), value));
		}

		public static LogResult GetEnum(int value)
		{
			// Casts without a range check, so an undefined number still yields a LogResult;
			// GetText then reports it as 不明なエラー.
			return((LogResult)value);
		}

		/// <summary>
		/// Each defined code maps to its own message; values in the gaps, such as 0x04 or 0x16,
		/// fall through to the default.
		/// </summary>
		public static string GetText(this LogResult value)
		{
			switch (value)
			{
				case LogResult.Ok:					return("成功");
				case LogResult.Cancel:				return("イベントキャンセル");
				case LogResult.CInDetect:			return("接点入力検知");

				case LogResult.ErrLtePowFail:		return("LTEモジュールの電源投入に失敗");
				case LogResult.ErrLteCmdFaiil:		return("LTEモジュールのコマンド応答異常");
				case LogResult.ErrLteBadSim:		return("SIMカード異常");
				case LogResult.ErrLteOffLine:		return("LTE回線に接続できません");
				case LogResult.ErrLteCalFail:		return("LTE回線からの時刻取得に失敗");
				case LogResult.ErrLteBadCal:		return("LTE回線から取得した時刻が不正");

				case LogResult.ErrPopSys:			return("メール受信処理のシステムエラー");
				case LogResult.ErrPopNet:			return("メール受信サーバーに接続できません");
				case LogResult.ErrPopAuth:			return("メール受信サーバーの認証に失敗");


				case LogResult.ErrSnetRadioNg:		return("無線通信エラー");
				case LogResult.ErrSnetRadioBusy:	return("無線通信ビジー");
				case LogResult.ErrSnetRadioTimeout:	return("無線通信の応答なし");

				case LogResult.ErrSnetHubError:		return("HUB通信エラー");
				case LogResult.ErrSnetHubDiscon:	return("HUBに子機が接続されていません");
				case LogResult.ErrSnetHubTimeout:	return("HUBの応答なし");
				case LogResult.ErrSnetHubBadFunc:	return("HUBが対応していない要求");

				case LogResult.ErrSnetTmSdError:	return("データロガー通信エラー");
				case LogResult.ErrSnetTmSdBusy:		return("データロガービジー");
				case LogResult.ErrSnetTmSdTimeout:	return("データロガーの応答なし");
			}

			// Reached for every code not listed above, including undefined values.
			return("不明なエラー");
		}
	}

	#endregion
}

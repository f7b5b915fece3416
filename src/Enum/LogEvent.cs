using System;

namespace DTUCon.Src.Enum
{
	#region LogEvent

	/// <summary>
	/// ログのイベント種別。ログ行の先頭に16進4桁で書かれる。
	/// 上位バイトが分類（00:システム 01:LTE 02:メール送信 03:遠隔制御 04:SGnet無線）。
	/// </summary>
	public enum LogEvent
	{
		// システム
		SysBoot		= 0x0001,	// システム起動
		IMReset		= 0x0002,	// IM920リセット
		CIn			= 0x0003,	// 接点入力検知
		Abend		= 0x0004,	// 異常終了
		ActOn		= 0x0005,	// 稼働モード開始
		ActOff		= 0x0006,	// 稼働モード停止

		// LTE
		LteBoot		= 0x0101,	// LTE起動エラー

		// メール送信
		KeihoMail	= 0x0201,	// 警報通報メール送信
		TeikiMail	= 0x0202,	// 定期通報メール送信
		LostMail	= 0x0203,	// 無線断線メール送信
		LinkMail	= 0x0204,	// 無線復旧メール送信
		DataMail	= 0x0205,	// データメール送信

		// 遠隔制御
		RmtReply	= 0x0301,	// 遠隔制御メール返信
		RmtRecv		= 0x0302,	// メール受信エラー
		RmtParse	= 0x0303,	// 遠隔制御メール受信

		// SGnet無線
		SnetReg		= 0x0401,	// 無線子機登録
		SnetFreq	= 0x0402,	// 無線周波数変更
		SnetRssi	= 0x0403,	// 電波強度
		SnetLost	= 0x0404,	// 無線回線断線
		SnetLink	= 0x0405,	// 無線回線復旧
		SnetKeihoTx	= 0x0406,	// 警報パケット送信
		SnetKeihoRx	= 0x0407,	// 警報パケット受信
		SnetDataErr	= 0x0408,	// データ通信エラー
		SnetMemcErr	= 0x0409,	// メモリ初期化通信エラー
		SnetMemcRet	= 0x040A,	// メモリ初期化実行
		SnetIntvErr	= 0x040B,	// 観測周期変更通信エラー
		SnetIntvRet	= 0x040C,	// 観測周期変更実行
	}

	#endregion

	#region LogEventExt

	public static class LogEventExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(LogEvent), value));
		}

		public static LogEvent GetEnum(int value)
		{
			return((LogEvent)value);
		}
	}

	#endregion
}

/*
 * Maps the one-byte remote-control code from a log record's extra parameters to RmtType and to a
 * Japanese label for display. IsDefined lets a caller test a raw number before GetEnum casts it,
 * because the cast itself accepts any int.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region RmtType

	/// <summary>
	/// 遠隔制御の種類。ログの付加パラメータに1バイトで書かれる。
	/// </summary>
	public enum RmtType
	{
		None		= 0x00,	// 不明
		RcptSet		= 0x01,	// 宛先アドレス設定の変更
		RcptGet		= 0x02,	// 宛先アドレス設定の取得
		KeihoSet	= 0x03,	// 警報フィルタ設定の変更
		KeihoGet	= 0x04,	// 警報フィルタ設定の取得
		ParamSet	= 0x05,	// 動作設定の変更
		ParamGet	= 0x06,	// 動作設定の取得
		Koki		= 0x07,	// 無線子機の設定変更
		Log			= 0x08,	// ログの取得
		Interval	= 0x09,	// 運用インターバルの変更
		RollBack	= 0x0A,	// データ取得位置の巻き戻し
	}

	#endregion

	#region RmtTypeExt

	public static class RmtTypeExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(RmtType), value));
		}

		/// <summary>
		/// There is no range check here. An undefined number such as 0x0B becomes an RmtType with
		/// no named member, and GetText shows it as 不明.
		/// </summary>
		public static RmtType GetEnum(int value)
		{
			return((RmtType)value);
		}

		public static string GetText(this RmtType value)
		{
			switch (value)
			{
				case RmtType.RcptSet:	return("宛先アドレス設定の変更");
				case RmtType.RcptGet:	return("宛先アドレス設定の取得");
				case RmtType.KeihoSet:	return("警報フィルタ設定の変更");
				case RmtType.KeihoGet:	return("警報フィルタ設定の取得");
				case RmtType.ParamSet:	return("動作設定の変更");
				case RmtType.ParamGet:	return("動作設定の取得");
				case RmtType.Koki:		return("無線子機の設定変更");
				case RmtType.Log:		return("ログの取得");
				case RmtType.Interval:	return("運用インターバルの変更");
				case RmtType.RollBack:	return("データ取得位置の巻き戻し");
			}

			return("不明");
		}
	}

	#endregion
}

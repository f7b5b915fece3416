/*
 * Converts the stored integer for the remote-control mail account's SMTP encryption into SslType
 * and a display label. GetEnum casts without checking. GetText shows any value other than StartTls
 * or SslTls, None included, as なし.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region SslType

	/// <summary>
	/// 遠隔制御用メールアカウントのSMTP接続の暗号化方式。
	/// </summary>
	public enum SslType
	{
		None		= 0,	// 暗号化なし
		StartTls	= 1,	// STARTTLS
		SslTls		= 2,	// SSL/TLS
	}

	#endregion

	#region SslTypeExt

	public static class SslTypeExt
	{
		public static SslType GetEnum(int value)
		{
			return((SslType)value);
		}

		public static string GetText(this SslType value)
		{
			switch (value)
			{
				case SslType.StartTls:	return("STARTTLS");
				case SslType.SslTls:	return("SSL/TLS");
			}

			return("なし");
		}
	}

	#endregion
}

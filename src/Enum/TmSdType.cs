using System;

namespace DTUCon.Src.Enum
{
	#region TmSdType

	/// <summary>
	/// データロガーの種類。遠隔制御メールでは Multi を "M"、Normal を "N" と書く。
	/// </summary>
	public enum TmSdType
	{
		Normal	= 0,	// 計測間隔が1つ（SD1M/4M）
		Multi	= 1,	// 計測間隔が2つ（SD31M/32M）
	}

	#endregion

	#region TmSdTypeExt

	public static class TmSdTypeExt
	{
		public static TmSdType GetEnum(int value)
		{
			return((TmSdType)value);
		}

		public static string GetText(this TmSdType value)
		{
			switch (value)
			{
				case TmSdType.Multi:	return("SD31M/32M");
			}

			return("SD1M/4M");
		}
	}

	#endregion
}

/*
 * Device kinds stored as one byte, with helpers to check a number, cast it and get a display name.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region ProductID

	/// <summary>
	/// 機器の種類。ログの付加パラメータなどに1バイトで書かれる。
	/// </summary>
	public enum ProductID
	{
		NONE	= 0x00,	// 不明
		DTU		= 0x01,	// 親機
		DTK		= 0x02,	// 通信子機・中継機
		HUB		= 0x03,	// HUB
		ALU		= 0x04,	// 警報子機
		ALK		= 0x05,	// 警報子機
		RPT		= 0x06,	// 中継子機
		TML		= 0x07,	// データロガー
	}

	#endregion

	#region ProductIDExt

	public static class ProductIDExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(ProductID), value));
		}

		public static ProductID GetEnum(int value)
		{
			// Unchecked cast; undefined numbers become values that GetText shows as 不明.
			return((ProductID)value);
		}

		public static string GetText(this ProductID value)
		{
			switch (value)
			{
				case ProductID.DTU:	return("DTU");
				case ProductID.DTK:	return("DTK");
				case ProductID.HUB:	return("HUB");
				case ProductID.ALU:	return("ALU");
				case ProductID.ALK:	return("ALK");
				case ProductID.RPT:	return("RPT");
				case ProductID.TML:	return("データロガー");
			}

			// NONE and every undefined value end here; TML is the only kind given a Japanese name
			// rather than its code.
			return("不明");
		}
	}

	#endregion
}

/*
 * Recipient kinds with their numeric codes, plus helpers to check a number, cast it and get its
 * display text.
 */
using System;

namespace DTUCon.Src.Enum
{
	#region AddressType

	/// <summary>
	/// 宛先アドレスの種類。None は未使用の宛先。
	/// </summary>
	public enum AddressType
	{
		None	= 0,	// 未使用
		To		= 1,	// TO
		Cc		= 2,	// CC
		Bcc		= 3,	// BCC
	}

	#endregion

	#region AddressTypeExt

	public static class AddressTypeExt
	{
		public static bool IsDefined(int value)
		{
			return(System.Enum.IsDefined(typeof(AddressType), value));
		}

		public static AddressType GetEnum(int value)
		{
			// Casts without checking; call IsDefined first if the number comes from outside.
			return((AddressType)value);
		}

		public static string GetText(this AddressType value)
		{
			switch (value)
			{
				case AddressType.To:	return("TO");
				case AddressType.Cc:	return("CC");
				case AddressType.Bcc:	return("BCC");
			}

			// None and any undefined value both show as 未使用.
			return("未使用");
		}
	}

	#endregion
}

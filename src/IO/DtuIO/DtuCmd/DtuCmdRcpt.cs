/*
 * Builds the request lines for the "#Rcpt." section and reads the DTU's answer into a RcptList.
 * Each Set...Text method yields one "Key=group,num,value" line. DtuSettingBasicWriter sends four
 * of these lines for every recipient. DtuSettingBasicReader sends GetText and passes the answer
 * lines to Parse, which routes each line to the RcptItem named by its first two arguments.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 宛先アドレス設定（section "#Rcpt."）。最初の2つの引数がグループ番号と宛先番号（0から）。
	/// </summary>
	public static class DtuCmdRcpt
	{
		/// <summary>
		/// Section name without the leading "#"; callers add "#" to form the header line that goes
		/// before the Set or Get lines.
		/// </summary>
		public static readonly string Title = "Rcpt.";

		/// <summary>
		/// メールアドレス
		/// </summary>
		public static string SetMailAddressText(int group, int num, string address)
		{
			return(String.Format("Address={0},{1},{2}", group, num, DtuCmdArg.FromText(address)));
		}

		/// <summary>
		/// 備考
		/// </summary>
		public static string SetNoteText(int group, int num, string note)
		{
			return(String.Format("Note={0},{1},{2}", group, num, DtuCmdArg.FromText(note)));
		}

		/// <summary>
		/// 宛先の種類（AddressType の番号、0 は未使用）
		/// </summary>
		public static string SetTypeText(int group, int num, AddressType type)
		{
			// The enum is sent as its number, so recipient 1 of group 0 with AddressType value 2
			// becomes "Type=0,1,2".
			return(String.Format("Type={0},{1},{2}", group, num, (int)type));
		}

		/// <summary>
		/// 通報する内容（RcptBitFlag.ExportText の32桁）
		/// </summary>
		public static string SetBitFlagText(int group, int num, RcptBitFlag flag)
		{
			return(String.Format("BitFlag={0},{1},{2}", group, num, flag.ExportText()));
		}

		/// <summary>
		/// 現在の設定を要求する（Set...Text と同じ行で、全宛先を答える）
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をlistに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, RcptList list)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				string[] args = DtuCmdParse.Args(arg, 3);
				// The item is looked up before the key is checked. Every line therefore goes
				// through Args and GetItem first, including lines whose key the switch ignores.
				RcptItem item = list.GetItem(DtuCmdParse.ToInt(args[0]), DtuCmdParse.ToInt(args[1]));
				switch (key)
				{
					case "Address":	item.MailAddress = DtuCmdParse.ToText(args[2]);	break;
					case "Note":	item.Note = DtuCmdParse.ToText(args[2]);		break;
					case "Type":
						int type = DtuCmdParse.ToInt(args[2]);
						// A number outside AddressType raises FormatException, so an undefined
						// enum value is never stored in the item.
						if (AddressTypeExt.IsDefined(type) == false)
							throw new FormatException();
						item.AddressType = AddressTypeExt.GetEnum(type);
						break;
					case "BitFlag":	item.Flag.ImportText(args[2]);	break;
				}
			}));
		}
	}
}

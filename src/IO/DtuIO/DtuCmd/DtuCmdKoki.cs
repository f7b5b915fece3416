using System;

using DTUCon.Src.Enum;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 子機（DTK・HUB・ALU・ALK・RPT）の社内初期設定（section "#Koki."、子機用ポートで話す）
	/// "Get=" に対し、子機は "Type=機器の種類（ProductIDの番号）" と "SerialNum=製造番号" で答える。
	/// </summary>
	public static class DtuCmdKoki
	{
		public static readonly string Title = "Koki.";

		/// <summary>
		/// 子機の種類と製造番号を要求する
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// 製造番号："SerialNum=製造番号"
		/// </summary>
		public static string SetSerialNumText(int serialNum)
		{
			return(String.Format("SerialNum={0}", DtuCmdArg.FromSerial(serialNum)));
		}

		/// <summary>
		/// "Get=" の応答から子機の種類を読む。行が欠けているか知らない番号ならfalse
		/// </summary>
		public static bool ParseType(DtuLink link, out ProductID type)
		{
			type = ProductID.NONE;
			string[] args = link.Find("Type");
			int value;
			if (args == null || int.TryParse(args[0], out value) == false || ProductIDExt.IsDefined(value) == false)
				return(false);

			type = ProductIDExt.GetEnum(value);
			return(true);
		}
	}
}

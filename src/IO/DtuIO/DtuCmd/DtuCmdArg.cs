using System;
using System.Globalization;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// Writes the arguments of a command line "Key=arg,arg" the same way for every section:
	/// integers in decimal, serial numbers and node IDs as four hex digits, bools as 1/0, enums
	/// as their numbers, reals with '.' whatever the culture. A text is always the last argument
	/// and runs to the end of the line, so it may hold commas; its line breaks are written as
	/// "\n" and a backslash as "\\", so every command stays on one line.
	/// </summary>
	internal static class DtuCmdArg
	{
		public static string FromBool(bool value)
		{
			return(value ? "1" : "0");
		}

		public static string FromDouble(double value)
		{
			return(value.ToString(CultureInfo.InvariantCulture));
		}

		public static string FromSerial(int value)
		{
			return(value.ToString("X4"));
		}

		public static string FromText(string value)
		{
			if (value == null)
				return("");

			return(value.Replace("\\", "\\\\").Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n"));
		}
	}
}

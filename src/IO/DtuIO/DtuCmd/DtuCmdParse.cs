using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// Reads back the answer lines of a section's "Get=" (the same "Key=arg,arg" lines the
	/// Set...Text builders write, see DtuCmdArg). A value that cannot be read makes the whole
	/// answer unreadable.
	/// </summary>
	internal static class DtuCmdParse
	{
		/// <summary>
		/// 応答行を "Key" と引数の文字列に分けて set を呼ぶ。値が読めなければ false
		/// </summary>
		public static bool Lines(IEnumerable<string> lines, Action<string, string> set)
		{
			try
			{
				foreach (string line in lines)
				{
					int pos = line.IndexOf('=');
					if (pos < 0)
						continue;

					set(line.Substring(0, pos), line.Substring(pos + 1));
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is IndexOutOfRangeException)
			{
				return(false);
			}

			return(true);
		}

		/// <summary>
		/// 引数を count 個に分ける。最後の引数は行末まで（テキストはカンマを含んでよい）
		/// </summary>
		public static string[] Args(string arg, int count)
		{
			string[] args = arg.Split(new char[] { ',' }, count);
			if (args.Length < count)
				throw new FormatException();

			return(args);
		}

		public static int ToInt(string arg)
		{
			return(int.Parse(arg, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture));
		}

		public static int ToSerial(string arg)
		{
			return(int.Parse(arg, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture));
		}

		public static bool ToBool(string arg)
		{
			if (arg != "0" && arg != "1")
				throw new FormatException();

			return(arg == "1");
		}

		public static double ToDouble(string arg)
		{
			return(double.Parse(arg, NumberStyles.Float, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// DtuCmdArg.FromText の逆："\n" は改行、"\\" は "\" に戻す
		/// </summary>
		public static string ToText(string arg)
		{
			var text = new StringBuilder();
			for (int i = 0; i < arg.Length; i++)
			{
				if (arg[i] == '\\' && i + 1 < arg.Length)
				{
					i++;
					text.Append(arg[i] == 'n' ? "\r\n" : arg[i].ToString());
					continue;
				}
				text.Append(arg[i]);
			}

			return(text.ToString());
		}
	}
}

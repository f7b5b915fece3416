/*
 * Builds the commands that delete, enable or disable, and clear the alarm and relay child units
 * registered in a DTU, and reads its Get= answer into a list of KeihoNode. Each Node= line carries
 * six comma-separated fields and creates an entry. A later Enabled= line with the same hex serial
 * sets that entry's flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUに登録された警報・中継子機の操作（section "#KeihoNode."）
	/// </summary>
	public static class DtuCmdKeihoNode
	{
		public static readonly string Title = "KeihoNode.";

		/// <summary>
		/// 登録の削除："Del=製造番号"
		/// </summary>
		public static string DelNodeText(KeihoNode node)
		{
			return(String.Format("Del={0}", DtuCmdArg.FromSerial(node.SerialNum)));
		}

		/// <summary>
		/// 有効／無効："Enabled=製造番号,有効"
		/// </summary>
		public static string SetEnabledText(KeihoNode node)
		{
			return(String.Format("Enabled={0},{1}", DtuCmdArg.FromSerial(node.SerialNum), DtuCmdArg.FromBool(node.IsEnabled)));
		}

		/// <summary>
		/// 全ての子機の登録を削除する："Clear="
		/// </summary>
		public static string ClearText()
		{
			return("Clear=");
		}

		/// <summary>
		/// 登録されている子機を要求する。DTUは子機ごとに
		/// "Node=製造番号,型式,リビジョン（16進4桁）,電源電圧（V）,通信異常（1/0）,定期パケット最終受信（yymmddhhmmss、未受信は空）"
		/// と SetEnabledText と同じ "Enabled=" の行で答える。
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をnodesに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, List<KeihoNode> nodes)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Fields are split on every comma. A Node= line with fewer than six fields throws
				// IndexOutOfRangeException, which Lines turns into false.
				string[] args = arg.Split(',');
				switch (key)
				{
					case "Node":
						nodes.Add(new KeihoNode()
						{
							SerialNum = DtuCmdParse.ToSerial(args[0]),
							Product = (ProductID)DtuCmdParse.ToInt(args[1]),
							Version = new Model.Version(DtuCmdParse.ToSerial(args[2])),
							BattValue = DtuCmdParse.ToDouble(args[3]),
							IsLost = DtuCmdParse.ToBool(args[4]),
							Timestamp = (args[5] == "") ? DateTime.MinValue : DateTime.ParseExact(args[5], "yyMMddHHmmss", CultureInfo.InvariantCulture),
						});
						break;
					case "Enabled":
						// An Enabled= line must follow the Node= line for its serial; otherwise
						// the whole answer is reported as unreadable.
						KeihoNode node = nodes.Find(x => x.SerialNum == DtuCmdParse.ToSerial(args[0]));
						if (node == null)
							throw new FormatException();
						node.IsEnabled = DtuCmdParse.ToBool(args[1]);
						break;
				}
			}));
		}
	}
}

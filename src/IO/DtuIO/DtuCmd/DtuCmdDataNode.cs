/*
 * Builds the commands that delete, enable or reroute, clear and reorder the data child units
 * registered in a DTU, and reads its Get= answer into a list of DataNode. Every serial and node ID
 * is written and read as four hex digits. Parse relies on the answer's order: a Node= line creates
 * the entry, and a later Param= line with the same serial fills in its flag and route.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUに登録された通信子機（DTK）の操作（section "#DataNode."）
	/// </summary>
	public static class DtuCmdDataNode
	{
		public static readonly string Title = "DataNode.";

		/// <summary>
		/// 登録の削除："Del=製造番号"
		/// </summary>
		public static string DelNodeText(DataNode node)
		{
			return(String.Format("Del={0}", DtuCmdArg.FromSerial(node.SerialNum)));
		}

		/// <summary>
		/// 有効／無効と経由ルート："Param=製造番号,有効,経由ノードID,..."。
		/// 直接つながる子機は経由ノードIDを書かない。
		/// </summary>
		public static string SetParamText(DataNode node)
		{
			string text = String.Format("Param={0},{1}", DtuCmdArg.FromSerial(node.SerialNum), DtuCmdArg.FromBool(node.IsEnabled));

			// With a null route only the serial and flag are written: serial 0x1A2B, enabled,
			// gives Param=1A2B,1. A route of {0x0010, 0x0020} appends ,0010,0020.
			if (node.RadioRoute != null)
			{
				foreach (int id in node.RadioRoute)
					text += "," + DtuCmdArg.FromSerial(id);
			}

			return(text);
		}

		/// <summary>
		/// 全ての子機の登録を削除する："Clear="
		/// </summary>
		public static string ClearText()
		{
			return("Clear=");
		}

		/// <summary>
		/// 並び順："Order=製造番号,製造番号,..."（登録されている全ての子機を新しい順に）
		/// </summary>
		public static string SetOrderText(DataNode[] nodes)
		{
			return("Order=" + String.Join(",", Array.ConvertAll(nodes, x => DtuCmdArg.FromSerial(x.SerialNum))));
		}

		/// <summary>
		/// 登録されている子機を要求する。DTUは登録順に子機ごとに
		/// "Node=製造番号,型式,リビジョン（16進4桁）" と SetParamText と同じ "Param=" の行で答える。
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をnodesに読む（登録順）。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, List<DataNode> nodes)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// The split has no limit, so a Node= line with fewer than three fields throws
				// IndexOutOfRangeException, and Lines reports false.
				string[] args = arg.Split(',');
				switch (key)
				{
					case "Node":
						nodes.Add(new DataNode()
						{
							SerialNum = DtuCmdParse.ToSerial(args[0]),
							Product = (ProductID)DtuCmdParse.ToInt(args[1]),
							Version = new Model.Version(DtuCmdParse.ToSerial(args[2])),
							RadioRoute = new int[0],
						});
						break;
					case "Param":
						// A Param= line whose serial had no earlier Node= line makes the whole
						// answer fail through FormatException.
						DataNode node = nodes.Find(x => x.SerialNum == DtuCmdParse.ToSerial(args[0]));
						if (node == null)
							throw new FormatException();
						node.IsEnabled = DtuCmdParse.ToBool(args[1]);
						// Everything after the flag is the route. With no further fields it
						// becomes an empty array, the same as a directly connected unit.
						node.RadioRoute = Array.ConvertAll(args.Skip(2).ToArray(), x => DtuCmdParse.ToSerial(x));
						break;
				}
			}));
		}
	}
}

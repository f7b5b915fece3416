/*
 * Builds the "#SnetScan." list and scan requests and turns the answer lines into SnetTreeItem and
 * SnetTreeTmSd objects. The caller splits each line with Split, picks a parser from the key and
 * attaches the results itself, using the hub and port numbers returned through out parameters.
 * Unit serials and node IDs are parsed as hexadecimal and the other numbers as invariant decimal,
 * and malformed numbers throw rather than returning false.
 */
using System;
using System.Globalization;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// SGnetネットワークのスキャン（section "#SnetScan."）
	/// 応答行のHUB番号 0 は通信子機自身のポートを表す。
	/// </summary>
	public static class DtuCmdSnetScan
	{
		public static readonly string Title = "SnetScan.";

		/// <summary>
		/// 登録された通信子機の一覧："List="
		/// 応答は子機ごとに "Node=製造番号,ProductID,有効,経由ノードID,..."
		/// </summary>
		public static string GetListText()
		{
			return("List=");
		}

		/// <summary>
		/// 1台の通信子機の確認："Scan=製造番号"
		/// 応答は "Dtk=結果,応答端末,応答HUB,電源電圧,ポート数"、
		/// HUBごとに "Hub=HUB番号,製造番号,電源電圧,ポート数"、
		/// ポートごとに "Port=HUB番号,ポート,状態"（状態は ""/T/H/D/E）、
		/// データロガーごとに "TmSd=HUB番号,ポート,結果,製造番号,種類,計測間隔A,計測間隔B,電源電圧"
		/// </summary>
		public static string GetScanText(int serialNum)
		{
			return(String.Format("Scan={0}", DtuCmdArg.FromSerial(serialNum)));
		}

		/// <summary>
		/// 応答行をキーと引数に分ける
		/// </summary>
		public static string[] Split(string line, out string key)
		{
			// Only the first '=' separates key from arguments. "Node=1A2B,3,1" gives key "Node"
			// and {"1A2B","3","1"}, and a line with no '=' becomes the key with an empty argument
			// array.
			int pos = line.IndexOf('=');
			if (pos < 0)
			{
				key = line;
				return(new string[0]);
			}

			key = line.Substring(0, pos);
			return(line.Substring(pos + 1).Split(','));
		}

		/// <summary>
		/// "Node=" の引数から、ツリーの先頭になる通信子機を作る（直接つながる子機の経由ルートはnull）
		/// </summary>
		public static SnetTreeItem ParseNode(string[] args)
		{
			SnetTreeItem item = new SnetTreeItem();
			item.SerialNum = ToSerial(args[0]);
			item.NodeID = item.SerialNum;
			item.HubNum = item.SerialNum;
			item.ProductID = ProductIDExt.GetEnum(ToInt(args[1]));
			// Only the exact text "1" means enabled; "0", "" or any other text counts as disabled.
			item.IsEnabled = (args[2] == "1");

			// Arguments after the third are relay node IDs in hex. "Node=00A1,2,1,0010,0020" gives
			// RadioRoute {0x10,0x20}, and with only three arguments RadioRoute is not assigned.
			if (args.Length > 3)
			{
				item.RadioRoute = new int[args.Length - 3];
				for (int i = 3; i < args.Length; i++)
					item.RadioRoute[i - 3] = ToSerial(args[i]);
			}

			return(item);
		}

		/// <summary>
		/// "Dtk=" の引数を通信子機に入れる（ポートは空の状態で用意する）
		/// </summary>
		public static void ParseDtk(string[] args, SnetTreeItem item)
		{
			item.SnetResult = SnetRetExt.GetEnum(ToInt(args[0]));
			item.SnetAnswerNode = ToSerial(args[1]);
			item.SnetAnswerHub = ToInt(args[2]);
			item.BattValue = ToDouble(args[3]);
			// SetPorts sizes the port list from the count, and every port starts with the empty
			// status until a Port line sets it.
			SetPorts(item, ToInt(args[4]));
		}

		/// <summary>
		/// "Hub=" の引数からHUBを作る（ポートは空の状態で用意する）
		/// </summary>
		public static SnetTreeItem ParseHub(string[] args)
		{
			SnetTreeItem hub = new SnetTreeItem();
			hub.ProductID = ProductID.HUB;
			hub.HubNum = ToInt(args[0]);
			hub.SerialNum = ToSerial(args[1]);
			hub.BattValue = ToDouble(args[2]);
			SetPorts(hub, ToInt(args[3]));

			return(hub);
		}

		/// <summary>
		/// "Port=" の引数：HUB番号とポート番号、戻り値はポートの状態
		/// </summary>
		public static string ParsePort(string[] args, out int hubNum, out int port)
		{
			hubNum = ToInt(args[0]);
			port = ToInt(args[1]);

			// The state argument may be absent. In that case "" is returned, the same value
			// SetPorts uses for a port with nothing connected.
			return(args.Length > 2 ? args[2] : "");
		}

		/// <summary>
		/// "TmSd=" の引数：HUB番号とポート番号、戻り値はそのポートのデータロガー
		/// </summary>
		public static SnetTreeTmSd ParseTmSd(string[] args, out int hubNum, out int port)
		{
			hubNum = ToInt(args[0]);
			port = ToInt(args[1]);

			SnetTreeTmSd tmsd = new SnetTreeTmSd();
			tmsd.SnetResult = SnetRetExt.GetEnum(ToInt(args[2]));
			// Unlike unit and hub serials, the logger serial here is parsed as decimal.
			tmsd.SerialNum = ToInt(args[3]);
			tmsd.Type = TmSdTypeExt.GetEnum(ToInt(args[4]));
			tmsd.IntervalA = ToInt(args[5]);
			tmsd.IntervalB = ToInt(args[6]);
			tmsd.BattValue = ToDouble(args[7]);

			return(tmsd);
		}

		// ポートを用意し、どのポートも「何もつながっていない」にする
		private static void SetPorts(SnetTreeItem item, int nums)
		{
			// SetPortNums runs first so that PortStatus has room for nums entries before they are
			// cleared. A count of zero leaves nothing to clear.
			item.SetPortNums(nums);
			for (int i = 0; i < nums; i++)
				item.PortStatus[i] = "";
		}

		private static int ToInt(string arg)
		{
			return(int.Parse(arg, CultureInfo.InvariantCulture));
		}

		private static int ToSerial(string arg)
		{
			return(int.Parse(arg, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}

		private static double ToDouble(string arg)
		{
			return(double.Parse(arg, CultureInfo.InvariantCulture));
		}
	}
}

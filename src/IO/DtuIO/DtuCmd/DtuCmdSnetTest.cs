/*
 * Formats one "#SnetTest." round-trip request along a relay route and parses the Result and Rssi
 * answer lines. Node IDs are read as hexadecimal, and results and levels as decimal.
 */
using System;
using System.Globalization;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// SGnet無線通信テスト（section "#SnetTest."）
	/// </summary>
	public static class DtuCmdSnetTest
	{
		public static readonly string Title = "SnetTest.";

		/// <summary>
		/// テスト1回分の往復："Test=回数目,ノードID,..."（最後のノードIDがテスト相手、その前は経由する中継）
		/// 応答は "Result=結果,応答端末" と、受信した区間ごとに "Rssi=方向(D:下り/U:上り),受信端末,受信レベル"
		/// </summary>
		public static string GetTestText(int seq, int[] route)
		{
			// The route follows the sequence number: seq 3 with route {0x10,0x20} gives "Test=3"
			// plus one comma-separated entry per ID, each formatted by DtuCmdArg.FromSerial.
			string text = String.Format("Test={0}", seq);

			foreach (int id in route)
				text += "," + DtuCmdArg.FromSerial(id);

			return(text);
		}

		/// <summary>
		/// "Result=" の引数：戻り値は結果、answerNodeは応答した端末（DTUは1）
		/// </summary>
		public static SnetRet ParseResult(string[] args, out int answerNode)
		{
			answerNode = int.Parse(args[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			return(SnetRetExt.GetEnum(int.Parse(args[0], CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// "Rssi=" の引数：方向（"下り"/"上り"）と受信端末、戻り値は受信レベル(dBm)
		/// </summary>
		public static int ParseRssi(string[] args, out string way, out int nodeID)
		{
			// Any direction other than "U", including an unexpected letter, is reported as
			// downlink.
			way = (args[0] == "U") ? "上り" : "下り";
			nodeID = int.Parse(args[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);

			return(int.Parse(args[2], CultureInfo.InvariantCulture));
		}
	}
}

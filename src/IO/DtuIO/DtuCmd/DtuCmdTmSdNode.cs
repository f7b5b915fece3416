/*
 * Formats the "#TmSdNode." requests that rewind a logger's read position and that list the
 * registered loggers. Each Node answer line becomes a Model.TmSdNode appended to the caller's
 * list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// DTUに登録されたデータロガーの操作（section "#TmSdNode."）
	/// </summary>
	public static class DtuCmdTmSdNode
	{
		public static readonly string Title = "TmSdNode.";

		/// <summary>
		/// データ取得位置の巻き戻し："RollBack=製造番号,巻き戻し個数A,巻き戻し個数B"
		/// </summary>
		public static string GetRollBackText(int serialNum, int valueA, int valueB)
		{
			// The serial and the counts are written as plain decimal numbers, which matches the
			// decimal serials in Node answers.
			return(String.Format("RollBack={0},{1},{2}", serialNum, valueA, valueB));
		}

		/// <summary>
		/// 登録されているデータロガーを要求する。DTUはロガーごとに
		/// "Node=製造番号（10進）,倍周期（1/0）,最終更新（yymmddhhmmss、未更新は空）,メモリ位置A,メモリ位置B" の行で答える。
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をnodesに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, List<Model.TmSdNode> nodes)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Only Node lines add entries, and nodes is only appended to, never cleared, here.
				if (key != "Node")
					return;

				string[] args = DtuCmdParse.Args(arg, 5);
				// An empty last-update field becomes DateTime.MinValue. Any other text must match
				// yyMMddHHmmss exactly, or ParseExact throws.
				nodes.Add(new Model.TmSdNode()
				{
					SerialNum = DtuCmdParse.ToInt(args[0]),
					IsMulti = DtuCmdParse.ToBool(args[1]),
					LastUpdate = (args[2] == "") ? DateTime.MinValue : DateTime.ParseExact(args[2], "yyMMddHHmmss", CultureInfo.InvariantCulture),
					MemPosA = DtuCmdParse.ToInt(args[3]),
					MemPosB = DtuCmdParse.ToInt(args[4]),
				});
			}));
		}
	}
}

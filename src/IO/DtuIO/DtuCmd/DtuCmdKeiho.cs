/*
 * Builds and reads the DTU's alarm filter settings; every line starts with the filter number,
 * counted from 0. The Set...Text builders write the source node and channel, the name, the mail
 * subject and the body, one per line. Parse sends each Get= answer line to the KeihoItem that
 * list.GetItem returns for its number.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuIO.DtuCmd
{
	/// <summary>
	/// 警報フィルタ設定（section "#Keiho."）。最初の引数がフィルタ番号（0から）。
	/// </summary>
	public static class DtuCmdKeiho
	{
		public static readonly string Title = "Keiho.";

		/// <summary>
		/// 警報発生元："Src=番号,ノードID,CH番号（0から）"
		/// </summary>
		public static string SetKeihoSrcText(int index, KeihoSrc src)
		{
			// Example: filter 2 watching node 0x00AB on channel 1 gives Src=2,00AB,1.
			return(String.Format("Src={0},{1},{2}", index, DtuCmdArg.FromSerial(src.NodeID), src.ChNum));
		}

		/// <summary>
		/// フィルタ名
		/// </summary>
		public static string SetNameText(int index, string name)
		{
			return(String.Format("Name={0},{1}", index, DtuCmdArg.FromText(name)));
		}

		/// <summary>
		/// 警報メールの件名
		/// </summary>
		public static string SetSubjText(int index, string subj)
		{
			return(String.Format("Subj={0},{1}", index, DtuCmdArg.FromText(subj)));
		}

		/// <summary>
		/// 警報メールの本文
		/// </summary>
		public static string SetBodyText(int index, string body)
		{
			return(String.Format("Body={0},{1}", index, DtuCmdArg.FromText(body)));
		}

		/// <summary>
		/// 現在の設定を要求する（Set...Text と同じ行で、全フィルタを答える）
		/// </summary>
		public static string GetText()
		{
			return("Get=");
		}

		/// <summary>
		/// "Get=" の応答をlistに読む。値が読めなければfalse
		/// </summary>
		public static bool Parse(IEnumerable<string> lines, KeihoList list)
		{
			return(DtuCmdParse.Lines(lines, (key, arg) =>
			{
				// Only the filter number is split off, so a name, subject or body keeps its
				// commas. Src then splits its remainder again into node and channel.
				string[] args = DtuCmdParse.Args(arg, 2);
				KeihoItem item = list.GetItem(DtuCmdParse.ToInt(args[0]));
				switch (key)
				{
					case "Src":
						string[] src = DtuCmdParse.Args(args[1], 2);
						item.KeihoSrc = new KeihoSrc() { NodeID = DtuCmdParse.ToSerial(src[0]), ChNum = DtuCmdParse.ToInt(src[1]) };
						break;
					case "Name":	item.Name = DtuCmdParse.ToText(args[1]);	break;
					case "Subj":	item.Subj = DtuCmdParse.ToText(args[1]);	break;
					case "Body":	item.Body = DtuCmdParse.ToText(args[1]);	break;
				}
			}));
		}
	}
}

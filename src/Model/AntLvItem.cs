/*
 * Immutable readings of antenna level, RSSI and serial number with a timestamp, plus event args
 * that pass an array of them to handlers.
 */
using System;

namespace DTUCon.Src.Model
{
	public class AntLvItem
	{
		public AntLvItem()
		{
			Timestamp = DateTime.MinValue;
			AntLv = 0;
			Rssi = 0;
			SerialNum = 0;
		}

		public AntLvItem(DateTime timestamp, int ant, int rssi, int serialNum)
		{
			Timestamp = timestamp;
			AntLv = ant;
			Rssi = rssi;
			SerialNum = serialNum;
		}

		public DateTime Timestamp { get; }
		public int AntLv { get; }
		public int Rssi { get; }
		public int SerialNum { get; }

		/// <summary>
		/// A serial number of zero means empty, which the parameterless constructor yields.
		/// </summary>
		public bool IsEmpty
		{
			get { return SerialNum == 0; }
		}
	}

	public class AntLvListEventArgs : EventArgs
	{
		public AntLvListEventArgs(AntLvItem[] obj)
		{
			Items = obj;
		}

		public AntLvItem[] Items { get; }
	}

}

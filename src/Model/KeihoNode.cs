/*
 * Plain data holders for one alarm-type node and for passing an array of such nodes to event
 * handlers. Property changes raise no event of their own; a caller signals a change by invoking
 * OnNotifyUpdated, which fires ItemUpdated.
 */
using System;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	public class KeihoNodeListEventArgs : EventArgs
	{
		public KeihoNodeListEventArgs(KeihoNode[] obj)
		{
			KeihoNodes = obj;
		}

		public KeihoNode[] KeihoNodes { get; }
	}

	public class KeihoNode
	{
		public KeihoNode()
		{
		}

		/// <summary>
		/// Copies all seven data properties. The new node starts with no ItemUpdated subscribers,
		/// because event handlers are not part of the copy.
		/// </summary>
		public KeihoNode(KeihoNode node)
		{
			SerialNum = node.SerialNum;
			Product = node.Product;
			Version = node.Version;
			Timestamp = node.Timestamp;
			BattValue = node.BattValue;
			IsLost = node.IsLost;
			IsEnabled = node.IsEnabled;
		}

		public int SerialNum { get; set; }
		public ProductID Product { get; set; }
		public Version Version { get; set; }
		public DateTime Timestamp { get; set; }
		public double BattValue { get; set; }
		public bool IsLost { get; set; }
		public bool IsEnabled { get; set; }

		public event EventHandler ItemUpdated;

		public void OnNotifyUpdated()
		{
			ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}

/*
 * Plain data holders for one radio data node and for handing an array of such nodes to event
 * handlers. A node raises ItemUpdated only when a caller invokes OnNotifyUpdated; setting a
 * property raises nothing by itself.
 */
using System;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	public class DataNodeListEventArgs : EventArgs
	{
		public DataNodeListEventArgs(DataNode[] obj)
		{
			DataNodes = obj;
		}

		public DataNode[] DataNodes { get; }
	}

	public class DataNode
	{
		public DataNode()
		{
		}

		/// <summary>
		/// Copies four of the five properties, so IsEnabled keeps its default of false. RadioRoute
		/// gets the same array reference, so both nodes share one route array.
		/// </summary>
		public DataNode(DataNode node)
		{
			this.SerialNum = node.SerialNum;
			this.Product = node.Product;
			this.Version = node.Version;
			this.RadioRoute = node.RadioRoute;
		}

		public int SerialNum { get; set; }
		public ProductID Product { get; set; }
		public bool IsEnabled { get; set; }
		public Version Version { get; set; }
		public int[] RadioRoute { get; set; }

		public event EventHandler ItemUpdated;

		public void OnNotifyUpdated()
		{
			ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}

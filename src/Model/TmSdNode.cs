using System;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// TmSdNode
	/// </summary>
	public class TmSdNode
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] SerialNum
		/// </summary>
		public int SerialNum { get; set; }

		/// <summary>
		/// [プロパティ] 倍周期フラグ
		/// </summary>
		public bool IsMulti { get; set; }

		/// <summary>
		/// [プロパティ] 最終更新
		/// </summary>
		public DateTime LastUpdate { get; set; }

		/// <summary>
		/// [プロパティ] MemPosA
		/// </summary>
		public int MemPosA { get; set; }

		/// <summary>
		/// [プロパティ] MemPosB
		/// </summary>
		public int MemPosB { get; set; }

		#endregion

		#region イベント

		/// <summary>
		/// [イベント] ItemUpdated
		/// </summary>
		public event EventHandler ItemUpdated;

		/// <summary>
		/// [メソッド] OnNotifyUpdated
		/// </summary>
		public void OnNotifyUpdated()
		{
			// No event fires on property changes; owners call this after updating a node.
			this.ItemUpdated?.Invoke(this, EventArgs.Empty);
		}

		#endregion
	}

	/// <summary>
	/// TmSdNodeListのイベント引数
	/// </summary>
	public class TmSdNodeListEventArgs : EventArgs
	{
		/// <summary>
		/// [プロパティ] TmSdNode
		/// </summary>
		public TmSdNode TmSdNode
		{
			get;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TmSdNodeListEventArgs(TmSdNode node)
		{
			TmSdNode = node;
		}
	}
}

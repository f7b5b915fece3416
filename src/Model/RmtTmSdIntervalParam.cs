using System;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// RmtTmSdIntervalParam
	/// </summary>
	public class RmtTmSdIntervalParam
	{
		//##########################################################################
		// プロパティ
		//##########################################################################

		/// <summary>
		/// [プロパティ] Type
		/// </summary>
		public TmSdType Type { get; set; }

		/// <summary>
		/// [プロパティ] SerialNum
		/// </summary>
		public string SerialNum { get; set; }

		/// <summary>
		/// [プロパティ] IntervalA
		/// </summary>
		public int IntervalA { get; set; }

		/// <summary>
		/// [プロパティ] IntervalB
		/// </summary>
		public int IntervalB { get; set; }

		/// <summary>
		/// [プロパティ] StartMode
		/// </summary>
		public TmSdStartMode StartMode { get; set; }

		/// <summary>
		/// [プロパティ] StartHour
		/// </summary>
		public int StartHour { get; set; }

		//##########################################################################
		// イベント
		//##########################################################################

		/// <summary>
		/// [イベント] ItemUpdated
		/// </summary>
		public event EventHandler ItemUpdated;
		
		/// <summary>
		/// [メソッド] OnNotifyUpdated
		/// </summary>
		public void OnNotifyUpdated()
		{
			// Listeners are notified only when a caller runs this after editing; setting a
			// property raises nothing.
			this.ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}

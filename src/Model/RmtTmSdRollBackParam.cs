using System;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// RmtTmSdRollBackParam
	/// </summary>
	public class RmtTmSdRollBackParam
	{
		//##########################################################################
		// プロパティ
		//##########################################################################

		/// <summary>
		/// [プロパティ] SerialNum
		/// </summary>
		public int SerialNum { get; set; }

		/// <summary>
		/// [プロパティ] ValueA
		/// </summary>
		public int ValueA { get; set; }

		/// <summary>
		/// [プロパティ] ValueB
		/// </summary>
		public int ValueB { get; set; }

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
			// Setting a property raises no event, so callers must call this themselves after
			// editing.
			this.ItemUpdated?.Invoke(this, EventArgs.Empty);
		}

	}
}

using System;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// TmSdHeader
	/// </summary>
	public class TmSdHeader
	{
		/// <summary>
		/// [プロパティ] FirstTime
		/// </summary>
		public DateTime FirstTime { get; set; }

		/// <summary>
		/// [プロパティ] LastTime
		/// </summary>
		public DateTime LastTime { get; set; }

		/// <summary>
		/// [プロパティ] Interval
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// [プロパティ] DataNums
		/// </summary>
		public int DataNums { get; set; }

		/// <summary>
		/// [プロパティ] ChNums
		/// </summary>
		public int ChNums { get; set; }
	}
}

using System;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// TmSdStatus
	/// </summary>
	public class TmSdStatus
	{
		/// <summary>
		/// [プロパティ] SerialNum
		/// </summary>
		public int SerialNum { get; set; }

		/// <summary>
		/// [プロパティ] Type
		/// </summary>
		public TmSdType Type { get; set; }

		/// <summary>
		/// [プロパティ] IsAuto
		/// </summary>
		public bool IsAuto { get; set; }

		/// <summary>
		/// [プロパティ] BattValue
		/// </summary>
		public double BattValue { get; set; }
	}
}

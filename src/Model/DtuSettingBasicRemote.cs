namespace DTUCon.Src.Model
{
	/// <summary>
	/// 基本設定　遠隔制御
	/// </summary>
	public class DtuSettingBasicRemote
	{
		public DtuSettingBasicRemote()
		{
			Clear();
		}

		/// <summary>
		/// メール受信インターバル（分）
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// 基準時刻（時）
		/// </summary>
		public int BaseHour { get; set; }

		/// <summary>
		/// 装置名
		/// </summary>
		public string DevName { get; set; }

		public void Clear()
		{
			Interval = 0;
			BaseHour = 0;
			DevName = "";
		}

		public void Import(DtuSettingBasicRemote src)
		{
			Interval = src.Interval;
			BaseHour = src.BaseHour;
			DevName = src.DevName;
		}
	}
}

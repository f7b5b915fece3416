namespace DTUCon.Src.Model
{
	/// <summary>
	/// 基本設定　データ送信
	/// </summary>
	public class DtuSettingBasicData
	{
		public DtuSettingBasicData()
		{
			Clear();
		}

		/// <summary>
		/// データ送信インターバル（分）
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// 基準時刻（時）
		/// </summary>
		public int BaseHour { get; set; }

		/// <summary>
		/// データ送信成功ログを残す
		/// </summary>
		public bool IsUseLog { get; set; }

		/// <summary>
		/// メモリ初期化個数
		/// </summary>
		public int MemMax { get; set; }

		public void Clear()
		{
			Interval = 0;
			BaseHour = 0;
			IsUseLog = false;
			MemMax = 0;
		}

		public void Import(DtuSettingBasicData src)
		{
			Interval = src.Interval;
			BaseHour = src.BaseHour;
			IsUseLog = src.IsUseLog;
			MemMax = src.MemMax;
		}
	}
}

namespace DTUCon.Src.Model
{
	/// <summary>
	/// 基本設定　オプション
	/// </summary>
	public class DtuSettingBasicOption
	{
		public DtuSettingBasicOption()
		{
			Clear();
		}

		/// <summary>
		/// メール送信リトライ回数
		/// </summary>
		public int RetryMax { get; set; }

		/// <summary>
		/// 電源電圧低下しきい値（V）
		/// </summary>
		public double BattLimit { get; set; }

		/// <summary>
		/// 接点入力判定時間（秒）
		/// </summary>
		public double CInTime { get; set; }

		/// <summary>
		/// 接点連続入力最小間隔（秒）
		/// </summary>
		public int CInSpan { get; set; }

		/// <summary>
		/// 通信待ち時間（秒）
		/// </summary>
		public int DelayTime { get; set; }

		/// <summary>
		/// オフセット時間（秒）
		/// </summary>
		public int OffsetTime { get; set; }

		public void Clear()
		{
			RetryMax = 0;
			BattLimit = 0.0;
			CInTime = 0.0;
			CInSpan = 0;
			DelayTime = 0;
			OffsetTime = 0;
		}

		public void Import(DtuSettingBasicOption src)
		{
			RetryMax = src.RetryMax;
			BattLimit = src.BattLimit;
			CInTime = src.CInTime;
			CInSpan = src.CInSpan;
			DelayTime = src.DelayTime;
			OffsetTime = src.OffsetTime;
		}
	}
}

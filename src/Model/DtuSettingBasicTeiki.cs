namespace DTUCon.Src.Model
{
	/// <summary>
	/// 基本設定　定期通報
	/// </summary>
	public class DtuSettingBasicTeiki
	{
		public DtuSettingBasicTeiki()
		{
			Clear();
		}

		/// <summary>
		/// 定期通報インターバル（分）
		/// </summary>
		public int Interval { get; set; }

		/// <summary>
		/// 基準時刻（時）
		/// </summary>
		public int BaseHour { get; set; }

		/// <summary>
		/// メール件名
		/// </summary>
		public string Subj { get; set; }

		/// <summary>
		/// メール本文
		/// </summary>
		public string Body { get; set; }

		/// <summary>
		/// Numbers go to 0 and texts to "" (never null: the mail detail edits Body).
		/// </summary>
		public void Clear()
		{
			Interval = 0;
			BaseHour = 0;
			Subj = "";
			Body = "";
		}

		public void Import(DtuSettingBasicTeiki src)
		{
			Interval = src.Interval;
			BaseHour = src.BaseHour;
			Subj = src.Subj;
			Body = src.Body;
		}
	}
}

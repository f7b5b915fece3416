namespace DTUCon.Src.Model
{
	/// <summary>
	/// プロバイダ設定　LTE接続先（アクセスポイント）
	/// </summary>
	public class DtuSettingProviderAp
	{
		public DtuSettingProviderAp()
		{
			Clear();
		}

		/// <summary>
		/// APN
		/// </summary>
		public string Apn { get; set; }

		/// <summary>
		/// ユーザー名
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// パスワード
		/// </summary>
		public string Pass { get; set; }

		public void Clear()
		{
			Apn = "";
			User = "";
			Pass = "";
		}

		public void Import(DtuSettingProviderAp src)
		{
			Apn = src.Apn;
			User = src.User;
			Pass = src.Pass;
		}
	}
}

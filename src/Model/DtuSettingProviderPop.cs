namespace DTUCon.Src.Model
{
	/// <summary>
	/// プロバイダ設定　DTUのメール受信（POP）アカウント
	/// </summary>
	public class DtuSettingProviderPop
	{
		public DtuSettingProviderPop()
		{
			Clear();
		}

		/// <summary>
		/// POPサーバー名
		/// </summary>
		public string ServerName { get; set; }

		/// <summary>
		/// ポート番号
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// ユーザー名
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// パスワード
		/// </summary>
		public string Pass { get; set; }

		/// <summary>
		/// Texts go to "", the port to the POP3 port 110.
		/// </summary>
		public void Clear()
		{
			ServerName = "";
			Port = 110;
			User = "";
			Pass = "";
		}

		public void Import(DtuSettingProviderPop src)
		{
			ServerName = src.ServerName;
			Port = src.Port;
			User = src.User;
			Pass = src.Pass;
		}
	}
}

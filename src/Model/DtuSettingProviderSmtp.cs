namespace DTUCon.Src.Model
{
	/// <summary>
	/// プロバイダ設定　DTUのメール送信（SMTP）アカウント
	/// </summary>
	public class DtuSettingProviderSmtp
	{
		public DtuSettingProviderSmtp()
		{
			Clear();
		}

		/// <summary>
		/// 送信元メールアドレス
		/// </summary>
		public string FromAddress { get; set; }

		/// <summary>
		/// SMTPサーバー名
		/// </summary>
		public string ServerName { get; set; }

		/// <summary>
		/// ポート番号
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// SMTP認証を使う
		/// </summary>
		public bool IsUseAuth { get; set; }

		/// <summary>
		/// ユーザー名
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// パスワード
		/// </summary>
		public string Pass { get; set; }

		/// <summary>
		/// Texts go to "", the port to the submission port 587 with authentication on, as in
		/// RmtAccount.
		/// </summary>
		public void Clear()
		{
			FromAddress = "";
			ServerName = "";
			Port = 587;
			IsUseAuth = true;
			User = "";
			Pass = "";
		}

		public void Import(DtuSettingProviderSmtp src)
		{
			FromAddress = src.FromAddress;
			ServerName = src.ServerName;
			Port = src.Port;
			IsUseAuth = src.IsUseAuth;
			User = src.User;
			Pass = src.Pass;
		}
	}
}

using System;

namespace DTUCon.Src.Util
{
	/// <summary>
	/// Smtp.Send の結果。
	/// </summary>
	public enum SmtpResult
	{
		Ok,					// 成功
		MimeMessageError,	// メールの作成に失敗
		Cancel,				// キャンセル
		HostNotFound,		// サーバーが見つからない
		HostTimeout,		// サーバーの応答なし
		ConnectError,		// サーバーへの接続に失敗
		AuthError,			// 認証に失敗
		NetworkError,		// 送信中の通信エラー
	}
}

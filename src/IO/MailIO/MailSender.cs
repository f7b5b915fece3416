using System;
using System.Threading;

using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.IO.MailIO
{
	/// <summary>
	/// 遠隔制御メールの送信（Util.Smtp を使う）
	/// </summary>
	/// <remarks>
	/// Runs inside Task.Run; StatusInfo is raised from the worker thread.
	/// </remarks>
	public class MailSender
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="account">送信に使うメールアカウント</param>
		public MailSender(RmtAccount account)
		{
			this.account = account;
		}

		#endregion

		#region イベント

		/// <summary>
		/// [イベント] 進捗報告
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;
		private void OnStatusInfo(string text)
		{
			this.StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion

		#region メソッド

		/// <summary>
		/// [メソッド] メールを送信する
		/// </summary>
		/// <returns>成功時は ""、失敗時はエラーメッセージ</returns>
		public string Send(MailItem[] mails, CancellationToken ct)
		{
			var smtp = new Smtp(this.account);
			smtp.MailSended += (sender, e) =>
			{
				this.OnStatusInfo(string.Format("遠隔制御メールを送信しました。（{0}/{1}）", e.Index + 1, e.Count));
			};

			this.OnStatusInfo(string.Format("メールサーバー（{0}）へ接続しています。", this.account.ServerName));

			try
			{
				smtp.Send(mails, ct);
			}
			catch (Exception ex)
			{
				// Smtp catches its own failures; this only keeps an unexpected one from reaching
				// the worker thread.
				return "メールの送信に失敗しました。\r\n" + ex.Message;
			}

			switch (smtp.Result)
			{
				case SmtpResult.Ok:
					return "";
				case SmtpResult.Cancel:
					return "メールの送信をキャンセルしました。";
				case SmtpResult.HostNotFound:
					return string.Format("メールサーバー「{0}」が見つかりません。\r\nサーバー名を確認してください。", this.account.ServerName);
				case SmtpResult.HostTimeout:
					return string.Format("メールサーバー「{0}」から応答がありません。", this.account.ServerName);
				case SmtpResult.ConnectError:
					return string.Format("メールサーバー「{0}」（ポート {1}）に接続できませんでした。\r\nサーバー名・ポート番号・暗号化方式を確認してください。", this.account.ServerName, this.account.Port);
				case SmtpResult.AuthError:
					return "メールサーバーの認証に失敗しました。\r\nユーザー名とパスワードを確認してください。";
				case SmtpResult.NetworkError:
					return "メールの送信中に通信エラーが発生しました。";
				case SmtpResult.MimeMessageError:
					return "メールを作成できませんでした。\r\nメールアドレスを確認してください。";
			}

			return "メールの送信に失敗しました。";
		}

		#endregion

		private readonly RmtAccount account;
	}
}

/*
 * Sends a batch of plain-text mails over one SMTP connection using MailKit and MimeKit, reporting
 * the outcome through Result and ErrorDetail instead of throwing. Send connects, authenticates
 * when the account asks for it, then builds and sends each mail in order, raising MailSended after
 * each one that goes through. Each private step catches its own exceptions, sets Result to a
 * failure code and ErrorDetail to the text, and Send checks Result after every step and stops at
 * the first failure. Cancellation through the token ends as Result Cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using MailKit.Net.Smtp;
using MimeKit;

namespace DTUCon.Src.Util
{
    public class Smtp
    {
		private readonly Model.RmtAccount mailAccount;

		public event EventHandler<SmtpEventArgs> MailSended;
		public Smtp(Model.RmtAccount mailAccount)
		{
			this.mailAccount = mailAccount;
		}


		public SmtpResult Result { get; private set; }
		public string ErrorDetail { get; private set; }


		/// <summary>
		/// MIMEメッセージを作りSMTPプロトコルで送信する
		/// </summary>
		/// <param name="mailList"></param>
		/// <param name="ct"></param>
		public void Send(MailItem[] mailList, CancellationToken ct)
		{
			// Reset at the start of each call, so Result and ErrorDetail describe only the latest
			// Send; an empty mailList still connects and disconnects and leaves Result Ok.
			Result = SmtpResult.Ok;
			ErrorDetail = "";

			using (MailKit.Net.Smtp.SmtpClient smtp = new MailKit.Net.Smtp.SmtpClient())
			{
				SmtpConnect(smtp, ct);
				// A failed connect returns without Disconnect; the using block still disposes the
				// client.
				if (Result != SmtpResult.Ok) { return; }
				
				// 認証が必要な場合は認証処理を行う
				if (mailAccount.IsUseAuth)
				{
					SmtpAuthenticate(smtp, ct);
					if (Result != SmtpResult.Ok)
					{
						SmtpDisconnect(smtp, ct);
						return;
					}
				}

				// メール分メッセージを作る
				for (int i = 0; i < mailList.Length; i++)
				{
					MimeMessage mimeMessage = CreateMimeMessage(mailList[i]);
					if (Result != SmtpResult.Ok) { break; }

					// 送信
					SmtpSend(smtp, mimeMessage, ct);
					// Breaking here leaves later mails unsent and unreported; for example a
					// failure on the third of five mails gives events for index 0 and 1 only.
					if (Result != SmtpResult.Ok) { break; }

					// 送信済み通知
					OnMailSended(mailList[i], i, mailList.Length);
				}

				SmtpDisconnect(smtp, ct);
			}
		}

		/// <summary>
		/// Mimekitライブラリを使いMIMEメッセージを作る
		/// </summary>
		/// <param name="mailItem">送信に使用するメールの内容や送信先が格納されているデータ変数</param>
		/// <returns>メッセージ作成結果
		/// 正常に作成できた場合はMIMEメッセージオブジェクト</returns>
		MimeMessage CreateMimeMessage(MailItem mailItem)
		{
			MimeMessage msg = new MimeMessage();

			try
			{
				// 差出人を設定
				msg.From.Add(new MailboxAddress("", mailAccount.FromAddress));

				// 送信先を設定
				foreach (string to in mailItem.ToList)
				{
					msg.To.Add(new MailboxAddress("", to));
				}

				// CCを設定
				foreach (string cc in mailItem.CcList)
				{
					msg.Cc.Add(new MailboxAddress("", cc));
				}

				// BCCを設定
				foreach (string bcc in mailItem.BccList)
				{
					msg.Bcc.Add(new MailboxAddress("", bcc));
				}

				// 件名を設定
				msg.Subject = mailItem.Subject;

				// 本文を設定
				msg.Body = new TextPart(MimeKit.Text.TextFormat.Plain)
				{
					Text = mailItem.Body,
				};

			}
			catch (Exception ex)
			{
				Result = SmtpResult.MimeMessageError;
				ErrorDetail = "CreateMimeMessage() " + ex.ToString();
				return null;
			}

			return msg;
		}


		void SmtpConnect(MailKit.Net.Smtp.SmtpClient smtp, CancellationToken ct)
		{
			try
			{
				MailKit.Security.SecureSocketOptions option;

				switch (mailAccount.SslType)
				{
					case Enum.SslType.StartTls:
						// Fails to connect when the server offers no STARTTLS.
						option = MailKit.Security.SecureSocketOptions.StartTls;
						break;
					case Enum.SslType.SslTls:
						option = MailKit.Security.SecureSocketOptions.SslOnConnect;
						break;
					default:
						option = MailKit.Security.SecureSocketOptions.None;
						break;
				}

				smtp.Connect(mailAccount.ServerName, mailAccount.Port, option, ct);
			}
			catch (OperationCanceledException)
			{
				Result = SmtpResult.Cancel;
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				// Name-lookup failures (HostNotFound, NoData) map to HostNotFound and TimedOut to
				// HostTimeout; any other socket error falls back to ConnectError, and the socket
				// error code name is appended after a CRLF.
				switch (ex.SocketErrorCode)
				{
					case System.Net.Sockets.SocketError.HostNotFound:
					case System.Net.Sockets.SocketError.NoData:
						Result = SmtpResult.HostNotFound;
						break;

					case System.Net.Sockets.SocketError.TimedOut:
						Result = SmtpResult.HostTimeout;
						break;

					default:
						Result = SmtpResult.ConnectError;
						break;
				}

				ErrorDetail = "SmtpConnect() " + ex.ToString() + "\r\n"
							+ ex.SocketErrorCode.ToString();
			}
			catch (Exception ex)
			{
				Result = SmtpResult.ConnectError;
				ErrorDetail = "SmtpConnect() " + ex.ToString();
			}
		}


		void SmtpAuthenticate(MailKit.Net.Smtp.SmtpClient smtp, CancellationToken ct)
		{
			try
			{
				smtp.Authenticate(mailAccount.User, mailAccount.Pass, ct);
			}
			catch (OperationCanceledException)
			{
				Result = SmtpResult.Cancel;
			}
			catch (Exception ex)
			{
				Result = SmtpResult.AuthError;
				ErrorDetail = "SmtpAuthentticate() " + ex.ToString();
			}
		}


		void SmtpSend(MailKit.Net.Smtp.SmtpClient smtp, MimeMessage msg, CancellationToken ct)
		{
			try
			{
				smtp.Send(msg, ct);
			}
			catch (OperationCanceledException)
			{
				Result = SmtpResult.Cancel;
			}
			catch (Exception ex)
			{
				Result = SmtpResult.NetworkError;
				ErrorDetail = "SmtpSend() " + ex.ToString();
			}
		}


		void SmtpDisconnect(MailKit.Net.Smtp.SmtpClient smtp, CancellationToken ct)
		{
			try
			{
				// Passing true sends QUIT before closing; any error, cancellation included, is
				// swallowed so a failed disconnect never overwrites the Result of the steps before
				// it.
				smtp.Disconnect(true, ct);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// 送信完了を外部に通知するイベントハンドラを呼び出す
		/// </summary>
		/// <param name="mailItem"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		void OnMailSended(MailItem mailItem, int index, int count)
		{
			if (MailSended != null)
			{
				// Handlers run synchronously on the thread that called Send, before the next mail
				// is built; Index is zero-based and Count is the batch length.
				MailSended(this, new SmtpEventArgs(mailItem, index, count));
			}
		}
    }


	/// <summary>
	/// Immutable payload of MailSended: the sent item, its position and the batch size.
	/// </summary>
	public class SmtpEventArgs : EventArgs
	{
		public SmtpEventArgs(MailItem mailItem, int index, int count)
		{
			this.MailItem = mailItem;
			this.Index = index;
			this.Count = count;
		}

		public MailItem MailItem { get; }
		public int Index { get; }
		public int Count { get; }
	}
}

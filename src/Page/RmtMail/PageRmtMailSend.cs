/*
 * Confirms one remote-control request, sends it by mail, then records it in the history. Init
 * stores the request, stamps the account's reply address on it, shows its report and puts the page
 * back in its unsent state. The Next button then drives OnNextClicked, which sends on a worker
 * thread. After a successful send the page switches to a finished state, where Next returns to the
 * top page. The done flag is the state these two calls share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO;
using DTUCon.Src.IO.MailIO;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	public class PageRmtMailSend : PageItem
	{
		private Model.RmtMail	model;

		/// <summary>
		/// False after Init and after a failed send, and true only after a successful one; it
		/// decides whether Next sends or leaves the page.
		/// </summary>
		private bool		done;
		private CancellationTokenSource	cancelSrc;

		private IContainer	components;
		private Panel		cContent;
		private TextBox		txtReport;
		private Label		lblTitle;

		public PageRmtMailSend ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御メールの送信";

			IsUseNextButton = true;
		}

		// ==================================================================

		public void Init (Model.RmtMail model)
		{
			// 保存
			this.model			= model;

			done				= false;

			// 表示
			lblTitle.Text			= "次の遠隔制御を実行します";

			// 次へボタン
			NextButtonText			= "送信実行(&S)";
			PageManager.RefreshOwnerToolBar (this);

			// 返信先アドレスを設定
			model.ReplyAddress = Program.RmtAccount.ReplyAddress;

			// 設定された遠隔操作を表示
			string srepo = Model.RmtMail.CreateReport (model);
			txtReport.Text = srepo;

			// 先頭にスクロール
			txtReport.SelectionStart = 0;
			txtReport.SelectionLength = 0;
		}

		public override async void OnNextClicked ()
		{
			if (done) {
				// TOPに戻る
				PageManager.BackToTop ();
				return;
			}

			// 確認メッセージ
			if (MsgBoxEx.ShowConfirmNoDlg (Owner, "次の内容で遠隔制御メールを送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes) {
				txtReport.Focus ();
				return;
			}

			// 送信
			cancelSrc	= new CancellationTokenSource ();

			MailItem mi	= CreateMailItem ();

			MailSender sender = new MailSender (Program.RmtAccount);

			sender.StatusInfo += new EventHandler<StatusEventArgs> (Owner.LoadingDlg.OnStatusInfo);

			Owner.LoadingDlg.Show ("");

			// Send runs on a pool thread so the UI stays responsive, and the await resumes on the
			// UI thread, so the dialog and controls below are updated there. An empty string means
			// success; any other text is the error to show.
			string err = await Task.Run (()=>
			{
				return sender.Send (new MailItem[] { mi }, cancelSrc.Token);
			});
	
			Owner.LoadingDlg.Hide ();

			// On failure done stays false, so pressing Next again retries with a fresh mail item
			// and a fresh token source.
			if (err != "") {
				MsgBoxEx.ShowErrorDlg (Owner, err, TopTitle);
				txtReport.Focus ();
				return;
			}

			// 履歴へ追加
			model.Timestamp = DateTime.Now;
			Program.RmtHistory.Add (model.CreateCopy ());

			// 終了
			done = true;

			lblTitle.Text = "遠隔制御メールを送信しました";
			Owner.NextButton.Text = "TOPへ戻る";
		}

		/// <summary>
		/// Builds the outgoing mail with the device's address as its sole recipient and the
		/// request's subject and body.
		/// </summary>
		private MailItem CreateMailItem ()
		{
			MailItem mi = new MailItem ();
			mi.ToList		= new string[] { model.RmtDevice.MailAddress };
			mi.Subject		= model.Subject;
			mi.Body			= model.Body;

			return mi;
		}

		// ==================================================================

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			cContent	= new Panel ();
			txtReport	= new TextBox ();
			lblTitle	= new Label ();
			cContent.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.BackColor	= Color.Beige;
			cContent.Controls.Add (txtReport);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// txtReport
			txtReport.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtReport.Font		= new Font ("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			txtReport.Location	= new Point (8, 36);
			txtReport.Multiline	= true;
			txtReport.Name		= "txtReport";
			txtReport.ScrollBars	= ScrollBars.Vertical;
			txtReport.Size		= new Size (764, 432);
			txtReport.TabIndex	= 6;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.Size		= new Size (183, 21);
			lblTitle.TabIndex	= 5;
			lblTitle.Text		= "次の遠隔制御を実行します";

			// PageRmtMailSend
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtMailSend";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

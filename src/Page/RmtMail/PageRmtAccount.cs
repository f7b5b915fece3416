/*
 * Shows the remote-control mail account in a form, checks the input and saves it back. ShowModel
 * copies the shared Program.RmtAccount into the controls in the constructor and again on each
 * visit. OnNextClicked runs ValidateAll, which stops at the first bad field through Check. It then
 * writes the controls into that same model object, saves it and notifies listeners before
 * returning to the previous page. The encryption combo and the port box are linked, and the user
 * and password boxes are enabled only while authentication is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Edits the mail account used to send remote-control mails (Program.RmtAccount) and saves
	/// it to RmtAccount.xml.
	/// </summary>
	public class PageRmtAccount : PageItem
	{
		/// <summary>
		/// Stays null, since InitializeComponent never assigns it; Dispose checks for null before
		/// using it.
		/// </summary>
		private IContainer	components;
		private Panel		cContent;
		private Label		lblTitle;
		private Panel		cGroup;
		private Label		label1;
		private TextBox		txtFromAddress;
		private Label		label2;
		private TextBox		txtReplyAddress;
		private Label		label3;
		private TextBox		txtServerName;
		private Label		label4;
		private ComboBox	cmbSslType;
		private Label		label5;
		private TextBox		txtPort;
		private CheckBox	chkUseAuth;
		private Label		label6;
		private TextBox		txtUser;
		private Label		label7;
		private TextBox		txtPass;

		public PageRmtAccount ()
		{
			InitializeComponent ();

			// Docking makes the scrolling panel follow the page size; the 780 by 476 set in
			// InitializeComponent is only the starting layout.
			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御用メールアカウント設定";

			IsUseNextButton = true;
			NextButtonText = "保存(&S)";

			// Items are added in the enum order None, StartTls, SslTls. So an item's index is what
			// ShowModel casts from SslType, and what SslTypeExt.GetEnum turns back into a value.
			foreach (SslType ssl in new SslType[] { SslType.None, SslType.StartTls, SslType.SslTls }) {
				cmbSslType.Items.Add (ssl.GetText ());
			}
			// The combo must be filled first, because ShowModel sets SelectedIndex, which would be
			// out of range on an empty combo.
			ShowModel (Program.RmtAccount);
		}

		// ==================================================================

		/// <summary>
		/// Every visit shows the account as it is now, so edits that were not saved are dropped.
		/// </summary>
		protected override void OnVisibleChanged (EventArgs e)
		{
			base.OnVisibleChanged (e);
			// Only a page that becomes shown reloads; hiding it leaves the controls as they are.
			if (Visible) {
				ShowModel (Program.RmtAccount);
			}
		}

		/// <summary>
		/// Checks every field, then writes them to Program.RmtAccount and saves it.
		/// </summary>
		public override void OnNextClicked ()
		{
			if (ValidateAll () == false) {
				return;
			}

			// ValidateAll has passed, so int.Parse gets non-empty digits in 1 to 65535. The model
			// is Program.RmtAccount itself, so its fields hold the new values even if the save
			// below fails.
			RmtAccount model	= Program.RmtAccount;
			model.FromAddress	= txtFromAddress.Text;
			model.ReplyAddress	= txtReplyAddress.Text;
			model.ServerName	= txtServerName.Text;
			model.SslType		= SslTypeExt.GetEnum (cmbSslType.SelectedIndex);
			model.Port		= int.Parse (txtPort.Text);
			model.IsUseAuth		= chkUseAuth.Checked;
			model.User		= txtUser.Text;
			model.Pass		= txtPass.Text;

			try {
				model.Save ();
			}
			catch (Exception ex) {
				// A failed save shows the exception text and stays on the page without notifying,
				// so the user can press Save again.
				MsgBoxEx.ShowErrorDlg (Owner, "メールアカウントを保存できませんでした。\r\n" + ex.Message, TopTitle);
				return;
			}
			// Listeners are told only after a successful save.
			model.OnNotifyUpdated ();

			MsgBoxEx.Show (Owner, "メールアカウントを保存しました。", TopTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			PageManager.BackToPrev ();
		}

		// ==================================================================

		private void ShowModel (RmtAccount model)
		{
			// Copies every model field into its control, the reverse of the writes in
			// OnNextClicked.
			txtFromAddress.Text		= model.FromAddress;
			txtReplyAddress.Text		= model.ReplyAddress;
			txtServerName.Text		= model.ServerName;
			// The combo is set before the port because a changed index raises
			// cmbSslType_SelectedIndexChanged, which may swap the port text. The next line then
			// puts back the stored port. For example, StartTls with the box showing 25 first turns
			// it to 587, then the stored port replaces that.
			cmbSslType.SelectedIndex	= (int)model.SslType;
			txtPort.Text			= model.Port.ToString ();
			chkUseAuth.Checked		= model.IsUseAuth;
			txtUser.Text			= model.User;
			txtPass.Text			= model.Pass;
			// Setting Checked to the value it already has raises no CheckedChanged, so the enabled
			// state is refreshed here directly.
			RefreshAuth ();
		}

		/// <summary>
		/// Stops at the first field that fails, shows its message and focuses it.
		/// </summary>
		private bool ValidateAll ()
		{
			// Fields are checked top to bottom in screen order, so the highest failing field gets
			// the message and the focus.
			if (Check (txtFromAddress, "送信元アドレス", FormEditRmtDevice.CheckMailAddress (txtFromAddress)) == false) {
				return false;
			}
			if (Check (txtReplyAddress, "返信先アドレス", FormEditRmtDevice.CheckMailAddress (txtReplyAddress)) == false) {
				return false;
			}
			if (Check (txtServerName, "SMTPサーバー", Validater.CheckEmpty (txtServerName)) == false) {
				return false;
			}
			// The empty check comes first, so an empty port gets the empty message and CheckInt
			// runs only on present text. The range is 1 to 65535, so 0 or 70000 fail even though
			// the box takes five digits.
			string msg = Validater.CheckEmpty (txtPort);
			if (msg == "") {
				msg = Validater.CheckInt (txtPort, 1, 65535);
			}
			if (Check (txtPort, "ポート番号", msg) == false) {
				return false;
			}
			// User and password are needed only with authentication.
			if (chkUseAuth.Checked) {
				if (Check (txtUser, "ユーザー名", Validater.CheckEmpty (txtUser)) == false) {
					return false;
				}
				if (Check (txtPass, "パスワード", Validater.CheckEmpty (txtPass)) == false) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// An empty msg means the field passed. Any other text is the error, shown after the field
		/// name and a full-width colon.
		/// </summary>
		private bool Check (TextBox txt, string name, string msg)
		{
			if (msg == "") {
				return true;
			}
			Validater.ShowMsgBox (Owner, name + "：" + msg);
			txt.Focus ();
			return false;
		}

		private void RefreshAuth ()
		{
			// Disabled boxes keep their text, and OnNextClicked still saves that text when
			// authentication is off.
			txtUser.Enabled	= chkUseAuth.Checked;
			txtPass.Enabled	= chkUseAuth.Checked;
		}

		private void chkUseAuth_CheckedChanged (object sender, EventArgs e)
		{
			RefreshAuth ();
		}

		private void cmbSslType_SelectedIndexChanged (object sender, EventArgs e)
		{
			// Picking an encryption proposes its usual port; the port can still be changed.
			switch (SslTypeExt.GetEnum (cmbSslType.SelectedIndex)) {
				// Only 25 or the other encryption's usual port is replaced; a custom port such as
				// 2525 is kept, and None changes nothing. Example: 25 or 587 with SslTls becomes
				// 465.
				case SslType.StartTls:	if (txtPort.Text == "25" || txtPort.Text == "465") txtPort.Text = "587"; break;
				case SslType.SslTls:	if (txtPort.Text == "25" || txtPort.Text == "587") txtPort.Text = "465"; break;
			}
		}

		private void txtPort_KeyPress (object sender, KeyPressEventArgs e)
		{
			// Backspace (0x08) and the digits 0 to 9 pass; every other typed character is
			// swallowed by setting Handled.
			if (e.KeyChar == 0x08 || ('0' <= e.KeyChar && e.KeyChar <= '9')) {
				return;
			}
			e.Handled = true;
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
			lblTitle	= new Label ();
			cGroup		= new Panel ();
			label1		= new Label ();
			txtFromAddress	= new TextBox ();
			label2		= new Label ();
			txtReplyAddress	= new TextBox ();
			label3		= new Label ();
			txtServerName	= new TextBox ();
			label4		= new Label ();
			cmbSslType	= new ComboBox ();
			label5		= new Label ();
			txtPort		= new TextBox ();
			chkUseAuth	= new CheckBox ();
			label6		= new Label ();
			txtUser		= new TextBox ();
			label7		= new Label ();
			txtPass		= new TextBox ();
			// Layout is suspended on the page and both panels while controls are added and placed,
			// and resumed in one pass at the end.
			cContent.SuspendLayout ();
			cGroup.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.AutoScroll	= true;
			cContent.Controls.Add (cGroup);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "遠隔制御メールの送信に使うメールアカウントを入力してください";

			// cGroup
			cGroup.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cGroup.BackColor	= Color.Beige;
			cGroup.BorderStyle	= BorderStyle.FixedSingle;
			cGroup.Controls.Add (label1);
			cGroup.Controls.Add (txtFromAddress);
			cGroup.Controls.Add (label2);
			cGroup.Controls.Add (txtReplyAddress);
			cGroup.Controls.Add (label3);
			cGroup.Controls.Add (txtServerName);
			cGroup.Controls.Add (label4);
			cGroup.Controls.Add (cmbSslType);
			cGroup.Controls.Add (label5);
			cGroup.Controls.Add (txtPort);
			cGroup.Controls.Add (chkUseAuth);
			cGroup.Controls.Add (label6);
			cGroup.Controls.Add (txtUser);
			cGroup.Controls.Add (label7);
			cGroup.Controls.Add (txtPass);
			cGroup.Location		= new Point (8, 36);
			cGroup.Name		= "cGroup";
			cGroup.Size		= new Size (752, 340);
			cGroup.TabIndex		= 1;

			// label1
			label1.AutoSize		= true;
			label1.Location		= new Point (12, 20);
			label1.Name		= "label1";
			label1.Text		= "送信元アドレス";

			// txtFromAddress
			txtFromAddress.Location	= new Point (200, 16);
			// The typed length is capped at 255 characters; the other text boxes use the same cap,
			// except the port.
			txtFromAddress.MaxLength	= 255;
			txtFromAddress.Name	= "txtFromAddress";
			txtFromAddress.Size	= new Size (400, 29);
			txtFromAddress.TabIndex	= 1;

			// label2
			label2.AutoSize		= true;
			label2.Location		= new Point (12, 60);
			label2.Name		= "label2";
			label2.Text		= "返信先アドレス";

			// txtReplyAddress
			txtReplyAddress.Location	= new Point (200, 56);
			txtReplyAddress.MaxLength	= 255;
			txtReplyAddress.Name	= "txtReplyAddress";
			txtReplyAddress.Size	= new Size (400, 29);
			txtReplyAddress.TabIndex	= 2;

			// label3
			label3.AutoSize		= true;
			label3.Location		= new Point (12, 100);
			label3.Name		= "label3";
			label3.Text		= "SMTPサーバー";

			// txtServerName
			txtServerName.Location	= new Point (200, 96);
			txtServerName.MaxLength	= 255;
			txtServerName.Name	= "txtServerName";
			txtServerName.Size	= new Size (400, 29);
			txtServerName.TabIndex	= 3;

			// label4
			label4.AutoSize		= true;
			label4.Location		= new Point (12, 140);
			label4.Name		= "label4";
			label4.Text		= "暗号化";

			// cmbSslType
			cmbSslType.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmbSslType.Location	= new Point (200, 136);
			cmbSslType.Name		= "cmbSslType";
			cmbSslType.Size		= new Size (160, 29);
			cmbSslType.TabIndex	= 4;
			cmbSslType.SelectedIndexChanged	+= new EventHandler (cmbSslType_SelectedIndexChanged);

			// label5
			label5.AutoSize		= true;
			label5.Location		= new Point (12, 180);
			label5.Name		= "label5";
			label5.Text		= "ポート番号";

			// txtPort
			txtPort.Location	= new Point (200, 176);
			// Five characters fit the largest port, 65535; ValidateAll enforces the actual range.
			txtPort.MaxLength	= 5;
			txtPort.Name		= "txtPort";
			txtPort.Size		= new Size (80, 29);
			txtPort.TabIndex	= 5;
			txtPort.KeyPress	+= new KeyPressEventHandler (txtPort_KeyPress);

			// chkUseAuth
			chkUseAuth.AutoSize	= true;
			chkUseAuth.Location	= new Point (16, 218);
			chkUseAuth.Name		= "chkUseAuth";
			chkUseAuth.TabIndex	= 6;
			chkUseAuth.Text		= "SMTP認証を使う";
			chkUseAuth.UseVisualStyleBackColor = true;
			chkUseAuth.CheckedChanged	+= new EventHandler (chkUseAuth_CheckedChanged);

			// label6
			label6.AutoSize		= true;
			label6.Location		= new Point (32, 260);
			label6.Name		= "label6";
			label6.Text		= "ユーザー名";

			// txtUser
			txtUser.Location	= new Point (200, 256);
			txtUser.MaxLength	= 255;
			txtUser.Name		= "txtUser";
			txtUser.Size		= new Size (400, 29);
			txtUser.TabIndex	= 7;

			// label7
			label7.AutoSize		= true;
			label7.Location		= new Point (32, 300);
			label7.Name		= "label7";
			label7.Text		= "パスワード";

			// txtPass
			txtPass.Location	= new Point (200, 296);
			txtPass.MaxLength	= 255;
			txtPass.Name		= "txtPass";
			// Masks the password on screen only; the text itself is what OnNextClicked stores in
			// the model.
			txtPass.PasswordChar	= '*';
			txtPass.Size		= new Size (400, 29);
			txtPass.TabIndex	= 8;

			// PageRmtAccount
			AutoScaleDimensions	= new SizeF (96F, 96F);
			// Scales the fixed pixel layout by screen DPI, relative to the 96 DPI it was laid out
			// at.
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtAccount";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			cGroup.ResumeLayout (false);
			cGroup.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

/*
 * Edits one group of DTU communication settings (access point, mail sending or mail receiving) on
 * a single page used for all three. Init keeps the given model and group, shows only that group's
 * panel and copies the model's values into its boxes. OnNextClicked runs CheckInput, which checks
 * the visible fields in order and stops at the first error with a message and focus on that box.
 * Only when every check passes are the boxes written back into the model, IsCommitted set and the
 * page sent back. Panels and rows are built in code by CreateGroupPanel and CreateField.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DTUCon.Src.Util;

namespace DTUCon.Src.Page.DtuSettingProvider
{
	/// <summary>
	/// 通信設定　項目の編集
	/// 選択ページで選んだ項目だけを表示する。決定で入力を確かめてからモデルへ書き、選択ページへ戻る。
	/// 戻るボタンで戻った時はモデルを変えない。
	/// </summary>
	public class PageEdit : PageItem
	{
		/// <summary>
		/// 編集する項目
		/// </summary>
		public enum Group
		{
			Ap,
			Smtp,
			Pop,
		}

		/// <summary>
		/// Set by Init; OnNextClicked writes the accepted values into it for the selecting page to
		/// read and write to the DTU.
		/// </summary>
		private Model.DtuSettingProvider model;
		private Group group;

		public PageEdit()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			IsUseNextButton = true;
			NextButtonText = "決定(&O)";
		}

		#region プロパティ

		/// <summary>
		/// [プロパティ] 最後のInitのあと決定で閉じたか（選択ページが戻った時に見る）
		/// </summary>
		public bool IsCommitted { get; private set; }

		/// <summary>
		/// 項目の表示名
		/// </summary>
		public static string GetGroupText(Group group)
		{
			// Any value other than Ap or Smtp falls through to the receiving-mail text.
			switch (group)
			{
				case Group.Ap:		return "アクセスポイント設定";
				case Group.Smtp:	return "メール送信設定";
			}
			return "メール受信設定";
		}

		#endregion
		#region 初期化

		public void Init(Model.DtuSettingProvider model, Group group)
		{
			this.model = model;
			this.group = group;
			// Reset on every Init so that leaving by the back button, which never reaches
			// OnNextClicked, reports no commit to PageSelect.OnComeBack.
			IsCommitted = false;

			TopTitle = GetGroupText(group);
			PageManager.RefreshOwnerToolBar(this);

			// One panel is visible at a time. Hidden panels' boxes keep whatever an earlier Init
			// put in them, but CheckInput and OnNextClicked switch on the same group and never
			// read them.
			pnlAp.Visible = group == Group.Ap;
			pnlSmtp.Visible = group == Group.Smtp;
			pnlPop.Visible = group == Group.Pop;

			switch (group)
			{
				case Group.Ap:
					txtApApn.Text = model.Ap.Apn;
					txtApUser.Text = model.Ap.User;
					txtApPass.Text = model.Ap.Pass;
					break;
				case Group.Smtp:
					txtSmtpFromAddress.Text = model.Smtp.FromAddress;
					txtSmtpServerName.Text = model.Smtp.ServerName;
					// The port is shown as text here and parsed back with int.Parse in
					// OnNextClicked.
					txtSmtpPort.Text = model.Smtp.Port.ToString();
					chkSmtpIsUseAuth.Checked = model.Smtp.IsUseAuth;
					txtSmtpUser.Text = model.Smtp.User;
					txtSmtpPass.Text = model.Smtp.Pass;
					break;
				case Group.Pop:
					txtPopServerName.Text = model.Pop.ServerName;
					txtPopPort.Text = model.Pop.Port.ToString();
					txtPopUser.Text = model.Pop.User;
					txtPopPass.Text = model.Pop.Pass;
					break;
			}
		}

		#endregion
		#region 決定

		/// <summary>
		/// 入力がすべて正しい時だけモデルへ書いて選択ページへ戻る
		/// </summary>
		public override void OnNextClicked()
		{
			// On failure CheckInput has already shown the message and focused the box, so the page
			// stays open with the input kept and the model unchanged.
			if (CheckInput() == false)
			{
				return;
			}

			switch (group)
			{
				case Group.Ap:
					model.Ap.Apn = txtApApn.Text;
					model.Ap.User = txtApUser.Text;
					model.Ap.Pass = txtApPass.Text;
					break;
				case Group.Smtp:
					model.Smtp.FromAddress = txtSmtpFromAddress.Text;
					model.Smtp.ServerName = txtSmtpServerName.Text;
					// int.Parse is reached only after CheckPort in CheckInput has accepted this
					// box.
					model.Smtp.Port = int.Parse(txtSmtpPort.Text);
					model.Smtp.IsUseAuth = chkSmtpIsUseAuth.Checked;
					model.Smtp.User = txtSmtpUser.Text;
					model.Smtp.Pass = txtSmtpPass.Text;
					break;
				case Group.Pop:
					model.Pop.ServerName = txtPopServerName.Text;
					model.Pop.Port = int.Parse(txtPopPort.Text);
					model.Pop.User = txtPopUser.Text;
					model.Pop.Pass = txtPopPass.Text;
					break;
			}

			// Set before BackToPrev so that PageSelect.OnComeBack, which reads this flag, sees the
			// commit.
			IsCommitted = true;
			PageManager.BackToPrev();
		}

		/// <summary>
		/// 表示中の項目の入力を確かめる。最初の誤りでメッセージを出してfalse
		/// </summary>
		private bool CheckInput()
		{
			// Each chain uses &&, so checking stops at the first failing field and only one
			// message box appears. The chain order is the order in which fields are reported.
			switch (group)
			{
				case Group.Ap:
					return CheckText(txtApApn, "APN", true)
						&& CheckText(txtApUser, "ユーザー名", false)
						&& CheckText(txtApPass, "パスワード", false);
				// The address is checked for presence and byte length before its shape. The user
				// name is required only while SMTP authentication is checked, and the password is
				// never required.
				case Group.Smtp:
					return CheckText(txtSmtpFromAddress, "送信元メールアドレス", true)
						&& CheckAddress(txtSmtpFromAddress, "送信元メールアドレス")
						&& CheckText(txtSmtpServerName, "SMTPサーバー", true)
						&& CheckPort(txtSmtpPort, "ポート番号")
						&& CheckText(txtSmtpUser, "ユーザー名", chkSmtpIsUseAuth.Checked)
						&& CheckText(txtSmtpPass, "パスワード", false);
			}
			// メール受信を使わないDTUもあるので、サーバー名は空でもよい
			return CheckText(txtPopServerName, "POPサーバー", false)
				&& CheckPort(txtPopPort, "ポート番号")
				&& CheckText(txtPopUser, "ユーザー名", txtPopServerName.Text != "")
				&& CheckText(txtPopPass, "パスワード", false);
		}

		/// <summary>
		/// 文字列の入力チェック（required なら未入力不可、UTF-8で63byteまで）
		/// </summary>
		private bool CheckText(TextBox txt, string name, bool required)
		{
			// Without required, the empty check is skipped, so an empty optional field passes.
			// Length counts UTF-8 bytes, not characters: 63 ASCII letters are 63 bytes and pass,
			// while 22 kana are 66 bytes and fail.
			string msg = required ? Validater.CheckEmpty(txt) : "";
			if (msg == "" && Encoding.UTF8.GetBytes(txt.Text).Length > TextMaxLen)
			{
				msg = string.Format("最大{0}byteまでで入力してください。", TextMaxLen);
			}
			return ShowCheckResult(txt, name, msg);
		}

		private bool CheckAddress(TextBox txt, string name)
		{
			// Only a rough shape is checked: an '@' that is neither the first nor the last
			// character, and no space or comma. "a@b" passes, while "@b" (at 0), "a@" (at the last
			// index), "ab" (at -1) and "a b@c" fail.
			int at = txt.Text.IndexOf('@');
			string msg = "";
			if (at <= 0 || at == txt.Text.Length - 1 || txt.Text.IndexOfAny(new char[] { ' ', ',' }) >= 0)
			{
				msg = "メールアドレスの形式が正しくありません。";
			}
			return ShowCheckResult(txt, name, msg);
		}

		private bool CheckPort(TextBox txt, string name)
		{
			// An empty box is reported as empty before the range check, which gets the bounds 1
			// and 65535.
			string msg = Validater.CheckEmpty(txt);
			if (msg == "")
			{
				msg = Validater.CheckInt(txt, 1, 65535);
			}
			return ShowCheckResult(txt, name, msg);
		}

		private bool ShowCheckResult(TextBox txt, string name, string msg)
		{
			// An empty message means the check passed. Otherwise the field name in 【】 goes on its
			// own line above the message, and focus moves to the box that failed.
			if (msg == "")
			{
				return true;
			}
			Validater.ShowMsgBox(Owner, "【" + name + "】\r\n" + msg);
			txt.Focus();
			return false;
		}

		/// <summary>
		/// Maximum UTF-8 byte length of each checked text field. CheckText uses it and quotes it in
		/// its message.
		/// </summary>
		private static readonly int TextMaxLen = 63;

		#endregion
		#region デザイナ メソッド

		private System.ComponentModel.IContainer components = null;

		private Panel cContent;
		private Panel pnlAp;
		private TextBox txtApApn;
		private TextBox txtApUser;
		private TextBox txtApPass;
		private Panel pnlSmtp;
		private TextBox txtSmtpFromAddress;
		private TextBox txtSmtpServerName;
		private TextBox txtSmtpPort;
		private CheckBox chkSmtpIsUseAuth;
		private TextBox txtSmtpUser;
		private TextBox txtSmtpPass;
		private Panel pnlPop;
		private TextBox txtPopServerName;
		private TextBox txtPopPort;
		private TextBox txtPopUser;
		private TextBox txtPopPass;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Fields are created before SuspendLayout, and each CreateField call adds its caption and
		/// box to the panel at once. In the SMTP panel, row 3 is left for the checkbox placed
		/// below, so user and password use rows 4 and 5.
		/// </summary>
		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.pnlAp = CreateGroupPanel("pnlAp", "DTUがLTEで接続するアクセスポイントを設定します。SIMカードの提供元の情報を入力してください。");
			this.txtApApn = CreateField(this.pnlAp, "txtApApn", "APN", 400, 0);
			this.txtApUser = CreateField(this.pnlAp, "txtApUser", "ユーザー名", 400, 1);
			this.txtApPass = CreateField(this.pnlAp, "txtApPass", "パスワード", 400, 2);
			this.pnlSmtp = CreateGroupPanel("pnlSmtp", "DTUが通報メールを送信するメールアカウントを設定します。");
			this.txtSmtpFromAddress = CreateField(this.pnlSmtp, "txtSmtpFromAddress", "送信元メールアドレス", 400, 0);
			this.txtSmtpServerName = CreateField(this.pnlSmtp, "txtSmtpServerName", "SMTPサーバー", 400, 1);
			this.txtSmtpPort = CreateField(this.pnlSmtp, "txtSmtpPort", "ポート番号", 96, 2);
			this.chkSmtpIsUseAuth = new CheckBox();
			this.txtSmtpUser = CreateField(this.pnlSmtp, "txtSmtpUser", "ユーザー名", 400, 4);
			this.txtSmtpPass = CreateField(this.pnlSmtp, "txtSmtpPass", "パスワード", 400, 5);
			this.pnlPop = CreateGroupPanel("pnlPop", "DTUが遠隔制御メールを受信するメールアカウントを設定します。");
			this.txtPopServerName = CreateField(this.pnlPop, "txtPopServerName", "POPサーバー", 400, 0);
			this.txtPopPort = CreateField(this.pnlPop, "txtPopPort", "ポート番号", 96, 1);
			this.txtPopUser = CreateField(this.pnlPop, "txtPopUser", "ユーザー名", 400, 2);
			this.txtPopPass = CreateField(this.pnlPop, "txtPopPass", "パスワード", 400, 3);
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// cContent
			// 
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.pnlAp);
			this.cContent.Controls.Add(this.pnlSmtp);
			this.cContent.Controls.Add(this.pnlPop);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// 
			// passwords
			// 
			this.txtApPass.UseSystemPasswordChar = true;
			this.txtSmtpPass.UseSystemPasswordChar = true;
			this.txtPopPass.UseSystemPasswordChar = true;
			// 
			// chkSmtpIsUseAuth
			// 
			this.chkSmtpIsUseAuth.AutoSize = true;
			this.chkSmtpIsUseAuth.Location = new Point(220, 12 + 3 * 40);
			this.chkSmtpIsUseAuth.Name = "chkSmtpIsUseAuth";
			this.chkSmtpIsUseAuth.TabIndex = 3;
			this.chkSmtpIsUseAuth.Text = "SMTP認証を使う";
			this.pnlSmtp.Controls.Add(this.chkSmtpIsUseAuth);
			// 
			// PageEdit
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageEdit";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 項目ごとのパネル（説明文つき）。どれか一つだけを表示する
		/// </summary>
		private static Panel CreateGroupPanel(string name, string memo)
		{
			var panel = new Panel();
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panel.BackColor = Color.Beige;
			panel.BorderStyle = BorderStyle.FixedSingle;
			panel.Location = new Point(8, 8);
			panel.Name = name;
			panel.Size = new Size(764, 300);
			// Hidden when created; Init makes exactly one panel visible.
			panel.Visible = false;
			var label = new Label();
			label.AutoSize = true;
			label.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			// The note sits at y 260. That is below the deepest row (row 5 at y 212, box bottom
			// 239) and inside the 300-pixel panel.
			label.Location = new Point(12, 260);
			label.Name = name + "Memo";
			label.Text = memo;
			panel.Controls.Add(label);
			return panel;
		}

		/// <summary>
		/// 項目名と入力欄の一行（row 行目）
		/// </summary>
		private static TextBox CreateField(Panel panel, string name, string caption, int width, int row)
		{
			// Rows are 40 pixels apart starting at y 12. Row 2 gives y 92, with its caption 3
			// pixels lower at 95 to line up with the box. TabIndex follows the row, so Tab moves
			// down the panel.
			int y = 12 + row * 40;
			var label = new Label();
			label.AutoSize = true;
			label.Font = new Font("Yu Gothic UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label.Location = new Point(12, y + 3);
			label.Name = name + "Caption";
			label.Text = caption;
			var txt = new TextBox();
			txt.Location = new Point(220, y);
			txt.Name = name;
			txt.Size = new Size(width, 27);
			txt.TabIndex = row;
			panel.Controls.Add(label);
			panel.Controls.Add(txt);
			return txt;
		}

		#endregion
	}
}

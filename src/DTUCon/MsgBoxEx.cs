/*
 * A modal message box that reuses one hidden instance of itself for every call. The static helpers
 * forward to ShowEx, which stores the text, title, buttons, icon and default button on that
 * instance and then shows it modally. The layout is done only once the form is visible, in the
 * Shown handler: first the form is sized from the label, then the buttons are placed from that
 * size, the default button gets focus, the icon is drawn and its sound played, and finally the
 * label is positioned beside the icon. Because the instance is shared, every call must overwrite
 * all of this state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DTUCon
{
    /// <summary>
    /// アイコン・サウンド付きの拡張メッセージボックス
    /// </summary>
    public partial class MsgBoxEx : System.Windows.Forms.Form
    {
	#region 擬似静的メンバ（機能拡張対象メンバ）
        /// <summary>
        /// The one instance behind every static helper, created when the type is first used.
        /// Control text, visibility and images carry over from one call to the next unless they are
        /// overwritten.
        /// </summary>
        private static MsgBoxEx msgBox = new MsgBoxEx();
	#endregion

        /// <summary>
        /// フォームを新規に表示すればよいので、プライベートコンストラクタ
        /// </summary>
        private MsgBoxEx()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		#region 非静的メンバ
        /// <summary>
        /// These three fields are written by ShowEx and read by the Shown handlers. They keep the
        /// previous call's values until the next call replaces them.
        /// </summary>
        private MessageBoxIcon MsgIcon;
        private MessageBoxButtons MsgButtons;
        private MessageBoxDefaultButton MsgDefaultButton;

        /// <summary>
        /// This is the minimum outer width of the form, not the client width; InitRect only ever
        /// grows it from here.
        /// </summary>
        private int DefaultWidth { get; } = 400;
        /// <summary>
        /// This is the minimum outer height of the form; InitRect only ever grows it from here.
        /// </summary>
        private int DefaultHeight { get; } = 160;

        /// <summary>メッセージボックスをダイアログとして表示する
        /// 
        /// </summary>
        private DialogResult ShowEx(Form owner, 
            string msg, string title, 
            MessageBoxButtons buttons, 
            MessageBoxIcon icon,
            MessageBoxDefaultButton defbtn)
        {
            // The form has two buttons, so a three-button kind cannot be shown.
            if (buttons == MessageBoxButtons.YesNoCancel || buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                // The throw comes before any field is written, so the form still holds the
                // previous call's settings.
                throw new NotSupportedException(buttons.ToString());
            }

            // MsgBoxEx固有コード
            this.lblMsg.Text = msg;
            this.Text = title;
            // These values are stored rather than applied here, because sizing and focus wait
            // until the Shown event.
            this.MsgIcon = icon;
            this.MsgButtons = buttons;
            this.MsgDefaultButton = defbtn;

            // ダイアログとして表示
            return this.ShowDialog(owner);
        }
        /// <summary>
        /// Shown fires on every ShowDialog of the reused form. InitRect must run before InitButton,
        /// which places the buttons from Width and Height. InitLabel runs last, so InitRect
        /// measures the label at its Top from the previous layout.
        /// </summary>
        private void MsgBoxEx_Shown(object sender, EventArgs e)
        {
            InitRect();
            InitButton();
            InitDefaultButton();
            InitIcon();
            InitLabel();
        }

        private void InitLabel()
        {
            //メッセージ位置設定（複数行エスケープあり）
            if (lblMsg.Text.IndexOf("\r\n") < 0)
            {
                // A single-line message is centred on the icon. For example, icon Top 16 and
                // Height 48 with label Height 20 gives 16 + 24 - 10 = 30.
                this.lblMsg.Top 
                    = this.picIcon.Top 
                    + this.picIcon.Height / 2 
                    - this.lblMsg.Height / 2;
            }
            else
            {
                // A multi-line message is top-aligned with the icon. Only "\r\n" counts as a line
                // break here, so text with just "\n" is centred as one line.
                this.lblMsg.Top = this.picIcon.Top;
            }
        }

        /// <summary>フォームの大きさを求める
        /// 
        /// </summary>
        private void InitRect()
        {
            // The label auto-sizes, so this is its right edge plus a 40-pixel margin. With Left 68
            // and Width 400 the result is 508, which exceeds 400, so the form becomes 508 wide.
            int width = lblMsg.Left + lblMsg.Width + 40;
            // メッセージによりフォーム横幅を拡大する
            if (width > DefaultWidth)
            {
                this.Width = width;
            }
            else
            {
                this.Width = DefaultWidth;
            }

            // This is the label bottom plus 100 for the button row. With Top 30 and Height 20 the
            // result is 150, below 160, so the height stays at 160.
            int height = lblMsg.Top + lblMsg.Height + 100;
            // メッセージによりフォーム高さを拡大する
            // ※メッセージ位置が1行のときは1段高さが下にずれるための対応です
            if (height > DefaultHeight)
            {
                this.Height = height;
            }
            else
            {
                this.Height = DefaultHeight;
            }

        }
        /// <summary>オーナーの真ん中におく
        /// 
        /// </summary>
        /// <param name="owner"></param>
        private void  InitLocation(Form owner)
        {
            // Centring uses integer division. With owner Left 100 and Width 800 and this form 400
            // wide, Left becomes 100 + 400 - 200 = 300.
            this.Left = owner.Left + owner.Width / 2 - this.Width / 2;
            this.Top = owner.Top + owner.Height / 2 - this.Height / 2;
        }

        /// <summary>ボタンをおく場所を設定する
        /// 
        /// </summary>
        private void InitButton()
        {
            // Both slots sit 76 pixels above the bottom edge. With Width 400 the left slot is at x
            // 108 and the right slot at x 244, which leaves room for the 117-wide buttons.
            Point btnLeft =
                    new Point(this.Width - 216 - 76, this.Height - 76);
            Point btnRight =
                    new Point(this.Width - 156, this.Height - 76);

            // A value not handled here leaves the buttons exactly as the previous call set them.
            switch (MsgButtons) {
                case MessageBoxButtons.OK:
                    AdjustOKBtn(btnRight);
                    break;
                case MessageBoxButtons.OKCancel:
                    AdjustOKCancelBtn(btnLeft, btnRight);
                    break;
                case MessageBoxButtons.YesNo:
                    AdjustYesNoBtn(btnLeft, btnRight);
                    break;
                // RetryCancel reuses the OK/Cancel layout and then relabels only the first button.
                case MessageBoxButtons.RetryCancel:
                    AdjustOKCancelBtn(btnLeft, btnRight);
                    cBtn1.Text = "再試行(&R)";
                    cBtn1.DialogResult = DialogResult.Retry;
                    break;
            }
        }

        /// <summary>Yes/Noボタンのみの状態にする
        /// 
        /// </summary>
        private void AdjustYesNoBtn(Point btnLeft, Point btnRight)
        {
            // Yesボタンの設定
            cBtn1.Location = btnLeft;
            // The "&" marks the next letter as the Alt-key mnemonic.
            cBtn1.Text = "はい(&Y)";
            // A button's DialogResult closes the modal form when clicked and becomes the return
            // value of ShowDialog.
            cBtn1.DialogResult = DialogResult.Yes;

            // Noボタンの設定
            cBtn2.Visible = true;
            cBtn2.Location = btnRight;
            cBtn2.Text = "いいえ(&N)";
            cBtn2.DialogResult = DialogResult.No;
        }

        /// <summary>OKボタンのみの状態にする
        /// 
        /// </summary>
        private void AdjustOKBtn(Point btnRight)
        {
            // The lone OK button takes the right-hand slot.
            cBtn1.Location = btnRight;
            cBtn1.Text = "OK(&O)";
            cBtn1.DialogResult = DialogResult.OK;
            // The other layouts set Visible back to true, because the form is reused.
            cBtn2.Visible = false;
        }

        /// <summary>OKキャンセルボタンのみの状態にする
        ///
        /// </summary>
        private void AdjustOKCancelBtn(Point btnLeft, Point btnRight)
        {
            // OKボタンの設定
            cBtn1.Location = btnLeft;
            cBtn1.Text = "OK(&O)";
            cBtn1.DialogResult = DialogResult.OK;

            // Cancelボタンの設定
            cBtn2.Visible = true;
            cBtn2.Location = btnRight;
            cBtn2.Text = "キャンセル(&C)";
            // This must be reset explicitly, because an earlier YesNo call leaves the value No on
            // this button.
            cBtn2.DialogResult = DialogResult.Cancel;
        }

        /// <summary>Iconを初期化する
        /// 
        /// </summary>
        private void InitIcon()
        {
            // The enum aliases Information, Warning and Stop share values with Asterisk,
            // Exclamation and Error, so they map the same way. None and any other value show the
            // Information icon.
            Icon sIcon;
            switch (MsgIcon)
            {
                case MessageBoxIcon.Asterisk:
                    sIcon = System.Drawing.SystemIcons.Information;
                    break;
                case MessageBoxIcon.Exclamation:
                    sIcon = System.Drawing.SystemIcons.Exclamation;
                    break;
                case MessageBoxIcon.Question:
                    sIcon = System.Drawing.SystemIcons.Question;
                    break;
                case MessageBoxIcon.Error:
                    sIcon = SystemIcons.Error;
                    break;
                default:
                    sIcon = System.Drawing.SystemIcons.Information;
                    break;
            }
            // Graphicで表示する
            Bitmap gIcon = new Bitmap(sIcon.Width, sIcon.Height);
            // The picture box auto-sizes to this bitmap, and InitLabel later centres the label on
            // the new height.
            Graphics g = Graphics.FromImage(gIcon);
            g.DrawIcon(sIcon, 0, 0);
            g.Dispose();
            // The form is reused, so the previous call's bitmap is released here.
            this.picIcon.Image?.Dispose();
            this.picIcon.Image = gIcon;

            // サウンドもならしておく
            switch (MsgIcon)
            {
                case MessageBoxIcon.Asterisk:
                    System.Media.SystemSounds.Asterisk.Play();
                    break;
                case MessageBoxIcon.Exclamation:
                    System.Media.SystemSounds.Exclamation.Play();
                    break;
                case MessageBoxIcon.Question:
                    System.Media.SystemSounds.Question.Play();
                    break;
                case MessageBoxIcon.Error:
                    // The Error icon is paired with the Hand sound.
                    System.Media.SystemSounds.Hand.Play();
                    break;
                default:
                    // A sound plays even when the icon is None.
                    System.Media.SystemSounds.Asterisk.Play();
                    break;
            }
        }

        /// <summary>デフォルトボタンを初期化する
        /// 
        /// </summary>
        private void InitDefaultButton()
        {
            // Focus is set here because only a visible control can take it. Any other value leaves
            // the focus where it is.
            switch (MsgDefaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    cBtn1.Focus();
                    break;
                case MessageBoxDefaultButton.Button2:
                    cBtn2.Focus();
                    break;
            }
        }
        private void cBtn1_Click(object sender, EventArgs e)
        {
        }
        private void cBtn2_Click(object sender, EventArgs e)
        {
        }
		#endregion

		#region クラスメンバ

        /// <summary>
        /// 指定したテキストを持つメッセージ ボックスを表示します。
        /// </summary>
        public static DialogResult Show(Form owner, string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // This overload always makes the first button the default.
            return msgBox.ShowEx(owner,
                msg, title,
                buttons, icon,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 指定したテキストとデフォルトボタンを持つメッセージ ボックスを表示します。
        /// </summary>
        public static DialogResult Show(Form owner,
                                        string msg,
                                        string title,
                                        MessageBoxButtons buttons,
                                        MessageBoxIcon icon,
                                        MessageBoxDefaultButton defbtn)
        {
            return msgBox.ShowEx(owner, msg, title, buttons, icon, defbtn);
        }
        /// <summary>
        /// エラーを表示するダイアログです。キャンセルがある場合はこれを使わない
        /// </summary>
        public static void ShowErrorDlg(Form owner, string msg, string title)
        {
            // The result is discarded, since OK is the only choice.
            msgBox.ShowEx(owner, msg, title,
                MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// 確認を求める時に「Yes」がデフォルトの確認を求める
        /// </summary>
        public static DialogResult ShowConfirmYesDlg(Form owner,
                                           string msg, string title)
        {
            // Button1 is the Yes button in the YesNo layout.
            return msgBox.ShowEx(owner, msg, title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 確認を求める時に「No」がデフォルトの確認を求める
        /// </summary>
        public static DialogResult ShowConfirmNoDlg(Form owner,
                                           string msg, string title)
        {
            // Button2 is the No button, so pressing Enter answers No.
            return msgBox.ShowEx(owner, msg, title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);
        }

		#endregion

    }
}

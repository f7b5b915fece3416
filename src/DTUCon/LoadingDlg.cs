/*
 * Modeless busy dialog owned by the main form. Show sets the message, centers on the owner and
 * shows only if not already visible. EnableCancel reveals the cancel button, and a click raises
 * CancelClicked once. Hide closes the dialog, hides cancel again and reactivates the owner.
 * OnStatusInfo updates the text from any thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.IO.Util;

namespace DTUCon
{
	/// <summary>
	/// 通信中ダイアログ
	/// Showは待たずに戻るので、呼び出し側はその後Task.Runの完了を待つ
	/// </summary>
	public class LoadingDlg : Form
	{
		/// <summary>
		/// キャンセルボタン押下
		/// </summary>
		public event EventHandler CancelClicked;

		private readonly Form owner;

		public LoadingDlg(Form owner)
		{
			this.owner = owner;
			InitializeComponent();
		}

		/// <summary>
		/// メインフォームの中央に表示する（ブロックしない）
		/// </summary>
		public void Show(string msg)
		{
			// An empty message falls back to the default waiting text.
			lblMsg.Text = msg == "" ? "通信中です。しばらくお待ちください。" : msg;
			this.Location = new Point(
				owner.Left + (owner.Width - this.Width) / 2,
				owner.Top + (owner.Height - this.Height) / 2);
			// A second Show while visible only updates the text and position.
			if ( !this.Visible ) {
				this.Show(owner);
			}
		}

		/// <summary>
		/// 閉じる。キャンセルボタンは次のEnableCancelまで隠す
		/// </summary>
		public new void Hide()
		{
			base.Hide();
			btnCancel.Visible = false;
			owner.Activate();
		}

		/// <summary>
		/// キャンセルボタンを使えるようにする
		/// </summary>
		public void EnableCancel()
		{
			btnCancel.Visible = true;
			btnCancel.Enabled = true;
		}

		/// <summary>
		/// 進捗報告（ワーカースレッドから呼ばれることがある）
		/// </summary>
		public void OnStatusInfo(object sender, StatusEventArgs e)
		{
			if ( InvokeRequired ) {
				// Posts to the UI thread without waiting, so the worker continues immediately.
				BeginInvoke(new MethodInvoker(() => OnStatusInfo(sender, e)));
				return;
			}
			lblMsg.Text = e.Text;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Disabling the button keeps further clicks from raising CancelClicked again until
			// EnableCancel.
			btnCancel.Enabled = false;
			CancelClicked?.Invoke(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.lblMsg = new Label();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// lblMsg
			this.lblMsg.Location = new Point(16, 16);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new Size(328, 56);
			// btnCancel
			this.btnCancel.Location = new Point(244, 76);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(100, 32);
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// LoadingDlg
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(360, 120);
			this.ControlBox = false;
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.btnCancel);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "LoadingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "通信中";
			this.ResumeLayout(false);
		}

		private Label lblMsg;
		private Button btnCancel;
	}
}

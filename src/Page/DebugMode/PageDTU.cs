/*
 * Debug page that reads the DTU status and writes a serial number or the PC clock to the unit. The
 * Next button and both write buttons all go through Execute. Execute runs an optional write and
 * then a status read on a worker thread while the loading dialog is shown. It stops at the first
 * non-empty error string. When it succeeds, it stores the serial number that was read in
 * Program.DtuSerialNum and fills the status labels. The serial box accepts only hex digits, and
 * the range is checked before anything is written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.DebugIO;
using DTUCon.Src.IO.DtuStatusIO;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.DebugMode
{
	/// <summary>
	/// SW101-DTUの初期設定（社内用）
	/// メイン画面で選んだDTUのポートで、ステータスを表示し、製造番号の書き込みと時計合わせを行う。
	/// 書き込んだ後はステータスを読み直して表示する。次へボタンはステータスの読込。
	/// </summary>
	public class PageDTU : PageItem
	{
		public PageDTU()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "SW101-DTUの初期設定";
			this.NextButtonText = "読込";
			this.IsUseNextButton = true;
		}

		/// <summary>
		/// Next passes no write, so it only reads and shows the status.
		/// </summary>
		public override async void OnNextClicked()
		{
			await Execute(null);
		}

		/// <summary>
		/// The whole page is disabled while busy, so no second operation can start during one.
		/// </summary>
		public override void OnBusyChanged(bool busy)
		{
			this.Enabled = !busy;
		}

		private async void btnWriteSerial_Click(object sender, EventArgs e)
		{
			if ( !ValidateSerialNum() ) {
				return;
			}
			// Validation has already passed at this point, so the parse cannot fail: "00AF"
			// becomes 175.
			int serialNum = int.Parse(txtSerialNum.Text, NumberStyles.HexNumber);
			await Execute(writer => writer.WriteSerialNum(serialNum));
		}

		private async void btnSetClock_Click(object sender, EventArgs e)
		{
			// The PC's time is taken on the worker, just before it is sent.
			await Execute(writer => writer.WriteClock(DateTime.Now));
		}

		/// <summary>
		/// 書き込み（nullなら省く）のあとステータスを読み直して表示する
		/// </summary>
		private async Task Execute(Func<DtuSetupWriter, string> write)
		{
			var writer = new DtuSetupWriter();
			var reader = new DtuStatusReader();
			// Progress messages from both objects go to the one loading dialog.
			writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// An empty string means success. A failed write skips the read, and its message is
			// returned instead.
			string ret = await Task.Run(() => {
				string r = write == null ? "" : write(writer);
				if ( r != "" ) {
					return r;
				}
				return reader.Read();
			});
			Owner.LoadingDlg.Hide();
			// On error the labels keep whatever they showed before.
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, this.TopTitle);
				return;
			}
			Program.DtuSerialNum = reader.SerialNum;
			var info = reader.DtuStatusInfo;
			// X4 pads the number to four hex digits, so 175 shows as "00AF".
			lblSerialNum.Text = info.SerialNum.ToString("X4");
			lblVersion.Text = info.Version;
			lblCalendar.Text = info.Calendar.ToString("yyyy/MM/dd HH:mm:ss");
			lblBattValue.Text = info.BattValue.ToString("0.0") + " V";
			lblActive.Text = info.IsActive ? "稼働中" : "停止中";
		}

		private bool ValidateSerialNum()
		{
			string msg = Validater.CheckEmpty(txtSerialNum);
			if ( msg == "" ) {
				if ( Validater.CheckHex(txtSerialNum, 0x0001, 0xFFEF) == "" ) {
					return true;
				}
				// A non-empty value out of range gets this fixed message instead of the one
				// CheckHex returns.
				msg = "製造番号は「0001」～「FFEF」の範囲で入力してください。";
			}
			Validater.ShowMsgBox(Owner, msg);
			txtSerialNum.Focus();
			return false;
		}

		private void txtSerialNum_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Upper-cases input so lowercase hex digits are accepted; backspace passes, other keys
			// are dropped.
			e.KeyChar = char.ToUpper(e.KeyChar);
			if ( e.KeyChar == 0x08 || ('0' <= e.KeyChar && e.KeyChar <= '9') || ('A' <= e.KeyChar && e.KeyChar <= 'F') ) {
				return;
			}
			e.Handled = true;
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.lblTitle = new Label();
			this.cStatus = new Panel();
			this.lblSerialNumName = new Label();
			this.lblSerialNum = new Label();
			this.lblVersionName = new Label();
			this.lblVersion = new Label();
			this.lblCalendarName = new Label();
			this.lblCalendar = new Label();
			this.lblBattValueName = new Label();
			this.lblBattValue = new Label();
			this.lblActiveName = new Label();
			this.lblActive = new Label();
			this.lblSetup = new Label();
			this.cSetup = new Panel();
			this.lblNewSerial = new Label();
			this.txtSerialNum = new TextBox();
			this.btnWriteSerial = new Button();
			this.lblClock = new Label();
			this.btnSetClock = new Button();
			this.cContent.SuspendLayout();
			this.cStatus.SuspendLayout();
			this.cSetup.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Controls.Add(this.cStatus);
			this.cContent.Controls.Add(this.lblSetup);
			this.cContent.Controls.Add(this.cSetup);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// lblTitle
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTitle.Location = new Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Text = "DTUのステータス（「読込」で読み込みます）";
			// cStatus
			this.cStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cStatus.BackColor = Color.Beige;
			this.cStatus.BorderStyle = BorderStyle.FixedSingle;
			this.cStatus.Controls.AddRange(new Control[] {
				this.lblSerialNumName, this.lblSerialNum, this.lblVersionName, this.lblVersion,
				this.lblCalendarName, this.lblCalendar, this.lblBattValueName, this.lblBattValue,
				this.lblActiveName, this.lblActive });
			this.cStatus.Location = new Point(8, 36);
			this.cStatus.Name = "cStatus";
			this.cStatus.Size = new Size(752, 188);
			SetupRow(this.lblSerialNumName, this.lblSerialNum, "SerialNum", 12, "製造番号");
			SetupRow(this.lblVersionName, this.lblVersion, "Version", 46, "ファームウェアバージョン");
			SetupRow(this.lblCalendarName, this.lblCalendar, "Calendar", 80, "時計");
			SetupRow(this.lblBattValueName, this.lblBattValue, "BattValue", 114, "電源電圧");
			SetupRow(this.lblActiveName, this.lblActive, "Active", 148, "稼働状態");
			// lblSetup
			this.lblSetup.AutoSize = true;
			this.lblSetup.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblSetup.Location = new Point(8, 236);
			this.lblSetup.Name = "lblSetup";
			this.lblSetup.Text = "初期設定";
			// cSetup
			this.cSetup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cSetup.BackColor = Color.Beige;
			this.cSetup.BorderStyle = BorderStyle.FixedSingle;
			this.cSetup.Controls.AddRange(new Control[] {
				this.lblNewSerial, this.txtSerialNum, this.btnWriteSerial, this.lblClock, this.btnSetClock });
			this.cSetup.Location = new Point(8, 264);
			this.cSetup.Name = "cSetup";
			this.cSetup.Size = new Size(752, 100);
			// lblNewSerial
			this.lblNewSerial.AutoSize = true;
			this.lblNewSerial.Location = new Point(16, 15);
			this.lblNewSerial.Name = "lblNewSerial";
			this.lblNewSerial.Text = "書き込む製造番号（16進4桁）";
			// txtSerialNum
			this.txtSerialNum.ImeMode = ImeMode.Disable;
			this.txtSerialNum.Location = new Point(260, 12);
			this.txtSerialNum.MaxLength = 4;
			this.txtSerialNum.Name = "txtSerialNum";
			this.txtSerialNum.Size = new Size(80, 29);
			this.txtSerialNum.TabIndex = 0;
			this.txtSerialNum.KeyPress += new KeyPressEventHandler(this.txtSerialNum_KeyPress);
			// btnWriteSerial
			this.btnWriteSerial.Location = new Point(360, 10);
			this.btnWriteSerial.Name = "btnWriteSerial";
			this.btnWriteSerial.Size = new Size(160, 32);
			this.btnWriteSerial.TabIndex = 1;
			this.btnWriteSerial.Text = "書き込む(&W)";
			this.btnWriteSerial.UseVisualStyleBackColor = true;
			this.btnWriteSerial.Click += new EventHandler(this.btnWriteSerial_Click);
			// lblClock
			this.lblClock.AutoSize = true;
			this.lblClock.Location = new Point(16, 59);
			this.lblClock.Name = "lblClock";
			this.lblClock.Text = "時計をPCの時刻に合わせる";
			// btnSetClock
			this.btnSetClock.Location = new Point(360, 54);
			this.btnSetClock.Name = "btnSetClock";
			this.btnSetClock.Size = new Size(160, 32);
			this.btnSetClock.TabIndex = 2;
			this.btnSetClock.Text = "時刻合わせ(&T)";
			this.btnSetClock.UseVisualStyleBackColor = true;
			this.btnSetClock.Click += new EventHandler(this.btnSetClock_Click);
			// PageDTU
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageDTU";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cStatus.ResumeLayout(false);
			this.cStatus.PerformLayout();
			this.cSetup.ResumeLayout(false);
			this.cSetup.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private Panel cStatus;
		private Label lblSerialNumName;
		private Label lblSerialNum;
		private Label lblVersionName;
		private Label lblVersion;
		private Label lblCalendarName;
		private Label lblCalendar;
		private Label lblBattValueName;
		private Label lblBattValue;
		private Label lblActiveName;
		private Label lblActive;
		private Label lblSetup;
		private Panel cSetup;
		private Label lblNewSerial;
		private TextBox txtSerialNum;
		private Button btnWriteSerial;
		private Label lblClock;
		private Button btnSetClock;
	}

}

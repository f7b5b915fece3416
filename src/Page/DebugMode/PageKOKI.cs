/*
 * Debug page that reads the child unit on a chosen serial port and writes a serial number to it.
 * Init turns the type name into a ProductID and resets the labels. Until Init runs, the type is
 * NONE, and a unit reporting any other type is refused. Both the Read button and Next go through
 * Execute. Execute reads the unit on a worker thread and refuses a unit of another type. It then
 * optionally writes and reads the unit again. The chosen port is stored in
 * Program.AppConfig.LastKokiPort, and Init restores it from there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DebugIO;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.DebugMode
{
	/// <summary>
	/// 子機（DTK・HUB・ALU・ALK・RPT）の初期設定（社内用）
	/// 子機用ポートにつないだ子機を読み、選んだ種類と違う子機は拒む。次へボタンで製造番号を書き込む。
	/// </summary>
	public class PageKOKI : PageItem
	{
		// 設定する子機の種類（Initで決まる）
		private ProductID type = ProductID.NONE;

		public PageKOKI()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NextButtonText = "書込";
			this.IsUseNextButton = true;
		}

		/// <summary>
		/// 設定する子機の種類を決める
		/// </summary>
		/// <param name="type">"DTK"、"HUB"、"ALU"、"ALK"、"RPT"</param>
		public void Init(string type)
		{
			// Enum.Parse is case-sensitive and throws ArgumentException for a name that is not in
			// ProductID.
			this.type = (ProductID)System.Enum.Parse(typeof(ProductID), type);
			this.TopTitle = "SW101-" + type + "の初期設定";
			lblTitle.Text = "接続されているSW101-" + type;
			lblType.Text = "－";
			lblSerialNum.Text = "－";
			txtSerialNum.Text = "";
			cmbPortNum.Text = Program.AppConfig.LastKokiPort;
			// Called after TopTitle has changed so that the owner's toolbar reflects this page.
			PageManager.RefreshOwnerToolBar(this);
		}

		public override async void OnNextClicked()
		{
			// Validation runs before any port is opened. On a bad value, only a message box is
			// shown.
			if ( !ValidateSerialNum() ) {
				return;
			}
			string ret = await WriteSerialNum();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, this.TopTitle);
			}
		}

		public override void OnBusyChanged(bool busy)
		{
			this.Enabled = !busy;
		}

		private async void btnRead_Click(object sender, EventArgs e)
		{
			string ret = await Execute(null);
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, this.TopTitle);
			}
		}

		/// <summary>
		/// 入力された製造番号を書き込む（子機の種類が違えば書かない）。成功は ""、失敗はエラー文字列
		/// </summary>
		internal Task<string> WriteSerialNum()
		{
			int serialNum = int.Parse(txtSerialNum.Text, NumberStyles.HexNumber);
			// The hex text becomes the number sent to the unit: "1A2B" becomes 6699.
			return Execute(writer => writer.WriteSerialNum(serialNum));
		}

		/// <summary>
		/// 子機を読み、種類を確かめてから書き込み（nullなら省く）、読み直して表示する
		/// </summary>
		private async Task<string> Execute(Func<KokiWriter, string> write)
		{
			string port = cmbPortNum.Text;
			// The port is remembered before the read, so it is kept even if the read fails.
			Program.AppConfig.LastKokiPort = port;
			var reader = new KokiReader(port);
			var writer = new KokiWriter(port);
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			string ret = await Task.Run(() => {
				string r = reader.Read();
				if ( r != "" ) {
					return r;
				}
				// The type is checked before the write delegate runs, so a unit of another type is
				// never written to.
				if ( reader.Type != this.type ) {
					return string.Format("接続されている子機はSW101-{0}です。\r\nSW101-{1}の初期設定は行えません。",
						reader.Type.GetText(), this.type.GetText());
				}
				if ( write == null ) {
					return "";
				}
				r = write(writer);
				if ( r != "" ) {
					return r;
				}
				// The unit is read again after the write so that the labels show the serial number
				// the unit now reports.
				return reader.Read();
			});
			Owner.LoadingDlg.Hide();
			// Whatever unit was read is shown, also the one of another type that was refused.
			if ( reader.Type != ProductID.NONE ) {
				lblType.Text = "SW101-" + reader.Type.GetText();
				lblSerialNum.Text = reader.SerialNum.ToString("X4");
			}
			// An empty string is success. Anything else is an error text for the caller to show.
			return ret;
		}

		private bool ValidateSerialNum()
		{
			string msg = Validater.CheckEmpty(txtSerialNum);
			if ( msg == "" ) {
				if ( Validater.CheckHex(txtSerialNum, 0x0001, 0xFFEF) == "" ) {
					return true;
				}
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

		private void cmbPortNum_DropDown(object sender, EventArgs e)
		{
			// The list is rebuilt every time it opens, so ports added or removed since the last
			// time are shown.
			cmbPortNum.Items.Clear();
			foreach ( string p in SerialPort.GetPortNames() ) {
				cmbPortNum.Items.Add(p);
			}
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
			this.lblPort = new Label();
			this.cmbPortNum = new ComboBox();
			this.cUnit = new Panel();
			this.lblTypeName = new Label();
			this.lblType = new Label();
			this.lblSerialNumName = new Label();
			this.lblSerialNum = new Label();
			this.btnRead = new Button();
			this.lblSetup = new Label();
			this.cSetup = new Panel();
			this.lblNewSerial = new Label();
			this.txtSerialNum = new TextBox();
			this.cContent.SuspendLayout();
			this.cUnit.SuspendLayout();
			this.cSetup.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Controls.Add(this.lblPort);
			this.cContent.Controls.Add(this.cmbPortNum);
			this.cContent.Controls.Add(this.cUnit);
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
			// lblPort
			this.lblPort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new Point(560, 8);
			this.lblPort.Name = "lblPort";
			this.lblPort.Text = "子機用ポート";
			// cmbPortNum
			this.cmbPortNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmbPortNum.FormattingEnabled = true;
			this.cmbPortNum.Location = new Point(664, 4);
			this.cmbPortNum.Name = "cmbPortNum";
			this.cmbPortNum.Size = new Size(108, 29);
			this.cmbPortNum.TabIndex = 0;
			this.cmbPortNum.DropDown += new EventHandler(this.cmbPortNum_DropDown);
			// cUnit
			this.cUnit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cUnit.BackColor = Color.Beige;
			this.cUnit.BorderStyle = BorderStyle.FixedSingle;
			this.cUnit.Controls.AddRange(new Control[] {
				this.lblTypeName, this.lblType, this.lblSerialNumName, this.lblSerialNum, this.btnRead });
			this.cUnit.Location = new Point(8, 40);
			this.cUnit.Name = "cUnit";
			this.cUnit.Size = new Size(752, 84);
			SetupRow(this.lblTypeName, this.lblType, "Type", 12, "機種");
			SetupRow(this.lblSerialNumName, this.lblSerialNum, "SerialNum", 46, "製造番号");
			// btnRead
			this.btnRead.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnRead.Location = new Point(580, 24);
			this.btnRead.Name = "btnRead";
			this.btnRead.Size = new Size(160, 32);
			this.btnRead.TabIndex = 1;
			this.btnRead.Text = "読み込む(&R)";
			this.btnRead.UseVisualStyleBackColor = true;
			this.btnRead.Click += new EventHandler(this.btnRead_Click);
			// lblSetup
			this.lblSetup.AutoSize = true;
			this.lblSetup.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblSetup.Location = new Point(8, 136);
			this.lblSetup.Name = "lblSetup";
			this.lblSetup.Text = "初期設定（「書込」で書き込みます）";
			// cSetup
			this.cSetup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cSetup.BackColor = Color.Beige;
			this.cSetup.BorderStyle = BorderStyle.FixedSingle;
			this.cSetup.Controls.AddRange(new Control[] { this.lblNewSerial, this.txtSerialNum });
			this.cSetup.Location = new Point(8, 164);
			this.cSetup.Name = "cSetup";
			this.cSetup.Size = new Size(752, 56);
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
			this.txtSerialNum.TabIndex = 2;
			this.txtSerialNum.KeyPress += new KeyPressEventHandler(this.txtSerialNum_KeyPress);
			// PageKOKI
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageKOKI";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cUnit.ResumeLayout(false);
			this.cUnit.PerformLayout();
			this.cSetup.ResumeLayout(false);
			this.cSetup.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private Label lblPort;
		private ComboBox cmbPortNum;
		private Panel cUnit;
		private Label lblTypeName;
		private Label lblType;
		private Label lblSerialNumName;
		private Label lblSerialNum;
		private Button btnRead;
		private Label lblSetup;
		private Panel cSetup;
		private Label lblNewSerial;
		private TextBox txtSerialNum;
	}

}

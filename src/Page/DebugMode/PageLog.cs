/*
 * Debug page that reads or clears a device log through KokiLogReader on the serial port chosen in
 * the combo box. Each operation runs on a worker task while the owner's loading dialog shows
 * status. Log batches arrive by event and are appended on the UI thread. The port is saved to
 * AppConfig.LastKokiPort, which Init restores.
 */
using DTUCon.Src.Model;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DTUCon.Src.Page.DebugMode
{
	public class PageLog : PageItem
	{
		public PageLog()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "子機ログの表示";
			this.NextButtonText = "読込";
			this.IsUseNextButton = true;
			this.IsUseMenuButton = true;
			txtLog.Text = "";
			// A blank 16x48 bitmap shown unscaled enlarges the first menu item's image area.
			cMenu.Items[0].ImageScaling = ToolStripItemImageScaling.None;
			cMenu.Items[0].Image = new Bitmap(16, 48);
		}

		public void Init()
		{
			cmbPortNum.Text = Program.AppConfig.LastKokiPort;
			txtLog.SelectionStart = 0;
		}

		public override void OnMenuClicked(Control c)
		{
			// Opens the menu just below the clicked control, with the two right edges aligned.
			cMenu.Show(c, c.Width - cMenu.Width, c.Height);
		}

		public override void OnBusyChanged(bool busy)
		{
			this.Enabled = !busy;
		}

		private void cmbPortNum_DropDown(object sender, EventArgs e)
		{
			cmbPortNum.Items.Clear();
			// The list is rebuilt each time the drop-down opens, so ports attached later appear.
			foreach ( string p in SerialPort.GetPortNames()) {
				cmbPortNum.Items.Add(p);
			}
		}

		public override async void OnNextClicked()
		{
			await ReadLog();
			txtLog.Focus();
		}

		private async Task ReadLog()
		{
			txtLog.Text = "";
			Program.AppConfig.LastKokiPort = cmbPortNum.Text;
			var reader = new IO.DebugIO.KokiLogReader(cmbPortNum.Text);
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			reader.LogReaded += KokiLogReader_LogReaded;
			Owner.LoadingDlg.Show("");
			// Read runs off the UI thread; a non-empty result is an error message shown to the
			// user.
			string ret = await Task.Run(() => reader.Read());
			Owner.LoadingDlg.Hide();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, "エラー");
			}
		}

		private void KokiLogReader_LogReaded(object sender, IO.DebugIO.KokiLogReader.LogReadedEventArgs e)
		{
			Action act = () => {
				// Joins one batch with CRLF and adds a trailing CRLF so the next batch starts on a
				// new line.
				txtLog.AppendText(string.Join("\r\n", e.Logs) + "\r\n");
			};
			// The event can fire on the worker task, so the append is marshaled to the UI thread
			// with BeginInvoke.
			if(InvokeRequired) {
				this.BeginInvoke(new MethodInvoker(() => act()));
			}else {
				act();
			}
		}

		private async void cMenuClearLog_Click(object sender, EventArgs e)
		{
			Program.AppConfig.LastKokiPort = cmbPortNum.Text;
			var reader = new IO.DebugIO.KokiLogReader(cmbPortNum.Text);
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			string ret = await Task.Run(() => reader.Clear());
			Owner.LoadingDlg.Hide();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, "エラー");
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
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLog));
			this.cContent = new Panel();
			this.cmbPortNum = new ComboBox();
			this.txtLog = new TextBox();
			this.lblTitle = new Label();
			this.cMenu = new ContextMenuStrip(this.components);
			this.cMenuClearLog = new ToolStripMenuItem();
			this.cContent.SuspendLayout();
			this.cMenu.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.BackColor = Color.Beige;
			this.cContent.Controls.Add(this.cmbPortNum);
			this.cContent.Controls.Add(this.txtLog);
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 2;
			// cmbPortNum
			this.cmbPortNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmbPortNum.FormattingEnabled = true;
			this.cmbPortNum.Location = new Point(664, 4);
			this.cmbPortNum.Name = "cmbPortNum";
			this.cmbPortNum.Size = new Size(108, 29);
			this.cmbPortNum.TabIndex = 2;
			this.cmbPortNum.Text = "COM1";
			this.cmbPortNum.DropDown += new EventHandler(this.cmbPortNum_DropDown);
			// txtLog
			this.txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtLog.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.txtLog.Location = new Point(8, 36);
			this.txtLog.Margin = new Padding(3, 4, 3, 4);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ScrollBars = ScrollBars.Vertical;
			this.txtLog.Size = new Size(764, 432);
			this.txtLog.TabIndex = 1;
			this.txtLog.Text = resources.GetString("txtLog.Text");
			// lblTitle
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTitle.Location = new Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(67, 21);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "ログ情報";
			// cMenu
			this.cMenu.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.cMenu.Items.AddRange(new ToolStripItem[] { this.cMenuClearLog });
			this.cMenu.Name = "cMenu";
			this.cMenu.Size = new Size(243, 30);
			// cMenuClearLog
			this.cMenuClearLog.ImageScaling = ToolStripItemImageScaling.None;
			this.cMenuClearLog.Name = "cMenuClearLog";
			this.cMenuClearLog.Size = new Size(242, 26);
			this.cMenuClearLog.Text = "子機のログをクリアする(&C)";
			this.cMenuClearLog.Click += new EventHandler(this.cMenuClearLog_Click);
			// PageLog
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageLog";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private TextBox txtLog;
		private Label lblTitle;
		private ComboBox cmbPortNum;
		private ContextMenuStrip cMenu;
		private ToolStripMenuItem cMenuClearLog;
	}

}

/*
 * Debug menu page whose buttons navigate through PageManager to page instances held in PageBuf.
 * The DTK, HUB, ALU, ALK and RPT buttons all open PageDebugKOKI and then call Init with their
 * device code. The log button opens PageDebugLog, and the DTU button opens PageDebugDTU without
 * Init.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.DebugMode
{
	public class PageSelect : PageItem
	{
		public PageSelect()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "社内用メニュー";
		}

		private void btnDTU_Click(object sender, EventArgs e)
		{
			PageManager.Navigate(PageBuf.PageDebugDTU);
		}

		private void btnDTK_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugKOKI;
			PageManager.Navigate(p);
			// The same page object serves five device codes; only the string passed to Init
			// differs.
			p.Init("DTK");
		}

		private void btnHUB_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugKOKI;
			PageManager.Navigate(p);
			p.Init("HUB");
		}

		private void btnALU_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugKOKI;
			PageManager.Navigate(p);
			p.Init("ALU");
		}

		private void btnALK_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugKOKI;
			PageManager.Navigate(p);
			p.Init("ALK");
		}

		private void btnRPT_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugKOKI;
			PageManager.Navigate(p);
			p.Init("RPT");
		}

		private void btnLog_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageDebugLog;
			PageManager.Navigate(p);
			// Init puts the saved port back into the combo box and resets the log caret each time
			// the log page is opened.
			p.Init();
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
			this.label1 = new Label();
			this.cGroup = new Panel();
			this.btnLog = new Button();
			this.btnRPT = new Button();
			this.btnALK = new Button();
			this.btnALU = new Button();
			this.btnDTU = new Button();
			this.btnHUB = new Button();
			this.btnDTK = new Button();
			this.cContent.SuspendLayout();
			this.cGroup.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.label1);
			this.cContent.Controls.Add(this.cGroup);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// label1
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(156, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "操作を選択してください";
			// cGroup
			this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cGroup.BackColor = Color.Beige;
			this.cGroup.BorderStyle = BorderStyle.FixedSingle;
			this.cGroup.Controls.Add(this.btnLog);
			this.cGroup.Controls.Add(this.btnRPT);
			this.cGroup.Controls.Add(this.btnALK);
			this.cGroup.Controls.Add(this.btnALU);
			this.cGroup.Controls.Add(this.btnDTU);
			this.cGroup.Controls.Add(this.btnHUB);
			this.cGroup.Controls.Add(this.btnDTK);
			this.cGroup.Location = new Point(8, 36);
			this.cGroup.Name = "cGroup";
			this.cGroup.Size = new Size(752, 292);
			this.cGroup.TabIndex = 1;
			// buttons
			SetupMenuButton(this.btnLog, "btnLog", new Point(16, 196), new Size(572, 32), 6, "ログの確認（DTK・ALU・ALK・RPT用）", new EventHandler(this.btnLog_Click));
			SetupMenuButton(this.btnRPT, "btnRPT", new Point(300, 136), new Size(280, 32), 5, "SW101-RPTの初期設定", new EventHandler(this.btnRPT_Click));
			SetupMenuButton(this.btnALK, "btnALK", new Point(300, 72), new Size(280, 32), 4, "SW101-ALKの初期設定", new EventHandler(this.btnALK_Click));
			SetupMenuButton(this.btnALU, "btnALU", new Point(300, 16), new Size(280, 32), 3, "SW101-ALUの初期設定", new EventHandler(this.btnALU_Click));
			SetupMenuButton(this.btnDTU, "btnDTU", new Point(12, 16), new Size(280, 32), 0, "SW101-DTUの初期設定", new EventHandler(this.btnDTU_Click));
			SetupMenuButton(this.btnHUB, "btnHUB", new Point(12, 136), new Size(280, 32), 2, "SW101-HUBの初期設定", new EventHandler(this.btnHUB_Click));
			SetupMenuButton(this.btnDTK, "btnDTK", new Point(12, 76), new Size(280, 32), 1, "SW101-DTKの初期設定", new EventHandler(this.btnDTK_Click));
			// PageSelect
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageSelect";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label label1;
		private Panel cGroup;
		private Button btnDTU;
		private Button btnHUB;
		private Button btnDTK;
		private Button btnRPT;
		private Button btnALK;
		private Button btnALU;
		private Button btnLog;
	}

}

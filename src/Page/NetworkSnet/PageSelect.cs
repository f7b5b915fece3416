/*
 * A menu page with three buttons. Each button takes a page from PageBuf, navigates to it with
 * PageManager and only then calls that page's Init, so the page is shown before it is filled. The
 * scan page's Init takes an item, and the history and test pages take no argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// SGnet通信の確認メニュー（ネットワークのスキャン、スキャンの実行履歴、通信テスト）
    /// </summary>
    public class PageSelect : PageItem
    {
        public PageSelect()
        {
            InitializeComponent();
            // Filling the page lets the scrollable content panel follow the page size instead of
            // the designer's fixed 780×476.
            cContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopTitle = "SGnet通信の確認";
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageNetScanReport;
            PageManager.Navigate(p);
            // A null item opens a fresh scan page with its run button.
            p.Init(null);
        }

        private void btnScanHistory_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageNetScanHistory;
            PageManager.Navigate(p);
            p.Init();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageNetTestHistory;
            PageManager.Navigate(p);
            p.Init();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cContent = new Panel();
            this.label1 = new Label();
            this.cGroup = new Panel();
            this.btnScan = new Button();
            this.lblScan = new Label();
            this.btnScanHistory = new Button();
            this.lblScanHistory = new Label();
            this.btnTest = new Button();
            this.lblTest = new Label();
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
            this.label1.Text = "確認する項目を選択してください";
            // cGroup
            this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cGroup.BackColor = Color.Beige;
            this.cGroup.BorderStyle = BorderStyle.FixedSingle;
            this.cGroup.Controls.Add(this.btnScan);
            this.cGroup.Controls.Add(this.lblScan);
            this.cGroup.Controls.Add(this.btnScanHistory);
            this.cGroup.Controls.Add(this.lblScanHistory);
            this.cGroup.Controls.Add(this.btnTest);
            this.cGroup.Controls.Add(this.lblTest);
            this.cGroup.Location = new Point(8, 36);
            this.cGroup.Name = "cGroup";
            this.cGroup.Size = new Size(752, 256);
            this.cGroup.TabIndex = 1;
            // buttons and their descriptions
            SetupMenuButton(this.btnScan, "btnScan", new Point(12, 16), 0, "ネットワークのスキャン", new EventHandler(this.btnScan_Click));
            SetupMenuLabel(this.lblScan, "lblScan", new Point(32, 48), 556, 1, "DTUに登録された全通信子機（DTK）と、その先のHUB・データロガーとの通信を確認します。");
            SetupMenuButton(this.btnScanHistory, "btnScanHistory", new Point(12, 92), 2, "スキャンの実行履歴", new EventHandler(this.btnScanHistory_Click));
            SetupMenuLabel(this.lblScanHistory, "lblScanHistory", new Point(32, 124), 556, 3, "このアプリの起動中に実行したスキャンの結果を表示します。");
            SetupMenuButton(this.btnTest, "btnTest", new Point(12, 168), 4, "通信テストの実行", new EventHandler(this.btnTest_Click));
            SetupMenuLabel(this.lblTest, "lblTest", new Point(32, 200), 556, 5, "指定したルートで無線通信を繰り返し、エラー率と受信レベルを確認します。");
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
        private Button btnScan;
        private Label lblScan;
        private Button btnScanHistory;
        private Label lblScanHistory;
        private Button btnTest;
        private Label lblTest;
    }
}

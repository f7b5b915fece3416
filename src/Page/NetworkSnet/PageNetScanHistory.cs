/*
 * A page that lists the scans held in Program.SnetScanHistory, one row each with the run time, the
 * serial number as four hex digits and whether errors occurred. Init is what fills the rows, and
 * it is called after the page has been navigated to, as PageSelect does. The Next button, a
 * double-click and Enter on a row all go through OpenReport, which opens PageNetScanReport for the
 * scan stored in the selected row's Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// ネットワークのスキャン 実行履歴（アプリ起動中に実行したスキャン）
    /// </summary>
    public class PageNetScanHistory : PageItem
    {
        #region デザイン関連
        private IContainer components;
        private Panel cContent;
        private Label lblTitle;
        private ListView cLView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.cLView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cContent
            // 
            this.cContent.BackColor = System.Drawing.Color.Beige;
            this.cContent.Controls.Add(this.cLView);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 0;
            // 
            // cLView
            // 
            this.cLView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.cLView.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cLView.FullRowSelect = true;
            this.cLView.GridLines = true;
            this.cLView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.cLView.HideSelection = false;
            this.cLView.Location = new System.Drawing.Point(8, 36);
            this.cLView.MultiSelect = false;
            this.cLView.Name = "cLView";
            this.cLView.Size = new System.Drawing.Size(764, 432);
            this.cLView.TabIndex = 1;
            this.cLView.UseCompatibleStateImageBehavior = false;
            this.cLView.View = System.Windows.Forms.View.Details;
            this.cLView.ItemActivate += new System.EventHandler(this.cLView_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "実行時刻";
            this.columnHeader1.Width = 260;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "DTU製造番号";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "結果";
            this.columnHeader3.Width = 180;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(142, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "スキャンの実行履歴";
            // 
            // PageNetScanHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageNetScanHistory";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        // コンストラクタ
        public PageNetScanHistory()
        {
            InitializeComponent();

            // Docking overrides the designer's fixed location and size, so the content follows the
            // page size.
            cContent.Dock = DockStyle.Fill;

            TopTitle = "ネットワークのスキャン実行履歴";
            NextButtonText = "レポート表示";
            IsUseNextButton = true;
        }

        // 初期化 ページ
        public void Init()
        {
            // The history only grows while the page is away, so the rows are rebuilt from it on
            // every visit and the newest scan is selected.
            cLView.BeginUpdate();
            cLView.Items.Clear();
            foreach (SnetScanItem item in Program.SnetScanHistory.GetEnum())
            {
                ListViewItem row = new ListViewItem(item.Timestamp.ToString("yyyy/MM/dd HH:mm:ss"));
                row.SubItems.Add(item.SerialNum.ToString("X4"));
                row.SubItems.Add(item.IsError ? "エラーあり" : "正常");
                row.Tag = item;
                cLView.Items.Add(row);
            }
            cLView.EndUpdate();

            // With an empty history nothing gets selected, and OpenReport then only refocuses the
            // list.
            if (cLView.Items.Count > 0)
            {
                ListViewItem last = cLView.Items[cLView.Items.Count - 1];
                last.Selected = true;
                last.Focused = true;
                last.EnsureVisible();
            }
            // Focus lets Enter activate the selected row right away.
            cLView.Focus();
        }

        // レポート表示ボタン 押下
        public override void OnNextClicked()
        {
            OpenReport();
        }

        // 行のダブルクリック・Enter
        private void cLView_ItemActivate(object sender, EventArgs e)
        {
            OpenReport();
        }

        // 選択中のスキャン結果を表示
        private void OpenReport()
        {
            // MultiSelect is off, so SelectedItems[0] below is the one chosen scan.
            if (cLView.SelectedItems.Count == 0)
            {
                cLView.Focus();
                return;
            }

            var p = PageBuf.PageNetScanReport;
            // Navigation comes before Init, the same order PageSelect uses for every page.
            PageManager.Navigate(p);
            p.Init((SnetScanItem)cLView.SelectedItems[0].Tag);
        }
    }
}

/*
 * Shows the radio test history from the shared Program.SnetTestHistory model and runs new tests. A
 * new test and a retest both open FormSnetTest; on OK, ExecTest runs NetTester on a background
 * task with loading-dialog progress and cancel, then adds a SnetTestItem to the model if the test
 * succeeded. Selecting a history row shows that entry's individual results in a second list, which
 * is visible only in debug mode.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

using DTUCon.Src.IO.SnetTestIO;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// ネットワーク無線通信テスト 実行・履歴
    /// </summary>
    public class PageNetTestHistory : PageItem
    {
        // 履歴リスト
        private SnetTestHistory model;

        // 実行キャンセル
        private CancellationTokenSource cancelSrc;

        #region デザイン関連
        private IContainer components;
        private Panel cContent;
        private Label lblTitle;
        private LViewNetTestHistory cLView;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.cLViewTestResults = new DTUCon.Src.Page.NetworkSnet.LViewTestResult();
            this.btnReTest = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.cLView = new DTUCon.Src.Page.NetworkSnet.LViewNetTestHistory();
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
            this.cContent.Controls.Add(this.cLViewTestResults);
            this.cContent.Controls.Add(this.btnReTest);
            this.cContent.Controls.Add(this.btnDel);
            this.cContent.Controls.Add(this.cLView);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 0;
            // 
            // cLViewTestResults
            // 
            this.cLViewTestResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLViewTestResults.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cLViewTestResults.GridLines = true;
            this.cLViewTestResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.cLViewTestResults.HideSelection = false;
            this.cLViewTestResults.Location = new System.Drawing.Point(8, 380);
            this.cLViewTestResults.MultiSelect = false;
            this.cLViewTestResults.Name = "cLViewTestResults";
            this.cLViewTestResults.Size = new System.Drawing.Size(764, 88);
            this.cLViewTestResults.TabIndex = 4;
            this.cLViewTestResults.TabStop = false;
            this.cLViewTestResults.UseCompatibleStateImageBehavior = false;
            this.cLViewTestResults.View = System.Windows.Forms.View.Details;
            // 
            // btnReTest
            // 
            this.btnReTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReTest.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReTest.Location = new System.Drawing.Point(540, 4);
            this.btnReTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReTest.Name = "btnReTest";
            this.btnReTest.Size = new System.Drawing.Size(124, 28);
            this.btnReTest.TabIndex = 2;
            this.btnReTest.Text = "再テスト(&R)";
            this.btnReTest.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDel.Location = new System.Drawing.Point(672, 4);
            this.btnDel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(92, 28);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "削除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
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
            this.cLView.Name = "cLView";
            this.cLView.Size = new System.Drawing.Size(764, 336);
            this.cLView.TabIndex = 1;
            this.cLView.UseCompatibleStateImageBehavior = false;
            this.cLView.View = System.Windows.Forms.View.Details;
            this.cLView.ReTestRequested += new System.EventHandler<LViewSnetTestHistoryEventArgs>(this.cLView_ReTestRequested);
            this.cLView.DelRequested += new System.EventHandler<LViewSnetTestHistoryEventArgs>(this.cLView_DelRequested);
            this.cLView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.cLView_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "実行時刻";
            this.columnHeader1.Width = 220;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "通信ルート";
            this.columnHeader2.Width = 350;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "エラー率";
            this.columnHeader3.Width = 180;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(109, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "通信テスト結果";
            // 
            // PageNetTestHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageNetTestHistory";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnReTest;
        private LViewTestResult cLViewTestResults;
        #endregion

        // コンストラクタ
        public PageNetTestHistory()
        {
            InitializeComponent();

            cContent.Dock = DockStyle.Fill;

            // In debug mode the history list is shortened to leave room for the results list below
            // it; otherwise the results list is hidden and the history list takes that space.
            if (Program.IsDebugMode)
            {
                cLView.Height = cContent.Height - 140;
                cLViewTestResults.Visible = true;
            }
            else
            {
                cLView.Height = cContent.Height - 44;
                cLViewTestResults.Visible = false;
            }

            TopTitle = "通信テストの実行";
            NextButtonText = "新規テスト実行";
            IsUseNextButton = true;

            // The title shows the history's maximum entry count.
            lblTitle.Text = string.Format("通信テスト結果（最新{0}件）", SnetTestHistory.MaxCount);
            model = Program.SnetTestHistory;

            // ボタン用イベントの登録
            cLView.SetDelButton(btnDel);
            // The delete and retest buttons are handed to the list view, whose DelRequested and
            // ReTestRequested events are handled below.
            cLView.SetReTestButton(btnReTest);

            // モデルをビューに
            cLView.Init(model);
        }

        // 初期化 ページ
        public void Init()
        {
            // 最終行を選択
            cLView.SelectLastItem();
        }

        // 実行ボタン 押下
        public async override void OnNextClicked()
        {
            FormSnetTest f = new FormSnetTest();
            var ret = f.ShowDialog(Owner);
            if (ret == DialogResult.OK)
            {
                // The test runs only when the form closes with OK; the form is disposed after the
                // test has finished.
                await ExecTest(f.RadioRoute, f.Max);
            }
            f.Dispose();
            cLView.Focus();
        }

        // 再テストボタン 押下
        private async void cLView_ReTestRequested(object sender, LViewSnetTestHistoryEventArgs e)
        {
            // The form is prefilled with the first selected entry's route and test count.
            FormSnetTest f = new FormSnetTest(e.SnetTestItems[0].RadioRoute, e.SnetTestItems[0].TestCount);
            var ret = f.ShowDialog(Owner);
            if (ret == DialogResult.OK)
            {
                await ExecTest(f.RadioRoute, f.Max);
            }
            f.Dispose();
            cLView.Focus();
        }

        // 削除ボタン 押下
        private void cLView_DelRequested(object sender, LViewSnetTestHistoryEventArgs e)
        {
            if (MsgBoxEx.ShowConfirmNoDlg(Owner,
                "選択された行を削除します。\r\nよろしいですか？", "履歴の削除") == DialogResult.Yes)
            {
                // Entries are removed only after the user answers Yes.
                model.Del(e.SnetTestItems);
            }
            cLView.Focus();
        }

        // リストビューのアイテム状態が変更 結果の連動表示
        private void cLView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // With no focused entry the results list keeps whatever it showed before.
            SnetTestItem item = cLView.FocusedSnetTestItem;
            if (item == null)
                return;

            cLViewTestResults.ViewTestResults(item.TestResults);
        }

        // テスト実行
        private async Task ExecTest(int[] route, int max)
        {
            // テスト開始時刻
            DateTime start = DateTime.Now;

            NetTester tester = new NetTester();

            // 進捗報告クラス
            tester.StatusInfo += Owner.LoadingDlg.OnStatusInfo;

            // キャンセルイベント
            Owner.LoadingDlg.EnableCancel();
            // Attached for this run only and detached after the task completes, so the shared
            // dialog does not collect handlers.
            Owner.LoadingDlg.CancelClicked += LoadingDlg_CancelClicked;

            // キャンセルトークン
            cancelSrc = new CancellationTokenSource();

            // ローディング開始
            Owner.LoadingDlg.Show("");

            // テスト開始
            string ret = await Task.Run(() => { return tester.Test(route, max, cancelSrc.Token); });

            // ローディング終了
            Owner.LoadingDlg.Hide();

            // キャンセルイベント
            Owner.LoadingDlg.CancelClicked -= LoadingDlg_CancelClicked;

            // A cancelled test shows no error and adds nothing to the history.
            if (cancelSrc.IsCancellationRequested)
            {
                // キャンセルされてたら何もしない
                cancelSrc = null;
                return;
            }

            // 終了
            cancelSrc = null;

            // Test reports success with an empty string; any other text is shown as the error and
            // no entry is stored.
            if (ret != "")
            {
                // テスト失敗？
                MsgBoxEx.ShowErrorDlg(Owner, ret, TopTitle);
                return;
            }

            // 実行結果の保持リストに追加
            model.Add(
                new SnetTestItem()
                {
                    Timestamp = start,
                    ErrorRate = tester.ErrorRate,
                    TestCount = max,
                    RadioRoute = route,
                    TestResults = tester.TestResults
                });
        }

        // ローディングダイアログ キャンセルボタン押下
        private void LoadingDlg_CancelClicked(object sender, EventArgs e)
        {
            // cancelSrc is null outside a run, so a click then does nothing.
            cancelSrc?.Cancel();
        }
    }
}

/*
 * Runs a network scan on a background task, shows its report as text, and stores each successful
 * run in Program.SnetScanHistory. Init either prepares a fresh scan with the next button enabled,
 * or shows a stored report read-only. OnNextClicked asks for confirmation, then ExecScan clears
 * the shared SnetTreeList and the report, connects the loading dialog for progress and cancel, and
 * awaits NetScanner.Scan. Whenever the list raises ItemAdded or ItemUpdated, the whole report is
 * rebuilt on the UI thread by CreateReport, which hands each node to PrintNode, PrintHub and
 * PrintPortStatus. A cancelled run or a non-empty error string ends the run before anything is
 * added to history.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

using DTUCon.Src.Enum;
using DTUCon.Src.IO;
using DtuIO = DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.Util;
using DTUCon.Src.IO.SnetScanIO;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// ネットワークスキャン レポート
    /// </summary>
    public class PageNetScanReport : PageItem
    {
        // 開始時刻
        DateTime start;

        // スキャンリスト
        private readonly SnetTreeList list = new SnetTreeList();

        // 実行キャンセル
        private CancellationTokenSource cancelSrc;

        #region デザイン関連
        private IContainer components;
        private Panel cContent;
        private TextBox txtReport;
        private Label lblTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cContent
            // 
            this.cContent.BackColor = System.Drawing.Color.Beige;
            this.cContent.Controls.Add(this.txtReport);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 1;
            // 
            // txtReport
            // 
            this.txtReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReport.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtReport.Location = new System.Drawing.Point(8, 36);
            this.txtReport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReport.Size = new System.Drawing.Size(764, 432);
            this.txtReport.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(142, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "ネットワークのスキャン";
            // 
            // PageNetScanReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageNetScanReport";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        // コンストラクタ
        public PageNetScanReport()
        {
            InitializeComponent();

            cContent.Dock = DockStyle.Fill;

            // スキャンリストのイベント接続
            list.ItemAdded += SGnetTreeList_Updated;
            // Both events share one handler, so any change to the list rebuilds the full report
            // rather than patching it.
            list.ItemUpdated += SGnetTreeList_Updated;
        }

        // 初期化 ページ
        public void Init(SnetScanItem item)
        {
            // A null item means a new scan is about to be run; otherwise a stored history entry is
            // shown and the next button is hidden, so it cannot be rerun from here.
            if (item == null)
            {
                TopTitle = "ネットワークのスキャン";
                NextButtonText = "スキャン実行";
                IsUseNextButton = true;
                txtReport.Text = "";
            }
            else
            {
                TopTitle = "ネットワークのスキャン実行履歴";
                IsUseNextButton = false;
                txtReport.Text = item.Report;
            }

            // ツールバー更新
            PageManager.RefreshOwnerToolBar(this);
        }

        // 実行ボタン 押下
        public async override void OnNextClicked()
        {
            if (MsgBoxEx.ShowConfirmNoDlg(Owner,
                "DTUに登録された全通信子機（DTK）との通信を確認します。\r\n" +
                "※時計情報を取得するため内蔵LTEモジュールを起動する場合があります。\r\n\r\n" +
                "実行してよろしいですか？",
                "ネットワークのスキャン実行") != DialogResult.Yes)
            {
                txtReport.Focus();
                return;
            }
            // Focus returns to the report only after the scan and all its dialogs have finished.
            await ExecScan();
            txtReport.Focus();
        }

        // スキャン実行
        private async Task ExecScan()
        {
            // Kept in a field because CreateReport prints it as the report header and the history
            // entry uses it as its Timestamp.
            start = DateTime.Now;

            // スキャンリスト初期化
            list.Clear();

            // スキャンレポート初期化
            txtReport.Text = "";

            // スキャナーインスタンス
            NetScanner scanner = new NetScanner(list);

            // 進捗報告クラス
            scanner.StatusInfo += Owner.LoadingDlg.OnStatusInfo;

            // キャンセルイベント
            Owner.LoadingDlg.EnableCancel();
            // The handler is attached for this run only and detached once the task completes, so
            // repeated runs do not stack handlers on the shared dialog.
            Owner.LoadingDlg.CancelClicked += LoadingDlg_CancelClicked;

            // キャンセルトークン
            cancelSrc = new CancellationTokenSource();

            // ローディング開始
            Owner.LoadingDlg.Show("");

            // スキャン開始
            string ret = await Task.Run(() => { return scanner.Scan(cancelSrc.Token); });

            // ローディング終了
            Owner.LoadingDlg.Hide();

            // キャンセルイベント
            Owner.LoadingDlg.CancelClicked -= LoadingDlg_CancelClicked;

            // On cancel no error is shown and no history entry is made; whatever report text was
            // already built stays on screen.
            if (cancelSrc.IsCancellationRequested)
            {
                // キャンセルされてたら何もしない
                cancelSrc = null;
                return;
            }

            // 終了
            cancelSrc = null;

            // Scan signals success with an empty string; any other text is shown as the error
            // message and the run is not recorded.
            if (ret != "")
            {
                // スキャン失敗？
                MsgBoxEx.ShowErrorDlg(Owner, ret, TopTitle);
                return;
            }

            // 実行結果の保持リストに追加

            Program.SnetScanHistory.Add(
                new SnetScanItem()
                {
                    Timestamp = start,
                    SerialNum = scanner.SerialNum,
                    IsError = scanner.IsError,
                    Report = txtReport.Text
                });
        }

        // ローディングダイアログ キャンセルボタン押下
        private void LoadingDlg_CancelClicked(object sender, EventArgs e)
        {
            // cancelSrc is null outside a run, so a click then does nothing.
            cancelSrc?.Cancel();
        }

        // リストが更新された
        private void SGnetTreeList_Updated(object sender, EventArgs e)
        {
            // Clearing first and appending the full text replaces the report instead of adding to
            // it.
            Action act = new Action(() =>
            {
                txtReport.Text = "";
                txtReport.AppendText(CreateReport());
            });

            // List events may come from the Task.Run thread; BeginInvoke moves the rebuild to the
            // UI thread without making the scanner wait for it.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)(() => { act(); }));
            else
                act();
        }

        // スキャン レポート編集
        private string CreateReport()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine();
            // The ddd part prints the weekday name in the current culture.
            sb.AppendLine(start.ToString("yyyy年MM月dd日（ddd） HH時mm分"));
            sb.AppendLine();

            // For each node the output is its header line, then one line per non-empty port, then
            // a blank line.
            foreach (SnetTreeBody item in list.GetEnum())
            {
                foreach (SnetTreeItem node in item.GetEnum())
                {
                    // Product IDs other than DTU, DTK and HUB get no header line but still have
                    // their ports listed.
                    switch (node.ProductID)
                    {
                        case ProductID.DTU:
                        case ProductID.DTK:
                            PrintNode(sb, node);
                            break;

                        case ProductID.HUB:
                            PrintHub(sb, node);
                            break;
                    }

                    // 各ポートの出力を行う
                    for (int port = 0; port < node.PortNums; port++)
                    {
                        PrintPortStatus(sb, node, port);
                    }

                    // 空行挿入
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        // スキャン結果 表示 DTU/子機
        private void PrintNode(StringBuilder sb, SnetTreeItem item)
        {
            // NodeID prints as four hex digits, e.g. 26 becomes "No.001A".
            sb.AppendFormat("【 {0} 】No.{1:X4} ",
                 ProductIDExt.GetText(item.ProductID),
                 item.NodeID);

            // A disabled node gets only this notice, with no battery, route or result lines; the
            // caller still lists its ports.
            if (item.IsEnabled == false)
            {
                // 親機配下に登録されていない子機
                sb.Append("無効に設定されています");
                sb.AppendLine();
                return;
            }

            // バッテリ値
            if (item.SnetResult == DtuIO.SnetRet.OK)
            {
                // Two integer digits and one decimal, e.g. 3.6 becomes "03.6V".
                sb.AppendFormat("{0:00.0}V", item.BattValue);
            }
            else
            {
                // Without an OK result there is no battery value, so a placeholder of the same
                // width is printed.
                sb.Append("--.-V");
            }

            // ルート
            if (item.RadioRoute != null)
            {
                // 配列値のルートを 16進数文字列の文字列配列に変換
                string[] strs = Array.ConvertAll(item.RadioRoute, x => { return x.ToString("X4"); });

                // 変換した文字列配列を結合して フォーマットで出力
                sb.AppendFormat(" [ {0} ] ", string.Join(" > ", strs));
            }

            // The route and battery line is followed by a blank line.
            sb.AppendLine();
            sb.AppendLine();

            // For a failed node the reason text is printed, then the node that answered; answer
            // value 1 is shown as DTU, any other value as four hex digits.
            if (item.SnetResult != DtuIO.SnetRet.OK)
            {
                // 表示
                sb.AppendLine(DtuIO.SnetRetExt.GetText(item.SnetResult));

                sb.Append("応答端末 ");
                if (item.SnetAnswerNode == 1)
                {
                    sb.Append("DTU");
                }
                else
                {
                    sb.Append("No." + item.SnetAnswerNode.ToString("X4"));
                }
                sb.AppendLine();
            }
        }
        // スキャン結果 表示 HUB
        private void PrintHub(StringBuilder sb, SnetTreeItem item)
        {
            // SerialNum is printed in hex and the battery value is printed without any check of
            // the node's result.
            sb.AppendFormat("  {0}{1} No.{2:X4} {3:00.0}V",
                ProductIDExt.GetText(item.ProductID),
                item.HubNum, item.SerialNum, item.BattValue);

            sb.AppendLine();
            sb.AppendLine();
        }

        // スキャン結果 表示 CH各行
        private void PrintPortStatus(StringBuilder sb, SnetTreeItem item, int port)
        {
            // 子機側「温度測定装置」の取得結果（項目が「T」の場合のみ、下記に追記）
            string s = item.PortStatus[port];
            // An empty status leaves the port out of the report entirely.
            if (s == "")
            {
                return;
            }

            // Ports are printed from 1, e.g. index 0 becomes "CH1....".
            sb.AppendFormat("    CH{0}....", port + 1);

            if (s == "T")
            {
                // Status "T" prints the temperature device's details; "H", "D" and "E" map to
                // fixed texts, and any other status is printed as it is.
                PrintTmSd(sb, item.GetTmSd(port));
            }
            else if (s == "H")
            {
                // HUB
                sb.Append("HUB");
            }
            else if (s == "D")
            {
                // HUB 配下に子機が接続されていない
                sb.Append(DtuIO.SnetRetExt.GetText(DtuIO.SnetRet.HubDiscon));
            }
            else if (s == "E")
            {
                // HUB SNET エラー
                sb.Append(DtuIO.SnetRetExt.GetText(DtuIO.SnetRet.HubError));
            }
            else
            {
                // セーフティ
                sb.Append(s);
            }
            sb.AppendLine();
        }

        // 温度測定装置 表示
        private void PrintTmSd(StringBuilder sb, SnetTreeTmSd tmsd)
        {
            // A null device prints "---" in place of its details.
            if (tmsd == null)
            {
                sb.Append("---");
                return;
            }

            if (tmsd.SnetResult == DtuIO.SnetRet.OK)
            {
                if (tmsd.Type == TmSdType.Multi)
                {
                    sb.Append("(SD31M/32M) ");
                }
                else
                {
                    sb.Append("( SD1M/ 4M) ");
                }

                // The serial is padded to six digits, e.g. 1234 becomes "No.001234".
                sb.AppendFormat("No.{0:D6} ", tmsd.SerialNum);
                sb.Append("[");

                sb.AppendFormat(GetInterval(tmsd.IntervalA));

                if (tmsd.Type == TmSdType.Multi)
                {
                    sb.Append(GetInterval(tmsd.IntervalB));
                }
                else
                {
                    // Five spaces match the width of a second interval such as "030M ", so
                    // single-interval lines stay aligned with multi-interval ones.
                    sb.Append("     ");
                }

                sb.Append("] ");

                sb.AppendFormat("{0:00.0}V", tmsd.BattValue);
            }
            else
            {
                sb.Append(DtuIO.SnetRetExt.GetText(tmsd.SnetResult));
            }
        }

        // 温度測定装置の計測間隔を文字列化
        private string GetInterval(int interval)
        {
            // Values below 60 print with M, e.g. 30 becomes "030M "; larger values are divided by
            // 60 with the remainder dropped, e.g. 90 becomes "001H ".
            if (interval < 60)
            {
                return interval.ToString("D3") + "M ";
            }
            return (interval / 60).ToString("D3") + "H ";
        }
    }
}

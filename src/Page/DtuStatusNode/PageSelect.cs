/*
 * Menu page whose three buttons each fill the node list owned by one target page from the DTU,
 * then show that page. Each handler wraps the page's list in a reader and routes the reader's
 * status messages to the loading dialog. It then passes Read to ReadList, which runs it on a
 * worker thread behind the dialog. Only on an empty result does the handler store the reader's
 * serial number in Program.DtuSerialNum, navigate, and then call the page's Init.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DTUCon.Src.IO.DtuStatusNodeIO;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Menu of the node lists registered on the DTU. Each entry reads its list from the DTU into
    /// the target page's list first, and navigates only when the read succeeded.
    /// </summary>
    public class PageSelect : PageItem
    {
        public PageSelect()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;
            TopTitle = "無線子機・データロガーの管理";
        }

        private async void btnDataNode_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageDataNode;
            var reader = new DataNodeReader(p.DataNodeList);
            reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            // A false result means ReadList has already shown the error, so the handler just stays
            // on the menu.
            if (await ReadList(() => reader.Read()) == false)
            {
                return;
            }
            Program.DtuSerialNum = reader.SerialNum;
            PageManager.Navigate(p);
            // Init runs after Navigate, so the top row is selected on a page that is already
            // shown.
            p.Init();
        }

        private async void btnKeihoNode_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageKeihoNode;
            var reader = new KeihoNodeReader(p.KeihoNodeList);
            reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            if (await ReadList(() => reader.Read()) == false)
            {
                return;
            }
            Program.DtuSerialNum = reader.SerialNum;
            PageManager.Navigate(p);
            p.Init();
        }

        private async void btnTmSdNode_Click(object sender, EventArgs e)
        {
            var p = PageBuf.PageTmSdNode;
            var reader = new TmSdNodeReader(p.TmSdNodeList);
            reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            if (await ReadList(() => reader.Read()) == false)
            {
                return;
            }
            Program.DtuSerialNum = reader.SerialNum;
            PageManager.Navigate(p);
            p.Init();
        }

        /// <summary>
        /// 通信中ダイアログの裏で読み出し、エラーなら表示してfalseを返す
        /// </summary>
        private async Task<bool> ReadList(Func<string> read)
        {
            Owner.LoadingDlg.Show("");
            // Read runs on a thread-pool thread, and the await resumes on the UI thread, so Hide
            // and the error box run there.
            var result = await Task.Run(read);
            Owner.LoadingDlg.Hide();

            // Any non-empty string counts as an error and is shown as it is.
            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                return false;
            }
            return true;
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
            this.btnDataNode = new Button();
            this.btnKeihoNode = new Button();
            this.btnTmSdNode = new Button();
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
            this.label1.Text = "確認する機器を選択してください";
            // cGroup
            this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cGroup.BackColor = Color.Beige;
            this.cGroup.BorderStyle = BorderStyle.FixedSingle;
            this.cGroup.Controls.Add(this.btnDataNode);
            this.cGroup.Controls.Add(this.btnKeihoNode);
            this.cGroup.Controls.Add(this.btnTmSdNode);
            this.cGroup.Location = new Point(8, 36);
            this.cGroup.Name = "cGroup";
            this.cGroup.Size = new Size(752, 180);
            this.cGroup.TabIndex = 1;
            // buttons
            SetupMenuButton(this.btnDataNode, "btnDataNode", new Point(12, 16), new Size(400, 32), 0, "通信子機", new EventHandler(this.btnDataNode_Click));
            SetupMenuButton(this.btnKeihoNode, "btnKeihoNode", new Point(12, 72), new Size(400, 32), 1, "警報・中継子機", new EventHandler(this.btnKeihoNode_Click));
            SetupMenuButton(this.btnTmSdNode, "btnTmSdNode", new Point(12, 128), new Size(400, 32), 2, "データロガー", new EventHandler(this.btnTmSdNode_Click));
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
        private Button btnDataNode;
        private Button btnKeihoNode;
        private Button btnTmSdNode;
    }
}

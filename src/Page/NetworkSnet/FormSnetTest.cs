/*
 * Dialog that collects a radio route and a test count for a communication test. The constructors
 * fill the count box and, when a route is given, the route box as four-digit hex numbers joined by
 * " > ". btnOK_Click checks the route with ParseRoute and the count with Validater.CheckInt
 * against CountMin to CountMax. On a bad value it focuses the box in question and stays open, and
 * only when both pass does it set RadioRoute and Max and close with OK.
 */
using DTUCon.Src.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// 通信テストの条件入力（通信ルートとテスト回数）。OKで閉じた時だけ RadioRoute と Max が有効。
    /// </summary>
    public class FormSnetTest : Form
    {
        private IContainer components;
        private Label lblTitle;
        private Label lblRoute;
        private TextBox txtRoute;
        private Label lblRouteMemo;
        private Label lblCount;
        private TextBox txtCount;
        private Label lblCountMemo;
        private Button btnOK;
        private Button btnCancel;

        // テスト回数の範囲と初期値
        private const int CountMin = 1;
        /// <summary>
        /// The bounds are also written into lblCountMemo, so changing them changes the hint text
        /// too.
        /// </summary>
        private const int CountMax = 100;
        private const int CountDefault = 10;

        public FormSnetTest() : this(null, CountDefault)
        {
        }

        public FormSnetTest(int[] radioRoute, int testCount)
        {
            InitializeComponent();

            // A retest starts from the route and count of the chosen history entry.
            if (radioRoute != null)
            {
                // Writes back the form that ParseRoute reads, e.g. {0x5002, 0x5003} gives "5002 >
                // 5003".
                this.txtRoute.Text = string.Join(" > ", Array.ConvertAll(radioRoute, x => x.ToString("X4")));
            }
            // The count is not range-checked here; that happens only when OK is pressed.
            this.txtCount.Text = testCount.ToString();
        }

        /// <summary>
        /// [プロパティ] 経由する子機とテストする子機（最後）のノードID
        /// </summary>
        public int[] RadioRoute { get; private set; }

        /// <summary>
        /// [プロパティ] テスト回数
        /// </summary>
        public int Max { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int[] route = ParseRoute(this.txtRoute.Text);
            if (route == null)
            {
                Validater.ShowMsgBox(this, "通信ルートは「0001」～「FFEF」の製造番号を「>」かスペースで区切って入力してください。");
                this.txtRoute.Focus();
                return;
            }

            string msg = Validater.CheckInt(this.txtCount, CountMin, CountMax);
            if (msg != "")
            {
                Validater.ShowMsgBox(this, "テスト回数は" + msg);
                this.txtCount.Focus();
                return;
            }

            this.RadioRoute = route;
            // Relies on CheckInt having just accepted this same text.
            this.Max = int.Parse(this.txtCount.Text, CultureInfo.InvariantCulture);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// "5002 > 5003" や "5002 5003" を読む。1つもない、または範囲外の番号があればnull。
        /// </summary>
        private static int[] ParseRoute(string text)
        {
            // The separators are space, '>', comma and full-width space, and RemoveEmptyEntries
            // lets them repeat, so "5002 >  5003" gives two words.
            string[] words = text.Split(new char[] { ' ', '>', ',', '　' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return null;
            }

            int[] route = new int[words.Length];
            for (int i = 0; i < words.Length; i++)
            {
                // Each word is read as hex without a prefix, e.g. "5002" becomes 0x5002. A word
                // such as "0000", "FFF0" or "0x5002" makes the whole route null.
                if (int.TryParse(words[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out route[i]) == false
                    || route[i] < 0x0001 || 0xFFEF < route[i])
                {
                    return null;
                }
            }
            return route;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblRoute = new Label();
            this.txtRoute = new TextBox();
            this.lblRouteMemo = new Label();
            this.lblCount = new Label();
            this.txtCount = new TextBox();
            this.lblCountMemo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblTitle.Location = new Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0xa6, 0x15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "通信テストの条件";
            this.lblRoute.AutoSize = true;
            this.lblRoute.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblRoute.Location = new Point(12, 44);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new Size(0x49, 20);
            this.lblRoute.TabIndex = 1;
            this.lblRoute.Text = "通信ルート";
            this.txtRoute.Location = new Point(12, 68);
            this.txtRoute.Name = "txtRoute";
            this.txtRoute.Size = new Size(440, 0x1b);
            this.txtRoute.TabIndex = 2;
            this.lblRouteMemo.Location = new Point(12, 100);
            this.lblRouteMemo.Name = "lblRouteMemo";
            this.lblRouteMemo.Size = new Size(440, 48);
            this.lblRouteMemo.TabIndex = 3;
            this.lblRouteMemo.Text = "経由する中継機、テストする子機の順に製造番号を入力\r\n例）5002 > 5003";
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblCount.Location = new Point(12, 156);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(0x49, 20);
            this.lblCount.TabIndex = 4;
            this.lblCount.Text = "テスト回数";
            this.txtCount.Location = new Point(12, 180);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new Size(80, 0x1b);
            this.txtCount.TabIndex = 5;
            this.lblCountMemo.AutoSize = true;
            this.lblCountMemo.Location = new Point(100, 184);
            this.lblCountMemo.Name = "lblCountMemo";
            this.lblCountMemo.TabIndex = 6;
            this.lblCountMemo.Text = string.Format("回（{0}～{1}）", CountMin, CountMax);
            this.btnOK.Location = new Point(216, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x72, 0x20);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "実行(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(338, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x72, 0x20);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(464, 276);
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.lblRoute);
            base.Controls.Add(this.txtRoute);
            base.Controls.Add(this.lblRouteMemo);
            base.Controls.Add(this.lblCount);
            base.Controls.Add(this.txtCount);
            base.Controls.Add(this.lblCountMemo);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            this.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormSnetTest";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通信テストの実行";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

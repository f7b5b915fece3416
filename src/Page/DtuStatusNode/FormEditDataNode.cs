/*
 * Edits a data node's enabled flag and relay route as text, without touching the node. The
 * constructor shows the route as space-separated four-digit hex numbers. btnOK_Click parses that
 * text back and, only when every word is valid, replaces RadioRoute and closes with OK. Cancel
 * leaves RadioRoute at the node's value, or at an empty array when that value is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Dialog that edits the enabled flag and the relay route of one data node. The node itself
    /// is not changed: the caller reads IsEnabled and RadioRoute after OK. A direct link is an
    /// empty route, never null.
    /// </summary>
    public class FormEditDataNode : Form
    {
        /// <summary>
        /// Kept so that the route cannot name the edited node itself.
        /// </summary>
        private int serialNum;

        private Label lblTitle;
        private CheckBox chkEnabled;
        private Label lblRoute;
        private TextBox txtRoute;
        private Label lblMemo;
        private Button btnOK;
        private Button btnCancel;

        public FormEditDataNode(DataNode node)
        {
            InitializeComponent();

            this.serialNum = node.SerialNum;
            this.lblTitle.Text = string.Format("{0} No.{1:X4} の編集", node.Product.GetText(), node.SerialNum);
            this.chkEnabled.Checked = node.IsEnabled;
            this.RadioRoute = node.RadioRoute ?? new int[0];
            // For example, a route {0x12, 0xAB} shows as "0012 00AB", which the OK handler parses
            // back unchanged.
            this.txtRoute.Text = string.Join(" ", Array.ConvertAll(this.RadioRoute, x => x.ToString("X4")));
        }

        /// <summary>
        /// [プロパティ] 有効／無効
        /// </summary>
        public bool IsEnabled
        {
            get { return this.chkEnabled.Checked; }
        }

        /// <summary>
        /// [プロパティ] 経由する中継機の製造番号（DTUに近い順、直接通信は空の配列）
        /// </summary>
        public int[] RadioRoute { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var route = new List<int>();
            // Words may be split by spaces, commas or full-width spaces; blank text gives an empty
            // route, meaning a direct link.
            foreach (string word in this.txtRoute.Text.Split(new char[] { ' ', ',', '　' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                // Words longer than four characters are rejected, so every id fits in 0 to 0xFFFF;
                // "1a2" parses as 0x01A2, while "12345" and "G1" fail.
                if (word.Length > 4 || !int.TryParse(word, NumberStyles.AllowHexSpecifier, null, out id))
                {
                    MsgBoxEx.ShowErrorDlg(this, "経由ルートには、中継する子機の製造番号を16進4桁で入力してください。\r\n（" + word + "）", this.Text);
                    this.txtRoute.Focus();
                    return;
                }
                if (id == this.serialNum || route.Contains(id))
                {
                    MsgBoxEx.ShowErrorDlg(this, "経由ルートに同じ製造番号が重複しています。\r\n（" + word + "）", this.Text);
                    this.txtRoute.Focus();
                    return;
                }
                route.Add(id);
            }

            // The OK button has no DialogResult of its own, so the dialog closes only here, after
            // every word has passed.
            this.RadioRoute = route.ToArray();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.chkEnabled = new CheckBox();
            this.lblRoute = new Label();
            this.txtRoute = new TextBox();
            this.lblMemo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblTitle.ForeColor = Color.Red;
            this.lblTitle.Location = new Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new Point(24, 48);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.Text = "この子機を有効にする";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.lblRoute.AutoSize = true;
            this.lblRoute.Location = new Point(24, 88);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.TabIndex = 2;
            this.lblRoute.Text = "経由ルート";
            this.txtRoute.Location = new Point(120, 85);
            this.txtRoute.Name = "txtRoute";
            this.txtRoute.Size = new Size(340, 27);
            this.txtRoute.TabIndex = 3;
            this.lblMemo.Location = new Point(24, 120);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new Size(440, 56);
            this.lblMemo.TabIndex = 4;
            this.lblMemo.Text = "中継する子機の製造番号（16進4桁）をDTUに近い順に空白で区切って入力してください。DTUと直接通信する場合は空欄にします。";
            this.btnOK.Location = new Point(228, 188);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(114, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "設定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(348, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(114, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(474, 232);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lblMemo);
            base.Controls.Add(this.txtRoute);
            base.Controls.Add(this.lblRoute);
            base.Controls.Add(this.chkEnabled);
            base.Controls.Add(this.lblTitle);
            this.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormEditDataNode";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通信子機の編集";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

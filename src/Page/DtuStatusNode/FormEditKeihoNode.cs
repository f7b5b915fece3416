/*
 * Edits only the enabled flag of an alarm or relay node. The checkbox starts from the node's
 * value, and the buttons' DialogResult values close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Dialog that edits the enabled flag of one alarm/relay node. The node itself is not
    /// changed: the caller reads IsEnabled after OK.
    /// </summary>
    public class FormEditKeihoNode : Form
    {
        private Label lblTitle;
        private CheckBox chkEnabled;
        private Button btnOK;
        private Button btnCancel;

        public FormEditKeihoNode(KeihoNode node)
        {
            InitializeComponent();

            this.lblTitle.Text = string.Format("{0} No.{1:X4} の編集", node.Product.GetText(), node.SerialNum);
            this.chkEnabled.Checked = node.IsEnabled;
        }

        /// <summary>
        /// [プロパティ] 有効／無効
        /// </summary>
        public bool IsEnabled
        {
            // Reads the checkbox directly, so it still gives the last state after Cancel.
            get { return this.chkEnabled.Checked; }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.chkEnabled = new CheckBox();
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
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(120, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(114, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "設定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(240, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(114, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(366, 140);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.chkEnabled);
            base.Controls.Add(this.lblTitle);
            this.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormEditKeihoNode";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "警報・中継子機の編集";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

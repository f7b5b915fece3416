/*
 * Lets the user reorder data nodes in a list box without changing the array passed in. Each node
 * is wrapped in a NodeItem for display, and the up and down buttons move the selected entry one
 * place. OrderedArray reads the current list order, so the caller takes it after an OK result.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Dialog that reorders the data nodes. The given array is not changed: the caller reads
    /// OrderedArray after OK.
    /// </summary>
    public class FormEditDataNodeOrder : Form
    {
        private Label lblTitle;
        private ListBox lstNodes;
        private Button btnUp;
        private Button btnDown;
        private Button btnOK;
        private Button btnCancel;

        public FormEditDataNodeOrder(DataNode[] nodes)
        {
            InitializeComponent();

            foreach (var node in nodes)
            {
                this.lstNodes.Items.Add(new NodeItem(node));
            }
            if (this.lstNodes.Items.Count > 0)
            {
                // Starting with the top entry selected lets the move buttons act at once.
                this.lstNodes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// [プロパティ] 並び替えた後の子機
        /// </summary>
        public DataNode[] OrderedArray
        {
            // Built from the list box on each read, so it reflects every move made so far.
            get { return this.lstNodes.Items.Cast<NodeItem>().Select(x => x.Node).ToArray(); }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        /// <summary>
        /// A move does nothing past either end or with no selection: with three entries, index 2
        /// and offset 1 give 3, which is out of range.
        /// </summary>
        private void MoveSelected(int offset)
        {
            int index = this.lstNodes.SelectedIndex;
            int to = index + offset;
            if (index < 0 || to < 0 || to >= this.lstNodes.Items.Count)
            {
                return;
            }
            var item = this.lstNodes.Items[index];
            this.lstNodes.Items.RemoveAt(index);
            this.lstNodes.Items.Insert(to, item);
            // Reselecting the moved entry lets repeated clicks keep moving the same node.
            this.lstNodes.SelectedIndex = to;
        }

        /// <summary>
        /// リストボックスの1行（型式と製造番号を表示）
        /// </summary>
        private class NodeItem
        {
            public NodeItem(DataNode node)
            {
                Node = node;
            }

            public DataNode Node { get; }

            public override string ToString()
            {
                // For example, serial number 0x1A shows as "No.001A" after the product text.
                return string.Format("{0}  No.{1:X4}", Node.Product.GetText(), Node.SerialNum);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lstNodes = new ListBox();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblTitle.ForeColor = Color.Red;
            this.lblTitle.Location = new Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "通信子機の並び替え";
            this.lstNodes.IntegralHeight = false;
            this.lstNodes.Location = new Point(12, 40);
            this.lstNodes.Name = "lstNodes";
            this.lstNodes.Size = new Size(240, 280);
            this.lstNodes.TabIndex = 1;
            this.btnUp.Location = new Point(264, 40);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(114, 32);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "上へ(&U)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Location = new Point(264, 80);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(114, 32);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "下へ(&N)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(144, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(114, 32);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "設定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(264, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(114, 32);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(390, 376);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnDown);
            base.Controls.Add(this.btnUp);
            base.Controls.Add(this.lstNodes);
            base.Controls.Add(this.lblTitle);
            this.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormEditDataNodeOrder";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "通信子機の並び替え";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

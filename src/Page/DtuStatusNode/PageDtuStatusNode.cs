/*
 * Two pages list the wireless nodes registered on the DTU and let the user edit or delete them;
 * the data-node page can also reorder them. Each list view raises EditRequested or DelRequested,
 * and the page handles it the same way: show a dialog, ask for confirmation, then run a reader or
 * writer on a background task while Owner.LoadingDlg is visible. Every device call returns a
 * string, where an empty string means success and any other text is shown as the error. The local
 * node list and Program.DtuSerialNum are updated only after the device has accepted the change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DTUCon.Src.IO.DtuStatusNodeIO;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;
using DTUCon.Src.Page;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Page for data nodes, which adds reordering to the edit and delete actions.
    /// </summary>
    public class PageDataNode : PageItem
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel cContent;
        private LViewDataNode cLView;
        private System.Windows.Forms.ColumnHeader cLViewDataNodeCol1;
        private System.Windows.Forms.ColumnHeader cLViewDataNodeCol2;
        private System.Windows.Forms.ColumnHeader cLViewDataNodeCol3;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.ColumnHeader cLViewDataNodeCol4;

        /// <summary>
        /// The constructor passes this instance to cLView.Init, so the list view and the handlers
        /// below work on the same list.
        /// </summary>
        public DataNodeList DataNodeList = new DataNodeList();

        /// <summary>
        /// InitializeComponent must run first because it creates cLView and the buttons. The
        /// buttons are handed to the view before Init, and the view has no Click handler of its own
        /// for edit or delete.
        /// </summary>
        public PageDataNode()
        {
            InitializeComponent();

            cContent.Dock = DockStyle.Fill;
            TopTitle = "通信子機の管理";

            cLView.SetDelButton(btnDel);
            cLView.SetEditButton(btnEdit);
            cLView.Init(DataNodeList);
        }

        /// <summary>
        /// Call this after the form is shown; it only moves the selection to the top row.
        /// </summary>
        public void Init()
        {
            // フォーム表示後 
            cLView.SelectTopItem();
        }

        /// <summary>
        /// Does nothing when the list is empty, so the order dialog never opens with no rows.
        /// Unlike the edit and delete handlers, this handler never changes DataNodeList itself; the
        /// list is only given to the DataNodeReader.
        /// </summary>
        private async void btnOrder_Click(object sender, EventArgs e)
        {
            if (DataNodeList.Count() == 0)
            {
                return;
            }

            var FormEdit = new FormEditDataNodeOrder(DataNodeList.GetArray());
            if (FormEdit.ShowDialog(Owner) != DialogResult.OK)
            {
                FormEdit.Dispose();
                cLView.Focus();
                return;
            }

            // Copies the order out of the dialog before the dialog is disposed.
            var editedArray = FormEdit.OrderedArray;
            FormEdit.Dispose();

            // 接続試行確認
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "並び替えの変更をDTU本体に送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                cLView.Focus();
                return;
            }
            
            var reader = new DataNodeReader(DataNodeList);
            // Routes progress messages from the background task into the loading dialog.
            reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            Owner.LoadingDlg.Show("");
            // Task.Run keeps the UI thread responsive during device I/O. The await resumes on the
            // UI thread, so hiding the dialog and showing message boxes afterwards is done on the
            // right thread.
            var result = await System.Threading.Tasks.Task.Run(() => reader.Order(editedArray));
            Owner.LoadingDlg.Hide();

            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                cLView.Focus();
                return;
            }
            
            // Stores the serial number only on success; any failed path returns before this line.
            Program.DtuSerialNum = reader.SerialNum;
            cLView.SelectTopItem();
            cLView.Focus();
        }
        
        /// <summary>
        /// Edits only the first node in e.DataNodes, even if more nodes are selected.
        /// </summary>
        private async void cLView_EditRequested(object sender, LViewDataNodeEventArgs e)
        {
            var to_edit = e.DataNodes[0];

            var FormEdit = new FormEditDataNode(to_edit);
            if (FormEdit.ShowDialog(Owner) != DialogResult.OK)
            {
                FormEdit.Dispose();
                cLView.Focus();
                return;
            }

            // Works on a copy so that to_edit keeps its old values if the user cancels or the
            // write fails.
            var edited = new DataNode(to_edit);
            edited.IsEnabled = FormEdit.IsEnabled;
            edited.RadioRoute = FormEdit.RadioRoute;
            FormEdit.Dispose();

            // 設定変更がなければここで終了
            if (to_edit.IsEnabled == edited.IsEnabled && to_edit.RadioRoute.SequenceEqual(edited.RadioRoute))
            {
                // Reached when nothing changed. RadioRoute is compared element by element, so a
                // new array with the same routes counts as unchanged, and nothing is sent to the
                // device.
                cLView.Focus();
                return;
            }

            // 接続試行確認
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "設定の変更をDTU本体に送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                cLView.Focus();
                return;
            }

            // A new writer is created for each request, and its SerialNum is read after the call
            // finishes.
            var writer = new DataNodeWriter();
            writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            Owner.LoadingDlg.Show("");
            var result = await System.Threading.Tasks.Task.Run(() => writer.SetNode(edited));
            Owner.LoadingDlg.Hide();

            // エラー時はメッセージ表示
            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                cLView.Focus();
                return;
            }

            // エラーがない場合は設定内容を反映
            to_edit.IsEnabled = edited.IsEnabled;
            // Both fields are assigned before OnNotifyUpdated, so anything listening sees the node
            // after the whole update.
            to_edit.RadioRoute = edited.RadioRoute;
            to_edit.OnNotifyUpdated();
            Program.DtuSerialNum = writer.SerialNum;
            cLView.Focus();
        }

        /// <summary>
        /// The handler confirms first, then picks between clearing all nodes and deleting only the
        /// selected ones, and changes the local list only after success.
        /// </summary>
        private async void cLView_DelRequested(object sender, LViewDataNodeEventArgs e)
        {
            // 接続試行確認
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "選択された無線子機を削除し、変更をDTU本体に送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                cLView.Focus();
                return;
            }

            var writer = new DataNodeWriter();
            writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            Owner.LoadingDlg.Show("");

            System.Threading.Tasks.Task<string> task;
            // Only the counts are compared. For example, with 3 nodes listed and 3 selected, Clear
            // is used; with 2 of 3 selected, DelNodes receives those 2.
            if (e.DataNodes.Length == DataNodeList.Count())
            {
                task = System.Threading.Tasks.Task.Run(() => writer.Clear());    // 全て削除する場合は「クリア」を実行
            }
            else
            {
                task = System.Threading.Tasks.Task.Run(() => writer.DelNodes(e.DataNodes));
            }

            var result = await task;
            Owner.LoadingDlg.Hide();

            // エラー時はメッセージ表示
            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                cLView.Focus();
                return;
            }

            // エラーがない場合は設定内容を反映
            DataNodeList.Del(e.DataNodes);
            Program.DtuSerialNum = writer.SerialNum;
            cLView.Focus();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added container-managed parts, so the check
            // avoids a null call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Builds the layout and wires the order button and the two list-view events. The edit and
        /// delete buttons get no Click handler here because cLView receives them instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.cLView = new DTUCon.Src.Page.DtuStatusNode.LViewDataNode();
            this.cLViewDataNodeCol1 = new System.Windows.Forms.ColumnHeader();
            this.cLViewDataNodeCol2 = new System.Windows.Forms.ColumnHeader();
            this.cLViewDataNodeCol3 = new System.Windows.Forms.ColumnHeader();
            this.cLViewDataNodeCol4 = new System.Windows.Forms.ColumnHeader();
            this.btnDel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cContent
            // 
            this.cContent.BackColor = System.Drawing.Color.Beige;
            this.cContent.Controls.Add(this.btnOrder);
            this.cContent.Controls.Add(this.btnEdit);
            this.cContent.Controls.Add(this.cLView);
            this.cContent.Controls.Add(this.btnDel);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 0;
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOrder.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOrder.Location = new System.Drawing.Point(460, 4);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(116, 28);
            this.btnOrder.TabIndex = 2;
            this.btnOrder.Text = "並び替え(&S)";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEdit.Location = new System.Drawing.Point(580, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(92, 28);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "編集(&E)";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // cLView
            // 
            this.cLView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cLViewDataNodeCol1,
            this.cLViewDataNodeCol2,
            this.cLViewDataNodeCol3,
            this.cLViewDataNodeCol4});
            this.cLView.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cLView.FullRowSelect = true;
            this.cLView.GridLines = true;
            this.cLView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.cLView.HideSelection = false;
            this.cLView.Location = new System.Drawing.Point(8, 36);
            this.cLView.Name = "cLView";
            this.cLView.Size = new System.Drawing.Size(764, 432);
            this.cLView.TabIndex = 1;
            this.cLView.UseCompatibleStateImageBehavior = false;
            this.cLView.View = System.Windows.Forms.View.Details;
            this.cLView.EditRequested += new System.EventHandler<DTUCon.Src.Page.DtuStatusNode.LViewDataNodeEventArgs>(this.cLView_EditRequested);
            this.cLView.DelRequested += new System.EventHandler<DTUCon.Src.Page.DtuStatusNode.LViewDataNodeEventArgs>(this.cLView_DelRequested);
            // 
            // cLViewDataNodeCol1
            // 
            this.cLViewDataNodeCol1.Text = "型式";
            this.cLViewDataNodeCol1.Width = 140;
            // 
            // cLViewDataNodeCol2
            // 
            this.cLViewDataNodeCol2.Text = "製造番号";
            this.cLViewDataNodeCol2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewDataNodeCol2.Width = 80;
            // 
            // cLViewDataNodeCol3
            // 
            this.cLViewDataNodeCol3.Text = "有効";
            this.cLViewDataNodeCol3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cLViewDataNodeCol4
            // 
            this.cLViewDataNodeCol4.Text = "経由ルート";
            this.cLViewDataNodeCol4.Width = 457;
            // 
            // btnDel
            // 
            this.btnDel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDel.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDel.Location = new System.Drawing.Point(676, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(92, 28);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "削除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(278, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "DTU本体に登録されている無線子機一覧";
            // 
            // PageDataNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageDataNode";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }

    /// <summary>
    /// Page for alarm and relay nodes. It follows the same edit and delete flow, but only the
    /// enabled flag can be edited and there is no reordering.
    /// </summary>
    public class PageKeihoNode : PageItem
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel cContent;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Label lblTitle;
        private LViewKeihoNode cLView;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol1;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol2;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol3;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol4;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol5;
        private System.Windows.Forms.ColumnHeader cLViewKeihoNodeCol6;
        private System.Windows.Forms.Button btnEdit;

        /// <summary>
        /// Bound to cLView in the constructor, just as the data-node list is.
        /// </summary>
        public KeihoNodeList KeihoNodeList = new KeihoNodeList();

        public PageKeihoNode()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;
            TopTitle = "警報・中継子機の管理";

            cLView.SetDelButton(btnDel);
            cLView.SetEditButton(btnEdit);
            cLView.Init(KeihoNodeList);
        }

        /// <summary>
        /// Sorts before selecting, so the row selected is the first one after sorting.
        /// </summary>
        public void Init()
        {
            // フォーム表示後 
            cLView.ExecSort();
            cLView.SelectTopItem();
        }

        private async void cLView_EditRequested(object sender, LViewKeihoNodeEventArgs e)
        {
            var to_edit = e.KeihoNodes[0];

            var FormEdit = new FormEditKeihoNode(to_edit);
            if (FormEdit.ShowDialog(Owner) != DialogResult.OK)
            {
                FormEdit.Dispose();
                cLView.Focus();
                return;
            }

            // A copy with only IsEnabled taken from the dialog; the original stays untouched until
            // the device accepts the change.
            var edited = new KeihoNode(to_edit);
            edited.IsEnabled = FormEdit.IsEnabled;
            FormEdit.Dispose();

            // 設定変更がなければここで終了
            if (to_edit.IsEnabled == edited.IsEnabled)
            {
                // Only IsEnabled is compared, because it is the only field this dialog changes.
                cLView.Focus();
                return;
            }

            // 接続試行確認
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "設定の変更をDTU本体に送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                cLView.Focus();
                return;
            }


            var writer = new KeihoNodeWriter();
            writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            Owner.LoadingDlg.Show("");
            // Sends only the enabled state through SetEnabled.
            var result = await System.Threading.Tasks.Task.Run(() => writer.SetEnabled(edited));
            Owner.LoadingDlg.Hide();

            // エラー時はメッセージ表示
            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                cLView.Focus();
                return;
            }

            // エラーがない場合は設定内容を反映
            to_edit.IsEnabled = edited.IsEnabled;
            to_edit.OnNotifyUpdated();
            Program.DtuSerialNum = writer.SerialNum;
            cLView.Focus();
        }

        /// <summary>
        /// Same delete flow as the data-node page, except that the focus is not moved back to the
        /// list after a cancel or an error.
        /// </summary>
        private async void cLView_DelRequested(object sender, LViewKeihoNodeEventArgs e)
        {
            // 接続試行確認
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "選択された無線子機を削除し、変更をDTU本体に送信します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                return;
            }

            var writer = new KeihoNodeWriter();
            writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
            Owner.LoadingDlg.Show("");

            System.Threading.Tasks.Task<string> task;
            // As on the data-node page, selecting as many nodes as the list holds sends Clear
            // instead of DelNodes.
            if (e.KeihoNodes.Length == KeihoNodeList.Count())
            {
                task = System.Threading.Tasks.Task.Run(() => writer.Clear());    // 全て削除する場合は「クリア」を実行
            }
            else
            {
                task = System.Threading.Tasks.Task.Run(() => writer.DelNodes(e.KeihoNodes));
            }

            var result = await task;
            Owner.LoadingDlg.Hide();

            // エラー時はメッセージ表示
            if (result != "")
            {
                MsgBoxEx.ShowErrorDlg(Owner, result, TopTitle);
                return;
            }

            // エラーがない場合は設定内容を反映
            KeihoNodeList.Del(e.KeihoNodes);
            Program.DtuSerialNum = writer.SerialNum;
        }
        
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// Designer layout with six columns and the same edit and delete button positions as the
        /// data-node page, but without an order button.
        /// </summary>
        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.cLView = new DTUCon.Src.Page.DtuStatusNode.LViewKeihoNode();
            this.cLViewKeihoNodeCol1 = new System.Windows.Forms.ColumnHeader();
            this.cLViewKeihoNodeCol2 = new System.Windows.Forms.ColumnHeader();
            this.cLViewKeihoNodeCol3 = new System.Windows.Forms.ColumnHeader();
            this.cLViewKeihoNodeCol4 = new System.Windows.Forms.ColumnHeader();
            this.cLViewKeihoNodeCol5 = new System.Windows.Forms.ColumnHeader();
            this.cLViewKeihoNodeCol6 = new System.Windows.Forms.ColumnHeader();
            this.btnDel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cContent
            // 
            this.cContent.BackColor = System.Drawing.Color.Beige;
            this.cContent.Controls.Add(this.btnEdit);
            this.cContent.Controls.Add(this.cLView);
            this.cContent.Controls.Add(this.btnDel);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEdit.Location = new System.Drawing.Point(580, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(92, 28);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "編集(&E)";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // cLView
            // 
            this.cLView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cLViewKeihoNodeCol1,
            this.cLViewKeihoNodeCol2,
            this.cLViewKeihoNodeCol3,
            this.cLViewKeihoNodeCol4,
            this.cLViewKeihoNodeCol5,
            this.cLViewKeihoNodeCol6});
            this.cLView.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cLView.FullRowSelect = true;
            this.cLView.GridLines = true;
            this.cLView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.cLView.HideSelection = false;
            this.cLView.Location = new System.Drawing.Point(8, 36);
            this.cLView.Name = "cLView";
            this.cLView.Size = new System.Drawing.Size(764, 432);
            this.cLView.TabIndex = 1;
            this.cLView.UseCompatibleStateImageBehavior = false;
            this.cLView.View = System.Windows.Forms.View.Details;
            this.cLView.EditRequested += new System.EventHandler<DTUCon.Src.Page.DtuStatusNode.LViewKeihoNodeEventArgs>(this.cLView_EditRequested);
            this.cLView.DelRequested += new System.EventHandler<DTUCon.Src.Page.DtuStatusNode.LViewKeihoNodeEventArgs>(this.cLView_DelRequested);
            // 
            // cLViewKeihoNodeCol1
            // 
            this.cLViewKeihoNodeCol1.Text = "型式";
            this.cLViewKeihoNodeCol1.Width = 140;
            // 
            // cLViewKeihoNodeCol2
            // 
            this.cLViewKeihoNodeCol2.Text = "製造番号";
            this.cLViewKeihoNodeCol2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewKeihoNodeCol2.Width = 80;
            // 
            // cLViewKeihoNodeCol3
            // 
            this.cLViewKeihoNodeCol3.Text = "有効";
            this.cLViewKeihoNodeCol3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cLViewKeihoNodeCol4
            // 
            this.cLViewKeihoNodeCol4.Text = "電源電圧";
            this.cLViewKeihoNodeCol4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewKeihoNodeCol4.Width = 100;
            // 
            // cLViewKeihoNodeCol5
            // 
            this.cLViewKeihoNodeCol5.Text = "通信異常";
            this.cLViewKeihoNodeCol5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewKeihoNodeCol5.Width = 100;
            // 
            // cLViewKeihoNodeCol6
            // 
            this.cLViewKeihoNodeCol6.Text = "定期パケット最終受信";
            this.cLViewKeihoNodeCol6.Width = 257;
            // 
            // btnDel
            // 
            this.btnDel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDel.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDel.Location = new System.Drawing.Point(676, 4);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(92, 28);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "削除(&D)";
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(278, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "DTU本体に登録されている無線子機一覧";
            // 
            // PageKeihoNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageKeihoNode";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
    }
}

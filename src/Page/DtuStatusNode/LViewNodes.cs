/*
 * Shared base for the node list views. It creates one row per node and keeps the rows in step with
 * the node list and with each node. It also turns selection, double-click, Enter, Delete and the
 * page's buttons into edit and delete requests. Derived classes write the row text, hook or unhook
 * a node's ItemUpdated in Follow, and raise their own events. AddRows, DelRows, List_ListCleared
 * and Node_ItemUpdated may be called from a worker thread, so each one first re-runs itself on the
 * UI thread through a synchronous Invoke. Every row's Tag holds its node, which is how selection,
 * removal and updates find it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// 子機一覧表示の共通部分（通信子機・警報・中継子機）。列はページのデザイナーが作る。
    /// リストのイベントに従って行を増減し、子機のItemUpdatedで行を書き直す。
    /// リストのイベントはワーカースレッドから来ることがあるので、UIスレッドに移して処理する。
    /// 編集・削除ボタンは行が選ばれている時だけ使える。
    /// </summary>
    public abstract class LViewNodes<TNode> : ListView where TNode : class
    {
        /// <summary>
        /// Number of cells created per row; SetRowText writes indices 0 to columnCount - 1.
        /// </summary>
        private readonly int columnCount;
        private Button btnDel;
        private Button btnEdit;

        protected LViewNodes(int columnCount)
        {
            this.columnCount = columnCount;
            SelectedIndexChanged += (s, e) => UpdateButtons();
            DoubleClick += (s, e) => RequestEdit();
            KeyDown += LViewNodes_KeyDown;
        }

        public void SetDelButton(Button btn)
        {
            btnDel = btn;
            btnDel.Click += (s, e) => RequestDel();
            // Sets the button's state for the current selection right away, since the button may
            // be attached after rows exist.
            UpdateButtons();
        }

        public void SetEditButton(Button btn)
        {
            btnEdit = btn;
            btnEdit.Click += (s, e) => RequestEdit();
            UpdateButtons();
        }

        /// <summary>
        /// 先頭行を選択する（行がなければ選択なし）
        /// </summary>
        public void SelectTopItem()
        {
            // Clearing first leaves only the top row selected.
            SelectedItems.Clear();
            if (Items.Count > 0)
            {
                Items[0].Selected = true;
                Items[0].Focused = true;
                Items[0].EnsureVisible();
            }
            UpdateButtons();
        }

        /// <summary>
        /// 選択された子機の編集要求を通知する
        /// </summary>
        protected abstract void OnEditRequested(TNode[] nodes);

        /// <summary>
        /// 選択された子機の削除要求を通知する
        /// </summary>
        protected abstract void OnDelRequested(TNode[] nodes);

        /// <summary>
        /// 行（Tagが子機）の表示テキストを設定する
        /// </summary>
        protected abstract void SetRowText(ListViewItem row);

        /// <summary>
        /// 子機のItemUpdatedにNode_ItemUpdatedを付ける（on=false で外す）
        /// </summary>
        protected abstract void Follow(TNode node, bool on);

        private TNode[] SelectedNodes()
        {
            return SelectedItems.Cast<ListViewItem>().Select(x => (TNode)x.Tag).ToArray();
        }

        private void RequestEdit()
        {
            var nodes = SelectedNodes();
            // No request is made with an empty selection, so the derived events always carry at
            // least one node.
            if (nodes.Length > 0)
            {
                OnEditRequested(nodes);
            }
        }

        private void RequestDel()
        {
            var nodes = SelectedNodes();
            if (nodes.Length > 0)
            {
                OnDelRequested(nodes);
            }
        }

        private void LViewNodes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RequestDel();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                RequestEdit();
            }
        }

        private void UpdateButtons()
        {
            bool selected = SelectedItems.Count > 0;
            if (btnDel != null)
            {
                btnDel.Enabled = selected;
            }
            if (btnEdit != null)
            {
                btnEdit.Enabled = selected;
            }
        }

        protected void AddRows(TNode[] nodes)
        {
            // Invoke blocks until the UI thread has added the rows; only then does this call
            // return.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AddRows(nodes)));
                return;
            }
            BeginUpdate();
            foreach (var node in nodes)
            {
                var row = new ListViewItem(new string[columnCount]);
                row.Tag = node;
                SetRowText(row);
                // Updates to the node now rewrite this row; DelRows and List_ListCleared undo the
                // hook.
                Follow(node, true);
                Items.Add(row);
            }
            EndUpdate();
            UpdateButtons();
        }

        protected void DelRows(TNode[] nodes)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => DelRows(nodes)));
                return;
            }
            // ToArray takes a snapshot, because removing rows while enumerating Items would change
            // the collection being walked. A row matches when nodes contains its Tag.
            foreach (var row in Items.Cast<ListViewItem>().Where(x => nodes.Contains((TNode)x.Tag)).ToArray())
            {
                Follow((TNode)row.Tag, false);
                Items.Remove(row);
            }
            UpdateButtons();
        }

        protected void List_ListCleared(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ListCleared(sender, e)));
                return;
            }
            // Every node is unhooked before the clear, so cleared nodes no longer refresh rows.
            foreach (ListViewItem row in Items)
            {
                Follow((TNode)row.Tag, false);
            }
            Items.Clear();
            UpdateButtons();
        }

        protected void Node_ItemUpdated(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => Node_ItemUpdated(sender, e)));
                return;
            }
            foreach (ListViewItem row in Items)
            {
                // The Tag is compared with the sender by reference, so only rows of the updated
                // node are rewritten.
                if (row.Tag == sender)
                {
                    SetRowText(row);
                }
            }
        }
    }
}

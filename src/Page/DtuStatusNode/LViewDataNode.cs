using System;
using System.Linq;
using System.Windows.Forms;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// 編集・削除を求められた通信子機（1件以上）
    /// </summary>
    public class LViewDataNodeEventArgs : EventArgs
    {
        public LViewDataNodeEventArgs(DataNode[] nodes)
        {
            DataNodes = nodes;
        }

        public DataNode[] DataNodes { get; }
    }

    /// <summary>
    /// 通信子機の一覧表示（型式, 製造番号, 有効, 経由ルート）。列はページのデザイナーが作る。
    /// DataNodeListのイベントに従って行を増減し、DataNode.ItemUpdatedで行を書き直す。
    /// リストのイベントはワーカースレッドから来ることがあるので、UIスレッドに移して処理する。
    /// </summary>
    public class LViewDataNode : ListView
    {
        private Button btnDel;
        private Button btnEdit;

        /// <summary>
        /// [イベント] 選択された子機の編集要求
        /// </summary>
        public event EventHandler<LViewDataNodeEventArgs> EditRequested;

        /// <summary>
        /// [イベント] 選択された子機の削除要求
        /// </summary>
        public event EventHandler<LViewDataNodeEventArgs> DelRequested;

        public LViewDataNode()
        {
            SelectedIndexChanged += (s, e) => UpdateButtons();
            DoubleClick += (s, e) => RequestEdit();
            KeyDown += LViewDataNode_KeyDown;
        }

        public void SetDelButton(Button btn)
        {
            btnDel = btn;
            btnDel.Click += (s, e) => RequestDel();
            UpdateButtons();
        }

        public void SetEditButton(Button btn)
        {
            btnEdit = btn;
            btnEdit.Click += (s, e) => RequestEdit();
            UpdateButtons();
        }

        public void Init(DataNodeList list)
        {
            list.ItemAdded += List_ItemAdded;
            list.ItemDeleted += List_ItemDeleted;
            list.ListCleared += List_ListCleared;
            AddRows(list.GetArray());
        }

        /// <summary>
        /// 先頭行を選択する（行がなければ選択なし）
        /// </summary>
        public void SelectTopItem()
        {
            SelectedItems.Clear();
            if (Items.Count > 0)
            {
                Items[0].Selected = true;
                Items[0].Focused = true;
                Items[0].EnsureVisible();
            }
            UpdateButtons();
        }

        private DataNode[] SelectedNodes()
        {
            return SelectedItems.Cast<ListViewItem>().Select(x => (DataNode)x.Tag).ToArray();
        }

        private void RequestEdit()
        {
            var nodes = SelectedNodes();
            if (nodes.Length > 0)
            {
                EditRequested?.Invoke(this, new LViewDataNodeEventArgs(nodes));
            }
        }

        private void RequestDel()
        {
            var nodes = SelectedNodes();
            if (nodes.Length > 0)
            {
                DelRequested?.Invoke(this, new LViewDataNodeEventArgs(nodes));
            }
        }

        private void LViewDataNode_KeyDown(object sender, KeyEventArgs e)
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

        private void List_ItemAdded(object sender, DataNodeListEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ItemAdded(sender, e)));
                return;
            }
            AddRows(e.DataNodes);
        }

        private void List_ItemDeleted(object sender, DataNodeListEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ItemDeleted(sender, e)));
                return;
            }
            foreach (var row in Items.Cast<ListViewItem>().Where(x => e.DataNodes.Contains((DataNode)x.Tag)).ToArray())
            {
                ((DataNode)row.Tag).ItemUpdated -= Node_ItemUpdated;
                Items.Remove(row);
            }
            UpdateButtons();
        }

        private void List_ListCleared(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ListCleared(sender, e)));
                return;
            }
            foreach (ListViewItem row in Items)
            {
                ((DataNode)row.Tag).ItemUpdated -= Node_ItemUpdated;
            }
            Items.Clear();
            UpdateButtons();
        }

        private void Node_ItemUpdated(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => Node_ItemUpdated(sender, e)));
                return;
            }
            foreach (ListViewItem row in Items)
            {
                if (row.Tag == sender)
                {
                    SetRowText(row);
                }
            }
        }

        private void AddRows(DataNode[] nodes)
        {
            BeginUpdate();
            foreach (var node in nodes)
            {
                var row = new ListViewItem(new string[4]);
                row.Tag = node;
                SetRowText(row);
                node.ItemUpdated += Node_ItemUpdated;
                Items.Add(row);
            }
            EndUpdate();
            UpdateButtons();
        }

        private static void SetRowText(ListViewItem row)
        {
            var node = (DataNode)row.Tag;
            row.SubItems[0].Text = node.Product.GetText();
            row.SubItems[1].Text = node.SerialNum.ToString("X4");
            row.SubItems[2].Text = node.IsEnabled ? "有効" : "無効";
            row.SubItems[3].Text = GetRouteText(node.RadioRoute);
        }

        /// <summary>
        /// 経由ルートの表示（直接つながる子機は「直接」）
        /// </summary>
        private static string GetRouteText(int[] route)
        {
            if (route == null || route.Length == 0)
            {
                return "直接";
            }
            return string.Join(" -> ", Array.ConvertAll(route, x => x.ToString("X4")));
        }
    }
}

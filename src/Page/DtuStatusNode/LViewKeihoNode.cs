using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// 編集・削除を求められた警報・中継子機（1件以上）
    /// </summary>
    public class LViewKeihoNodeEventArgs : EventArgs
    {
        public LViewKeihoNodeEventArgs(KeihoNode[] nodes)
        {
            KeihoNodes = nodes;
        }

        public KeihoNode[] KeihoNodes { get; }
    }

    /// <summary>
    /// 警報・中継子機の一覧表示（型式, 製造番号, 有効, 電源電圧, 通信異常, 定期パケット最終受信）。
    /// 列はページのデザイナーが作る。KeihoNodeListのイベントに従って行を増減し、
    /// KeihoNode.ItemUpdatedで行を書き直す。リストのイベントはUIスレッドに移して処理する。
    /// </summary>
    public class LViewKeihoNode : ListView
    {
        private Button btnDel;
        private Button btnEdit;

        /// <summary>
        /// [イベント] 選択された子機の編集要求
        /// </summary>
        public event EventHandler<LViewKeihoNodeEventArgs> EditRequested;

        /// <summary>
        /// [イベント] 選択された子機の削除要求
        /// </summary>
        public event EventHandler<LViewKeihoNodeEventArgs> DelRequested;

        public LViewKeihoNode()
        {
            SelectedIndexChanged += (s, e) => UpdateButtons();
            DoubleClick += (s, e) => RequestEdit();
            KeyDown += LViewKeihoNode_KeyDown;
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

        public void Init(KeihoNodeList list)
        {
            list.ItemAdded += List_ItemAdded;
            list.ItemDeleted += List_ItemDeleted;
            list.ListCleared += List_ListCleared;
            AddRows(list.GetArray());
        }

        /// <summary>
        /// 型式、製造番号の順に並べる
        /// </summary>
        public void ExecSort()
        {
            ListViewItemSorter = new RowComparer();
            Sort();
            ListViewItemSorter = null;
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

        private KeihoNode[] SelectedNodes()
        {
            return SelectedItems.Cast<ListViewItem>().Select(x => (KeihoNode)x.Tag).ToArray();
        }

        private void RequestEdit()
        {
            var nodes = SelectedNodes();
            if (nodes.Length > 0)
            {
                EditRequested?.Invoke(this, new LViewKeihoNodeEventArgs(nodes));
            }
        }

        private void RequestDel()
        {
            var nodes = SelectedNodes();
            if (nodes.Length > 0)
            {
                DelRequested?.Invoke(this, new LViewKeihoNodeEventArgs(nodes));
            }
        }

        private void LViewKeihoNode_KeyDown(object sender, KeyEventArgs e)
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

        private void List_ItemAdded(object sender, KeihoNodeListEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ItemAdded(sender, e)));
                return;
            }
            AddRows(e.KeihoNodes);
        }

        private void List_ItemDeleted(object sender, KeihoNodeListEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ItemDeleted(sender, e)));
                return;
            }
            foreach (var row in Items.Cast<ListViewItem>().Where(x => e.KeihoNodes.Contains((KeihoNode)x.Tag)).ToArray())
            {
                ((KeihoNode)row.Tag).ItemUpdated -= Node_ItemUpdated;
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
                ((KeihoNode)row.Tag).ItemUpdated -= Node_ItemUpdated;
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

        private void AddRows(KeihoNode[] nodes)
        {
            BeginUpdate();
            foreach (var node in nodes)
            {
                var row = new ListViewItem(new string[6]);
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
            var node = (KeihoNode)row.Tag;
            row.SubItems[0].Text = node.Product.GetText();
            row.SubItems[1].Text = node.SerialNum.ToString("X4");
            row.SubItems[2].Text = node.IsEnabled ? "有効" : "無効";
            row.SubItems[3].Text = node.BattValue.ToString("0.0") + "V";
            row.SubItems[4].Text = node.IsLost ? "異常" : "正常";
            // 一度も受信していない子機は空欄
            row.SubItems[5].Text = (node.Timestamp == DateTime.MinValue) ? "" : node.Timestamp.ToString("yyyy/MM/dd HH:mm:ss");
        }

        private class RowComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                var a = (KeihoNode)((ListViewItem)x).Tag;
                var b = (KeihoNode)((ListViewItem)y).Tag;
                int ret = a.Product.CompareTo(b.Product);
                return (ret != 0) ? ret : a.SerialNum.CompareTo(b.SerialNum);
            }
        }
    }
}

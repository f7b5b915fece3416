/*
 * Lists alarm and relay nodes in six columns: product, serial number, enabled state, supply
 * voltage, link state and last periodic packet time. It fills in the LViewNodes hooks. Init
 * follows a KeihoNodeList, Follow ties each node's ItemUpdated to the shared row refresh, and edit
 * and delete requests become events with the selected nodes. ExecSort orders the rows once, by
 * product and then serial number, on request.
 */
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
    public class LViewKeihoNode : LViewNodes<KeihoNode>
    {
        /// <summary>
        /// [イベント] 選択された子機の編集要求
        /// </summary>
        public event EventHandler<LViewKeihoNodeEventArgs> EditRequested;

        /// <summary>
        /// [イベント] 選択された子機の削除要求
        /// </summary>
        public event EventHandler<LViewKeihoNodeEventArgs> DelRequested;

        /// <summary>
        /// Six matches the SubItems indices 0 to 5 written by SetRowText.
        /// </summary>
        public LViewKeihoNode() : base(6)
        {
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
            // The sorter is set only for this call and cleared afterwards, so rows added later are
            // appended rather than kept sorted.
            ListViewItemSorter = new RowComparer();
            Sort();
            ListViewItemSorter = null;
        }

        private void List_ItemAdded(object sender, KeihoNodeListEventArgs e)
        {
            AddRows(e.KeihoNodes);
        }

        private void List_ItemDeleted(object sender, KeihoNodeListEventArgs e)
        {
            DelRows(e.KeihoNodes);
        }

        protected override void OnEditRequested(KeihoNode[] nodes)
        {
            EditRequested?.Invoke(this, new LViewKeihoNodeEventArgs(nodes));
        }

        protected override void OnDelRequested(KeihoNode[] nodes)
        {
            DelRequested?.Invoke(this, new LViewKeihoNodeEventArgs(nodes));
        }

        protected override void Follow(KeihoNode node, bool on)
        {
            if (on)
            {
                node.ItemUpdated += Node_ItemUpdated;
            }
            else
            {
                node.ItemUpdated -= Node_ItemUpdated;
            }
        }

        protected override void SetRowText(ListViewItem row)
        {
            var node = (KeihoNode)row.Tag;
            row.SubItems[0].Text = node.Product.GetText();
            row.SubItems[1].Text = node.SerialNum.ToString("X4");
            row.SubItems[2].Text = node.IsEnabled ? "有効" : "無効";
            // One decimal place, so 3.04 shows as "3.0V".
            row.SubItems[3].Text = node.BattValue.ToString("0.0") + "V";
            // IsLost true shows as abnormal; otherwise the link shows as normal.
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
                // Product decides first and the serial number breaks ties, so two nodes of one
                // product with 0x0005 and 0x0002 sort as 0002, then 0005.
                return (ret != 0) ? ret : a.SerialNum.CompareTo(b.SerialNum);
            }
        }
    }
}

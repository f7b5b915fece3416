/*
 * Lists data nodes in four columns: product, serial number, enabled state and relay route. It
 * fills in the node-specific parts of LViewNodes. Init ties the rows to a DataNodeList's events
 * and loads its current nodes. Follow hooks each node's ItemUpdated so that the shared handler
 * rewrites its row through SetRowText. Edit and delete requests from the base are raised as events
 * carrying the selected nodes.
 */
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
    public class LViewDataNode : LViewNodes<DataNode>
    {
        /// <summary>
        /// [イベント] 選択された子機の編集要求
        /// </summary>
        public event EventHandler<LViewDataNodeEventArgs> EditRequested;

        /// <summary>
        /// [イベント] 選択された子機の削除要求
        /// </summary>
        public event EventHandler<LViewDataNodeEventArgs> DelRequested;

        /// <summary>
        /// Four matches the SubItems indices 0 to 3 written by SetRowText.
        /// </summary>
        public LViewDataNode() : base(4)
        {
        }

        public void Init(DataNodeList list)
        {
            list.ItemAdded += List_ItemAdded;
            list.ItemDeleted += List_ItemDeleted;
            list.ListCleared += List_ListCleared;
            // Nodes already in the list are added here; later changes arrive through the events
            // hooked just above.
            AddRows(list.GetArray());
        }

        private void List_ItemAdded(object sender, DataNodeListEventArgs e)
        {
            AddRows(e.DataNodes);
        }

        private void List_ItemDeleted(object sender, DataNodeListEventArgs e)
        {
            DelRows(e.DataNodes);
        }

        protected override void OnEditRequested(DataNode[] nodes)
        {
            // The base calls this only when at least one row is selected.
            EditRequested?.Invoke(this, new LViewDataNodeEventArgs(nodes));
        }

        protected override void OnDelRequested(DataNode[] nodes)
        {
            DelRequested?.Invoke(this, new LViewDataNodeEventArgs(nodes));
        }

        protected override void Follow(DataNode node, bool on)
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
            var node = (DataNode)row.Tag;
            row.SubItems[0].Text = node.Product.GetText();
            // X4 pads to four hex digits, so 0x1A shows as "001A".
            row.SubItems[1].Text = node.SerialNum.ToString("X4");
            row.SubItems[2].Text = node.IsEnabled ? "有効" : "無効";
            row.SubItems[3].Text = GetRouteText(node.RadioRoute);
        }

        /// <summary>
        /// 経由ルートの表示（直接つながる子機は「直接」）
        /// </summary>
        private static string GetRouteText(int[] route)
        {
            // Null and empty both mean a direct link; {0x12, 0xAB} shows as "0012 -> 00AB".
            if (route == null || route.Length == 0)
            {
                return "直接";
            }
            return string.Join(" -> ", Array.ConvertAll(route, x => x.ToString("X4")));
        }
    }
}

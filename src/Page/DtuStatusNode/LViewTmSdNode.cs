/*
 * Keeps one five-column row per logger of a TmSdNodeList and makes the rows follow that list. Init
 * adds rows for the nodes already in the list and subscribes to its add and clear events. Their
 * handlers move onto the UI thread with a blocking Invoke before they touch Items. Each row holds
 * its node in Tag, and SetRowText builds all cell text from that node.
 */
using System;
using System.Windows.Forms;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// データロガーの一覧表示（製造番号, 倍周期, 最終更新, メモリ位置A, メモリ位置B）。
    /// 列はページのデザイナーが作る。TmSdNodeListのイベントに従って行を入れ替える。
    /// リストのイベントはUIスレッドに移して処理する。
    /// </summary>
    public class LViewTmSdNode : ListView
    {
        /// <summary>
        /// Call once per list: each call adds another pair of handlers and another copy of every
        /// current row.
        /// </summary>
        public void Init(TmSdNodeList list)
        {
            list.ItemAdded += List_ItemAdded;
            list.ListCleared += List_ListCleared;
            foreach (var node in list.GetEnum())
            {
                AddRow(node);
            }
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
        }

        private void List_ItemAdded(object sender, TmSdNodeListEventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the raising thread until the re-entered call, now on the UI
                // thread, has added the row.
                Invoke(new MethodInvoker(() => List_ItemAdded(sender, e)));
                return;
            }
            AddRow(e.TmSdNode);
        }

        private void List_ListCleared(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => List_ListCleared(sender, e)));
                return;
            }
            Items.Clear();
        }

        private void AddRow(TmSdNode node)
        {
            // Five empty cells are made up front so SetRowText can write SubItems[0] to [4] by
            // index.
            var row = new ListViewItem(new string[5]);
            row.Tag = node;
            SetRowText(row);
            Items.Add(row);
        }

        private static void SetRowText(ListViewItem row)
        {
            var node = (TmSdNode)row.Tag;
            // D6 pads with zeros to six digits, e.g. 42 becomes 000042.
            row.SubItems[0].Text = node.SerialNum.ToString("D6");
            row.SubItems[1].Text = node.IsMulti ? "倍周期" : "通常";
            // 一度も更新していないロガーは空欄
            row.SubItems[2].Text = (node.LastUpdate == DateTime.MinValue) ? "" : node.LastUpdate.ToString("yyyy/MM/dd HH:mm:ss");
            row.SubItems[3].Text = node.MemPosA.ToString();
            row.SubItems[4].Text = node.MemPosB.ToString();
        }
    }
}

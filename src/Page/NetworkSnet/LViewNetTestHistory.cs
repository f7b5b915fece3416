/*
 * A ListView that mirrors an SnetTestHistory. Init fills one row per item and subscribes to the
 * model's ItemAdded and ItemDeleted events, and from then on those events add and remove rows.
 * Each row keeps its SnetTestItem in Tag, which is how a selection is turned back into history
 * items. The registered buttons and the Delete key only raise DelRequested or ReTestRequested with
 * the selected items, so the rows change only once a handler changes the model. RefreshButtons
 * keeps both buttons in step with the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// Carries the history items a request applies to; the array is kept as passed, not copied.
    /// </summary>
    public class LViewSnetTestHistoryEventArgs : EventArgs
    {
        public LViewSnetTestHistoryEventArgs(SnetTestItem[] obj)
        {
            SnetTestItems = obj;
        }
        public SnetTestItem[] SnetTestItems { get; }
    }

    /// <summary>
    /// 通信テストの実行履歴（列：実行時刻、通信ルート、エラー率）
    /// 行は履歴のイベントで増減し、削除・再テストは要求イベントでページに任せる。
    /// </summary>
    public class LViewNetTestHistory : ListView
    {
        // 選択行がある時だけ使えるボタン
        private Button btnDel;
        private Button btnReTest;

        /// <summary>
        /// [イベント] 再テストの要求（選択行、1行以上）
        /// </summary>
        public event EventHandler<LViewSnetTestHistoryEventArgs> ReTestRequested;

        /// <summary>
        /// [イベント] 削除の要求（選択行、1行以上）
        /// </summary>
        public event EventHandler<LViewSnetTestHistoryEventArgs> DelRequested;

        /// <summary>
        /// [プロパティ] フォーカスのある選択行の履歴（なければnull）
        /// </summary>
        public SnetTestItem FocusedSnetTestItem
        {
            // A row can stay focused after it is deselected, so both conditions are checked; the
            // cast relies on every row's Tag being set by CreateRow.
            get
            {
                if (FocusedItem == null || FocusedItem.Selected == false)
                    return null;
                return (SnetTestItem)FocusedItem.Tag;
            }
        }

        // 削除ボタンの登録
        public void SetDelButton(Button btn)
        {
            btnDel = btn;
            // Each call attaches another Click handler, so a button should be registered once.
            btnDel.Click += (s, e) => RequestDel();
            RefreshButtons();
        }

        // 再テストボタンの登録
        public void SetReTestButton(Button btn)
        {
            btnReTest = btn;
            btnReTest.Click += (s, e) =>
            {
                SnetTestItem[] items = GetSelectedItems();
                // An empty selection raises nothing, so subscribers always receive at least one
                // item.
                if (items.Length > 0)
                    ReTestRequested?.Invoke(this, new LViewSnetTestHistoryEventArgs(items));
            };
            RefreshButtons();
        }

        // 履歴を表示し、以後その増減に従う
        public void Init(SnetTestHistory model)
        {
            // These handlers are added on every call and are never removed here.
            model.ItemAdded += Model_ItemAdded;
            model.ItemDeleted += Model_ItemDeleted;

            BeginUpdate();
            Items.Clear();
            foreach (SnetTestItem item in model.GetEnum())
            {
                Items.Add(CreateRow(item));
            }
            EndUpdate();
            RefreshButtons();
        }

        // 最終行を選択
        public void SelectLastItem()
        {
            if (Items.Count == 0)
                return;

            // Clearing first leaves the last row as the only selected one.
            SelectedItems.Clear();
            ListViewItem last = Items[Items.Count - 1];
            last.Focused = true;
            last.Selected = true;
            last.EnsureVisible();
        }

        /// <summary>
        /// 通信ルートの表示文字列："DTU > 5002 > 5003"
        /// </summary>
        public static string GetRouteText(int[] route)
        {
            if (route == null || route.Length == 0)
                return "DTU";

            // Each hop is four upper-case hex digits: { 0x5002, 0x5003 } gives "DTU > 5002 >
            // 5003", and 10 gives "000A".
            return "DTU > " + string.Join(" > ", Array.ConvertAll(route, x => x.ToString("X4")));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RefreshButtons();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Uses the same path as the delete button, so it does nothing without a selection.
            if (e.KeyCode == Keys.Delete)
                RequestDel();
        }

        private void Model_ItemAdded(object sender, SnetTestHistoryEventArgs e)
        {
            // The new test becomes the only selected row, so its results show at once.
            SelectedItems.Clear();
            // Rows are appended in event order, so the event's last item becomes the last row,
            // which SelectLastItem then selects.
            foreach (SnetTestItem item in e.Items)
            {
                Items.Add(CreateRow(item));
            }
            SelectLastItem();
        }

        private void Model_ItemDeleted(object sender, SnetTestHistoryEventArgs e)
        {
            List<SnetTestItem> deleted = new List<SnetTestItem>(e.Items);
            // Walks backwards so RemoveAt does not shift rows not yet checked; matching uses the
            // items' Equals through List.Contains.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (deleted.Contains((SnetTestItem)Items[i].Tag))
                    Items.RemoveAt(i);
            }
            // The removed rows may have been the whole selection, so the buttons are re-evaluated.
            RefreshButtons();
        }

        private void RequestDel()
        {
            SnetTestItem[] items = GetSelectedItems();
            if (items.Length > 0)
                DelRequested?.Invoke(this, new LViewSnetTestHistoryEventArgs(items));
        }

        private SnetTestItem[] GetSelectedItems()
        {
            SnetTestItem[] items = new SnetTestItem[SelectedItems.Count];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = (SnetTestItem)SelectedItems[i].Tag;
            }
            return items;
        }

        private void RefreshButtons()
        {
            bool selected = SelectedItems.Count > 0;
            if (btnDel != null) btnDel.Enabled = selected;
            if (btnReTest != null) btnReTest.Enabled = selected;
        }

        private ListViewItem CreateRow(SnetTestItem item)
        {
            // エラー率は失敗回数と回数も添える：例 "30.0%（3/10回）"
            int failed = (int)Math.Round(item.ErrorRate * item.TestCount / 100.0);

            ListViewItem row = new ListViewItem(item.Timestamp.ToString("yyyy/MM/dd HH:mm:ss"));
            row.SubItems.Add(GetRouteText(item.RadioRoute));
            row.SubItems.Add(string.Format("{0:0.0}%（{1}/{2}回）", item.ErrorRate, failed, item.TestCount));
            // The model item in Tag is how every selection is mapped back to history items.
            row.Tag = item;
            return row;
        }
    }
}

/*
 * A read-only table of receive levels per section. The constructor adds five fixed columns, and
 * each ViewTestResults call replaces every row with one row per result, so earlier results never
 * remain beside new ones.
 */
using System;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkSnet
{
    /// <summary>
    /// 通信テストの区間ごとの受信レベル（デバッグモードでのみ表示される）
    /// </summary>
    public class LViewTestResult : ListView
    {
        public LViewTestResult()
        {
            Columns.Add("方向", 80);
            Columns.Add("受信端末", 120);
            Columns.Add("受信レベル 平均", 160);
            Columns.Add("最大", 120);
            Columns.Add("最小", 120);
        }

        // テスト結果の表示（nullなら空にする）
        public void ViewTestResults(SnetTestResult[] results)
        {
            // Repainting is suspended so the clear and the refill show as one change.
            BeginUpdate();
            Items.Clear();
            if (results != null)
            {
                foreach (SnetTestResult result in results)
                {
                    // Node 1 is the DTU itself.
                    ListViewItem row = new ListViewItem(result.Way);
                    // Other IDs show as "No." plus four hex digits; for example, 0x5002 gives
                    // "No.5002".
                    row.SubItems.Add(result.NodeID == 1 ? "DTU" : "No." + result.NodeID.ToString("X4"));
                    row.SubItems.Add(result.RssiAve + " dBm");
                    row.SubItems.Add(result.RssiMax + " dBm");
                    row.SubItems.Add(result.RssiMin + " dBm");
                    Items.Add(row);
                }
            }
            EndUpdate();
        }
    }
}

using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.SnetScanIO;
using DTUCon.Src.IO.SnetTestIO;
using DTUCon.Src.Model;
using DTUCon.Src.Page.NetworkSnet;
using Xunit;

namespace DTUCon.Tests
{
	public class SnetTests
	{
		// 5002: direct, a logger on port 0, a HUB with a silent logger on port 1, a HUB in error on port 2;
		// 5003: behind 5002, loses 30% of the test exchanges; 5004: silent, behind 5002; 5005: disabled.
		const string State = "{\"serial\": 4660, \"snet_delay\": 0,"
			+ " \"data_nodes\": ["
			+ "{\"serial\": 20482, \"product\": 2, \"enabled\": true, \"route\": [], \"batt\": 3.6, \"rssi\": -55,"
			+ " \"ports\": [123456, {\"hub\": 12289, \"batt\": 3.3, \"ports\": [null, 123457]}, {\"hub\": 12290, \"error\": true}, null]},"
			+ "{\"serial\": 20483, \"product\": 2, \"enabled\": true, \"route\": [20482], \"rssi\": -70, \"loss\": 30},"
			+ "{\"serial\": 20484, \"product\": 2, \"enabled\": true, \"route\": [20482], \"answers\": false},"
			+ "{\"serial\": 20485, \"product\": 2, \"enabled\": false, \"route\": []}],"
			+ " \"loggers\": [{\"serial\": 123456, \"multi\": true, \"interval_a\": 10, \"interval_b\": 120, \"batt\": 3.1},"
			+ " {\"serial\": 123457, \"answers\": false}]}";

		/// <summary>
		/// The test body itself occupies the UI thread, so DoEvents is what lets queued UI work and
		/// invokes from background tasks run. After 15 s it returns without failing, and the
		/// assertions that follow report the miss.
		/// </summary>
		static void Pump(Func<bool> done)
		{
			var sw = Stopwatch.StartNew();
			while ( !done() && sw.ElapsedMilliseconds < 15000 ) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// The search is recursive through child controls. If no control has that name, the empty
		/// array makes the [0] index throw.
		/// </summary>
		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Runs a test on the shown main window with the DTU port set to port; every modal dialog that
		/// shows is handed to answer. Afterwards the window goes back to the top with the port setting
		/// the user had.
		/// </summary>
		static void WithMain(string port, Action<Form> answer, Action<FormMain> test)
		{
			TestMain.Run(() => {
				var form = TestMain.Form;
				// This timer ticks on the UI thread, including inside a dialog's nested modal
				// loop, so dialogs opened during test() still get answered.
				using ( var timer = new System.Windows.Forms.Timer() { Interval = 100 } ) {
					timer.Tick += (s, e) => {
						// The list is snapshotted because answering a dialog can close it and
						// change Application.OpenForms while it is being enumerated.
						foreach ( Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToArray() ) {
							answer(f);
						}
					};
					string saved = Program.AppConfig.LastPortName;
					Program.AppConfig.LastPortName = port;
					timer.Start();
					try {
						Find<Button>(PageBuf.PageTopMenu, "btnNetworkSnet").PerformClick();
						test(form);
					}
					finally {
						timer.Stop();
						// These steps run in finally so the next test starts from the top menu
						// with the user's port, even when an assertion failed.
						PageManager.BackToTop();
						Program.AppConfig.LastPortName = saved;
					}
				}
			});
		}

		[Fact]
		public void ScanPage_ReportsSilentNodeAsErrorAndHistoryReopensIt()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				// Every modal dialog in this test is answered Yes.
				WithMain(dtu.PortName, f => f.DialogResult = DialogResult.Yes, form => {
					Find<Button>(PageBuf.PageNetworkSnetSelect, "btnScan").PerformClick();
					var txtReport = Find<TextBox>(PageBuf.PageNetScanReport, "txtReport");
					// A finished scan adds one history item, so the count taken here tells Pump
					// when the scan is done.
					int before = Program.SnetScanHistory.GetEnum().Count();
					PageBuf.PageNetScanReport.OnNextClicked();
					Pump(() => Program.SnetScanHistory.GetEnum().Count() > before);

					SnetScanItem item = Program.SnetScanHistory.GetEnum().Last();
					Assert.True(item.IsError);
					// 20484 is 0x5004, which has answers false in State and is reached through
					// 0x5002. It is reported with no voltage and with 5002 as the node that
					// answered.
					Assert.Contains("No.5004 --.-V [ 5002 ]", txtReport.Text);
					Assert.Contains("無線通信の応答なし", txtReport.Text);
					Assert.Contains("応答端末 No.5002", txtReport.Text);
					Assert.Contains("CH2....HUB", txtReport.Text);

					PageManager.BackToPrev();
					Find<Button>(PageBuf.PageNetworkSnetSelect, "btnScanHistory").PerformClick();
					var list = Find<ListView>(PageBuf.PageNetScanHistory, "cLView");
					// The DTU serial 4660 appears as its hex form 1234.
					Assert.Equal(new[] { "1234", "エラーあり" }, new[] { list.SelectedItems[0].SubItems[1].Text, list.SelectedItems[0].SubItems[2].Text });
					PageBuf.PageNetScanHistory.OnNextClicked();
					Assert.Same(PageBuf.PageNetScanReport, PageManager.SelectedPage);
					Assert.Equal(item.Report, txtReport.Text);
				});
			}
		}

		[Fact]
		public void Scan_FillsTreeWithHubAndLoggerAndMarksSilentNode()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				var list = new SnetTreeList();
				var scanner = new NetScanner(list);

				Assert.Equal("", scanner.Scan(CancellationToken.None));

				Assert.Equal(0x1234, scanner.SerialNum);
				Assert.True(scanner.IsError);
				SnetTreeItem[][] bodies = list.GetEnum().Select(b => b.GetEnum().ToArray()).ToArray();
				// The four data_nodes in State give four bodies in list order.
				Assert.Equal(4, bodies.Length);

				SnetTreeItem dtk = bodies[0][0];
				Assert.Equal(SnetRet.OK, dtk.SnetResult);
				// Ports map as logger to "T", hub to "H", hub with error to "E", and null to "".
				Assert.Equal(new[] { "T", "H", "E", "" }, dtk.PortStatus);
				Assert.Equal(123456, dtk.GetTmSd(0).SerialNum);
				Assert.Equal(TmSdType.Multi, dtk.GetTmSd(0).Type);
				SnetTreeItem hub = bodies[0][1];
				Assert.Equal(ProductID.HUB, hub.ProductID);
				Assert.Equal(0x3001, hub.SerialNum);
				Assert.Equal(new[] { "", "T" }, hub.PortStatus);
				// Logger 123457 on hub port 1 has answers false, so that port times out.
				Assert.Equal(SnetRet.TmSdTimeout, hub.GetTmSd(1).SnetResult);

				SnetTreeItem silent = bodies[2][0];
				Assert.Equal(new[] { 0x5002 }, silent.RadioRoute);
				Assert.Equal(SnetRet.RadioTimeout, silent.SnetResult);
				Assert.Equal(0x5002, silent.SnetAnswerNode);
				Assert.False(bodies[3][0].IsEnabled);
			}
		}

		[Fact]
		public void Scan_CancelStopsBeforeNextNode()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				var list = new SnetTreeList();
				var scanner = new NetScanner(list);
				var cancel = new CancellationTokenSource();
				// Cancelling once the status text names 5003 lets that node finish, and the check
				// before the next node stops the scan.
				scanner.StatusInfo += (s, e) => { if ( e.Text.Contains("5003") ) cancel.Cancel(); };

				Assert.Equal("", scanner.Scan(cancel.Token));

				// Only 5002 and 5003 were scanned. Scan still returns "" after a cancel.
				Assert.Equal(2, list.GetEnum().Count());
			}
		}

		[Fact]
		public void TestPage_AlongRoute_AddsRowWithErrorRate_RetestAndDelete()
		{
			var routes = new System.Collections.Generic.List<string>();
			// The test dialog's route box is recorded on each open. The first open is empty and
			// gets the route 5002 > 5003, and any other dialog is answered Yes.
			Action<Form> answer = f => {
				var dlg = f as FormSnetTest;
				if ( dlg == null ) {
					f.DialogResult = DialogResult.Yes;
					return;
				}
				var txtRoute = Find<TextBox>(dlg, "txtRoute");
				routes.Add(txtRoute.Text);
				if ( txtRoute.Text == "" ) {
					txtRoute.Text = "5002 > 5003";
				}
				Find<Button>(dlg, "btnOK").PerformClick();
			};
			using ( var dtu = new StandIn("dtu.py", State) ) {
				WithMain(dtu.PortName, answer, form => {
					Find<Button>(PageBuf.PageNetworkSnetSelect, "btnTest").PerformClick();
					var page = PageBuf.PageNetTestHistory;
					var list = Find<ListView>(page, "cLView");
					int before = list.Items.Count;
					page.OnNextClicked();
					// The wait lasts until the new row exists and the loading dialog has closed.
					Pump(() => list.Items.Count > before && !form.LoadingDlg.Visible);

					ListViewItem row = list.Items[list.Items.Count - 1];
					Assert.Equal("DTU > 5002 > 5003", row.SubItems[1].Text);
					// The loss of 30 on 5003 over 10 exchanges gives 3 errors, shown as 30.0%
					// (3/10).
					Assert.Equal("30.0%（3/10回）", row.SubItems[2].Text);
					SnetTestItem item = Program.SnetTestHistory.GetEnum().Last();
					// The results go down through each hop and back up, with the DTU listed as
					// 0001.
					Assert.Equal(new[] { "下り5002", "下り5003", "上り5002", "上り0001" },
						item.TestResults.Select(r => r.Way + r.NodeID.ToString("X4")));
					// In State, 5003 has rssi -70.
					Assert.True(item.TestResults[1].RssiMax <= -68);
					var results = Find<ListView>(page, "cLViewTestResults");
					Assert.Equal(new[] { "No.5002", "No.5003", "No.5002", "DTU" },
						results.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text));

					Find<Button>(page, "btnReTest").PerformClick();
					Pump(() => list.Items.Count > before + 1 && !form.LoadingDlg.Visible);
					// The retest reopened the dialog with the previous route already filled in.
					Assert.Equal(new[] { "", "5002 > 5003" }, routes);

					SnetTestItem retested = Program.SnetTestHistory.GetEnum().Last();
					Find<Button>(page, "btnDel").PerformClick();
					// Deleting the retest row leaves the first new row only.
					Assert.Equal(before + 1, list.Items.Count);
					Assert.DoesNotContain(retested, Program.SnetTestHistory.GetEnum());
				});
			}
		}

		[Fact]
		public void TestHistory_KeepsAtMostMaxCountInModelAndView()
		{
			TestMain.Run(() => {
				var history = new SnetTestHistory();
				using ( var view = new LViewNetTestHistory() ) {
					view.Init(history);
					SnetTestItem first = null;
					// With <= the loop adds MaxCount + 1 items, one more than the history keeps,
					// so the oldest must be dropped.
					for ( int i = 0; i <= SnetTestHistory.MaxCount; i++ ) {
						var item = new SnetTestItem() { Timestamp = DateTime.Now, TestCount = 10, ErrorRate = 10, RadioRoute = new[] { 0x5002 } };
						first = first ?? item;
						history.Add(item);
					}

					Assert.Equal(SnetTestHistory.MaxCount, history.GetEnum().Count());
					Assert.DoesNotContain(first, history.GetEnum());
					Assert.Equal(SnetTestHistory.MaxCount, view.Items.Count);
					// An ErrorRate of 10 over a TestCount of 10 is 1 error, shown as 10.0% (1/10).
					Assert.Equal("10.0%（1/10回）", view.Items[view.Items.Count - 1].SubItems[2].Text);
				}
			});
		}
	}
}

/*
 * UI tests for the calculation tool, the LTE pages and the debug pages for DTU and koki units.
 * Each test drives the shared FormMain through button clicks and PageManager, against a StandIn
 * started from dtu.py or koki.py. Pages in PageBuf, Program.AppConfig and Program.AntLvList carry
 * over from test to test. So ShowTop first returns to the top menu, and counts or labels are reset
 * or compared against a previous value. PumpUntil and Done keep the UI loop running while a page's
 * load or write finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DebugIO;
using DTUCon.Src.Model;
using DTUCon.Src.Page.Util;
using Xunit;

namespace DTUCon.Tests
{
	public class LteDebugTests
	{
		/// <summary>
		/// Searches all nested controls; indexing [0] throws when no control has that name.
		/// </summary>
		static Control Find(Control page, string name)
		{
			return page.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// The shared main window on the top menu (the in-house menu shown, as with /debug).
		/// </summary>
		static FormMain ShowTop()
		{
			FormMain form = TestMain.Form;
			// Earlier tests may have left another page selected.
			if ( PageManager.SelectedPage != PageBuf.PageTopMenu ) {
				PageManager.BackToTop();
			}
			// In WinForms, PerformClick raises Click only when the button can be selected, so the
			// hidden debug button is made visible before tests click it.
			Find(PageBuf.PageTopMenu, "btnDebugMode").Visible = true;
			return form;
		}

		static void Click(Control page, string name)
		{
			((Button)Find(page, name)).PerformClick();
		}

		/// <summary>
		/// Gives up after 10 s without failing; callers assert on the state afterwards.
		/// </summary>
		static void PumpUntil(Func<bool> done)
		{
			var sw = Stopwatch.StartNew();
			while ( !done() && sw.ElapsedMilliseconds < 10000 ) {
				Application.DoEvents();
			}
		}

		static string Done(Task<string> task)
		{
			PumpUntil(() => task.IsCompleted);
			// Reading Result on an unfinished task would block the UI thread, so a timeout fails
			// here instead.
			Assert.True(task.IsCompleted);
			return task.Result;
		}

		[Fact]
		public void CalcTool_DaysForTwoIntervalSets_EmptyIntervalRefused()
		{
			TestMain.Run(() => {
				var page = new PageCalcTool();
				var data = Find(page, "txtDataInterval");
				var teiki = Find(page, "txtTeikiInterval");
				var days = Find(page, "lblDays");

				// 19000mAh x 0.7 / (2.4 + 24 x 1.5 + 1 x 1.5) per day
				data.Text = "60";
				teiki.Text = "1440";
				// 13300 / 39.9 = 333.3, shown as 333.
				Assert.Equal("", page.Calculate());
				Assert.Equal("約 333 日", days.Text);

				// 19000mAh x 0.7 / (2.4 + 144 x 1.5 + 24 x 1.5) per day
				data.Text = "10";
				teiki.Text = "60";
				// 13300 / 254.4 = 52.3, shown as 52.
				Assert.Equal("", page.Calculate());
				Assert.Equal("約 52 日", days.Text);

				// With one interval empty, Calculate returns the not-entered message and blanks
				// the days label.
				teiki.Text = "";
				Assert.Equal("値が入力されていません。", page.Calculate());
				Assert.Equal("", days.Text);
			});
		}

		[Fact]
		public void LtePages_ShowAntennaReadingAndSimTextOfStandIn()
		{
			TestMain.Run(() => {
				// 4660 is 0x1234; each "sim" entry becomes one line of the SIM text box.
				const string state = "{\"serial\": 4660, \"lte_antlv\": 4, \"lte_rssi\": -65, \"sim\": [\"ICCID: 8981000000000000001\", \"TEL: 070-1111-2222\"]}";
				using ( var dtu = new StandIn("dtu.py", state) ) {
					FormMain form = ShowTop();
					Program.AppConfig.LastPortName = dtu.PortName;
					Click(PageBuf.PageTopMenu, "btnNetworkLte");
					// AntLvList is shared, so a new reading shows as growth over this count.
					int before = Program.AntLvList.GetEnum().Count();

					Click(PageBuf.PageNetworkLteSelect, "btnAntCheck");
					PumpUntil(() => Program.AntLvList.GetEnum().Count() > before && !form.LoadingDlg.Visible);

					AntLvItem item = Program.AntLvList.GetEnum().Last();
					Assert.Equal(4, item.AntLv);
					Assert.Equal(-65, item.Rssi);
					Assert.Equal(0x1234, item.SerialNum);
					var list = (ListView)Find(PageBuf.PageNetworkLteAntCheck, "cLView");
					// The RSSI column shows the value with " dBm" appended.
					Assert.Equal("-65 dBm", list.Items[0].SubItems[2].Text);

					// Back returns to the LTE select page, where the SIM button is clicked.
					form.BackButton.PerformClick();
					Click(PageBuf.PageNetworkLteSelect, "btnGetSim");
					var sim = Find(PageBuf.PageNetworkLteGetSim, "txtSim");
					PumpUntil(() => sim.Text != "" && !form.LoadingDlg.Visible);

					// The two sim entries are joined with CRLF.
					Assert.Equal("ICCID: 8981000000000000001\r\nTEL: 070-1111-2222", sim.Text);
				}
			});
		}

		[Fact]
		public void KokiLog_PageReadsAllBatches_ClearErases()
		{
			TestMain.Run(() => {
				// 120 distinct lines; seconds wrap with i % 60, but the 記録i part keeps each line
				// unique. Waiting for 記録120,A therefore waits for the last one.
				var logs = Enumerable.Range(1, 120).Select(i => "24/03/15 09:30:" + (i % 60).ToString("00") + " 記録" + i + ",A").ToArray();
				string state = "{\"serial\": 4660, \"type\": 4, \"logs\": [" + string.Join(",", logs.Select(l => "\"" + l + "\"")) + "]}";
				using ( var koki = new StandIn("koki.py", state) ) {
					FormMain form = ShowTop();
					Click(PageBuf.PageTopMenu, "btnDebugMode");
					Click(PageBuf.PageDebugSelect, "btnLog");
					var page = PageBuf.PageDebugLog;
					var txtLog = Find(page, "txtLog");
					Find(page, "cmbPortNum").Text = koki.PortName;

					// Next on the debug log page starts the read from the port typed into
					// cmbPortNum.
					form.NextButton.PerformClick();
					PumpUntil(() => txtLog.Text.Contains("記録120,A") && !form.LoadingDlg.Visible);

					// Every line appears in order, each followed by CRLF, and the page stores the
					// port it used in LastKokiPort.
					Assert.Equal(string.Join("\r\n", logs) + "\r\n", txtLog.Text);
					Assert.Equal(koki.PortName, Program.AppConfig.LastKokiPort);

					var reader = new KokiLogReader(koki.PortName);
					var read = new List<string>();
					// LogReaded hands over the lines read; after Clear, Read must return no error
					// and no lines.
					reader.LogReaded += (s, e) => read.AddRange(e.Logs);
					Assert.Equal("", reader.Clear());
					Assert.Equal("", reader.Read());
					Assert.Empty(read);
				}
			});
		}

		[Fact]
		public void PageDtu_WritesSerial_NextReadShowsIt()
		{
			TestMain.Run(() => {
				using ( var dtu = new StandIn("dtu.py", "{\"serial\": 4660}") ) {
					FormMain form = ShowTop();
					Program.AppConfig.LastPortName = dtu.PortName;
					Click(PageBuf.PageTopMenu, "btnDebugMode");
					Click(PageBuf.PageDebugSelect, "btnDTU");
					var page = PageBuf.PageDebugDTU;
					var lblSerialNum = Find(page, "lblSerialNum");
					Find(page, "txtSerialNum").Text = "0ABC";

					// The write updates the label. It is then blanked so that only the following
					// read can fill it again.
					Click(page, "btnWriteSerial");
					PumpUntil(() => lblSerialNum.Text == "0ABC" && !form.LoadingDlg.Visible);
					lblSerialNum.Text = "";
					form.NextButton.PerformClick();
					PumpUntil(() => lblSerialNum.Text != "" && !form.LoadingDlg.Visible);

					Assert.Equal("0ABC", lblSerialNum.Text);
					// The read also stores the serial in Program.DtuSerialNum.
					Assert.Equal(0x0ABC, Program.DtuSerialNum);
				}
			});
		}

		[Fact]
		public void PageKoki_RefusesUnitOfOtherType_WritesSerialToChosenType()
		{
			TestMain.Run(() => {
				// The unit reports type 2, not the type this page expects after btnHUB.
				using ( var koki = new StandIn("koki.py", "{\"serial\": 4660, \"type\": 2}") ) {
					FormMain form = ShowTop();
					Click(PageBuf.PageTopMenu, "btnDebugMode");
					Click(PageBuf.PageDebugSelect, "btnHUB");
					var page = PageBuf.PageDebugKOKI;
					Find(page, "cmbPortNum").Text = koki.PortName;
					Find(page, "txtSerialNum").Text = "0ABC";

					// The refused write returns an error naming the expected unit type. A fresh
					// read shows the serial still 0x1234.
					Assert.Contains("SW101-DTK", Done(page.WriteSerialNum()));
					var reader = new KokiReader(koki.PortName);
					Assert.Equal("", reader.Read());
					Assert.Equal(0x1234, reader.SerialNum);

					form.BackButton.PerformClick();
					// btnDTK opens the same page for the DTK type, so the port and serial are set
					// again before writing.
					Click(PageBuf.PageDebugSelect, "btnDTK");
					Find(page, "cmbPortNum").Text = koki.PortName;
					Find(page, "txtSerialNum").Text = "0ABC";
					Assert.Equal("", Done(page.WriteSerialNum()));
					Assert.Equal("", reader.Read());
					// This write succeeds: the unit now reports 0x0ABC as a DTK, and the page
					// label shows it.
					Assert.Equal(0x0ABC, reader.SerialNum);
					Assert.Equal(ProductID.DTK, reader.Type);
					Assert.Equal("0ABC", Find(page, "lblSerialNum").Text);
				}
			});
		}
	}
}

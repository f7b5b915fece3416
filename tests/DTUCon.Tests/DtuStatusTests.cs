/*
 * Tests reading DTU status from a StandIn started with dtu.py and a JSON state. The first test
 * reads it directly through DtuStatusReader. The second loads it through the status-log page on
 * the shared main form and pumps the UI loop until that page finishes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuStatusIO;
using DTUCon.Src.Model;
using Xunit;

namespace DTUCon.Tests
{
	public class DtuStatusTests
	{
		/// <summary>
		/// 4660 is 0x1234, and revision "0215" reads back as "2.15". Of the three log entries,
		/// "junk" is the one the page drops, leaving two logs.
		/// </summary>
		const string State = "{\"serial\": 4660, \"revision\": \"0215\", \"clock\": \"2024-03-15 09:30:45\", \"voltage\": 11.8, \"active\": false,"
			+ " \"logs\": [\"0001,240315093045,76,01,0000,34120215000000000000\", \"junk\", \"0006,240316100000,75,01,0000,\"]}";

		[Fact]
		public void StatusRead_GivesValuesOfStateFile()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				// The reader takes no port argument, so the shared config's last port is pointed
				// at the StandIn before it is built.
				Program.AppConfig.LastPortName = dtu.PortName;
				var reader = new DtuStatusReader();

				Assert.Equal("", reader.Read());

				Assert.Equal(0x1234, reader.SerialNum);
				Assert.Equal(0x1234, reader.DtuStatusInfo.SerialNum);
				Assert.Equal("2.15", reader.DtuStatusInfo.Version);
				Assert.Equal(11.8, reader.DtuStatusInfo.BattValue);
				Assert.False(reader.DtuStatusInfo.IsActive);
				// Only the date is compared, so the clock's time of day is not checked.
				Assert.Equal(new DateTime(2024, 3, 15), reader.DtuStatusInfo.Calendar.Date);
			}
		}

		[Fact]
		public void LogPage_Init_FillsLogListSkipsBadLineShowsDetail()
		{
			TestMain.Run(() => {
				using ( var dtu = new StandIn("dtu.py", State) ) {
					var form = TestMain.Form;
					// This test types the port into the main form's combo box instead of setting
					// the config.
					form.Controls.Find("cmbPortName", true)[0].Text = dtu.PortName;
					var page = PageBuf.PageDtuStatusLog;
					PageManager.Navigate(page);
					page.Init();
					var list = (ListView)page.Controls.Find("cLView", true)[0];
					var sw = Stopwatch.StartNew();
					// Waits up to 10 s for a selected row and a hidden loading dialog, calling
					// DoEvents so the UI loop keeps running meanwhile.
					while ( (list.SelectedItems.Count == 0 || form.LoadingDlg.Visible) && sw.ElapsedMilliseconds < 10000 ) {
						Application.DoEvents();
					}

					// Each row's Tag carries its Log.
					Log[] logs = list.Items.Cast<ListViewItem>().Select(x => (Log)x.Tag).ToArray();
					Assert.Equal(2, logs.Length);
					Assert.Equal(LogEvent.SysBoot, logs[0].Event);
					Assert.Equal(LogEvent.ActOff, logs[1].Event);
					Assert.Equal(logs[0].Name, list.Items[0].SubItems[1].Text);
					// The detail box matches the first row's Log.
					Assert.Equal(logs[0].Detail, page.Controls.Find("txtDetail", true)[0].Text);
					// Loading the page also leaves the serial in Program.DtuSerialNum.
					Assert.Equal(0x1234, Program.DtuSerialNum);
				}
			});
		}
	}
}

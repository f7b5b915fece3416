/*
 * Tests the main window's page navigation, the saving and loading of AppConfig to AppConfig.xml,
 * and the parsing and export of DTU log lines by Log.Create.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using Xunit;

namespace DTUCon.Tests
{
	public class ShellTests
	{
		[Fact]
		public void StartsOnTopMenu_MenuButtonNavigates_BackReturns()
		{
			TestMain.Run(() => {
				var form = TestMain.Form;
				{
					var btn = (Button)PageBuf.PageTopMenu.Controls.Find("btnUtilCalcTool", true)[0];
					btn.PerformClick();
					Assert.Same(PageBuf.PageCalcTool, PageManager.SelectedPage);
					// The Back button is visible once a page other than the top menu is shown.
					Assert.True(form.BackButton.Visible);

					form.BackButton.PerformClick();
					Assert.Same(PageBuf.PageTopMenu, PageManager.SelectedPage);
				}
			});
		}

		[Fact]
		public void AppConfig_SaveThenLoad_MissingFileKeepsDefaults()
		{
			string file = Path.Combine(Program.GetSystemPath(), "AppConfig.xml");
			string saved = File.Exists(file) ? File.ReadAllText(file) : null;
			try {
				// The user's AppConfig.xml is removed so Load meets a missing file, and the
				// finally block puts it back.
				if ( saved != null ) File.Delete(file);
				var cfg = new AppConfig();
				cfg.Load();
				// With no file, Load keeps the default port COM1.
				Assert.Equal("COM1", cfg.LastPortName);

				cfg.LastPortName = "/tmp/ttyDTU";
				cfg.LastKokiPort = "/tmp/ttyKOKI";
				cfg.WindowState = FormWindowState.Maximized;
				cfg.Save();

				var loaded = new AppConfig();
				loaded.Load();
				Assert.Equal("/tmp/ttyDTU", loaded.LastPortName);
				Assert.Equal("/tmp/ttyKOKI", loaded.LastKokiPort);
				Assert.Equal(FormWindowState.Maximized, loaded.WindowState);
			}
			finally {
				if ( saved != null ) File.WriteAllText(file, saved); else File.Delete(file);
			}
		}

		[Fact]
		public void Log_CreateExportRoundTrip_BadLineIsNull()
		{
			// The event and type codes come from the enums, formatted as 4 and 2 hex digits, so
			// the line matches whatever values they hold.
			string boot = string.Format("{0:X4},240315093045,7B,{1:X2},0001,34120105000000000000", (int)LogEvent.SysBoot, (int)LogType.Info);
			string rssi = string.Format("{0:X4},240316101500,24,{1:X2},0001,01020300000000000000", (int)LogEvent.SnetRssi, (int)LogType.Info);
			foreach ( string line in new[] { boot, rssi } ) {
				Log log = Log.Create(line);
				Assert.NotNull(log);
				// Export must give back the exact line that was parsed.
				Assert.Equal(line, log.Export());
				Assert.False(string.IsNullOrEmpty(log.Detail));
			}
			var sys = (LogSysBoot)Log.Create(boot);
			// Battery value and timestamp are read from the boot line's fields.
			Assert.Equal(12.3, sys.BattValue);
			Assert.Equal(new DateTime(2024, 3, 15, 9, 30, 45), sys.Timestamp);
			Assert.True(sys.IsActOn);

			// An unknown event code and a non-hex field both make Create return null instead of
			// throwing.
			Assert.Null(Log.Create("FFFF,240315093045,7B,01,0001,00"));
			Assert.Null(Log.Create(string.Format("{0:X4},240315093045,XX,01,0001,00", (int)LogEvent.SysBoot)));
		}
	}
}

using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

using DTUCon.Src;

namespace DTUCon.Tests
{
	/// <summary>
	/// One UI thread and one main window for every test. Windows Forms binds a control to the thread
	/// that made it, and xunit may run each test on another thread, so test bodies that touch the pages
	/// run through Run on this thread. The window is never closed: the pages are the single PageBuf
	/// instances, and closing it would dispose them.
	/// </summary>
	public static class TestMain
	{
		static Control marshal;
		static FormMain form;

		/// <summary>
		/// The main window on the top menu, shown on first use; the port set before that stays set.
		/// IO that an earlier test started is let finish first, and what it shows is closed.
		/// </summary>
		public static FormMain Form
		{
			get {
				if ( form == null ) {
					string port = Program.AppConfig.LastPortName;
					form = new FormMain();
					form.Show();
					Application.DoEvents();
					Program.AppConfig.LastPortName = port;
				}
				using ( var closer = new System.Windows.Forms.Timer() { Interval = 100 } ) {
					closer.Tick += (s, e) => {
						foreach ( Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToArray() ) {
							f.DialogResult = DialogResult.Cancel;
						}
					};
					closer.Start();
					var sw = Stopwatch.StartNew();
					while ( (form.LoadingDlg.Visible || sw.ElapsedMilliseconds < 300) && sw.ElapsedMilliseconds < 10000 ) {
						Application.DoEvents();
						Thread.Sleep(10);
					}
				}
				PageManager.Navigate(PageBuf.PageTopMenu);
				return form;
			}
		}

		/// <summary>
		/// Runs a test body on the UI thread and rethrows what it threw.
		/// </summary>
		public static void Run(Action body)
		{
			if ( marshal == null ) {
				// The test threads wait here on pool threads; more of them start at once so that the
				// pages' Task.Run work does not queue behind them.
				ThreadPool.SetMinThreads(32, 32);
				var ready = new ManualResetEventSlim();
				var ui = new Thread(() => {
					marshal = new Control();
					marshal.CreateControl();
					ready.Set();
					Application.Run();
				});
				ui.IsBackground = true;
				ui.SetApartmentState(ApartmentState.STA);
				ui.Start();
				ready.Wait();
			}
			Exception error = null;
			marshal.Invoke(new MethodInvoker(() => {
				try { body(); }
				catch ( Exception ex ) { error = ex; }
			}));
			if ( error != null ) {
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}
	}
}

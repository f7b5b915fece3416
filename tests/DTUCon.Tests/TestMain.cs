using System;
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
		/// The main window, shown on first use; the port set before that stays set.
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

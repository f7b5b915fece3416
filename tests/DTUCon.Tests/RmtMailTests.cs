/*
 * Tests the remote-mail feature: the account and device list stored as XML, and the subject and
 * body built for each request kind. It also covers sending through MailSender and the send page to
 * a local aiosmtpd started by SmtpServer. KeepFile restores the XML files the tests overwrite.
 * Tests that change Program.RmtAccount, RmtDeviceList or IsDebugMode undo the list and mode
 * changes in finally blocks. Request pages are reached through GoToSelectPage, which selects the
 * device row and moves on to the select page. AssertRequest and AssertSendGoesToHistory then go on
 * to the send page and compare its report or the server's printed mail with Body.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.MailIO;
using DTUCon.Src.Model;
using DTUCon.Src.Util;
using Xunit;

namespace DTUCon.Tests
{
	public class RmtMailTests
	{
		/// <summary>
		/// Debian's aiosmtpd on a free local port; Stop() returns what it printed (every mail).
		/// </summary>
		sealed class SmtpServer : IDisposable
		{
			/// <summary>
			/// The python process; its standard output is redirected so Stop can return what it
			/// printed.
			/// </summary>
			readonly Process proc;
			public int Port { get; }

			public SmtpServer()
			{
				Port = FreePort();
				var psi = new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + Port) {
					UseShellExecute = false, RedirectStandardOutput = true,
				};
				// Without this, Python buffers its output, and text still in the buffer is lost
				// when the process is killed.
				psi.EnvironmentVariables["PYTHONUNBUFFERED"] = "1";
				proc = Process.Start(psi);
				var sw = Stopwatch.StartNew();
				// Polls every 100 ms until a TCP connect succeeds, for up to 10 s. If the server
				// never answers, the constructor still returns, and the sends that follow fail.
				while ( sw.ElapsedMilliseconds < 10000 ) {
					try { using ( new TcpClient("127.0.0.1", Port) ) return; }
					catch ( SocketException ) { Thread.Sleep(100); }
				}
			}

			public string Stop()
			{
				// Killing closes the pipe, so ReadToEnd returns everything printed up to then.
				if ( !proc.HasExited ) proc.Kill();
				string printed = proc.StandardOutput.ReadToEnd();
				proc.WaitForExit();
				return printed;
			}

			public void Dispose()
			{
				// Checks HasExited first, so it can also run after Stop.
				if ( !proc.HasExited ) proc.Kill();
				proc.Dispose();
			}
		}

		static int FreePort()
		{
			// Port 0 lets the OS choose a free loopback port, which is released again before being
			// returned. With no listener on it, connections to it fail, and the tests use it as
			// the port with no server.
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		static RmtAccount LocalAccount(int port)
		{
			// Plain SMTP without authentication, matching the aiosmtpd started above.
			return new RmtAccount() {
				FromAddress = "pc@example.com", ReplyAddress = "reply@example.com",
				ServerName = "127.0.0.1", Port = port, SslType = SslType.None, IsUseAuth = false,
			};
		}

		static void Pump(Func<bool> done)
		{
			var sw = Stopwatch.StartNew();
			while ( !done() && sw.ElapsedMilliseconds < 30000 ) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static string Lf(string text)
		{
			// Reports and SMTP output are compared with line endings made uniform.
			return text.Replace("\r\n", "\n");
		}

		static string Body(string serial, params string[] cmd)
		{
			// Expected mail body: the start mark, the serial in hex, the device name, the reply
			// address, the command lines and the end mark. Lines are joined with CRLF and end with
			// one, so Body("1A2B") has five lines. The name and reply address are fixed to match
			// the device and account these tests set.
			var lines = new[] { RmtMail.RmtStart, serial, "Tokyo-1", "reply@example.com" }.Concat(cmd).Concat(new[] { RmtMail.RmtEnd });
			return string.Join("\r\n", lines) + "\r\n";
		}

		static void KeepFile(string name, Action test)
		{
			string file = Path.Combine(Program.GetSystemPath(), name);
			// Keeps the current file's text, so the test's Save can be undone. A file that did not
			// exist is deleted again afterwards.
			string saved = File.Exists(file) ? File.ReadAllText(file) : null;
			try { test(); }
			finally {
				if ( saved != null ) File.WriteAllText(file, saved); else File.Delete(file);
			}
		}

		[Fact]
		public void Account_SaveThenLoad()
		{
			KeepFile("RmtAccount.xml", () => {
				var acc = LocalAccount(2525);
				acc.SslType = SslType.StartTls;
				acc.IsUseAuth = true;
				acc.User = "user";
				// A comma inside the password must come back unchanged after Save and Load.
				acc.Pass = "pa,ss";
				acc.Save();

				var loaded = new RmtAccount();
				loaded.Load();
				Assert.Equal("pc@example.com", loaded.FromAddress);
				Assert.Equal("reply@example.com", loaded.ReplyAddress);
				Assert.Equal("127.0.0.1", loaded.ServerName);
				Assert.Equal(2525, loaded.Port);
				Assert.Equal(SslType.StartTls, loaded.SslType);
				Assert.True(loaded.IsUseAuth);
				Assert.Equal("user", loaded.User);
				Assert.Equal("pa,ss", loaded.Pass);
			});
		}

		[Fact]
		public void DeviceList_KeptOnDisk()
		{
			KeepFile("RmtDeviceList.xml", () => {
				var list = new RmtDeviceList();
				// The second device has no Note; Load must keep the order of adding.
				list.Add(new RmtDevice() { MailAddress = "dtu1@example.com", SerialNum = 0x1A2B, DeviceName = "Tokyo-1", Note = "roof" });
				list.Add(new RmtDevice() { MailAddress = "dtu2@example.com", SerialNum = 0x00FF, DeviceName = "Osaka" });
				list.Save();

				var loaded = new RmtDeviceList();
				loaded.Load();
				RmtDevice[] devs = loaded.GetEnum().ToArray();
				Assert.Equal(2, devs.Length);
				Assert.Equal("dtu1@example.com", devs[0].MailAddress);
				Assert.Equal(0x1A2B, devs[0].SerialNum);
				Assert.Equal("Tokyo-1", devs[0].DeviceName);
				Assert.Equal("roof", devs[0].Note);
				Assert.Equal(0x00FF, devs[1].SerialNum);
			});
		}

		/// <summary>
		/// Device page -> select page -> send page for every request kind, with the mail handed
		/// on as the history's resend does; the send page's debug report shows subject and body.
		/// Then the send page sends one.
		/// </summary>
		[Fact]
		public void EachRequest_GivesSubjectAndBody_SentOneGoesToHistory()
		{
			TestMain.Run(() => {
				var dev = new RmtDevice() { MailAddress = "dtu1@example.com", SerialNum = 0x1A2B, DeviceName = "Tokyo-1" };
				var form = TestMain.Form;
				{
					// The shared account and device list are changed. The finally block only turns
					// debug mode off and removes the device again.
					Program.RmtAccount.ReplyAddress = "reply@example.com";
					Program.IsDebugMode = true;
					Program.RmtDeviceList.Add(dev);
					try {
						var log = new RmtMailLog();
						// Expected in the body as "Read=1,160".
						log.Params.Value = 160;
						var koki = new RmtMailKoki();
						// Traced to the body below: ENABLE with one route gives
						// "Param=5001,1,5002" under #DataNode., and DEL gives "Del=6001" under
						// #KeihoNode.
						koki.Params.Add(new RmtKokiParam() { Product = ProductID.DTK, SerialNum = 0x5001, OpeCode = "ENABLE", RadioRoute = new[] { 0x5002 } });
						koki.Params.Add(new RmtKokiParam() { Product = ProductID.ALU, SerialNum = 0x6001, OpeCode = "DEL" });
						var intv = new RmtMailInterval();
						intv.Params.Dtu.IsUse = true;
						intv.Params.Dtu.Interval = 60;
						intv.Params.Dtu.BaseHour = 3;
						// Multi appears as M and Sitei as 1, so the TmSd line reads
						// "Interval=123456,M,10,60,1,9".
						intv.Params.TmSd.Add(new RmtTmSdIntervalParam() { Type = TmSdType.Multi, SerialNum = "123456", IntervalA = 10, IntervalB = 60, StartMode = TmSdStartMode.Sitei, StartHour = 9 });
						var rb = new RmtMailRollBack();
						rb.Params.Add(new RmtTmSdRollBackParam() { SerialNum = 123456, ValueA = 5, ValueB = 30 });

						// With no mail handed in, the Get request carries only the header lines of
						// the body.
						AssertRequest(dev, "RmtExecGet", null, "RcptGet", Body("1A2B"));
						// The history's resend of an alarm Get restarts that kind.
						var keihoGet = new RmtMailKeihoGet();
						keihoGet.RmtDevice.Import(dev);
						var detail = PageBuf.PageRmtHistoryDetail;
						PageManager.Navigate(detail);
						detail.Init(keihoGet);
						var link = (LinkLabel)detail.Controls.Find("lblSend", true)[0];
						// LinkLabel has no public call that raises LinkClicked, so its protected
						// OnLinkClicked is invoked through reflection.
						typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
							.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
						var devices = (ListView)PageBuf.PageRmtDevice.Controls.Find("cLView", true)[0];
						devices.Items.Cast<ListViewItem>().First(x => x.Tag == dev).Selected = true;
						// The first Next goes from the device page to the select page, and the
						// second goes to the send page.
						PageManager.SelectedPage.OnNextClicked();
						PageManager.SelectedPage.OnNextClicked();
						Assert.Same(PageBuf.PageRmtMailSend, PageManager.SelectedPage);
						Assert.Contains(Lf(RmtMail.SubjectPrefix + "KeihoGet\r\n"), Lf(PageBuf.PageRmtMailSend.Controls.Find("txtReport", true)[0].Text));
						AssertRequest(dev, "RmtExecLog", log, "Log", Body("1A2B", "#Log.", "Read=1,160"));
						AssertRequest(dev, "RmtExecKoki", koki, "KokiSet", Body("1A2B", "#DataNode.", "Param=5001,1,5002", "#KeihoNode.", "Del=6001"));
						AssertRequest(dev, "RmtExecInterval", intv, "Interval", Body("1A2B", "#Data.", "Interval=60", "BaseHour=3", "#TmSd.", "Interval=123456,M,10,60,1,9"));
						AssertRequest(dev, "RmtExecRollBack", rb, "RollBack", Body("1A2B", "#TmSdNode.", "RollBack=123456,5,30"));

						// Nothing to send: Next stays on the select page.
						GoToSelectPage(dev, "RmtExecKoki", null);
						PageManager.SelectedPage.OnNextClicked();
						Assert.Same(PageBuf.PageRmtSelectKoki, PageManager.SelectedPage);
						AssertSendGoesToHistory(form, dev);
					}
					finally {
						Program.IsDebugMode = false;
						Program.RmtDeviceList.Del(new[] { dev });
					}
				}
			});
		}

		static void GoToSelectPage(RmtDevice dev, string mode, RmtMail mail)
		{
			var page = PageBuf.PageRmtDevice;
			PageManager.Navigate(page);
			// The mode string picks the request kind; a null mail starts a new request instead of
			// a resend.
			page.Init(mode, mail);
			var list = (ListView)page.Controls.Find("cLView", true)[0];
			list.Items.Cast<ListViewItem>().First(x => x.Tag == dev).Selected = true;
			page.OnNextClicked();
			// Checks the page kept the chosen device before the caller moves on to the select
			// page.
			Assert.Same(dev, page.SelectedRmtDevice);
		}

		static void AssertRequest(RmtDevice dev, string mode, RmtMail mail, string subject, string body)
		{
			GoToSelectPage(dev, mode, mail);
			PageManager.SelectedPage.OnNextClicked();
			Assert.Same(PageBuf.PageRmtMailSend, PageManager.SelectedPage);
			string report = PageBuf.PageRmtMailSend.Controls.Find("txtReport", true)[0].Text;
			// The report has a RmtCmdSubject heading line followed by the full subject.
			Assert.Contains(Lf("----- RmtCmdSubject -----\r\n" + RmtMail.SubjectPrefix + subject + "\r\n"), Lf(report));
			Assert.Contains(Lf(body), Lf(report));
		}

		[Fact]
		public void MailSender_DeliversOneMail_ReturnsErrorWithoutServer()
		{
			var mail = new MailItem() { ToList = new[] { "dtu1@example.com" }, Subject = RmtMail.SubjectPrefix + "Log", Body = "#Log.\r\nRead=1,80\r\n" };
			string printed;
			int sent = 0;
			using ( var server = new SmtpServer() ) {
				var sender = new MailSender(LocalAccount(server.Port));
				// Counts progress messages for mail 1 of 1, so one send of one mail gives exactly
				// one.
				sender.StatusInfo += (s, e) => { if ( e.Text.Contains("1/1") ) sent++; };
				Assert.Equal("", sender.Send(new[] { mail }, CancellationToken.None));
				// A STARTTLS account does not send in plain text to a server without STARTTLS.
				var tls = LocalAccount(server.Port);
				tls.SslType = SslType.StartTls;
				// The error text checked for is the cannot-connect message.
				Assert.Contains("接続できませんでした", new MailSender(tls).Send(new[] { mail }, CancellationToken.None));
				// Stopped after both sends, so the printed output holds every mail that arrived.
				printed = server.Stop();
			}
			Assert.Equal(1, sent);
			Assert.Contains("Subject: " + RmtMail.SubjectPrefix + "Log", printed);
			Assert.Contains("Read=1,80", printed);

			// A free port with nothing listening gives the same cannot-connect error.
			string err = new MailSender(LocalAccount(FreePort())).Send(new[] { mail }, CancellationToken.None);
			Assert.Contains("接続できませんでした", err);
		}

		/// <summary>
		/// The send page asks to confirm (answered Yes here), sends through the account and puts
		/// the mail into the history; a failed send shows the error and adds nothing. Two sends from
		/// the log page with a change between them leave two entries, each with its own values.
		/// </summary>
		static void AssertSendGoesToHistory(FormMain form, RmtDevice dev)
		{
			using ( var server = new SmtpServer() )
			using ( var answer = new System.Windows.Forms.Timer() { Interval = 100 } ) {
				int dialogs = 0;
				answer.Tick += (s, e) => {
					foreach ( Form f in Application.OpenForms.Cast<Form>().ToArray() ) {
						if ( f is MsgBoxEx && f.Visible ) { dialogs++; f.DialogResult = DialogResult.Yes; }
					}
				};
				answer.Start();
				RmtAccount acc = Program.RmtAccount;
				acc.FromAddress = "pc@example.com";
				acc.ReplyAddress = "reply@example.com";
				acc.ServerName = "127.0.0.1";
				acc.SslType = SslType.None;
				acc.IsUseAuth = false;
				// History is shared, so only the entries past this count belong to this test.
				int before = Program.RmtHistory.GetEnum().Count();
				try {
					var mail = new RmtMailLog();
					mail.Params.Value = 80;
					mail.RmtDevice.Import(new RmtDevice() { MailAddress = "dtu1@example.com", SerialNum = 0x1A2B, DeviceName = "Tokyo-1" });
					var page = PageBuf.PageRmtMailSend;

					// No server listens: error dialog, nothing in history.
					acc.Port = FreePort();
					PageManager.Navigate(page);
					page.Init(mail);
					page.OnNextClicked();
					// The failed send shows two dialogs: the confirmation and then the error.
					Pump(() => dialogs >= 2 && !form.LoadingDlg.Visible);
					Assert.Equal(2, dialogs);
					Assert.Equal(before, Program.RmtHistory.GetEnum().Count());

					acc.Port = server.Port;
					GoToSelectPage(dev, "RmtExecLog", null);
					var select = PageManager.SelectedPage;
					// The two log options produce the Values 240 and 400 asserted below. Each pass
					// chooses one, lets the select page pass a new mail to the send page, and
					// sends it. It then waits for the history to grow and goes back to the select
					// page for the next option.
					foreach ( string opt in new[] { "optValue2", "optValue4" } ) {
						((RadioButton)select.Controls.Find(opt, true)[0]).Checked = true;
						select.OnNextClicked();
						int count = Program.RmtHistory.GetEnum().Count();
						page.OnNextClicked();
						Pump(() => Program.RmtHistory.GetEnum().Count() > count);
						PageManager.BackToPrev();
					}
					RmtMail[] sent = Program.RmtHistory.GetEnum().Skip(before).ToArray();
					Assert.Equal(new[] { 240, 400 }, sent.Select(x => ((RmtMailLog)x).Params.Value));
					// Entries are appended in send order, each with its own timestamp.
					Assert.True(sent[0].Timestamp < sent[1].Timestamp);

					var history = PageBuf.PageRmtHistory;
					PageManager.Navigate(history);
					history.Init();
					var list = (ListView)history.Controls.Find("cLView", true)[0];
					// The history list's first row shows the Log type and the serial in hex.
					Assert.Equal(RmtType.Log.GetText(), list.Items[0].SubItems[1].Text);
					Assert.Equal("1A2B", list.Items[0].SubItems[2].Text);

					string printed = server.Stop();
					Assert.Contains("Subject: " + RmtMail.SubjectPrefix + "Log", printed);
					// The first successful mail carries the full body built from the select page's
					// value.
					Assert.Contains(Lf(Body("1A2B", "#Log.", "Read=1,240")), Lf(printed));
					Assert.Contains("Read=1,400", printed);
				}
				finally {
					answer.Stop();
				}
			}
		}
	}
}

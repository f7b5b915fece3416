using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuSettingIO;
using DTUCon.Src.Model;
using Xunit;

namespace DTUCon.Tests
{
	public class DtuSettingTests
	{
		/// <summary>
		/// Answers the modal dialogs in the order queued (an unexpected one is closed with Cancel)
		/// and keeps the text of every message box.
		/// </summary>
		sealed class Dialogs : IDisposable
		{
			readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 100 };
			readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();

			public List<string> Messages { get; } = new List<string>();
			public int Pending { get { return answers.Count; } }

			public Dialogs()
			{
				timer.Tick += (s, e) => {
					foreach ( Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToArray() ) {
						if ( f is MsgBoxEx ) Messages.Add(f.Controls.Find("lblMsg", true)[0].Text);
						if ( answers.Count > 0 && answers.Peek().Key == f.GetType() ) answers.Dequeue().Value(f);
						else f.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
			}

			public void Answer<T>(Action<T> act) where T : Form
			{
				answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
			}

			public void Press(DialogResult result)
			{
				Answer<MsgBoxEx>(f => f.DialogResult = result);
			}

			public void Dispose()
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		static void Pump(Func<bool> done)
		{
			var sw = Stopwatch.StartNew();
			while ( !done() && sw.ElapsedMilliseconds < 15000 ) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static void Click(Control parent, string name)
		{
			Find<Button>(parent, name).PerformClick();
		}

		/// <summary>
		/// Runs a test on the shown main window with the DTU port set to port; afterwards the
		/// window goes back to the top with the port setting the user had.
		/// </summary>
		static void WithMain(string port, Action<FormMain, Dialogs> test)
		{
			TestMain.Run(() => {
				var form = TestMain.Form;
				using ( var dlg = new Dialogs() ) {
					string saved = Program.AppConfig.LastPortName;
					Program.AppConfig.LastPortName = port;
					try {
						test(form, dlg);
					}
					finally {
						PageManager.BackToTop();
						Program.AppConfig.LastPortName = saved;
					}
				}
			});
		}

		static void EditRcpt(Dialogs dlg, string address)
		{
			dlg.Answer<FormEditBasicRcpt>(f => {
				Find<ComboBox>(f, "cmbType").SelectedIndex = (int)AddressType.To;
				Find<TextBox>(f, "txtAddress").Text = address;
				Click(f, "btnOK");
			});
		}

		static void EditKeiho(Dialogs dlg, string nodeID, string chNum, string name)
		{
			dlg.Answer<FormEditBasicKeiho>(f => {
				Find<TextBox>(f, "txtNodeID").Text = nodeID;
				Find<TextBox>(f, "txtChNum").Text = chNum;
				// A name over its byte limit keeps OK off while the subject is edited within its own.
				Find<TextBox>(f, "txtFilterName").Text = new string('x', 56);
				Find<TextBox>(f, "txtSubj").Text = "件名";
				if ( !Find<Button>(f, "btnOK").Enabled ) Find<TextBox>(f, "txtFilterName").Text = name;
				Click(f, "btnOK");
			});
		}

		/// <summary>
		/// Top menu -> 基本設定 reads the DTU; a recipient, the first filter and the data interval
		/// are edited and written; a fresh read gives them back, the other groups as they were.
		/// </summary>
		[Fact]
		public void Basic_EditedGroupsWritten_FreshReadGivesThem()
		{
			using ( var dtu = new StandIn("dtu.py", "{\"serial\": 4660, \"teiki\": {\"Subj\": \"定期, 通報\"}}") ) {
				WithMain(dtu.PortName, (form, dlg) => {
					Click(PageBuf.PageTopMenu, "btnDtuSettingBasic");
					var select = PageBuf.PageDtuSettingBasicSelect;
					var edit = PageBuf.PageDtuSettingBasicEdit;
					Pump(() => !form.LoadingDlg.Visible);
					Assert.Same(select, PageManager.SelectedPage);
					Assert.Equal(0x1234, Program.DtuSerialNum);

					Click(select, "btnRcpt");
					EditRcpt(dlg, "new@example.com");
					Click(edit, "btnRcptEdit");
					form.NextButton.PerformClick();
					Click(select, "btnKeiho");
					EditKeiho(dlg, "0012", "2", "Tank");
					Click(edit, "btnKeihoEdit");
					form.NextButton.PerformClick();
					Click(select, "btnData");
					Find<TextBox>(edit, "txtDataInterval").Text = "15";
					form.NextButton.PerformClick();
					Assert.Same(select, PageManager.SelectedPage);

					dlg.Press(DialogResult.Yes);
					dlg.Press(DialogResult.OK);
					form.NextButton.PerformClick();
					Pump(() => dlg.Pending == 0 && !form.LoadingDlg.Visible);
					Assert.Equal(new[] { "次の項目をDTUに書き込みます。\r\n・宛先アドレス設定\r\n・警報フィルタ設定\r\n・データ送信設定\r\nよろしいですか？", "DTUに書き込みました。" }, dlg.Messages);

					var read = new DtuSettingBasic();
					Assert.Equal("", new DtuSettingBasicReader().Read(read));
					Assert.Equal(AddressType.To, read.Rcpt.RcptList.GetItem(0, 0).AddressType);
					Assert.Equal("new@example.com", read.Rcpt.RcptList.GetItem(0, 0).MailAddress);
					Assert.Equal(0x0012, read.Keiho.KeihoList.GetItem(0).KeihoSrc.NodeID);
					Assert.Equal(1, read.Keiho.KeihoList.GetItem(0).KeihoSrc.ChNum);
					Assert.Equal("Tank", read.Keiho.KeihoList.GetItem(0).Name);
					Assert.Equal(15, read.Data.Interval);
					Assert.Equal("定期, 通報", read.Teiki.Subj);
				});
			}
		}

		/// <summary>
		/// Top menu -> 通信設定 reads the DTU on opening; the access point and the sending account
		/// are edited and written; a fresh read gives them back, the receiving account as it was.
		/// </summary>
		[Fact]
		public void Provider_EditedGroupsWritten_FreshReadGivesThem()
		{
			using ( var dtu = new StandIn("dtu.py", "{\"pop\": {\"ServerName\": \"pop.example.jp\", \"User\": \"dtu01\"}}") ) {
				WithMain(dtu.PortName, (form, dlg) => {
					Click(PageBuf.PageTopMenu, "btnDtuSettingProvider");
					var select = PageBuf.PageDtuSettingProviderSelect;
					var edit = PageBuf.PageDtuSettingProviderEdit;
					Pump(() => !form.LoadingDlg.Visible);
					Assert.Same(select, PageManager.SelectedPage);
					Assert.Contains("pop.example.jp", Find<Label>(select, "lblPop").Text);

					Click(select, "btnAp");
					Find<TextBox>(edit, "txtApApn").Text = "iot.example.jp";
					form.NextButton.PerformClick();
					Click(select, "btnSmtp");
					Find<TextBox>(edit, "txtSmtpFromAddress").Text = "dtu@example.jp";
					Find<TextBox>(edit, "txtSmtpServerName").Text = "127.0.0.1";
					Find<TextBox>(edit, "txtSmtpPort").Text = "2525";
					Find<CheckBox>(edit, "chkSmtpIsUseAuth").Checked = false;
					form.NextButton.PerformClick();
					Assert.Same(select, PageManager.SelectedPage);

					dlg.Press(DialogResult.Yes);
					dlg.Press(DialogResult.OK);
					form.NextButton.PerformClick();
					Pump(() => dlg.Pending == 0 && !form.LoadingDlg.Visible);
					Assert.Equal("DTUに書き込みました。", dlg.Messages.Last());

					var read = new DtuSettingProvider();
					Assert.Equal("", new DtuSettingProviderReader().Read(read));
					Assert.Equal("iot.example.jp", read.Ap.Apn);
					Assert.Equal("dtu@example.jp", read.Smtp.FromAddress);
					Assert.Equal("127.0.0.1", read.Smtp.ServerName);
					Assert.Equal(2525, read.Smtp.Port);
					Assert.False(read.Smtp.IsUseAuth);
					Assert.Equal("pop.example.jp", read.Pop.ServerName);
					Assert.Equal("dtu01", read.Pop.User);
				});
			}
		}

		/// <summary>
		/// An interval out of range is refused on the edit page, so the group is never marked
		/// changed and the DTU keeps its value.
		/// </summary>
		[Fact]
		public void Basic_InvalidValueRefused_NothingWritten()
		{
			using ( var dtu = new StandIn("dtu.py", null) ) {
				WithMain(dtu.PortName, (form, dlg) => {
					Click(PageBuf.PageTopMenu, "btnDtuSettingBasic");
					var select = PageBuf.PageDtuSettingBasicSelect;
					var edit = PageBuf.PageDtuSettingBasicEdit;
					Pump(() => !form.LoadingDlg.Visible);

					Click(select, "btnData");
					Find<TextBox>(edit, "txtDataInterval").Text = "0";
					dlg.Press(DialogResult.OK);
					form.NextButton.PerformClick();
					Assert.Same(edit, PageManager.SelectedPage);
					Assert.Equal("【データ送信インターバル】\r\n「1」～「1440」の範囲の数値で入力してください。", dlg.Messages.Single());

					form.BackButton.PerformClick();
					dlg.Press(DialogResult.OK);
					form.NextButton.PerformClick();
					Assert.Equal("変更された項目がありません。", dlg.Messages.Last());

					var read = new DtuSettingBasic();
					Assert.Equal("", new DtuSettingBasicReader().Read(read));
					Assert.Equal(60, read.Data.Interval);
				});
			}
		}

		/// <summary>
		/// Remote mode from the device page with a copied filter mail: nothing is read from a
		/// device; the edited recipient and filter, and the copied filter, reach the mail bodies
		/// PageRmtSelectSet hands to the send page.
		/// </summary>
		[Fact]
		public void Remote_EditedRecipientAndFilter_ReachMailBody()
		{
			var dev = new RmtDevice() { MailAddress = "dtu1@example.com", SerialNum = 0x1A2B, DeviceName = "Tokyo-1" };
			var copied = new RmtMailKeihoSet();
			copied.Params.KeihoList.GetItem(1).KeihoSrc = new KeihoSrc() { NodeID = 0x0034, ChNum = 0 };
			copied.Params.KeihoList.GetItem(1).Name = "Pump";
			WithMain("", (form, dlg) => {
				Program.IsDebugMode = true;
				Program.RmtDeviceList.Add(dev);
				try {
					Click(PageBuf.PageTopMenu, "btnRmtExecSet");
					var device = PageBuf.PageRmtDevice;
					device.Init("RmtExecSet", copied);
					Find<ListView>(device, "cLView").Items.Cast<ListViewItem>().First(x => x.Tag == dev).Selected = true;
					form.NextButton.PerformClick();
					var select = PageBuf.PageDtuSettingBasicSelect;
					var edit = PageBuf.PageDtuSettingBasicEdit;
					Assert.Same(select, PageManager.SelectedPage);
					Assert.False(form.LoadingDlg.Visible);

					Click(select, "btnRcpt");
					EditRcpt(dlg, "boss@example.com");
					Click(edit, "btnRcptEdit");
					form.NextButton.PerformClick();
					Click(select, "btnKeiho");
					EditKeiho(dlg, "0012", "2", "Tank");
					Click(edit, "btnKeihoEdit");
					form.NextButton.PerformClick();
					form.NextButton.PerformClick();
					var setPage = PageBuf.PageRmtSelectSet;
					Assert.Same(setPage, PageManager.SelectedPage);

					form.NextButton.PerformClick();
					// The text box gives its lines with "\n" on Mono.
					string report = Find<TextBox>(PageBuf.PageRmtMailSend, "txtReport").Text.Replace("\r\n", "\n");
					Assert.Contains("#Rcpt.\nAddress=0,0,boss@example.com\nNote=0,0,\nType=0,0,1\n", report);

					form.BackButton.PerformClick();
					Find<RadioButton>(setPage, "optKeiho").Checked = true;
					form.NextButton.PerformClick();
					report = Find<TextBox>(PageBuf.PageRmtMailSend, "txtReport").Text.Replace("\r\n", "\n");
					Assert.Contains("#Keiho.\nSrc=0,0012,1\nName=0,Tank\n", report);
					Assert.Contains("Src=1,0034,0\nName=1,Pump\n", report);
					Assert.Empty(dlg.Messages);
				}
				finally {
					Program.IsDebugMode = false;
					Program.RmtDeviceList.Del(new[] { dev });
				}
			});
		}
	}
}

/*
 * These xUnit tests start a StandIn running "dtu.py" with a JSON state, and point
 * Program.AppConfig.LastPortName at its port, so the readers and writers talk to it like a DTU.
 * One test drives the UI through the top menu and pumps the message loop. The others call the node
 * readers and writers directly and check the changes by reading again with fresh readers. Decimal
 * serials in the JSON show up as hex in the assertions, for example 4660 = 0x1234 and 4097 =
 * 0x1001.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using DTUCon.Src;
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuStatusNodeIO;
using DTUCon.Src.Model;
using Xunit;

namespace DTUCon.Tests
{
	public class DtuNodeTests
	{
		/// <summary>
		/// Data nodes 0x1001 to 0x1003 have 0x1002 disabled and 0x1003 routed via 0x1001 and
		/// 0x1002. The alarm nodes are 0x2001 to 0x2003, and the third has no "enabled" key. There
		/// is one logger.
		/// </summary>
		const string State = "{\"serial\": 4660,"
			+ " \"data_nodes\": [{\"serial\": 4097, \"product\": 2, \"enabled\": true, \"route\": [], \"revision\": \"0102\"},"
			+ " {\"serial\": 4098, \"product\": 2, \"enabled\": false, \"route\": [4097]},"
			+ " {\"serial\": 4099, \"product\": 2, \"enabled\": true, \"route\": [4097, 4098]}],"
			+ " \"keiho_nodes\": [{\"serial\": 8193, \"product\": 4, \"enabled\": true, \"batt\": 3.4, \"lost\": true, \"last_rx\": \"2024-03-15 09:30:00\"},"
			+ " {\"serial\": 8194, \"product\": 6, \"enabled\": false}, {\"serial\": 8195, \"product\": 5}],"
			+ " \"loggers\": [{\"serial\": 123456, \"multi\": true, \"last_update\": \"2024-03-15 09:00:00\", \"pos_a\": 12, \"pos_b\": 3}]}";

		/// <summary>
		/// Each helper reads into a new list and asserts an empty error string before returning the
		/// array.
		/// </summary>
		static DataNode[] ReadDataNodes()
		{
			var list = new DataNodeList();
			Assert.Equal("", new DataNodeReader(list).Read());
			return list.GetArray();
		}

		static KeihoNode[] ReadKeihoNodes()
		{
			var list = new KeihoNodeList();
			Assert.Equal("", new KeihoNodeReader(list).Read());
			return list.GetArray();
		}

		[Fact]
		public void SelectDataNode_ReadsDtuAndListsNodes()
		{
			TestMain.Run(() => {
				using ( var dtu = new StandIn("dtu.py", State) ) {
					var form = TestMain.Form;
					// The port is set before the click, because reading starts as soon as the node
					// page opens.
					Program.AppConfig.LastPortName = dtu.PortName;
					((Button)PageBuf.PageTopMenu.Controls.Find("btnDtuStatusNode", true)[0]).PerformClick();
					Application.DoEvents();
					((Button)PageBuf.PageDtuStatusNodeSelect.Controls.Find("btnDataNode", true)[0]).PerformClick();
					var list = (ListView)PageBuf.PageDataNode.Controls.Find("cLView", true)[0];
					var sw = Stopwatch.StartNew();
					// The loop waits until a row is selected and the loading dialog is hidden, for
					// at most 10 seconds. After that, the assertions below decide the result.
					while ( (list.SelectedItems.Count == 0 || form.LoadingDlg.Visible) && sw.ElapsedMilliseconds < 10000 ) {
						Application.DoEvents();
					}

					Assert.Equal(3, list.Items.Count);
					// Row 1 is 0x1002: type DTK, serial shown as hex "1002", the text for
					// disabled, and a route through 1001.
					Assert.Equal(new[] { "DTK", "1002", "無効", "1001" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
					// A route of several hops is joined with " -> ".
					Assert.Equal("1001 -> 1002", list.Items[2].SubItems[3].Text);
					Assert.Equal(0x1234, Program.DtuSerialNum);
				}
			});
		}

		[Fact]
		public void KeihoAndLoggerRead_GiveStateFileValues()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				var loggers = new TmSdNodeList();
				var reader = new TmSdNodeReader(loggers);

				// Alarm nodes go through the helper, while the logger read keeps its reader so
				// that reader.SerialNum can be checked.
				KeihoNode[] keiho = ReadKeihoNodes();
				Assert.Equal("", reader.Read());

				// The product codes 4, 6 and 5 read back as ALU, RPT and ALK. The third node,
				// which has no "enabled" key, reads as enabled.
				Assert.Equal(new[] { ProductID.ALU, ProductID.RPT, ProductID.ALK }, keiho.Select(x => x.Product).ToArray());
				Assert.Equal(new[] { true, false, true }, keiho.Select(x => x.IsEnabled));
				Assert.Equal(3.4, keiho[0].BattValue);
				Assert.True(keiho[0].IsLost);
				Assert.Equal(new DateTime(2024, 3, 15, 9, 30, 0), keiho[0].Timestamp);
				// A node without last_rx gets DateTime.MinValue.
				Assert.Equal(DateTime.MinValue, keiho[1].Timestamp);
				TmSdNode logger = loggers.GetEnum().Single();
				Assert.Equal(123456, logger.SerialNum);
				Assert.True(logger.IsMulti);
				Assert.Equal(new DateTime(2024, 3, 15, 9, 0, 0), logger.LastUpdate);
				Assert.Equal(12, logger.MemPosA);
				Assert.Equal(3, logger.MemPosB);
				Assert.Equal(0x1234, reader.SerialNum);
			}
		}

		[Fact]
		public void DataNodeEditDeleteOrderClear_ShowInNewRead()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				var list = new DataNodeList();
				Assert.Equal("", new DataNodeReader(list).Read());
				DataNode[] nodes = list.GetArray();
				var writer = new DataNodeWriter();

				// Copies are edited, so nodes[] keeps the values that were read. 0x1001 becomes
				// disabled and routed via 0x1003.
				var edited = new DataNode(nodes[0]) { IsEnabled = false, RadioRoute = new[] { 0x1003 } };
				Assert.Equal("", writer.SetNode(edited));
				var direct = new DataNode(nodes[1]) { IsEnabled = true, RadioRoute = new int[0] };
				Assert.Equal("", writer.SetNode(direct));
				Assert.Equal("", writer.DelNodes(new[] { nodes[2] }));
				// Only 0x1002 and 0x1001 remain after the delete. Order also rewrites the list
				// passed to this reader, which the next line checks before any re-read.
				Assert.Equal("", new DataNodeReader(list).Order(new[] { nodes[1], nodes[0] }));

				Assert.Equal(new[] { 0x1002, 0x1001 }, list.GetArray().Select(x => x.SerialNum));
				DataNode[] read = ReadDataNodes();
				Assert.Equal(new[] { 0x1002, 0x1001 }, read.Select(x => x.SerialNum));
				Assert.True(read[0].IsEnabled);
				Assert.Empty(read[0].RadioRoute);
				Assert.False(read[1].IsEnabled);
				Assert.Equal(new[] { 0x1003 }, read[1].RadioRoute);
				Assert.Equal(0x1234, writer.SerialNum);

				// After Clear, a fresh read finds no data nodes.
				Assert.Equal("", writer.Clear());
				Assert.Empty(ReadDataNodes());
			}
		}

		[Fact]
		public void KeihoNodeEnableDeleteClear_ShowInNewRead()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				KeihoNode[] nodes = ReadKeihoNodes();
				var writer = new KeihoNodeWriter();

				// The writes enable 0x2002, disable 0x2003 and delete 0x2001, leaving two nodes in
				// serial order.
				Assert.Equal("", writer.SetEnabled(new KeihoNode(nodes[1]) { IsEnabled = true }));
				Assert.Equal("", writer.SetEnabled(new KeihoNode(nodes[2]) { IsEnabled = false }));
				Assert.Equal("", writer.DelNodes(new[] { nodes[0] }));

				KeihoNode[] read = ReadKeihoNodes();
				Assert.Equal(new[] { 0x2002, 0x2003 }, read.Select(x => x.SerialNum));
				Assert.Equal(new[] { true, false }, read.Select(x => x.IsEnabled));

				Assert.Equal("", writer.Clear());
				Assert.Empty(ReadKeihoNodes());
			}
		}

		[Fact]
		public void DeviceError_LeavesListUnchanged()
		{
			using ( var dtu = new StandIn("dtu.py", State) ) {
				Program.AppConfig.LastPortName = dtu.PortName;
				var list = new DataNodeList();
				var reader = new DataNodeReader(list);
				Assert.Equal("", reader.Read());
				DataNode[] before = list.GetArray();

				// an order that leaves out a registered node is refused by the DTU
				string err = reader.Order(new[] { before[2], before[0] });
				// On a refused order the error text is returned and the list keeps its earlier
				// contents.
				Assert.Contains("order does not match", err);
				Assert.Equal(before, list.GetArray());

				// A port path that does not exist makes Read return a message naming that port,
				// and the list still holds the earlier nodes.
				Program.AppConfig.LastPortName = "/tmp/noSuchDtuPort";
				Assert.Contains("/tmp/noSuchDtuPort", reader.Read());
				Assert.Equal(before, list.GetArray());
			}
		}
	}
}

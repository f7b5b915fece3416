/*
 * Shows the device log as a three-column list, with a detail box for the selected entry. The
 * constructor subscribes to Program.LogList, so rows arrive only through its ItemAdded and
 * ListCleared events. Init runs a DtuLogReader over that same list on a worker thread, and the
 * rows the reader adds reach the page through those events on the UI thread. After a successful
 * read, Init stores the serial number and selects the first row.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.DtuStatusIO;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusLog
{
	/// <summary>
	/// DTU本体のログを一覧（発生時刻、イベント、内容）にし、選んだログの詳細を表示するページ。
	/// Initで読み込んだログは Program.LogList に入り、一覧はそのイベントで描き直す。
	/// </summary>
	public class PageMain : PageItem
	{
		public PageMain()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			this.TopTitle = "DTU本体ログの確認";
			txtDetail.Text = "";

			Program.LogList.ItemAdded += LogList_ItemAdded;
			Program.LogList.ListCleared += LogList_ListCleared;
		}

		/// <summary>
		/// DTUのログを読み込み直す（Navigateのあとに呼ぶ）
		/// </summary>
		public async void Init()
		{
			var reader = new DtuLogReader(Program.LogList);
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// 読込はワーカースレッドで行い、"" 以外はエラー文字列
			string ret = await Task.Run(() => reader.Read());
			// The loading dialog is hidden on both outcomes, before any error message is shown.
			Owner.LoadingDlg.Hide();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, TopTitle);
				return;
			}

			Program.DtuSerialNum = reader.SerialNum;
			// Selecting a row raises ItemSelectionChanged, which fills txtDetail; when no rows
			// were read, nothing is selected.
			if ( cLView.Items.Count > 0 ) {
				cLView.Items[0].Selected = true;
			}
			cLView.Focus();
		}

		/// <summary>
		/// ワーカースレッドから発生するので、UIスレッドで一覧に足す
		/// </summary>
		private void LogList_ItemAdded(object sender, LogListEventArgs e)
		{
			Action act = () => {
				cLView.BeginUpdate();
				foreach ( Log log in e.Logs ) {
					// DateTime.MinValue marks an entry without a time and gives a blank cell.
					string time = log.Timestamp.Equals(DateTime.MinValue) ? "" : log.Timestamp.ToString("yyyy/MM/dd HH:mm:ss");
					var item = new ListViewItem(new string[] { time, log.Name, log.Text });
					item.Tag = log;
					cLView.Items.Add(item);
				}
				cLView.EndUpdate();
			};
			// Invoke waits until the rows are added before the reading thread goes on.
			if ( InvokeRequired ) {
				this.Invoke(new MethodInvoker(() => act()));
			} else {
				act();
			}
		}

		private void LogList_ListCleared(object sender, EventArgs e)
		{
			Action act = () => {
				cLView.Items.Clear();
				txtDetail.Text = "";
			};
			if ( InvokeRequired ) {
				this.Invoke(new MethodInvoker(() => act()));
			} else {
				act();
			}
		}

		private void cLView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// The event also fires for the row losing selection; only the newly selected row sets
			// the text.
			if ( e.IsSelected ) {
				txtDetail.Text = ((Log)e.Item.Tag).Detail;
			}
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.lblTitle = new Label();
			this.cLView = new ListView();
			this.colTime = new ColumnHeader();
			this.colName = new ColumnHeader();
			this.colText = new ColumnHeader();
			this.txtDetail = new TextBox();
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.BackColor = Color.Beige;
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Controls.Add(this.cLView);
			this.cContent.Controls.Add(this.txtDetail);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// lblTitle
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTitle.Location = new Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "DTU本体のログ";
			// cLView
			this.cLView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cLView.Columns.AddRange(new ColumnHeader[] { this.colTime, this.colName, this.colText });
			this.cLView.Font = new Font("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.cLView.FullRowSelect = true;
			this.cLView.GridLines = true;
			this.cLView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.cLView.HideSelection = false;
			this.cLView.Location = new Point(8, 36);
			this.cLView.MultiSelect = false;
			this.cLView.Name = "cLView";
			this.cLView.Size = new Size(440, 432);
			this.cLView.TabIndex = 1;
			this.cLView.UseCompatibleStateImageBehavior = false;
			this.cLView.View = View.Details;
			this.cLView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.cLView_ItemSelectionChanged);
			// colTime
			this.colTime.Text = "発生時刻";
			this.colTime.Width = 150;
			// colName
			this.colName.Text = "イベント";
			this.colName.Width = 130;
			// colText
			this.colText.Text = "内容";
			this.colText.Width = 150;
			// txtDetail
			this.txtDetail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.txtDetail.Location = new Point(456, 36);
			this.txtDetail.Multiline = true;
			this.txtDetail.Name = "txtDetail";
			this.txtDetail.ReadOnly = true;
			this.txtDetail.ScrollBars = ScrollBars.Vertical;
			this.txtDetail.Size = new Size(316, 432);
			this.txtDetail.TabIndex = 2;
			// PageMain
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageMain";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private ListView cLView;
		private ColumnHeader colTime;
		private ColumnHeader colName;
		private ColumnHeader colText;
		private TextBox txtDetail;
	}
}

/*
 * Measures the LTE antenna level through the DTU and lists every reading held in the shared
 * Program.AntLvList. The constructor fills the view from readings already in the list and
 * subscribes to the list's ItemAdded event. A successful ReadAntLv adds its reading to the list,
 * and the row reaches the view through that event, not directly. Init and the Next button both go
 * through OnNextClicked, which shows any error that ReadAntLv returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.LteIO;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.NetworkLte
{
	/// <summary>
	/// LTEのアンテナレベルの確認
	/// DTUに測らせた値をProgram.AntLvListに加えて一覧にする。次へボタンで測り直す。
	/// </summary>
	public class PageAntCheck : PageItem
	{
		public PageAntCheck()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "アンテナレベルの確認";
			this.NextButtonText = "再測定";
			this.IsUseNextButton = true;
			lblNow.Text = "";

			// The list keeps the readings of the whole session; the view follows it.
			foreach ( var item in Program.AntLvList.GetEnum() ) {
				AddItem(item);
			}
			Program.AntLvList.ItemAdded += AntLvList_ItemAdded;
		}

		/// <summary>
		/// 表示した直後に1回測る
		/// </summary>
		public void Init()
		{
			OnNextClicked();
		}

		public override async void OnNextClicked()
		{
			string ret = await ReadAntLv();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, this.TopTitle);
			}
		}

		public override void OnBusyChanged(bool busy)
		{
			this.Enabled = !busy;
		}

		/// <summary>
		/// DTUに測らせ、読めた値をProgram.AntLvListに加える。成功は ""、失敗はエラー文字列
		/// </summary>
		internal async Task<string> ReadAntLv()
		{
			var reader = new AntLvReader();
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// Read runs off the UI thread, and the label and list are updated after the await,
			// back on the UI thread.
			string ret = await Task.Run(() => reader.Read());
			Owner.LoadingDlg.Hide();
			if ( ret != "" ) {
				return ret;
			}
			Program.DtuSerialNum = reader.SerialNum;
			lblNow.Text = string.Format("アンテナレベル {0}　（RSSI {1} dBm）", reader.Item.AntLv, reader.Item.Rssi);
			// Adding to the list is what puts the row on screen, through AntLvList_ItemAdded.
			Program.AntLvList.Add(reader.Item);
			return "";
		}

		private void AntLvList_ItemAdded(object sender, AntLvListEventArgs e)
		{
			// An event can carry several readings, and each one is inserted at the top in turn, so
			// the last of them ends up first.
			foreach ( var item in e.Items ) {
				AddItem(item);
			}
		}

		/// <summary>
		/// 新しい測定値を一覧の先頭に入れる
		/// </summary>
		private void AddItem(AntLvItem item)
		{
			var lvi = new ListViewItem(item.Timestamp.ToString("yyyy/MM/dd HH:mm:ss"));
			lvi.SubItems.Add(item.AntLv.ToString());
			lvi.SubItems.Add(item.Rssi.ToString() + " dBm");
			// X4 writes four uppercase hex digits, e.g. 20482 becomes 5002.
			lvi.SubItems.Add(item.SerialNum.ToString("X4"));
			// Index 0 keeps the latest addition on top, e.g. readings A then B show as B, A.
			cLView.Items.Insert(0, lvi);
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
			this.lblNow = new Label();
			this.cLView = new ListView();
			this.colTime = new ColumnHeader();
			this.colAntLv = new ColumnHeader();
			this.colRssi = new ColumnHeader();
			this.colSerial = new ColumnHeader();
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.BackColor = Color.Beige;
			this.cContent.Controls.Add(this.cLView);
			this.cContent.Controls.Add(this.lblNow);
			this.cContent.Controls.Add(this.lblTitle);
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
			this.lblTitle.Text = "LTEの受信状態";
			// lblNow
			this.lblNow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblNow.Font = new Font("Yu Gothic UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblNow.Location = new Point(8, 36);
			this.lblNow.Name = "lblNow";
			this.lblNow.Size = new Size(764, 36);
			this.lblNow.TabIndex = 1;
			// cLView
			this.cLView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cLView.Columns.AddRange(new ColumnHeader[] { this.colTime, this.colAntLv, this.colRssi, this.colSerial });
			this.cLView.Font = new Font("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.cLView.FullRowSelect = true;
			this.cLView.GridLines = true;
			this.cLView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.cLView.HideSelection = false;
			this.cLView.Location = new Point(8, 80);
			this.cLView.MultiSelect = false;
			this.cLView.Name = "cLView";
			this.cLView.Size = new Size(764, 388);
			this.cLView.TabIndex = 2;
			this.cLView.UseCompatibleStateImageBehavior = false;
			this.cLView.View = View.Details;
			// columns
			this.colTime.Text = "測定日時";
			this.colTime.Width = 220;
			this.colAntLv.Text = "アンテナレベル";
			this.colAntLv.Width = 160;
			this.colRssi.Text = "RSSI";
			this.colRssi.Width = 140;
			this.colSerial.Text = "DTU製造番号";
			this.colSerial.Width = 160;
			// PageAntCheck
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageAntCheck";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private Label lblNow;
		private ListView cLView;
		private ColumnHeader colTime;
		private ColumnHeader colAntLv;
		private ColumnHeader colRssi;
		private ColumnHeader colSerial;
	}

}

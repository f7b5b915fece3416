/*
 * Shows DTU status values that are read on a worker thread into DtuStatusInfo, whose ItemUpdated
 * event redraws the labels. A read starts when the page gets a handle or becomes visible with a
 * parent, and again from the read button. isReading stops those show events from starting a second
 * read while one is running. A failed read shows the error and keeps the previous values. A
 * successful one updates the program-wide serial number and imports the new values.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.DtuStatusIO;

namespace DTUCon.Src.Page.DtuStatusInfo
{
	/// <summary>
	/// DTUのステータス情報（製造番号、バージョン、時計、電源電圧、稼働状態）を表示するページ。
	/// 表示されるたびにDTUから読み込み、次へボタン（読込）で読み直す。読込に失敗した時は表示を変えない。
	/// </summary>
	public class PageMain : PageItem
	{
		/// <summary>
		/// 表示中のステータス（読込に成功した時だけImportで書き換わる）
		/// </summary>
		public Model.DtuStatusInfo DtuStatusInfo { get; } = new Model.DtuStatusInfo();

		public PageMain()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			this.TopTitle = "DTU本体ステータス情報表示";
			this.NextButtonText = "読込";
			this.IsUseNextButton = true;

			// The handler is attached before Clear, so any ItemUpdated that Clear raises blanks
			// the labels.
			this.DtuStatusInfo.ItemUpdated += DtuStatusInfo_ItemUpdated;
			this.DtuStatusInfo.Clear();
			// 初めてフォームに乗った時はHandleCreated、その後の表示はVisibleChangedで読む
			this.HandleCreated += PageMain_Shown;
			this.VisibleChanged += PageMain_Shown;
		}

		/// <summary>
		/// Handles both HandleCreated and VisibleChanged. The guard needs a visible, parented
		/// control with a handle and no read in progress, so the two events arriving together start
		/// only one read.
		/// </summary>
		private async void PageMain_Shown(object sender, EventArgs e)
		{
			// PageBufの1つのインスタンスを使い回すので、コンストラクタではなく表示のたびに読む
			if ( this.Visible && this.IsHandleCreated && this.Parent != null && !isReading ) {
				await ReadStatus();
			}
		}

		public override async void OnNextClicked()
		{
			await ReadStatus();
		}

		private async Task ReadStatus()
		{
			// isReading is set before the first await and cleared as soon as the read returns,
			// before the error check, so a failed read does not block later ones.
			isReading = true;
			var reader = new DtuStatusReader();
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// 読込はワーカースレッドで行い、"" 以外はエラー文字列
			string ret = await Task.Run(() => reader.Read());
			Owner.LoadingDlg.Hide();
			isReading = false;
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, TopTitle);
				return;
			}

			Program.DtuSerialNum = reader.SerialNum;
			this.DtuStatusInfo.Import(reader.DtuStatusInfo);
		}

		private void DtuStatusInfo_ItemUpdated(object sender, EventArgs e)
		{
			var info = this.DtuStatusInfo;
			// 未読込（Clear直後）はバージョンが空なので、値を出さない
			if ( info.Version == "" ) {
				lblSerialNum.Text = "";
				lblVersion.Text = "";
				lblCalendar.Text = "";
				lblBattValue.Text = "";
				lblActive.Text = "";
				return;
			}
			// X4 gives at least four uppercase hex digits, so 4660 becomes "1234" and 10 becomes
			// "000A". The voltage keeps one decimal, so 12.34 shows as "12.3V". The clock uses the
			// current culture's short day name.
			lblSerialNum.Text = info.SerialNum.ToString("X4");
			lblVersion.Text = info.Version;
			lblCalendar.Text = info.Calendar.ToString("yyyy年MM月dd日（ddd） HH時mm分ss秒");
			lblBattValue.Text = String.Format("{0:0.0}V", info.BattValue);
			lblActive.Text = info.IsActive ? "稼働中" : "停止中";
		}

		/// <summary>
		/// 読込中（表示の切り替えで2重に読まない）
		/// </summary>
		private bool isReading;

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Captions and values share the y positions 72 to 216 in 36-pixel steps, with captions at
		/// x 24 and values at x 160.
		/// </summary>
		private Label NewCaption(string text, int y)
		{
			var lbl = new Label();
			lbl.AutoSize = true;
			lbl.Location = new Point(24, y);
			lbl.Text = text;
			return lbl;
		}

		private Label NewValue(string name, int y)
		{
			var lbl = new Label();
			lbl.AutoSize = true;
			lbl.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lbl.Location = new Point(160, y);
			lbl.Name = name;
			return lbl;
		}

		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.lblTitle = new Label();
			this.lblNote = new Label();
			this.lblSerialNum = NewValue("lblSerialNum", 72);
			this.lblVersion = NewValue("lblVersion", 108);
			this.lblCalendar = NewValue("lblCalendar", 144);
			this.lblBattValue = NewValue("lblBattValue", 180);
			this.lblActive = NewValue("lblActive", 216);
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.BackColor = Color.Beige;
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Controls.Add(NewCaption("製造番号", 72));
			this.cContent.Controls.Add(this.lblSerialNum);
			this.cContent.Controls.Add(NewCaption("バージョン", 108));
			this.cContent.Controls.Add(this.lblVersion);
			this.cContent.Controls.Add(NewCaption("時計", 144));
			this.cContent.Controls.Add(this.lblCalendar);
			this.cContent.Controls.Add(NewCaption("電源電圧", 180));
			this.cContent.Controls.Add(this.lblBattValue);
			this.cContent.Controls.Add(NewCaption("稼働状態", 216));
			this.cContent.Controls.Add(this.lblActive);
			this.cContent.Controls.Add(this.lblNote);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// lblTitle
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTitle.Location = new Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Text = "DTU本体のステータス情報";
			// lblNote
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new Point(24, 268);
			this.lblNote.Name = "lblNote";
			this.lblNote.Text = "「読込」でDTUから最新の情報を読み込み直します。";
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
		private Label lblNote;
		private Label lblSerialNum;
		private Label lblVersion;
		private Label lblCalendar;
		private Label lblBattValue;
		private Label lblActive;
	}
}

/*
 * Estimates how many days a battery lasts from two intervals entered in minutes, without talking
 * to a device. Calculate validates both boxes through Validater and stops at the first failure,
 * focusing that box and returning its message. OnNextClicked shows that message. When both boxes
 * pass, a daily drain is formed from standby plus one charge per send, and it is divided into the
 * usable capacity. With the defaults of 60 and 1440, that is 2.4 + 24 × 1.5 + 1 × 1.5 = 39.9 mAh
 * per day, and 19000 × 0.7 = 13300 mAh, giving 333 days.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Util;

namespace DTUCon.Src.Page.Util
{
	/// <summary>
	/// バッテリー稼働日数計算ツール
	/// 基本設定のデータ送信インターバルと定期通報インターバル（分）から、
	/// バッテリーで動ける日数を計算する。機器とは通信しない。
	/// </summary>
	public class PageCalcTool : PageItem
	{
		#region 計算に使う値

		/// <summary>
		/// バッテリー容量（mAh）
		/// </summary>
		private const double BatteryCapacity = 19000.0;

		/// <summary>
		/// 使える容量の割合（自己放電・低温での目減りを見込む）
		/// </summary>
		private const double UsableRatio = 0.7;

		/// <summary>
		/// 待機中の消費（mAh／日）
		/// </summary>
		private const double StandbyPerDay = 2.4;

		/// <summary>
		/// データ送信1回の消費（mAh、LTE接続とメール送信）
		/// </summary>
		private const double DataSendCharge = 1.5;

		/// <summary>
		/// 定期通報1回の消費（mAh、LTE接続とメール送信）
		/// </summary>
		private const double TeikiCharge = 1.5;

		/// <summary>
		/// 入力できるインターバルの範囲（分）
		/// </summary>
		private const int DataIntervalMin = 10;
		/// <summary>
		/// These bounds are checked by CheckInterval and are also printed in the unit labels beside
		/// the boxes.
		/// </summary>
		private const int DataIntervalMax = 1440;
		private const int TeikiIntervalMin = 60;
		private const int TeikiIntervalMax = 10080;

		/// <summary>
		/// The number of sends per day is MinutesPerDay divided by an interval. For example, 1440 /
		/// 60 = 24 data sends.
		/// </summary>
		private const int MinutesPerDay = 1440;

		#endregion

		public PageCalcTool()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "バッテリー稼働日数計算ツール";
			this.NextButtonText = "計算";
			this.IsUseNextButton = true;
			// The result stays blank until the first successful calculation.
			lblDays.Text = "";
		}

		public override void OnNextClicked()
		{
			string msg = Calculate();
			// An empty string means both inputs passed and the result label has been filled.
			if ( msg != "" ) {
				Validater.ShowMsgBox(Owner, msg);
			}
		}

		/// <summary>
		/// 入力を確かめて日数を表示する。入力に誤りがあればその欄を選び、Validaterの文言を返す
		/// </summary>
		internal string Calculate()
		{
			// The label is cleared first, so a failed check never leaves an earlier result on
			// screen.
			lblDays.Text = "";
			string msg = CheckInterval(txtDataInterval, DataIntervalMin, DataIntervalMax);
			// The periodic-report box is only checked once the data box passes, so at most one
			// message and one focused box appear at a time.
			if ( msg == "" ) {
				msg = CheckInterval(txtTeikiInterval, TeikiIntervalMin, TeikiIntervalMax);
			}
			if ( msg != "" ) {
				return msg;
			}

			// Per day: the standby drain plus one charge per data sending and per periodic report.
			double perDay = StandbyPerDay
				+ (double)MinutesPerDay / int.Parse(txtDataInterval.Text) * DataSendCharge
				+ (double)MinutesPerDay / int.Parse(txtTeikiInterval.Text) * TeikiCharge;
			// Floor rounds down, so 333.33 days shows as 333. The inputs are at least 10 and 60
			// minutes, so perDay stays above zero.
			int days = (int)Math.Floor(BatteryCapacity * UsableRatio / perDay);
			lblDays.Text = string.Format("約 {0} 日", days);
			return "";
		}

		private string CheckInterval(TextBox txt, int min, int max)
		{
			// An empty box gets its own message before the range check is tried.
			string msg = Validater.CheckEmpty(txt);
			if ( msg == "" ) {
				msg = Validater.CheckInt(txt, min, max);
			}
			if ( msg != "" ) {
				// The failing box is focused and its text selected, so the user can retype it
				// straight away.
				txt.Focus();
				txt.SelectAll();
			}
			return msg;
		}

		private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Digits and backspace only.
			if ( e.KeyChar != 0x08 && (e.KeyChar < '0' || '9' < e.KeyChar) ) {
				// Marking the key as handled discards the character. Only backspace (0x08) and the
				// digits 0 to 9 get through.
				e.Handled = true;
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

		private void SetupLabel(Label lbl, string name, Point location, int tabIndex, string text)
		{
			lbl.AutoSize = true;
			lbl.Location = location;
			lbl.Name = name;
			lbl.TabIndex = tabIndex;
			lbl.Text = text;
		}

		private void SetupInterval(TextBox txt, string name, Point location, int tabIndex, string text)
		{
			txt.ImeMode = ImeMode.Disable;
			txt.Location = location;
			// Five characters is enough for the largest allowed value, 10080.
			txt.MaxLength = 5;
			txt.Name = name;
			txt.Size = new Size(80, 29);
			txt.TabIndex = tabIndex;
			txt.Text = text;
			txt.TextAlign = HorizontalAlignment.Right;
			// Both interval boxes share the same key filter.
			txt.KeyPress += new KeyPressEventHandler(this.txtInterval_KeyPress);
		}

		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.lblTitle = new Label();
			this.cGroup = new Panel();
			this.lblDataInterval = new Label();
			this.txtDataInterval = new TextBox();
			this.lblDataUnit = new Label();
			this.lblTeikiInterval = new Label();
			this.txtTeikiInterval = new TextBox();
			this.lblTeikiUnit = new Label();
			this.lblResult = new Label();
			this.lblDays = new Label();
			this.lblNote = new Label();
			this.cContent.SuspendLayout();
			this.cGroup.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.lblTitle);
			this.cContent.Controls.Add(this.cGroup);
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
			this.lblTitle.Text = "運用インターバルを入力して「計算」を押してください";
			// cGroup
			this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cGroup.BackColor = Color.Beige;
			this.cGroup.BorderStyle = BorderStyle.FixedSingle;
			this.cGroup.Controls.Add(this.lblDataInterval);
			this.cGroup.Controls.Add(this.txtDataInterval);
			this.cGroup.Controls.Add(this.lblDataUnit);
			this.cGroup.Controls.Add(this.lblTeikiInterval);
			this.cGroup.Controls.Add(this.txtTeikiInterval);
			this.cGroup.Controls.Add(this.lblTeikiUnit);
			this.cGroup.Controls.Add(this.lblResult);
			this.cGroup.Controls.Add(this.lblDays);
			this.cGroup.Controls.Add(this.lblNote);
			this.cGroup.Location = new Point(8, 36);
			this.cGroup.Name = "cGroup";
			this.cGroup.Size = new Size(752, 236);
			this.cGroup.TabIndex = 1;
			// interval inputs
			SetupLabel(this.lblDataInterval, "lblDataInterval", new Point(16, 19), 0, "データ送信インターバル");
			SetupInterval(this.txtDataInterval, "txtDataInterval", new Point(260, 16), 1, "60");
			SetupLabel(this.lblDataUnit, "lblDataUnit", new Point(344, 19), 2,
				string.Format("分（{0}～{1}）", DataIntervalMin, DataIntervalMax));
			SetupLabel(this.lblTeikiInterval, "lblTeikiInterval", new Point(16, 59), 3, "定期通報インターバル");
			SetupInterval(this.txtTeikiInterval, "txtTeikiInterval", new Point(260, 56), 4, "1440");
			SetupLabel(this.lblTeikiUnit, "lblTeikiUnit", new Point(344, 59), 5,
				string.Format("分（{0}～{1}）", TeikiIntervalMin, TeikiIntervalMax));
			// result
			SetupLabel(this.lblResult, "lblResult", new Point(16, 112), 6, "バッテリー稼働可能日数");
			SetupLabel(this.lblDays, "lblDays", new Point(260, 104), 7, "");
			this.lblDays.Font = new Font("Yu Gothic UI", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 128);
			SetupLabel(this.lblNote, "lblNote", new Point(16, 160), 8,
				string.Format("※ 容量{0:0}mAhのバッテリーで、待機と各送信の標準的な消費から求めた目安です。\r\n　 周囲の温度や電波の状態によって短くなることがあります。", BatteryCapacity));
			this.lblNote.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			// PageCalcTool
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageCalcTool";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cGroup.ResumeLayout(false);
			this.cGroup.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private Panel cGroup;
		private Label lblDataInterval;
		private TextBox txtDataInterval;
		private Label lblDataUnit;
		private Label lblTeikiInterval;
		private TextBox txtTeikiInterval;
		private Label lblTeikiUnit;
		private Label lblResult;
		private Label lblDays;
		private Label lblNote;
	}

}

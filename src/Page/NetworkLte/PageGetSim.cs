/*
 * Reads the SIM card information from the DTU and shows the reader's text in a read-only multiline
 * box. Init and the Next button both go through OnNextClicked to ReadSim. ReadSim runs the read on
 * a worker thread behind the loading dialog and returns an error string, which OnNextClicked
 * shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.LteIO;

namespace DTUCon.Src.Page.NetworkLte
{
	/// <summary>
	/// SIMカード情報の確認
	/// DTUが答えたSIMカードの情報を、答えたとおりに表示する。次へボタンで読み直す。
	/// </summary>
	public class PageGetSim : PageItem
	{
		public PageGetSim()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "SIMカード情報の確認";
			this.NextButtonText = "再読込";
			this.IsUseNextButton = true;
			txtSim.Text = "";
		}

		/// <summary>
		/// 表示した直後に1回読む
		/// </summary>
		public void Init()
		{
			OnNextClicked();
		}

		public override async void OnNextClicked()
		{
			string ret = await ReadSim();
			if ( ret != "" ) {
				MsgBoxEx.ShowErrorDlg(Owner, ret, this.TopTitle);
			}
		}

		public override void OnBusyChanged(bool busy)
		{
			this.Enabled = !busy;
		}

		/// <summary>
		/// SIMカードの情報を読んで表示する。成功は ""、失敗はエラー文字列
		/// </summary>
		internal async Task<string> ReadSim()
		{
			// Cleared first so a failed read does not leave an earlier card's text on screen.
			txtSim.Text = "";
			var reader = new SimReader();
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// The await resumes on the UI thread, so the text box can be set directly afterwards.
			string ret = await Task.Run(() => reader.Read());
			Owner.LoadingDlg.Hide();
			if ( ret != "" ) {
				return ret;
			}
			// The serial number and the text change only after a successful read, and a failure
			// leaves the box empty.
			Program.DtuSerialNum = reader.SerialNum;
			txtSim.Text = reader.SimText;
			// Puts the caret at the start so the box shows the text from its top.
			txtSim.SelectionStart = 0;
			return "";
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
			this.txtSim = new TextBox();
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.BackColor = Color.Beige;
			this.cContent.Controls.Add(this.txtSim);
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
			this.lblTitle.Text = "SIMカード情報";
			// txtSim
			this.txtSim.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.txtSim.Font = new Font("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.txtSim.Location = new Point(8, 36);
			this.txtSim.Multiline = true;
			this.txtSim.Name = "txtSim";
			this.txtSim.ReadOnly = true;
			this.txtSim.ScrollBars = ScrollBars.Vertical;
			this.txtSim.Size = new Size(764, 432);
			this.txtSim.TabIndex = 1;
			// PageGetSim
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageGetSim";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label lblTitle;
		private TextBox txtSim;
	}

}

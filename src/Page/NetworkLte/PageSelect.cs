/*
 * Menu page with two buttons, one opening the antenna level page and one the SIM page. Each button
 * takes its page from PageBuf, navigates to it and then calls Init, which starts the first reading
 * on the page once it is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.NetworkLte
{
	/// <summary>
	/// LTE通信の確認メニュー（アンテナレベルの確認、SIMカード情報の確認）
	/// </summary>
	public class PageSelect : PageItem
	{
		public PageSelect()
		{
			InitializeComponent();
			cContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopTitle = "LTE通信の確認";
		}

		/// <summary>
		/// Nothing is read before navigating. The target page reads the DTU itself after it is
		/// shown.
		/// </summary>
		private void btnAntCheck_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageNetworkLteAntCheck;
			PageManager.Navigate(p);
			// The page is shown before Init starts the first reading.
			p.Init();
		}

		private void btnGetSim_Click(object sender, EventArgs e)
		{
			var p = PageBuf.PageNetworkLteGetSim;
			PageManager.Navigate(p);
			p.Init();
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
			this.label1 = new Label();
			this.cGroup = new Panel();
			this.btnAntCheck = new Button();
			this.lblAntCheck = new Label();
			this.btnGetSim = new Button();
			this.lblGetSim = new Label();
			this.cContent.SuspendLayout();
			this.cGroup.SuspendLayout();
			this.SuspendLayout();
			// cContent
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.label1);
			this.cContent.Controls.Add(this.cGroup);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// label1
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.label1.Location = new Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new Size(156, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "確認する項目を選択してください";
			// cGroup
			this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cGroup.BackColor = Color.Beige;
			this.cGroup.BorderStyle = BorderStyle.FixedSingle;
			this.cGroup.Controls.Add(this.btnAntCheck);
			this.cGroup.Controls.Add(this.lblAntCheck);
			this.cGroup.Controls.Add(this.btnGetSim);
			this.cGroup.Controls.Add(this.lblGetSim);
			this.cGroup.Location = new Point(8, 36);
			this.cGroup.Name = "cGroup";
			this.cGroup.Size = new Size(752, 180);
			this.cGroup.TabIndex = 1;
			// buttons and their descriptions
			SetupMenuButton(this.btnAntCheck, "btnAntCheck", new Point(12, 16), 0, "アンテナレベルの確認", new EventHandler(this.btnAntCheck_Click));
			SetupMenuLabel(this.lblAntCheck, "lblAntCheck", new Point(32, 48), 556, 1, "DTUが受信しているLTEの電波の強さ（アンテナレベル・RSSI）を測定します。");
			SetupMenuButton(this.btnGetSim, "btnGetSim", new Point(12, 92), 2, "SIMカード情報の確認", new EventHandler(this.btnGetSim_Click));
			SetupMenuLabel(this.lblGetSim, "lblGetSim", new Point(32, 124), 556, 3, "DTUに挿入されているSIMカードの情報を表示します。");
			// PageSelect
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageSelect";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.cContent.PerformLayout();
			this.cGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Panel cContent;
		private Label label1;
		private Panel cGroup;
		private Button btnAntCheck;
		private Label lblAntCheck;
		private Button btnGetSim;
		private Label lblGetSim;
	}

}

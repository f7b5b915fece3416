/*
 * Lets the user choose which of three settings groups to read back from a device, then builds the
 * matching empty Get request and moves on to the send page. Init presets the radio buttons from a
 * request being resent, or to the first option for a new one. OnNextClicked reads the checked
 * button and creates the request. It copies in the device chosen on the device page, navigates to
 * PageRmtMailSend and then initialises it. The three radio buttons share one panel, which makes
 * them mutually exclusive.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	public class PageRmtSelectGet : PageItem
	{
		private IContainer	components;
		private Panel		cContent;
		private Label		label1;
		private Panel		cGroup;
		private Label		label5;
		private Label		label4;
		private Label		label3;
		private Label		label2;
		private RadioButton	optParam;
		private RadioButton	optKeiho;
		private RadioButton	optRcpt;

		public PageRmtSelectGet ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御で設定を取得";

			IsUseNextButton = true;
		}

		// ==================================================================

		/// <summary>
		/// mail: the Get request to send again (null = a new one).
		/// </summary>
		public void Init (Model.RmtMail mail)
		{
			// Start each visit with the resent request's kind selected, else the first option, so
			// exactly one radio button is checked when Next is pressed.
			optRcpt.Checked = true;
			// Checking a radio button unchecks its siblings in cGroup, so the order of these lines
			// matters. For a RmtMailKeihoGet, optRcpt is set first, then optKeiho takes over and
			// optParam is set false. For null or any other type, both lines assign false and
			// optRcpt stays checked. Unlike the history page, is also matches subclasses.
			optKeiho.Checked = mail is Model.RmtMailKeihoGet;
			optParam.Checked = mail is Model.RmtMailParamGet;
		}

		public override void OnNextClicked ()
		{
			Model.RmtMail model = null;

			// The tests are not chained with else, so a later match would overwrite an earlier
			// one; because the buttons are exclusive, at most one matches.
			if (optRcpt.Checked)	{ model = CreateRmtMailRcptGet (); }
			if (optKeiho.Checked)	{ model = CreateRmtMailKeihoGet (); }
			if (optParam.Checked)	{ model = CreateRmtMailParamGet (); }

			
			// Reached only if no button is checked, and then Next does nothing.
			if (model == null) {
				return;
			}

			// 設定値作成
			model.RmtDevice.Import (PageBuf.PageRmtDevice.SelectedRmtDevice);

			// 遠隔操作送信設定へ
			PageRmtMailSend send = PageBuf.PageRmtMailSend;
			// The device is copied in before navigating, from the selection held by the shared
			// PageRmtDevice instance. Navigate precedes Init, so the send page is initialised once
			// it is shown.
			PageManager.Navigate (send);
			send.Init (model);
		}

		/// <summary>
		/// Each Create method returns a new request with nothing set; OnNextClicked fills in the
		/// target device afterwards.
		/// </summary>
		private Model.RmtMailRcptGet CreateRmtMailRcptGet ()
		{
			Model.RmtMailRcptGet model = new Model.RmtMailRcptGet ();

			return model;
		}

		private Model.RmtMailKeihoGet CreateRmtMailKeihoGet ()
		{
			Model.RmtMailKeihoGet model = new Model.RmtMailKeihoGet ();

			return model;
		}

		private Model.RmtMailParamGet CreateRmtMailParamGet ()
		{
			Model.RmtMailParamGet model = new Model.RmtMailParamGet ();

			return model;
		}

		// ==================================================================

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			cContent	= new Panel ();
			label5		= new Label ();
			label1		= new Label ();
			cGroup		= new Panel ();
			optParam	= new RadioButton ();
			optKeiho	= new RadioButton ();
			optRcpt		= new RadioButton ();
			label4		= new Label ();
			label3		= new Label ();
			label2		= new Label ();
			cContent.SuspendLayout ();
			cGroup.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.AutoScroll	= true;
			cContent.Controls.Add (label5);
			cContent.Controls.Add (label1);
			cContent.Controls.Add (cGroup);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// label5
			label5.AutoSize		= true;
			label5.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			label5.ForeColor	= Color.Red;
			// The red note sits below cGroup at y 292, just past the group's bottom edge at 36 +
			// 244 = 280.
			label5.Location		= new Point (12, 292);
			label5.Name		= "label5";
			label5.Size		= new Size (396, 20);
			label5.TabIndex		= 2;
			label5.Text		= "※取得した設定はSW101-DTUからの返信メールに記載されます。";

			// label1
			label1.AutoSize		= true;
			label1.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label1.Location		= new Point (8, 8);
			label1.Name		= "label1";
			label1.Size		= new Size (272, 21);
			label1.TabIndex		= 0;
			label1.Text		= "設定の取得を行う項目を選択してください";

			// cGroup
			cGroup.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cGroup.BackColor	= Color.Beige;
			cGroup.BorderStyle	= BorderStyle.FixedSingle;
			cGroup.Controls.Add (optParam);
			cGroup.Controls.Add (optKeiho);
			cGroup.Controls.Add (optRcpt);
			cGroup.Controls.Add (label4);
			cGroup.Controls.Add (label3);
			cGroup.Controls.Add (label2);
			cGroup.Location		= new Point (8, 36);
			cGroup.Name		= "cGroup";
			cGroup.Size		= new Size (752, 244);
			cGroup.TabIndex		= 1;

			// optParam
			optParam.AutoSize	= true;
			optParam.Location	= new Point (12, 152);
			optParam.Name		= "optParam";
			optParam.Size		= new Size (92, 25);
			// Tab indexes inside cGroup alternate between button and description: optRcpt 0,
			// label2 1, optKeiho 2, label3 3, optParam 4, label4 5.
			optParam.TabIndex	= 4;
			optParam.TabStop	= true;
			optParam.Text		= "動作設定";
			optParam.UseVisualStyleBackColor = true;

			// optKeiho
			optKeiho.AutoSize	= true;
			optKeiho.Location	= new Point (12, 84);
			optKeiho.Name		= "optKeiho";
			optKeiho.Size		= new Size (150, 25);
			optKeiho.TabIndex	= 2;
			optKeiho.TabStop	= true;
			optKeiho.Text		= "警報フィルタの設定";
			optKeiho.UseVisualStyleBackColor = true;

			// optRcpt
			optRcpt.AutoSize	= true;
			optRcpt.Location	= new Point (12, 16);
			optRcpt.Name		= "optRcpt";
			optRcpt.Size		= new Size (138, 25);
			optRcpt.TabIndex	= 0;
			optRcpt.TabStop		= true;
			optRcpt.Text		= "宛先アドレス設定";
			optRcpt.UseVisualStyleBackColor = true;

			// label4
			label4.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label4.Font		= new Font ("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			// Each description label sits at x 32, indented past its radio button at 12, and 32
			// below it: optParam is at 152, label4 at 184.
			label4.Location		= new Point (32, 184);
			label4.Name		= "label4";
			label4.Size		= new Size (712, 36);
			label4.TabIndex		= 5;
			label4.Text		= "定期通報・データ送信・遠隔制御・詳細設定が確認できます。";

			// label3
			label3.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label3.Font		= new Font ("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			label3.Location		= new Point (32, 116);
			label3.Name		= "label3";
			label3.Size		= new Size (712, 36);
			label3.TabIndex		= 3;
			label3.Text		= "全ての警報フィルタが確認できます。";

			// label2
			label2.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			label2.Font		= new Font ("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			label2.Location		= new Point (32, 48);
			label2.Name		= "label2";
			label2.Size		= new Size (712, 36);
			label2.TabIndex		= 1;
			label2.Text		= "全ての宛先アドレスが確認できます。";

			// PageRmtSelectGet
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtSelectGet";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			// Layout resumes for the content panel, the group and then the page, the same order in
			// which it was suspended.
			cGroup.ResumeLayout (false);
			cGroup.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

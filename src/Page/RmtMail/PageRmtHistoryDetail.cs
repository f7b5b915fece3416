/*
 * Shows one past remote-control request as a read-only report and lets the user send it again.
 * Init stores the request and fills the text box from Model.RmtMail.CreateReport. The link handler
 * then picks a flow by the stored request's exact runtime type. It hands mail.CreateCopy() to the
 * shared device page under that flow's name. Init must run before the link is clicked, because the
 * handler reads the stored request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.IO;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	public class PageRmtHistoryDetail : PageItem
	{
		/// <summary>
		/// Set only by Init; the link handler and every RmtExec method read it, and they pass on
		/// mail.CreateCopy() rather than this reference.
		/// </summary>
		private Model.RmtMail mail;

		private IContainer	components;
		private Panel		cContent;
		private Label		lblTitle;
		private TextBox		txtReport;
		private LinkLabel	lblSend;

		public PageRmtHistoryDetail ()
		{
			InitializeComponent ();

			// Docking makes the panel fill the page, so the fixed Location and Size set in
			// InitializeComponent hold only until this line runs.
			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御実行履歴の詳細";
		}

		// ================================================================

		public void Init (Model.RmtMail mail)
		{
			this.mail = mail;

			// 表示
			txtReport.Text = Model.RmtMail.CreateReport (mail);
			// Puts the caret at the start with nothing selected, so the box opens at the top of
			// the report instead of with text highlighted.
			txtReport.SelectionStart = 0;
			txtReport.SelectionLength = 0;
		}

		// ================================================================

		private void lblSend_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Matching compares exact runtime types, so a subclass of a listed type fails every
			// test. A type that is not listed also falls through, and the click then does nothing.
			Type type = mail.GetType ();

			// Get requests carry no values, so the three Get types share one path; the copy it
			// passes tells the select page which of them to restart.
			if (type == typeof (RmtMailRcptGet))		{ RmtExecGet (); return; }
			if (type == typeof (RmtMailRcptSet))		{ RmtExecSet (); return; }
                        if (type == typeof (RmtMailKeihoGet))		{ RmtExecGet (); return; }
			if (type == typeof (RmtMailKeihoSet))		{ RmtExecSet (); return; }
                        if (type == typeof (RmtMailParamGet))		{ RmtExecGet (); return; }
			if (type == typeof (RmtMailParamSet))		{ RmtExecSet (); return; }
			if (type == typeof (RmtMailKoki))		{ RmtExecKoki (); return; }
			if (type == typeof (RmtMailLog))		{ RmtExecLog (); return; }
			if (type == typeof (RmtMailInterval))		{ RmtExecInterval (); return; }
			if (type == typeof (RmtMailRollBack))		{ RmtExecRollBack (); return; }
                }

		/// <summary>
		/// Navigates first, then initialises; page.Init runs on the page already shown. The string
		/// tells the device page which request flow to continue, and the copy which Get kind.
		/// </summary>
		private void RmtExecGet ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecGet", mail.CreateCopy ());
		}

		/// <summary>
		/// Same steps as RmtExecGet under the flow name "RmtExecSet"; the three Set request types
		/// all end here.
		/// </summary>
		private void RmtExecSet ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecSet", mail.CreateCopy ());
		}
		/// <summary>
		/// From here on each flow name serves a single request type, matched one-to-one in
		/// lblSend_LinkClicked.
		/// </summary>
		private void RmtExecKoki ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecKoki", mail.CreateCopy ());
		}
		private void RmtExecLog ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecLog", mail.CreateCopy ());
		}
		private void RmtExecInterval ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecInterval", mail.CreateCopy ());
		}
		private void RmtExecRollBack ()
		{
			PageRmtDevice page = PageBuf.PageRmtDevice;
			PageManager.Navigate (page);
			page.Init ("RmtExecRollBack", mail.CreateCopy ());
		}

		// ================================================================

		protected override void Dispose (bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here; the null check
			// keeps Dispose from throwing in that case.
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			cContent	= new Panel ();
			lblSend		= new LinkLabel ();
			txtReport	= new TextBox ();
			lblTitle	= new Label ();
			// Layout is suspended on the panel and the page while children and sizes are set, and
			// resumed at the end so it is computed once.
			cContent.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.BackColor	= Color.Beige;
			cContent.Controls.Add (lblSend);
			cContent.Controls.Add (txtReport);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// lblSend
			lblSend.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			lblSend.AutoSize	= true;
			lblSend.Location	= new Point (432, 8);
			lblSend.Name		= "lblSend";
			lblSend.Size		= new Size (331, 21);
			lblSend.TabIndex	= 2;
			lblSend.TabStop		= true;
			lblSend.Text		= "この内容を利用して再度遠隔制御メールを送信する";
			lblSend.LinkClicked	+= new LinkLabelLinkClickedEventHandler (lblSend_LinkClicked);

			// txtReport
			txtReport.Anchor	= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtReport.Font		= new Font ("ＭＳ ゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			txtReport.Location	= new Point (8, 36);
			txtReport.Margin	= new Padding (3, 4, 3, 4);
			txtReport.Multiline	= true;
			txtReport.Name		= "txtReport";
			txtReport.ScrollBars	= ScrollBars.Vertical;
			txtReport.Size		= new Size (764, 432);
			txtReport.TabIndex	= 1;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.Size		= new Size (183, 21);
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "遠隔制御実行履歴の詳細";

			// PageRmtHistoryDetail
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtHistoryDetail";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

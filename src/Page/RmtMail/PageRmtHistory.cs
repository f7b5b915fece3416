/*
 * Fills a list view with the sent-mail history and opens the detail page for the chosen entry.
 * Init rebuilds the rows from Program.RmtHistory. It must be called before the page shows data,
 * since the constructor leaves the list empty. Each row's Tag holds its mail, and both
 * OnNextClicked and a double-click hand the selected mail to PageRmtHistoryDetail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Lists the remote-control mails sent while the program runs (Program.RmtHistory); the
	/// selected entry opens PageRmtHistoryDetail.
	/// </summary>
	public class PageRmtHistory : PageItem
	{
		private IContainer	components;
		private Panel		cContent;
		private Label		lblTitle;
		private ListView	cLView;
		private ColumnHeader	columnHeader1;
		private ColumnHeader	columnHeader2;
		private ColumnHeader	columnHeader3;
		private ColumnHeader	columnHeader4;

		public PageRmtHistory ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御の実行履歴一覧";

			// The Next button is relabelled to open the detail page.
			IsUseNextButton = true;
			NextButtonText = "詳細(&D)";
		}

		// ==================================================================

		/// <summary>
		/// Lists the history newest first.
		/// </summary>
		public void Init ()
		{
			// Each call starts from an empty list, so calling it again never doubles the rows.
			cLView.BeginUpdate ();
			cLView.Items.Clear ();
			// Reverse turns the stored order around, so the last entry of RmtHistory is on top.
			foreach (Model.RmtMail mail in Program.RmtHistory.GetEnum ().Reverse ()) {
				// The time is year/month/day with a 24-hour clock, every field zero-padded, so the
				// text also sorts in time order. The serial is at least four hex digits.
				var item = new ListViewItem (new string[] {
					mail.Timestamp.ToString ("yyyy/MM/dd HH:mm:ss"),
					mail.RmtType.GetText (),
					mail.RmtDevice.SerialNum.ToString ("X4"),
					mail.RmtDevice.DeviceName,
				});
				// The mail is kept on the row so OnNextClicked can hand over the object itself.
				item.Tag = mail;
				cLView.Items.Add (item);
			}
			cLView.EndUpdate ();
		}

		/// <summary>
		/// Opens the selected entry; without a selection the page stays.
		/// </summary>
		public override void OnNextClicked ()
		{
			if (cLView.SelectedItems.Count == 0) {
				return;
			}
			var page = PageBuf.PageRmtHistoryDetail;
			// Navigate comes before Init, the same order PageRmtDevice uses for its next pages.
			PageManager.Navigate (page);
			// MultiSelect is off, so the first selected row is the only one.
			page.Init ((Model.RmtMail)cLView.SelectedItems[0].Tag);
		}

		private void cLView_DoubleClick (object sender, EventArgs e)
		{
			// Double-click behaves exactly as the detail button.
			OnNextClicked ();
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
			lblTitle	= new Label ();
			cLView		= new ListView ();
			columnHeader1	= new ColumnHeader ();
			columnHeader2	= new ColumnHeader ();
			columnHeader3	= new ColumnHeader ();
			columnHeader4	= new ColumnHeader ();
			cContent.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.BackColor	= Color.Beige;
			cContent.Controls.Add (cLView);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// cLView
			cLView.Anchor		= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			cLView.Columns.AddRange (new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
			cLView.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			cLView.FullRowSelect	= true;
			cLView.GridLines	= true;
			cLView.HeaderStyle	= ColumnHeaderStyle.Nonclickable;
			cLView.HideSelection	= false;
			cLView.Location		= new Point (8, 36);
			// One entry at a time, matching the single mail the detail page takes.
			cLView.MultiSelect	= false;
			cLView.Name		= "cLView";
			cLView.Size		= new Size (764, 432);
			cLView.TabIndex		= 1;
			cLView.UseCompatibleStateImageBehavior = false;
			cLView.View		= View.Details;
			cLView.DoubleClick	+= new EventHandler (cLView_DoubleClick);

			// columnHeader1
			columnHeader1.Text	= "送信日時";
			columnHeader1.Width	= 190;

			// columnHeader2
			columnHeader2.Text	= "遠隔制御タイプ";
			columnHeader2.Width	= 240;

			// columnHeader3
			columnHeader3.Text	= "製造番号";
			columnHeader3.Width	= 100;

			// columnHeader4
			columnHeader4.Text	= "識別名";
			columnHeader4.Width	= 200;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "送信した遠隔制御メール（選択して詳細を表示）";

			// PageRmtHistory
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtHistory";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

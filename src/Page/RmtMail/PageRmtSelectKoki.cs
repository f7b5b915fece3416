/*
 * A wizard page for editing the node entries (enable, disable or delete) carried by a RmtMailKoki.
 * Init takes the mail and binds an LViewKoki list to its Params collection. The list raises add,
 * edit and delete requests, and this page answers them with FormEditRmtKoki or a confirmation box,
 * changing the same Params object the list was given. On Next, the device currently selected on
 * PageRmtDevice is imported into the mail, and the mail is passed on to PageRmtMailSend. Init must
 * run before any handler or Next, because until then the mail field is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Wizard page that edits the node entries (enable, disable or delete a DTK / ALU / ALK /
	/// RPT) sent in a RmtMailKoki.
	/// </summary>
	public class PageRmtSelectKoki : PageItem
	{
		/// <summary>
		/// Assigned only by Init. Every handler and OnNextClicked dereference it without a null
		/// check.
		/// </summary>
		private RmtMailKoki mail;

		private IContainer	components;
		private Panel		cContent;
		private Label		lblTitle;
		private LViewKoki	cLView;
		private ColumnHeader	columnHeader1;
		private ColumnHeader	columnHeader2;
		private ColumnHeader	columnHeader3;
		private ColumnHeader	columnHeader4;
		private Button		btnAdd;
		private Button		btnEdit;
		private Button		btnDel;

		public PageRmtSelectKoki ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御で無線子機の設定を変更";

			IsUseNextButton = true;

			// The limit shown in the title comes from RmtMailKoki.RmtParams.MaxCount, so changing
			// that constant also changes this label.
			lblTitle.Text = string.Format ("無線子機の設定変更（最大{0}件）", RmtMailKoki.RmtParams.MaxCount);

			// The list view receives the three buttons and raises the AddRequested, EditRequested
			// and DelRequested events that InitializeComponent wires to this page.
			cLView.SetAddButton (btnAdd);
			cLView.SetEditButton (btnEdit);
			cLView.SetDelButton (btnDel);
		}

		// ==================================================================

		/// <summary>
		/// A null mail becomes a new RmtMailKoki, and the list is bound to its Params.
		/// </summary>
		public void Init (RmtMailKoki mail)
		{
			// A null argument is replaced with an empty mail, so the page always works on a real
			// object.
			if (mail == null) {
				mail = new RmtMailKoki ();
			}
			this.mail = mail;
			// The list and the handlers below share mail.Params, so Add and Del on it are the
			// edits the page makes.
			cLView.Init (mail.Params);
		}

		public override void OnNextClicked ()
		{
			// With no entries, Next does nothing: no message is shown and the page stays.
			if (mail.Params.Count () == 0) {
				return;
			}
			// The device is taken from PageRmtDevice's selection at the moment Next is clicked,
			// not when this page was entered.
			mail.RmtDevice.Import (PageBuf.PageRmtDevice.SelectedRmtDevice);
			PageRmtMailSend next = PageBuf.PageRmtMailSend;
			PageManager.Navigate (next);
			// Navigation happens first, and then the send page is initialised with this same mail
			// object.
			next.Init (mail);
		}

		private void cLView_AddRequested (object sender, EventArgs e)
		{
			// The entry is built before the dialog opens and is only added when the dialog ends
			// with OK. Any other result discards it.
			var param = new RmtKokiParam ();
			using (var form = new FormEditRmtKoki (param)) {
				if (form.ShowDialog (Owner) != DialogResult.OK) {
					return;
				}
			}
			// The entry is added after the dialog has been disposed, and only on the OK path.
			mail.Params.Add (param);
		}

		private void cLView_EditRequested (object sender, LViewKokiEventArgs e)
		{
			// Only the first selected entry is edited; the dialog writes it in place.
			using (var form = new FormEditRmtKoki (e.Params[0])) {
				form.ShowDialog (Owner);
			}
		}

		private void cLView_DelRequested (object sender, LViewKokiEventArgs e)
		{
			// Only a Yes answer deletes anything. Any other answer leaves Params unchanged.
			if (MsgBoxEx.ShowConfirmNoDlg (Owner, "選択された行を削除します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes) {
				return;
			}
			// Every selected entry in e.Params is removed in one call, not just the first.
			mail.Params.Del (e.Params);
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
			cLView		= new LViewKoki ();
			columnHeader1	= new ColumnHeader ();
			columnHeader2	= new ColumnHeader ();
			columnHeader3	= new ColumnHeader ();
			columnHeader4	= new ColumnHeader ();
			btnAdd		= new Button ();
			btnEdit		= new Button ();
			btnDel		= new Button ();
			// Layout is suspended while the controls are configured and resumed at the end, so no
			// layout pass runs halfway through.
			cContent.SuspendLayout ();
			SuspendLayout ();

			// cContent
			cContent.BackColor	= Color.Beige;
			cContent.Controls.Add (cLView);
			cContent.Controls.Add (btnDel);
			cContent.Controls.Add (btnAdd);
			cContent.Controls.Add (btnEdit);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// cLView
			cLView.Anchor		= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// Four columns: kind, serial number, operation and relay route.
			cLView.Columns.AddRange (new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
			cLView.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			cLView.FullRowSelect	= true;
			cLView.GridLines	= true;
			cLView.HeaderStyle	= ColumnHeaderStyle.Nonclickable;
			cLView.HideSelection	= false;
			cLView.Location		= new Point (8, 36);
			cLView.Name		= "cLView";
			cLView.Size		= new Size (764, 432);
			cLView.TabIndex		= 1;
			cLView.UseCompatibleStateImageBehavior = false;
			cLView.View		= View.Details;
			// These three subscriptions connect the list's requests to the handlers above.
			cLView.AddRequested	+= new EventHandler (cLView_AddRequested);
			cLView.EditRequested	+= new EventHandler<LViewKokiEventArgs> (cLView_EditRequested);
			cLView.DelRequested	+= new EventHandler<LViewKokiEventArgs> (cLView_DelRequested);

			// columnHeader1
			columnHeader1.Text	= "種類";
			columnHeader1.Width	= 80;

			// columnHeader2
			columnHeader2.Text	= "製造番号";
			columnHeader2.Width	= 100;

			// columnHeader3
			columnHeader3.Text	= "操作";
			columnHeader3.Width	= 140;

			// columnHeader4
			columnHeader4.Text	= "経由ルート";
			columnHeader4.Width	= 300;

			// btnAdd
			btnAdd.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnAdd.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnAdd.Location		= new Point (484, 4);
			btnAdd.Name		= "btnAdd";
			btnAdd.Size		= new Size (92, 28);
			btnAdd.TabIndex		= 2;
			btnAdd.Text		= "追加(&A)";
			btnAdd.UseVisualStyleBackColor = true;

			// btnEdit
			btnEdit.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnEdit.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnEdit.Location	= new Point (580, 4);
			btnEdit.Name		= "btnEdit";
			btnEdit.Size		= new Size (92, 28);
			btnEdit.TabIndex	= 3;
			btnEdit.Text		= "編集(&E)";
			btnEdit.UseVisualStyleBackColor = true;

			// btnDel
			btnDel.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnDel.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnDel.Location		= new Point (676, 4);
			btnDel.Name		= "btnDel";
			btnDel.Size		= new Size (92, 28);
			btnDel.TabIndex		= 4;
			btnDel.Text		= "削除(&D)";
			btnDel.UseVisualStyleBackColor = true;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "無線子機の設定変更";

			// PageRmtSelectKoki
			AutoScaleDimensions	= new SizeF (96F, 96F);
			// Dpi scaling with a 96 DPI base resizes the page to the screen's DPI.
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtSelectKoki";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

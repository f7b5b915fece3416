/*
 * Builds an interval-change request mail: an optional new data-send interval and base hour for the
 * DTU, plus a list of logger entries. Init loads a mail, or a new one, into the two combos and
 * binds the LViewInterval list to mail.Params.TmSd. The list's add, edit and delete requests come
 * back to the handlers here, which change that collection through dialogs. OnNextClicked reads the
 * combos back, stamps the mail with the device chosen on PageRmtDevice and hands it to
 * PageRmtMailSend.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Wizard page that edits a RmtMailInterval: the DTU's data-send interval (optional) and
	/// the recording intervals of up to RmtTmSdParams.MaxCount loggers.
	/// </summary>
	public class PageRmtSelectInterval : PageItem
	{
		/// <summary>
		/// 選択できるデータ送信インターバル（分）
		/// </summary>
		private static readonly int[] dtuIntervals = { 10, 20, 30, 60, 120, 180, 240, 360, 720, 1440 };

		/// <summary>
		/// Set by Init; every handler and OnNextClicked work on it, so Init must run first.
		/// </summary>
		private RmtMailInterval mail;

		private IContainer	components;
		private Panel		cContent;
		private Panel		cGroup;
		private CheckBox	chkDtu;
		private Label		label1;
		private ComboBox	cmbDtuInterval;
		private Label		label2;
		private ComboBox	cmbDtuBaseHour;
		private Label		lblTitle;
		private LViewInterval	cLView;
		private ColumnHeader	columnHeader1;
		private ColumnHeader	columnHeader2;
		private ColumnHeader	columnHeader3;
		private ColumnHeader	columnHeader4;
		private Button		btnAdd;
		private Button		btnEdit;
		private Button		btnDel;

		public PageRmtSelectInterval ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御で運用インターバルを変更";

			IsUseNextButton = true;

			// Combo items follow dtuIntervals one to one, so SelectedIndex indexes that array.
			foreach (int v in dtuIntervals) {
				cmbDtuInterval.Items.Add (FormEditRmtInterval.GetIntervalText (v));
			}
			// The index equals the hour, 0 to 23.
			for (int h = 0; h < 24; h++) {
				cmbDtuBaseHour.Items.Add (string.Format ("{0:00} 時", h));
			}

			// Replaces the title from InitializeComponent with one that states the entry limit.
			lblTitle.Text = string.Format ("データロガーの記録インターバル（最大{0}台）", RmtMailInterval.RmtTmSdParams.MaxCount);

			// The buttons get no Click handlers in this class. They are handed to the list view,
			// and the page reacts only to its AddRequested, EditRequested and DelRequested events.
			cLView.SetAddButton (btnAdd);
			cLView.SetEditButton (btnEdit);
			cLView.SetDelButton (btnDel);
		}

		// ==================================================================

		/// <summary>
		/// A null mail becomes a new RmtMailInterval; the DTU part is shown and the list is
		/// bound to its TmSd entries.
		/// </summary>
		public void Init (RmtMailInterval mail)
		{
			if (mail == null) {
				mail = new RmtMailInterval ();
			}
			this.mail = mail;

			chkDtu.Checked			= mail.Params.Dtu.IsUse;
			// A value that is not in the list falls back to the first choice.
			cmbDtuInterval.SelectedIndex	= Math.Max (0, Array.IndexOf (dtuIntervals, mail.Params.Dtu.Interval));
			// The hour is clamped like the interval, where IndexOf gives -1 for an unlisted 45 and
			// so selects 10 minutes. Here -1 shows 00 and 30 shows 23.
			cmbDtuBaseHour.SelectedIndex	= Math.Min (Math.Max (0, mail.Params.Dtu.BaseHour), 23);
			// Called directly, since setting Checked to an unchanged value raises no event.
			RefreshDtu ();

			// The list works on the mail's own TmSd collection, so the add and delete handlers
			// below change the mail.
			cLView.Init (mail.Params.TmSd);
		}

		/// <summary>
		/// With neither the DTU part nor a logger entry, Next does nothing and no mail is sent.
		/// </summary>
		public override void OnNextClicked ()
		{
			// The controls are read only here, so their values are taken over even when Next ends
			// early below.
			RmtMailInterval.RmtDtuParams dtu = mail.Params.Dtu;
			dtu.IsUse	= chkDtu.Checked;
			// SelectedIndex is never -1 here, because Init always sets one.
			dtu.Interval	= dtuIntervals[cmbDtuInterval.SelectedIndex];
			dtu.BaseHour	= cmbDtuBaseHour.SelectedIndex;

			// Example: DTU unchecked and an empty logger list return with nothing sent and no
			// message shown.
			if (dtu.IsUse == false && mail.Params.TmSd.Count () == 0) {
				return;
			}
			// Reads the device PageRmtDevice stored on its Next, so this page has to be reached
			// through it.
			mail.RmtDevice.Import (PageBuf.PageRmtDevice.SelectedRmtDevice);
			PageRmtMailSend next = PageBuf.PageRmtMailSend;
			PageManager.Navigate (next);
			next.Init (mail);
		}

		private void RefreshDtu ()
		{
			// Disabled combos keep their selection, and OnNextClicked still copies it.
			cmbDtuInterval.Enabled = chkDtu.Checked;
			cmbDtuBaseHour.Enabled = chkDtu.Checked;
		}

		private void chkDtu_CheckedChanged (object sender, EventArgs e)
		{
			RefreshDtu ();
		}

		private void cLView_AddRequested (object sender, EventArgs e)
		{
			// A new entry starts with the first value of FormEditRmtInterval.Intervals, and it
			// joins the mail only on OK.
			var param = new RmtTmSdIntervalParam ();
			param.IntervalA = FormEditRmtInterval.Intervals[0];
			using (var form = new FormEditRmtInterval (param)) {
				if (form.ShowDialog (Owner) != DialogResult.OK) {
					return;
				}
			}
			mail.Params.TmSd.Add (param);
		}

		private void cLView_EditRequested (object sender, LViewIntervalEventArgs e)
		{
			// Only the first selected entry is edited; the dialog writes it in place.
			using (var form = new FormEditRmtInterval (e.Params[0])) {
				form.ShowDialog (Owner);
			}
		}

		private void cLView_DelRequested (object sender, LViewIntervalEventArgs e)
		{
			if (MsgBoxEx.ShowConfirmNoDlg (Owner, "選択された行を削除します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes) {
				return;
			}
			// After confirmation, every selected entry is removed at once.
			mail.Params.TmSd.Del (e.Params);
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
			cGroup		= new Panel ();
			chkDtu		= new CheckBox ();
			label1		= new Label ();
			cmbDtuInterval	= new ComboBox ();
			label2		= new Label ();
			cmbDtuBaseHour	= new ComboBox ();
			lblTitle	= new Label ();
			cLView		= new LViewInterval ();
			columnHeader1	= new ColumnHeader ();
			columnHeader2	= new ColumnHeader ();
			columnHeader3	= new ColumnHeader ();
			columnHeader4	= new ColumnHeader ();
			btnAdd		= new Button ();
			btnEdit		= new Button ();
			btnDel		= new Button ();
			cContent.SuspendLayout ();
			cGroup.SuspendLayout ();
			// Layout is suspended on the page and both panels while controls are placed, and
			// resumed at the end.
			SuspendLayout ();

			// cContent
			cContent.BackColor	= Color.Beige;
			cContent.Controls.Add (cGroup);
			cContent.Controls.Add (cLView);
			cContent.Controls.Add (btnDel);
			cContent.Controls.Add (btnAdd);
			cContent.Controls.Add (btnEdit);
			cContent.Controls.Add (lblTitle);
			cContent.Location	= new Point (8, 8);
			cContent.Name		= "cContent";
			cContent.Size		= new Size (780, 476);
			cContent.TabIndex	= 0;

			// cGroup
			cGroup.Anchor		= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cGroup.BorderStyle	= BorderStyle.FixedSingle;
			cGroup.Controls.Add (chkDtu);
			cGroup.Controls.Add (label1);
			cGroup.Controls.Add (cmbDtuInterval);
			cGroup.Controls.Add (label2);
			cGroup.Controls.Add (cmbDtuBaseHour);
			cGroup.Location		= new Point (8, 8);
			cGroup.Name		= "cGroup";
			cGroup.Size		= new Size (764, 84);
			cGroup.TabIndex		= 0;

			// chkDtu
			chkDtu.AutoSize		= true;
			chkDtu.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			chkDtu.Location		= new Point (8, 8);
			chkDtu.Name		= "chkDtu";
			chkDtu.TabIndex		= 0;
			chkDtu.Text		= "SW101-DTUのデータ送信インターバルを変更する";
			chkDtu.UseVisualStyleBackColor = true;
			chkDtu.CheckedChanged	+= new EventHandler (chkDtu_CheckedChanged);

			// label1
			label1.AutoSize		= true;
			label1.Location		= new Point (28, 48);
			label1.Name		= "label1";
			label1.Text		= "インターバル";

			// cmbDtuInterval
			cmbDtuInterval.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmbDtuInterval.Location	= new Point (140, 44);
			cmbDtuInterval.Name	= "cmbDtuInterval";
			cmbDtuInterval.Size	= new Size (120, 29);
			cmbDtuInterval.TabIndex	= 1;

			// label2
			label2.AutoSize		= true;
			label2.Location		= new Point (300, 48);
			label2.Name		= "label2";
			label2.Text		= "基準時刻";

			// cmbDtuBaseHour
			cmbDtuBaseHour.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmbDtuBaseHour.Location	= new Point (400, 44);
			cmbDtuBaseHour.Name	= "cmbDtuBaseHour";
			cmbDtuBaseHour.Size	= new Size (100, 29);
			cmbDtuBaseHour.TabIndex	= 2;

			// cLView
			cLView.Anchor		= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			cLView.Columns.AddRange (new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
			cLView.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			cLView.FullRowSelect	= true;
			cLView.GridLines	= true;
			cLView.HeaderStyle	= ColumnHeaderStyle.Nonclickable;
			cLView.HideSelection	= false;
			// The list sits below the DTU group, the title and the buttons, and stretches with the
			// page through its anchors.
			cLView.Location		= new Point (8, 136);
			cLView.Name		= "cLView";
			cLView.Size		= new Size (764, 332);
			cLView.TabIndex		= 5;
			cLView.UseCompatibleStateImageBehavior = false;
			cLView.View		= View.Details;
			cLView.AddRequested	+= new EventHandler (cLView_AddRequested);
			cLView.EditRequested	+= new EventHandler<LViewIntervalEventArgs> (cLView_EditRequested);
			cLView.DelRequested	+= new EventHandler<LViewIntervalEventArgs> (cLView_DelRequested);

			// columnHeader1
			columnHeader1.Text	= "種類";
			columnHeader1.Width	= 120;

			// columnHeader2
			columnHeader2.Text	= "製造番号";
			columnHeader2.Width	= 120;

			// columnHeader3
			columnHeader3.Text	= "記録インターバル";
			columnHeader3.Width	= 200;

			// columnHeader4
			columnHeader4.Text	= "開始方法";
			columnHeader4.Width	= 200;

			// btnAdd
			btnAdd.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnAdd.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnAdd.Location		= new Point (484, 104);
			btnAdd.Name		= "btnAdd";
			btnAdd.Size		= new Size (92, 28);
			btnAdd.TabIndex		= 2;
			btnAdd.Text		= "追加(&A)";
			btnAdd.UseVisualStyleBackColor = true;

			// btnEdit
			btnEdit.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnEdit.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnEdit.Location	= new Point (580, 104);
			btnEdit.Name		= "btnEdit";
			btnEdit.Size		= new Size (92, 28);
			btnEdit.TabIndex	= 3;
			btnEdit.Text		= "編集(&E)";
			btnEdit.UseVisualStyleBackColor = true;

			// btnDel
			btnDel.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnDel.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnDel.Location		= new Point (676, 104);
			btnDel.Name		= "btnDel";
			btnDel.Size		= new Size (92, 28);
			btnDel.TabIndex		= 4;
			btnDel.Text		= "削除(&D)";
			btnDel.UseVisualStyleBackColor = true;

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 108);
			lblTitle.Name		= "lblTitle";
			lblTitle.TabIndex	= 1;
			lblTitle.Text		= "データロガーの記録インターバル";

			// PageRmtSelectInterval
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtSelectInterval";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			cGroup.ResumeLayout (false);
			cGroup.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

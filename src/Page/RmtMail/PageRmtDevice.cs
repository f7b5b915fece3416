/*
 * Shows the registered remote devices in a list and serves two roles, chosen by Init. In list mode
 * (mode "") it only adds, edits and deletes devices, saving Program.RmtDeviceList after each
 * change. In a request mode, Next stores the selected device in SelectedRmtDevice and opens the
 * page for that request type, passing the mail on. RefreshList rebuilds the view from
 * Program.RmtDeviceList, called both from the list's events and directly. Each row's Tag holds its
 * RmtDevice, which every button handler reads back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Lists the registered remote devices (Program.RmtDeviceList) and adds, edits and deletes
	/// them. With a request mode it is also the first step of every remote request: Next goes on
	/// with the selected device.
	/// </summary>
	public class PageRmtDevice : PageItem
	{
		/// <summary>
		/// "" manages the list only; otherwise "RmtExecSet", "RmtExecGet", "RmtExecKoki",
		/// "RmtExecLog", "RmtExecInterval" or "RmtExecRollBack".
		/// </summary>
		private string mode = "";

		/// <summary>
		/// The mail handed on to the next page (null = a new one).
		/// </summary>
		private Model.RmtMail mail;

		private IContainer	components;
		private Panel		cContent;
		private Label		lblTitle;
		private ListView	cLView;
		private ColumnHeader	columnHeader1;
		private ColumnHeader	columnHeader2;
		private ColumnHeader	columnHeader3;
		private ColumnHeader	columnHeader4;
		private Button		btnAdd;
		private Button		btnEdit;
		private Button		btnDel;

		public PageRmtDevice ()
		{
			InitializeComponent ();

			cContent.Dock = DockStyle.Fill;

			TopTitle = "遠隔制御を行うSW101-DTUを管理";

			// The view follows the list through its events, whoever changes it.
			Program.RmtDeviceList.ItemAdded		+= (s, e) => RefreshList ();
			Program.RmtDeviceList.ItemDeleted	+= (s, e) => RefreshList ();
			Program.RmtDeviceList.ListCleared	+= (s, e) => RefreshList ();

			// Fills the list once at creation, before any list event has fired.
			RefreshList ();
		}

		// ==================================================================

		/// <summary>
		/// [プロパティ] 次へで選ばれた遠隔制御先
		/// </summary>
		public RmtDevice SelectedRmtDevice { get; private set; }

		/// <summary>
		/// mode "" only manages the list; any other mode shows the Next button, which goes on
		/// with the selected device and the given mail.
		/// </summary>
		public void Init (string mode, Model.RmtMail mail)
		{
			// Kept for OnNextClicked, which branches on mode and passes mail on unchanged.
			this.mode	= mode;
			this.mail	= mail;

			if (mode == "") {
				TopTitle		= "遠隔制御を行うSW101-DTUを管理";
				lblTitle.Text		= "登録されているSW101-DTU";
				IsUseNextButton		= false;
			}
			else {
				TopTitle		= "遠隔制御を行うSW101-DTUを選択";
				lblTitle.Text		= "遠隔制御を行うSW101-DTUを選択してください";
				IsUseNextButton		= true;
			}
			// The toolbar is redrawn because IsUseNextButton may have just changed.
			PageManager.RefreshOwnerToolBar (this);

			// Rebuilding clears any old selection before the preselection below.
			RefreshList ();

			// A copied mail preselects the device it was sent to.
			if (mail != null) {
				foreach (ListViewItem item in cLView.Items) {
					RmtDevice dev = (RmtDevice)item.Tag;
					// A match needs both the serial number and the mail address. A device whose
					// address was edited after the mail was sent is therefore not preselected, and
					// only the first match is selected.
					if (dev.SerialNum == mail.RmtDevice.SerialNum && dev.MailAddress == mail.RmtDevice.MailAddress) {
						item.Selected = true;
						item.Focused = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Without a selected device Next stays on this page.
		/// </summary>
		public override void OnNextClicked ()
		{
			// In list mode Next has no target, so the call does nothing.
			if (mode == "") {
				return;
			}
			if (cLView.SelectedItems.Count == 0) {
				MsgBoxEx.ShowErrorDlg (Owner, "遠隔制御を行うSW101-DTUを選択してください。", TopTitle);
				return;
			}

			// Only the first row counts when several are selected. It is set before navigating
			// because later pages read it back from PageBuf.PageRmtDevice, as
			// PageRmtSelectInterval.OnNextClicked does.
			SelectedRmtDevice = (RmtDevice)cLView.SelectedItems[0].Tag;

			// Each case navigates to its page and then calls that page's Init. The as casts pass
			// null when mail is null or of another type, and PageRmtSelectInterval.Init turns null
			// into a new mail. An unknown mode matches no case, so only SelectedRmtDevice changes.
			switch (mode) {
				case "RmtExecSet": {
					var p = PageBuf.PageDtuSettingBasicSelect;
					PageManager.Navigate (p);
					p.Init (Page.DtuSettingBasic.PageSelect.ViewMode.Remote, mail);
					break;
				}
				case "RmtExecGet": {
					var p = PageBuf.PageRmtSelectGet;
					PageManager.Navigate (p);
					p.Init (mail);
					break;
				}
				case "RmtExecKoki": {
					var p = PageBuf.PageRmtSelectKoki;
					PageManager.Navigate (p);
					p.Init (mail as RmtMailKoki);
					break;
				}
				case "RmtExecLog": {
					var p = PageBuf.PageRmtSelectLog;
					PageManager.Navigate (p);
					p.Init (mail as RmtMailLog);
					break;
				}
				case "RmtExecInterval": {
					var p = PageBuf.PageRmtSelectInterval;
					PageManager.Navigate (p);
					p.Init (mail as RmtMailInterval);
					break;
				}
				case "RmtExecRollBack": {
					var p = PageBuf.PageRmtSelectRollBack;
					PageManager.Navigate (p);
					p.Init (mail as RmtMailRollBack);
					break;
				}
			}
		}

		// ==================================================================

		private void RefreshList ()
		{
			// BeginUpdate and EndUpdate keep the view from repainting for every added row.
			cLView.BeginUpdate ();
			cLView.Items.Clear ();
			foreach (RmtDevice dev in Program.RmtDeviceList.GetEnum ()) {
				// The serial is shown as at least four uppercase hex digits, so 255 becomes 00FF
				// and 0x1A2B becomes 1A2B.
				var item = new ListViewItem (new string[] {
					dev.SerialNum.ToString ("X4"),
					dev.DeviceName,
					dev.MailAddress,
					dev.Note,
				});
				// The row holds the device object itself, so Next, edit and delete all act on the
				// list's own entry.
				item.Tag = dev;
				cLView.Items.Add (item);
			}
			cLView.EndUpdate ();
			// Clearing the items drops the selection, so the buttons are reset to match.
			RefreshButtons ();
		}

		private void RefreshButtons ()
		{
			// Edit needs exactly one row, while delete works on one or more, since this list view
			// keeps the default multi-select.
			btnEdit.Enabled	= cLView.SelectedItems.Count == 1;
			btnDel.Enabled	= cLView.SelectedItems.Count > 0;
		}

		private void btnAdd_Click (object sender, EventArgs e)
		{
			var dev = new RmtDevice ();
			using (var form = new FormEditRmtDevice (dev)) {
				// Cancel leaves the new device unused and the list unchanged.
				if (form.ShowDialog (Owner) != DialogResult.OK) {
					return;
				}
			}
			Program.RmtDeviceList.Add (dev);
			// Saved after each change, so the file matches the list in memory.
			Program.RmtDeviceList.Save ();
		}

		private void btnEdit_Click (object sender, EventArgs e)
		{
			// Double-click also calls this, so the empty case is handled here too.
			if (cLView.SelectedItems.Count == 0) {
				return;
			}
			// The dialog gets the device itself; after OK only saving and refreshing follow, so
			// its changes are whatever it made to this object.
			var dev = (RmtDevice)cLView.SelectedItems[0].Tag;
			using (var form = new FormEditRmtDevice (dev)) {
				if (form.ShowDialog (Owner) != DialogResult.OK) {
					return;
				}
			}
			Program.RmtDeviceList.Save ();
			// Rebuilt so the edited values appear in the row.
			RefreshList ();
		}

		private void btnDel_Click (object sender, EventArgs e)
		{
			if (cLView.SelectedItems.Count == 0) {
				return;
			}
			if (MsgBoxEx.ShowConfirmNoDlg (Owner, "選択されたSW101-DTUを削除します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes) {
				return;
			}
			// Devices are copied out of the selection first, so the deletion works on a fixed set.
			var devs = new RmtDevice[cLView.SelectedItems.Count];
			for (int i = 0; i < devs.Length; i++) {
				devs[i] = (RmtDevice)cLView.SelectedItems[i].Tag;
			}
			Program.RmtDeviceList.Del (devs);
			Program.RmtDeviceList.Save ();
		}

		private void cLView_SelectedIndexChanged (object sender, EventArgs e)
		{
			RefreshButtons ();
		}

		private void cLView_DoubleClick (object sender, EventArgs e)
		{
			// Double-click edits, even in a request mode; it never acts as Next.
			btnEdit_Click (sender, e);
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
			btnAdd		= new Button ();
			btnEdit		= new Button ();
			btnDel		= new Button ();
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
			cLView.Columns.AddRange (new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
			cLView.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			cLView.FullRowSelect	= true;
			cLView.GridLines	= true;
			cLView.HeaderStyle	= ColumnHeaderStyle.Nonclickable;
			// The selected row stays highlighted while focus is on a button or the toolbar.
			cLView.HideSelection	= false;
			cLView.Location		= new Point (8, 36);
			cLView.Name		= "cLView";
			cLView.Size		= new Size (764, 432);
			cLView.TabIndex		= 1;
			cLView.UseCompatibleStateImageBehavior = false;
			cLView.View		= View.Details;
			cLView.SelectedIndexChanged	+= new EventHandler (cLView_SelectedIndexChanged);
			cLView.DoubleClick	+= new EventHandler (cLView_DoubleClick);

			// columnHeader1
			columnHeader1.Text	= "製造番号";
			columnHeader1.Width	= 100;

			// columnHeader2
			columnHeader2.Text	= "識別名";
			columnHeader2.Width	= 180;

			// columnHeader3
			columnHeader3.Text	= "メールアドレス";
			columnHeader3.Width	= 260;

			// columnHeader4
			columnHeader4.Text	= "備考";
			columnHeader4.Width	= 200;

			// btnAdd
			btnAdd.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnAdd.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnAdd.Location		= new Point (484, 4);
			btnAdd.Name		= "btnAdd";
			btnAdd.Size		= new Size (92, 28);
			btnAdd.TabIndex		= 2;
			btnAdd.Text		= "追加(&A)";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click		+= new EventHandler (btnAdd_Click);

			// btnEdit
			btnEdit.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnEdit.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnEdit.Location	= new Point (580, 4);
			btnEdit.Name		= "btnEdit";
			btnEdit.Size		= new Size (92, 28);
			btnEdit.TabIndex	= 3;
			btnEdit.Text		= "編集(&E)";
			btnEdit.UseVisualStyleBackColor = true;
			btnEdit.Click		+= new EventHandler (btnEdit_Click);

			// btnDel
			btnDel.Anchor		= AnchorStyles.Top | AnchorStyles.Right;
			btnDel.Font		= new Font ("Yu Gothic UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
			btnDel.Location		= new Point (676, 4);
			btnDel.Name		= "btnDel";
			btnDel.Size		= new Size (92, 28);
			btnDel.TabIndex		= 4;
			btnDel.Text		= "削除(&D)";
			btnDel.UseVisualStyleBackColor = true;
			btnDel.Click		+= new EventHandler (btnDel_Click);

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (8, 8);
			lblTitle.Name		= "lblTitle";
			lblTitle.Size		= new Size (183, 21);
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "登録されているSW101-DTU";

			// PageRmtDevice
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			BackColor		= Color.White;
			Controls.Add (cContent);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			Margin			= new Padding (4, 5, 4, 5);
			Name			= "PageRmtDevice";
			Size			= new Size (800, 500);
			cContent.ResumeLayout (false);
			cContent.PerformLayout ();
			ResumeLayout (false);
		}
	}
}

/*
 * Lets the user choose which communication setting group to edit. It holds one model read from the
 * DTU and the set of groups edited but not yet written. When the page is shown from elsewhere, it
 * clears both and reads every group from the DTU on a worker thread; a return from the edit page
 * skips that read. OpenEdit hands the shared model and a group to the edit page, and OnComeBack
 * records the group when that edit was committed. The write button writes only the recorded
 * groups, one at a time, dropping each from the set once it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.IO.DtuSettingIO;

namespace DTUCon.Src.Page.DtuSettingProvider
{
	/// <summary>
	/// 通信設定　項目の選択
	/// 開いた時にDTUから全項目を読み、編集した項目だけを次へ（書込）でDTUに書く。
	/// </summary>
	public class PageSelect : PageItem
	{
		private readonly Model.DtuSettingProvider model = new Model.DtuSettingProvider();

		/// <summary>
		/// 編集ページで決定した（まだDTUに書いていない）項目
		/// </summary>
		private readonly HashSet<PageEdit.Group> changed = new HashSet<PageEdit.Group>();

		/// <summary>
		/// 編集ページで開いている項目。編集ページから戻って表示された時は読み込まない
		/// </summary>
		private PageEdit.Group editing;
		/// <summary>
		/// Set by OpenEdit and consumed by the next OnVisibleChanged that finds this page shown and
		/// selected. A return from the edit page therefore keeps unwritten edits instead of
		/// re-reading the DTU.
		/// </summary>
		private bool isEditing;

		public PageSelect()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			TopTitle = "通信設定";
			IsUseNextButton = true;
			NextButtonText = "書込(&W)";
			// 最初のNavigateでも表示の切り替え（OnVisibleChanged）が起きるように、隠して作っておく
			Visible = false;
		}

		#region 読込・書込

		/// <summary>
		/// TOPメニューからはInitなしで開かれるので、表示された時に読み込む
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Becoming hidden, or being shown while another page is selected, neither reloads nor
			// clears isEditing.
			if (Visible == false || PageManager.SelectedPage != this)
			{
				return;
			}
			if (isEditing)
			{
				isEditing = false;
				return;
			}
			// The summary is redrawn from the cleared model before the read starts, so earlier
			// values are not left on screen.
			model.Clear();
			changed.Clear();
			ShowSummary();
			// ReadAll is async void and not awaited, so this handler returns while the read is
			// still running.
			ReadAll();
		}

		/// <summary>
		/// DTUから全項目を読む。読めなければ編集させずに前のページへ戻る
		/// </summary>
		private async void ReadAll()
		{
			var reader = new DtuSettingProviderReader();
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// The reader fills the shared model on a worker thread and returns error text; any
			// non-empty text is treated as failure.
			string err = await Task.Run(() => reader.Read(model));
			Owner.LoadingDlg.Hide();
			if (err != "")
			{
				MsgBoxEx.ShowErrorDlg(Owner, err, TopTitle);
				PageManager.BackToPrev();
				return;
			}
			Program.DtuSerialNum = reader.SerialNum;
			ShowSummary();
		}

		public override async void OnNextClicked()
		{
			if (changed.Count == 0)
			{
				MsgBoxEx.Show(Owner, "変更された項目がありません。", TopTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Sorting by enum value fixes the write order to Ap, Smtp, Pop, whatever the order of
			// editing. For example, edits to Pop then Ap are written Ap first; if Pop then fails,
			// only Pop stays marked.
			var groups = changed.OrderBy(g => g).ToArray();
			string names = string.Join("\r\n", groups.Select(g => "・" + PageEdit.GetGroupText(g)));
			if (MsgBoxEx.ShowConfirmNoDlg(Owner, "次の項目をDTUに書き込みます。\r\n" + names + "\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
			{
				return;
			}

			var writer = new DtuSettingProviderWriter();
			writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			string err = "";
			foreach (var group in groups)
			{
				err = await Task.Run(() => Write(writer, group));
				if (err != "")
				{
					break;
				}
				// 書けた項目から外すので、途中で失敗しても残りだけを書き直せる
				changed.Remove(group);
			}
			Owner.LoadingDlg.Hide();
			ShowSummary();
			if (err != "")
			{
				MsgBoxEx.ShowErrorDlg(Owner, err, TopTitle);
				return;
			}
			// Reached only when every selected group was written.
			Program.DtuSerialNum = writer.SerialNum;
			MsgBoxEx.Show(Owner, "DTUに書き込みました。", TopTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private string Write(DtuSettingProviderWriter writer, PageEdit.Group group)
		{
			switch (group)
			{
				case PageEdit.Group.Ap:		return writer.WriteAp(model.Ap);
				case PageEdit.Group.Smtp:	return writer.WriteSmtp(model.Smtp);
			}
			// Any group other than Ap or Smtp is written as the receiving-mail group.
			return writer.WritePop(model.Pop);
		}

		public override void OnBusyChanged(bool busy)
		{
			// The whole page, including its three edit buttons, is disabled while the owner
			// reports busy.
			this.Enabled = !busy;
		}

		#endregion
		#region 編集

		private void OpenEdit(PageEdit.Group group)
		{
			editing = group;
			isEditing = true;
			var dst = PageBuf.PageDtuSettingProviderEdit;
			// editing and isEditing are set before Navigate. Init runs after it and fills the edit
			// page from this page's model.
			PageManager.Navigate(dst);
			dst.Init(model, group);
		}

		public override void OnComeBack()
		{
			if (PageBuf.PageDtuSettingProviderEdit.IsCommitted)
			{
				// changed is a set, so committing the same group twice keeps one entry. A
				// back-button return leaves IsCommitted false and adds nothing.
				changed.Add(editing);
			}
			ShowSummary();
		}

		private void btnAp_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Ap);
		}

		private void btnSmtp_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Smtp);
		}

		private void btnPop_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Pop);
		}

		/// <summary>
		/// 各項目の現在の値を説明欄に出し、DTUに書いていない項目に印を付ける
		/// </summary>
		private void ShowSummary()
		{
			SetSummary(lblAp, PageEdit.Group.Ap, string.Format("APN：{0}", model.Ap.Apn));
			SetSummary(lblSmtp, PageEdit.Group.Smtp, string.Format("{0}（{1}:{2}）", model.Smtp.FromAddress, model.Smtp.ServerName, model.Smtp.Port));
			SetSummary(lblPop, PageEdit.Group.Pop, string.Format("{0}（{1}:{2}）", model.Pop.User, model.Pop.ServerName, model.Pop.Port));
			// The owner's IsModified follows whether any edit is still unwritten.
			Owner.IsModified = changed.Count > 0;
		}

		private void SetSummary(Label lbl, PageEdit.Group group, string text)
		{
			bool mark = changed.Contains(group);
			lbl.Text = text + (mark ? "　＊未書込" : "");
			lbl.ForeColor = mark ? Color.Red : SystemColors.ControlText;
		}

		#endregion
		#region デザイナ メソッド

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
			this.cGroup = new Panel();
			this.btnAp = new Button();
			this.lblAp = new Label();
			this.btnSmtp = new Button();
			this.lblSmtp = new Label();
			this.btnPop = new Button();
			this.lblPop = new Label();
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
			this.lblTitle.Size = new Size(156, 21);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "設定する項目を選択してください（変更した項目は［書込］でDTUに書き込みます）";
			// cGroup
			this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cGroup.BackColor = Color.Beige;
			this.cGroup.BorderStyle = BorderStyle.FixedSingle;
			this.cGroup.Controls.Add(this.btnAp);
			this.cGroup.Controls.Add(this.lblAp);
			this.cGroup.Controls.Add(this.btnSmtp);
			this.cGroup.Controls.Add(this.lblSmtp);
			this.cGroup.Controls.Add(this.btnPop);
			this.cGroup.Controls.Add(this.lblPop);
			this.cGroup.Location = new Point(8, 36);
			this.cGroup.Name = "cGroup";
			this.cGroup.Size = new Size(752, 232);
			this.cGroup.TabIndex = 1;
			// buttons and their current values
			SetupMenuButton(this.btnAp, "btnAp", new Point(12, 8), 0, PageEdit.GetGroupText(PageEdit.Group.Ap), new EventHandler(this.btnAp_Click));
			SetupMenuLabel(this.lblAp, "lblAp", new Point(32, 40), 700, 1);
			SetupMenuButton(this.btnSmtp, "btnSmtp", new Point(12, 84), 2, PageEdit.GetGroupText(PageEdit.Group.Smtp), new EventHandler(this.btnSmtp_Click));
			SetupMenuLabel(this.lblSmtp, "lblSmtp", new Point(32, 116), 700, 3);
			SetupMenuButton(this.btnPop, "btnPop", new Point(12, 160), 4, PageEdit.GetGroupText(PageEdit.Group.Pop), new EventHandler(this.btnPop_Click));
			SetupMenuLabel(this.lblPop, "lblPop", new Point(32, 192), 700, 5);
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
		private Label lblTitle;
		private Panel cGroup;
		private Button btnAp;
		private Label lblAp;
		private Button btnSmtp;
		private Label lblSmtp;
		private Button btnPop;
		private Label lblPop;

		#endregion
	}
}

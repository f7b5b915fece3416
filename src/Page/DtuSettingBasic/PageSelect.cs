/*
 * Lets the user pick a group of basic settings and open it on the shared PageEdit page. In Normal
 * mode, changed groups are then written to the DTU; in Remote mode, the whole model goes on to the
 * remote-mail page. Init clears the model and the changed set and may fill them from a mail's
 * Params; in Normal mode it then reads every setting from the DTU in the background. OpenEdit
 * records the open group, and OnComeBack adds it to changed when the edit page reports a commit.
 * OnNextClicked writes the changed groups one at a time and drops each one once it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuSettingIO;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuSettingBasic
{
	/// <summary>
	/// 基本設定　項目の選択
	/// 通常モード：DTUから全項目を読み、編集した項目だけを次へ（書込）でDTUに書く。
	/// 遠隔制御モード：DTUとは通信せず、編集した設定を次へで遠隔制御メールの作成へ渡す。
	/// </summary>
	public class PageSelect : PageItem
	{
		/// <summary>
		/// 表示モード
		/// </summary>
		public enum ViewMode
		{
			/// <summary>DTUから読み込み、DTUへ書き込む</summary>
			Normal,
			/// <summary>遠隔制御メールで設定を変更する</summary>
			Remote,
		}

		private ViewMode mode;

		/// <summary>
		/// The same object is handed to PageEdit.Init, so committed edits land here directly.
		/// </summary>
		private readonly Model.DtuSettingBasic model = new Model.DtuSettingBasic();

		/// <summary>
		/// 編集ページで決定した（まだDTUに書いていない）項目
		/// </summary>
		private readonly HashSet<PageEdit.Group> changed = new HashSet<PageEdit.Group>();

		/// <summary>
		/// 編集ページで開いている項目
		/// </summary>
		private PageEdit.Group editing;

		public PageSelect()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			IsUseNextButton = true;
		}

		#region 初期化

		public void Init(ViewMode mode)
		{
			Init(mode, null);
		}

		/// <summary>
		/// 遠隔制御モードでは、履歴から再送する時のメール（コピー）のParamsで設定を埋める（nullなら初期値）
		/// </summary>
		public void Init(ViewMode mode, Model.RmtMail mail)
		{
			this.mode = mode;
			// The model is readonly and reused, so it is cleared before each import or read.
			model.Clear();
			changed.Clear();

			// A null mail matches none of these tests, which leaves the cleared values in place.
			if (mail is RmtMailRcptSet)
			{
				model.Rcpt.Import(((RmtMailRcptSet)mail).Params);
			}
			if (mail is RmtMailKeihoSet)
			{
				model.Keiho.Import(((RmtMailKeihoSet)mail).Params);
			}
			if (mail is RmtMailParamSet)
			{
				var src = ((RmtMailParamSet)mail).Params;
				model.Teiki.Import(src.Teiki);
				model.Data.Import(src.Data);
				model.Remote.Import(src.Remote);
				model.Option.Import(src.Option);
			}

			if (mode == ViewMode.Normal)
			{
				TopTitle = "基本設定";
				NextButtonText = "書込(&W)";
				lblTitle.Text = "設定する項目を選択してください（変更した項目は［書込］でDTUに書き込みます）";
			}
			else
			{
				TopTitle = "遠隔制御で設定を変更";
				NextButtonText = "次へ(&N)";
				lblTitle.Text = "変更する項目を選択して設定し、［次へ］を押してください";
			}
			PageManager.RefreshOwnerToolBar(this);
			ShowSummary();

			// ShowSummary runs first, so the labels show cleared or imported values until the read
			// finishes; ReadAll returns to this caller at its first await.
			if (mode == ViewMode.Normal)
			{
				ReadAll();
			}
		}

		#endregion
		#region 読込・書込

		/// <summary>
		/// DTUから全項目を読む。読めなければ編集させずに前のページへ戻る
		/// </summary>
		private async void ReadAll()
		{
			var reader = new DtuSettingBasicReader();
			reader.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			// The read runs on a worker thread, and the code after await is back on the UI thread;
			// an empty string means success.
			string err = await Task.Run(() => reader.Read(model));
			Owner.LoadingDlg.Hide();
			if (err != "")
			{
				MsgBoxEx.ShowErrorDlg(Owner, err, TopTitle);
				// When the read fails, the page returns to the previous page instead of allowing
				// edits.
				PageManager.BackToPrev();
				return;
			}
			Program.DtuSerialNum = reader.SerialNum;
			ShowSummary();
		}

		public override async void OnNextClicked()
		{
			// In Remote mode the whole model is handed on, whatever changed holds; as in OpenEdit,
			// the page is shown before its Init.
			if (mode == ViewMode.Remote)
			{
				var dst = PageBuf.PageRmtSelectSet;
				PageManager.Navigate(dst);
				dst.Init(model);
				return;
			}

			if (changed.Count == 0)
			{
				MsgBoxEx.Show(Owner, "変更された項目がありません。", TopTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Groups are written in enum order (Rcpt, Keiho, Teiki, Data, Remote, Option),
			// whatever order they were edited in.
			var groups = changed.OrderBy(g => g).ToArray();
			string names = string.Join("\r\n", groups.Select(g => "・" + PageEdit.GetGroupText(g)));
			if (MsgBoxEx.ShowConfirmNoDlg(Owner, "次の項目をDTUに書き込みます。\r\n" + names + "\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
			{
				return;
			}

			var writer = new DtuSettingBasicWriter();
			writer.StatusInfo += Owner.LoadingDlg.OnStatusInfo;
			Owner.LoadingDlg.Show("");
			string err = "";
			foreach (var group in groups)
			{
				// Each write is awaited before the next one starts, so writes never overlap, and
				// the loop stops at the first error.
				err = await Task.Run(() => Write(writer, group));
				if (err != "")
				{
					break;
				}
				// 書けた項目から外すので、途中で失敗しても残りだけを書き直せる
				changed.Remove(group);
			}
			Owner.LoadingDlg.Hide();
			// Called before the error check so that groups still unwritten keep their mark; if
			// Teiki fails after Rcpt and Keiho succeed, only Teiki and the groups after it stay
			// marked.
			ShowSummary();
			if (err != "")
			{
				MsgBoxEx.ShowErrorDlg(Owner, err, TopTitle);
				return;
			}
			Program.DtuSerialNum = writer.SerialNum;
			MsgBoxEx.Show(Owner, "DTUに書き込みました。", TopTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private string Write(DtuSettingBasicWriter writer, PageEdit.Group group)
		{
			switch (group)
			{
				case PageEdit.Group.Rcpt:	return writer.WriteRcpt(model.Rcpt);
				case PageEdit.Group.Keiho:	return writer.WriteKeiho(model.Keiho);
				case PageEdit.Group.Teiki:	return writer.WriteTeiki(model.Teiki);
				case PageEdit.Group.Data:	return writer.WriteData(model.Data);
				case PageEdit.Group.Remote:	return writer.WriteRemote(model.Remote);
			}
			// Option, and any group not matched above, goes to WriteOption.
			return writer.WriteOption(model.Option);
		}

		public override void OnBusyChanged(bool busy)
		{
			// The whole page is disabled while busy, so no second read or write can start from it.
			this.Enabled = !busy;
		}

		#endregion
		#region 編集

		private void OpenEdit(PageEdit.Group group)
		{
			// Recorded before navigating, because OnComeBack uses it to know which group came
			// back.
			editing = group;
			var dst = PageBuf.PageDtuSettingBasicEdit;
			PageManager.Navigate(dst);
			dst.Init(model, group);
		}

		public override void OnComeBack()
		{
			// Returning with the back button leaves IsCommitted false, since PageEdit.Init clears
			// it; adding a group twice has no effect in a HashSet.
			if (PageBuf.PageDtuSettingBasicEdit.IsCommitted)
			{
				changed.Add(editing);
			}
			ShowSummary();
		}

		private void btnRcpt_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Rcpt);
		}

		private void btnKeiho_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Keiho);
		}

		private void btnTeiki_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Teiki);
		}

		private void btnData_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Data);
		}

		private void btnRemote_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Remote);
		}

		private void btnOption_Click(object sender, EventArgs e)
		{
			OpenEdit(PageEdit.Group.Option);
		}

		/// <summary>
		/// 各項目の現在の値を説明欄に出す（通常モードではDTUに書いていない項目に印を付ける）
		/// </summary>
		private void ShowSummary()
		{
			// Only recipients whose type is not None and filters that are not empty are counted.
			int rcpt = model.Rcpt.RcptList.GetEnum().Count(r => r.AddressType != AddressType.None);
			int keiho = model.Keiho.KeihoList.GetEnum().Count(k => !k.IsEmpty);
			SetSummary(lblRcpt, PageEdit.Group.Rcpt, string.Format("登録されている宛先：{0} 件", rcpt));
			SetSummary(lblKeiho, PageEdit.Group.Keiho, string.Format("登録されている警報フィルタ：{0} 件", keiho));
			SetSummary(lblTeiki, PageEdit.Group.Teiki, string.Format("{0} 分毎（{1:00} 時基準）", model.Teiki.Interval, model.Teiki.BaseHour));
			SetSummary(lblData, PageEdit.Group.Data, string.Format("{0} 分毎（{1:00} 時基準）、送信成功ログを{2}", model.Data.Interval, model.Data.BaseHour, model.Data.IsUseLog ? "残す" : "残さない"));
			SetSummary(lblRemote, PageEdit.Group.Remote, string.Format("{0} 分毎（{1:00} 時基準）", model.Remote.Interval, model.Remote.BaseHour));
			SetSummary(lblOption, PageEdit.Group.Option, string.Format("リトライ {0} 回、電源電圧低下しきい値 {1:0.0} V、通信待ち時間 {2} 秒", model.Option.RetryMax, model.Option.BattLimit, model.Option.DelayTime));
			if (mode == ViewMode.Normal)
			{
				// The owner's modified flag follows this set in Normal mode only; it is true while
				// any group is still unwritten.
				Owner.IsModified = changed.Count > 0;
			}
		}

		private void SetSummary(Label lbl, PageEdit.Group group, string text)
		{
			// The red "unwritten" mark shows only in Normal mode.
			bool mark = mode == ViewMode.Normal && changed.Contains(group);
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

		/// <summary>
		/// Each button and its summary label sit in pairs 76 px apart, with TabIndex running 0 to
		/// 11 across the pairs.
		/// </summary>
		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.lblTitle = new Label();
			this.cGroup = new Panel();
			this.btnRcpt = new Button();
			this.lblRcpt = new Label();
			this.btnKeiho = new Button();
			this.lblKeiho = new Label();
			this.btnTeiki = new Button();
			this.lblTeiki = new Label();
			this.btnData = new Button();
			this.lblData = new Label();
			this.btnRemote = new Button();
			this.lblRemote = new Label();
			this.btnOption = new Button();
			this.lblOption = new Label();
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
			this.lblTitle.Text = "設定する項目を選択してください";
			// cGroup
			this.cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cGroup.BackColor = Color.Beige;
			this.cGroup.BorderStyle = BorderStyle.FixedSingle;
			this.cGroup.Controls.Add(this.btnRcpt);
			this.cGroup.Controls.Add(this.lblRcpt);
			this.cGroup.Controls.Add(this.btnKeiho);
			this.cGroup.Controls.Add(this.lblKeiho);
			this.cGroup.Controls.Add(this.btnTeiki);
			this.cGroup.Controls.Add(this.lblTeiki);
			this.cGroup.Controls.Add(this.btnData);
			this.cGroup.Controls.Add(this.lblData);
			this.cGroup.Controls.Add(this.btnRemote);
			this.cGroup.Controls.Add(this.lblRemote);
			this.cGroup.Controls.Add(this.btnOption);
			this.cGroup.Controls.Add(this.lblOption);
			this.cGroup.Location = new Point(8, 36);
			this.cGroup.Name = "cGroup";
			this.cGroup.Size = new Size(752, 460);
			this.cGroup.TabIndex = 1;
			// buttons and their current values
			SetupMenuButton(this.btnRcpt, "btnRcpt", new Point(12, 8), 0, PageEdit.GetGroupText(PageEdit.Group.Rcpt), new EventHandler(this.btnRcpt_Click));
			SetupMenuLabel(this.lblRcpt, "lblRcpt", new Point(32, 40), 700, 1);
			SetupMenuButton(this.btnKeiho, "btnKeiho", new Point(12, 84), 2, PageEdit.GetGroupText(PageEdit.Group.Keiho), new EventHandler(this.btnKeiho_Click));
			SetupMenuLabel(this.lblKeiho, "lblKeiho", new Point(32, 116), 700, 3);
			SetupMenuButton(this.btnTeiki, "btnTeiki", new Point(12, 160), 4, PageEdit.GetGroupText(PageEdit.Group.Teiki), new EventHandler(this.btnTeiki_Click));
			SetupMenuLabel(this.lblTeiki, "lblTeiki", new Point(32, 192), 700, 5);
			SetupMenuButton(this.btnData, "btnData", new Point(12, 236), 6, PageEdit.GetGroupText(PageEdit.Group.Data), new EventHandler(this.btnData_Click));
			SetupMenuLabel(this.lblData, "lblData", new Point(32, 268), 700, 7);
			SetupMenuButton(this.btnRemote, "btnRemote", new Point(12, 312), 8, PageEdit.GetGroupText(PageEdit.Group.Remote), new EventHandler(this.btnRemote_Click));
			SetupMenuLabel(this.lblRemote, "lblRemote", new Point(32, 344), 700, 9);
			SetupMenuButton(this.btnOption, "btnOption", new Point(12, 388), 10, PageEdit.GetGroupText(PageEdit.Group.Option), new EventHandler(this.btnOption_Click));
			SetupMenuLabel(this.lblOption, "lblOption", new Point(32, 420), 700, 11);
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
		private Button btnRcpt;
		private Label lblRcpt;
		private Button btnKeiho;
		private Label lblKeiho;
		private Button btnTeiki;
		private Label lblTeiki;
		private Button btnData;
		private Label lblData;
		private Button btnRemote;
		private Label lblRemote;
		private Button btnOption;
		private Label lblOption;

		#endregion
	}
}

/*
 * Edits one group of basic settings at a time, for the selection page. Init copies the chosen
 * group out of the shared model: recipients and alarm filters go into a private working copy that
 * dialogs edit, and the other groups go into text boxes. It also shows only that group's panel. On
 * 決定, CheckInput checks the visible fields and stops at the first error. Only when every check
 * passes are the values written back to the model, IsCommitted set, and the previous page shown.
 * Init must run before any button handler, because it sets model and group.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.DtuSettingBasic
{
	/// <summary>
	/// 基本設定　項目の編集
	/// 選択ページで選んだ項目だけを表示する。決定で入力を確かめてからモデルへ書き、選択ページへ戻る。
	/// 戻るボタンで戻った時はモデルを変えない。
	/// </summary>
	public class PageEdit : PageItem
	{
		/// <summary>
		/// 編集する項目
		/// </summary>
		public enum Group
		{
			Rcpt,
			Keiho,
			Teiki,
			Data,
			Remote,
			Option,
		}

		/// <summary>
		/// The selection page's model object, shared by reference; it is set by Init and written
		/// only in OnNextClicked after every check passes.
		/// </summary>
		private Model.DtuSettingBasic model;
		/// <summary>
		/// Picks which panel is shown, which fields CheckInput checks and which part of the model
		/// OnNextClicked writes.
		/// </summary>
		private Group group;

		/// <summary>
		/// 宛先と警報フィルタはダイアログで一つずつ編集するので、決定まではこのコピーを書き換える
		/// </summary>
		private readonly Model.DtuSettingBasic work = new Model.DtuSettingBasic();

		public PageEdit()
		{
			InitializeComponent();
			cContent.Dock = DockStyle.Fill;
			IsUseNextButton = true;
			NextButtonText = "決定(&O)";
		}

		#region プロパティ

		/// <summary>
		/// [プロパティ] 最後のInitのあと決定で閉じたか（選択ページが戻った時に見る）
		/// </summary>
		public bool IsCommitted { get; private set; }

		/// <summary>
		/// 項目の表示名
		/// </summary>
		public static string GetGroupText(Group group)
		{
			// Any value not matched here, Option included, falls through to the option text.
			switch (group)
			{
				case Group.Rcpt:	return "宛先アドレス設定";
				case Group.Keiho:	return "警報フィルタ設定";
				case Group.Teiki:	return "定期通報設定";
				case Group.Data:	return "データ送信設定";
				case Group.Remote:	return "遠隔制御設定";
			}
			return "オプション設定";
		}

		#endregion
		#region 初期化

		public void Init(Model.DtuSettingBasic model, Group group)
		{
			this.model = model;
			this.group = group;
			// Cleared on each Init so a commit from an earlier visit is not counted again when the
			// selection page reads this flag in OnComeBack.
			IsCommitted = false;

			TopTitle = GetGroupText(group);
			PageManager.RefreshOwnerToolBar(this);

			// Exactly one panel is made visible; all panels share the same location from
			// CreateGroupPanel, so they lie on top of each other.
			pnlRcpt.Visible = group == Group.Rcpt;
			pnlKeiho.Visible = group == Group.Keiho;
			pnlTeiki.Visible = group == Group.Teiki;
			pnlData.Visible = group == Group.Data;
			pnlRemote.Visible = group == Group.Remote;
			pnlOption.Visible = group == Group.Option;

			switch (group)
			{
				case Group.Rcpt:
					// The dialogs edit this copy, so the model stays as it was until 決定 copies it
					// back.
					work.Rcpt.Import(model.Rcpt);
					ShowRcptList();
					// Selects the first row so Edit and the arrow buttons have a target at once;
					// this expects the list to have at least one row.
					lvRcpt.Items[0].Selected = true;
					break;
				case Group.Keiho:
					work.Keiho.Import(model.Keiho);
					// KeihoItem.Import shares the source object, and the dialog edits it in place.
					foreach (var item in work.Keiho.KeihoList.GetEnum())
					{
						// Without the new KeihoSrc, a dialog edit followed by the back button
						// would still change the model's alarm sources.
						item.KeihoSrc = new KeihoSrc() { NodeID = item.KeihoSrc.NodeID, ChNum = item.KeihoSrc.ChNum };
					}
					ShowKeihoList();
					lvKeiho.Items[0].Selected = true;
					break;
				case Group.Teiki:
					// The simple groups are read straight from the model into text boxes; no
					// working copy is needed because the model changes only on commit.
					txtTeikiInterval.Text = model.Teiki.Interval.ToString();
					txtTeikiBaseHour.Text = model.Teiki.BaseHour.ToString();
					txtTeikiSubj.Text = model.Teiki.Subj;
					// The body is held with "~%" for each line break, as the alarm filter body.
					txtTeikiBody.Text = model.Teiki.Body.Replace("~%", "\r\n");
					break;
				case Group.Data:
					txtDataInterval.Text = model.Data.Interval.ToString();
					txtDataBaseHour.Text = model.Data.BaseHour.ToString();
					chkDataIsUseLog.Checked = model.Data.IsUseLog;
					txtDataMemMax.Text = model.Data.MemMax.ToString();
					break;
				case Group.Remote:
					txtRemoteInterval.Text = model.Remote.Interval.ToString();
					txtRemoteBaseHour.Text = model.Remote.BaseHour.ToString();
					break;
				case Group.Option:
					txtOptionRetryMax.Text = model.Option.RetryMax.ToString();
					// The "0.0" format and invariant culture match the parse on commit; 12 shows
					// as "12.0" with a period in any locale.
					txtOptionBattLimit.Text = model.Option.BattLimit.ToString("0.0", CultureInfo.InvariantCulture);
					txtOptionCInTime.Text = model.Option.CInTime.ToString("0.0", CultureInfo.InvariantCulture);
					txtOptionCInSpan.Text = model.Option.CInSpan.ToString();
					txtOptionDelayTime.Text = model.Option.DelayTime.ToString();
					break;
			}
		}

		#endregion
		#region 決定

		/// <summary>
		/// 入力がすべて正しい時だけモデルへ書いて選択ページへ戻る
		/// </summary>
		public override void OnNextClicked()
		{
			// On a failed check the page stays open and nothing in the model changes.
			if (CheckInput() == false)
			{
				return;
			}

			switch (group)
			{
				case Group.Rcpt:
					// Copies the working list back, including reorders and cleared filters.
					model.Rcpt.Import(work.Rcpt);
					break;
				case Group.Keiho:
					model.Keiho.Import(work.Keiho);
					break;
				case Group.Teiki:
					// These fields have already been accepted by CheckInput for this group before
					// they are parsed.
					model.Teiki.Interval = int.Parse(txtTeikiInterval.Text);
					model.Teiki.BaseHour = int.Parse(txtTeikiBaseHour.Text);
					model.Teiki.Subj = txtTeikiSubj.Text;
					// Turns line breaks back into the stored form; "ab\r\ncd" becomes "ab~%cd".
					model.Teiki.Body = txtTeikiBody.Text.Replace("\r\n", "~%");
					break;
				case Group.Data:
					model.Data.Interval = int.Parse(txtDataInterval.Text);
					model.Data.BaseHour = int.Parse(txtDataBaseHour.Text);
					model.Data.IsUseLog = chkDataIsUseLog.Checked;
					model.Data.MemMax = int.Parse(txtDataMemMax.Text);
					break;
				case Group.Remote:
					model.Remote.Interval = int.Parse(txtRemoteInterval.Text);
					model.Remote.BaseHour = int.Parse(txtRemoteBaseHour.Text);
					break;
				case Group.Option:
					model.Option.RetryMax = int.Parse(txtOptionRetryMax.Text);
					model.Option.BattLimit = double.Parse(txtOptionBattLimit.Text, CultureInfo.InvariantCulture);
					model.Option.CInTime = double.Parse(txtOptionCInTime.Text, CultureInfo.InvariantCulture);
					model.Option.CInSpan = int.Parse(txtOptionCInSpan.Text);
					model.Option.DelayTime = int.Parse(txtOptionDelayTime.Text);
					break;
			}

			// Set before BackToPrev so the selection page's OnComeBack sees the commit.
			IsCommitted = true;
			PageManager.BackToPrev();
		}

		/// <summary>
		/// 表示中の項目の入力を確かめる。最初の誤りでメッセージを出してfalse
		/// </summary>
		private bool CheckInput()
		{
			// The && chains stop at the first failing field, so only one message shows and focus
			// lands on that box; the ranges match the unit labels built in InitializeComponent.
			switch (group)
			{
				case Group.Teiki:
					return CheckInt(txtTeikiInterval, "通報インターバル", 1, 10080)
						&& CheckInt(txtTeikiBaseHour, "基準時刻", 0, 23)
						&& CheckByteCount(txtTeikiSubj, "メール件名", 63)
						&& CheckByteCount(txtTeikiBody, "メール本文", 127);
				case Group.Data:
					return CheckInt(txtDataInterval, "データ送信インターバル", 1, 1440)
						&& CheckInt(txtDataBaseHour, "基準時刻", 0, 23)
						&& CheckInt(txtDataMemMax, "メモリ初期化個数", 1, 9999);
				case Group.Remote:
					return CheckInt(txtRemoteInterval, "メール受信インターバル", 1, 1440)
						&& CheckInt(txtRemoteBaseHour, "基準時刻", 0, 23);
				case Group.Option:
					return CheckInt(txtOptionRetryMax, "メール送信リトライ回数", 0, 10)
						&& CheckDouble(txtOptionBattLimit, "電源電圧低下しきい値", 0.0, 30.0)
						&& CheckDouble(txtOptionCInTime, "接点入力判定時間", 0.1, 60.0)
						&& CheckInt(txtOptionCInSpan, "接点連続入力最小間隔", 0, 3600)
						&& CheckInt(txtOptionDelayTime, "通信待ち時間", 0, 600);
			}
			// 宛先と警報フィルタはダイアログで確かめてある
			return true;
		}

		private bool CheckInt(TextBox txt, string name, int min, int max)
		{
			// An empty string means the check passed; the range check runs only when the box is
			// not empty.
			string msg = Validater.CheckEmpty(txt);
			if (msg == "")
			{
				msg = Validater.CheckInt(txt, min, max);
			}
			return ShowCheckResult(txt, name, msg);
		}

		/// <summary>
		/// 小数（ピリオド区切り）の範囲チェック
		/// </summary>
		private bool CheckDouble(TextBox txt, string name, double min, double max)
		{
			string msg = Validater.CheckEmpty(txt);
			double value;
			// AllowDecimalPoint accepts no sign, exponent, blanks or group separators, so "-1.0",
			// "1e1" and " 2.0" fail; "0.05" parses but is below 0.1 for the contact-input time and
			// fails.
			if (msg == "" && (double.TryParse(txt.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value) == false
				|| value < min || max < value))
			{
				// Bounds are shown with one decimal, for example 「0.1」～「60.0」.
				msg = string.Format("「{0:0.0}」～「{1:0.0}」の範囲の数値で入力してください。", min, max);
			}
			return ShowCheckResult(txt, name, msg);
		}

		/// <summary>
		/// UTF-8のバイト数チェック（改行は "~%" の2バイトで数える）
		/// </summary>
		private bool CheckByteCount(TextBox txt, string name, int max)
		{
			string msg = "";
			// Kana and kanji take 3 UTF-8 bytes each, so a limit of 63 allows 21 such characters;
			// "ab\r\ncd" counts 6 bytes, the same as the stored "ab~%cd".
			if (Encoding.UTF8.GetBytes(txt.Text).Length > max)
			{
				msg = string.Format("最大{0}byteまでで入力してください。", max);
			}
			return ShowCheckResult(txt, name, msg);
		}

		private bool ShowCheckResult(TextBox txt, string name, string msg)
		{
			// An empty message means the field passed.
			if (msg == "")
			{
				return true;
			}
			// The field name goes in brackets on the first line, with the reason after it, and
			// focus moves to the failing box.
			Validater.ShowMsgBox(Owner, "【" + name + "】\r\n" + msg);
			txt.Focus();
			return false;
		}

		#endregion
		#region 宛先アドレス

		private void ShowRcptList()
		{
			// The selected index is kept across the rebuild and then restored; this relies on the
			// row count staying the same.
			int selected = lvRcpt.SelectedIndices.Count > 0 ? lvRcpt.SelectedIndices[0] : -1;
			lvRcpt.BeginUpdate();
			lvRcpt.Items.Clear();
			foreach (var item in work.Rcpt.RcptList.GetEnum())
			{
				// The group and number are shown 1-based, so Group 0 and Number 2 show as "1-3".
				var row = new ListViewItem(string.Format("{0}-{1}", item.Group + 1, item.Number + 1));
				row.SubItems.Add(item.AddressType.GetText());
				// Rows of type None show only the number and the type.
				row.SubItems.Add(item.AddressType == AddressType.None ? "" : item.MailAddress);
				row.SubItems.Add(item.AddressType == AddressType.None ? "" : item.Note);
				row.SubItems.Add(item.AddressType == AddressType.None ? "" : GetFlagText(item.Flag));
				// The Tag keeps the working item so SelectedRcpt can get it back from the row.
				row.Tag = item;
				lvRcpt.Items.Add(row);
			}
			lvRcpt.EndUpdate();
			if (selected >= 0)
			{
				lvRcpt.Items[selected].Selected = true;
				lvRcpt.Items[selected].EnsureVisible();
			}
		}

		/// <summary>
		/// 通報する内容を一文字ずつ：デ(データ)定(定期)回(回線)警(警報)と、警報フィルタの番号
		/// </summary>
		private static string GetFlagText(RcptBitFlag flag)
		{
			// For example, with Data and Line set, the other base flags clear and only
			// KeihoItem[1] set, this gives "デ－回－-2" followed by one "-" for each remaining filter
			// up to KeihoList.MaxCount.
			var text = new StringBuilder();
			text.Append(flag.Data ? "デ" : "－");
			text.Append(flag.Teiki ? "定" : "－");
			text.Append(flag.Line ? "回" : "－");
			text.Append(flag.KeihoDefault ? "警" : "－");
			for (int i = 0; i < KeihoList.MaxCount; i++)
			{
				text.Append(flag.KeihoItem[i] ? (i + 1).ToString() : "-");
			}
			return text.ToString();
		}

		private RcptItem SelectedRcpt
		{
			get
			{
				// Null when no row is selected, which makes the button handlers do nothing.
				return lvRcpt.SelectedItems.Count > 0 ? (RcptItem)lvRcpt.SelectedItems[0].Tag : null;
			}
		}

		private void btnRcptEdit_Click(object sender, EventArgs e)
		{
			var item = SelectedRcpt;
			if (item == null)
			{
				return;
			}
			// The dialog gets the working copy's item, so any change it makes stays out of the
			// model until 決定.
			using (var dlg = new FormEditBasicRcpt(item))
			{
				if (dlg.ShowDialog(Owner) == DialogResult.OK)
				{
					// The list is rebuilt only on OK.
					ShowRcptList();
				}
			}
		}

		private void btnRcptUp_Click(object sender, EventArgs e)
		{
			MoveRcpt(-1);
		}

		private void btnRcptDown_Click(object sender, EventArgs e)
		{
			MoveRcpt(1);
		}

		/// <summary>
		/// 選択した宛先を一つ上（-1）か下（1）の枠と入れ替え、選択も一緒に動かす
		/// </summary>
		private void MoveRcpt(int step)
		{
			var item = SelectedRcpt;
			if (item == null)
			{
				return;
			}
			if (step < 0)
			{
				work.Rcpt.RcptList.SortUp(item);
			}
			else
			{
				work.Rcpt.RcptList.SortDown(item);
			}
			ShowRcptList();
			// Rows are laid out group by group, so after the move the item's new Group and Number
			// give its row; Group 1 and Number 2 is row MaxNumber + 2.
			int index = item.Group * RcptList.MaxNumber + item.Number;
			lvRcpt.Items[index].Selected = true;
			lvRcpt.Items[index].EnsureVisible();
			lvRcpt.Focus();
		}

		#endregion
		#region 警報フィルタ

		private void ShowKeihoList()
		{
			int selected = lvKeiho.SelectedIndices.Count > 0 ? lvKeiho.SelectedIndices[0] : -1;
			lvKeiho.BeginUpdate();
			lvKeiho.Items.Clear();
			foreach (var item in work.Keiho.KeihoList.GetEnum())
			{
				var row = new ListViewItem((item.Index + 1).ToString());
				// NodeID is shown as four hex digits and the channel 1-based in two digits; NodeID
				// 0x1A with ChNum 4 shows "001A-05".
				row.SubItems.Add(item.IsEmpty ? "未使用" : string.Format("{0:X4}-{1:D2}", item.KeihoSrc.NodeID, item.KeihoSrc.ChNum + 1));
				row.SubItems.Add(item.Name);
				row.SubItems.Add(item.Subj);
				row.Tag = item;
				lvKeiho.Items.Add(row);
			}
			lvKeiho.EndUpdate();
			if (selected >= 0)
			{
				lvKeiho.Items[selected].Selected = true;
			}
		}

		private KeihoItem SelectedKeiho
		{
			get
			{
				return lvKeiho.SelectedItems.Count > 0 ? (KeihoItem)lvKeiho.SelectedItems[0].Tag : null;
			}
		}

		private void btnKeihoEdit_Click(object sender, EventArgs e)
		{
			var item = SelectedKeiho;
			if (item == null)
			{
				return;
			}
			using (var dlg = new FormEditBasicKeiho(item))
			{
				if (dlg.ShowDialog(Owner) == DialogResult.OK)
				{
					ShowKeihoList();
				}
			}
		}

		private void btnKeihoClear_Click(object sender, EventArgs e)
		{
			var item = SelectedKeiho;
			// A filter that is already unused is skipped without asking.
			if (item == null || item.IsEmpty)
			{
				return;
			}
			if (MsgBoxEx.ShowConfirmNoDlg(Owner, string.Format("警報フィルタ番号 ( {0} ) を未使用にします。\r\nよろしいですか？", item.Index + 1), TopTitle) != DialogResult.Yes)
			{
				return;
			}
			// Clears only the working copy; the model changes only if 決定 follows.
			item.Clear();
			ShowKeihoList();
		}

		#endregion
		#region デザイナ メソッド

		private System.ComponentModel.IContainer components = null;

		private Panel cContent;
		private Panel pnlRcpt;
		private ListView lvRcpt;
		private Button btnRcptEdit;
		private Button btnRcptUp;
		private Button btnRcptDown;
		private Panel pnlKeiho;
		private ListView lvKeiho;
		private Button btnKeihoEdit;
		private Button btnKeihoClear;
		private Panel pnlTeiki;
		private TextBox txtTeikiInterval;
		private TextBox txtTeikiBaseHour;
		private TextBox txtTeikiSubj;
		private TextBox txtTeikiBody;
		private Panel pnlData;
		private TextBox txtDataInterval;
		private TextBox txtDataBaseHour;
		private CheckBox chkDataIsUseLog;
		private TextBox txtDataMemMax;
		private Panel pnlRemote;
		private TextBox txtRemoteInterval;
		private TextBox txtRemoteBaseHour;
		private Panel pnlOption;
		private TextBox txtOptionRetryMax;
		private TextBox txtOptionBattLimit;
		private TextBox txtOptionCInTime;
		private TextBox txtOptionCInSpan;
		private TextBox txtOptionDelayTime;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The helpers below build each panel. Text fields sit in rows 40 px apart, and
		/// chkDataIsUseLog takes row 2 of the data panel, between the fields in rows 1 and 3.
		/// </summary>
		private void InitializeComponent()
		{
			this.cContent = new Panel();
			this.pnlRcpt = CreateGroupPanel("pnlRcpt", "宛先アドレスを選んで［編集］を押してください。［↑］［↓］で並べ替えます。");
			this.lvRcpt = CreateListView("lvRcpt", new string[] { "番号", "種類", "メールアドレス", "備考", "通報する内容" }, new int[] { 56, 56, 220, 120, 150 });
			this.btnRcptEdit = CreateButton("btnRcptEdit", "編集(&E)", 0, new EventHandler(this.btnRcptEdit_Click));
			this.btnRcptUp = CreateButton("btnRcptUp", "↑", 1, new EventHandler(this.btnRcptUp_Click));
			this.btnRcptDown = CreateButton("btnRcptDown", "↓", 2, new EventHandler(this.btnRcptDown_Click));
			this.lvRcpt.DoubleClick += new EventHandler(this.btnRcptEdit_Click);
			this.pnlKeiho = CreateGroupPanel("pnlKeiho", "警報フィルタを選んで［編集］を押してください。");
			this.lvKeiho = CreateListView("lvKeiho", new string[] { "番号", "警報発生元", "識別名", "メール件名" }, new int[] { 56, 110, 260, 280 });
			this.btnKeihoEdit = CreateButton("btnKeihoEdit", "編集(&E)", 0, new EventHandler(this.btnKeihoEdit_Click));
			this.btnKeihoClear = CreateButton("btnKeihoClear", "削除(&D)", 1, new EventHandler(this.btnKeihoClear_Click));
			this.lvKeiho.DoubleClick += new EventHandler(this.btnKeihoEdit_Click);
			this.pnlTeiki = CreateGroupPanel("pnlTeiki", "定期通報メールの送信間隔と内容を設定します。");
			this.txtTeikiInterval = CreateField(this.pnlTeiki, "txtTeikiInterval", "通報インターバル", "分毎（1～10080）", 0);
			this.txtTeikiBaseHour = CreateField(this.pnlTeiki, "txtTeikiBaseHour", "基準時刻", "時（0～23）", 1);
			this.txtTeikiSubj = CreateField(this.pnlTeiki, "txtTeikiSubj", "メール件名", "", 2);
			this.txtTeikiBody = CreateField(this.pnlTeiki, "txtTeikiBody", "メール本文", "", 3);
			this.pnlData = CreateGroupPanel("pnlData", "計測データを送信する間隔などを設定します。");
			this.txtDataInterval = CreateField(this.pnlData, "txtDataInterval", "データ送信インターバル", "分毎（1～1440）", 0);
			this.txtDataBaseHour = CreateField(this.pnlData, "txtDataBaseHour", "基準時刻", "時（0～23）", 1);
			this.chkDataIsUseLog = new CheckBox();
			this.txtDataMemMax = CreateField(this.pnlData, "txtDataMemMax", "メモリ初期化個数", "個（1～9999）", 3);
			this.pnlRemote = CreateGroupPanel("pnlRemote", "遠隔制御メールを受信する間隔を設定します。");
			this.txtRemoteInterval = CreateField(this.pnlRemote, "txtRemoteInterval", "メール受信インターバル", "分毎（1～1440）", 0);
			this.txtRemoteBaseHour = CreateField(this.pnlRemote, "txtRemoteBaseHour", "基準時刻", "時（0～23）", 1);
			this.pnlOption = CreateGroupPanel("pnlOption", "通常は変更する必要はありません。");
			this.txtOptionRetryMax = CreateField(this.pnlOption, "txtOptionRetryMax", "メール送信リトライ回数", "回（0～10）", 0);
			this.txtOptionBattLimit = CreateField(this.pnlOption, "txtOptionBattLimit", "電源電圧低下しきい値", "V（0.0～30.0）", 1);
			this.txtOptionCInTime = CreateField(this.pnlOption, "txtOptionCInTime", "接点入力判定時間", "秒（0.1～60.0）", 2);
			this.txtOptionCInSpan = CreateField(this.pnlOption, "txtOptionCInSpan", "接点連続入力最小間隔", "秒（0～3600）", 3);
			this.txtOptionDelayTime = CreateField(this.pnlOption, "txtOptionDelayTime", "通信待ち時間", "秒（0～600）", 4);
			this.cContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// cContent
			// 
			this.cContent.AutoScroll = true;
			this.cContent.Controls.Add(this.pnlRcpt);
			this.cContent.Controls.Add(this.pnlKeiho);
			this.cContent.Controls.Add(this.pnlTeiki);
			this.cContent.Controls.Add(this.pnlData);
			this.cContent.Controls.Add(this.pnlRemote);
			this.cContent.Controls.Add(this.pnlOption);
			this.cContent.Location = new Point(8, 8);
			this.cContent.Name = "cContent";
			this.cContent.Size = new Size(780, 476);
			this.cContent.TabIndex = 0;
			// 
			// lists
			// 
			this.pnlRcpt.Controls.Add(this.lvRcpt);
			this.pnlRcpt.Controls.Add(this.btnRcptEdit);
			this.pnlRcpt.Controls.Add(this.btnRcptUp);
			this.pnlRcpt.Controls.Add(this.btnRcptDown);
			this.pnlKeiho.Controls.Add(this.lvKeiho);
			this.pnlKeiho.Controls.Add(this.btnKeihoEdit);
			this.pnlKeiho.Controls.Add(this.btnKeihoClear);
			// 
			// txtTeikiSubj, txtTeikiBody
			// 
			this.txtTeikiSubj.Size = new Size(520, 27);
			this.txtTeikiBody.Multiline = true;
			this.txtTeikiBody.ScrollBars = ScrollBars.Vertical;
			this.txtTeikiBody.Size = new Size(520, 116);
			// 
			// chkDataIsUseLog
			// 
			this.chkDataIsUseLog.AutoSize = true;
			this.chkDataIsUseLog.Location = new Point(220, 12 + 2 * 40);
			this.chkDataIsUseLog.Name = "chkDataIsUseLog";
			this.chkDataIsUseLog.TabIndex = 2;
			this.chkDataIsUseLog.Text = "データ送信成功ログを残す";
			this.pnlData.Controls.Add(this.chkDataIsUseLog);
			// 
			// PageEdit
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			this.Controls.Add(this.cContent);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.Margin = new Padding(4, 5, 4, 5);
			this.Name = "PageEdit";
			this.Size = new Size(800, 500);
			this.cContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 項目ごとのパネル（説明文つき）。どれか一つだけを表示する
		/// </summary>
		private static Panel CreateGroupPanel(string name, string memo)
		{
			// Every panel starts hidden at the same place, and Init shows one of them; the memo
			// label sits near the bottom, at y = 420.
			var panel = new Panel();
			panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			panel.BackColor = Color.Beige;
			panel.BorderStyle = BorderStyle.FixedSingle;
			panel.Location = new Point(8, 8);
			panel.Name = name;
			panel.Size = new Size(764, 460);
			panel.Visible = false;
			var label = new Label();
			label.AutoSize = true;
			label.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			label.Location = new Point(12, 420);
			label.Name = name + "Memo";
			label.Text = memo;
			panel.Controls.Add(label);
			return panel;
		}

		private static ListView CreateListView(string name, string[] columns, int[] widths)
		{
			var list = new ListView();
			list.FullRowSelect = true;
			list.GridLines = true;
			list.HideSelection = false;
			list.Location = new Point(12, 12);
			list.MultiSelect = false;
			list.Name = name;
			list.Size = new Size(620, 396);
			list.TabIndex = 0;
			list.UseCompatibleStateImageBehavior = false;
			list.View = View.Details;
			// widths must have at least as many entries as columns.
			for (int i = 0; i < columns.Length; i++)
			{
				list.Columns.Add(columns[i], widths[i]);
			}
			return list;
		}

		/// <summary>
		/// 一覧の右に縦に並ぶボタン
		/// </summary>
		private static Button CreateButton(string name, string text, int row, EventHandler click)
		{
			var button = new Button();
			// Buttons stack 44 px apart at x = 644, just right of the list (x 12 to 632); TabIndex
			// 1 + row puts them after the list, which is 0.
			button.Location = new Point(644, 12 + row * 44);
			button.Name = name;
			button.Size = new Size(108, 32);
			button.TabIndex = 1 + row;
			button.Text = text;
			button.UseVisualStyleBackColor = true;
			button.Click += click;
			return button;
		}

		/// <summary>
		/// 項目名・入力欄・単位の一行（row 行目）
		/// </summary>
		private static TextBox CreateField(Panel panel, string name, string caption, string unit, int row)
		{
			// Row 3 gives y = 132; the labels are set 3 px lower so they line up with the box
			// text.
			int y = 12 + row * 40;
			var label = new Label();
			label.AutoSize = true;
			label.Font = new Font("Yu Gothic UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
			label.Location = new Point(12, y + 3);
			label.Name = name + "Caption";
			label.Text = caption;
			var txt = new TextBox();
			txt.Location = new Point(220, y);
			txt.Name = name;
			txt.Size = new Size(96, 27);
			txt.TabIndex = row;
			panel.Controls.Add(label);
			panel.Controls.Add(txt);
			// The subject and body pass an empty unit, so they get no unit label.
			if (unit != "")
			{
				var lblUnit = new Label();
				lblUnit.AutoSize = true;
				lblUnit.Location = new Point(324, y + 3);
				lblUnit.Name = name + "Unit";
				lblUnit.Text = unit;
				panel.Controls.Add(lblUnit);
			}
			return txt;
		}

		#endregion
	}
}

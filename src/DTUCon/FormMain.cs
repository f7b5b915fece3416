/*
 * Main window: a top toolbar (back, title, DTU port, menu, next) above pages run by PageManager.
 * Loading restores window placement, port and stored settings, then initialises PageManager and
 * navigates to the top menu. Back goes to PageManager, while next and menu clicks go to the
 * selected page. Closing saves the window state and port. While LoadingDlg is visible, the toolbar
 * is disabled and the current page is told it is busy.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using DTUCon.Src;

namespace DTUCon
{
	/// <summary>
	/// メインフォーム
	/// 上部のツールバー（戻る・タイトル・ポート・メニュー・次へ）の下にページを乗せる
	/// </summary>
	public class FormMain : Form
	{
		public FormMain()
		{
			InitializeComponent();
			// The dialog is owned by this form, which it centers on and reactivates on Hide.
			LoadingDlg = new LoadingDlg(this);
			// ローディング表示の切り替えを表示中のページへ知らせる
			LoadingDlg.VisibleChanged += (s, e) => {
				// Blocks back, next, menu and port changes for as long as the loading dialog
				// shows.
				cToolBar.Enabled = !LoadingDlg.Visible;
				// Relies on PageManager having a selected page whenever the dialog's visibility
				// changes.
				PageManager.SelectedPage.OnBusyChanged(LoadingDlg.Visible);
			};
		}

		#region プロパティ

		/// <summary>
		/// [プロパティ] 戻るボタン
		/// </summary>
		public Button BackButton { get { return btnBack; } }

		/// <summary>
		/// [プロパティ] 次へボタン
		/// </summary>
		public Button NextButton { get { return btnNext; } }

		/// <summary>
		/// [プロパティ] メニューボタン
		/// </summary>
		public Button MenuButton { get { return btnMenu; } }

		/// <summary>
		/// [プロパティ] 通信中ダイアログ
		/// </summary>
		public LoadingDlg LoadingDlg { get; }

		/// <summary>
		/// [プロパティ] 表示中ページの変更有無（タイトルに＊を付ける）
		/// </summary>
		public bool IsModified
		{
			// Redraws with the stored title, so toggling the marker does not require the caller to
			// pass the text again.
			set { isModified = value; DrawTitle(title); }
		}

		#endregion

		private bool isModified;
		private string title = "";

		/// <summary>
		/// ツールバーのタイトルを描き直す
		/// </summary>
		public void DrawTitle(string text)
		{
			// A null title becomes empty. For example, DrawTitle("設定") while modified shows "設定
			// *".
			title = text ?? "";
			lblTitle.Text = isModified ? title + " *" : title;
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// 前回の設定を読み込む
			Program.AppConfig.Load();
			Program.RmtAccount.Load();
			Program.RmtDeviceList.Load();
			// Manual placement is needed so the saved Bounds are used instead of the default start
			// position.
			this.StartPosition = FormStartPosition.Manual;
			this.Bounds = Program.AppConfig.WindowRect;
			// A window saved while minimized reopens as Normal rather than minimized.
			this.WindowState = Program.AppConfig.WindowState == FormWindowState.Minimized ?
				FormWindowState.Normal : Program.AppConfig.WindowState;
			cmbPortName.Text = Program.AppConfig.LastPortName;

			// TOPメニューを表示
			PageManager.Init(this);
			// Init must run before Navigate, since it hands this form to PageManager.
			PageManager.Navigate(PageBuf.PageTopMenu);
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// 位置と大きさは通常表示の時のものを保存する
			Program.AppConfig.WindowState = this.WindowState;
			if ( this.WindowState == FormWindowState.Normal ) {
				Program.AppConfig.WindowRect = this.Bounds;
			}
			Program.AppConfig.LastPortName = cmbPortName.Text;
			Program.AppConfig.Save();
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			PageManager.BackToPrev();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			PageManager.SelectedPage.OnNextClicked();
		}

		private void btnMenu_Click(object sender, EventArgs e)
		{
			PageManager.SelectedPage.OnMenuClicked(btnMenu);
		}

		private void cmbPortName_DropDown(object sender, EventArgs e)
		{
			// 開いた後に接続されたポートも並ぶように毎回作り直す
			cmbPortName.Items.Clear();
			foreach ( string p in SerialPort.GetPortNames() ) {
				cmbPortName.Items.Add(p);
			}
		}

		private void cmbPortName_TextChanged(object sender, EventArgs e)
		{
			// DTUとの通信はこのポートを使う
			Program.AppConfig.LastPortName = cmbPortName.Text;
		}

		private void InitializeComponent()
		{
			this.cToolBar = new Panel();
			this.btnBack = new Button();
			this.lblTitle = new Label();
			this.lblPort = new Label();
			this.cmbPortName = new ComboBox();
			this.btnMenu = new Button();
			this.btnNext = new Button();
			this.cToolBar.SuspendLayout();
			this.SuspendLayout();
			// cToolBar
			this.cToolBar.BackColor = Color.SteelBlue;
			this.cToolBar.Controls.Add(this.lblTitle);
			this.cToolBar.Controls.Add(this.lblPort);
			this.cToolBar.Controls.Add(this.cmbPortName);
			this.cToolBar.Controls.Add(this.btnMenu);
			this.cToolBar.Controls.Add(this.btnNext);
			this.cToolBar.Controls.Add(this.btnBack);
			this.cToolBar.Dock = DockStyle.Top;
			this.cToolBar.Name = "cToolBar";
			this.cToolBar.Size = new Size(800, 48);
			// btnBack
			this.btnBack.Location = new Point(8, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new Size(80, 32);
			this.btnBack.TabIndex = 0;
			this.btnBack.Text = "戻る";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Visible = false;
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// lblTitle
			this.lblTitle.Font = new Font("Yu Gothic UI", 14F, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTitle.ForeColor = Color.White;
			this.lblTitle.Location = new Point(96, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(340, 28);
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// lblPort
			this.lblPort.ForeColor = Color.White;
			this.lblPort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblPort.Location = new Point(440, 14);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new Size(64, 24);
			this.lblPort.Text = "DTU";
			this.lblPort.TextAlign = ContentAlignment.MiddleRight;
			// cmbPortName
			this.cmbPortName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cmbPortName.Location = new Point(508, 12);
			this.cmbPortName.Name = "cmbPortName";
			this.cmbPortName.Size = new Size(112, 29);
			this.cmbPortName.TabIndex = 1;
			this.cmbPortName.DropDown += new EventHandler(this.cmbPortName_DropDown);
			this.cmbPortName.TextChanged += new EventHandler(this.cmbPortName_TextChanged);
			// btnMenu
			this.btnMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnMenu.Location = new Point(628, 8);
			this.btnMenu.Name = "btnMenu";
			this.btnMenu.Size = new Size(48, 32);
			this.btnMenu.TabIndex = 2;
			this.btnMenu.Text = "≡";
			this.btnMenu.UseVisualStyleBackColor = true;
			this.btnMenu.Visible = false;
			this.btnMenu.Click += new EventHandler(this.btnMenu_Click);
			// btnNext
			this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnNext.Location = new Point(684, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new Size(108, 32);
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "次へ";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Visible = false;
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// FormMain
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(800, 550);
			this.Controls.Add(this.cToolBar);
			this.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.MinimumSize = new Size(640, 400);
			this.Name = "FormMain";
			this.Text = Properties.Resources.ProductName;
			this.Load += new EventHandler(this.FormMain_Load);
			this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
			this.cToolBar.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Panel cToolBar;
		private Button btnBack;
		private Label lblTitle;
		private Label lblPort;
		private ComboBox cmbPortName;
		private Button btnMenu;
		private Button btnNext;
	}
}

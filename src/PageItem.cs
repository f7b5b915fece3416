/*
 * PageItem is the base for every page. It holds the toolbar settings that PageManager reads, and
 * it exposes Owner as PageManager.Owner. Its virtual hooks are empty, so a page reacts to back,
 * next, menu or busy changes only where it overrides them. Its static helpers give menu buttons,
 * menu captions and name/value rows a shared look and position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src
{
	/// <summary>
	/// 全ページの基底クラス
	/// PageManagerはこのプロパティからツールバーを描き直す
	/// </summary>
	public class PageItem : UserControl
	{
		/// <summary>
		/// [プロパティ] ツールバーに表示するタイトル
		/// </summary>
		public string TopTitle { get; set; } = "";

		/// <summary>
		/// [プロパティ] 次へボタンの表示テキスト
		/// </summary>
		public string NextButtonText { get; set; } = "次へ";

		/// <summary>
		/// [プロパティ] 次へボタンを使うか
		/// </summary>
		public bool IsUseNextButton { get; set; } = false;

		/// <summary>
		/// [プロパティ] メニューボタンを使うか
		/// </summary>
		public bool IsUseMenuButton { get; set; } = false;

		/// <summary>
		/// [プロパティ] ページを乗せているメインフォーム
		/// </summary>
		public FormMain Owner { get { return PageManager.Owner; } }

		/// <summary>
		/// 戻るボタンでこのページへ戻った時に呼ばれる
		/// </summary>
		public virtual void OnComeBack()
		{
		}

		/// <summary>
		/// 次へボタン押下で呼ばれる
		/// </summary>
		public virtual void OnNextClicked()
		{
		}

		/// <summary>
		/// メニューボタン押下で呼ばれる
		/// </summary>
		/// <param name="c">メニューを表示する基準のコントロール</param>
		public virtual void OnMenuClicked(Control c)
		{
		}

		/// <summary>
		/// 通信中の表示が切り替わる時に呼ばれる
		/// </summary>
		public virtual void OnBusyChanged(bool busy)
		{
		}

		/// <summary>
		/// TOPメニューと同じ、平らで左寄せ・太字下線のメニューボタン（クリック処理も付ける）
		/// </summary>
		protected static void SetupMenuButton(Button btn, string name, Point location, Size size, int tabIndex, string text, EventHandler onClick)
		{
			// The flat style with no border, together with UseVisualStyleBackColor = false, lets
			// the Beige background show.
			btn.BackColor = Color.Beige;
			btn.FlatAppearance.BorderSize = 0;
			btn.FlatStyle = FlatStyle.Flat;
			btn.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 128);
			btn.Location = location;
			btn.Name = name;
			btn.Size = size;
			btn.TabIndex = tabIndex;
			btn.Text = text;
			btn.TextAlign = ContentAlignment.MiddleLeft;
			btn.UseVisualStyleBackColor = false;
			// Each call adds onClick with +=, so setting up the same button twice would run the
			// handler twice per click.
			btn.Click += onClick;
		}

		/// <summary>
		/// 幅に合わせて左右に伸びる 544x32 のメニューボタン
		/// </summary>
		protected static void SetupMenuButton(Button btn, string name, Point location, int tabIndex, string text, EventHandler onClick)
		{
			// Only this overload sets Anchor. Buttons made with the other overload keep whatever
			// anchor they already had.
			btn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			SetupMenuButton(btn, name, location, new Size(544, 32), tabIndex, text, onClick);
		}

		/// <summary>
		/// メニューボタンの下の説明ラベル（高さ36、左右に伸びる）
		/// </summary>
		protected static void SetupMenuLabel(Label lbl, string name, Point location, int width, int tabIndex, string text = "")
		{
			lbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lbl.Font = new Font("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			lbl.Location = location;
			lbl.Name = name;
			// The height is fixed at 36 and the width comes from the caller.
			lbl.Size = new Size(width, 36);
			lbl.TabIndex = tabIndex;
			lbl.Text = text;
		}

		/// <summary>
		/// 項目名と値のラベルを1行分並べる
		/// </summary>
		protected static void SetupRow(Label name, Label value, string id, int top, string text)
		{
			name.AutoSize = true;
			// Item names start at x = 16 and values at x = 260 on the same top, which is the same
			// column PageCalcTool uses for its input boxes.
			name.Location = new Point(16, top);
			name.Name = "lbl" + id + "Name";
			name.Text = text;
			value.AutoSize = true;
			value.Font = new Font("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			value.Location = new Point(260, top);
			// For an id of "Batt", the value label is named "lblBatt" and the caption
			// "lblBattName".
			value.Name = "lbl" + id;
			// The value shows "－" until the page sets real text.
			value.Text = "－";
		}
	}
}

/*
 * Drives page navigation for the main form with a stack whose top is the page on screen. Init
 * stores the form and must run first, since every navigation method reads Owner. Navigate hides
 * the current top, pushes the new page, adds it to the form once and shows it; BackToPrev pops one
 * page and BackToTop pops down to the first, both re-showing the revealed page and calling its
 * OnComeBack. Pages are hidden, never removed from the form, and each move ends by syncing the
 * toolbar to the new top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace DTUCon.Src
{
/// <summary>
/// ページの遷移を管理する
/// </summary>
    public static class PageManager
	{
		public static FormMain Owner { get; private set; }


		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="form"></param>
		public static void Init(FormMain form)
		{
			Owner = form;
		}


		/// <summary>
		/// 現在表示されているページへの参照
		/// </summary>
		public static PageItem SelectedPage
		{
			// Stack.Peek throws InvalidOperationException while the stack is empty, so this is
			// only usable after the first Navigate.
			get { return pageStack.Peek(); }
		}


		/// <summary>
		/// ページ履歴を管理するスタック
		/// 一番上に表示中のページが置かれる
		/// </summary>
		private static Stack<PageItem> pageStack = new Stack<PageItem>();


		/// <summary>
		/// 指定したページへ遷移する
		/// SelectedPageを表示している場合、今まで表示されていたページは非表示になる。
		/// </summary>
		/// <param name="page">遷移先ページへの参照</param>
		public static void Navigate(PageItem page)
		{
			// スタックに積まれているページの可視状態をfalseにする
			if (pageStack.Count > 0) { pageStack.Peek().Visible = false; }

			// ページをスタックに積む
			pageStack.Push(page);

			 // ページがメインフォームに乗っていなければコントロールを追加し、ドッキングスタイルを適用しておく
            if (!Owner.Controls.Contains(page))
			{
                Owner.Controls.Add(page);
                page.Dock = DockStyle.Fill;
            }

			// 移動先ページを表示
			page.Visible = true;
			page.BringToFront();
			page.Focus();
            Owner.IsModified = false;


			// ページ履歴がスタックに積まれていれば戻るボタンをtrueにする
			if(pageStack.Count > 1)
			{
				Owner.BackButton.Visible = true;
			}
			else
			{
				Owner.BackButton.Visible = false;
			}

			// ボタンを描き直す
			RefreshOwnerToolBar(page);
		}


		/// <summary>
		/// 戻るボタン押下で呼ばれる前のページへ戻る
		/// </summary>
		public static void BackToPrev()
		{
			// 現在のページのひとつ前に戻る
			if (pageStack.Count > 1)
			{
				// 現在のページを非表示にしてスタックから削除
				pageStack.Peek().Visible = false;
				pageStack.Pop();

				PageItem page = pageStack.Peek(); /* 移動先のページ */
				page.Visible = true;
				page.BringToFront();

				// 実装者が定義したカスタムページイベントを呼ぶ
				page.OnComeBack();

				// ボタンを描き直す
				RefreshOwnerToolBar(page);
			}

			// ページ履歴がスタックに積まれていれば戻るボタンを表示する
			Owner.BackButton.Visible = pageStack.Count > 1;
		}


		/// <summary>
		/// 一番最初に表示されたページまで戻る
		/// </summary>
		public static void BackToTop()
		{
			// With one page nothing is popped and that page is just shown again and gets
			// OnComeBack; with an empty stack the Peek below throws.
			while (pageStack.Count > 1)
			{
				// 現在のページを非表示にしてスタックから削除
				pageStack.Peek().Visible = false;
				pageStack.Pop();
			}

			PageItem page = pageStack.Peek(); /* 移動先のページ */
			page.Visible = true;
			page.BringToFront();

			// 実装者が定義したカスタムページイベントを呼ぶ
			page.OnComeBack();

			Owner.BackButton.Visible = false;

			// ボタンを描き直す
			RefreshOwnerToolBar(page);
		}


		/// <summary>
		/// 親フォームに貼り付けられているツールバーのボタン情報を更新する
		/// </summary>
		/// <param name="page"></param>
		public static void RefreshOwnerToolBar(PageItem page)
		{
			Owner.NextButton.Text = page.NextButtonText;
			Owner.NextButton.Visible = page.IsUseNextButton;
			Owner.MenuButton.Visible = page.IsUseMenuButton;
			Owner.DrawTitle(page.TopTitle);
		}
	}
}

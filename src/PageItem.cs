using System;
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
	}
}

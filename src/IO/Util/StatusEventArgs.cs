using System;

namespace DTUCon.Src.IO.Util
{
	/// <summary>
	/// IO処理の進捗報告（LoadingDlg に表示する文言）
	/// </summary>
	public class StatusEventArgs : EventArgs
	{
		public StatusEventArgs(string text)
		{
			this.Text = text;
		}

		/// <summary>
		/// [プロパティ] 進捗の文言
		/// </summary>
		public string Text { get; }
	}
}

using System.Globalization;
using System.Windows.Forms;

namespace DTUCon.Src.Util
{
	/// <summary>
	/// 入力欄の値チェック（ダイアログ共通）
	/// </summary>
	/// <remarks>
	/// Each check returns "" when it passes, otherwise the Japanese message to show with
	/// ShowMsgBox.
	/// </remarks>
	public static class Validater
	{
		/// <summary>
		/// 未入力チェック
		/// </summary>
		public static string CheckEmpty(TextBox txt)
		{
			if (txt.Text == "")
			{
				return "値が入力されていません。";
			}
			return "";
		}

		/// <summary>
		/// 16進数の範囲チェック（min～max）
		/// </summary>
		public static string CheckHex(TextBox txt, int min, int max)
		{
			int value;
			if (int.TryParse(txt.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) == false
				|| value < min || max < value)
			{
				return string.Format("「{0:X}」～「{1:X}」の範囲の16進数で入力してください。", min, max);
			}
			return "";
		}

		/// <summary>
		/// 10進数の範囲チェック（min～max）
		/// </summary>
		public static string CheckInt(TextBox txt, int min, int max)
		{
			int value;
			if (int.TryParse(txt.Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) == false
				|| value < min || max < value)
			{
				return string.Format("「{0}」～「{1}」の範囲の数値で入力してください。", min, max);
			}
			return "";
		}

		/// <summary>
		/// チェック結果のメッセージを表示する（タイトルは owner の表題）
		/// </summary>
		public static void ShowMsgBox(Form owner, string msg)
		{
			MsgBoxEx.Show(owner, msg, owner.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}

/*
 * Turns a periodic report mail log entry into summary and detail text. The destination group is
 * read from Param[0] and shown one-based.
 */
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	public class LogTeikiMail : Log
	{
		public LogTeikiMail()
		{
			return;
		}

		public int Group
		{
			get { return GetGroup(); }
		}

		private int GetGroup()
		{
			// The stored group is zero-based; both text outputs add 1 for display.
			return Param[0];
		}

		public override string Name
		{
			get { return "定期通報メール送信"; }
		}

		public override string Text
		{
			get { return CreateText(); }
		}

		public override string Detail
		{
			get { return CreateDetail(); }
		}

		private string CreateText()
		{
			// Cancel is checked first so that it gets its own text instead of the generic failure
			// text. For example, Ok with Param[0]=0 yields success text followed by group (1).
			if (Result == LogResult.Cancel)
				return "イベントキャンセル";

			string text;
			if (Result == LogResult.Ok)
				text = "成功";
			else
				text = "失敗";
			return string.Format("{0}：宛先グループ（{1}）", text, this.Group + 1);
		}

		private string CreateDetail()
		{
			StringBuilder detail = new StringBuilder();
			PrintHeader(detail, this);
			PrintTitleDetail(detail);
			detail.Append("定期通報メールの送信結果。");
			detail.AppendLine();
			detail.AppendLine();

			detail.AppendFormat("宛先グループ：{0}", this.Group + 1);
			detail.AppendLine();
			detail.AppendLine();
			PrintTitleExecResult(detail);
			// Unlike CreateText, failures other than Cancel print the result's own text from
			// GetText rather than a fixed failure word.
			if (Result == LogResult.Ok)
				detail.Append("成功");
			else if (Result == LogResult.Cancel)
				detail.Append("イベントキャンセル");
			else
				detail.Append(Result.GetText());
			detail.AppendLine("。");
			detail.AppendLine();

			return detail.ToString();
		}
	}
}

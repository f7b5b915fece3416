// LogLteBoot.cs
//
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	#region LogLteBoot

	/// <summary>
	/// Describes an LTE module start-up error entry that carries no parameters; the result code
	/// alone tells what failed. Text shows the result's own text for six LTE error codes, and
	/// Detail adds an error section after the common header.
	/// </summary>
	public class LogLteBoot : Log
	{
		#region コンストラクタ

		public LogLteBoot()
		{
		}

		#endregion

		#region プロパティ

		public override string Name
		{
			get { return("LTE起動エラー"); }
		}

		public override string Text
		{
			get { return(this.CreateText()); }
		}

		public override string Detail
		{
			get { return(this.CreateDetail()); }
		}

		#endregion

		#region インスタンス メソッド

		private string CreateText()
		{
			// Any result outside these six LTE errors, including Ok, gives the unknown-error text.
			switch (this.Result)
			{
				case LogResult.ErrLtePowFail	:	return(this.Result.GetText());
				case LogResult.ErrLteCmdFaiil	:	return(this.Result.GetText());
				case LogResult.ErrLteBadSim		:	return(this.Result.GetText());
				case LogResult.ErrLteOffLine	:	return(this.Result.GetText());
				case LogResult.ErrLteCalFail	:	return(this.Result.GetText());
				case LogResult.ErrLteBadCal		:	return(this.Result.GetText());
			}
			
			return("不明なエラー");
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("内蔵LTE通信モジュール起動時のエラー。");
			sb.AppendLine();
			sb.AppendLine();
			
			// An Ok result leaves the error section out of Detail.
			if (this.Result != LogResult.Ok)
			{
				Log.PrintTitleError(sb);
				sb.Append(this.Result.GetText() + "。");
				sb.AppendLine();
				sb.AppendLine();
			}
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion
}

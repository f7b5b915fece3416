/*
 * Reads a system boot log entry out of the inherited Param bytes and renders it as a one-line
 * summary and a multi-line detail report. The version, mode and channel accessors decode Param on
 * every call, so they reflect the bytes at the moment they are read. The nested formatter turns
 * those decoded values into display strings for CreateDetail.
 */
using System;
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	public class LogSysBoot : Log
	{
		public LogSysBoot()
		{
			return;
		}

		public Version Version
		{
			get { return GetVersion(); }
		}

		public bool IsActOn
		{
			get { return GetIsActOn(); }
		}

		public int FreqCh
		{
			get { return GetFreqCh(); }
		}

		private Version GetVersion()
		{
			// Param[0] is the low byte and Param[1] the high byte, e.g. Param[0]=0x34 and
			// Param[1]=0x12 give 0x1234.
			int revision = (Param[1] << 8) | Param[0];
			return new Version(revision);
		}

		private bool GetIsActOn()
		{
			// Any nonzero byte counts as on, not just 0x01.
			return (Param[2] != 0x00);
		}

		private int GetFreqCh()
		{
			return Param[3];
		}

		public override string Name
		{
			get { return "システム起動"; }
		}

		public override string Text
		{
			get { return CreateText(); }
		}

		public override string Detail
		{
			get { return CreateDetail(); }
		}

		/// <summary>
		/// Only an Ok result shows the version; every other result shows the initialization failure
		/// text.
		/// </summary>
		private string CreateText()
		{
			if (Result == LogResult.Ok)
				return this.Version.GetText();
			return "無線モジュール初期化失敗";
		}

		private class TextFormatter
		{
			private LogSysBoot log;

			public TextFormatter(LogSysBoot log)
			{
				this.log = log;
			}

			public string Version
			{
				get { return log.Version.GetText(); }
			}

			public string IsActOn
			{
				// False maps to the setting-mode text and true maps to the operating-mode text.
				get { return (log.IsActOn == false ? "設定モード" : "稼働モード"); }
			}

			public string FreqCh
			{
				get { return ("CH = " + log.FreqCh.ToString()); }
			}
		}

		/// <summary>
		/// Version, channel and mode are always printed, even when boot failed. The error section
		/// is added only when Result is not Ok.
		/// </summary>
		private string CreateDetail()
		{
			TextFormatter fmt = new TextFormatter(this);
			StringBuilder detail = new StringBuilder();
			PrintHeader(detail, this);
			PrintTitleDetail(detail);
			detail.Append("システムの起動。");
			detail.AppendLine();
			detail.AppendLine();
			detail.AppendFormat("バージョン：{0}", fmt.Version);
			detail.AppendLine();
			detail.AppendFormat("無線周波数：{0}", fmt.FreqCh);
			detail.AppendLine();
			detail.AppendFormat("動作モード：{0}", fmt.IsActOn);
			detail.AppendLine();
			detail.AppendLine();
			if (Result != LogResult.Ok)
			{
				PrintTitleError(detail);
				detail.Append("無線モジュール初期化失敗。");
				detail.AppendLine();
				detail.AppendLine();
			}

			return detail.ToString();
		}
	}
}

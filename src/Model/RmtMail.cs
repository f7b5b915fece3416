/*
 * Builds remote-control mails: an abstract base supplies the subject prefix, the command-block
 * body wrapper and a human-readable report, and the subclass supplies the type, subject, command
 * text and detail. The interval mail collects an optional setting for the unit itself plus a list
 * of per-sensor interval settings. It then turns each into command lines through the DtuCmd
 * helpers for the body and into display text through nested formatters for the detail. Subject,
 * Body and Detail are recomputed on every read from the current parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO.DtuCmd;

namespace DTUCon.Src.Model
{
	public abstract class RmtMail
	{
		public abstract RmtType RmtType { get; }

		public DateTime Timestamp { get; set; }
		public string ReplyAddress { get; set; }
		public RmtDevice RmtDevice { get; }

		abstract public string Subject { get; }
		abstract public string Body { get; }
		abstract public string Detail { get; }

		public static readonly string SubjectPrefix = "SW101-DTU RemoteMail:";
		public static readonly string RmtStart = "> --- CMD START ---";
		public static readonly string RmtEnd = "> --- CMD END ---";

		abstract public RmtMail CreateCopy();

		/// <summary>
		/// Timestamp starts at MinValue, and each mail owns its own device object that copies fill
		/// through Import.
		/// </summary>
		public RmtMail()
		{
			Timestamp = DateTime.MinValue;
			this.RmtDevice = new RmtDevice();
		}

		/// <summary>
		/// Lines in order are: start marker, serial as four uppercase hex digits (300 becomes
		/// "012C"), device name, reply address, then cmd. cmd is appended verbatim, so it must end
		/// with a newline for the end marker to start its own line.
		/// </summary>
		public static string CreateBody(RmtMail mail, string cmd)
		{
			var buf = new StringBuilder();
			var dev = mail.RmtDevice;
			
			buf.AppendLine(RmtStart);
			buf.AppendLine(dev.SerialNum.ToString("X4"));
			buf.AppendLine(dev.DeviceName);
			buf.AppendLine(mail.ReplyAddress);
			buf.Append(cmd);
			buf.AppendLine(RmtEnd);
			buf.AppendLine();

			return buf.ToString();
		}

		/// <summary>
		/// Puts the destination info and the control type first. The settings section appears only
		/// when Detail is non-empty, and the debug section, which repeats Subject and Body, appears
		/// only in debug mode.
		/// </summary>
		public static string CreateReport(RmtMail mail)
		{
			var buf = new StringBuilder();
			var dev = mail.RmtDevice;

			buf.AppendLine();
			buf.AppendLine("＝＝＝【 遠隔制御メール送信先情報 】＝＝＝");
			buf.AppendLine();
			buf.AppendFormat("アドレス... {0}", dev.MailAddress);
			buf.AppendLine();
			buf.AppendFormat("製造番号... {0:X4}", dev.SerialNum);
			buf.AppendLine();
			buf.AppendFormat("識別名..... {0}", dev.DeviceName);
			buf.AppendLine();
			buf.AppendFormat("備考....... {0}", dev.Note);
			buf.AppendLine();
			buf.AppendLine();

			buf.AppendLine();
			buf.AppendLine("＝＝＝【 遠隔制御タイプ 】＝＝＝");
			buf.AppendLine();
			buf.AppendLine(mail.RmtType.GetText());
			buf.AppendLine();
			buf.AppendLine();

			if (mail.Detail != "")
			{
				buf.AppendLine("＝＝＝【 設定値 】＝＝＝");
				buf.AppendLine();
				buf.AppendLine(mail.Detail);
				buf.AppendLine();
			}

			if (Program.IsDebugMode)
			{
				buf.AppendLine();
				buf.AppendLine("＝＝＝【 デバッグ情報 】＝＝＝");
				buf.AppendLine();
				buf.AppendLine("----- RmtCmdSubject -----");
				buf.AppendLine(mail.Subject);
				buf.AppendLine();
				buf.AppendLine("----- RmtCmdBody -----");
				buf.AppendLine(mail.Body);
				buf.AppendLine();
			}
			
			return buf.ToString();
		}
	}

	public class RmtMailInterval : RmtMail
	{
		public RmtParams Params { get; } = new RmtParams();

		public RmtMailInterval():base()
		{
		}

		public override RmtType RmtType
		{
			get { return RmtType.Interval; }
		}

		public override string Subject
		{
			get { return CreateSubject(); }
		}

		public override string Body
		{
			get { return CreateBody(); }
		}

		public override string Detail
		{
			get { return CreateDetail(); }
		}

		/// <summary>
		/// Makes a copy that shares no objects: device fields and DTU settings are copied into the
		/// new mail's own objects. TmSd.Import builds new per-sensor entries. The copy starts with
		/// no event subscribers.
		/// </summary>
		public override RmtMail CreateCopy()
		{
			var mail = new RmtMailInterval();
			mail.Timestamp = this.Timestamp;
			mail.ReplyAddress = this.ReplyAddress;
			mail.RmtDevice.Import(this.RmtDevice);
			mail.Params.Dtu.Import(this.Params.Dtu);
			mail.Params.TmSd.Import(this.Params.TmSd);
			return mail;
		}

		public class RmtParams
		{
			public RmtDtuParams Dtu { get; } = new RmtDtuParams();
			public RmtTmSdParams TmSd { get; } = new RmtTmSdParams();

			public RmtParams()
			{
			}
		}

		public class RmtDtuParams
		{
			public bool IsUse { get; set; }
			public int Interval { get; set; }
			public int BaseHour { get; set; }

			public void Import(RmtDtuParams src)
			{
				this.IsUse = src.IsUse;
				this.Interval = src.Interval;
				this.BaseHour = src.BaseHour;
			}

			public RmtDtuParams()
			{

			}
		}

		public class RmtTmSdParams
		{
			public static readonly int MaxCount = 10;

			List<RmtTmSdIntervalParam> list = new List<RmtTmSdIntervalParam>();

			public RmtTmSdParams()
			{
			}

			public event EventHandler<RmtMailIntervalEventArgs> ItemAdded;

			private void OnItemAdded(RmtTmSdIntervalParam obj)
			{
				ItemAdded?.Invoke(
					this, 
					new RmtMailIntervalEventArgs(new RmtTmSdIntervalParam[] { obj }));
			}

			public event EventHandler<RmtMailIntervalEventArgs> ItemDeleted;

			private void OnItemDeleted(RmtTmSdIntervalParam[] obj)
			{
				ItemDeleted?.Invoke(this, new RmtMailIntervalEventArgs(obj));
			}

			public event EventHandler ListCleared;

			private void OnListCleared()
			{
				ListCleared?.Invoke(this, EventArgs.Empty);
			}

			public void Add(RmtTmSdIntervalParam obj)
			{
				list.Add(obj);
				OnItemAdded(obj);
			}

			/// <summary>
			/// Raises a single ItemDeleted carrying the whole input array, whether or not each
			/// element was in the list.
			/// </summary>
			public void Del(RmtTmSdIntervalParam[] obj)
			{
				foreach(var item in obj)
					list.Remove(item);
				OnItemDeleted(obj);
			}

			public void Clear()
			{
				list.Clear();
				OnListCleared();
			}

			public int Count()
			{
				return list.Count;
			}

			public IEnumerable<RmtTmSdIntervalParam> GetEnum()
			{
				return list;
			}

			/// <summary>
			/// Replaces the list with fresh copies of the source entries without raising ItemAdded
			/// or ListCleared.
			/// </summary>
			public void Import(RmtTmSdParams src)
			{
				this.list.Clear();
				foreach(var item in src.GetEnum())
				{
					var obj = new RmtTmSdIntervalParam();
					obj.Type = item.Type;
					obj.SerialNum = item.SerialNum;
					obj.IntervalA = item.IntervalA;
					obj.IntervalB = item.IntervalB;
					obj.StartMode = item.StartMode;
					obj.StartHour = item.StartHour;
					this.list.Add(obj);
				}
			}
		}

		private string CreateSubject()
		{
			return RmtMail.SubjectPrefix + "Interval";
		}

		/// <summary>
		/// The DTU block is written only when IsUse is set, and the sensor block only when entries
		/// exist. If neither applies, the wrapped command text is empty. Multi type maps to "M" and
		/// every other type to "N".
		/// </summary>
		private string CreateBody()
		{
			var buf = new StringBuilder();

			if (Params.Dtu.IsUse)
			{
				buf.AppendLine("#" + DtuCmdData.Title);
				buf.AppendLine(DtuCmdData.SetIntervalText(
					Params.Dtu.Interval
					));
				buf.AppendLine(DtuCmdData.SetBaseHourText(
					Params.Dtu.BaseHour
					));
			}

			if (Params.TmSd.Count() > 0)
			{
				buf.AppendLine("#" + DtuCmdTmSd.Title);
				foreach (var par in Params.TmSd.GetEnum())
				{
					buf.AppendLine(DtuCmdTmSd.SetIntervalText(
						par.SerialNum,
						(par.Type == TmSdType.Multi ? "M" : "N"),
						par.IntervalA,
						par.IntervalB,
						par.StartMode,
						par.StartHour
						));
				}
			}

			return RmtMail.CreateBody(this, buf.ToString());
		}

		private class DtuTextFormatter
		{
			private RmtDtuParams model;

			public DtuTextFormatter(RmtDtuParams model)
			{
				this.model = model;
			}

			/// <summary>
			/// Values below 60 are minutes, and others are whole hours by integer division. For
			/// example, 90 with base hour 7 gives "1 時間（07 時基準）".
			/// </summary>
			public string Interval
			{
				get {
					string text;
					if (model.Interval < 60)
						text = string.Format("{0} 分", model.Interval);
					else
						text = string.Format("{0} 時間", model.Interval / 60);
					text += string.Format("（{0:00} 時基準）", model.BaseHour);
					return text;
				}
			}
			public string BaseHour
			{
				get { return string.Format("{0} 時", model.BaseHour); }
			}
		}

		private class TmSdTextFormatter
		{
			private RmtTmSdIntervalParam model;

			public TmSdTextFormatter(RmtTmSdIntervalParam model)
			{
				this.model = model;
			}

			public string Interval
			{
				get
				{
					// The second interval is shown only for the Multi type.
					string text = IntervalA;
					if (model.Type == TmSdType.Multi)
						text += string.Format("・{0:D2}", this.IntervalB);
					text += string.Format("（{0}）", this.StartMode);
					return text;
				}
			}

			public string IntervalA
			{
				get
				{
					return GetIntervalText(model.IntervalA);
				}
			}

			public string IntervalB
			{
				get
				{
					return GetIntervalText(model.IntervalB);
				}
			}

			public string StartMode
			{
				get
				{
					string text;
					text = model.StartMode.GetText();
					// Only the Sitei start mode adds the start hour.
					if (model.StartMode == TmSdStartMode.Sitei)
						text += string.Format("：{0:00}時開始", model.StartHour);
					return text;
				}
			}

			private string GetIntervalText(int value)
			{
				// Pads to two digits, so 5 gives "05 分" and 120 gives "02 時間".
				if(value < 60)
				{
					return string.Format("{0:D2} 分", value);
				}
				return string.Format("{0:D2} 時間", value / 60);
			}
		}

		/// <summary>
		/// Writes one block per enabled section, each followed by a blank line. It returns an empty
		/// string when nothing is set, which makes CreateReport skip the settings section.
		/// </summary>
		private string CreateDetail()
		{
			var buf = new StringBuilder();

			if (Params.Dtu.IsUse)
			{
				var fmt = new DtuTextFormatter(Params.Dtu);
				buf.AppendLine("◆SW101-DTU");
				buf.AppendLine(fmt.Interval);
				buf.AppendLine();
			}

			if (Params.TmSd.Count() > 0)
			{
				foreach (var tmSd in Params.TmSd.GetEnum())
				{
					var fmt = new TmSdTextFormatter(tmSd);
					buf.AppendFormat("◆SD Series [{0}]", tmSd.SerialNum);
					buf.AppendLine();
					buf.AppendLine(fmt.Interval);
					buf.AppendLine();
				}
			}

			return buf.ToString();
		}
	}
}

// Log.cs
//
using System;
using System.Text;

using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	#region Log

	/// <summary>
	/// Turns one comma-separated device log line into a typed log entry and renders it back as
	/// text. Create reads the event code in the first field, picks the matching subclass, then
	/// fills the shared fields from up to five more columns through the Parse helpers; any failed
	/// field makes the whole line return null. Each subclass reads its own meaning out of the
	/// ten-byte Param block and builds a one-line Text and a multi-line Detail. Detail starts with
	/// PrintHeader and adds sections through the title helpers. Export writes the stored fields
	/// back out as hex in the same column order Create reads.
	/// </summary>
	public class Log
	{
		#region コンストラクタ

		/// <summary>
		/// Protected, so instances come from the subclasses; Create builds one and then overwrites
		/// these defaults. Any column the input line does not supply keeps its default here.
		/// </summary>
		protected Log()
		{
			//
			this.Timestamp = DateTime.MinValue;
			this.BattValue = 0.0;
			this.Type      = LogType.Debug;
			this.Result    = LogResult.Ok;
			// Param is always ten bytes; ParseParam fills it from the front and leaves unused
			// bytes zero, and Export always writes all ten.
			this.Param     = new byte[10];
		}
		
		#endregion

		#region プロパティ

		/// <summary>
		/// The constructor does not set Event; Create assigns it right after choosing the subclass.
		/// </summary>
		public LogEvent Event { get; private set; }
		public DateTime Timestamp { get; private set; }
		public double   BattValue { get; private set; }
		public LogType Type { get; private set; }
		public LogResult Result { get; private set; }
		/// <summary>
		/// Getter-only, so the ten-byte array reference is fixed, but ParseParam writes its
		/// contents in place.
		/// </summary>
		public byte[] Param { get; }
		
		/// <summary>
		/// The base class returns null for Name, Text and Detail; each subclass here overrides all
		/// three.
		/// </summary>
		public virtual string Name { get; }
		
		public virtual string Text { get; }
		
		public virtual string Detail { get; }
		
		#endregion

		#region スタティック メソッド

		/// <summary>
		/// Returns null rather than throwing when a line cannot be read: a non-hex or undefined
		/// event code, an event with no case in the switch, a failed field, or more than six
		/// fields. Field layout, each number in hex: event, yymmddhhmmss, battery, type, result,
		/// param bytes.
		/// </summary>
		public static Log Create(string line)
		{
			// An empty line splits into one empty field, which fails the hex parse below and
			// returns null.
			string[] text = line.Split(',');
			
			// イベント種別
			int value;
			if (int.TryParse(text[0], System.Globalization.NumberStyles.HexNumber, null, out value) == false)
				return(null);
			// GetEnum is only reached for a code that IsDefined accepts.
			if (LogEventExt.IsDefined(value) == false)
				return(null);
			
			Log log = null;
			
			LogEvent e = LogEventExt.GetEnum(value);
			
			//切り替え
			switch (e)
			{						
				case LogEvent.SysBoot:		log = new LogSysBoot();		break;
				case LogEvent.IMReset:		log = new LogIMReset();		break;
				case LogEvent.CIn:			log = new LogCIn();			break;
				case LogEvent.Abend:		log = new LogAbend();		break;
				case LogEvent.LteBoot:		log = new LogLteBoot();		break;
				case LogEvent.ActOn:		log = new LogActOn();		break;
				case LogEvent.ActOff:		log = new LogActOff();		break;
				case LogEvent.KeihoMail:	log = new LogKeihoMail();	break;
				case LogEvent.TeikiMail:	log = new LogTeikiMail();	break;
				case LogEvent.LostMail:		log = new LogLostMail();	break;
				case LogEvent.LinkMail:		log = new LogLinkMail();	break;
				case LogEvent.DataMail:		log = new LogDataMail();	break;
				case LogEvent.RmtReply:		log = new LogRmtReply();	break;
				case LogEvent.RmtRecv:		log = new LogRmtRecv();		break;
				case LogEvent.RmtParse:		log = new LogRmtParse();	break;
				case LogEvent.SnetReg:		log = new LogSnetReg();		break;
				case LogEvent.SnetFreq:		log = new LogSnetFreq();	break;
				case LogEvent.SnetRssi:		log = new LogSnetRssi();	break;
				case LogEvent.SnetLost:		log = new LogSnetLost();	break;
				case LogEvent.SnetLink:		log = new LogSnetLink();	break;
				case LogEvent.SnetKeihoTx:	log = new LogSnetKeihoTx();	break;
				case LogEvent.SnetKeihoRx:	log = new LogSnetKeihoRx();	break;
				case LogEvent.SnetDataErr:	log = new LogSnetDataErr();	break;
				case LogEvent.SnetMemcErr:	log = new LogSnetMemcErr();	break;
				case LogEvent.SnetMemcRet:	log = new LogSnetMemcRet();	break;
				case LogEvent.SnetIntvErr:	log = new LogSnetIntvErr();	break;
				case LogEvent.SnetIntvRet:	log = new LogSnetIntvRet();	break;
			}
			
			// A code that is defined but has no case in the switch leaves log null, so the line is
			// rejected.
			if (log == null)
				return(null);
			
			// Set here because Event has a private setter and no column in the loop fills it.
			log.Event = e;
			
			// Columns are handled by position. A line with fewer than six fields keeps the
			// defaults for the rest: with only two fields, BattValue stays 0.0, Type Debug, Result
			// Ok and Param all zero.
			for (int i = 0; i < text.Length; i++)
			{
				bool ret = false;
				
				// A seventh or later field matches no case, leaves ret false and rejects the whole
				// line.
				switch (i)
				{
					// Column 0 was already parsed above to choose the subclass.
					case 0:		ret = true;							break;	// イベント種別
					case 1:		ret = ParseTimestamp(log, text[i]);	break;	// 時刻
					case 2:		ret = ParseBattValue(log, text[i]);	break;	// 電圧
					case 3:		ret = ParseLogType(log, text[i]);	break;	// ログ種別
					case 4:		ret = ParseLogResult(log, text[i]);	break;	// ログ結果
					case 5:		ret = ParseParam(log, text[i]);		break;	// 付加パラメータ
				}
				
				if (ret == false)
					return(null);
			}
			
			return(log);
		}

		/// <summary>
		/// Fewer than twelve characters rejects the line. An impossible date, such as month 13, is
		/// not a rejection; it stores MinValue, which PrintHeader and Export treat as no time.
		/// </summary>
		private static bool ParseTimestamp(Log log, string text)
		{
			// 発生時刻(yymmddhhmmss）
			
			if (text.Length < 12)
				return(false);
			
			// Characters after the twelfth are ignored. Example: "240131235959" splits into 24,
			// 01, 31, 23, 59 and 59.
			string yy = text.Substring(0, 2);
			string mm = text.Substring(2, 2);
			string dd = text.Substring(4, 2);
			string hh = text.Substring(6, 2);
			string nn = text.Substring(8, 2);
			string ss = text.Substring(10, 2);
			
			// Parsed in the fixed yy/MM/dd order, whatever the current culture.
			if (DateTime.TryParseExact(String.Format("{0}/{1}/{2} {3}:{4}:{5}", yy, mm, dd, hh, nn, ss), "yy/MM/dd HH:mm:ss",
					System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
				log.Timestamp = dt;
			else
				log.Timestamp = DateTime.MinValue;
			
			return(true);
		}

		/// <summary>
		/// The field is a hex count of tenths of a volt: "7D" is 125, stored as 12.5.
		/// </summary>
		private static bool ParseBattValue(Log log, string text)
		{
			// 電源電圧
			
			int value;
			if (int.TryParse(text, System.Globalization.NumberStyles.HexNumber, null, out value) == false)
				return(false);
			
			log.BattValue = (double)value / 10.0;
			
			return(true);
		}
		
		/// <summary>
		/// An unknown type code rejects the line instead of keeping the Debug default.
		/// </summary>
		private static bool ParseLogType(Log log, string text)
		{
			// ログ種別
			
			int value;
			if (int.TryParse(text, System.Globalization.NumberStyles.HexNumber, null, out value) == false)
				return(false);
			if (LogTypeExt.IsDefined(value) == false)
				return(false);
			
			log.Type = LogTypeExt.GetEnum(value);
			
			return(true);
		}
		
		private static bool ParseLogResult(Log log, string text)
		{
			// ログ結果
			
			int value;
			if (int.TryParse(text, System.Globalization.NumberStyles.HexNumber, null, out value) == false)
				return(false);
			// So a raw 0 and a raw 1 end up as the same Result.
			if (value == 0)	// OK なので
				value  = 1;
			// Any other undefined code rejects the line.
			if (LogResultExt.IsDefined(value) == false)
				return(false);
			
			log.Result = LogResultExt.GetEnum(value);
			
			return(true);
		}

		/// <summary>
		/// Reads the field as consecutive two-digit hex bytes into Param, in order.
		/// </summary>
		private static bool ParseParam(Log log, string text)
		{
			// 付加パラメータ
			
			for (int i = 0; (i*2+1) < text.Length; i++)
			{
				// The loop runs only while a full pair remains, so a trailing odd character is
				// dropped: "0A1B2" gives Param[0] = 0x0A and Param[1] = 0x1B. A pair that is not
				// hex rejects the line, even past the tenth byte.
				if (byte.TryParse(text.Substring(i*2, 2), System.Globalization.NumberStyles.HexNumber, null, out byte value) == false)
					return(false);
				
				// Bytes after the tenth are checked but not stored, because Param holds ten.
				if (i < log.Param.Length)
					log.Param[i] = value;
			}
			
			// An empty field parses no bytes and succeeds, leaving Param all zero.
			return(true);
		}
		
		/// <summary>
		/// Writes the block that Detail starts with in every subclass here: a blank line, the time,
		/// the event name from the subclass and the battery voltage, then a blank separator.
		/// </summary>
		protected static void PrintHeader(StringBuilder sb, Log log)
		{
			// ヘッダー情報
			
			sb.AppendLine();
			
			// 発生時刻
			sb.Append("発生時刻：");
			
			// MinValue marks a missing or invalid time, so the label is printed with no value.
			// ToString with no culture argument uses the current culture, which sets the day name
			// printed for ddd.
			if (log.Timestamp.Equals(DateTime.MinValue) == false)
				sb.Append(log.Timestamp.ToString("yyyy年MM月dd日（ddd） HH時mm分ss秒"));
			
			sb.AppendLine();
			
			// イベント名
			sb.AppendFormat("イベント：{0}", log.Name);
			sb.AppendLine();
			
			// 電源電圧
			sb.AppendFormat("電源電圧：{0:0.0}V", log.BattValue);
			// The voltage above has one decimal, e.g. 12.5V; two AppendLine calls end the line and
			// leave a blank one.
			sb.AppendLine();
			sb.AppendLine();
		}
		
		/// <summary>
		/// This helper and the two below each write a section heading and a blank line; subclasses
		/// call them after PrintHeader.
		/// </summary>
		protected static void PrintTitleDetail(StringBuilder sb)
		{
			// 詳細情報
			
			sb.AppendLine("－－－【詳細情報】－－－");
			sb.AppendLine();
		}
		
		protected static void PrintTitleExecResult(StringBuilder sb)
		{
			// 実行結果
			
			sb.AppendLine("－－－【実行結果】－－－");
			sb.AppendLine();
		}
		
		protected static void PrintTitleError(StringBuilder sb)
		{
			// エラー内容
			
			sb.AppendLine("－－－【エラー内容】－－－");
			sb.AppendLine();
		}
		
		#endregion
		
		#region インスタンス メソッド
		
		/// <summary>
		/// Builds one comma-separated line in the column order Create reads: event, timestamp,
		/// battery, type, result, then all Param bytes as one hex run with no separator.
		/// </summary>
		public string Export()
		{
			// ログデータ出力
			
			StringBuilder sb = new StringBuilder();
			
			int	e = (int)this.Event;
			string	yy, mm, dd, hh, nn, ss;
			
			#region 時刻

			// An entry with no valid time is written as twelve zeros. Create reads those zeros as
			// an invalid date, so the time comes back as MinValue.
			if (this.Timestamp.Equals(DateTime.MinValue))
			{
				yy = "00";
				mm = "00";
				dd = "00";
				hh = "00";
				nn = "00";
				ss = "00";
			}
			else
			{
				// Each part has two digits; "MM" is the month and "mm" is the minute.
				yy = this.Timestamp.ToString("yy");
				mm = this.Timestamp.ToString("MM");
				dd = this.Timestamp.ToString("dd");
				hh = this.Timestamp.ToString("HH");
				nn = this.Timestamp.ToString("mm");
				ss = this.Timestamp.ToString("ss");
			}
			
			#endregion
			
			// Reverses ParseBattValue by scaling back to tenths and truncating: 12.5 becomes 125.
			int	v = (int)(this.BattValue * 10.0);
			int	t = (int)this.Type;
			int	r = (int)this.Result;
			
			// X2 and X4 set minimum widths, so a battery or type value above 0xFF prints more than
			// two digits. The trailing comma opens the Param field.
			sb.AppendFormat("{0:X4},{1}{2}{3}{4}{5}{6},{7:X2},{8:X2},{9:X4},", e, yy, mm, dd, hh, nn, ss, v, t, r);
			
			// All ten bytes are written, so a short param field from the input comes back padded
			// with 00 pairs.
			foreach (byte p in this.Param)
			{
				sb.AppendFormat("{0:X2}", p);
			}
			
			return(sb.ToString());
		}
		
		#endregion
	}

	#endregion

	#region LogActOff

	/// <summary>
	/// Entry with no parameters; Text is empty and Detail adds one fixed sentence after the header.
	/// </summary>
	public class LogActOff : Log
	{
		#region コンストラクタ

		public LogActOff()
		{
		}
		
		#endregion

		#region プロパティ

		public override string Name
		{
			get { return("稼働モード停止"); }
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
			return("");
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("稼働モード停止。");
			sb.AppendLine();
			sb.AppendLine();
			
			return(sb.ToString());
		}
		
		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogActOn

	/// <summary>
	/// Same shape as LogActOff, with the start message instead.
	/// </summary>
	public class LogActOn : Log
	{
		#region コンストラクタ

		public LogActOn()
		{
		}

		#endregion

		#region プロパティ

		public override string Name
		{
			get { return("稼働モード開始"); }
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
			return("");
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("稼働モード開始。");
			sb.AppendLine();
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogCIn

	/// <summary>
	/// Contact input entry; Param[0] holds a zero-based channel number.
	/// </summary>
	public class LogCIn : Log
	{
		#region コンストラクタ

		public LogCIn()
		{
		}

		#endregion

		#region プロパティ

		public int ChNum
		{
			get { return(this.GetChNum()); }
		}

		private int GetChNum()
		{
			// The byte is zero-based; Text and Detail add 1, so Param[0] = 0 shows as CH = 1.
			return(this.Param[0]);
		}

		public override string Name
		{
			get { return("接点入力検知"); }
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
			string result;
			
			// Any result other than CInDetect, including Ok, is shown as a discarded input.
			if (this.Result == LogResult.CInDetect)
				result = "入力検知";
			else
				result = "入力破棄";
			
			return(String.Format("{0} CH = {1}", result, this.ChNum + 1));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			
			if (this.Result == LogResult.CInDetect)
			{
				sb.Append("接点入力の検知。");
				sb.AppendLine();
			}
			else
			{
				sb.Append("接点入力の破棄。");
				sb.AppendLine();
				sb.Append("接点連続入力最小間隔内に接点入力がONになると破棄されます。");
				sb.AppendLine();
			}
			sb.AppendLine();
			
			sb.AppendFormat("警報発生元：CH = {0}", this.ChNum + 1);
			sb.AppendLine();
			sb.AppendLine();

			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogDataMail

	/// <summary>
	/// Data mail send entry; Param[0] is a zero-based mail number, shown plus one.
	/// </summary>
	public class LogDataMail : Log
	{
		#region コンストラクタ

		public LogDataMail()
		{
		}

		#endregion

		#region プロパティ

		public int MailNum
		{
			get { return(this.GetMailNum()); }
		}

		private int GetMailNum()
		{
			return(this.Param[0]);
		}

		public override string Name
		{
			get { return("データメール送信"); }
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
			// Cancel is checked first. Of the remaining results, only Ok counts as success, and
			// every other one reads as failure.
			if (this.Result == LogResult.Cancel)
				return("イベントキャンセル");

			string result = this.Result == LogResult.Ok ? "成功" : "失敗";
			
			return(String.Format("{0}：メール番号（{1}）", result, this.MailNum + 1));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("データメールの送信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("メール番号：{0}", this.MailNum + 1);
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			// Detail states a failure with the result's own text instead of the generic failure
			// word used in Text.
			if (this.Result == LogResult.Ok)
				sb.Append("成功");
			else
			if (this.Result == LogResult.Cancel)
				sb.Append("イベントキャンセル");
			else
				sb.Append(this.Result.GetText());
			
			sb.AppendLine("。");
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion
	
	#region LogIMReset

	/// <summary>
	/// Text is empty, and Detail holds only the common header with no detail section.
	/// </summary>
	public class LogIMReset : Log
	{
		#region コンストラクタ

		public LogIMReset()
		{
		}

		#endregion

		#region プロパティ

		public override string Name
		{
			get { return("IM920リセット"); }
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
			return("");
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			return(sb.ToString());
		}
		#endregion
		
		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogKeihoMail

	/// <summary>
	/// Alarm mail entry. Param holds the group at 0, the product code at 1, the serial number's low
	/// byte at 2 and high byte at 3, and the channel at 4.
	/// </summary>
	public class LogKeihoMail : Log
	{
		#region コンストラクタ

		public LogKeihoMail()
		{
		}

		#endregion
		
		#region プロパティ

		public int SerialNum
		{
			get { return(this.GetSerialNum()); }
		}

		public ProductID ProductID
		{
			get { return(this.GetProductID()); }
		}

		public int ChNum
		{
			get { return(this.GetChNum()); }
		}

		public int Group
		{
			get { return(this.GetGroup()); }
		}

		private int GetSerialNum()
		{
			// Low byte first: Param[2] = 0x34 and Param[3] = 0x12 give 0x1234, which Detail prints
			// as No.1234.
			return((this.Param[3]<<8)|(this.Param[2]<<0));
		}
		
		private ProductID GetProductID()
		{
			int value = this.Param[1];
			
			// ParseParam does not check what the bytes mean, so an undefined product code is
			// mapped here to ProductID.NONE.
			if (ProductIDExt.IsDefined(value) == false)
				return(ProductID.NONE);
			
			return(ProductIDExt.GetEnum(value));
		}
		
		private int GetChNum()
		{
			return(this.Param[4]);
		}
		
		private int GetGroup()
		{
			return(this.Param[0]);
		}

		public override string Name
		{
			get { return("警報通報メール送信"); }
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
			if (this.Result == LogResult.Cancel)
				return("イベントキャンセル");

			string result = this.Result == LogResult.Ok ? "成功" : "失敗";

			return(String.Format("{0}：宛先グループ（{1}）", result, this.Group + 1));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("警報通報メールの送信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("宛先グループ：{0}", this.Group + 1);
			sb.AppendLine();
			// Group and channel are shown one-based. The serial uses X4, so 0x00AB shows as 00AB.
			sb.AppendFormat("警報発生元　：{0} No.{1:X4} CH = {2}", this.ProductID.GetText(), this.SerialNum, this.ChNum + 1);
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			if (this.Result == LogResult.Ok)
				sb.Append("成功");
			else
			if (this.Result == LogResult.Cancel)
				sb.Append("イベントキャンセル");
			else
				sb.Append(this.Result.GetText());
			
			sb.AppendLine("。");
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogLinkMail

	/// <summary>
	/// Uses the same Param layout as LogKeihoMail for group, product and serial, with no channel
	/// byte.
	/// </summary>
	public class LogLinkMail : Log
	{
		#region コンストラクタ

		public LogLinkMail()
		{
		}

		#endregion

		#region プロパティ

		public int SerialNum
		{
			get { return(this.GetSerialNum()); }
		}

		public ProductID ProductID
		{
			get { return(this.GetProductID()); }
		}

		public int Group
		{
			get { return(this.GetGroup()); }
		}

		private int GetSerialNum()
		{
			return((this.Param[3]<<8)|(this.Param[2]<<0));
		}

		private ProductID GetProductID()
		{
			int value = this.Param[1];
			
			if (ProductIDExt.IsDefined(value) == false)
				return(ProductID.NONE);
			
			return(ProductIDExt.GetEnum(value));
		}

		private int GetGroup()
		{
			return(this.Param[0]);
		}

		public override string Name
		{
			get { return("無線復旧メール送信"); }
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
			if (this.Result == LogResult.Cancel)
				return("イベントキャンセル");

			string result = this.Result == LogResult.Ok ? "成功" : "失敗";

			return(String.Format("{0}：宛先グループ（{1}）", result, this.Group + 1));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("無線復旧メールの送信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("宛先グループ：{0}", this.Group + 1);
			sb.AppendLine();
			sb.AppendFormat("無線復旧子機：{0} No.{1:X4}", this.ProductID.GetText(), this.SerialNum);
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			if (this.Result == LogResult.Ok)
				sb.Append("成功");
			else
			if (this.Result == LogResult.Cancel)
				sb.Append("イベントキャンセル");
			else
				sb.Append(this.Result.GetText());
			
			sb.AppendLine("。");
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion
	
	#region LogLostMail

	/// <summary>
	/// Same layout and output as LogLinkMail, with link-loss wording.
	/// </summary>
	public class LogLostMail : Log
	{
		#region コンストラクタ

		public LogLostMail()
		{
		}

		#endregion

		#region プロパティ
		
		public int SerialNum
		{
			get { return(this.GetSerialNum()); }
		}

		public ProductID ProductID
		{
			get { return(this.GetProductID()); }
		}

		public int Group
		{
			get { return(this.GetGroup()); }
		}

		private int GetSerialNum()
		{
			return((this.Param[3]<<8)|(this.Param[2]<<0));
		}
		
		private ProductID GetProductID()
		{
			int value = this.Param[1];
			
			if (ProductIDExt.IsDefined(value) == false)
				return(ProductID.NONE);
			
			return(ProductIDExt.GetEnum(value));
		}
		
		private int GetGroup()
		{
			return(this.Param[0]);
		}

		public override string Name
		{
			get { return("無線断線メール送信"); }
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
			if (this.Result == LogResult.Cancel)
				return("イベントキャンセル");

			string result = this.Result == LogResult.Ok ? "成功" : "失敗";

			return(String.Format("{0}：宛先グループ（{1}）", result, this.Group + 1));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("無線断線メールの送信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("宛先グループ：{0}", this.Group + 1);
			sb.AppendLine();
			sb.AppendFormat("無線断線子機：{0} No.{1:X4}", this.ProductID.GetText(), this.SerialNum);
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			if (this.Result == LogResult.Ok)
				sb.Append("成功");
			else
			if (this.Result == LogResult.Cancel)
				sb.Append("イベントキャンセル");
			else
				sb.Append(this.Result.GetText());
			
			sb.AppendLine("。");
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion

	#region LogRmtParse

	/// <summary>
	/// Remote control mail receive entry; Param[0] holds the remote control type code.
	/// </summary>
	public class LogRmtParse : Log
	{
		#region コンストラクタ

		public LogRmtParse()
		{
		}

		#endregion
		
		#region プロパティ

		public RmtType RmtType
		{
			get { return(this.GetRmtType()); }
		}

		private RmtType GetRmtType()
		{
			int value = this.Param[0];
			
			// Unknown codes show as RmtType.None.
			if (RmtTypeExt.IsDefined(value) == false)
				return(RmtType.None);
			
			return(RmtTypeExt.GetEnum(value));
		}

		public override string Name
		{
			get { return("遠隔制御メール受信"); }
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
			// Unlike the mail entries, there is no Cancel branch, so a Cancel result reads as
			// failure in Text and as its own result text in Detail.
			string result = this.Result == LogResult.Ok ? "成功" : "失敗";
			
			return(String.Format("{0}：{1}", result, this.RmtType.GetText()));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("遠隔制御メールの受信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("遠隔制御タイプ：{0}", this.RmtType.GetText());
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			if (this.Result == LogResult.Ok)
				sb.Append("成功。");
			else
				sb.Append(this.Result.GetText() + "。");
			
			sb.AppendLine();
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion

		#region ハンドラ
		#endregion
	}

	#endregion
	
	#region LogRmtRecv

	/// <summary>
	/// Mail receive error entry with no parameters; the result code carries the error.
	/// </summary>
	public class LogRmtRecv : Log
	{
		#region コンストラクタ

		public LogRmtRecv()
		{
		}

		#endregion

		#region プロパティ

		public override string Name
		{
			get { return("メール受信エラー"); }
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
			// Only the three POP error results show their own text, and Cancel shows its message.
			// Any other value, including Ok, gives the unknown-error text.
			switch (this.Result)
			{
				case LogResult.Cancel:
					return("イベントキャンセル");
				
				case LogResult.ErrPopSys:
					return(this.Result.GetText());
				case LogResult.ErrPopNet:
					return(this.Result.GetText());
				case LogResult.ErrPopAuth:
					return(this.Result.GetText());
			}
			
			return("不明なエラー");
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("メール受信実行時のエラー。");
			sb.AppendLine();
			sb.AppendLine();
			
			// With Ok, Detail ends after the description. Cancel goes under the execution-result
			// heading and every other result under the error heading.
			if (this.Result != LogResult.Ok)
			{
				if (this.Result == LogResult.Cancel)
				{
					Log.PrintTitleExecResult(sb);
					sb.Append("イベントキャンセル。");
					sb.AppendLine();
					sb.AppendLine();
				}
				else
				{
					Log.PrintTitleError(sb);
					sb.Append(this.Result.GetText());
					sb.AppendLine("。");
					sb.AppendLine();
				}
			}
			
			return(sb.ToString());
		}

		#endregion
		
		#region ハンドラ
		#endregion
	}

	#endregion
	
	#region LogRmtReply

	/// <summary>
	/// Remote control reply entry. Param[0] is the remote control type, read as in LogRmtParse, and
	/// results are shown as in the mail send entries.
	/// </summary>
	public class LogRmtReply : Log
	{
		#region コンストラクタ

		public LogRmtReply()
		{
		}

		#endregion
		
		#region プロパティ

		public RmtType RmtType
		{
			get { return(this.GetRmtType()); }
		}

		private RmtType GetRmtType()
		{
			int value = this.Param[0];
			
			if (RmtTypeExt.IsDefined(value) == false)
				return(RmtType.None);
			
			return(RmtTypeExt.GetEnum(value));
		}

		public override string Name
		{
			get { return("遠隔制御メール返信"); }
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
			if (this.Result == LogResult.Cancel)
				return("イベントキャンセル");

			string result = this.Result == LogResult.Ok ? "成功" : "失敗";

			return(String.Format("{0}：{1}", result, this.RmtType.GetText()));
		}

		private string CreateDetail()
		{
			StringBuilder	sb = new StringBuilder();
			
			Log.PrintHeader(sb, this);
			
			Log.PrintTitleDetail(sb);
			sb.Append("遠隔制御メールの返信結果。");
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendFormat("遠隔制御タイプ：{0}", this.RmtType.GetText());
			sb.AppendLine();
			sb.AppendLine();
			
			Log.PrintTitleExecResult(sb);
			
			if (this.Result == LogResult.Ok)
				sb.Append("成功");
			else
			if (this.Result == LogResult.Cancel)
				sb.Append("イベントキャンセル");
			else
				sb.Append(this.Result.GetText());
			
			sb.AppendLine("。");
			sb.AppendLine();
			
			return(sb.ToString());
		}

		#endregion
		
		#region ハンドラ
		#endregion
	}

	#endregion
}

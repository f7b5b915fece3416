/*
 * Talks to the DTU over a serial port. Each Request opens the port at 115200 baud 8N1, writes the
 * lines and a blank line, and reads answer lines until OK or NG, then closes the port. Data lines
 * go to Answer and to the optional callback, and the Serial line updates SerialNum. Timeouts and
 * port errors become display strings, and "" means success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace DTUCon.Src.IO.DtuIO
{
	/// <summary>
	/// DTU（および同じ手順で話す子機）とのシリアル通信
	/// 要求はDtuCmdの行（"#Title" と "Key=arg,arg"）のあとに空行を送る。
	/// 応答は "Serial=XXXX"（製造番号16進4桁）、データ行、最後に "OK" か "NG,理由"。
	/// ワーカースレッドから呼ぶ。結果は "" か画面に出すエラー文字列で、例外は投げない。
	/// </summary>
	public class DtuLink
	{
		#region コンストラクタ

		/// <summary>
		/// メイン画面で選んだDTUのポートを使う
		/// </summary>
		public DtuLink() : this(Program.AppConfig.LastPortName)
		{
		}

		public DtuLink(string portName)
		{
			this.PortName = portName;
		}

		#endregion
		#region プロパティ

		public string PortName { get; }

		/// <summary>
		/// [プロパティ] 1行を待つ時間（ミリ秒）
		/// </summary>
		public int ReadTimeout { get; set; } = 3000;

		/// <summary>
		/// [プロパティ] 直前の通信で読んだ製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		/// <summary>
		/// [プロパティ] 直前の通信の応答行（Serial行とOK行を除く）
		/// </summary>
		public List<string> Answer { get; } = new List<string>();

		#endregion
		#region メソッド

		/// <summary>
		/// 要求を送り、OKまでの応答をAnswerに読む
		/// </summary>
		public string Request(params string[] lines)
		{
			return Request(lines, null);
		}

		/// <summary>
		/// 要求を送り、応答行が届くたびにonLineを呼ぶ（Answerにもためる）
		/// </summary>
		public string Request(IEnumerable<string> lines, Action<string> onLine)
		{
			// Answer is cleared first, so Find never sees lines from an earlier request, even when
			// this request fails.
			Answer.Clear();
			if ( string.IsNullOrWhiteSpace(PortName) ) {
				return "通信ポートが指定されていません。";
			}
			try {
				using ( var port = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One) ) {
					port.NewLine = "\r\n";
					port.Encoding = new UTF8Encoding(false);
					port.ReadTimeout = ReadTimeout;
					port.WriteTimeout = ReadTimeout;
					port.Open();
					// Bytes already waiting from before are dropped so they are not taken as part
					// of this answer.
					port.DiscardInBuffer();
					foreach ( string line in lines ) {
						port.WriteLine(line);
					}
					// The blank line marks the end of the request.
					port.WriteLine("");
					return ReadAnswer(port, onLine);
				}
			}
			catch ( TimeoutException ) {
				return "機器から応答がありません。\r\n接続と通信ポート（" + PortName + "）を確認してください。";
			}
			catch ( Exception ex ) when ( ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException ) {
				return "通信ポート（" + PortName + "）を開けません。\r\n" + ex.Message;
			}
		}

		private string ReadAnswer(SerialPort port, Action<string> onLine)
		{
			var received = new List<byte>();
			var buf = new byte[256];
			while ( true ) {
				// Bytes are kept raw and decoded only per complete line, so a UTF-8 character
				// split across two reads is decoded intact.
				int end = received.IndexOf((byte)'\n');
				if ( end < 0 ) {
					// 1回の読込はReadTimeoutで打ち切られる。0バイトは相手が回線を閉じた時
					int n = port.Read(buf, 0, buf.Length);
					if ( n == 0 ) {
						return "機器との接続が切れました。\r\n接続と通信ポート（" + PortName + "）を確認してください。";
					}
					received.AddRange(new ArraySegment<byte>(buf, 0, n));
					continue;
				}
				string line = port.Encoding.GetString(received.ToArray(), 0, end).TrimEnd('\r');
				received.RemoveRange(0, end + 1);
				if ( line == "OK" ) {
					return "";
				}
				if ( line.StartsWith("NG") ) {
					// Skips "NG," and returns the reason after it. A bare "NG" gives an empty
					// reason because Min caps the index at the length.
					return "機器がエラーを返しました。\r\n" + line.Substring(Math.Min(3, line.Length));
				}
				if ( line.StartsWith("Serial=") ) {
					int serial;
					// An unparsable Serial line is dropped, and SerialNum keeps its previous
					// value.
					if ( int.TryParse(line.Substring(7), NumberStyles.HexNumber, null, out serial) ) {
						SerialNum = serial;
					}
					continue;
				}
				Answer.Add(line);
				onLine?.Invoke(line);
			}
		}

		/// <summary>
		/// "Key=a,b" の応答行から、指定キーの引数を探す（なければnull）
		/// </summary>
		public string[] Find(string key)
		{
			foreach ( string line in Answer ) {
				if ( line.StartsWith(key + "=") ) {
					// The first matching line wins; "Version=0102" gives {"0102"}. The "=" in the
					// prefix stops key "Pass" from matching a "Password=" line.
					return line.Substring(key.Length + 1).Split(',');
				}
			}
			return null;
		}

		#endregion
	}
}

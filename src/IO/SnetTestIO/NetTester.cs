/*
 * Runs a repeated round-trip radio test over one DtuLink. Each pass sends a test request built
 * from the pass number and the route, then reads the answer lines. It counts a failure for each
 * Result line that is not OK and folds each Rssi line into a running minimum, maximum and average
 * per direction and node. ErrorRate and TestResults are set only after every pass finishes, so a
 * cancelled or failed run leaves the previous values.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.SnetTestIO
{
	/// <summary>
	/// SGnet無線通信テスト
	/// 経由ルート（最後がテスト相手）で指定回数の往復を行い、失敗した往復の割合と
	/// 区間ごとの受信レベルをまとめる。キャンセルは往復と往復の間で受け付ける。
	/// </summary>
	public class NetTester
	{
		#region コンストラクタ

		public NetTester()
		{
		}

		#endregion
		#region プロパティ

		/// <summary>
		/// [プロパティ] 失敗した往復の割合(%)
		/// </summary>
		public double ErrorRate { get; private set; }

		/// <summary>
		/// [プロパティ] 方向・受信端末ごとの受信レベル（下り、上りの順）
		/// </summary>
		public SnetTestResult[] TestResults { get; private set; } = new SnetTestResult[0];

		/// <summary>
		/// [イベント] 進捗報告（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;

		#endregion
		#region メソッド

		/// <summary>
		/// テスト実行（""、キャンセル時も ""、通信できなければエラー文字列）
		/// </summary>
		/// <param name="route">経由するノードIDとテスト相手（最後）</param>
		/// <param name="max">往復の回数</param>
		public string Test(int[] route, int max, CancellationToken token)
		{
			if ( route == null || route.Length == 0 ) {
				return "テストする子機の番号を指定してください。";
			}

			DtuLink link = new DtuLink();
			List<SnetTestResult> results = new List<SnetTestResult>();
			// sums and counts run parallel to results by index and hold what the average needs
			// between passes.
			List<int> sums = new List<int>();
			List<int> counts = new List<int>();
			int failed = 0;

			for ( int seq = 0; seq < max; seq++ ) {
				// Checked before each pass. Returning here skips the final assignments, so partial
				// results are discarded.
				if ( token.IsCancellationRequested ) {
					return "";
				}

				OnStatusInfo(String.Format("通信テストを実行しています。（{0}/{1}）", seq + 1, max));
				string ret = link.Request("#" + DtuCmdSnetTest.Title, DtuCmdSnetTest.GetTestText(seq, route));
				if ( ret != "" ) {
					return ret;
				}

				foreach ( string line in link.Answer ) {
					string key;
					// The key and argument split is shared with the network scan.
					string[] args = DtuCmdSnetScan.Split(line, out key);
					if ( key == "Result" ) {
						int answerNode;
						// Failures are counted per Result line. For example, 3 failed lines over
						// 20 passes give ErrorRate 15.
						if ( DtuCmdSnetTest.ParseResult(args, out answerNode) != SnetRet.OK ) {
							failed++;
						}
					}
					else if ( key == "Rssi" ) {
						string way;
						int nodeID;
						int level = DtuCmdSnetTest.ParseRssi(args, out way, out nodeID);

						int i = results.FindIndex(x => x.Way == way && x.NodeID == nodeID);
						if ( i < 0 ) {
							// The first reading for a direction and node sets both max and min, so
							// the Max and Min updates below start from a real value.
							results.Add(new SnetTestResult() { Way = way, NodeID = nodeID, RssiMax = level, RssiMin = level });
							sums.Add(0);
							counts.Add(0);
							i = results.Count - 1;
						}
						sums[i] += level;
						counts[i]++;
						results[i].RssiMax = Math.Max(results[i].RssiMax, level);
						results[i].RssiMin = Math.Min(results[i].RssiMin, level);
						// The average is recomputed after every reading. For example, -60 and -61
						// sum to -121 over 2 readings, and -60.5 rounds to even, giving -60.
						results[i].RssiAve = (int)Math.Round((double)sums[i] / counts[i]);
					}
				}
			}

			// With max 0 no pass runs, and 0.0 / 0 makes ErrorRate NaN.
			ErrorRate = failed * 100.0 / max;
			TestResults = results.ToArray();
			return "";
		}

		private void OnStatusInfo(string text)
		{
			StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion
	}
}

/*
 * Holds one test history record with a timestamp, error rate, test count, radio route and per-node
 * results. Each result gives a Way string, a node ID and average, maximum and minimum RSSI values.
 * SnetTestHistoryEventArgs carries a batch of records to handlers.
 */
using System;

namespace DTUCon.Src.Model
{
    public class SnetTestHistoryEventArgs : EventArgs
    {
        public SnetTestHistoryEventArgs(SnetTestItem[] obj)
        {
            Items = obj;
        }
        public SnetTestItem[] Items { get; }
    }
    public class SnetTestItem
    {
        public SnetTestItem()
        {

        }

        public DateTime Timestamp { get; set; }
        /// <summary>
        /// クコートに対するエラーの割合(%)
        /// </summary>
        public double ErrorRate { get; set; }
        public int TestCount { get; set; }
        public int[] RadioRoute { get; set; }

        public SnetTestResult[] TestResults { get; set; }
    }
    public class SnetTestResult
    {
        public SnetTestResult()
        {

        }

        public string Way { get; set; }
        public int NodeID { get; set; }
        public int RssiAve { get; set; }
        public int RssiMax { get; set; }
        public int RssiMin { get; set; }
    }
}

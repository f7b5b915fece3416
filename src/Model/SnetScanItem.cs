/*
 * Holds one scan history record (timestamp, serial number, error flag and report text);
 * SnetScanHistoryEventArgs carries a batch of such records to handlers.
 */
using System;

namespace DTUCon.Src.Model
{
    public class SnetScanHistoryEventArgs : EventArgs
    {
        public SnetScanHistoryEventArgs(SnetScanItem[] obj)
        {
            SnetScanItems = obj;
        }
        public SnetScanItem[] SnetScanItems { get; }
    }
    public class SnetScanItem
    {
        public SnetScanItem()
        {

        }

        public DateTime Timestamp { get; set; }
        public int SerialNum { get; set; }

        public bool IsError { get; set; }
        public string Report { get; set; }
    }
}

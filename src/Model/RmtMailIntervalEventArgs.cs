/*
 * Event data that carries an array of interval parameters, stored as given and exposed read-only.
 */
using System;

namespace DTUCon.Src.Model
{
    public class RmtMailIntervalEventArgs : EventArgs
    {
        public RmtMailIntervalEventArgs(RmtTmSdIntervalParam[] obj)
        {
            this.Params = obj;
        }

        public RmtTmSdIntervalParam[] Params { get; }

    }
}

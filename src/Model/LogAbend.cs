/*
 * Describes an abnormal-end log entry. The first parameter value is read as the mode, Text maps
 * that mode to a label, and Detail prints only the shared header through the base class's
 * PrintHeader.
 */
using System.Text;

namespace DTUCon.Src.Model
{
    public class LogAbend: Log
    {
        //コンストラクタ---------------------------------------------------------------
        public LogAbend()
        {
        }
        /// <summary>
        /// Mode reads Param on every access, so Text and Detail reflect the current parameters
        /// instead of a cached value.
        /// </summary>
        public int Mode { get { return Param[0]; } }
        public override string Name
        {
            get { return "異常終了"; }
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
            // Only modes 0x00 through 0x09 have labels. Any other value falls through; for
            // example, 0x0A yields the unknown-mode text followed by 10, written in decimal.
            switch (Mode)
            {
                case 0x00: return "MODE_STANDBY";
                case 0x01: return "MODE_WAIT_TIMER";
                case 0x02: return "MODE_WAIT_TSLEEP";
                case 0x03: return "MODE_WAIT_LTE";
                case 0x04: return "MODE_WAIT_TMSD";
                case 0x05: return "MODE_WAIT_IM920S";
                case 0x06: return "MODE_WAIT_HUBHOST";
                case 0x07: return "MODE_WAIT_RADIOHOST";
                case 0x08: return "MODE_WAIT_REGPACKET";
                case 0x09: return "MODE_WAIT_RSSIPACKET";
            }
            return "UNKOWN MODE " + Mode.ToString();
        }
        private string CreateDetail()
        {
            StringBuilder stb = new StringBuilder();

            PrintHeader(stb, this);

            return stb.ToString();
        }
    }
}

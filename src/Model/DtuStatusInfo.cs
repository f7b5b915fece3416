/*
 * Holds a device status snapshot (clock, version, serial number, battery value and active flag)
 * and raises ItemUpdated when the whole set is reset by Clear or copied in by Import. Setting a
 * single property raises nothing, so callers that change fields one at a time must call
 * OnNotifyUpdated themselves.
 */
using System;
namespace DTUCon.Src.Model
{
    public class DtuStatusInfo
    {
        //--------------------------------------------------------------------------
        //  コンストラクタ
        //--------------------------------------------------------------------------
        public DtuStatusInfo()
        {

        }

        public DateTime Calendar{ get; set; }
        public string Version{ get; set; }
        public int SerialNum { get; set; }
        public double BattValue{ get; set; }
        public bool IsActive { get; set; }

        public void Clear()
        {
            // Clear sets the clock to the fixed value below, and sets Version to an empty string
            // rather than null.
            Calendar = new DateTime(2000,01,01,00,00,00);
            Version = "";
            SerialNum = 0;
            BattValue = 0;
            IsActive = false;

            OnNotifyUpdated();
        }

        public void Import(DtuStatusInfo obj)
        {
            // Import assigns field by field into this instance, so handlers already attached to
            // its ItemUpdated stay attached, and the event fires once after all five fields are
            // set.
            Calendar = obj.Calendar;
            Version = obj.Version;
            SerialNum = obj.SerialNum;
            BattValue = obj.BattValue;
            IsActive = obj.IsActive;

            OnNotifyUpdated();
        }

        public event EventHandler ItemUpdated;
        public void OnNotifyUpdated()
        {
            ItemUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

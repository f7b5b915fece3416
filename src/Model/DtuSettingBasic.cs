/*
 * Groups the basic DTU setting sections into one object whose Clear resets every section in turn.
 * The Keiho and Rcpt sections each wrap a list: their Clear resets each list item and then calls
 * its OnNotifyUpdated, and Import hands a source section's list to this list's Import.
 */
using DTUCon.Src.Model.DlgModel;

namespace DTUCon.Src.Model
{
	public class DtuSettingBasic
	{
		public DtuSettingBasic()
		{
			this.Rcpt = new DtuSettingBasicRcpt();
			this.Data = new DtuSettingBasicData();
			this.Teiki = new DtuSettingBasicTeiki();
			this.Keiho = new DtuSettingBasicKeiho();
			this.Remote = new DtuSettingBasicRemote();
			this.Option = new DtuSettingBasicOption();
		}

		public DtuSettingBasicRcpt Rcpt { get; }
		public DtuSettingBasicData Data { get; }
		public DtuSettingBasicTeiki Teiki { get; }
		public DtuSettingBasicKeiho Keiho { get; }
		public DtuSettingBasicRemote Remote { get; }
		public DtuSettingBasicOption Option { get; }

		public void Clear()
		{
			Rcpt.Clear();
			Data.Clear();
			Teiki.Clear();
			Keiho.Clear();
			Remote.Clear();
			Option.Clear();
		}
	}

	public class DtuSettingBasicKeiho
	{
		public DtuSettingBasicKeiho()
		{
			KeihoList = new KeihoList();
			// Clear must follow the list's creation because it enumerates KeihoList.
			Clear();
		}

		public KeihoList KeihoList { get; }

		public void Clear()
		{
			foreach ( var item in KeihoList.GetEnum() ) {
				item.Clear();
				item.OnNotifyUpdated();
			}
		}

		/// <summary>
		/// Reads src.KeihoList directly, so a null src throws NullReferenceException.
		/// </summary>
		public void Import(DtuSettingBasicKeiho src)
		{
			this.KeihoList.Import(src.KeihoList);
		}
	}

	public class DtuSettingBasicRcpt
	{
		public DtuSettingBasicRcpt()
		{
			RcptList = new RcptList();
			Clear();
		}

		public RcptList RcptList { get; }

		public void Clear()
		{
			foreach ( var item in RcptList.GetEnum() ) {
				item.Clear();
				item.OnNotifyUpdated();
			}
		}

		public void Import(DtuSettingBasicRcpt src)
		{
			this.RcptList.Import(src.RcptList);
		}
	}
}

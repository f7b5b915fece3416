/*
 * Holds the Ap, Smtp and Pop provider settings, created once and reset together by Clear, which
 * the constructor also calls.
 */
using DTUCon.Src.Model.DlgModel;

namespace DTUCon.Src.Model
{
	public class DtuSettingProvider
	{
		public DtuSettingProvider()
		{
			Ap = new DtuSettingProviderAp();
			Smtp = new DtuSettingProviderSmtp();
			Pop = new DtuSettingProviderPop();
			Clear();
		}

		public DtuSettingProviderAp Ap { get; }
		public DtuSettingProviderSmtp Smtp { get; }
		public DtuSettingProviderPop Pop { get; }

		public void Clear()
		{
			Ap.Clear();
			Smtp.Clear();
			Pop.Clear();
		}
	}
}

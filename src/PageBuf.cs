/* Using Namespace */
using DTUCon.Src.Page.TopMenu;
using DTUCon.Src.Page.DtuSettingBasic;
using DTUCon.Src.Page.DtuSettingProvider;
using DTUCon.Src.Page.DtuStatusInfo;
using DTUCon.Src.Page.DtuStatusNode;
using DTUCon.Src.Page.DtuStatusLog;
using DTUCon.Src.Page.NetworkLte;
using DTUCon.Src.Page.NetworkSnet;
using DTUCon.Src.Page.RmtMail;
using DTUCon.Src.Page.DebugMode;
using DTUCon.Src.Page.Util;


namespace DTUCon.Src
{
	/// <summary>
	/// PageBufは、全ページに1つのインスタンスを作る
	/// </summary>
	public static class PageBuf
	{
		/* TopMenu */
		static Src.Page.TopMenu.PageMain pageTopMenu;
		/// <summary>
		/// Builds the top menu page on the first read and returns that same object on every later
		/// read; nothing in this class sets the field back to null, so the page and any state it
		/// holds live until the program ends.
		/// </summary>
		public static Src.Page.TopMenu.PageMain PageTopMenu
		{ get {
				// A null field means the page has not been asked for yet, so construction is put
				// off until here and a page that is never opened is never built.
				if(pageTopMenu == null)
				{
					pageTopMenu = new Src.Page.TopMenu.PageMain();
				}
				// Handing back one shared instance is what lets PageManager.Navigate find the page
				// already among the form's controls and simply show it again rather than add a
				// second copy.
				return pageTopMenu;
			}
		}


		/* DtuSettingBasic */
		static Src.Page.DtuSettingBasic.PageSelect pageDtuSettingBasicSelect;
		/// <summary>
		/// The type is spelled with its full namespace because DtuSettingBasic, DtuSettingProvider,
		/// DtuStatusNode, NetworkLte, NetworkSnet and DebugMode each declare a PageSelect and the
		/// usings above bring all of them into scope, so the short name alone would be ambiguous;
		/// each has its own field, so two PageSelect properties never share an object.
		/// </summary>
		public static Src.Page.DtuSettingBasic.PageSelect PageDtuSettingBasicSelect
		{ get {
				if(pageDtuSettingBasicSelect == null)
				{
					pageDtuSettingBasicSelect = new Src.Page.DtuSettingBasic.PageSelect();
				}
				return pageDtuSettingBasicSelect;
			}
		}


		/// <summary>
		/// Holds the one basic-settings edit page; it stays null until PageDtuSettingBasicEdit is
		/// first read.
		/// </summary>
		static Src.Page.DtuSettingBasic.PageEdit pageDtuSettingBasicEdit;
		/// <summary>
		/// Because the same edit page object comes back on every read, whatever state it keeps
		/// survives leaving it and opening it again; a fresh page is never made here.
		/// </summary>
		public static Src.Page.DtuSettingBasic.PageEdit PageDtuSettingBasicEdit
		{ get {
				if(pageDtuSettingBasicEdit == null)
				{
					pageDtuSettingBasicEdit = new Src.Page.DtuSettingBasic.PageEdit();
				}
				return pageDtuSettingBasicEdit;
			}
		}


		/* DtuSettingProvider */
		static Src.Page.DtuSettingProvider.PageSelect pageDtuSettingProviderSelect;
		/// <summary>
		/// Distinct from the basic-settings select page above despite the shared short name; the
		/// two are cached in separate fields.
		/// </summary>
		public static Src.Page.DtuSettingProvider.PageSelect PageDtuSettingProviderSelect
		{ get {
				if(pageDtuSettingProviderSelect == null)
				{
					pageDtuSettingProviderSelect = new Src.Page.DtuSettingProvider.PageSelect();
				}
				return pageDtuSettingProviderSelect;
			}
		}


		static Src.Page.DtuSettingProvider.PageEdit pageDtuSettingProviderEdit;
		/// <summary>
		/// Two callers reading this property get the same provider edit page, so a change one makes
		/// to it is seen by the other.
		/// </summary>
		public static Src.Page.DtuSettingProvider.PageEdit PageDtuSettingProviderEdit
		{ get {
				if(pageDtuSettingProviderEdit == null)
				{
					pageDtuSettingProviderEdit = new Src.Page.DtuSettingProvider.PageEdit();
				}
				return pageDtuSettingProviderEdit;
			}
		}


		/* DtuStatusInfo */
		static Src.Page.DtuStatusInfo.PageMain pageDtuStatusInfo;
		/// <summary>
		/// Only constructs the status info page; reading it again does not rebuild or refresh the
		/// page, it just returns the cached object.
		/// </summary>
		public static Src.Page.DtuStatusInfo.PageMain PageDtuStatusInfo
		{ get {
				if(pageDtuStatusInfo == null)
				{
					pageDtuStatusInfo = new Src.Page.DtuStatusInfo.PageMain();
				}
				return pageDtuStatusInfo;
			}
		}


		/* DtuStatusLog */
		static Src.Page.DtuStatusLog.PageMain pageDtuStatusLog;
		/// <summary>
		/// The status log page is cached the same way; its constructor runs only when a read finds
		/// the field still null.
		/// </summary>
		public static Src.Page.DtuStatusLog.PageMain PageDtuStatusLog
		{ get {
				if(pageDtuStatusLog == null)
				{
					pageDtuStatusLog = new Src.Page.DtuStatusLog.PageMain();
				}
				return pageDtuStatusLog;
			}
		}


		/* DtuStatusNode */

		static Src.Page.DtuStatusNode.PageSelect pageDtuStatusNodeSelect;
		/// <summary>
		/// First of four DtuStatusNode pages, select, data, keiho and TmSd, each with its own field
		/// and getter.
		/// </summary>
		public static Src.Page.DtuStatusNode.PageSelect PageDtuStatusNodeSelect
		{ get {
				if(pageDtuStatusNodeSelect == null)
				{
					pageDtuStatusNodeSelect = new Src.Page.DtuStatusNode.PageSelect();
				}
				return pageDtuStatusNodeSelect;
			}
		}


		/// <summary>
		/// Cached data-node page, null until PageDataNode is first read.
		/// </summary>
		static Src.Page.DtuStatusNode.PageDataNode pageDataNode;
		public static Src.Page.DtuStatusNode.PageDataNode PageDataNode
		{ get {
				if(pageDataNode == null)
				{
					pageDataNode = new Src.Page.DtuStatusNode.PageDataNode();
				}
				return pageDataNode;
			}
		}


		static Src.Page.DtuStatusNode.PageKeihoNode pageKeihoNode;
		public static Src.Page.DtuStatusNode.PageKeihoNode PageKeihoNode
		{ get {
				if(pageKeihoNode == null)
				{
					pageKeihoNode = new Src.Page.DtuStatusNode.PageKeihoNode();
				}
				return pageKeihoNode;
			}
		}


		static Src.Page.DtuStatusNode.PageTmSdNode pageTmSdNode;
		public static Src.Page.DtuStatusNode.PageTmSdNode PageTmSdNode
		{ get {
				if(pageTmSdNode == null)
				{
					// Construction happens inside the getter, so an exception thrown by the page's
					// constructor surfaces at the first read of PageTmSdNode and leaves the field
					// null, and the next read tries again.
					pageTmSdNode = new Src.Page.DtuStatusNode.PageTmSdNode();
				}
				return pageTmSdNode;
			}
		}

		/* NetworkLte */
		static Src.Page.NetworkLte.PageSelect pageNetworkLteSelect;
		/// <summary>
		/// First of the three NetworkLte pages; like every page here it is created lazily and kept
		/// for the rest of the run.
		/// </summary>
		public static Src.Page.NetworkLte.PageSelect PageNetworkLteSelect
		{ get {
				if(pageNetworkLteSelect == null)
				{
					pageNetworkLteSelect = new Src.Page.NetworkLte.PageSelect();
				}
				return pageNetworkLteSelect;
			}
		}


		static Src.Page.NetworkLte.PageAntCheck pageNetworkLteAntCheck;
		public static Src.Page.NetworkLte.PageAntCheck PageNetworkLteAntCheck
		{ get {
				if(pageNetworkLteAntCheck == null)
				{
					pageNetworkLteAntCheck = new Src.Page.NetworkLte.PageAntCheck();
				}
				return pageNetworkLteAntCheck;
			}
		}


		static Src.Page.NetworkLte.PageGetSim pageNetworkLteGetSim;
		public static Src.Page.NetworkLte.PageGetSim PageNetworkLteGetSim
		{ get {
				if(pageNetworkLteGetSim == null)
				{
					pageNetworkLteGetSim = new Src.Page.NetworkLte.PageGetSim();
				}
				return pageNetworkLteGetSim;
			}
		}


		/* NetworkSnet */
		static Src.Page.NetworkSnet.PageSelect pageNetworkSnetSelect;
		/// <summary>
		/// NetworkSnet select page; the scan report and the two history pages below are cached the
		/// same way.
		/// </summary>
		public static Src.Page.NetworkSnet.PageSelect PageNetworkSnetSelect
		{ get {
				if(pageNetworkSnetSelect == null)
				{
					pageNetworkSnetSelect = new Src.Page.NetworkSnet.PageSelect();
				}
				return pageNetworkSnetSelect;
			}
		}


		static Src.Page.NetworkSnet.PageNetScanReport pageNetScanReport;
		public static Src.Page.NetworkSnet.PageNetScanReport PageNetScanReport
		{ get {
				if(pageNetScanReport == null)
				{
					pageNetScanReport = new Src.Page.NetworkSnet.PageNetScanReport();
				}
				return pageNetScanReport;
			}
		}


		static Src.Page.NetworkSnet.PageNetScanHistory pageNetScanHistory;
		public static Src.Page.NetworkSnet.PageNetScanHistory PageNetScanHistory
		{ get {
				if(pageNetScanHistory == null)
				{
					pageNetScanHistory = new Src.Page.NetworkSnet.PageNetScanHistory();
				}
				return pageNetScanHistory;
			}
		}


		static Src.Page.NetworkSnet.PageNetTestHistory pageNetTestHistory;
		public static Src.Page.NetworkSnet.PageNetTestHistory PageNetTestHistory
		{ get {
				if(pageNetTestHistory == null)
				{
					pageNetTestHistory = new Src.Page.NetworkSnet.PageNetTestHistory();
				}
				return pageNetTestHistory;
			}
		}


		/* RmtMail */
		static Src.Page.RmtMail.PageRmtSelectSet pageRmtSelectSet;
		/// <summary>
		/// The RmtMail group has the most entries, eleven pages from this select-set page down to
		/// the account page, each built on first read.
		/// </summary>
		public static Src.Page.RmtMail.PageRmtSelectSet PageRmtSelectSet
		{ get {
				if(pageRmtSelectSet == null)
				{
					pageRmtSelectSet = new Src.Page.RmtMail.PageRmtSelectSet();
				}
				return pageRmtSelectSet;
			}
		}


		static Src.Page.RmtMail.PageRmtSelectGet pageRmtSelectGet;
		public static Src.Page.RmtMail.PageRmtSelectGet PageRmtSelectGet
		{ get {
				if(pageRmtSelectGet == null)
				{
					pageRmtSelectGet = new Src.Page.RmtMail.PageRmtSelectGet();
				}
				return pageRmtSelectGet;
			}
		}


		static Src.Page.RmtMail.PageRmtSelectKoki pageRmtSelectKoki;
		public static Src.Page.RmtMail.PageRmtSelectKoki PageRmtSelectKoki
		{ get {
				if(pageRmtSelectKoki == null)
				{
					pageRmtSelectKoki = new Src.Page.RmtMail.PageRmtSelectKoki();
				}
				return pageRmtSelectKoki;
			}
		}


		static Src.Page.RmtMail.PageRmtSelectLog pageRmtSelectLog;
		public static Src.Page.RmtMail.PageRmtSelectLog PageRmtSelectLog
		{ get {
				if(pageRmtSelectLog == null)
				{
					pageRmtSelectLog = new Src.Page.RmtMail.PageRmtSelectLog();
				}
				return pageRmtSelectLog;
			}
		}


		static Src.Page.RmtMail.PageRmtSelectInterval pageRmtSelectInterval;
		public static Src.Page.RmtMail.PageRmtSelectInterval PageRmtSelectInterval
		{ get {
				if(pageRmtSelectInterval == null)
				{
					pageRmtSelectInterval = new Src.Page.RmtMail.PageRmtSelectInterval();
				}
				return pageRmtSelectInterval;
			}
		}


		static Src.Page.RmtMail.PageRmtSelectRollBack pageRmtSelectRollBack;
		public static Src.Page.RmtMail.PageRmtSelectRollBack PageRmtSelectRollBack
		{ get {
				if(pageRmtSelectRollBack == null)
				{
					pageRmtSelectRollBack = new Src.Page.RmtMail.PageRmtSelectRollBack();
				}
				return pageRmtSelectRollBack;
			}
		}


		static Src.Page.RmtMail.PageRmtMailSend pageRmtMailSend;
		public static Src.Page.RmtMail.PageRmtMailSend PageRmtMailSend
		{ get {
				if(pageRmtMailSend == null)
				{
					pageRmtMailSend = new Src.Page.RmtMail.PageRmtMailSend();
				}
				return pageRmtMailSend;
			}
		}


		static Src.Page.RmtMail.PageRmtHistory pageRmtHistory;
		public static Src.Page.RmtMail.PageRmtHistory PageRmtHistory
		{ get {
				if(pageRmtHistory == null)
				{
					pageRmtHistory = new Src.Page.RmtMail.PageRmtHistory();
				}
				return pageRmtHistory;
			}
		}


		static Src.Page.RmtMail.PageRmtHistoryDetail pageRmtHistoryDetail;
		/// <summary>
		/// The history detail page is one object as well, so showing another history entry reuses
		/// this same page rather than getting a new one from PageBuf.
		/// </summary>
		public static Src.Page.RmtMail.PageRmtHistoryDetail PageRmtHistoryDetail
		{ get {
				if(pageRmtHistoryDetail == null)
				{
					pageRmtHistoryDetail = new Src.Page.RmtMail.PageRmtHistoryDetail();
				}
				return pageRmtHistoryDetail;
			}
		}


		static Src.Page.RmtMail.PageRmtDevice pageRmtDevice;
		public static Src.Page.RmtMail.PageRmtDevice PageRmtDevice
		{ get {
				if(pageRmtDevice == null)
				{
					pageRmtDevice = new Src.Page.RmtMail.PageRmtDevice();
				}
				return pageRmtDevice;
			}
		}


		static Src.Page.RmtMail.PageRmtAccount pageRmtAccount;
		public static Src.Page.RmtMail.PageRmtAccount PageRmtAccount
		{ get {
				if(pageRmtAccount == null)
				{
					pageRmtAccount = new Src.Page.RmtMail.PageRmtAccount();
				}
				return pageRmtAccount;
			}
		}


		/* DebugMode */
		static Src.Page.DebugMode.PageSelect pageDebugSelect;
		/// <summary>
		/// Debug mode select page, cached like the rest.
		/// </summary>
		public static Src.Page.DebugMode.PageSelect PageDebugSelect
		{ get {
				if(pageDebugSelect == null)
				{
					pageDebugSelect = new Src.Page.DebugMode.PageSelect();
				}
				return pageDebugSelect;
			}
		}


		static Src.Page.Util.PageCalcTool pageCalcTool;
		/// <summary>
		/// PageCalcTool comes from the Util namespace though it sits among the debug pages here;
		/// only its namespace differs, the caching is the same.
		/// </summary>
		public static Src.Page.Util.PageCalcTool PageCalcTool 
		{ get {
				if(pageCalcTool == null)
				{
					pageCalcTool = new Src.Page.Util.PageCalcTool();
				}
				return pageCalcTool;
			}
		}


		static Src.Page.DebugMode.PageDTU pageDebugDTU;
		public static Src.Page.DebugMode.PageDTU PageDebugDTU
		{ get {
				if(pageDebugDTU == null)
				{
					pageDebugDTU = new Src.Page.DebugMode.PageDTU();
				}
				return pageDebugDTU;
			}
		}


		static Src.Page.DebugMode.PageKOKI pageDebugKOKI;
		public static Src.Page.DebugMode.PageKOKI PageDebugKOKI
		{ get {
				if(pageDebugKOKI == null)
				{
					pageDebugKOKI = new Src.Page.DebugMode.PageKOKI();
				}
				return pageDebugKOKI;
			}
		}


		static Src.Page.DebugMode.PageLog pageDebugLog;
		/// <summary>
		/// Adding a page means adding a private static field left null and a getter of this same
		/// shape, so the first read builds the page and later reads share it.
		/// </summary>
		public static Src.Page.DebugMode.PageLog PageDebugLog
		{ get {
				if(pageDebugLog == null)
				{
					pageDebugLog = new Src.Page.DebugMode.PageLog();
				}
				return pageDebugLog;
			}
		}
	}
}

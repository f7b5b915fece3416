/*
 * Code-behind for the top menu page, which lays out grouped buttons in a scrollable content panel.
 * Each button handler navigates through PageManager to a page held in PageBuf, sometimes calling
 * Init on it afterwards, and stores a heading label in lastLabel so that OnComeBack can request
 * focus on it when the user returns. The left-hand menu buttons scroll the content panel to a
 * section heading, and clicking a group panel's background moves focus to that group's first
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.TopMenu
{
    public partial class PageMain : PageItem
    {
        /// <summary>
        /// Label to refocus in OnComeBack. It holds null until one of the button handlers below has
        /// run, and each of those handlers sets it right after navigating.
        /// </summary>
        Label lastLabel;

        public PageMain()
        {
            InitializeComponent();
            // Replaces the designer's fixed location and size of 624x924, so the content panel
            // fills the page's client area next to the docked menu.
            cContent.Dock = DockStyle.Fill;
            this.TopTitle = "TOPメニュー";
            this.IsUseNextButton = false;
            this.IsUseMenuButton = false;

            // The in-house menu button shows only when Program.IsDebugMode is true; its handler is
            // otherwise unreachable from this page.
            this.btnDebugMode.Visible = Program.IsDebugMode;
        }

        public override void OnComeBack()
        {
            // Requests focus on the heading recorded by whichever handler last left this page.
            lastLabel.Focus();
        }

        private void btnDtuSettingBasic_Click(object sender, EventArgs e)
        {
            // The PageBuf property is read once into dst, so Navigate and Init act on the same
            // page object. Init runs after Navigate has switched to it.
            var dst = PageBuf.PageDtuSettingBasicSelect;
            PageManager.Navigate(dst);
            dst.Init(Page.DtuSettingBasic.PageSelect.ViewMode.Normal);
            lastLabel = lblDtuSetting;
        }

        private void btnDtuSettingProvider_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageDtuSettingProviderSelect);
            lastLabel = lblDtuSetting;
        }

        private void btnDtuStatusInfo_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageDtuStatusInfo);
            lastLabel = lblDtuStatus;
        }

        private void btnDtuStatusLog_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageDtuStatusLog;
            PageManager.Navigate(dst);
            dst.Init();
            lastLabel = lblDtuStatus;
        }

        private void btnDtuStatusNode_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageDtuStatusNodeSelect);
            lastLabel = lblDtuStatus;
        }

        private void btnNetworkLte_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageNetworkLteSelect);
            lastLabel = lblNetwork;
        }

        private void btnNetworkSnet_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageNetworkSnetSelect);
            lastLabel = lblNetwork;
        }

        private void btnRmtExecSet_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            // PageRmtDevice is shared by all six remote-control buttons and the device list. The
            // string passed to Init is the only thing that differs, for example "RmtExecSet" here
            // and an empty string from btnRmtDeviceList_Click.
            dst.Init("RmtExecSet", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtExecGet_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("RmtExecGet", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtExecKoki_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("RmtExecKoki", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtExecLog_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("RmtExecLog", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtExecInterval_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("RmtExecInterval", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtExecRollBack_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("RmtExecRollBack", null);
            lastLabel = lblRmtExec;
        }

        private void btnRmtHistory_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtHistory;
            PageManager.Navigate(dst);
            dst.Init();
            lastLabel = lblRmtOption;
        }

        private void btnRmtDeviceList_Click(object sender, EventArgs e)
        {
            var dst = PageBuf.PageRmtDevice;
            PageManager.Navigate(dst);
            dst.Init("", null);
            lastLabel = lblRmtOption;
        }

        private void btnRmtAccount_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageRmtAccount);
            lastLabel = lblRmtOption;
        }

        private void btnUtilCalcTool_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageCalcTool);
            // Unlike the other handlers, this one records the tool's description label inside the
            // group rather than the section heading.
            lastLabel = lblUtilCalcTool;
        }


        private void btnDebugMode_Click(object sender, EventArgs e)
        {
            PageManager.Navigate(PageBuf.PageDebugSelect);
            lastLabel = lblUtil;
        }

        private void cMenuDtuSetting_Click(object sender, EventArgs e)
        {
            // Each left-menu handler passes the heading label that starts its section to
            // ScrollToLabel.
            ScrollToLabel(lblDtuSetting);
        }

        private void cMenuDtuStatus_Click(object sender, EventArgs e)
        {
            ScrollToLabel(lblDtuStatus);
        }

        private void cMenuNetwork_Click(object sender, EventArgs e)
        {
            ScrollToLabel(lblNetwork);
        }

        private void cMenuRmtExec_Click(object sender, EventArgs e)
        {
            ScrollToLabel(lblRmtExec);
        }

        private void cMenuRmtOption_Click(object sender, EventArgs e)
        {
            ScrollToLabel(lblRmtOption);
        }

        private void cMenuUtil_Click(object sender, EventArgs e)
        {
            ScrollToLabel(lblUtil);
        }

        private void ScrollToLabel(Label dst)
        {
            // dst.Top is measured in the already scrolled client area, so adding
            // VerticalScroll.Value gives the label's position within the whole content. For
            // example, with the panel scrolled to 300 and lblRmtExec showing at Top 400, the
            // target is 300 + 400 - 8 = 692. The heading then sits 8 pixels below the panel's top
            // edge. For lblDtuSetting at Top 8 with no scroll, the target is 0.
            cContent.AutoScrollPosition = new Point(cContent.AutoScrollPosition.X, cContent.VerticalScroll.Value + dst.Top - 8);
            dst.Focus();
        }

        private void cGroupDtuSetting_Click(object sender, EventArgs e)
        {
            // Clicking the bare panel of a group moves focus to the group's first button; the
            // other group handlers do the same for their own groups.
            btnDtuSettingBasic.Focus();
        }

        private void cGroupDtuStatus_Click(object sender, EventArgs e)
        {
            btnDtuStatusInfo.Focus();
        }

        private void cGroupNetwork_Click(object sender, EventArgs e)
        {
            btnNetworkLte.Focus();
        }

        private void cGroupRmtExec_Click(object sender, EventArgs e)
        {
            btnRmtExecSet.Focus();
        }

        private void cGroupRmtOption_Click(object sender, EventArgs e)
        {
            btnRmtHistory.Focus();
        }

        private void cGroupUtil_Click(object sender, EventArgs e)
        {
            btnUtilCalcTool.Focus();
        }
    }
}

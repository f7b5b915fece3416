/*
 * Keeps state shared by the whole application in static members and starts the Windows Forms UI.
 * Main reads the command-line flag before anything else and then runs the main form. The get-only
 * model properties each hold a single instance for the whole run, so callers change that instance
 * rather than replace it.
 */
using System;
using System.Timers;
using System.Windows.Forms;

namespace DTUCon
{
    static class Program
    {
        //是否DEBUG模式
        public static bool IsDebugMode { get; set; }

        //取得資料夾路徑
        public static string GetSystemPath()
        {
            //軟體路徑
            string company = Properties.Resources.CompanyName;
            string app = Properties.Resources.ProductName;
            // Joins with backslashes and no trailing separator, giving for example
            // ...\AppData\Roaming\<CompanyName>\<ProductName>; the folder is not created here.
            return Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData) + "\\" + company + "\\" + app;
        }

        //應用參數
        public static Src.Model.AppConfig AppConfig { get; } 
            = new Src.Model.AppConfig();

        //DTU序號數
        public static int DtuSerialNum { get; set; } = 0;

        ///ANT狀態表
        public static Src.Model.AntLvList 
            AntLvList { get; } = new Src.Model.AntLvList();

        ///LOG列表
        public static Src.Model.LogList 
            LogList { get; } = new Src.Model.LogList();

        //SNET掃描歷史記錄
        public static Src.Model.SnetScanHistory 
            SnetScanHistory { get; } = new Src.Model.SnetScanHistory();

        //SNET測試歷史記錄
        public static Src.Model.SnetTestHistory
            SnetTestHistory { get; } = new Src.Model.SnetTestHistory();

        //遠端帳戶
        public static Src.Model.RmtAccount 
            RmtAccount { get; } = new Src.Model.RmtAccount();

        //遠端檔案歷史記錄
        public static Src.Model.RmtHistory RmtHistory 
            { get; } = new Src.Model.RmtHistory();

        //遠端裝置清單
        public static Src.Model.RmtDeviceList 
            RmtDeviceList { get; } = new Src.Model.RmtDeviceList();

        /// <summary>
        /// 應用程式的主進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // 社内用メニューは /debug 付きで起動した時だけ表示する（TOPページ生成前に決める）
            IsDebugMode = Array.IndexOf(args, "/debug") >= 0;
            // The debug flag above matches only the exact, case-sensitive argument "/debug".
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until FormMain closes, after which Main returns and the process ends.
            Application.Run(new FormMain());
        }
    }
}

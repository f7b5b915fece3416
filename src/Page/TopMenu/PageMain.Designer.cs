namespace DTUCon.Src.Page.TopMenu
{
    partial class PageMain
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDtuSettingProvider = new System.Windows.Forms.Button();
            this.lblDtuSettingProvider = new System.Windows.Forms.Label();
            this.cGroupDtuSetting = new System.Windows.Forms.Panel();
            this.btnDtuSettingBasic = new System.Windows.Forms.Button();
            this.lblDtuSettingBasic = new System.Windows.Forms.Label();
            this.lblDtuSetting = new System.Windows.Forms.Label();
            this.cContent = new System.Windows.Forms.Panel();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.cGroupNetwork = new System.Windows.Forms.Panel();
            this.lblNetworkSnet = new System.Windows.Forms.Label();
            this.btnNetworkLte = new System.Windows.Forms.Button();
            this.btnNetworkSnet = new System.Windows.Forms.Button();
            this.lblNetworkLte = new System.Windows.Forms.Label();
            this.cGroupUtil = new System.Windows.Forms.Panel();
            this.btnDebugMode = new System.Windows.Forms.Button();
            this.btnUtilCalcTool = new System.Windows.Forms.Button();
            this.lblUtilCalcTool = new System.Windows.Forms.Label();
            this.lblUtil = new System.Windows.Forms.Label();
            this.cGroupRmtOption = new System.Windows.Forms.Panel();
            this.lblRmtAccount = new System.Windows.Forms.Label();
            this.btnRmtAccount = new System.Windows.Forms.Button();
            this.lblRmtDeviceList = new System.Windows.Forms.Label();
            this.btnRmtDeviceList = new System.Windows.Forms.Button();
            this.btnRmtHistory = new System.Windows.Forms.Button();
            this.lblRmtHistory = new System.Windows.Forms.Label();
            this.lblRmtOption = new System.Windows.Forms.Label();
            this.cGroupRmtExec = new System.Windows.Forms.Panel();
            this.lblRmtExecKoki = new System.Windows.Forms.Label();
            this.btnRmtExecKoki = new System.Windows.Forms.Button();
            this.lblRmtExecRollBack = new System.Windows.Forms.Label();
            this.btnRmtExecRollBack = new System.Windows.Forms.Button();
            this.lblRmtExecInterval = new System.Windows.Forms.Label();
            this.btnRmtExecInterval = new System.Windows.Forms.Button();
            this.lblRmtExecLog = new System.Windows.Forms.Label();
            this.btnRmtExecLog = new System.Windows.Forms.Button();
            this.lblRmtExecGet = new System.Windows.Forms.Label();
            this.btnRmtExecGet = new System.Windows.Forms.Button();
            this.btnRmtExecSet = new System.Windows.Forms.Button();
            this.lblRmtExecSet = new System.Windows.Forms.Label();
            this.lblRmtExec = new System.Windows.Forms.Label();
            this.cSpace = new System.Windows.Forms.Panel();
            this.cGroupDtuStatus = new System.Windows.Forms.Panel();
            this.lblDtuStatusNode = new System.Windows.Forms.Label();
            this.btnDtuStatusNode = new System.Windows.Forms.Button();
            this.lblDtuStatusLog = new System.Windows.Forms.Label();
            this.lblDtuStatusInfo = new System.Windows.Forms.Label();
            this.btnDtuStatusLog = new System.Windows.Forms.Button();
            this.btnDtuStatusInfo = new System.Windows.Forms.Button();
            this.lblDtuStatus = new System.Windows.Forms.Label();
            this.cPanelMenu = new System.Windows.Forms.Panel();
            this.cMenuNetwork = new System.Windows.Forms.Button();
            this.cMenuUtil = new System.Windows.Forms.Button();
            this.cMenuRmtOption = new System.Windows.Forms.Button();
            this.cMenuRmtExec = new System.Windows.Forms.Button();
            this.cMenuDtuStatus = new System.Windows.Forms.Button();
            this.cMenuDtuSetting = new System.Windows.Forms.Button();
            this.cGroupDtuSetting.SuspendLayout();
            this.cContent.SuspendLayout();
            this.cGroupNetwork.SuspendLayout();
            this.cGroupUtil.SuspendLayout();
            this.cGroupRmtOption.SuspendLayout();
            this.cGroupRmtExec.SuspendLayout();
            this.cGroupDtuStatus.SuspendLayout();
            this.cPanelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDtuSettingProvider
            // 
            this.btnDtuSettingProvider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDtuSettingProvider.BackColor = System.Drawing.Color.Beige;
            this.btnDtuSettingProvider.FlatAppearance.BorderSize = 0;
            this.btnDtuSettingProvider.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDtuSettingProvider.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDtuSettingProvider.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDtuSettingProvider.Location = new System.Drawing.Point(12, 84);
            this.btnDtuSettingProvider.Name = "btnDtuSettingProvider";
            this.btnDtuSettingProvider.Size = new System.Drawing.Size(544, 32);
            this.btnDtuSettingProvider.TabIndex = 2;
            this.btnDtuSettingProvider.Text = "通信設定";
            this.btnDtuSettingProvider.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtuSettingProvider.UseVisualStyleBackColor = false;
            this.btnDtuSettingProvider.Click += new System.EventHandler(this.btnDtuSettingProvider_Click);
            // 
            // lblDtuSettingProvider
            // 
            this.lblDtuSettingProvider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDtuSettingProvider.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuSettingProvider.Location = new System.Drawing.Point(32, 116);
            this.lblDtuSettingProvider.Name = "lblDtuSettingProvider";
            this.lblDtuSettingProvider.Size = new System.Drawing.Size(556, 36);
            this.lblDtuSettingProvider.TabIndex = 3;
            this.lblDtuSettingProvider.Text = "アクセスポイントやメールアカウントの設定を行います。";
            // 
            // cGroupDtuSetting
            // 
            this.cGroupDtuSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupDtuSetting.BackColor = System.Drawing.Color.Beige;
            this.cGroupDtuSetting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupDtuSetting.Controls.Add(this.lblDtuSettingProvider);
            this.cGroupDtuSetting.Controls.Add(this.btnDtuSettingProvider);
            this.cGroupDtuSetting.Controls.Add(this.btnDtuSettingBasic);
            this.cGroupDtuSetting.Controls.Add(this.lblDtuSettingBasic);
            this.cGroupDtuSetting.Location = new System.Drawing.Point(8, 32);
            this.cGroupDtuSetting.Name = "cGroupDtuSetting";
            this.cGroupDtuSetting.Size = new System.Drawing.Size(596, 170);
            this.cGroupDtuSetting.TabIndex = 1;
            this.cGroupDtuSetting.Click += new System.EventHandler(this.cGroupDtuSetting_Click);
            // 
            // btnDtuSettingBasic
            // 
            this.btnDtuSettingBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDtuSettingBasic.FlatAppearance.BorderSize = 0;
            this.btnDtuSettingBasic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDtuSettingBasic.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDtuSettingBasic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDtuSettingBasic.Location = new System.Drawing.Point(12, 16);
            this.btnDtuSettingBasic.Name = "btnDtuSettingBasic";
            this.btnDtuSettingBasic.Size = new System.Drawing.Size(544, 32);
            this.btnDtuSettingBasic.TabIndex = 0;
            this.btnDtuSettingBasic.Text = "基本設定";
            this.btnDtuSettingBasic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtuSettingBasic.UseVisualStyleBackColor = true;
            this.btnDtuSettingBasic.Click += new System.EventHandler(this.btnDtuSettingBasic_Click);
            // 
            // lblDtuSettingBasic
            // 
            this.lblDtuSettingBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDtuSettingBasic.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuSettingBasic.Location = new System.Drawing.Point(32, 48);
            this.lblDtuSettingBasic.Name = "lblDtuSettingBasic";
            this.lblDtuSettingBasic.Size = new System.Drawing.Size(556, 36);
            this.lblDtuSettingBasic.TabIndex = 1;
            this.lblDtuSettingBasic.Text = "通報先アドレスやデータ送信インターバルなどの設定を行います。";
            // 
            // lblDtuSetting
            // 
            this.lblDtuSetting.AutoSize = true;
            this.lblDtuSetting.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuSetting.ForeColor = System.Drawing.Color.Blue;
            this.lblDtuSetting.Location = new System.Drawing.Point(8, 8);
            this.lblDtuSetting.Name = "lblDtuSetting";
            this.lblDtuSetting.Size = new System.Drawing.Size(189, 21);
            this.lblDtuSetting.TabIndex = 0;
            this.lblDtuSetting.Text = "＜＜DTUの設定を行う＞＞";
            // 
            // cContent
            // 
            this.cContent.AutoScroll = true;
            this.cContent.Controls.Add(this.lblNetwork);
            this.cContent.Controls.Add(this.cGroupNetwork);
            this.cContent.Controls.Add(this.cGroupUtil);
            this.cContent.Controls.Add(this.lblUtil);
            this.cContent.Controls.Add(this.cGroupRmtOption);
            this.cContent.Controls.Add(this.lblRmtOption);
            this.cContent.Controls.Add(this.cGroupRmtExec);
            this.cContent.Controls.Add(this.lblRmtExec);
            this.cContent.Controls.Add(this.cSpace);
            this.cContent.Controls.Add(this.cGroupDtuStatus);
            this.cContent.Controls.Add(this.lblDtuStatus);
            this.cContent.Controls.Add(this.lblDtuSetting);
            this.cContent.Controls.Add(this.cGroupDtuSetting);
            this.cContent.Location = new System.Drawing.Point(168, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(624, 924);
            this.cContent.TabIndex = 1;
            // 
            // lblNetwork
            // 
            this.lblNetwork.AutoSize = true;
            this.lblNetwork.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNetwork.ForeColor = System.Drawing.Color.Blue;
            this.lblNetwork.Location = new System.Drawing.Point(8, 492);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(151, 21);
            this.lblNetwork.TabIndex = 4;
            this.lblNetwork.Text = "＜＜通信の確認＞＞";
            // 
            // cGroupNetwork
            // 
            this.cGroupNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupNetwork.BackColor = System.Drawing.Color.Beige;
            this.cGroupNetwork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupNetwork.Controls.Add(this.lblNetworkSnet);
            this.cGroupNetwork.Controls.Add(this.btnNetworkLte);
            this.cGroupNetwork.Controls.Add(this.btnNetworkSnet);
            this.cGroupNetwork.Controls.Add(this.lblNetworkLte);
            this.cGroupNetwork.Location = new System.Drawing.Point(8, 516);
            this.cGroupNetwork.Name = "cGroupNetwork";
            this.cGroupNetwork.Size = new System.Drawing.Size(596, 170);
            this.cGroupNetwork.TabIndex = 5;
            this.cGroupNetwork.Click += new System.EventHandler(this.cGroupNetwork_Click);
            // 
            // lblNetworkSnet
            // 
            this.lblNetworkSnet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetworkSnet.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNetworkSnet.Location = new System.Drawing.Point(32, 116);
            this.lblNetworkSnet.Name = "lblNetworkSnet";
            this.lblNetworkSnet.Size = new System.Drawing.Size(556, 36);
            this.lblNetworkSnet.TabIndex = 3;
            this.lblNetworkSnet.Text = "SGnet無線通信のテストが行えます。";
            // 
            // btnNetworkLte
            // 
            this.btnNetworkLte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNetworkLte.FlatAppearance.BorderSize = 0;
            this.btnNetworkLte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNetworkLte.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnNetworkLte.Location = new System.Drawing.Point(12, 16);
            this.btnNetworkLte.Name = "btnNetworkLte";
            this.btnNetworkLte.Size = new System.Drawing.Size(544, 32);
            this.btnNetworkLte.TabIndex = 0;
            this.btnNetworkLte.Text = "LTE通信の確認";
            this.btnNetworkLte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNetworkLte.UseVisualStyleBackColor = true;
            this.btnNetworkLte.Click += new System.EventHandler(this.btnNetworkLte_Click);
            // 
            // btnNetworkSnet
            // 
            this.btnNetworkSnet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNetworkSnet.FlatAppearance.BorderSize = 0;
            this.btnNetworkSnet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNetworkSnet.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnNetworkSnet.Location = new System.Drawing.Point(12, 84);
            this.btnNetworkSnet.Name = "btnNetworkSnet";
            this.btnNetworkSnet.Size = new System.Drawing.Size(544, 32);
            this.btnNetworkSnet.TabIndex = 2;
            this.btnNetworkSnet.Text = "SGnet通信の確認";
            this.btnNetworkSnet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNetworkSnet.UseVisualStyleBackColor = true;
            this.btnNetworkSnet.Click += new System.EventHandler(this.btnNetworkSnet_Click);
            // 
            // lblNetworkLte
            // 
            this.lblNetworkLte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNetworkLte.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNetworkLte.Location = new System.Drawing.Point(32, 48);
            this.lblNetworkLte.Name = "lblNetworkLte";
            this.lblNetworkLte.Size = new System.Drawing.Size(556, 36);
            this.lblNetworkLte.TabIndex = 1;
            this.lblNetworkLte.Text = "LTE通信の電波状況やSIMカードの情報が確認できます。";
            // 
            // cGroupUtil
            // 
            this.cGroupUtil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupUtil.BackColor = System.Drawing.Color.Beige;
            this.cGroupUtil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupUtil.Controls.Add(this.btnDebugMode);
            this.cGroupUtil.Controls.Add(this.btnUtilCalcTool);
            this.cGroupUtil.Controls.Add(this.lblUtilCalcTool);
            this.cGroupUtil.Location = new System.Drawing.Point(8, 1489);
            this.cGroupUtil.Name = "cGroupUtil";
            this.cGroupUtil.Size = new System.Drawing.Size(596, 170);
            this.cGroupUtil.TabIndex = 11;
            this.cGroupUtil.Click += new System.EventHandler(this.cGroupUtil_Click);
            // 
            // btnDebugMode
            // 
            this.btnDebugMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDebugMode.FlatAppearance.BorderSize = 0;
            this.btnDebugMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDebugMode.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDebugMode.Location = new System.Drawing.Point(12, 84);
            this.btnDebugMode.Name = "btnDebugMode";
            this.btnDebugMode.Size = new System.Drawing.Size(544, 32);
            this.btnDebugMode.TabIndex = 2;
            this.btnDebugMode.Text = "社内用メニュー";
            this.btnDebugMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDebugMode.UseVisualStyleBackColor = true;
            this.btnDebugMode.Click += new System.EventHandler(this.btnDebugMode_Click);
            // 
            // btnUtilCalcTool
            // 
            this.btnUtilCalcTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUtilCalcTool.FlatAppearance.BorderSize = 0;
            this.btnUtilCalcTool.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUtilCalcTool.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUtilCalcTool.Location = new System.Drawing.Point(12, 16);
            this.btnUtilCalcTool.Name = "btnUtilCalcTool";
            this.btnUtilCalcTool.Size = new System.Drawing.Size(544, 32);
            this.btnUtilCalcTool.TabIndex = 0;
            this.btnUtilCalcTool.Text = "バッテリー稼働日数計算ツール";
            this.btnUtilCalcTool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUtilCalcTool.UseVisualStyleBackColor = true;
            this.btnUtilCalcTool.Click += new System.EventHandler(this.btnUtilCalcTool_Click);
            // 
            // lblUtilCalcTool
            // 
            this.lblUtilCalcTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUtilCalcTool.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUtilCalcTool.Location = new System.Drawing.Point(32, 48);
            this.lblUtilCalcTool.Name = "lblUtilCalcTool";
            this.lblUtilCalcTool.Size = new System.Drawing.Size(556, 36);
            this.lblUtilCalcTool.TabIndex = 1;
            this.lblUtilCalcTool.Text = "運用インターバルを入力して、バッテリー稼働可能日数を確認できます。";
            // 
            // lblUtil
            // 
            this.lblUtil.AutoSize = true;
            this.lblUtil.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUtil.ForeColor = System.Drawing.Color.Blue;
            this.lblUtil.Location = new System.Drawing.Point(9, 1465);
            this.lblUtil.Name = "lblUtil";
            this.lblUtil.Size = new System.Drawing.Size(115, 21);
            this.lblUtil.TabIndex = 10;
            this.lblUtil.Text = "＜＜その他＞＞";
            // 
            // cGroupRmtOption
            // 
            this.cGroupRmtOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupRmtOption.BackColor = System.Drawing.Color.Beige;
            this.cGroupRmtOption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupRmtOption.Controls.Add(this.lblRmtAccount);
            this.cGroupRmtOption.Controls.Add(this.btnRmtAccount);
            this.cGroupRmtOption.Controls.Add(this.lblRmtDeviceList);
            this.cGroupRmtOption.Controls.Add(this.btnRmtDeviceList);
            this.cGroupRmtOption.Controls.Add(this.btnRmtHistory);
            this.cGroupRmtOption.Controls.Add(this.lblRmtHistory);
            this.cGroupRmtOption.Location = new System.Drawing.Point(8, 1208);
            this.cGroupRmtOption.Name = "cGroupRmtOption";
            this.cGroupRmtOption.Size = new System.Drawing.Size(596, 238);
            this.cGroupRmtOption.TabIndex = 9;
            this.cGroupRmtOption.Click += new System.EventHandler(this.cGroupRmtOption_Click);
            // 
            // lblRmtAccount
            // 
            this.lblRmtAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtAccount.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtAccount.Location = new System.Drawing.Point(32, 184);
            this.lblRmtAccount.Name = "lblRmtAccount";
            this.lblRmtAccount.Size = new System.Drawing.Size(556, 36);
            this.lblRmtAccount.TabIndex = 5;
            this.lblRmtAccount.Text = "遠隔制御メールを送信するときに使うメールアカウントを設定します。";
            // 
            // btnRmtAccount
            // 
            this.btnRmtAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtAccount.FlatAppearance.BorderSize = 0;
            this.btnRmtAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtAccount.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtAccount.Location = new System.Drawing.Point(12, 152);
            this.btnRmtAccount.Name = "btnRmtAccount";
            this.btnRmtAccount.Size = new System.Drawing.Size(544, 32);
            this.btnRmtAccount.TabIndex = 4;
            this.btnRmtAccount.Text = "遠隔制御用メールアカウント設定";
            this.btnRmtAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtAccount.UseVisualStyleBackColor = true;
            this.btnRmtAccount.Click += new System.EventHandler(this.btnRmtAccount_Click);
            // 
            // lblRmtDeviceList
            // 
            this.lblRmtDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtDeviceList.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtDeviceList.Location = new System.Drawing.Point(32, 116);
            this.lblRmtDeviceList.Name = "lblRmtDeviceList";
            this.lblRmtDeviceList.Size = new System.Drawing.Size(556, 36);
            this.lblRmtDeviceList.TabIndex = 3;
            this.lblRmtDeviceList.Text = "遠隔制御の対象とするDTUを登録し管理できます。";
            // 
            // btnRmtDeviceList
            // 
            this.btnRmtDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtDeviceList.FlatAppearance.BorderSize = 0;
            this.btnRmtDeviceList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtDeviceList.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtDeviceList.Location = new System.Drawing.Point(12, 84);
            this.btnRmtDeviceList.Name = "btnRmtDeviceList";
            this.btnRmtDeviceList.Size = new System.Drawing.Size(544, 32);
            this.btnRmtDeviceList.TabIndex = 2;
            this.btnRmtDeviceList.Text = "遠隔制御を行うSW101-DTUを管理";
            this.btnRmtDeviceList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtDeviceList.UseVisualStyleBackColor = true;
            this.btnRmtDeviceList.Click += new System.EventHandler(this.btnRmtDeviceList_Click);
            // 
            // btnRmtHistory
            // 
            this.btnRmtHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtHistory.FlatAppearance.BorderSize = 0;
            this.btnRmtHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtHistory.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtHistory.Location = new System.Drawing.Point(12, 16);
            this.btnRmtHistory.Name = "btnRmtHistory";
            this.btnRmtHistory.Size = new System.Drawing.Size(544, 32);
            this.btnRmtHistory.TabIndex = 0;
            this.btnRmtHistory.Text = "遠隔制御の実行履歴一覧";
            this.btnRmtHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtHistory.UseVisualStyleBackColor = true;
            this.btnRmtHistory.Click += new System.EventHandler(this.btnRmtHistory_Click);
            // 
            // lblRmtHistory
            // 
            this.lblRmtHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtHistory.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtHistory.Location = new System.Drawing.Point(32, 48);
            this.lblRmtHistory.Name = "lblRmtHistory";
            this.lblRmtHistory.Size = new System.Drawing.Size(556, 36);
            this.lblRmtHistory.TabIndex = 1;
            this.lblRmtHistory.Text = "遠隔制御メールの送信履歴を確認できます。";
            // 
            // lblRmtOption
            // 
            this.lblRmtOption.AutoSize = true;
            this.lblRmtOption.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtOption.ForeColor = System.Drawing.Color.Blue;
            this.lblRmtOption.Location = new System.Drawing.Point(8, 1184);
            this.lblRmtOption.Name = "lblRmtOption";
            this.lblRmtOption.Size = new System.Drawing.Size(183, 21);
            this.lblRmtOption.TabIndex = 8;
            this.lblRmtOption.Text = "＜＜遠隔制御の管理＞＞";
            // 
            // cGroupRmtExec
            // 
            this.cGroupRmtExec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupRmtExec.BackColor = System.Drawing.Color.Beige;
            this.cGroupRmtExec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecKoki);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecKoki);
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecRollBack);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecRollBack);
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecInterval);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecInterval);
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecLog);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecLog);
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecGet);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecGet);
            this.cGroupRmtExec.Controls.Add(this.btnRmtExecSet);
            this.cGroupRmtExec.Controls.Add(this.lblRmtExecSet);
            this.cGroupRmtExec.Location = new System.Drawing.Point(8, 724);
            this.cGroupRmtExec.Name = "cGroupRmtExec";
            this.cGroupRmtExec.Size = new System.Drawing.Size(596, 443);
            this.cGroupRmtExec.TabIndex = 7;
            this.cGroupRmtExec.Click += new System.EventHandler(this.cGroupRmtExec_Click);
            // 
            // lblRmtExecKoki
            // 
            this.lblRmtExecKoki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecKoki.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecKoki.Location = new System.Drawing.Point(32, 184);
            this.lblRmtExecKoki.Name = "lblRmtExecKoki";
            this.lblRmtExecKoki.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecKoki.TabIndex = 5;
            this.lblRmtExecKoki.Text = "遠隔地DTUに設定されている子機の有効無効を変更できます。";
            // 
            // btnRmtExecKoki
            // 
            this.btnRmtExecKoki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecKoki.FlatAppearance.BorderSize = 0;
            this.btnRmtExecKoki.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecKoki.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecKoki.Location = new System.Drawing.Point(12, 152);
            this.btnRmtExecKoki.Name = "btnRmtExecKoki";
            this.btnRmtExecKoki.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecKoki.TabIndex = 4;
            this.btnRmtExecKoki.Text = "遠隔制御で無線子機の設定変更";
            this.btnRmtExecKoki.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecKoki.UseVisualStyleBackColor = true;
            this.btnRmtExecKoki.Click += new System.EventHandler(this.btnRmtExecKoki_Click);
            // 
            // lblRmtExecRollBack
            // 
            this.lblRmtExecRollBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecRollBack.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecRollBack.Location = new System.Drawing.Point(32, 388);
            this.lblRmtExecRollBack.Name = "lblRmtExecRollBack";
            this.lblRmtExecRollBack.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecRollBack.TabIndex = 11;
            this.lblRmtExecRollBack.Text = "すでに送信済みのデータを再度送信するよう要求することができます。";
            // 
            // btnRmtExecRollBack
            // 
            this.btnRmtExecRollBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecRollBack.FlatAppearance.BorderSize = 0;
            this.btnRmtExecRollBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecRollBack.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecRollBack.Location = new System.Drawing.Point(12, 356);
            this.btnRmtExecRollBack.Name = "btnRmtExecRollBack";
            this.btnRmtExecRollBack.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecRollBack.TabIndex = 10;
            this.btnRmtExecRollBack.Text = "遠隔制御でデータ取得位置を巻き戻す";
            this.btnRmtExecRollBack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecRollBack.UseVisualStyleBackColor = true;
            this.btnRmtExecRollBack.Click += new System.EventHandler(this.btnRmtExecRollBack_Click);
            // 
            // lblRmtExecInterval
            // 
            this.lblRmtExecInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecInterval.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecInterval.Location = new System.Drawing.Point(32, 320);
            this.lblRmtExecInterval.Name = "lblRmtExecInterval";
            this.lblRmtExecInterval.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecInterval.TabIndex = 9;
            this.lblRmtExecInterval.Text = "遠隔地DTUのメール送信インターバル及びデータロガーの観測インターバルを変更できます。";
            // 
            // btnRmtExecInterval
            // 
            this.btnRmtExecInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecInterval.FlatAppearance.BorderSize = 0;
            this.btnRmtExecInterval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecInterval.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecInterval.Location = new System.Drawing.Point(12, 288);
            this.btnRmtExecInterval.Name = "btnRmtExecInterval";
            this.btnRmtExecInterval.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecInterval.TabIndex = 8;
            this.btnRmtExecInterval.Text = "遠隔制御で運用インターバルを変更";
            this.btnRmtExecInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecInterval.UseVisualStyleBackColor = true;
            this.btnRmtExecInterval.Click += new System.EventHandler(this.btnRmtExecInterval_Click);
            // 
            // lblRmtExecLog
            // 
            this.lblRmtExecLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecLog.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecLog.Location = new System.Drawing.Point(32, 252);
            this.lblRmtExecLog.Name = "lblRmtExecLog";
            this.lblRmtExecLog.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecLog.TabIndex = 7;
            this.lblRmtExecLog.Text = "遠隔地DTUのログを確認できます。";
            // 
            // btnRmtExecLog
            // 
            this.btnRmtExecLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecLog.FlatAppearance.BorderSize = 0;
            this.btnRmtExecLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecLog.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecLog.Location = new System.Drawing.Point(12, 220);
            this.btnRmtExecLog.Name = "btnRmtExecLog";
            this.btnRmtExecLog.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecLog.TabIndex = 6;
            this.btnRmtExecLog.Text = "遠隔制御でログを取得";
            this.btnRmtExecLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecLog.UseVisualStyleBackColor = true;
            this.btnRmtExecLog.Click += new System.EventHandler(this.btnRmtExecLog_Click);
            // 
            // lblRmtExecGet
            // 
            this.lblRmtExecGet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecGet.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecGet.Location = new System.Drawing.Point(32, 116);
            this.lblRmtExecGet.Name = "lblRmtExecGet";
            this.lblRmtExecGet.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecGet.TabIndex = 3;
            this.lblRmtExecGet.Text = "遠隔地DTUの設定内容を確認できます。";
            // 
            // btnRmtExecGet
            // 
            this.btnRmtExecGet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecGet.FlatAppearance.BorderSize = 0;
            this.btnRmtExecGet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecGet.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecGet.Location = new System.Drawing.Point(12, 84);
            this.btnRmtExecGet.Name = "btnRmtExecGet";
            this.btnRmtExecGet.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecGet.TabIndex = 2;
            this.btnRmtExecGet.Text = "遠隔制御で設定を取得";
            this.btnRmtExecGet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecGet.UseVisualStyleBackColor = true;
            this.btnRmtExecGet.Click += new System.EventHandler(this.btnRmtExecGet_Click);
            // 
            // btnRmtExecSet
            // 
            this.btnRmtExecSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRmtExecSet.FlatAppearance.BorderSize = 0;
            this.btnRmtExecSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRmtExecSet.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnRmtExecSet.Location = new System.Drawing.Point(12, 16);
            this.btnRmtExecSet.Name = "btnRmtExecSet";
            this.btnRmtExecSet.Size = new System.Drawing.Size(544, 32);
            this.btnRmtExecSet.TabIndex = 0;
            this.btnRmtExecSet.Text = "遠隔制御で設定を変更";
            this.btnRmtExecSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRmtExecSet.UseVisualStyleBackColor = true;
            this.btnRmtExecSet.Click += new System.EventHandler(this.btnRmtExecSet_Click);
            // 
            // lblRmtExecSet
            // 
            this.lblRmtExecSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRmtExecSet.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExecSet.Location = new System.Drawing.Point(32, 48);
            this.lblRmtExecSet.Name = "lblRmtExecSet";
            this.lblRmtExecSet.Size = new System.Drawing.Size(556, 36);
            this.lblRmtExecSet.TabIndex = 1;
            this.lblRmtExecSet.Text = "遠隔地DTUの設定変更が行えます。";
            // 
            // lblRmtExec
            // 
            this.lblRmtExec.AutoSize = true;
            this.lblRmtExec.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRmtExec.ForeColor = System.Drawing.Color.Blue;
            this.lblRmtExec.Location = new System.Drawing.Point(8, 700);
            this.lblRmtExec.Name = "lblRmtExec";
            this.lblRmtExec.Size = new System.Drawing.Size(177, 21);
            this.lblRmtExec.TabIndex = 6;
            this.lblRmtExec.Text = "＜＜遠隔制御を行う＞＞";
            // 
            // cSpace
            // 
            this.cSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cSpace.Location = new System.Drawing.Point(8, 1991);
            this.cSpace.Name = "cSpace";
            this.cSpace.Size = new System.Drawing.Size(596, 148);
            this.cSpace.TabIndex = 12;
            // 
            // cGroupDtuStatus
            // 
            this.cGroupDtuStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cGroupDtuStatus.BackColor = System.Drawing.Color.Beige;
            this.cGroupDtuStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cGroupDtuStatus.Controls.Add(this.lblDtuStatusNode);
            this.cGroupDtuStatus.Controls.Add(this.btnDtuStatusNode);
            this.cGroupDtuStatus.Controls.Add(this.lblDtuStatusLog);
            this.cGroupDtuStatus.Controls.Add(this.lblDtuStatusInfo);
            this.cGroupDtuStatus.Controls.Add(this.btnDtuStatusLog);
            this.cGroupDtuStatus.Controls.Add(this.btnDtuStatusInfo);
            this.cGroupDtuStatus.Location = new System.Drawing.Point(8, 240);
            this.cGroupDtuStatus.Name = "cGroupDtuStatus";
            this.cGroupDtuStatus.Size = new System.Drawing.Size(596, 238);
            this.cGroupDtuStatus.TabIndex = 3;
            this.cGroupDtuStatus.Click += new System.EventHandler(this.cGroupDtuStatus_Click);
            // 
            // lblDtuStatusNode
            // 
            this.lblDtuStatusNode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDtuStatusNode.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuStatusNode.Location = new System.Drawing.Point(32, 184);
            this.lblDtuStatusNode.Name = "lblDtuStatusNode";
            this.lblDtuStatusNode.Size = new System.Drawing.Size(556, 36);
            this.lblDtuStatusNode.TabIndex = 5;
            this.lblDtuStatusNode.Text = "DTU本体に登録されている無線子機やデータロガーの管理が行えます。";
            // 
            // btnDtuStatusNode
            // 
            this.btnDtuStatusNode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDtuStatusNode.FlatAppearance.BorderSize = 0;
            this.btnDtuStatusNode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDtuStatusNode.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDtuStatusNode.Location = new System.Drawing.Point(12, 152);
            this.btnDtuStatusNode.Name = "btnDtuStatusNode";
            this.btnDtuStatusNode.Size = new System.Drawing.Size(544, 32);
            this.btnDtuStatusNode.TabIndex = 4;
            this.btnDtuStatusNode.Text = "無線子機・データロガーの管理";
            this.btnDtuStatusNode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtuStatusNode.UseVisualStyleBackColor = true;
            this.btnDtuStatusNode.Click += new System.EventHandler(this.btnDtuStatusNode_Click);
            // 
            // lblDtuStatusLog
            // 
            this.lblDtuStatusLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDtuStatusLog.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuStatusLog.Location = new System.Drawing.Point(32, 116);
            this.lblDtuStatusLog.Name = "lblDtuStatusLog";
            this.lblDtuStatusLog.Size = new System.Drawing.Size(556, 36);
            this.lblDtuStatusLog.TabIndex = 3;
            this.lblDtuStatusLog.Text = "本体に記録されている動作ログを確認できます。";
            // 
            // lblDtuStatusInfo
            // 
            this.lblDtuStatusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDtuStatusInfo.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuStatusInfo.Location = new System.Drawing.Point(32, 48);
            this.lblDtuStatusInfo.Name = "lblDtuStatusInfo";
            this.lblDtuStatusInfo.Size = new System.Drawing.Size(556, 36);
            this.lblDtuStatusInfo.TabIndex = 1;
            this.lblDtuStatusInfo.Text = "本体の製造番号やファームウェアバージョンの確認ができます。";
            // 
            // btnDtuStatusLog
            // 
            this.btnDtuStatusLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDtuStatusLog.FlatAppearance.BorderSize = 0;
            this.btnDtuStatusLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDtuStatusLog.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDtuStatusLog.Location = new System.Drawing.Point(12, 84);
            this.btnDtuStatusLog.Name = "btnDtuStatusLog";
            this.btnDtuStatusLog.Size = new System.Drawing.Size(544, 32);
            this.btnDtuStatusLog.TabIndex = 2;
            this.btnDtuStatusLog.Text = "DTU本体ログの確認";
            this.btnDtuStatusLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtuStatusLog.UseVisualStyleBackColor = true;
            this.btnDtuStatusLog.Click += new System.EventHandler(this.btnDtuStatusLog_Click);
            // 
            // btnDtuStatusInfo
            // 
            this.btnDtuStatusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDtuStatusInfo.FlatAppearance.BorderSize = 0;
            this.btnDtuStatusInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDtuStatusInfo.Font = new System.Drawing.Font("Yu Gothic UI", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDtuStatusInfo.Location = new System.Drawing.Point(12, 16);
            this.btnDtuStatusInfo.Name = "btnDtuStatusInfo";
            this.btnDtuStatusInfo.Size = new System.Drawing.Size(544, 32);
            this.btnDtuStatusInfo.TabIndex = 0;
            this.btnDtuStatusInfo.Text = "DTU本体ステータス情報表示";
            this.btnDtuStatusInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDtuStatusInfo.UseVisualStyleBackColor = true;
            this.btnDtuStatusInfo.Click += new System.EventHandler(this.btnDtuStatusInfo_Click);
            // 
            // lblDtuStatus
            // 
            this.lblDtuStatus.AutoSize = true;
            this.lblDtuStatus.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDtuStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblDtuStatus.Location = new System.Drawing.Point(8, 216);
            this.lblDtuStatus.Name = "lblDtuStatus";
            this.lblDtuStatus.Size = new System.Drawing.Size(189, 21);
            this.lblDtuStatus.TabIndex = 2;
            this.lblDtuStatus.Text = "＜＜DTUの管理を行う＞＞";
            // 
            // cPanelMenu
            // 
            this.cPanelMenu.Controls.Add(this.cMenuNetwork);
            this.cPanelMenu.Controls.Add(this.cMenuUtil);
            this.cPanelMenu.Controls.Add(this.cMenuRmtOption);
            this.cPanelMenu.Controls.Add(this.cMenuRmtExec);
            this.cPanelMenu.Controls.Add(this.cMenuDtuStatus);
            this.cPanelMenu.Controls.Add(this.cMenuDtuSetting);
            this.cPanelMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.cPanelMenu.Location = new System.Drawing.Point(0, 0);
            this.cPanelMenu.Name = "cPanelMenu";
            this.cPanelMenu.Size = new System.Drawing.Size(164, 879);
            this.cPanelMenu.TabIndex = 0;
            // 
            // cMenuNetwork
            // 
            this.cMenuNetwork.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuNetwork.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuNetwork.Location = new System.Drawing.Point(4, 112);
            this.cMenuNetwork.Name = "cMenuNetwork";
            this.cMenuNetwork.Size = new System.Drawing.Size(152, 32);
            this.cMenuNetwork.TabIndex = 2;
            this.cMenuNetwork.Text = "&3.通信の確認";
            this.cMenuNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuNetwork.UseVisualStyleBackColor = true;
            this.cMenuNetwork.Click += new System.EventHandler(this.cMenuNetwork_Click);
            // 
            // cMenuUtil
            // 
            this.cMenuUtil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuUtil.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuUtil.Location = new System.Drawing.Point(4, 256);
            this.cMenuUtil.Name = "cMenuUtil";
            this.cMenuUtil.Size = new System.Drawing.Size(152, 32);
            this.cMenuUtil.TabIndex = 5;
            this.cMenuUtil.Text = "&6.その他";
            this.cMenuUtil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuUtil.UseVisualStyleBackColor = true;
            this.cMenuUtil.Click += new System.EventHandler(this.cMenuUtil_Click);
            // 
            // cMenuRmtOption
            // 
            this.cMenuRmtOption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuRmtOption.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuRmtOption.Location = new System.Drawing.Point(4, 208);
            this.cMenuRmtOption.Name = "cMenuRmtOption";
            this.cMenuRmtOption.Size = new System.Drawing.Size(152, 32);
            this.cMenuRmtOption.TabIndex = 4;
            this.cMenuRmtOption.Text = "&5.遠隔制御の管理";
            this.cMenuRmtOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuRmtOption.UseVisualStyleBackColor = true;
            this.cMenuRmtOption.Click += new System.EventHandler(this.cMenuRmtOption_Click);
            // 
            // cMenuRmtExec
            // 
            this.cMenuRmtExec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuRmtExec.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuRmtExec.Location = new System.Drawing.Point(4, 160);
            this.cMenuRmtExec.Name = "cMenuRmtExec";
            this.cMenuRmtExec.Size = new System.Drawing.Size(152, 32);
            this.cMenuRmtExec.TabIndex = 3;
            this.cMenuRmtExec.Text = "&4.遠隔制御を行う";
            this.cMenuRmtExec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuRmtExec.UseVisualStyleBackColor = true;
            this.cMenuRmtExec.Click += new System.EventHandler(this.cMenuRmtExec_Click);
            // 
            // cMenuDtuStatus
            // 
            this.cMenuDtuStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuDtuStatus.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuDtuStatus.Location = new System.Drawing.Point(4, 64);
            this.cMenuDtuStatus.Name = "cMenuDtuStatus";
            this.cMenuDtuStatus.Size = new System.Drawing.Size(152, 32);
            this.cMenuDtuStatus.TabIndex = 1;
            this.cMenuDtuStatus.Text = "&2.DTUの管理を行う";
            this.cMenuDtuStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuDtuStatus.UseVisualStyleBackColor = true;
            this.cMenuDtuStatus.Click += new System.EventHandler(this.cMenuDtuStatus_Click);
            // 
            // cMenuDtuSetting
            // 
            this.cMenuDtuSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cMenuDtuSetting.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cMenuDtuSetting.Location = new System.Drawing.Point(4, 16);
            this.cMenuDtuSetting.Name = "cMenuDtuSetting";
            this.cMenuDtuSetting.Size = new System.Drawing.Size(152, 32);
            this.cMenuDtuSetting.TabIndex = 0;
            this.cMenuDtuSetting.Text = "&1.DTUの設定を行う";
            this.cMenuDtuSetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cMenuDtuSetting.UseVisualStyleBackColor = true;
            this.cMenuDtuSetting.Click += new System.EventHandler(this.cMenuDtuSetting_Click);
            // 
            // PageMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Controls.Add(this.cPanelMenu);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageMain";
            this.Size = new System.Drawing.Size(800, 879);
            this.Tag = "";
            this.cGroupDtuSetting.ResumeLayout(false);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.cGroupNetwork.ResumeLayout(false);
            this.cGroupUtil.ResumeLayout(false);
            this.cGroupRmtOption.ResumeLayout(false);
            this.cGroupRmtExec.ResumeLayout(false);
            this.cGroupDtuStatus.ResumeLayout(false);
            this.cPanelMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDtuSettingProvider;
        private System.Windows.Forms.Button btnDtuSettingProvider;
        private System.Windows.Forms.Label lblDtuSettingBasic;
        private System.Windows.Forms.Button btnDtuSettingBasic;
        private System.Windows.Forms.Panel cGroupDtuSetting;
        private System.Windows.Forms.Label lblDtuSetting;
        private System.Windows.Forms.Panel cContent;
        private System.Windows.Forms.Label lblDtuStatus;
        private System.Windows.Forms.Panel cSpace;
        private System.Windows.Forms.Panel cGroupDtuStatus;
        private System.Windows.Forms.Label lblDtuStatusNode;
        private System.Windows.Forms.Label lblNetworkLte;
        private System.Windows.Forms.Button btnDtuStatusNode;
        private System.Windows.Forms.Label lblDtuStatusLog;
        private System.Windows.Forms.Button btnNetworkLte;
        private System.Windows.Forms.Label lblDtuStatusInfo;
        private System.Windows.Forms.Button btnDtuStatusLog;
        private System.Windows.Forms.Button btnDtuStatusInfo;
        private System.Windows.Forms.Label lblRmtExec;
        private System.Windows.Forms.Panel cGroupRmtExec;
        private System.Windows.Forms.Label lblRmtExecRollBack;
        private System.Windows.Forms.Button btnRmtExecRollBack;
        private System.Windows.Forms.Label lblRmtExecInterval;
        private System.Windows.Forms.Button btnRmtExecInterval;
        private System.Windows.Forms.Label lblRmtExecLog;
        private System.Windows.Forms.Button btnRmtExecLog;
        private System.Windows.Forms.Label lblRmtExecGet;
        private System.Windows.Forms.Button btnRmtExecGet;
        private System.Windows.Forms.Button btnRmtExecSet;
        private System.Windows.Forms.Label lblRmtExecSet;
        private System.Windows.Forms.Label lblRmtOption;
        private System.Windows.Forms.Panel cGroupRmtOption;
        private System.Windows.Forms.Label lblRmtAccount;
        private System.Windows.Forms.Button btnRmtAccount;
        private System.Windows.Forms.Label lblRmtDeviceList;
        private System.Windows.Forms.Button btnRmtDeviceList;
        private System.Windows.Forms.Button btnRmtHistory;
        private System.Windows.Forms.Label lblRmtHistory;
        private System.Windows.Forms.Label lblUtil;
        private System.Windows.Forms.Panel cGroupUtil;
        private System.Windows.Forms.Button btnUtilCalcTool;
        private System.Windows.Forms.Label lblUtilCalcTool;
        private System.Windows.Forms.Panel cPanelMenu;
        private System.Windows.Forms.Button cMenuUtil;
        private System.Windows.Forms.Button cMenuRmtOption;
        private System.Windows.Forms.Button cMenuRmtExec;
        private System.Windows.Forms.Button cMenuDtuStatus;
        private System.Windows.Forms.Button cMenuDtuSetting;
        private System.Windows.Forms.Label lblNetworkSnet;
        private System.Windows.Forms.Button btnNetworkSnet;
        private System.Windows.Forms.Label lblNetwork;
        private System.Windows.Forms.Panel cGroupNetwork;
        private System.Windows.Forms.Button cMenuNetwork;
        private System.Windows.Forms.Button btnDebugMode;
        private System.Windows.Forms.Button btnRmtExecKoki;
        private System.Windows.Forms.Label lblRmtExecKoki;
    }
}

/*
 * Offers three kinds of remote setting-change mail built from a DtuSettingBasic model: recipient
 * addresses, alarm filters, or operation settings. Init stores the model and preselects the
 * recipient option. On Next, the checked option decides which mail is created and its Params are
 * filled by Import from the matching model section. The selected device is then copied in and the
 * mail goes to the send page.
 */
using DTUCon.Src.Model;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.RmtMail
{
    public class PageRmtSelectSet : PageItem
    {
        private Panel cContent;

        /// <summary>
        /// The source of every setting value. Init sets it, and it is read when Next is clicked.
        /// </summary>
        private Model.DtuSettingBasic model;

        #region デザイナ メソッド

        private IContainer components;

        private Panel cGroup;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label2;
        private RadioButton optParam;
        private RadioButton optKeiho;
        private RadioButton optRcpt;
        private Label label5;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cContent = new Panel();
            label5 = new Label();
            label1 = new Label();
            cGroup = new Panel();
            optParam = new RadioButton();
            optKeiho = new RadioButton();
            optRcpt = new RadioButton();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            cContent.SuspendLayout();
            cGroup.SuspendLayout();
            SuspendLayout();
            // 
            // cContent
            // 
            cContent.AutoScroll = true;
            cContent.Controls.Add(label5);
            cContent.Controls.Add(label1);
            cContent.Controls.Add(cGroup);
            cContent.Location = new Point(8, 8);
            cContent.Name = "cContent";
            cContent.Size = new Size(780, 476);
            cContent.TabIndex = 0;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label5.ForeColor = System.Drawing.Color.Red;
            label5.Location = new System.Drawing.Point(12, 292);
            label5.Name = "label5";
            label5.Size = new Size(492, 20);
            label5.TabIndex = 2;
            label5.Text = "※設定の変更が受信されるとSW101-DTUから確認の返信メールが送信されます。";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("游ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label1.Location = new Point(8, 8);
            label1.Name = "label1";
            label1.Size = new Size(346, 21);
            label1.TabIndex = 0;
            label1.Text = "設定の変更を送信する項目を選択してください";
            // 
            // cGroup
            // 
            cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cGroup.BackColor = Color.Beige;
            cGroup.BorderStyle = BorderStyle.FixedSingle;
            cGroup.Controls.Add(optParam);
            cGroup.Controls.Add(optKeiho);
            cGroup.Controls.Add(optRcpt);
            cGroup.Controls.Add(label4);
            cGroup.Controls.Add(label3);
            cGroup.Controls.Add(label2);
            cGroup.Location = new System.Drawing.Point(8, 36);
            cGroup.Name = "cGroup";
            cGroup.Size = new Size(769, 244);
            cGroup.TabIndex = 1;
            // 
            // optParam
            // 
            optParam.AutoSize = true;
            optParam.Location = new System.Drawing.Point(12, 152);
            optParam.Name = "optParam";
            optParam.Size = new System.Drawing.Size(92, 25);
            optParam.TabIndex = 4;
            optParam.TabStop = true;
            optParam.Text = "動作設定";
            optParam.UseVisualStyleBackColor = true;
            // 
            // optKeiho
            // 
            optKeiho.AutoSize = true;
            optKeiho.Location = new System.Drawing.Point(12, 84);
            optKeiho.Name = "optKeiho";
            optKeiho.Size = new System.Drawing.Size(137, 25);
            optKeiho.TabIndex = 2;
            optKeiho.TabStop = true;
            optKeiho.Text = "警報フィルタ設定";
            optKeiho.UseVisualStyleBackColor = true;
            // 
            // optRcpt
            // 
            optRcpt.AutoSize = true;
            optRcpt.Location = new System.Drawing.Point(12, 16);
            optRcpt.Name = "optRcpt";
            optRcpt.Size = new System.Drawing.Size(138, 25);
            optRcpt.TabIndex = 0;
            optRcpt.TabStop = true;
            optRcpt.Text = "宛先アドレス設定";
            optRcpt.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label4.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label4.Location = new System.Drawing.Point(32, 184);
            label4.Name = "label4";
            label4.Size = new Size(729, 36);
            label4.TabIndex = 5;
            label4.Text = "定期通報・データ送信・遠隔制御・詳細設定が送信されます。";
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label3.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label3.Location = new System.Drawing.Point(32, 116);
            label3.Name = "label3";
            label3.Size = new Size(729, 36);
            label3.TabIndex = 3;
            label3.Text = "全ての警報フィルタが送信されます。";
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label2.Location = new System.Drawing.Point(32, 48);
            label2.Name = "label2";
            label2.Size = new Size(729, 36);
            label2.TabIndex = 1;
            label2.Text = "全ての宛先アドレスが送信されます。";
            // 
            // PageRmtSelectSet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(cContent);
            Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Margin = new Padding(4, 5, 4, 5);
            Name = "PageRmtSelectSet";
            Size = new Size(800, 500);
            cContent.ResumeLayout(false);
            cContent.PerformLayout();
            cGroup.ResumeLayout(false);
            cGroup.PerformLayout();
            ResumeLayout(false);
        }

        #endregion デザイナ メソッド

        public PageRmtSelectSet()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;
            TopTitle = "遠隔制御で設定を変更";
            IsUseNextButton = true;
        }

        public void Init(Model.DtuSettingBasic model)
        {
            this.model = model;
            // Recipient addresses become the default choice each time Init runs.
            optRcpt.Checked = true;
        }

        public override void OnNextClicked()
        {
            Model.RmtMail mail = null;
            // The three radio buttons share cGroup, so at most one is checked and at most one mail
            // is built.
            if(optRcpt.Checked)
            {
                mail = CreateRmtMailRcptSet(model.Rcpt); 
            }
            if (optKeiho.Checked)
            {
                mail = CreateRmtMailKeihoSet(model.Keiho);
            }
            if (optParam.Checked)
            {
                mail = CreateRmtMailParamSet(model);
            }
            // If no option is checked, the user stays on this page.
            if (mail == null)
            {
                return;
            }
            mail.RmtDevice.Import(PageBuf.PageRmtDevice.SelectedRmtDevice);
            PageRmtMailSend next = PageBuf.PageRmtMailSend;
            PageManager.Navigate(next);
            next.Init(mail);
        }

        /// <summary>
        /// Each Create method starts a new mail and imports one model section into its Params.
        /// </summary>
        private RmtMailRcptSet CreateRmtMailRcptSet(DtuSettingBasicRcpt src)
        {
            RmtMailRcptSet result = new RmtMailRcptSet();
            result.Params.Import(src); 
            return result;
        }

        private RmtMailKeihoSet CreateRmtMailKeihoSet(DtuSettingBasicKeiho src)
        {
            RmtMailKeihoSet result = new RmtMailKeihoSet();
            result.Params.Import(src);
            return result;
        }

        /// <summary>
        /// The operation-settings mail combines four model sections: Teiki, Data, Remote and
        /// Option.
        /// </summary>
        private RmtMailParamSet CreateRmtMailParamSet(Model.DtuSettingBasic src)
        {
            RmtMailParamSet result = new RmtMailParamSet();
            result.Params.Teiki.Import(src.Teiki);
            result.Params.Data.Import(src.Data);
            result.Params.Remote.Import(src.Remote);
            result.Params.Option.Import(src.Option);
            return result;
        }
    }
}

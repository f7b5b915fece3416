/*
 * Lets the user choose how many recent log entries a remote log-request mail asks for, from 80 to
 * 400 in steps of 80. Init loads a RmtMailLog and checks the radio button that matches its
 * Params.Value. The Next handler writes the chosen count back, copies in the device picked on the
 * device page, and hands the mail to the send page. Each radio button carries its count in Tag,
 * and ReadCount converts between the checked button and that count.
 */
using DTUCon.Src.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DTUCon.Src.Page.RmtMail
{
    public class PageRmtSelectLog : PageItem
    {
        private Panel cContent;
        private Label label1;
        /// <summary>
        /// Holds the mail being edited. Init sets it, and it must be set before OnNextClicked runs.
        /// </summary>
        private RmtMailLog mail;

        #region デザイナ メソッド

        private IContainer components;

        private Panel cGroup;
        private RadioButton optValue0;
        private RadioButton optValue1;
        private RadioButton optValue2;
        private RadioButton optValue3;
        private RadioButton optValue4;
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
            optValue4 = new RadioButton();
            optValue3 = new RadioButton();
            optValue2 = new RadioButton();
            optValue1 = new RadioButton();
            optValue0 = new RadioButton();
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
            label5.Location = new System.Drawing.Point(12, 212);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(370, 20);
            label5.TabIndex = 2;
            label5.Text = "※ログは80件毎に複数通のメールに分割されて送信されます。";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label1.Location = new Point(8, 8);
            label1.Name = "label1";
            label1.Size = new Size(226, 21);
            label1.TabIndex = 0;
            label1.Text = "ログの取得件数を選択してください";
            // 
            // cGroup
            // 
            cGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cGroup.BackColor = Color.Beige;
            cGroup.BorderStyle = BorderStyle.FixedSingle;
            cGroup.Controls.Add(optValue4);
            cGroup.Controls.Add(optValue3);
            cGroup.Controls.Add(optValue2);
            cGroup.Controls.Add(optValue1);
            cGroup.Controls.Add(optValue0);
            cGroup.Location = new System.Drawing.Point(8, 36);
            cGroup.Name = "cGroup";
            cGroup.Size = new Size(752, 164);
            cGroup.TabIndex = 1;
            // 
            // optValue4
            // 
            optValue4.AutoSize = true;
            optValue4.Location = new System.Drawing.Point(212, 56);
            optValue4.Name = "optValue4";
            optValue4.Size = new System.Drawing.Size(127, 25);
            optValue4.TabIndex = 4;
            optValue4.TabStop = true;
            optValue4.Text = "最新から400件";
            optValue4.UseVisualStyleBackColor = true;
            // 
            // optValue3
            // 
            optValue3.AutoSize = true;
            optValue3.Location = new System.Drawing.Point(212, 16);
            optValue3.Name = "optValue3";
            optValue3.Size = new System.Drawing.Size(127, 25);
            optValue3.TabIndex = 3;
            optValue3.TabStop = true;
            optValue3.Text = "最新から320件";
            optValue3.UseVisualStyleBackColor = true;
            // 
            // optValue2
            // 
            optValue2.AutoSize = true;
            optValue2.Location = new Point(12, 96);
            optValue2.Name = "optValue2";
            optValue2.Size = new System.Drawing.Size(127, 25);
            optValue2.TabIndex = 2;
            optValue2.TabStop = true;
            optValue2.Text = "最新から240件";
            optValue2.UseVisualStyleBackColor = true;
            // 
            // optValue1
            // 
            optValue1.AutoSize = true;
            optValue1.Location = new Point(12, 56);
            optValue1.Name = "optValue1";
            optValue1.Size = new System.Drawing.Size(127, 25);
            optValue1.TabIndex = 1;
            optValue1.TabStop = true;
            optValue1.Text = "最新から160件";
            optValue1.UseVisualStyleBackColor = true;
            // 
            // optValue0
            // 
            optValue0.AutoSize = true;
            optValue0.Location = new System.Drawing.Point(12, 16);
            optValue0.Name = "optValue0";
            optValue0.Size = new System.Drawing.Size(118, 25);
            optValue0.TabIndex = 0;
            optValue0.TabStop = true;
            optValue0.Text = "最新から80件";
            optValue0.UseVisualStyleBackColor = true;
            // 
            // PageRmtSelectLog
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(cContent);
            Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Margin = new Padding(4, 5, 4, 5);
            Name = "PageRmtSelectLog";
            Size = new Size(800, 500);
            TopTitle = "遠隔制御でログを取得";
            cContent.ResumeLayout(false);
            cContent.PerformLayout();
            cGroup.ResumeLayout(false);
            cGroup.PerformLayout();
            ResumeLayout(false);
        }

        #endregion デザイナ メソッド

        public PageRmtSelectLog()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;

            // The order here matters: optValues[0], the 80 button, is the fallback ReadCount uses
            // when nothing matches.
            optValues.Add(optValue0);
            optValue0.Tag = 80;
            optValues.Add(optValue1);
            optValue1.Tag = 160;
            optValues.Add(optValue2);
            optValue2.Tag = 240;
            optValues.Add(optValue3);
            optValue3.Tag = 320;
            optValues.Add(optValue4);
            optValue4.Tag = 400;

            TopTitle = "遠隔制御でログを取得";
            IsUseNextButton = true;
        }

        private List<RadioButton> optValues = new List<RadioButton>();

        /// <summary>
        /// A null argument is replaced by a new RmtMailLog, so this.mail is never null after Init.
        /// </summary>
        public void Init(RmtMailLog mail)
        {
            if(mail == null)
            {
                mail = new RmtMailLog();
            }
            this.mail = mail;
            this.ReadCount = mail.Params.Value;
        }

        public override void OnNextClicked()
        {
            mail.Params.Value = ReadCount;
            mail.RmtDevice.Import(PageBuf.PageRmtDevice.SelectedRmtDevice);
            PageRmtMailSend next = PageBuf.PageRmtMailSend;
            PageManager.Navigate(next);
            next.Init(this.mail);
        }

        private int ReadCount
        {
            get
            {
                foreach(RadioButton opt in optValues)
                {
                    if(opt.Checked)
                    {
                        return (int)opt.Tag;
                    }
                }
                // When no button is checked, the getter falls back to the first button's 80.
                return (int)optValues[0].Tag;
            }
            set
            {
                foreach(RadioButton opt in optValues)
                {
                    if((int)opt.Tag == value)
                    {
                        opt.Checked = true;
                        return;
                    }
                }
                // A stored count that matches no Tag, such as 200, checks the 80 button instead,
                // so the next Next click writes 80.
                optValues[0].Checked = true;
            }
        }
    }
}

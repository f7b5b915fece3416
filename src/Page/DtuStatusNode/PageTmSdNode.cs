/*
 * Shows the loggers of the page's own TmSdNodeList in an LViewTmSdNode. The constructor binds the
 * view to the list once, so rows follow later additions to the list and its clears. Init is called
 * after navigation and only selects the first row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.DtuStatusNode
{
    /// <summary>
    /// Page listing the data loggers registered on the DTU. PageSelect reads TmSdNodeList
    /// from the device before it navigates here; the page itself only shows it.
    /// </summary>
    public class PageTmSdNode : PageItem
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel cContent;
        private System.Windows.Forms.Label lblTitle;
        private LViewTmSdNode cLView;
        private System.Windows.Forms.ColumnHeader cLViewTmSdNodeCol1;
        private System.Windows.Forms.ColumnHeader cLViewTmSdNodeCol2;
        private System.Windows.Forms.ColumnHeader cLViewTmSdNodeCol3;
        private System.Windows.Forms.ColumnHeader cLViewTmSdNodeCol4;
        private System.Windows.Forms.ColumnHeader cLViewTmSdNodeCol5;

        /// <summary>
        /// Public so that a reader outside the page can fill it. It must stay this instance,
        /// because the view is subscribed to this one.
        /// </summary>
        public TmSdNodeList TmSdNodeList = new TmSdNodeList();

        public PageTmSdNode()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;
            TopTitle = "データロガーの確認";

            // This binding is done here, not in Init. Init is called on every navigation from the
            // menu, and a second binding would add handlers again and duplicate rows.
            cLView.Init(TmSdNodeList);
        }

        public void Init()
        {
            // フォーム表示後 
            cLView.SelectTopItem();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.cContent = new System.Windows.Forms.Panel();
            this.cLView = new DTUCon.Src.Page.DtuStatusNode.LViewTmSdNode();
            this.cLViewTmSdNodeCol1 = new System.Windows.Forms.ColumnHeader();
            this.cLViewTmSdNodeCol2 = new System.Windows.Forms.ColumnHeader();
            this.cLViewTmSdNodeCol3 = new System.Windows.Forms.ColumnHeader();
            this.cLViewTmSdNodeCol4 = new System.Windows.Forms.ColumnHeader();
            this.cLViewTmSdNodeCol5 = new System.Windows.Forms.ColumnHeader();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cContent
            // 
            this.cContent.BackColor = System.Drawing.Color.Beige;
            this.cContent.Controls.Add(this.cLView);
            this.cContent.Controls.Add(this.lblTitle);
            this.cContent.Location = new System.Drawing.Point(8, 8);
            this.cContent.Name = "cContent";
            this.cContent.Size = new System.Drawing.Size(780, 476);
            this.cContent.TabIndex = 0;
            // 
            // cLView
            // 
            this.cLView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cLView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cLViewTmSdNodeCol1,
            this.cLViewTmSdNodeCol2,
            this.cLViewTmSdNodeCol3,
            this.cLViewTmSdNodeCol4,
            this.cLViewTmSdNodeCol5});
            this.cLView.Font = new System.Drawing.Font("Yu Gothic UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cLView.FullRowSelect = true;
            this.cLView.GridLines = true;
            this.cLView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.cLView.HideSelection = false;
            this.cLView.Location = new System.Drawing.Point(8, 36);
            this.cLView.Name = "cLView";
            this.cLView.Size = new System.Drawing.Size(764, 432);
            this.cLView.TabIndex = 1;
            this.cLView.UseCompatibleStateImageBehavior = false;
            this.cLView.View = System.Windows.Forms.View.Details;
            // 
            // cLViewTmSdNodeCol1
            // 
            this.cLViewTmSdNodeCol1.Text = "製造番号";
            this.cLViewTmSdNodeCol1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewTmSdNodeCol1.Width = 100;
            // 
            // cLViewTmSdNodeCol2
            // 
            this.cLViewTmSdNodeCol2.Text = "倍周期";
            this.cLViewTmSdNodeCol2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cLViewTmSdNodeCol2.Width = 80;
            // 
            // cLViewTmSdNodeCol3
            // 
            this.cLViewTmSdNodeCol3.Text = "最終更新";
            this.cLViewTmSdNodeCol3.Width = 200;
            // 
            // cLViewTmSdNodeCol4
            // 
            this.cLViewTmSdNodeCol4.Text = "メモリ位置A";
            this.cLViewTmSdNodeCol4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cLViewTmSdNodeCol4.Width = 120;
            // 
            // cLViewTmSdNodeCol5
            // 
            this.cLViewTmSdNodeCol5.Text = "メモリ位置B";
            this.cLViewTmSdNodeCol5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cLViewTmSdNodeCol5.Width = 120;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(310, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "DTU本体に登録されているデータロガー一覧";
            // 
            // PageTmSdNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cContent);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PageTmSdNode";
            this.Size = new System.Drawing.Size(800, 500);
            this.cContent.ResumeLayout(false);
            this.cContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}

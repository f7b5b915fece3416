/*
 * Edits a list of rollback entries for a remote rollback mail; each entry is a serial number plus
 * counts A and B. Init binds the mail's Params to the LViewRollBack list view, whose request
 * events open FormEditRmtRollBack or a confirmation box and change Params directly. On Next, an
 * empty list keeps the user on this page. Otherwise the selected device is copied into the mail
 * and the mail goes to the send page.
 */
using DTUCon.Src.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace DTUCon.Src.Page.RmtMail
{
    public class PageRmtSelectRollBack : PageItem
    {
        private Panel cContent;
        private Label lblTitle;

        private RmtMailRollBack mail;

        #region デザイナ メソッド

        private IContainer components;

        private Button btnEdit;
        private Button btnDel;
        private Button btnAdd;
        private LViewRollBack cLView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;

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
            cLView = new LViewRollBack();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            btnDel = new Button();
            btnAdd = new Button();
            btnEdit = new Button();
            lblTitle = new Label();
            cContent.SuspendLayout();
            SuspendLayout();
            // 
            // cContent
            // 
            cContent.BackColor = Color.Beige;
            cContent.Controls.Add(cLView);
            cContent.Controls.Add(btnDel);
            cContent.Controls.Add(btnAdd);
            cContent.Controls.Add(btnEdit);
            cContent.Controls.Add(lblTitle);
            cContent.Location = new Point(8, 8);
            cContent.Name = "cContent";
            cContent.Size = new Size(780, 476);
            cContent.TabIndex = 0;
            // 
            // cLView
            // 
            cLView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cLView.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
            cLView.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            cLView.FullRowSelect = true;
            cLView.GridLines = true;
            cLView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            cLView.HideSelection = false;
            cLView.Location = new System.Drawing.Point(8, 36);
            cLView.Name = "cLView";
            cLView.Size = new Size(764, 432);
            cLView.TabIndex = 1;
            cLView.UseCompatibleStateImageBehavior = false;
            cLView.View = View.Details;
            this.cLView.AddRequested += new System.EventHandler(this.cLView_AddRequested);
            this.cLView.EditRequested += new System.EventHandler<LViewRollBackEventArgs>(this.cLView_EditRequested);
            this.cLView.DelRequested+= new System.EventHandler<LViewRollBackEventArgs>(this.cLView_DelRequested);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "製造番号";
            columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "巻き戻し個数(A)";
            columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "巻き戻し個数(B)";
            columnHeader3.Width = 150;
            // 
            // btnDel
            // 
            btnDel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDel.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnDel.Location = new System.Drawing.Point(676, 4);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(92, 28);
            btnDel.TabIndex = 4;
            btnDel.Text = "削除(&D)";
            btnDel.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnAdd.Location = new System.Drawing.Point(484, 4);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(92, 28);
            btnAdd.TabIndex = 2;
            btnAdd.Text = "追加(&A)";
            btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEdit.Font = new System.Drawing.Font("Yu Gothic UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            btnEdit.Location = new System.Drawing.Point(580, 4);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(92, 28);
            btnEdit.TabIndex = 3;
            btnEdit.Text = "編集(&E)";
            btnEdit.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblTitle.Location = new Point(8, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(142, 21);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "巻き戻し個数の設定";
            // 
            // PageRmtSelectRollBack
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(cContent);
            Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            Margin = new Padding(4, 5, 4, 5);
            Name = "PageRmtSelectRollBack";
            Size = new Size(800, 500);
            cContent.ResumeLayout(false);
            cContent.PerformLayout();
            ResumeLayout(false);
        }

        #endregion デザイナ メソッド


        public PageRmtSelectRollBack()
        {
            InitializeComponent();
            cContent.Dock = DockStyle.Fill;
            TopTitle = "遠隔制御でデータ取得位置を巻き戻す";
            IsUseNextButton = true;
            // The heading shows the entry limit, taken from RmtMailRollBack.RmtParams.MaxCount.
            lblTitle.Text = string.Format("巻き戻し個数の設定（最大{0}件）", RmtMailRollBack.RmtParams.MaxCount);
            // The three buttons get no Click handlers on this page; they are passed to the list
            // view instead.
            this.cLView.SetAddButton(btnAdd);
            this.cLView.SetDelButton(btnDel);
            this.cLView.SetEditButton(btnEdit);
        }

        public void Init(RmtMailRollBack mail)
        {
            if (mail == null)
            {
                mail = new RmtMailRollBack();
            }
            this.mail = mail;
            cLView.Init(mail.Params);
        }

        public override void OnNextClicked()
        {
            // With no entries to roll back, the Next click does nothing.
            if(mail.Params.Count() == 0)
            {
                return;
            }
            mail.RmtDevice.Import(PageBuf.PageRmtDevice.SelectedRmtDevice);
            PageRmtMailSend next = PageBuf.PageRmtMailSend;
            PageManager.Navigate(next);
            next.Init(this.mail);
        }

        private void cLView_AddRequested(object sender, EventArgs e)
        {
            // Opens the editor with the serial number and both counts at zero, and passes this
            // page's type along.
            FormEditRmtRollBack form = new FormEditRmtRollBack(0, 0, 0, this.GetType());
            if(form.ShowDialog(Owner) != DialogResult.OK)
            {
                form.Dispose();
                return;
            }
            // An entry is added only on an OK result, and the dialog is disposed on both paths.
            mail.Params.Add(new RmtTmSdRollBackParam() { SerialNum = form.SerialNum, ValueA = form.ValueA, ValueB = form.ValueB });
            form.Dispose();
        }
        private void cLView_EditRequested(object sender, LViewRollBackEventArgs e)
        {
            // Only e.Params[0] is edited; any further entries in the event are ignored.
            RmtTmSdRollBackParam param = e.Params[0];
            FormEditRmtRollBack form = new FormEditRmtRollBack(param.SerialNum, param.ValueA, param.ValueB, this.GetType());
            if (form.ShowDialog(Owner) != DialogResult.OK)
            {
                form.Dispose();
                return;
            }
            param.SerialNum = form.SerialNum;
            param.ValueA = form.ValueA;
            param.ValueB = form.ValueB;
            // The fields are changed in place, so the param is told to raise its update
            // notification.
            param.OnNotifyUpdated();
            form.Dispose();
        }

        private void cLView_DelRequested(object sender, LViewRollBackEventArgs e)
        {
            if (MsgBoxEx.ShowConfirmNoDlg(Owner, "選択された行を削除します。\r\nよろしいですか？", TopTitle) != DialogResult.Yes)
            {
                return;
            }
            // Removes every entry in e.Params, but only after the user answers Yes.
            mail.Params.Del(e.Params);
        }
    }
}

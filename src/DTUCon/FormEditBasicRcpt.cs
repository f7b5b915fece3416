/*
 * Edits one recipient entry of the caller's RcptItem. The constructor copies the model's type,
 * address, note and report flags into the controls, and fills one check box per alarm filter. Each
 * text change recounts UTF-8 bytes and disables OK while either field is over its limit. OK
 * validates the address, writes every control back to the same model, calls OnNotifyUpdated and
 * closes with DialogResult.OK. Cancel closes through btnCancel's DialogResult and writes nothing
 * back.
 */
using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using DTUCon.Src.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DTUCon
{
    /// <summary>
    /// Dialog that edits one RcptItem in place. The model is only written when OK passes all
    /// checks.
    /// </summary>
    public class FormEditBasicRcpt : Form
    {
        /// <summary>
        /// The caller's own object, not a copy; btnOK_Click is the only place it is written.
        /// </summary>
        private RcptItem model;

        private IContainer components;
        private Label lblTitle;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private Panel panel1;
        private Label lblType;
        private ComboBox cmbType;
        private Label lblAddress;
        private Label lblAddressByteCount;
        private TextBox txtAddress;
        private Label lblNote;
        private Label lblNoteByteCount;
        private TextBox txtNote;
        private Label label2;
        private Panel panel2;
        private CheckBox chkData;
        private CheckBox chkTeiki;
        private CheckBox chkLine;
        private CheckBox chkKeihoDefault;
        /// <summary>
        /// Sized to KeihoList.MaxCount in InitializeComponent. The constructor and OK index
        /// model.Flag.KeihoItem over this same range, so that array must have at least that many
        /// entries.
        /// </summary>
        private CheckBox[] chkKeihoItem;

        public FormEditBasicRcpt(RcptItem model)
        {
            InitializeComponent();

            this.model = model;
            // Group and number are 0-based, while the title shows them 1-based.
            this.lblTitle.Text = string.Format("宛先アドレス ( {0}-{1} ) の編集", model.Group + 1, model.Number + 1);
            // The enum value is used directly as the list index, so the combo items must stay in
            // AddressType order: 未使用=0, TO=1, CC=2, BCC=3.
            this.cmbType.SelectedIndex = (int)model.AddressType;
            this.txtAddress.Text = model.MailAddress;
            this.txtNote.Text = model.Note;
            this.chkData.Checked = model.Flag.Data;
            this.chkTeiki.Checked = model.Flag.Teiki;
            this.chkLine.Checked = model.Flag.Line;
            this.chkKeihoDefault.Checked = model.Flag.KeihoDefault;
            for (int i = 0; i < this.chkKeihoItem.Length; i++)
            {
                this.chkKeihoItem[i].Checked = model.Flag.KeihoItem[i];
            }

            // As in FormEditBasicKeiho: TextChanged does not fire when the text stays the same.
            CheckByteCount(this.lblAddress, this.lblAddressByteCount, this.txtAddress, this.AddressMaxLen);
            // This second call is needed for the note's own colors and counter text; OK's enabled
            // state already reflects both fields after either call.
            CheckByteCount(this.lblNote, this.lblNoteByteCount, this.txtNote, this.NoteMaxLen);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed check returns before any assignment, so the model stays unchanged and the
            // dialog stays open.
            if (ValidateAddress() == false)
            {
                return;
            }

            model.AddressType = (AddressType)this.cmbType.SelectedIndex;
            model.MailAddress = this.txtAddress.Text;
            model.Note = this.txtNote.Text;
            model.Flag.Data = this.chkData.Checked;
            model.Flag.Teiki = this.chkTeiki.Checked;
            model.Flag.Line = this.chkLine.Checked;
            model.Flag.KeihoDefault = this.chkKeihoDefault.Checked;
            for (int i = 0; i < this.chkKeihoItem.Length; i++)
            {
                model.Flag.KeihoItem[i] = this.chkKeihoItem[i].Checked;
            }
            // Listeners are notified only after every field, including all filter flags, has been
            // written.
            model.OnNotifyUpdated();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Limits are in UTF-8 bytes, not characters; the designer's initial counter texts are
        /// overwritten by the constructor's CheckByteCount calls.
        /// </summary>
        private int AddressMaxLen
        {
            get
            {
                return 63;
            }
        }

        private int NoteMaxLen
        {
            get
            {
                return 31;
            }
        }

        /// <summary>
        /// An unused recipient (未使用) may keep any address, even an empty one.
        /// </summary>
        private bool ValidateAddress()
        {
            // Only the None type skips both the empty check and the format check.
            if (this.cmbType.SelectedIndex == (int)AddressType.None)
            {
                return true;
            }
            string msg = Validater.CheckEmpty(this.txtAddress);
            if (msg == "")
            {
                int at = this.txtAddress.Text.IndexOf('@');
                // Needs an '@' that is neither first nor last, and no space or comma anywhere. For
                // example "a@b" passes (at=1, last index 2); "@b" fails (at=0); "a@" fails (at=1
                // equals last index); "a b@c" fails.
                if (at > 0 && at < this.txtAddress.Text.Length - 1 && this.txtAddress.Text.IndexOfAny(new char[] { ' ', ',' }) < 0)
                {
                    return true;
                }
                msg = "メールアドレスの形式が正しくありません。";
            }
            // Both the empty-field message and the format message end here; the address box gets
            // focus so the user can correct it.
            Validater.ShowMsgBox(this, msg);
            this.txtAddress.Focus();
            return false;
        }

        private void txtAddress_TextChanged(object sender, EventArgs e)
        {
            CheckByteCount(this.lblAddress, this.lblAddressByteCount, this.txtAddress, this.AddressMaxLen);
        }

        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            CheckByteCount(this.lblNote, this.lblNoteByteCount, this.txtNote, this.NoteMaxLen);
        }

        /// <summary>
        /// Counts UTF-8 bytes as FormEditBasicKeiho does. Over the limit, the field turns red and
        /// OK is disabled.
        /// </summary>
        private void CheckByteCount(Label title, Label info, TextBox txt, int max)
        {
            // Multi-byte text fills the limit faster. Each kana is 3 bytes, so a note of 10 kana
            // is 30 bytes (allowed), while 11 kana is 33 bytes and goes over 31.
            int len = Encoding.UTF8.GetBytes(txt.Text).Length;
            info.Text = string.Format("{0}byte / 最大{1}byte", len, max);

            if (len > max)
            {
                title.ForeColor = Color.Red;
                info.ForeColor = Color.Red;
                txt.BackColor = Color.Pink;
            }
            else
            {
                title.ForeColor = SystemColors.ControlText;
                info.ForeColor = SystemColors.ControlText;
                txt.BackColor = SystemColors.Window;
            }
            // Recomputed from both boxes rather than only txt. Otherwise, shortening one field
            // could re-enable OK while the other is still over its limit.
            this.btnOK.Enabled = Encoding.UTF8.GetBytes(this.txtAddress.Text).Length <= this.AddressMaxLen
                && Encoding.UTF8.GetBytes(this.txtNote.Text).Length <= this.NoteMaxLen;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Filter check boxes sit four per row at x = 12 + (i%4)*124 and y = 108 + (i/4)*48; for
        /// example i=5 lands at (136, 156). Enter triggers OK and its validation through
        /// AcceptButton, and Esc maps to btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.lblType = new Label();
            this.cmbType = new ComboBox();
            this.lblAddress = new Label();
            this.lblAddressByteCount = new Label();
            this.txtAddress = new TextBox();
            this.lblNote = new Label();
            this.lblNoteByteCount = new Label();
            this.txtNote = new TextBox();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.chkData = new CheckBox();
            this.chkTeiki = new CheckBox();
            this.chkLine = new CheckBox();
            this.chkKeihoDefault = new CheckBox();
            this.chkKeihoItem = new CheckBox[KeihoList.MaxCount];
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblTitle.ForeColor = Color.Red;
            this.lblTitle.Location = new Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0xa6, 0x15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "宛先アドレス ( 1-1 ) の編集";
            this.btnOK.Location = new Point(0x124, 0x214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x72, 0x20);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "設定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x198, 0x214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x72, 0x20);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "キャンセル(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(8, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xc7, 0x15);
            this.label1.TabIndex = 1;
            this.label1.Text = "＜＜宛先の情報＞＞";
            this.panel1.BackColor = Color.Beige;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblType);
            this.panel1.Controls.Add(this.cmbType);
            this.panel1.Controls.Add(this.lblAddress);
            this.panel1.Controls.Add(this.lblAddressByteCount);
            this.panel1.Controls.Add(this.txtAddress);
            this.panel1.Controls.Add(this.lblNote);
            this.panel1.Controls.Add(this.lblNoteByteCount);
            this.panel1.Controls.Add(this.txtNote);
            this.panel1.Location = new Point(8, 0x40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x207, 0xcc);
            this.panel1.TabIndex = 2;
            this.lblType.AutoSize = true;
            this.lblType.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblType.Location = new Point(12, 0x10);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(0x72, 20);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "宛先の種類：";
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] { "未使用", "TO", "CC", "BCC" });
            this.cmbType.Location = new Point(0x80, 12);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(0x60, 0x1b);
            this.cmbType.TabIndex = 1;
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblAddress.Location = new Point(12, 0x38);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(0x6c, 20);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "メールアドレス";
            this.lblAddressByteCount.Location = new Point(0x14c, 0x38);
            this.lblAddressByteCount.Name = "lblAddressByteCount";
            this.lblAddressByteCount.Size = new Size(0xab, 0x18);
            this.lblAddressByteCount.TabIndex = 3;
            this.lblAddressByteCount.Text = "0byte / 最大63byte";
            this.lblAddressByteCount.TextAlign = ContentAlignment.TopRight;
            this.txtAddress.Location = new Point(12, 0x50);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(0x1ef, 0x1b);
            this.txtAddress.TabIndex = 4;
            this.txtAddress.TextChanged += new EventHandler(this.txtAddress_TextChanged);
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblNote.Location = new Point(12, 0x80);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(0x36, 20);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "備考";
            this.lblNoteByteCount.Location = new Point(0x14c, 0x80);
            this.lblNoteByteCount.Name = "lblNoteByteCount";
            this.lblNoteByteCount.Size = new Size(0xab, 0x18);
            this.lblNoteByteCount.TabIndex = 6;
            this.lblNoteByteCount.Text = "0byte / 最大31byte";
            this.lblNoteByteCount.TextAlign = ContentAlignment.TopRight;
            this.txtNote.Location = new Point(12, 0x98);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new Size(0x1ef, 0x1b);
            this.txtNote.TabIndex = 7;
            this.txtNote.TextChanged += new EventHandler(this.txtNote_TextChanged);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.label2.ForeColor = Color.Blue;
            this.label2.Location = new Point(8, 0x114);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x109, 0x15);
            this.label2.TabIndex = 3;
            this.label2.Text = "＜＜通報する内容＞＞";
            this.panel2.BackColor = Color.Beige;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.chkData);
            this.panel2.Controls.Add(this.chkTeiki);
            this.panel2.Controls.Add(this.chkLine);
            this.panel2.Controls.Add(this.chkKeihoDefault);
            this.panel2.Location = new Point(8, 0x12c);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x207, 0xdc);
            this.panel2.TabIndex = 4;
            this.chkData.AutoSize = true;
            this.chkData.Location = new Point(12, 12);
            this.chkData.Name = "chkData";
            this.chkData.TabIndex = 0;
            this.chkData.Text = "データ送信";
            this.chkTeiki.AutoSize = true;
            this.chkTeiki.Location = new Point(0xa0, 12);
            this.chkTeiki.Name = "chkTeiki";
            this.chkTeiki.TabIndex = 1;
            this.chkTeiki.Text = "定期通報";
            this.chkLine.AutoSize = true;
            this.chkLine.Location = new Point(0x134, 12);
            this.chkLine.Name = "chkLine";
            this.chkLine.TabIndex = 2;
            this.chkLine.Text = "回線状態";
            this.chkKeihoDefault.AutoSize = true;
            this.chkKeihoDefault.Location = new Point(12, 0x3c);
            this.chkKeihoDefault.Name = "chkKeihoDefault";
            this.chkKeihoDefault.TabIndex = 3;
            this.chkKeihoDefault.Text = "警報（フィルタに該当しない警報）";
            // One check box per alarm filter, four to a row.
            for (int i = 0; i < this.chkKeihoItem.Length; i++)
            {
                var chk = new CheckBox();
                chk.AutoSize = true;
                chk.Location = new Point(12 + (i % 4) * 0x7c, 0x6c + (i / 4) * 0x30);
                chk.Name = "chkKeihoItem" + (i + 1);
                chk.TabIndex = 4 + i;
                chk.Text = "フィルタ" + (i + 1);
                this.chkKeihoItem[i] = chk;
                this.panel2.Controls.Add(chk);
            }
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x217, 0x239);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lblTitle);
            this.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormEditBasicRcpt";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "宛先アドレスの編集";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

/*
 * Builds a modal dialog that edits one KeihoItem alarm filter: the alarm source's node and
 * channel, a name, and a mail subject and body. The constructor copies the model into the text
 * boxes through private properties that convert between stored and displayed forms, then refreshes
 * the byte counters. While the user types, KeyPress handlers filter the node and channel boxes,
 * and TextChanged handlers recheck the UTF-8 byte limits, which also enable or disable OK. On OK,
 * the validators run in field order, the body's trailing line breaks are normalized, every field
 * is written back to the model, and the model's update notification is raised. Cancel returns
 * DialogResult.Cancel through the form's CancelButton and leaves the model unchanged.
 */
using DTUCon.Src.Model;
using DTUCon.Src.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DTUCon
{
    public class FormEditBasicKeiho : Form
    {
        /// <summary>
        /// The item being edited; it is written only in btnOK_Click, after every validator has
        /// passed.
        /// </summary>
        private KeihoItem model;

        private IContainer components;
        private Label lblTitle;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private Panel panel1;
        private Label lblFilterNameByteCount;
        private TextBox txtFilterName;
        private Label lblFilterName;
        private Label label3;
        private TextBox txtChNum;
        private Label label2;
        private TextBox txtNodeID;
        private Label lblMemo;
        private Label label4;
        private Panel panel2;
        private Label lblBodyByteCount;
        private TextBox txtBody;
        private Label lblBody;
        private Label lblSubjByteCount;
        private TextBox txtSubj;
        private Label lblSubj;
        private Label label5;

        public FormEditBasicKeiho(KeihoItem model)
        {
            InitializeComponent();

            this.model = model;
            this.lblMemo.Text = "";
            // Index is zero-based, so the title shows it plus one: index 0 appears as "( 1 )".
            this.lblTitle.Text = string.Format("警報フィルタ番号 ( {0} ) の編集", model.Index + 1);
            this.NodeID = model.KeihoSrc.NodeID;
            this.ChNum = model.KeihoSrc.ChNum;
            this.FilterName = model.Name;
            this.Subj = model.Subj;
            this.Body = model.Body;

            // Setting Text raises TextChanged only when the value changes; an empty body leaves
            // the designer's placeholder count in place. These calls refresh all three counters
            // and the OK state whatever the values are.
            CheckByteCount(this.lblFilterName, this.lblFilterNameByteCount, this.txtFilterName, this.FilterNameMaxLen);
            CheckByteCount(this.lblSubj, this.lblSubjByteCount, this.txtSubj, this.SubjMaxLen);
            CheckByteCount(this.lblBody, this.lblBodyByteCount, this.txtBody, this.BodyMaxLen);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each validator shows its own message box. The first failure returns and leaves the
            // dialog open with the model untouched.
            if (ValidateNodeID() == false)
            {
                return;
            }
            if (ValidateChNum() == false)
            {
                return;
            }
            if (ValidateFilterName() == false)
            {
                return;
            }
            if (ValidateSubj() == false)
            {
                return;
            }
            if (ValidateBody() == false)
            {
                return;
            }

            // Strips every trailing CRLF pair, then appends exactly one. For example,
            // "abc\r\n\r\n" becomes "abc" and then "abc\r\n". A body of only line breaks becomes a
            // single "\r\n". An empty body stays empty.
            if (this.txtBody.Text.Length > 0)
            {
                while (true)
                {
                    int c = this.txtBody.Text.Length;
                    if (c >= 2)
                    {
                        if (this.txtBody.Text.Substring(c - 2, 2) == "\r\n")
                        {
                            this.txtBody.Text = this.txtBody.Text.Substring(0, c - 2);
                            continue;
                        }
                    }
                    break;
                }
                this.txtBody.AppendText("\r\n");
            }

            // Written only after the checks above pass. Body converts each CRLF to "~%" on the way
            // out.
            model.KeihoSrc.NodeID = this.NodeID;
            model.KeihoSrc.ChNum = this.ChNum;
            model.Name = this.FilterName;
            model.Subj = this.Subj;
            model.Body = this.Body;
            // Raised once, after all fields are assigned, so anything it notifies sees the
            // complete edit.
            model.OnNotifyUpdated();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtNodeID_Enter(object sender, EventArgs e)
        {
            this.lblMemo.Text = "－－【 無線端末番号 】－－\r\n親機（DTU）の場合は「0001」を入力してください。\r\n子機の場合は4桁の製造番号を入力してください。";
        }

        private void txtNodeID_Leave(object sender, EventArgs e)
        {
            this.lblMemo.Text = "";
        }

        private void txtChNum_Enter(object sender, EventArgs e)
        {
            this.lblMemo.Text = "－－【 チャンネル番号 】－－\r\nセンサーを接続したチャンネルの番号を入力してください。";
        }

        private void txtChNum_Leave(object sender, EventArgs e)
        {
            this.lblMemo.Text = "";
        }

        private void txtFilterName_Enter(object sender, EventArgs e)
        {
            this.lblMemo.Text = "－－【 識別名 】－－メモ\r\nセンサ名や現場名など任意の名前を付けることができます。";
        }

        private void txtFilterName_Leave(object sender, EventArgs e)
        {
            this.lblMemo.Text = "";
        }

        /// <summary>
        /// Removes the default button while the multiline body has focus, so Enter inserts a line
        /// break instead of clicking OK. The Leave handler restores it.
        /// </summary>
        private void txtBody_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = null;
        }

        private void txtBody_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = this.btnOK;
        }

        /// <summary>
        /// Parsed as hex, so "00A1" reads as 161. Empty or unparsable text yields
        /// KeihoSrc.EmptyNode. The setter shows EmptyNode as a blank box and any other value as
        /// four uppercase hex digits: 1 becomes "0001".
        /// </summary>
        private int NodeID
        {
            get
            {
                int v;
                if (int.TryParse(this.txtNodeID.Text, System.Globalization.NumberStyles.HexNumber, null, out v))
                {
                    return v;
                }
                else
                {
                    return KeihoSrc.EmptyNode;
                }
            }

            set
            {
                if (value == KeihoSrc.EmptyNode)
                {
                    this.txtNodeID.Text = "";
                }
                else
                {
                    this.txtNodeID.Text = value.ToString("X4");
                }
            }
        }

        private bool ValidateNodeID()
        {
            string msg = Validater.CheckEmpty(this.txtNodeID);
            if (msg == "")
            {
                // Any failure of the hex or range check is replaced by one fixed message giving
                // the allowed range, 0001 to FFEF.
                msg = Validater.CheckHex(this.txtNodeID, 0x0001, 0xFFEF);
                if (msg != "")
                {
                    msg = "製造番号は「0001」～「FFEF」の範囲で入力してください。";
                }
                else
                {
                    return true;
                }
            }
            Validater.ShowMsgBox(this, msg);
            return false;
        }

        private void txtNodeID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Upper-casing the key lets a to f through and shows them as A to F. Backspace (0x08)
            // passes. Every other key is swallowed by setting Handled.
            e.KeyChar = char.ToUpper(e.KeyChar);

            if (e.KeyChar == 0x08)
            {
                return;
            }
            if ('0' <= e.KeyChar && e.KeyChar <= '9')
            {
                return;
            }
            if ('A' <= e.KeyChar && e.KeyChar <= 'F')
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Stored zero-based and shown one-based: stored 0 shows as "1". The getter uses int.Parse,
        /// so it is read only after ValidateChNum has accepted 1 to 9, which gives 0 to 8.
        /// </summary>
        private int ChNum
        {
            get
            {
                return int.Parse(this.txtChNum.Text) - 1;
            }

            set
            {
                this.txtChNum.Text = (value + 1).ToString();
            }
        }

        private bool ValidateChNum()
        {
            string msg = Validater.CheckEmpty(this.txtChNum);
            if (msg == "")
            {
                msg = Validater.CheckInt(this.txtChNum, 1, 9);
                if (msg == "")
                {
                    return true;
                }
            }
            Validater.ShowMsgBox(this, msg);
            return false;
        }

        /// <summary>
        /// Accepts only decimal digits and backspace. The range is enforced on OK.
        /// </summary>
        private void txtChNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08)
            {
                return;
            }
            if ('0' <= e.KeyChar && e.KeyChar <= '9')
            {
                return;
            }
            e.Handled = true;
        }

        private string FilterName
        {
            get
            {
                return this.txtFilterName.Text;
            }

            set
            {
                this.txtFilterName.Text = value;
            }
        }

        /// <summary>
        /// Like SubjMaxLen and BodyMaxLen, this limit is in UTF-8 bytes, not characters.
        /// </summary>
        private int FilterNameMaxLen
        {
            get
            {
                return 55;
            }
        }

        private bool ValidateFilterName()
        {
            string msg = Validater.CheckEmpty(this.txtFilterName);
            if (msg == "")
            {
                return true;
            }
            Validater.ShowMsgBox(this, msg);
            return false;
        }

        private void txtFilterName_TextChanged(object sender, EventArgs e)
        {
            CheckByteCount(this.lblFilterName, this.lblFilterNameByteCount, this.txtFilterName, this.FilterNameMaxLen);
        }

        private string Subj
        {
            get
            {
                return this.txtSubj.Text;
            }

            set
            {
                this.txtSubj.Text = value;
            }
        }

        private int SubjMaxLen
        {
            get
            {
                return 63;
            }
        }

        /// <summary>
        /// An empty subject is accepted; the note under it says a default subject is then used. The
        /// length limit is enforced only by OK being disabled.
        /// </summary>
        private bool ValidateSubj()
        {
            return true;
        }

        private void txtSubj_TextChanged(object sender, EventArgs e)
        {
            CheckByteCount(this.lblSubj, this.lblSubjByteCount, this.txtSubj, this.SubjMaxLen);
        }

        /// <summary>
        /// Line breaks are stored as "~%" and shown as CRLF: "a~%b" displays as two lines. Both
        /// forms are two bytes, so the count taken on the display text equals the stored length.
        /// </summary>
        private string Body
        {
            get
            {
                return this.txtBody.Text.Replace("\r\n", "~%");
            }

            set
            {
                this.txtBody.Text = value.Replace("~%", "\r\n");
            }
        }

        private int BodyMaxLen
        {
            get
            {
                return 127;
            }
        }

        private bool ValidateBody()
        {
            return true;
        }

        private void txtBody_TextChanged(object sender, EventArgs e)
        {
            CheckByteCount(this.lblBody, this.lblBodyByteCount, this.txtBody, this.BodyMaxLen);
        }

        /// <summary>
        /// Counts UTF-8 bytes, not characters: a kana or kanji takes 3 bytes, so the 55-byte name
        /// limit fits 18 of them. Over the limit, the field turns red and OK is disabled until all
        /// three fields are within their limits.
        /// </summary>
        private void CheckByteCount(Label title, Label info, TextBox txt, int max)
        {
            // Counted on the current text, not the stored form. Exactly max bytes is still within
            // the limit.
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
            // All three fields are recomputed, not just the one that changed, so fixing one field
            // cannot enable OK while another is still over its limit.
            this.btnOK.Enabled = Encoding.UTF8.GetBytes(this.txtFilterName.Text).Length <= this.FilterNameMaxLen
                && Encoding.UTF8.GetBytes(this.txtSubj.Text).Length <= this.SubjMaxLen
                && Encoding.UTF8.GetBytes(this.txtBody.Text).Length <= this.BodyMaxLen;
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
        /// Creates the controls and wires the Enter, Leave, KeyPress and TextChanged handlers.
        /// Placeholder texts such as "0001", "S-1" and the sample byte counts are replaced by the
        /// constructor. OK is the default button and Cancel is the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.lblMemo = new Label();
            this.lblFilterNameByteCount = new Label();
            this.txtFilterName = new TextBox();
            this.lblFilterName = new Label();
            this.label3 = new Label();
            this.txtChNum = new TextBox();
            this.label2 = new Label();
            this.txtNodeID = new TextBox();
            this.label4 = new Label();
            this.panel2 = new Panel();
            this.label5 = new Label();
            this.lblBodyByteCount = new Label();
            this.txtBody = new TextBox();
            this.lblBody = new Label();
            this.lblSubjByteCount = new Label();
            this.txtSubj = new TextBox();
            this.lblSubj = new Label();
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
            this.lblTitle.Text = "フィルタ番号 ( 1 ) の編集";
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
            this.label1.Text = "＜＜警報発生元の情報＞＞";
            this.panel1.BackColor = Color.Beige;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblMemo);
            this.panel1.Controls.Add(this.lblFilterNameByteCount);
            this.panel1.Controls.Add(this.txtFilterName);
            this.panel1.Controls.Add(this.lblFilterName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtChNum);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtNodeID);
            this.panel1.Location = new Point(8, 0x40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x207, 0xa4);
            this.panel1.TabIndex = 2;
            this.lblMemo.BorderStyle = BorderStyle.Fixed3D;
            this.lblMemo.Font = new Font("Yu Gothic UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.lblMemo.ForeColor = Color.DarkRed;
            this.lblMemo.Location = new Point(180, 8);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new Size(320, 0x48);
            this.lblMemo.TabIndex = 4;
            this.lblMemo.Text = "メモ";
            this.lblFilterNameByteCount.ForeColor = SystemColors.ControlText;
            this.lblFilterNameByteCount.Location = new Point(0x14c, 0x58);
            this.lblFilterNameByteCount.Name = "lblFilterNameByteCount";
            this.lblFilterNameByteCount.Size = new Size(0xab, 0x18);
            this.lblFilterNameByteCount.TabIndex = 6;
            this.lblFilterNameByteCount.Text = "10byte / 最大55byte";
            this.lblFilterNameByteCount.TextAlign = ContentAlignment.TopRight;
            this.txtFilterName.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.txtFilterName.Location = new Point(12, 0x70);
            this.txtFilterName.Name = "txtFilterName";
            this.txtFilterName.Size = new Size(0x1ef, 0x1b);
            this.txtFilterName.TabIndex = 7;
            this.txtFilterName.Text = "S-1";
            this.txtFilterName.TextChanged += new EventHandler(this.txtFilterName_TextChanged);
            this.txtFilterName.Enter += new EventHandler(this.txtFilterName_Enter);
            this.txtFilterName.Leave += new EventHandler(this.txtFilterName_Leave);
            this.lblFilterName.AutoSize = true;
            this.lblFilterName.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblFilterName.ForeColor = SystemColors.ControlText;
            this.lblFilterName.Location = new Point(12, 0x58);
            this.lblFilterName.Name = "lblFilterName";
            this.lblFilterName.Size = new Size(0x36, 20);
            this.lblFilterName.TabIndex = 5;
            this.lblFilterName.Text = "識別名";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.label3.ForeColor = SystemColors.ControlText;
            this.label3.Location = new Point(12, 0x30);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x72, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "チャンネル番号：";
            this.txtChNum.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.txtChNum.Location = new Point(0x80, 0x2c);
            this.txtChNum.Name = "txtChNum";
            this.txtChNum.Size = new Size(0x2b, 0x1b);
            this.txtChNum.TabIndex = 3;
            this.txtChNum.Text = "1";
            this.txtChNum.Enter += new EventHandler(this.txtChNum_Enter);
            this.txtChNum.Leave += new EventHandler(this.txtChNum_Leave);
            this.txtChNum.KeyPress += new KeyPressEventHandler(this.txtChNum_KeyPress);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(12, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x72, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "無線端末番号：";
            this.txtNodeID.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.txtNodeID.Location = new Point(0x80, 12);
            this.txtNodeID.Name = "txtNodeID";
            this.txtNodeID.Size = new Size(0x2b, 0x1b);
            this.txtNodeID.TabIndex = 1;
            this.txtNodeID.Text = "0001";
            this.txtNodeID.Enter += new EventHandler(this.txtNodeID_Enter);
            this.txtNodeID.Leave += new EventHandler(this.txtNodeID_Leave);
            this.txtNodeID.KeyPress += new KeyPressEventHandler(this.txtNodeID_KeyPress);
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Yu Gothic UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.label4.ForeColor = Color.Blue;
            this.label4.Location = new Point(8, 0xec);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x109, 0x15);
            this.label4.TabIndex = 3;
            this.label4.Text = "＜＜通報メールのカスタムメッセージ＞＞";
            this.panel2.BackColor = Color.Beige;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.lblBodyByteCount);
            this.panel2.Controls.Add(this.txtBody);
            this.panel2.Controls.Add(this.lblBody);
            this.panel2.Controls.Add(this.lblSubjByteCount);
            this.panel2.Controls.Add(this.txtSubj);
            this.panel2.Controls.Add(this.lblSubj);
            this.panel2.Location = new Point(8, 260);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x207, 0x10c);
            this.panel2.TabIndex = 4;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(12, 0x48);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x117, 20);
            this.label5.TabIndex = 7;
            this.label5.Text = "※空欄の場合は既定の件名で送信されます。";
            this.lblBodyByteCount.Location = new Point(0x14c, 0x70);
            this.lblBodyByteCount.Name = "lblBodyByteCount";
            this.lblBodyByteCount.Size = new Size(0xab, 0x18);
            this.lblBodyByteCount.TabIndex = 4;
            this.lblBodyByteCount.Text = "10byte / 最大55byte";
            this.lblBodyByteCount.TextAlign = ContentAlignment.TopRight;
            this.txtBody.Location = new Point(12, 0x88);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ScrollBars = ScrollBars.Vertical;
            this.txtBody.Size = new Size(0x1ef, 0x74);
            this.txtBody.TabIndex = 5;
            this.txtBody.TextChanged += new EventHandler(this.txtBody_TextChanged);
            this.txtBody.Enter += new EventHandler(this.txtBody_Enter);
            this.txtBody.Leave += new EventHandler(this.txtBody_Leave);
            this.lblBody.AutoSize = true;
            this.lblBody.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblBody.Location = new Point(12, 0x70);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new Size(0x60, 20);
            this.lblBody.TabIndex = 3;
            this.lblBody.Text = "本文メッセージ";
            this.lblSubjByteCount.Location = new Point(0x14c, 12);
            this.lblSubjByteCount.Name = "lblSubjByteCount";
            this.lblSubjByteCount.Size = new Size(0xab, 0x18);
            this.lblSubjByteCount.TabIndex = 1;
            this.lblSubjByteCount.Text = "10byte / 最大55byte";
            this.lblSubjByteCount.TextAlign = ContentAlignment.TopRight;
            this.txtSubj.Location = new Point(12, 0x24);
            this.txtSubj.Name = "txtSubj";
            this.txtSubj.Size = new Size(0x1ef, 0x1b);
            this.txtSubj.TabIndex = 2;
            this.txtSubj.Text = "警報が発生しました";
            this.txtSubj.TextChanged += new EventHandler(this.txtSubj_TextChanged);
            this.lblSubj.AutoSize = true;
            this.lblSubj.Font = new Font("Yu Gothic UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0x80);
            this.lblSubj.Location = new Point(12, 12);
            this.lblSubj.Name = "lblSubj";
            this.lblSubj.Size = new Size(0x49, 20);
            this.lblSubj.TabIndex = 0;
            this.lblSubj.Text = "メール件名";
            this.AcceptButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x217, 0x239);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.label4);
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
            base.Name = "FormEditBasicKeiho";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "警報フィルタの編集";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

/*
 * Collects one rollback entry through a modal dialog without writing to any model. The constructor
 * loads the serial number and counts A and B as decimal text. OK checks each box in turn with
 * Check, stops at the first failure, and only then parses the values into SerialNum, ValueA and
 * ValueB. The caller reads those properties after ShowDialog returns OK; if the dialog is
 * cancelled they keep their default of 0. While typing, every box accepts only digits and
 * backspace.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Dialog for one rollback entry: the logger serial number and the counts A and B. The
	/// values are read from SerialNum, ValueA and ValueB after DialogResult.OK.
	/// </summary>
	public class FormEditRmtRollBack : Form
	{
		private IContainer	components;
		private Label		lblTitle;
		private Label		label1;
		private TextBox		txtSerialNum;
		private Label		label2;
		private TextBox		txtValueA;
		private Label		label3;
		private TextBox		txtValueB;
		private Button		btnOK;
		private Button		btnCancel;

		/// <summary>
		/// caller is the page that opens the dialog; a serial of 0 starts with an empty box.
		/// </summary>
		public FormEditRmtRollBack (int serialNum, int valueA, int valueB, Type caller)
		{
			InitializeComponent ();

			// A serial of 0 shows as blank, so the empty check on OK forces a value. The counts
			// always show their number, 0 included.
			txtSerialNum.Text	= (serialNum == 0) ? "" : serialNum.ToString ();
			txtValueA.Text		= valueA.ToString ();
			txtValueB.Text		= valueB.ToString ();
		}

		/// <summary>
		/// These three are set only in btnOK_Click, after all three boxes have passed Check.
		/// </summary>
		public int SerialNum { get; private set; }
		public int ValueA { get; private set; }
		public int ValueB { get; private set; }

		private void btnOK_Click (object sender, EventArgs e)
		{
			// The checks run in the order serial, A, B. Only the first failing box gets a message
			// and focus, and the boxes after it are not checked.
			if (Check (txtSerialNum, "製造番号", 1, 99999999) == false) {
				return;
			}
			if (Check (txtValueA, "巻き戻し個数(A)", 0, 65535) == false) {
				return;
			}
			if (Check (txtValueB, "巻き戻し個数(B)", 0, 65535) == false) {
				return;
			}

			SerialNum	= int.Parse (txtSerialNum.Text);
			ValueA		= int.Parse (txtValueA.Text);
			ValueB		= int.Parse (txtValueB.Text);

			DialogResult = DialogResult.OK;
			Close ();
		}

		private bool Check (TextBox txt, string name, int min, int max)
		{
			// The range check runs only when the box is not empty; an empty message string means
			// the check passed. On failure the message is prefixed with the field name and a
			// full-width colon, for example "巻き戻し個数(A)：" followed by the message, and focus goes
			// back to that box.
			string msg = Validater.CheckEmpty (txt);
			if (msg == "") {
				msg = Validater.CheckInt (txt, min, max);
			}
			if (msg == "") {
				return true;
			}
			Validater.ShowMsgBox (this, name + "：" + msg);
			txt.Focus ();
			return false;
		}

		private void txtNumber_KeyPress (object sender, KeyPressEventArgs e)
		{
			// There is no minus sign, so a negative value cannot be typed. Pasted text skips this
			// handler and is caught by Check.
			if (e.KeyChar == 0x08 || ('0' <= e.KeyChar && e.KeyChar <= '9')) {
				return;
			}
			e.Handled = true;
		}

		// ==================================================================

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			lblTitle	= new Label ();
			label1		= new Label ();
			txtSerialNum	= new TextBox ();
			label2		= new Label ();
			txtValueA	= new TextBox ();
			label3		= new Label ();
			txtValueB	= new TextBox ();
			btnOK		= new Button ();
			btnCancel	= new Button ();
			SuspendLayout ();

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (12, 12);
			lblTitle.Name		= "lblTitle";
			lblTitle.Text		= "データ取得位置の巻き戻し";

			// label1
			label1.AutoSize		= true;
			label1.Location		= new Point (12, 52);
			label1.Name		= "label1";
			label1.Text		= "製造番号";

			// txtSerialNum
			txtSerialNum.Location	= new Point (180, 48);
			// Eight digits hold the largest allowed serial number, 99999999.
			txtSerialNum.MaxLength	= 8;
			txtSerialNum.Name	= "txtSerialNum";
			txtSerialNum.Size	= new Size (120, 29);
			txtSerialNum.TabIndex	= 1;
			// All three boxes share this one handler.
			txtSerialNum.KeyPress	+= new KeyPressEventHandler (txtNumber_KeyPress);

			// label2
			label2.AutoSize		= true;
			label2.Location		= new Point (12, 92);
			label2.Name		= "label2";
			label2.Text		= "巻き戻し個数(A)";

			// txtValueA
			txtValueA.Location	= new Point (180, 88);
			// Five digits still allow 65536 to 99999, so Check's upper limit of 65535 is what
			// keeps the count in range.
			txtValueA.MaxLength	= 5;
			txtValueA.Name		= "txtValueA";
			txtValueA.Size		= new Size (120, 29);
			txtValueA.TabIndex	= 2;
			txtValueA.KeyPress	+= new KeyPressEventHandler (txtNumber_KeyPress);

			// label3
			label3.AutoSize		= true;
			label3.Location		= new Point (12, 132);
			label3.Name		= "label3";
			label3.Text		= "巻き戻し個数(B)";

			// txtValueB
			txtValueB.Location	= new Point (180, 128);
			txtValueB.MaxLength	= 5;
			txtValueB.Name		= "txtValueB";
			txtValueB.Size		= new Size (120, 29);
			txtValueB.TabIndex	= 3;
			txtValueB.KeyPress	+= new KeyPressEventHandler (txtNumber_KeyPress);

			// btnOK
			btnOK.Location		= new Point (112, 176);
			btnOK.Name		= "btnOK";
			btnOK.Size		= new Size (92, 32);
			btnOK.TabIndex		= 4;
			btnOK.Text		= "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click		+= new EventHandler (btnOK_Click);

			// btnCancel
			btnCancel.DialogResult	= DialogResult.Cancel;
			btnCancel.Location	= new Point (212, 176);
			btnCancel.Name		= "btnCancel";
			btnCancel.Size		= new Size (92, 32);
			btnCancel.TabIndex	= 5;
			btnCancel.Text		= "キャンセル";
			btnCancel.UseVisualStyleBackColor = true;

			// FormEditRmtRollBack
			AcceptButton		= btnOK;
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			CancelButton		= btnCancel;
			ClientSize		= new Size (320, 224);
			Controls.Add (lblTitle);
			Controls.Add (label1);
			Controls.Add (txtSerialNum);
			Controls.Add (label2);
			Controls.Add (txtValueA);
			Controls.Add (label3);
			Controls.Add (txtValueB);
			Controls.Add (btnOK);
			Controls.Add (btnCancel);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			FormBorderStyle		= FormBorderStyle.FixedDialog;
			MaximizeBox		= false;
			MinimizeBox		= false;
			Name			= "FormEditRmtRollBack";
			ShowInTaskbar		= false;
			StartPosition		= FormStartPosition.CenterParent;
			Text			= "巻き戻し個数の設定";
			ResumeLayout (false);
			PerformLayout ();
		}
	}
}

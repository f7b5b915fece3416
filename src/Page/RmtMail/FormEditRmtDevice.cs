/*
 * A dialog that loads an RmtDevice's four fields into text boxes. On OK it checks the mail address
 * first and then the serial number, and it stops at the first failure with a message box and focus
 * on that box. After both checks pass, all four fields are written back, OnNotifyUpdated is called
 * and the dialog closes with OK. Cancel, by the button or Esc, closes through the button's
 * DialogResult. CheckMailAddress is internal and static, takes any TextBox and holds no dialog
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Dialog that edits one RmtDevice in place. The model is only written when OK passes all
	/// checks.
	/// </summary>
	public class FormEditRmtDevice : Form
	{
		/// <summary>
		/// Held by reference: OK writes straight into the caller's object.
		/// </summary>
		private RmtDevice model;

		private IContainer	components;
		private Label		lblTitle;
		private Label		label1;
		private TextBox		txtMailAddress;
		private Label		label2;
		private TextBox		txtSerialNum;
		private Label		label3;
		private TextBox		txtDeviceName;
		private Label		label4;
		private TextBox		txtNote;
		private Button		btnOK;
		private Button		btnCancel;

		public FormEditRmtDevice (RmtDevice model)
		{
			InitializeComponent ();

			this.model = model;
			txtMailAddress.Text	= model.MailAddress;
			// A new device (serial 0) starts with an empty box rather than "0000".
			txtSerialNum.Text	= (model.SerialNum == 0) ? "" : model.SerialNum.ToString ("X4");
			txtDeviceName.Text	= model.DeviceName;
			txtNote.Text		= model.Note;
		}

		/// <summary>
		/// [メソッド] メールアドレスの書式チェック（未入力もエラー）
		/// </summary>
		/// <returns>正しい場合は ""、誤りの場合はメッセージ</returns>
		internal static string CheckMailAddress (TextBox txt)
		{
			// The Validater helpers return "" on success and a message otherwise, and this method
			// keeps the same convention.
			string msg = Validater.CheckEmpty (txt);
			if (msg != "") {
				return msg;
			}
			try {
				if (new System.Net.Mail.MailAddress (txt.Text).Address == txt.Text) {
					return "";
				}
			}
			catch (FormatException) {
			}
			// Reached both on a parse failure and on a parsed address that differs from the input.
			return "メールアドレスの形式が正しくありません。";
		}

		private void btnOK_Click (object sender, EventArgs e)
		{
			string msg = CheckMailAddress (txtMailAddress);
			if (msg != "") {
				Validater.ShowMsgBox (this, "メールアドレス：" + msg);
				txtMailAddress.Focus ();
				return;
			}
			// Emptiness is checked before the hex range, so an empty box gets the empty message;
			// the range check also covers text that reached the box without going through
			// KeyPress.
			msg = Validater.CheckEmpty (txtSerialNum);
			if (msg == "") {
				msg = Validater.CheckHex (txtSerialNum, 0x0000, 0xFFFF);
			}
			if (msg != "") {
				Validater.ShowMsgBox (this, "製造番号：" + msg);
				txtSerialNum.Focus ();
				return;
			}

			model.MailAddress	= txtMailAddress.Text;
			// The checks above leave only hex digits without a prefix: "5002" parses to 0x5002 =
			// 20482.
			model.SerialNum		= int.Parse (txtSerialNum.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
			model.DeviceName	= txtDeviceName.Text;
			model.Note		= txtNote.Text;
			// Called once, after all four fields are set, so listeners see the complete edit.
			model.OnNotifyUpdated ();

			// The dialog result is OK only through this path; the Cancel button supplies Cancel
			// through its own DialogResult.
			DialogResult = DialogResult.OK;
			Close ();
		}

		private void txtSerialNum_KeyPress (object sender, KeyPressEventArgs e)
		{
			// Hex digits only (lower case is raised), plus backspace.
			e.KeyChar = char.ToUpper (e.KeyChar);
			if (e.KeyChar == 0x08 || ('0' <= e.KeyChar && e.KeyChar <= '9') || ('A' <= e.KeyChar && e.KeyChar <= 'F')) {
				return;
			}
			// Every other character is dropped, including control characters other than backspace.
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
			txtMailAddress	= new TextBox ();
			label2		= new Label ();
			txtSerialNum	= new TextBox ();
			label3		= new Label ();
			txtDeviceName	= new TextBox ();
			label4		= new Label ();
			txtNote		= new TextBox ();
			btnOK		= new Button ();
			btnCancel	= new Button ();
			SuspendLayout ();

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (12, 12);
			lblTitle.Name		= "lblTitle";
			lblTitle.TabIndex	= 0;
			lblTitle.Text		= "遠隔制御を行うSW101-DTUの編集";

			// label1
			label1.AutoSize		= true;
			label1.Location		= new Point (12, 52);
			label1.Name		= "label1";
			label1.Text		= "メールアドレス";

			// txtMailAddress
			txtMailAddress.Location	= new Point (140, 48);
			txtMailAddress.MaxLength	= 255;
			txtMailAddress.Name	= "txtMailAddress";
			txtMailAddress.Size	= new Size (320, 29);
			txtMailAddress.TabIndex	= 1;

			// label2
			label2.AutoSize		= true;
			label2.Location		= new Point (12, 92);
			label2.Name		= "label2";
			label2.Text		= "製造番号";

			// txtSerialNum
			txtSerialNum.Location	= new Point (140, 88);
			// A limit of four characters matches the 0000–FFFF range checked on OK.
			txtSerialNum.MaxLength	= 4;
			txtSerialNum.Name	= "txtSerialNum";
			txtSerialNum.Size	= new Size (80, 29);
			txtSerialNum.TabIndex	= 2;
			txtSerialNum.KeyPress	+= new KeyPressEventHandler (txtSerialNum_KeyPress);

			// label3
			label3.AutoSize		= true;
			label3.Location		= new Point (12, 132);
			label3.Name		= "label3";
			label3.Text		= "識別名";

			// txtDeviceName
			txtDeviceName.Location	= new Point (140, 128);
			txtDeviceName.MaxLength	= 64;
			txtDeviceName.Name	= "txtDeviceName";
			txtDeviceName.Size	= new Size (320, 29);
			txtDeviceName.TabIndex	= 3;

			// label4
			label4.AutoSize		= true;
			label4.Location		= new Point (12, 172);
			label4.Name		= "label4";
			label4.Text		= "備考";

			// txtNote
			txtNote.Location	= new Point (140, 168);
			txtNote.MaxLength	= 255;
			txtNote.Name		= "txtNote";
			txtNote.Size		= new Size (320, 29);
			txtNote.TabIndex	= 4;

			// btnOK
			btnOK.Location		= new Point (268, 216);
			btnOK.Name		= "btnOK";
			btnOK.Size		= new Size (92, 32);
			btnOK.TabIndex		= 5;
			btnOK.Text		= "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click		+= new EventHandler (btnOK_Click);

			// btnCancel
			btnCancel.DialogResult	= DialogResult.Cancel;
			btnCancel.Location	= new Point (368, 216);
			btnCancel.Name		= "btnCancel";
			btnCancel.Size		= new Size (92, 32);
			btnCancel.TabIndex	= 6;
			btnCancel.Text		= "キャンセル";
			btnCancel.UseVisualStyleBackColor = true;

			// FormEditRmtDevice
			AcceptButton		= btnOK;
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			CancelButton		= btnCancel;
			ClientSize		= new Size (476, 264);
			Controls.Add (lblTitle);
			Controls.Add (label1);
			Controls.Add (txtMailAddress);
			Controls.Add (label2);
			Controls.Add (txtSerialNum);
			Controls.Add (label3);
			Controls.Add (txtDeviceName);
			Controls.Add (label4);
			Controls.Add (txtNote);
			Controls.Add (btnOK);
			Controls.Add (btnCancel);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			FormBorderStyle		= FormBorderStyle.FixedDialog;
			MaximizeBox		= false;
			MinimizeBox		= false;
			Name			= "FormEditRmtDevice";
			ShowInTaskbar		= false;
			StartPosition		= FormStartPosition.CenterParent;
			Text			= "遠隔制御を行うSW101-DTU";
			ResumeLayout (false);
			PerformLayout ();
		}
	}
}

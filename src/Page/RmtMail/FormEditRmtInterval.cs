/*
 * A dialog that edits a logger entry through combo indices. The constructor fills the choice lists
 * and then selects the model's values. OK checks only the serial number, converts the indices
 * back, writes every field and calls OnNotifyUpdated. Type and start mode are stored as enum
 * values equal to their combo indices. The SelectedIndexChanged handlers, attached in
 * InitializeComponent, enable interval B and the start hour only for Multi and Sitei. Those
 * handlers are attached before the constructor sets the first selection, so the enabled state is
 * correct as soon as the dialog opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Dialog that edits one logger entry (RmtTmSdIntervalParam) in place: kind, serial number,
	/// interval A (and B for Multi), start mode and start hour (for Sitei). The model is only
	/// written when OK passes all checks.
	/// </summary>
	public class FormEditRmtInterval : Form
	{
		/// <summary>
		/// 選択できる記録インターバル（分）
		/// </summary>
		internal static readonly int[] Intervals = { 1, 2, 5, 10, 15, 20, 30, 60, 120, 180, 240, 360, 720, 1440 };

		/// <summary>
		/// Held by reference: OK writes into the caller's object.
		/// </summary>
		private RmtTmSdIntervalParam model;

		private IContainer	components;
		private Label		lblTitle;
		private Label		label1;
		private ComboBox	cmbType;
		private Label		label2;
		private TextBox		txtSerialNum;
		private Label		label3;
		private ComboBox	cmbIntervalA;
		private Label		label4;
		private ComboBox	cmbIntervalB;
		private Label		label5;
		private ComboBox	cmbStartMode;
		private Label		label6;
		private ComboBox	cmbStartHour;
		private Button		btnOK;
		private Button		btnCancel;

		public FormEditRmtInterval (RmtTmSdIntervalParam model)
		{
			InitializeComponent ();

			// Items are added in enum order, because combo index i is treated as enum value i
			// here, in the handlers and in btnOK_Click.
			cmbType.Items.Add (TmSdType.Normal.GetText ());
			cmbType.Items.Add (TmSdType.Multi.GetText ());
			foreach (int v in Intervals) {
				cmbIntervalA.Items.Add (GetIntervalText (v));
				cmbIntervalB.Items.Add (GetIntervalText (v));
			}
			cmbStartMode.Items.Add (TmSdStartMode.Sokuji.GetText ());
			cmbStartMode.Items.Add (TmSdStartMode.Sitei.GetText ());
			for (int h = 0; h < 24; h++) {
				cmbStartHour.Items.Add (string.Format ("{0:00} 時", h));
			}

			this.model = model;
			// A Type outside the two listed values would make SelectedIndex throw
			// ArgumentOutOfRangeException.
			cmbType.SelectedIndex		= (int)model.Type;
			txtSerialNum.Text		= model.SerialNum;
			// A value that is not in the list falls back to the first choice.
			cmbIntervalA.SelectedIndex	= Math.Max (0, Array.IndexOf (Intervals, model.IntervalA));
			// For example, an IntervalB of 0, which OK stores for Normal entries, is not in the
			// list and shows as the first choice, 1 分.
			cmbIntervalB.SelectedIndex	= Math.Max (0, Array.IndexOf (Intervals, model.IntervalB));
			cmbStartMode.SelectedIndex	= (int)model.StartMode;
			// The value is clamped to 0–23, and the index equals the hour: -1 shows 00 時 and 30
			// shows 23 時.
			cmbStartHour.SelectedIndex	= Math.Min (Math.Max (0, model.StartHour), 23);
		}

		/// <summary>
		/// [メソッド] インターバルの表示（60分以上は時間）
		/// </summary>
		public static string GetIntervalText (int minutes)
		{
			// Integer division keeps whole hours: 120 gives "2 時間" and 1440 gives "24 時間". Every
			// listed value of 60 or more is a whole number of hours.
			if (minutes < 60) {
				return string.Format ("{0} 分", minutes);
			}
			return string.Format ("{0} 時間", minutes / 60);
		}

		private void btnOK_Click (object sender, EventArgs e)
		{
			// The upper bound 99999999 is the largest value that fits the 8-character box.
			string msg = Validater.CheckEmpty (txtSerialNum);
			if (msg == "") {
				msg = Validater.CheckInt (txtSerialNum, 1, 99999999);
			}
			if (msg != "") {
				Validater.ShowMsgBox (this, "製造番号：" + msg);
				txtSerialNum.Focus ();
				return;
			}

			model.Type		= TmSdTypeExt.GetEnum (cmbType.SelectedIndex);
			// The serial stays text, so leading zeros are kept as typed, as in "00012345".
			model.SerialNum		= txtSerialNum.Text;
			// SelectedIndex is never -1 here, because the constructor always sets a valid index
			// and DropDownList allows no free text.
			model.IntervalA		= Intervals[cmbIntervalA.SelectedIndex];
			// Interval B and the start hour mean something only for Multi and Sitei.
			model.IntervalB		= (model.Type == TmSdType.Multi) ? Intervals[cmbIntervalB.SelectedIndex] : 0;
			model.StartMode		= TmSdStartModeExt.GetEnum (cmbStartMode.SelectedIndex);
			model.StartHour		= (model.StartMode == TmSdStartMode.Sitei) ? cmbStartHour.SelectedIndex : 0;
			// Called once, after every field is set.
			model.OnNotifyUpdated ();

			DialogResult = DialogResult.OK;
			Close ();
		}

		private void cmbType_SelectedIndexChanged (object sender, EventArgs e)
		{
			// This also runs when the constructor sets the first selection, so a Normal entry
			// opens with interval B disabled.
			cmbIntervalB.Enabled = (cmbType.SelectedIndex == (int)TmSdType.Multi);
		}

		private void cmbStartMode_SelectedIndexChanged (object sender, EventArgs e)
		{
			// In the same way, Sokuji opens with the start hour disabled.
			cmbStartHour.Enabled = (cmbStartMode.SelectedIndex == (int)TmSdStartMode.Sitei);
		}

		private void txtSerialNum_KeyPress (object sender, KeyPressEventArgs e)
		{
			// Only digits and backspace pass; unlike the hex serial box, no case conversion is
			// needed.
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

		/// <summary>
		/// DropDownList limits each combo to its listed items, so SelectedIndex is the only input
		/// read from them.
		/// </summary>
		private ComboBox NewCombo (string name, int y, int tabIndex)
		{
			var cmb = new ComboBox ();
			cmb.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmb.Location		= new Point (160, y);
			cmb.Name		= name;
			cmb.Size		= new Size (180, 29);
			cmb.TabIndex		= tabIndex;
			return cmb;
		}

		private Label NewLabel (string text, int y)
		{
			var lbl = new Label ();
			lbl.AutoSize		= true;
			// The 4-pixel offset lines the label's text up with the control placed at the same y.
			lbl.Location		= new Point (12, y + 4);
			lbl.Text		= text;
			return lbl;
		}

		private void InitializeComponent ()
		{
			SuspendLayout ();

			// lblTitle
			lblTitle		= new Label ();
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (12, 12);
			lblTitle.Name		= "lblTitle";
			lblTitle.Text		= "データロガーの運用インターバル";

			label1			= NewLabel ("種類", 48);
			cmbType			= NewCombo ("cmbType", 48, 1);
			cmbType.SelectedIndexChanged	+= new EventHandler (cmbType_SelectedIndexChanged);

			label2			= NewLabel ("製造番号", 88);
			txtSerialNum		= new TextBox ();
			txtSerialNum.Location	= new Point (160, 88);
			txtSerialNum.MaxLength	= 8;
			txtSerialNum.Name	= "txtSerialNum";
			txtSerialNum.Size	= new Size (120, 29);
			txtSerialNum.TabIndex	= 2;
			txtSerialNum.KeyPress	+= new KeyPressEventHandler (txtSerialNum_KeyPress);

			label3			= NewLabel ("インターバルA", 128);
			cmbIntervalA		= NewCombo ("cmbIntervalA", 128, 3);

			label4			= NewLabel ("インターバルB", 168);
			cmbIntervalB		= NewCombo ("cmbIntervalB", 168, 4);

			label5			= NewLabel ("開始方法", 208);
			cmbStartMode		= NewCombo ("cmbStartMode", 208, 5);
			cmbStartMode.SelectedIndexChanged	+= new EventHandler (cmbStartMode_SelectedIndexChanged);

			label6			= NewLabel ("開始時刻", 248);
			cmbStartHour		= NewCombo ("cmbStartHour", 248, 6);

			// btnOK
			btnOK			= new Button ();
			btnOK.Location		= new Point (148, 296);
			btnOK.Name		= "btnOK";
			btnOK.Size		= new Size (92, 32);
			btnOK.TabIndex		= 7;
			btnOK.Text		= "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click		+= new EventHandler (btnOK_Click);

			// btnCancel
			btnCancel		= new Button ();
			btnCancel.DialogResult	= DialogResult.Cancel;
			btnCancel.Location	= new Point (248, 296);
			btnCancel.Name		= "btnCancel";
			btnCancel.Size		= new Size (92, 32);
			btnCancel.TabIndex	= 8;
			btnCancel.Text		= "キャンセル";
			btnCancel.UseVisualStyleBackColor = true;

			// FormEditRmtInterval
			AcceptButton		= btnOK;
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			CancelButton		= btnCancel;
			ClientSize		= new Size (356, 344);
			// All controls are added in one call; tab order comes from the TabIndex values, not
			// from this order.
			Controls.AddRange (new Control[] {
				lblTitle, label1, cmbType, label2, txtSerialNum, label3, cmbIntervalA,
				label4, cmbIntervalB, label5, cmbStartMode, label6, cmbStartHour, btnOK, btnCancel });
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			FormBorderStyle		= FormBorderStyle.FixedDialog;
			MaximizeBox		= false;
			MinimizeBox		= false;
			Name			= "FormEditRmtInterval";
			ShowInTaskbar		= false;
			StartPosition		= FormStartPosition.CenterParent;
			Text			= "データロガーの運用インターバル";
			ResumeLayout (false);
			PerformLayout ();
		}
	}
}

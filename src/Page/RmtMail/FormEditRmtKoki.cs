/*
 * Edits one RmtKokiParam through a modal dialog. The constructor fills both combo boxes from the
 * products and opeCodes arrays and loads the model's values as text. OK checks the serial number
 * and, for a DTK, the route, then writes all four fields back and calls OnNotifyUpdated. Each
 * combo index matches its array one-to-one, so a selection is turned back into a value by array
 * lookup. Serial numbers and route hops are shown and parsed as four-digit hex.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;
using DTUCon.Src.Util;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Dialog that edits one RmtKokiParam in place: node kind, serial number, operation and,
	/// for a DTK, the relay route. The model is only written when OK passes all checks.
	/// </summary>
	public class FormEditRmtKoki : Form
	{
		/// <summary>
		/// The order here sets the order of cmbProduct's items and maps each selected index back to
		/// a ProductID on OK.
		/// </summary>
		private static readonly ProductID[] products = { ProductID.DTK, ProductID.ALU, ProductID.ALK, ProductID.RPT };
		/// <summary>
		/// These are the values stored in model.OpeCode; cmbOpeCode holds GetOpeText of each, at
		/// the same index.
		/// </summary>
		private static readonly string[] opeCodes = { "ENABLE", "DISABLE", "DEL" };

		/// <summary>
		/// The caller's object; only btnOK_Click writes to it, so Cancel leaves it unchanged.
		/// </summary>
		private RmtKokiParam model;

		private IContainer	components;
		private Label		lblTitle;
		private Label		label1;
		private ComboBox	cmbProduct;
		private Label		label2;
		private TextBox		txtSerialNum;
		private Label		label3;
		private ComboBox	cmbOpeCode;
		private Label		label4;
		private TextBox		txtRoute;
		private Label		lblMemo;
		private Button		btnOK;
		private Button		btnCancel;

		public FormEditRmtKoki (RmtKokiParam model)
		{
			InitializeComponent ();

			foreach (ProductID p in products) {
				cmbProduct.Items.Add (p.GetText ());
			}
			foreach (string ope in opeCodes) {
				cmbOpeCode.Items.Add (GetOpeText (ope));
			}

			this.model = model;
			// An unknown product gives IndexOf -1, which Math.Max turns into 0, the first entry
			// (DTK). Setting SelectedIndex runs cmbProduct_SelectedIndexChanged, which sets
			// whether txtRoute is enabled.
			cmbProduct.SelectedIndex	= Math.Max (0, Array.IndexOf (products, model.Product));
			// A serial of 0 shows as blank, so the empty check on OK forces a value to be entered;
			// 0x1A shows as "001A".
			txtSerialNum.Text		= (model.SerialNum == 0) ? "" : model.SerialNum.ToString ("X4");
			cmbOpeCode.SelectedIndex	= Math.Max (0, Array.IndexOf (opeCodes, model.OpeCode));
			// The hops are joined with spaces, so {0x12, 0x3F} shows as "0012 003F", which the
			// split on OK reads back.
			txtRoute.Text			= (model.RadioRoute == null) ? "" : string.Join (" ", Array.ConvertAll (model.RadioRoute, x => x.ToString ("X4")));
		}

		/// <summary>
		/// [メソッド] 操作コードの表示名
		/// </summary>
		public static string GetOpeText (string opeCode)
		{
			// Any other code gives an empty string, so the combo or list row shows blank.
			switch (opeCode) {
				case "ENABLE":	return "有効にする";
				case "DISABLE":	return "無効にする";
				case "DEL":	return "登録を削除";
			}
			return "";
		}

		private void btnOK_Click (object sender, EventArgs e)
		{
			// The hex range check runs only when the box is not empty; an empty message string
			// means the check passed.
			string msg = Validater.CheckEmpty (txtSerialNum);
			if (msg == "") {
				msg = Validater.CheckHex (txtSerialNum, 0x0001, 0xFFEF);
			}
			if (msg != "") {
				Validater.ShowMsgBox (this, "製造番号：" + msg);
				txtSerialNum.Focus ();
				return;
			}

			// The route applies to a DTK only; blank means a directly connected node.
			int[] route = null;
			ProductID product = products[cmbProduct.SelectedIndex];
			// Space, comma, '-' and '>' all separate hops, so both "0012 003F" and the list's
			// "0012 -> 003F" form parse. RemoveEmptyEntries drops the gaps between separators, so
			// "12->3F" gives "12" and "3F".
			string[] ids = txtRoute.Text.Split (new char[] { ' ', ',', '-', '>' }, StringSplitOptions.RemoveEmptyEntries);
			// For any other product, or a blank box, route stays null and any text in the box is
			// dropped.
			if (product == ProductID.DTK && ids.Length > 0) {
				route = new int[ids.Length];
				for (int i = 0; i < ids.Length; i++) {
					// AllowHexSpecifier takes bare hex digits with no "0x" prefix. "FFF0" parses
					// to 0xFFF0, which is above 0xFFEF and is rejected like text that does not
					// parse.
					if (int.TryParse (ids[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out route[i]) == false
						|| route[i] < 0x0001 || 0xFFEF < route[i]) {
						Validater.ShowMsgBox (this, "経由ルート：中継する子機の製造番号を「0001」～「FFEF」の16進数で、空白で区切って入力してください。");
						txtRoute.Focus ();
						return;
					}
				}
			}

			// The model is written only after every check has passed, so a rejected entry leaves
			// it unchanged.
			model.Product		= product;
			model.SerialNum		= int.Parse (txtSerialNum.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
			model.OpeCode		= opeCodes[cmbOpeCode.SelectedIndex];
			model.RadioRoute	= route;
			// Called after all four fields are set, so it follows one complete update.
			model.OnNotifyUpdated ();

			// Setting DialogResult before Close makes ShowDialog return OK.
			DialogResult = DialogResult.OK;
			Close ();
		}

		private void cmbProduct_SelectedIndexChanged (object sender, EventArgs e)
		{
			// Only a DTK can take a route. Text left in a disabled box stays there but is ignored
			// on OK.
			txtRoute.Enabled = (products[cmbProduct.SelectedIndex] == ProductID.DTK);
		}

		private void txtSerialNum_KeyPress (object sender, KeyPressEventArgs e)
		{
			// Upper-casing lets lowercase hex be typed, so 'a' becomes 'A'. Backspace (0x08)
			// passes, and any other key is swallowed. Pasted text skips KeyPress, which is why OK
			// still checks the value.
			e.KeyChar = char.ToUpper (e.KeyChar);
			if (e.KeyChar == 0x08 || ('0' <= e.KeyChar && e.KeyChar <= '9') || ('A' <= e.KeyChar && e.KeyChar <= 'F')) {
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
			cmbProduct	= new ComboBox ();
			label2		= new Label ();
			txtSerialNum	= new TextBox ();
			label3		= new Label ();
			cmbOpeCode	= new ComboBox ();
			label4		= new Label ();
			txtRoute	= new TextBox ();
			lblMemo		= new Label ();
			btnOK		= new Button ();
			btnCancel	= new Button ();
			SuspendLayout ();

			// lblTitle
			lblTitle.AutoSize	= true;
			lblTitle.Font		= new Font ("Yu Gothic UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 128);
			lblTitle.Location	= new Point (12, 12);
			lblTitle.Name		= "lblTitle";
			lblTitle.Text		= "無線子機の設定変更";

			// label1
			label1.AutoSize		= true;
			label1.Location		= new Point (12, 52);
			label1.Name		= "label1";
			label1.Text		= "子機の種類";

			// cmbProduct
			cmbProduct.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmbProduct.Location	= new Point (140, 48);
			cmbProduct.Name		= "cmbProduct";
			cmbProduct.Size		= new Size (120, 29);
			cmbProduct.TabIndex	= 1;
			cmbProduct.SelectedIndexChanged	+= new EventHandler (cmbProduct_SelectedIndexChanged);

			// label2
			label2.AutoSize		= true;
			label2.Location		= new Point (12, 92);
			label2.Name		= "label2";
			label2.Text		= "製造番号";

			// txtSerialNum
			txtSerialNum.Location	= new Point (140, 88);
			// Four characters hold the largest serial number, FFEF.
			txtSerialNum.MaxLength	= 4;
			txtSerialNum.Name	= "txtSerialNum";
			txtSerialNum.Size	= new Size (80, 29);
			txtSerialNum.TabIndex	= 2;
			txtSerialNum.KeyPress	+= new KeyPressEventHandler (txtSerialNum_KeyPress);

			// label3
			label3.AutoSize		= true;
			label3.Location		= new Point (12, 132);
			label3.Name		= "label3";
			label3.Text		= "操作";

			// cmbOpeCode
			cmbOpeCode.DropDownStyle	= ComboBoxStyle.DropDownList;
			cmbOpeCode.Location	= new Point (140, 128);
			cmbOpeCode.Name		= "cmbOpeCode";
			cmbOpeCode.Size		= new Size (160, 29);
			cmbOpeCode.TabIndex	= 3;

			// label4
			label4.AutoSize		= true;
			label4.Location		= new Point (12, 172);
			label4.Name		= "label4";
			label4.Text		= "経由ルート";

			// txtRoute
			txtRoute.Location	= new Point (140, 168);
			txtRoute.MaxLength	= 100;
			txtRoute.Name		= "txtRoute";
			txtRoute.Size		= new Size (300, 29);
			txtRoute.TabIndex	= 4;

			// lblMemo
			lblMemo.Font		= new Font ("Yu Gothic UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
			lblMemo.Location	= new Point (140, 200);
			lblMemo.Name		= "lblMemo";
			lblMemo.Size		= new Size (300, 40);
			lblMemo.Text		= "DTKのみ。中継する子機の製造番号を親機側から順に空白で区切って入力します（直接接続は空欄）。";

			// btnOK
			btnOK.Location		= new Point (248, 248);
			btnOK.Name		= "btnOK";
			btnOK.Size		= new Size (92, 32);
			btnOK.TabIndex		= 5;
			btnOK.Text		= "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click		+= new EventHandler (btnOK_Click);

			// btnCancel
			btnCancel.DialogResult	= DialogResult.Cancel;
			btnCancel.Location	= new Point (348, 248);
			btnCancel.Name		= "btnCancel";
			btnCancel.Size		= new Size (92, 32);
			btnCancel.TabIndex	= 6;
			btnCancel.Text		= "キャンセル";
			btnCancel.UseVisualStyleBackColor = true;

			// FormEditRmtKoki
			AcceptButton		= btnOK;
			AutoScaleDimensions	= new SizeF (96F, 96F);
			AutoScaleMode		= AutoScaleMode.Dpi;
			CancelButton		= btnCancel;
			ClientSize		= new Size (456, 296);
			Controls.Add (lblTitle);
			Controls.Add (label1);
			Controls.Add (cmbProduct);
			Controls.Add (label2);
			Controls.Add (txtSerialNum);
			Controls.Add (label3);
			Controls.Add (cmbOpeCode);
			Controls.Add (label4);
			Controls.Add (txtRoute);
			Controls.Add (lblMemo);
			Controls.Add (btnOK);
			Controls.Add (btnCancel);
			Font			= new Font ("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
			FormBorderStyle		= FormBorderStyle.FixedDialog;
			MaximizeBox		= false;
			MinimizeBox		= false;
			Name			= "FormEditRmtKoki";
			ShowInTaskbar		= false;
			StartPosition		= FormStartPosition.CenterParent;
			Text			= "無線子機の設定変更";
			ResumeLayout (false);
			PerformLayout ();
		}
	}
}

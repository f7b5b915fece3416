using System;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// List view of the node entries of a RmtMailKoki. It follows the list through its
	/// events, turns the add / edit / delete buttons into requests and keeps the buttons enabled
	/// only when they apply (add stops at RmtParams.MaxCount).
	/// </summary>
	public class LViewKoki : LViewRmtParams<RmtKokiParam>
	{
		public LViewKoki() : base(4)
		{
		}

		#region イベント

		/// <summary>
		/// [イベント] 編集ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewKokiEventArgs> EditRequested;

		/// <summary>
		/// [イベント] 削除ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewKokiEventArgs> DelRequested;

		#endregion

		#region メソッド

		/// <summary>
		/// [メソッド] 表示するリストを結び付ける（前のリストからは外れる）
		/// </summary>
		public void Init(RmtMailKoki.RmtParams model)
		{
			if (this.model != null)
			{
				this.model.ItemAdded -= this.Model_ItemAdded;
				this.model.ItemDeleted -= this.Model_ItemDeleted;
				this.model.ListCleared -= this.Model_ListCleared;
			}
			this.model = model;
			this.model.ItemAdded += this.Model_ItemAdded;
			this.model.ItemDeleted += this.Model_ItemDeleted;
			this.model.ListCleared += this.Model_ListCleared;
			this.ShowItems(model.GetEnum());
		}

		#endregion

		#region 内部処理

		private void Model_ItemAdded(object sender, RmtMailKokiEventArgs e)
		{
			this.AddItems(e.Params);
		}

		private void Model_ItemDeleted(object sender, RmtMailKokiEventArgs e)
		{
			this.DelItems(e.Params);
		}

		protected override void OnEditRequested(RmtKokiParam[] items)
		{
			this.EditRequested?.Invoke(this, new LViewKokiEventArgs(items));
		}

		protected override void OnDelRequested(RmtKokiParam[] items)
		{
			this.DelRequested?.Invoke(this, new LViewKokiEventArgs(items));
		}

		protected override void Follow(RmtKokiParam item, bool on)
		{
			if (on)
			{
				item.ItemUpdated += this.Param_ItemUpdated;
			}
			else
			{
				item.ItemUpdated -= this.Param_ItemUpdated;
			}
		}

		protected override bool IsFull
		{
			get { return (this.model != null) && (this.model.Count() >= RmtMailKoki.RmtParams.MaxCount); }
		}

		protected override void SetRowText(ListViewItem row, RmtKokiParam item)
		{
			row.SubItems[0].Text = item.Product.GetText();
			row.SubItems[1].Text = item.SerialNum.ToString("X4");
			row.SubItems[2].Text = FormEditRmtKoki.GetOpeText(item.OpeCode);
			row.SubItems[3].Text = (item.RadioRoute == null) ? "" : string.Join(" -> ", Array.ConvertAll(item.RadioRoute, x => x.ToString("X4")));
		}

		private RmtMailKoki.RmtParams model;

		#endregion
	}

	/// <summary>
	/// Carries the entries of the selected rows.
	/// </summary>
	public class LViewKokiEventArgs : EventArgs
	{
		public LViewKokiEventArgs(RmtKokiParam[] obj)
		{
			this.Params = obj;
		}

		public RmtKokiParam[] Params { get; }
	}
}

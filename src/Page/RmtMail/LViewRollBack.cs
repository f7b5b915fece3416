using System;
using System.Windows.Forms;

using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// List view of the rollback entries of a RmtMailRollBack. It follows the list through its
	/// events, turns the add / edit / delete buttons into requests and keeps the buttons enabled
	/// only when they apply (add stops at RmtParams.MaxCount).
	/// </summary>
	public class LViewRollBack : LViewRmtParams<RmtTmSdRollBackParam>
	{
		public LViewRollBack() : base(3)
		{
		}

		#region イベント

		/// <summary>
		/// [イベント] 編集ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewRollBackEventArgs> EditRequested;

		/// <summary>
		/// [イベント] 削除ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewRollBackEventArgs> DelRequested;

		#endregion

		#region メソッド

		/// <summary>
		/// [メソッド] 表示するリストを結び付ける（前のリストからは外れる）
		/// </summary>
		public void Init(RmtMailRollBack.RmtParams model)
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

		private void Model_ItemAdded(object sender, RmtMailRollBackEventArgs e)
		{
			this.AddItems(e.Params);
		}

		private void Model_ItemDeleted(object sender, RmtMailRollBackEventArgs e)
		{
			this.DelItems(e.Params);
		}

		protected override void OnEditRequested(RmtTmSdRollBackParam[] items)
		{
			this.EditRequested?.Invoke(this, new LViewRollBackEventArgs(items));
		}

		protected override void OnDelRequested(RmtTmSdRollBackParam[] items)
		{
			this.DelRequested?.Invoke(this, new LViewRollBackEventArgs(items));
		}

		protected override void Follow(RmtTmSdRollBackParam item, bool on)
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
			get { return (this.model != null) && (this.model.Count() >= RmtMailRollBack.RmtParams.MaxCount); }
		}

		protected override void SetRowText(ListViewItem row, RmtTmSdRollBackParam item)
		{
			row.SubItems[0].Text = item.SerialNum.ToString();
			row.SubItems[1].Text = item.ValueA.ToString();
			row.SubItems[2].Text = item.ValueB.ToString();
		}

		private RmtMailRollBack.RmtParams model;

		#endregion
	}

	/// <summary>
	/// Carries the rollback entries of the selected rows.
	/// </summary>
	public class LViewRollBackEventArgs : EventArgs
	{
		public LViewRollBackEventArgs(RmtTmSdRollBackParam[] obj)
		{
			this.Params = obj;
		}

		public RmtTmSdRollBackParam[] Params { get; }
	}
}

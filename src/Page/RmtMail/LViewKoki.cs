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
	public class LViewKoki : ListView
	{
		#region イベント

		/// <summary>
		/// [イベント] 追加ボタン押下
		/// </summary>
		public event EventHandler AddRequested;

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

		public void SetAddButton(Button btn)
		{
			this.btnAdd = btn;
			btn.Click += (s, e) => this.AddRequested?.Invoke(this, EventArgs.Empty);
			this.RefreshButtons();
		}

		public void SetEditButton(Button btn)
		{
			this.btnEdit = btn;
			btn.Click += (s, e) => this.RequestEdit();
			this.RefreshButtons();
		}

		public void SetDelButton(Button btn)
		{
			this.btnDel = btn;
			btn.Click += (s, e) =>
			{
				if (this.SelectedItems.Count > 0)
				{
					this.DelRequested?.Invoke(this, new LViewKokiEventArgs(this.GetSelectedParams()));
				}
			};
			this.RefreshButtons();
		}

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

			this.BeginUpdate();
			this.ClearRows();
			foreach (var item in model.GetEnum())
			{
				this.AddRow(item);
			}
			this.EndUpdate();
			this.RefreshButtons();
		}

		#endregion

		#region 内部処理

		private void Model_ItemAdded(object sender, RmtMailKokiEventArgs e)
		{
			foreach (var item in e.Params)
			{
				this.AddRow(item);
			}
			this.RefreshButtons();
		}

		private void Model_ItemDeleted(object sender, RmtMailKokiEventArgs e)
		{
			foreach (var item in e.Params)
			{
				foreach (ListViewItem row in this.Items)
				{
					if (row.Tag == item)
					{
						item.ItemUpdated -= this.Param_ItemUpdated;
						this.Items.Remove(row);
						break;
					}
				}
			}
			this.RefreshButtons();
		}

		private void Model_ListCleared(object sender, EventArgs e)
		{
			this.ClearRows();
			this.RefreshButtons();
		}

		private void Param_ItemUpdated(object sender, EventArgs e)
		{
			foreach (ListViewItem row in this.Items)
			{
				if (row.Tag == sender)
				{
					this.SetRowText(row, (RmtKokiParam)sender);
				}
			}
		}

		private void AddRow(RmtKokiParam item)
		{
			var row = new ListViewItem(new string[] { "", "", "", "" });
			row.Tag = item;
			this.SetRowText(row, item);
			item.ItemUpdated += this.Param_ItemUpdated;
			this.Items.Add(row);
		}

		private void SetRowText(ListViewItem row, RmtKokiParam item)
		{
			row.SubItems[0].Text = item.Product.GetText();
			row.SubItems[1].Text = item.SerialNum.ToString("X4");
			row.SubItems[2].Text = FormEditRmtKoki.GetOpeText(item.OpeCode);
			row.SubItems[3].Text = (item.RadioRoute == null) ? "" : string.Join(" -> ", Array.ConvertAll(item.RadioRoute, x => x.ToString("X4")));
		}

		private void ClearRows()
		{
			foreach (ListViewItem row in this.Items)
			{
				((RmtKokiParam)row.Tag).ItemUpdated -= this.Param_ItemUpdated;
			}
			this.Items.Clear();
		}

		private RmtKokiParam[] GetSelectedParams()
		{
			var list = new RmtKokiParam[this.SelectedItems.Count];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = (RmtKokiParam)this.SelectedItems[i].Tag;
			}
			return list;
		}

		private void RequestEdit()
		{
			if (this.SelectedItems.Count > 0)
			{
				this.EditRequested?.Invoke(this, new LViewKokiEventArgs(this.GetSelectedParams()));
			}
		}

		private void RefreshButtons()
		{
			if (this.btnAdd != null)
			{
				this.btnAdd.Enabled = (this.model == null) || (this.model.Count() < RmtMailKoki.RmtParams.MaxCount);
			}
			if (this.btnEdit != null)
			{
				this.btnEdit.Enabled = this.SelectedItems.Count > 0;
			}
			if (this.btnDel != null)
			{
				this.btnDel.Enabled = this.SelectedItems.Count > 0;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			this.RefreshButtons();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			this.RequestEdit();
		}

		private RmtMailKoki.RmtParams model;
		private Button btnAdd;
		private Button btnEdit;
		private Button btnDel;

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

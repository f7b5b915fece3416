/*
 * Shared list-view logic for the remote-mail entry lists. Each row's Tag holds the entry it shows.
 * Subclasses supply the row text, the ItemUpdated subscription, the edit and delete notifications
 * and the full test. AddItems subscribes each entry it adds, and DelItems and ClearRows
 * unsubscribe each entry they remove, so every shown entry has one subscription. Each change of
 * rows or selection ends in RefreshButtons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// Base of the list views of a remote mail's entries (RollBack, Koki, Interval). It shows the
	/// entries as rows, follows each entry's ItemUpdated, turns the add / edit / delete buttons into
	/// requests and keeps the buttons enabled only when they apply (add stops when IsFull).
	/// </summary>
	public abstract class LViewRmtParams<TParam> : ListView where TParam : class
	{
		/// <summary>
		/// Every row is created with this many empty subitems, so SetRowText can index SubItems 0
		/// to columnCount-1.
		/// </summary>
		protected LViewRmtParams(int columnCount)
		{
			this.columnCount = columnCount;
		}

		#region イベント

		/// <summary>
		/// [イベント] 追加ボタン押下
		/// </summary>
		public event EventHandler AddRequested;

		#endregion

		#region メソッド

		public void SetAddButton(Button btn)
		{
			this.btnAdd = btn;
			// Add only raises AddRequested. Stopping at a full list is left to RefreshButtons,
			// which disables the button.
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
				// Guards a click that happens with no row selected, so no empty request is sent.
				if (this.SelectedItems.Count > 0)
				{
					this.OnDelRequested(this.GetSelectedParams());
				}
			};
			this.RefreshButtons();
		}

		#endregion

		#region 派生クラスが決める処理

		/// <summary>
		/// 編集要求（選択中の行）を通知する
		/// </summary>
		protected abstract void OnEditRequested(TParam[] items);

		/// <summary>
		/// 削除要求（選択中の行）を通知する
		/// </summary>
		protected abstract void OnDelRequested(TParam[] items);

		/// <summary>
		/// 行の表示テキストを設定する
		/// </summary>
		protected abstract void SetRowText(ListViewItem row, TParam item);

		/// <summary>
		/// 項目のItemUpdatedにParam_ItemUpdatedを付ける（on=false で外す）
		/// </summary>
		protected abstract void Follow(TParam item, bool on);

		/// <summary>
		/// リストが上限まで埋まっているか
		/// </summary>
		protected abstract bool IsFull { get; }

		#endregion

		#region 内部処理

		/// <summary>
		/// 行を作り直す（Initから呼ぶ）
		/// </summary>
		protected void ShowItems(IEnumerable<TParam> items)
		{
			// Redraw is held off while every row is rebuilt.
			this.BeginUpdate();
			this.ClearRows();
			this.AddItems(items);
			this.EndUpdate();
		}

		protected void AddItems(IEnumerable<TParam> items)
		{
			foreach (var item in items)
			{
				var row = new ListViewItem(Enumerable.Repeat("", this.columnCount).ToArray());
				row.Tag = item;
				this.SetRowText(row, item);
				this.Follow(item, true);
				this.Items.Add(row);
			}
			this.RefreshButtons();
		}

		protected void DelItems(IEnumerable<TParam> items)
		{
			foreach (var item in items)
			{
				foreach (ListViewItem row in this.Items)
				{
					// Entries are matched by reference. Only the first row holding the entry is
					// removed, and entries with no row are skipped.
					if (row.Tag == item)
					{
						this.Follow(item, false);
						this.Items.Remove(row);
						break;
					}
				}
			}
			this.RefreshButtons();
		}

		protected void Model_ListCleared(object sender, EventArgs e)
		{
			this.ClearRows();
			this.RefreshButtons();
		}

		protected void Param_ItemUpdated(object sender, EventArgs e)
		{
			foreach (ListViewItem row in this.Items)
			{
				// Only rows showing the entry that changed are rewritten.
				if (row.Tag == sender)
				{
					this.SetRowText(row, (TParam)sender);
				}
			}
		}

		private void ClearRows()
		{
			foreach (ListViewItem row in this.Items)
			{
				// Each entry is unsubscribed before its row goes, so a cleared entry no longer
				// rewrites rows.
				this.Follow((TParam)row.Tag, false);
			}
			this.Items.Clear();
		}

		private TParam[] GetSelectedParams()
		{
			var list = new TParam[this.SelectedItems.Count];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = (TParam)this.SelectedItems[i].Tag;
			}
			return list;
		}

		private void RequestEdit()
		{
			if (this.SelectedItems.Count > 0)
			{
				this.OnEditRequested(this.GetSelectedParams());
			}
		}

		private void RefreshButtons()
		{
			if (this.btnAdd != null)
			{
				// Add is enabled unless the list is full. Edit and delete need at least one
				// selected row.
				this.btnAdd.Enabled = !this.IsFull;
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
			// A double-click works like the edit button on the selected rows.
			this.RequestEdit();
		}

		private readonly int columnCount;
		private Button btnAdd;
		private Button btnEdit;
		private Button btnDel;

		#endregion
	}
}

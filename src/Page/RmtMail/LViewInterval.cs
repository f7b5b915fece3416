using System;
using System.Windows.Forms;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.Page.RmtMail
{
	/// <summary>
	/// List view of the logger entries of a RmtMailInterval. It follows the list through its
	/// events, turns the add / edit / delete buttons into requests and keeps the buttons enabled
	/// only when they apply (add stops at RmtTmSdParams.MaxCount).
	/// </summary>
	public class LViewInterval : LViewRmtParams<RmtTmSdIntervalParam>
	{
		public LViewInterval() : base(4)
		{
		}

		#region イベント

		/// <summary>
		/// [イベント] 編集ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewIntervalEventArgs> EditRequested;

		/// <summary>
		/// [イベント] 削除ボタン押下（選択中の行）
		/// </summary>
		public event EventHandler<LViewIntervalEventArgs> DelRequested;

		#endregion

		#region メソッド

		/// <summary>
		/// [メソッド] 表示するリストを結び付ける（前のリストからは外れる）
		/// </summary>
		public void Init(RmtMailInterval.RmtTmSdParams model)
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

		private void Model_ItemAdded(object sender, RmtMailIntervalEventArgs e)
		{
			this.AddItems(e.Params);
		}

		private void Model_ItemDeleted(object sender, RmtMailIntervalEventArgs e)
		{
			this.DelItems(e.Params);
		}

		protected override void OnEditRequested(RmtTmSdIntervalParam[] items)
		{
			this.EditRequested?.Invoke(this, new LViewIntervalEventArgs(items));
		}

		protected override void OnDelRequested(RmtTmSdIntervalParam[] items)
		{
			this.DelRequested?.Invoke(this, new LViewIntervalEventArgs(items));
		}

		protected override void Follow(RmtTmSdIntervalParam item, bool on)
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
			get { return (this.model != null) && (this.model.Count() >= RmtMailInterval.RmtTmSdParams.MaxCount); }
		}

		protected override void SetRowText(ListViewItem row, RmtTmSdIntervalParam item)
		{
			row.SubItems[0].Text = item.Type.GetText();
			row.SubItems[1].Text = item.SerialNum;
			row.SubItems[2].Text = (item.Type == TmSdType.Multi)
				? string.Format("{0} / {1}", FormEditRmtInterval.GetIntervalText(item.IntervalA), FormEditRmtInterval.GetIntervalText(item.IntervalB))
				: FormEditRmtInterval.GetIntervalText(item.IntervalA);
			row.SubItems[3].Text = (item.StartMode == TmSdStartMode.Sitei)
				? string.Format("{0}：{1:00}時開始", item.StartMode.GetText(), item.StartHour)
				: item.StartMode.GetText();
		}

		private RmtMailInterval.RmtTmSdParams model;

		#endregion
	}

	/// <summary>
	/// Carries the entries of the selected rows.
	/// </summary>
	public class LViewIntervalEventArgs : EventArgs
	{
		public LViewIntervalEventArgs(RmtTmSdIntervalParam[] obj)
		{
			this.Params = obj;
		}

		public RmtTmSdIntervalParam[] Params { get; }
	}
}

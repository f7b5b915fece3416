using System;
using System.Collections.Generic;
using System.IO;

using DTUCon.Src.IO;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// 遠隔制御の対象として登録したDTUの一覧
	/// </summary>
	/// <remarks>
	/// Kept on disk as RmtDeviceList.xml in the program's system path, like RmtAccount. Edits are
	/// not saved automatically: the page that changes the list calls Save.
	/// </remarks>
	public class RmtDeviceList
	{
		#region コンストラクタ

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public RmtDeviceList()
		{

		}

		#endregion

		#region 単項目の操作用メソッド

		/// <summary>
		/// 要素を追加する
		/// </summary>
		/// <param name="obj">追加する要素</param>
		public void Add(RmtDevice obj)
		{
			this.list.Add(obj);

			this.OnItemAdded(obj);
		}

		/// <summary>
		/// 要素を指定して削除する
		/// </summary>
		/// <param name="obj">削除する要素</param>
		public void Del(RmtDevice[] obj)
		{
			foreach (var item in obj)
			{
				this.list.Remove(item);
			}

			this.OnItemDeleted(obj);
		}

		/// <summary>
		/// リストを空にします
		/// </summary>
		public void Clear()
		{
			this.list.Clear();

			this.OnListCleared();
		}

		#endregion

		#region コレクション操作用メソッド

		/// <summary>
		/// 要素を取得する（呼び出し時点の複製、登録順）
		/// </summary>
		public IEnumerable<RmtDevice> GetEnum()
		{
			return this.list.ToArray();
		}

		/// <summary>
		/// [イベント] 単項目を追加した時に発生するイベント
		/// </summary>
		public event EventHandler<RmtDeviceListEventArgs> ItemAdded;
		private void OnItemAdded(RmtDevice obj)
		{
			this.ItemAdded?.Invoke(this, new RmtDeviceListEventArgs(new RmtDevice[1] { obj }));
		}

		/// <summary>
		/// [イベント] 単項目を削除した時に発生するイベント
		/// </summary>
		public event EventHandler<RmtDeviceListEventArgs> ItemDeleted;
		private void OnItemDeleted(RmtDevice[] obj)
		{
			this.ItemDeleted?.Invoke(this, new RmtDeviceListEventArgs(obj));
		}

		/// <summary>
		/// [イベント] オブジェクトが空になった時に発生するイベント
		/// </summary>
		public event EventHandler ListCleared;
		private void OnListCleared()
		{
			this.ListCleared?.Invoke(this, EventArgs.Empty);
		}

		private List<RmtDevice> list = new List<RmtDevice>();

		#endregion

		#region ファイル入出力

		/// <summary>
		/// ファイルから読み込む（ファイルが無ければ何もしない）
		/// </summary>
		public void Load()
		{
			var reader = new RmtDeviceListIO.FileReader(this);
			reader.Read(XmlFileName);
		}

		/// <summary>
		/// ファイルへ保存する
		/// </summary>
		public void Save()
		{
			var writer = new RmtDeviceListIO.FileWriter(this);
			writer.Write(XmlFileName);
		}

		private string XmlFileName
		{
			get { return Path.Combine(Program.GetSystemPath(), "RmtDeviceList.xml"); }
		}

		#endregion
	}
}

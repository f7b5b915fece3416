/*
 * Writes the three communication-setting sections to the DTU. Each method sends a "#Title" header
 * and that section's Set lines from the model in one DtuLink request. The methods are independent,
 * so the caller decides which to call. StatusInfo reports progress before each send, and on
 * success SerialNum takes the serial the device answered with.
 */
using System;
using System.Collections.Generic;

using DTUCon.Src.IO.DtuIO;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using DTUCon.Src.IO.Util;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO.DtuSettingIO
{
	/// <summary>
	/// DTUの通信設定を項目ごとに書く
	/// </summary>
	public class DtuSettingProviderWriter
	{
		#region プロパティ

		/// <summary>
		/// [プロパティ] 通信で読んだDTUの製造番号
		/// </summary>
		public int SerialNum { get; private set; }

		#endregion
		#region メソッド

		/// <summary>
		/// アクセスポイント設定を書く。成功は ""、失敗は画面に出すエラー文字列
		/// </summary>
		public string WriteAp(DtuSettingProviderAp model)
		{
			return(Write("アクセスポイント設定", new List<string>() {
				"#" + DtuCmdAp.Title,
				DtuCmdAp.SetApnText(model.Apn),
				DtuCmdAp.SetUserText(model.User),
				DtuCmdAp.SetPassText(model.Pass),
			}));
		}

		/// <summary>
		/// メール送信設定を書く
		/// </summary>
		public string WriteSmtp(DtuSettingProviderSmtp model)
		{
			return(Write("メール送信設定", new List<string>() {
				"#" + DtuCmdSmtp.Title,
				DtuCmdSmtp.SetFromAddressText(model.FromAddress),
				DtuCmdSmtp.SetServerNameText(model.ServerName),
				DtuCmdSmtp.SetPortText(model.Port),
				DtuCmdSmtp.SetIsUseAuthText(model.IsUseAuth),
				DtuCmdSmtp.SetUserText(model.User),
				DtuCmdSmtp.SetPassText(model.Pass),
			}));
		}

		/// <summary>
		/// メール受信設定を書く
		/// </summary>
		public string WritePop(DtuSettingProviderPop model)
		{
			return(Write("メール受信設定", new List<string>() {
				"#" + DtuCmdPop.Title,
				DtuCmdPop.SetServerNameText(model.ServerName),
				DtuCmdPop.SetPortText(model.Port),
				DtuCmdPop.SetUserText(model.User),
				DtuCmdPop.SetPassText(model.Pass),
			}));
		}

		/// <summary>
		/// Shared by all three Write methods: it reports progress, sends the lines as given, and
		/// returns "" or the error text from DtuLink.
		/// </summary>
		private string Write(string name, List<string> lines)
		{
			this.OnStatusInfo(name + "を書き込んでいます...");

			var link = new DtuLink();
			// The Set lines return no data worth keeping, so the answer is only checked for OK or
			// an error message.
			string err = link.Request(lines, null);
			if (err != "")
				return(err);

			this.SerialNum = link.SerialNum;
			return("");
		}

		#endregion
		#region イベント

		/// <summary>
		/// [イベント] 進捗の表示（ワーカースレッドから発生する）
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusInfo;
		private void OnStatusInfo(string text)
		{
			this.StatusInfo?.Invoke(this, new StatusEventArgs(text));
		}

		#endregion
	}
}

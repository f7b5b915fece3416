using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using DTUCon.Src.Model;

namespace DTUCon.Src.IO
{
	/// <summary>
	/// RmtDeviceList のXMLファイル入出力
	/// </summary>
	public static class RmtDeviceListIO
	{
		/// <summary>
		/// RmtDeviceList をXMLファイルから読み込む
		/// </summary>
		/// <remarks>
		/// A missing file leaves the list as it is. Otherwise the list is cleared and refilled
		/// with Add, in file order, so its events report the change; a missing element leaves
		/// that field null (SerialNum 0).
		/// </remarks>
		public class FileReader
		{
			private readonly RmtDeviceList model;

			public FileReader(RmtDeviceList model)
			{
				this.model = model;
			}

			public void Read(string path)
			{
				if (File.Exists(path) == false)
				{
					return;
				}

				var doc = new XmlDocument();
				doc.Load(path);

				var devices = new List<RmtDevice>();
				foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("RmtDevice"))
				{
					var device = new RmtDevice();
					device.MailAddress = node["MailAddress"]?.InnerText;
					device.DeviceName = node["DeviceName"]?.InnerText;
					device.Note = node["Note"]?.InnerText;
					int serialNum;
					if (node["SerialNum"] != null
						&& int.TryParse(node["SerialNum"].InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out serialNum))
					{
						device.SerialNum = serialNum;
					}
					devices.Add(device);
				}

				model.Clear();
				foreach (var device in devices)
				{
					model.Add(device);
				}
			}
		}

		/// <summary>
		/// RmtDeviceList をXMLファイルへ書き込む（フォルダが無ければ作成する）
		/// </summary>
		public class FileWriter
		{
			private readonly RmtDeviceList model;

			public FileWriter(RmtDeviceList model)
			{
				this.model = model;
			}

			public void Write(string path)
			{
				var doc = new XmlDocument();
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
				var root = doc.CreateElement("RmtDeviceList");
				doc.AppendChild(root);

				foreach (var device in model.GetEnum())
				{
					var node = doc.CreateElement("RmtDevice");
					AddText(node, "MailAddress", device.MailAddress);
					AddText(node, "SerialNum", device.SerialNum.ToString(CultureInfo.InvariantCulture));
					AddText(node, "DeviceName", device.DeviceName);
					AddText(node, "Note", device.Note);
					root.AppendChild(node);
				}

				Directory.CreateDirectory(Path.GetDirectoryName(path));
				doc.Save(path);
			}

			/// <summary>
			/// A null value writes no element, so reading it back gives null again.
			/// </summary>
			private static void AddText(XmlElement parent, string name, string value)
			{
				if (value == null)
				{
					return;
				}
				var node = parent.OwnerDocument.CreateElement(name);
				node.InnerText = value;
				parent.AppendChild(node);
			}
		}
	}
}

/*
 * Loads and saves RmtAccount settings as a flat XML file with one child element per property under
 * the root. FileReader overwrites only the properties whose element is present and, for typed
 * ones, parses, so values set before Read survive anything the file leaves out. FileWriter writes
 * every non-null property in a form the reader parses back: enum and bool as their ToString text,
 * and Port in invariant culture.
 */
using System.Globalization;
using System.IO;
using System.Xml;

using DTUCon.Src.Enum;
using DTUCon.Src.Model;

namespace DTUCon.Src.IO
{
	/// <summary>
	/// RmtAccount のXMLファイル入出力
	/// </summary>
	public static class RmtAccountIO
	{
		/// <summary>
		/// RmtAccount をXMLファイルから読み込む
		/// </summary>
		/// <remarks>
		/// A missing file, a missing element or a value that does not parse leaves the property
		/// at its current value.
		/// </remarks>
		public class FileReader
		{
			private readonly RmtAccount model;

			public FileReader(RmtAccount model)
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
				// A file that exists but is not well-formed XML makes Load throw, and no property
				// has been changed at that point.
				doc.Load(path);
				var root = doc.DocumentElement;

				XmlElement node;
				// Elements are looked up by name under the root, so their order in the file does
				// not matter.
				if ((node = root["FromAddress"]) != null)
				{
					model.FromAddress = node.InnerText;
				}
				if ((node = root["ReplyAddress"]) != null)
				{
					model.ReplyAddress = node.InnerText;
				}
				if ((node = root["ServerName"]) != null)
				{
					model.ServerName = node.InnerText;
				}
				SslType ssl;
				// Enum.TryParse accepts a member name or a number. A number with no matching
				// member still parses and is stored.
				if ((node = root["SslType"]) != null && System.Enum.TryParse(node.InnerText, out ssl))
				{
					model.SslType = ssl;
				}
				int port;
				// Invariant culture matches how the writer formats Port, so the file reads the
				// same whatever the current culture.
				if ((node = root["Port"]) != null
					&& int.TryParse(node.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
				{
					model.Port = port;
				}
				bool auth;
				if ((node = root["IsUseAuth"]) != null && bool.TryParse(node.InnerText, out auth))
				{
					model.IsUseAuth = auth;
				}
				if ((node = root["User"]) != null)
				{
					model.User = node.InnerText;
				}
				if ((node = root["Pass"]) != null)
				{
					model.Pass = node.InnerText;
				}
			}
		}

		/// <summary>
		/// RmtAccount をXMLファイルへ書き込む（フォルダが無ければ作成する）
		/// </summary>
		public class FileWriter
		{
			private readonly RmtAccount model;

			public FileWriter(RmtAccount model)
			{
				this.model = model;
			}

			public void Write(string path)
			{
				var doc = new XmlDocument();
				// The declaration names utf-8, and the document is saved with that encoding.
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
				var root = doc.CreateElement("RmtAccount");
				doc.AppendChild(root);

				AddText(root, "FromAddress", model.FromAddress);
				AddText(root, "ReplyAddress", model.ReplyAddress);
				AddText(root, "ServerName", model.ServerName);
				// An enum's ToString gives the member name, which Enum.TryParse in the reader
				// turns back into the same value.
				AddText(root, "SslType", model.SslType.ToString());
				AddText(root, "Port", model.Port.ToString(CultureInfo.InvariantCulture));
				// bool.ToString gives "True" or "False", both of which bool.TryParse accepts.
				AddText(root, "IsUseAuth", model.IsUseAuth.ToString());
				AddText(root, "User", model.User);
				AddText(root, "Pass", model.Pass);

				// path needs a folder part. CreateDirectory creates any missing parent folders and
				// does nothing if the folder already exists.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				doc.Save(path);
			}

			/// <summary>
			/// A null value writes no element, so reading it back keeps the default.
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

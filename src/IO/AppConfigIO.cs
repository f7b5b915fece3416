/*
 * Saves and restores the window placement and the last chosen serial ports as a small XML
 * document. FileWriter builds an AppConfig root with one child per setting and writes the
 * rectangle as four invariant-culture integer attributes. FileReader looks up the same element
 * names under the root and copies each value it can parse into the shared AppConfig object. The
 * two classes must therefore agree on every element and attribute name.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using DTUCon.Src.Model;

namespace DTUCon.Src.IO.AppConfigIO
{
	/// <summary>
	/// AppConfig をXMLファイルから読み込む
	/// </summary>
	/// <remarks>
	/// A missing file, a missing element or a value that does not parse leaves the property at
	/// its current value.
	/// </remarks>
	public class FileReader
	{
		private readonly AppConfig model;

		public FileReader(AppConfig model)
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
			// An existing but malformed file makes Load throw; only a missing file is passed over
			// quietly.
			doc.Load(path);
			var root = doc.DocumentElement;

			var node = root["LastPortName"];
			if (node != null)
			{
				model.LastPortName = node.InnerText;
			}

			node = root["LastKokiPort"];
			if (node != null)
			{
				model.LastKokiPort = node.InnerText;
			}

			node = root["WindowRect"];
			int x, y, w, h;
			// The rectangle is applied only when all four attributes parse. A single bad or
			// missing attribute, such as Width="abc", leaves the whole WindowRect unchanged, so
			// old and new values are never mixed.
			if (node != null
				&& TryParse(node.GetAttribute("X"), out x) && TryParse(node.GetAttribute("Y"), out y)
				&& TryParse(node.GetAttribute("Width"), out w) && TryParse(node.GetAttribute("Height"), out h))
			{
				model.WindowRect = new Rectangle(x, y, w, h);
			}

			node = root["WindowState"];
			FormWindowState state;
			// Reads back the member name, such as Maximized, that Write stores with
			// FormWindowState.ToString.
			if (node != null && System.Enum.TryParse(node.InnerText, out state))
			{
				model.WindowState = state;
			}
		}

		private static bool TryParse(string text, out int value)
		{
			// Invariant culture matches the ToString(CultureInfo.InvariantCulture) calls in
			// FileWriter, so the file reads the same under any regional settings.
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}
	}

	/// <summary>
	/// AppConfig をXMLファイルへ書き込む（フォルダが無ければ作成する）
	/// </summary>
	public class FileWriter
	{
		private readonly AppConfig model;

		public FileWriter(AppConfig model)
		{
			this.model = model;
		}

		public void Write(string path)
		{
			var doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			var root = doc.CreateElement("AppConfig");
			doc.AppendChild(root);

			AddText(root, "LastPortName", model.LastPortName);
			AddText(root, "LastKokiPort", model.LastKokiPort);

			var rect = doc.CreateElement("WindowRect");
			rect.SetAttribute("X", model.WindowRect.X.ToString(CultureInfo.InvariantCulture));
			rect.SetAttribute("Y", model.WindowRect.Y.ToString(CultureInfo.InvariantCulture));
			rect.SetAttribute("Width", model.WindowRect.Width.ToString(CultureInfo.InvariantCulture));
			rect.SetAttribute("Height", model.WindowRect.Height.ToString(CultureInfo.InvariantCulture));
			root.AppendChild(rect);

			AddText(root, "WindowState", model.WindowState.ToString());

			// The folder is created first so Save can write into a folder that does not exist yet.
			// CreateDirectory does nothing when the folder is already there.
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

/*
 * Application settings for the last-used serial ports and the main window placement, stored as XML
 * in the folder given by Program.GetSystemPath through FileReader and FileWriter. After reading
 * the file, Load moves the window to the first screen's origin if the saved top-left corner lies
 * off every screen.
 */
using DTUCon.Src.IO.AppConfigIO;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DTUCon.Src.Model
{
	public class AppConfig
	{
		public string LastPortName { get; set; }
		public string LastKokiPort { get; set; }

		public Rectangle WindowRect { get; set; }
		public FormWindowState WindowState { get; set; }

		public AppConfig()
		{
			LastPortName = "COM1";
			LastKokiPort = "COM1";
			WindowRect = new Rectangle(100, 50, 800, 550);
			WindowState = FormWindowState.Normal;
		}

		public void Load()
		{
			var reader = new FileReader(this);
			reader.Read(XmlFileName);
			if ( !CheckWindowRect() ) {
				WindowRect = new Rectangle(System.Windows.Forms.Screen.AllScreens.First().Bounds.Location, WindowRect.Size);
			}
		}

		/// <summary>
		/// True when the window's top-left point lies inside any attached screen's bounds; the
		/// window size is not checked.
		/// </summary>
		private bool CheckWindowRect()
		{
			foreach ( var sc in System.Windows.Forms.Screen.AllScreens ) {
				var r = sc.Bounds;
				if ( r.Contains(WindowRect.Location) ) {
					return true;
				}
			}
			return false;
		}

		public void Save()
		{
			var writer = new FileWriter(this);
			writer.Write(XmlFileName);
		}

		private string XmlFileName { get { return System.IO.Path.Combine(Program.GetSystemPath(), "AppConfig.xml"); } }
	}
}

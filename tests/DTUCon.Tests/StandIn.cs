using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace DTUCon.Tests
{
	/// <summary>
	/// Starts a device stand-in from stubs/ on a pty (socat) with a state file, for one test.
	/// The test process needs LD_PRELOAD=stubs/ptyshim.so (the README's test command sets it).
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		static int count;
		readonly Process socat;
		readonly string stateFile;

		public string PortName { get; }

		public static string Root
		{
			get {
				var dir = AppDomain.CurrentDomain.BaseDirectory;
				while ( !Directory.Exists(Path.Combine(dir, "stubs")) ) {
					dir = Path.GetDirectoryName(dir.TrimEnd('/'));
				}
				return dir;
			}
		}

		/// <param name="script">stubs/ script, e.g. "dtu.py"</param>
		/// <param name="stateJson">content of the state file, or null for the defaults</param>
		public StandIn(string script, string stateJson)
		{
			int n = Interlocked.Increment(ref count);
			PortName = "/tmp/ttyTest" + Process.GetCurrentProcess().Id + "_" + n;
			string args = "";
			if ( stateJson != null ) {
				stateFile = PortName + ".json";
				File.WriteAllText(stateFile, stateJson);
				args = " " + stateFile;
			}
			var psi = new ProcessStartInfo("socat",
				"pty,raw,echo=0,link=" + PortName + " EXEC:\"python3 " + Path.Combine(Root, "stubs", script) + args + "\",pty,raw,echo=0");
			psi.UseShellExecute = false;
			psi.EnvironmentVariables.Remove("LD_PRELOAD");
			socat = Process.Start(psi);
			for ( int i = 0; i < 100 && !File.Exists(PortName); i++ ) {
				Thread.Sleep(50);
			}
			Thread.Sleep(200);
		}

		public void Dispose()
		{
			try { if ( !socat.HasExited ) socat.Kill(); } catch ( InvalidOperationException ) { }
			socat.WaitForExit(2000);
			if ( stateFile != null ) File.Delete(stateFile);
		}
	}
}

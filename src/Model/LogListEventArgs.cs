// LogListEventArgs.cs
//
using System;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// Carries an array of Log entries to event handlers, stored exactly as passed.
	/// </summary>
	public class LogListEventArgs : EventArgs
	{
		#region コンストラクタ

		public LogListEventArgs(Log[] logs)
		{
			this.Logs = logs;
		}

		#endregion
		
		#region プロパティ

		public Log[] Logs { get; }
		
		#endregion
	}
}

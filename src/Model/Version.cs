/*
 * Holds a firmware revision number and formats it as text.
 */
using System;

namespace DTUCon.Src.Model
{
	/// <summary>
	/// ファームウェアのバージョン。装置は16ビットのリビジョンで伝え、上位バイトが
	/// メジャー、下位バイトがマイナーの16進表記：0x0102 は "1.02"、0x1234 は "12.34"。
	/// </summary>
	public class Version
	{
		public Version(int revision)
		{
			Revision = revision;
		}

		public int Revision { get; }

		public string GetText()
		{
			// Bits above the low 16 are masked away, so 0x10A05 gives "A.05".
			return(String.Format("{0:X}.{1:X2}", (Revision >> 8) & 0xFF, Revision & 0xFF));
		}
	}
}

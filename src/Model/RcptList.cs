/*
 * Keeps a fixed grid of mail recipients in groups and slots, each with an address, a note and a
 * set of notification flags. The flags round-trip through a compact text of '0'/'1' characters.
 * The list keeps each item's Group and Number in step with its grid slot as items are moved up or
 * down. Import copies contents into the existing item objects, so references handed out earlier,
 * and their event subscribers, stay valid.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DTUCon.Src.Enum;

namespace DTUCon.Src.Model
{
	public class RcptBitFlag
	{
		public RcptBitFlag()
		{
			// The flag array is created once and never replaced; Clear and Import only overwrite
			// its elements.
			KeihoItem = new bool[28];
			Clear();
		}

		public bool Data { get; set; }
		public bool Line { get; set; }
		public bool Teiki { get; set; }
		public bool KeihoDefault { get; set; }
		public bool[] KeihoItem { get; }

		/// <summary>
		/// The reset state has the three notification flags off and every alarm flag, including the
		/// default flag, on.
		/// </summary>
		public void Clear()
		{
			Data = false;
			Line = false;
			Teiki = false;
			KeihoDefault = true;
			for (int i = 0; i < KeihoItem.Length; i++)
				KeihoItem[i] = true;
		}

		public void Import(RcptBitFlag src)
		{
			Data = src.Data;
			Line = src.Line;
			Teiki = src.Teiki;
			KeihoDefault = src.KeihoDefault;
			for (int i = 0; i < KeihoItem.Length; i++)
				KeihoItem[i] = src.KeihoItem[i];
		}

		/// <summary>
		/// A character is true unless it is "0". A position beyond the end of the text gives false
		/// for the first three flags but keeps the current value for the alarm flags. Text
		/// positions 4 onward fill KeihoItem in reverse, so position 4 sets KeihoItem[27] and
		/// position 31 sets KeihoItem[0].
		/// </summary>
		public void ImportText(string text)
		{
			Func<int, bool, bool> ImportBit = delegate (int i, bool value)
			{
				return (i < text.Length ? text.Substring(i, 1) != "0" : value);
			};

			Data = ImportBit(0, false);
			Teiki = ImportBit(1, false);
			Line = ImportBit(2, false);
			KeihoDefault = ImportBit(3, KeihoDefault);
			for (int i = 0; i < KeihoItem.Length; i++)
			{
				int index = KeihoItem.Length - i - 1;
				KeihoItem[index] = ImportBit(4 + i, KeihoItem[index]);
			}
		}

		/// <summary>
		/// Produces 32 characters in the same order ImportText reads them (Data, Teiki, Line,
		/// default, then KeihoItem from index 27 down to 0), so the output reads back unchanged.
		/// </summary>
		public string ExportText()
		{
			var text = new StringBuilder();

			Func<bool, string> ExportBit = delegate (bool value)
			{
				return (value ? "1" : "0");
			};

			text.Append(ExportBit(Data));
			text.Append(ExportBit(Teiki));
			text.Append(ExportBit(Line));
			text.Append(ExportBit(KeihoDefault));
			for (int i = KeihoItem.Length; i > 0; i--)
				text.Append(ExportBit(KeihoItem[i - 1]));

			return text.ToString();
		}
	}

	public class RcptList
	{
		public static readonly int MaxGroup = 5;

		public static readonly int MaxNumber = 5;

		/// <summary>
		/// Indexed as [group, number]. Every item's Group and Number always equal its own slot.
		/// </summary>
		private readonly RcptItem[,] buf = new RcptItem[MaxGroup, MaxNumber];

		public RcptList()
		{
			for (int i = 0; i < MaxGroup; i++)
				for (int j = 0; j < MaxNumber; j++)
					buf[i, j] = new RcptItem(i, j);
		}

		/// <summary>
		/// Swaps with the previous slot in row-major order, crossing into the end of the prior
		/// group when needed. For example, (2,0) swaps with (1,4). The item at (0,0) is left as it
		/// is.
		/// </summary>
		public void SortUp(RcptItem src)
		{
			int g1 = src.Group;
			int n1 = src.Number;

			if (g1 == 0 && n1 == 0)
				return;

			int g2 = (n1 == 0 ? g1 - 1 : g1);
			int n2 = (n1 == 0 ? MaxNumber - 1 : n1 - 1);

			var dest = buf[g2, n2];

			// Both items get their new coordinates before and after the swap, so the slot
			// invariant holds.
			src.SetGroup(g2);
			src.SetNumber(n2);
			buf[g2, n2] = src;

			dest.SetGroup(g1);
			dest.SetNumber(n1);
			buf[g1, n1] = dest;
		}

		/// <summary>
		/// Mirror of SortUp: swaps with the next slot, so (1,4) swaps with (2,0). The last slot,
		/// (4,4), is left as it is.
		/// </summary>
		public void SortDown(RcptItem src)
		{
			int g1 = src.Group;
			int n1 = src.Number;

			if (g1 == MaxGroup - 1 && n1 == MaxNumber - 1)
				return;

			int g2 = (n1 == MaxNumber - 1 ? g1 + 1 : g1);
			int n2 = (n1 == MaxNumber - 1 ? 0 : n1 + 1);

			var dest = buf[g2, n2];

			src.SetGroup(g2);
			src.SetNumber(n2);
			buf[g2, n2] = src;

			dest.SetGroup(g1);
			dest.SetNumber(n1);
			buf[g1, n1] = dest;
		}

		public RcptItem GetItem(int group, int num)
		{
			return buf[group, num];
		}

		public IEnumerable<RcptItem> GetEnum()
		{
			// Enumerates the 2-D array in row-major order: all numbers of group 0, then group 1,
			// and so on.
			return buf.Cast<RcptItem>();
		}

		/// <summary>
		/// Copies the content slot by slot into this list's own item objects. Items keep their
		/// coordinates and identity.
		/// </summary>
		public void Import(RcptList srcList)
		{
			for (int i = 0; i < MaxGroup; i++)
			{
				for (int j = 0; j < MaxNumber; j++)
				{
					RcptItem src = srcList.GetItem(i, j);
					RcptItem dest = buf[i, j];
					dest.Import(src);
				}
			}
		}
	}

	public class RcptItem
	{
		public RcptItem(int group, int num)
		{
			Group = group;
			Number = num;
			Flag = new RcptBitFlag();
			Clear();
		}

		public int Group { get; private set; }
		public int Number { get; private set; }
		public AddressType AddressType { get; set; }
		public string MailAddress { get; set; }
		public string Note { get; set; }
		public RcptBitFlag Flag { get; }

		public void Clear()
		{
			AddressType = AddressType.None;
			MailAddress = "";
			Note = "";
			Flag.Clear();
		}

		/// <summary>
		/// Group and Number are not copied, so the item stays tied to its own slot.
		/// </summary>
		public void Import(RcptItem src)
		{
			AddressType = src.AddressType;
			MailAddress = src.MailAddress;
			Note = src.Note;
			Flag.Import(src.Flag);
		}

		public void SetGroup(int group)
		{
			Group = group;
		}

		public void SetNumber(int number)
		{
			Number = number;
		}

		public event EventHandler ItemUpdated;

		public void OnNotifyUpdated()
		{
			ItemUpdated?.Invoke(this, EventArgs.Empty);
		}
	}
}

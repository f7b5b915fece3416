/*
 * Keeps a fixed array of MaxCount (8) KeihoItem slots with indexes 0 to 7, created once in the
 * constructor and never replaced, so references returned by GetItem stay valid. Import copies
 * contents into those existing slots.
 */
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;

namespace DTUCon.Src.Model
{
    public class KeihoList
    {
        public static readonly int MaxCount = 8;
        private readonly KeihoItem[] buf = new KeihoItem[MaxCount];

        public KeihoList()
        {
            for(int i=0; i<buf.Length; ++i)
            {
                buf[i] = new KeihoItem(i);
            }
        }

        public KeihoItem GetItem(int index)
        {
            return buf[index];
        }
        public int Count()
        {
            return MaxCount;
        }
        public IEnumerable<KeihoItem> GetEnum()
        {
            return buf;
        }

        public void Import(KeihoList srcList)
        {
            // srcList must supply an item for every index from 0 to MaxCount - 1; each one is
            // copied into the existing slot rather than replacing it.
            for (int i = 0; i < MaxCount; ++i)
            {
                KeihoItem src = srcList.GetItem(i);
                buf[i].Import(src);
            }
        }
    }
}

/*
 * Represents one numbered filter slot whose source is a KeihoSrc; the slot counts as empty while
 * that source's NodeID equals KeihoSrc.EmptyNode. The constructor fixes Index and then calls
 * Clear, which names the slot from the one-based index, so index 0 becomes "Filter1".
 */
using System;

namespace DTUCon.Src.Model
{
    public class KeihoItem
    {
        public KeihoItem(int index)
        {
            Index = index;
            Clear();
        }

        public int Index { get; }
        public KeihoSrc KeihoSrc { get; set; }
        public string Name { get; set; }
        public string Subj { get; set; }
        public string Body { get; set; }
        public bool IsEmpty { get { return KeihoSrc.NodeID == KeihoSrc.EmptyNode; } }

        public void Clear()
        {
            KeihoSrc = new KeihoSrc();
            Name = "Filter" + (Index+1).ToString();
            Subj = "";
            Body = "";
        }

        public void Import(KeihoItem src)
        {
            // Import shares the source's KeihoSrc reference rather than copying it, leaves Index
            // unchanged and, unlike Clear, raises no ItemUpdated.
            KeihoSrc = src.KeihoSrc;
            Name = src.Name;
            Subj = src.Subj;
            Body = src.Body;
        }

        public event EventHandler ItemUpdated;
        public void OnNotifyUpdated()
        {
            ItemUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

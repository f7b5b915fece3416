/*
 * Identifies a filter source by node ID and channel number; a NodeID of EmptyNode (0) marks no
 * source.
 */
namespace DTUCon.Src.Model
{
    public class KeihoSrc
    {
        public static readonly int EmptyNode = 0;

        //コンストラクタ
        public KeihoSrc()
        {
            NodeID = EmptyNode;
            ChNum = 0;
        }

        public int NodeID { get; set; }
        public int ChNum { get; set; }
    }
}

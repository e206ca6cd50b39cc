namespace TexaspokerProto
{
    /// <summary>A player of the showdown comparison.</summary>
    public class CmpPlayer
    {
        public string id;
    }

    /// <summary>A seat of a past hand (history view).</summary>
    public class hisMemberInfo
    {
        public bool bIsSet;
        public string name;
        public long coin;
        public int[] cards;
    }

    /// <summary>One pot's result for a seat.</summary>
    public class PotCmpRes
    {
        public long winChip;
    }
}

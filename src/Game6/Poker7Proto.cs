namespace Poker7Proto
{
    /// <summary>
    /// 比牌结果 (the server's compare-cards reply).
    /// </summary>
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int[] cardList;
        public int[] ShowKeyCard;
        public int cardType;
        public int jPCardType;
        public PlayerResult nowPlayer;
    }

    /// <summary>
    /// 玩家赢分 (the player's wins of one hand, split by kind).
    /// </summary>
    public class PlayerResult
    {
        public long winJetton;
        public long fullWin;
        public long jpWin;
        public long murniWin;
        public long shadowWin;
    }
}

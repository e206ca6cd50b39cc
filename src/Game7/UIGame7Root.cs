using Server;
using UnityEngine;

namespace Game7
{
    /// <summary>
    /// Game7 根节点: the room's chip values and the bet requests.
    /// </summary>
    public class UIGame7Root : MonoBehaviour
    {
        /// <summary>
        /// 数字投注
        /// </summary>
        private const int CMD_NUMBER_BET = 0x701;
        /// <summary>
        /// 额外投注
        /// </summary>
        private const int CMD_EXTERN_BET = 0x702;

        public static UIGame7Root Instance;

        /// <summary>
        /// The room's chip values, smallest first.
        /// </summary>
        public long[] CurAllBlind;
        /// <summary>
        /// The chip value picked for the next bet.
        /// </summary>
        public long CurOneChips;

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Bets CurOneChips on the number at that index.
        /// </summary>
        public void SendNumberClickBet(int index)
        {
            GameServer.Send("game7", CMD_NUMBER_BET, index, CurOneChips);
        }

        /// <summary>
        /// Bets CurOneChips on the outside bet at that index.
        /// </summary>
        public void SendExternClickBet(int index)
        {
            GameServer.Send("game7", CMD_EXTERN_BET, index, CurOneChips);
        }
    }
}

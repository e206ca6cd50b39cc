using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// Game6 牌桌: deals the hand's cards from the deck.
    /// </summary>
    public class UIGame6Root : MonoBehaviour
    {
        /// <summary>
        /// Cards on screen; null before a deal.
        /// </summary>
        public int[] CurCard;

        [SerializeField] private Image[] mCardImages = default;
        [SerializeField] private Sprite[] mCardSprites = default;
        [SerializeField] private Transform mDeck = default;

        private List<Tweener> mCardTweens = new List<Tweener>();

        /// <summary>
        /// 发牌: card i sits at x = i * cardSpace; the cards beyond CurCard fly in from the deck and
        /// land one after another, the k-th new one after (k + 1) card times.
        /// </summary>
        public void Creat(float cardSpace, int[] cards)
        {
            StopTween();
            int shown = CurCard == null ? 0 : CurCard.Length;
            for (int i = 0; i < mCardImages.Length; i++)
            {
                Image img = mCardImages[i];
                if (i >= cards.Length)
                {
                    img.gameObject.SetActive(false);
                    continue;
                }
                int card = cards[i];
                img.sprite = card >= 0 && card < mCardSprites.Length ? mCardSprites[card] : null;
                img.gameObject.SetActive(true);
                Vector3 target = new Vector3(i * cardSpace, 0f, 0f);
                if (i < shown)
                {
                    img.transform.localPosition = target;
                }
                else
                {
                    img.transform.position = mDeck.position;
                    mCardTweens.Add(img.transform.DOLocalMove(target, (i - shown + 1) * UIGame6Config.TWEEN_SHOWCARD_TIME));
                }
            }
            CurCard = cards;
        }

        /// <summary>
        /// 该牌结束: cards hidden, so the next result deals anew.
        /// </summary>
        public void GameCardOver()
        {
            StopTween();
            for (int i = 0; i < mCardImages.Length; i++)
            {
                mCardImages[i].gameObject.SetActive(false);
            }
            CurCard = null;
        }

        private void StopTween()
        {
            for (int i = 0; i < mCardTweens.Count; i++)
            {
                mCardTweens[i].Kill();
            }
            mCardTweens.Clear();
        }
    }
}

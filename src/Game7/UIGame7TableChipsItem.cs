using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
    /// <summary>
    /// Game7 one table layout: its bet spots (numbers first, then outside bets), each with a chip
    /// Image and an amount Text in the same order.
    /// </summary>
    public class UIGame7TableChipsItem : MonoBehaviour
    {
        /// <summary>
        /// 桌子类型
        /// </summary>
        public enum enTableType
        {
            T24,
            T36,
            T50
        }

        [SerializeField] private Button[] mNumberSpots = default;
        [SerializeField] private Button[] mExternSpots = default;
        [SerializeField] private Image[] mChipImages = default;
        [SerializeField] private Text[] mChipTexts = default;
        [SerializeField] private RectTransform mHorizontalRect = default;
        [SerializeField] private RectTransform mVerticalRect = default;
        [SerializeField] private UIGame7TableChips mTableChips = default;

        public Action<int> onNumberClickEvent;
        public Action<int> onExternClickEvent;

        private bool mIsBetting;
        private bool mIsWired;
        private GameObject mHighLightGo;
        // Spots showing the blue sprite, with the sprite they had before.
        private Dictionary<int, Sprite> mBlueSpots = new Dictionary<int, Sprite>();

        /// <summary>
        /// Wires the spots' clicks (once) and clears the chips.
        /// </summary>
        public void Init()
        {
            if (!mIsWired)
            {
                mIsWired = true;
                for (int i = 0; i < mNumberSpots.Length; i++)
                {
                    int index = i;
                    mNumberSpots[i].onClick.AddListener(() =>
                    {
                        if (mIsBetting && onNumberClickEvent != null)
                        {
                            onNumberClickEvent(index);
                        }
                    });
                }
                for (int i = 0; i < mExternSpots.Length; i++)
                {
                    int index = i;
                    mExternSpots[i].onClick.AddListener(() =>
                    {
                        if (mIsBetting && onExternClickEvent != null)
                        {
                            onExternClickEvent(index);
                        }
                    });
                }
            }
            ClearAllBet();
        }

        /// <summary>
        /// 押注开关: clicks raise the events only while betting is on.
        /// </summary>
        public void SetBetStatus(bool isBetting)
        {
            mIsBetting = isBetting;
        }

        /// <summary>
        /// 设置单个金额: spot is numbers first, then outside bets; -1 counts as no stake.
        /// </summary>
        public void SetOneBetCount(int spot, long mine, long others, long limit, bool isBlink)
        {
            long amount = (mine == -1 ? 0 : mine) + (others == -1 ? 0 : others);
            Image img = mChipImages[spot];
            mChipTexts[spot].text = amount > 0 ? amount.ToString() : string.Empty;
            if (amount > 0)
            {
                img.sprite = mTableChips.GetChipsImg(mine, others, img, mine + others > limit);
            }
            img.gameObject.SetActive(amount > 0);
            if (isBlink)
            {
                Image spotImg = GetSpot(spot).GetComponent<Image>();
                if (!mBlueSpots.ContainsKey(spot))
                {
                    mBlueSpots.Add(spot, spotImg.sprite);
                }
                spotImg.sprite = mTableChips.GetBlueSprite();
            }
        }

        /// <summary>
        /// 清空筹码
        /// </summary>
        public void ClearAllBet()
        {
            for (int i = 0; i < mChipImages.Length; i++)
            {
                mChipImages[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mChipTexts.Length; i++)
            {
                mChipTexts[i].text = string.Empty;
            }
        }

        /// <summary>
        /// 高亮: puts the shared highlight on that number's spot.
        /// </summary>
        public void SetHighLightImage(GameObject hl, int number, bool show)
        {
            mHighLightGo = hl;
            hl.transform.SetParent(mNumberSpots[number].transform, false);
            hl.transform.localPosition = Vector3.zero;
            hl.SetActive(show);
        }

        /// <summary>
        /// 移除高亮
        /// </summary>
        public void RemoveAllHighLight()
        {
            if (mHighLightGo != null)
            {
                mHighLightGo.SetActive(false);
            }
        }

        /// <summary>
        /// 移除蓝色图片: the blinking spots get their own sprites back.
        /// </summary>
        public void RemoveAllBlueImg()
        {
            foreach (KeyValuePair<int, Sprite> pair in mBlueSpots)
            {
                GetSpot(pair.Key).GetComponent<Image>().sprite = pair.Value;
            }
            mBlueSpots.Clear();
        }

        public RectTransform GetHorizontalRect()
        {
            return mHorizontalRect;
        }

        public RectTransform GetVerticalRect()
        {
            return mVerticalRect;
        }

        /// <summary>
        /// In 3D the chips turn back by the table's tilt, so they face the player.
        /// </summary>
        public void Set3DSpecialTransform(bool is3d)
        {
            Quaternion rotation = is3d
                ? Quaternion.Euler(-UIGame7Config.Table3DRotationH.x, -UIGame7Config.Table3DRotationH.y, 0f)
                : Quaternion.identity;
            for (int i = 0; i < mChipImages.Length; i++)
            {
                mChipImages[i].transform.localRotation = rotation;
            }
        }

        private Button GetSpot(int spot)
        {
            return spot < mNumberSpots.Length ? mNumberSpots[spot] : mExternSpots[spot - mNumberSpots.Length];
        }
    }
}

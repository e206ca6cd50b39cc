/*
 * Renders the betting table in one of three layouts and tracks the bets placed on it. Init picks
 * the chip item that matches the table type, hides the other two, sets the frame and shadow art,
 * and connects the item's number and extra-bet click callbacks to handlers that pass valid indices
 * on to UIGame7Root. Most public methods then hand off to that current item, so Init must run
 * before them. TableTo3D animates or snaps the table images and chip layers between a flat pose
 * and a 3D pose, and GetChipsImg maps a bet total to a chip sprite using the blind levels held by
 * UIGame7Root.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static Game7.UIGame7TableChipsItem;

namespace Game7
{
    /// <summary>
    /// Game7二-十三平台chip item
    /// </summary>
    public class UIGame7TableChips : MonoBehaviour
    {
        /// <summary>
        /// Shown when the table is flat and hidden in 3D; TableTo3D always sets it to the opposite
        /// of the frames and shadow.
        /// </summary>
        [SerializeField] private GameObject mTableMaskGo = default;
        [SerializeField] private GameObject mTableFrameGoH = default;
        [SerializeField] private GameObject mTableFrameGoV = default;
        [SerializeField] private GameObject mTableShaodwGo = default;

        /// <summary>
        /// There is one item per table type; Init keeps exactly one of them active and stores it in
        /// CurTableChipsItem.
        /// </summary>
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem24 = default;
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem36 = default;
        [SerializeField] private UIGame7TableChipsItem mTableChipsItem50 = default;
        [SerializeField] private RectTransform mTableImgH = default;
        [SerializeField] private RectTransform mTableImgV = default;
        [SerializeField] private GameObject mHighLightGo = default;
        /// <summary>
        /// GetChipsImg indexes this by the bracket it finds among CurAllBlind. Index 0 is used for
        /// no bet or no blind data. The last entry is used for totals below the first blind, or
        /// when CurOneChips is not a listed blind.
        /// </summary>
        [SerializeField] private Sprite[] mChipsSprite = default;
        [SerializeField] private Sprite mErrorBetSprite = default;
        [SerializeField] private Sprite mBlueBkgSprite = default;

        /// <summary>
        /// Frame art chosen in Init: the full border for T24 and other types, and the torn
        /// horizontal and vertical pair for T36.
        /// </summary>
        [SerializeField] private Sprite mBorderFullSprite = default;
        [SerializeField] private Sprite mBorderTornHSprite = default;
        [SerializeField] private Sprite mBorderTornVSprite = default;


        /// <summary>
        /// Null until Init runs, and every method that hands off to it uses it without a null
        /// check.
        /// </summary>
        private UIGame7TableChipsItem CurTableChipsItem = null;
        /// <summary>
        /// Each array holds the move, rotate and scale tweens at indices 0, 1 and 2, in the order
        /// TableTo3DTween creates them. H and V are the horizontal and vertical views, and the
        /// Chips arrays cover the chip layers.
        /// </summary>
        private Tweener[] TableTweenersH = new Tweener[3];
        private Tweener[] TableTweenersV = new Tweener[3];
        private Tweener[] TableChipsTweenersH = new Tweener[3];
        private Tweener[] TableChipsTweenersV = new Tweener[3];

        /// <summary>
        /// 显示桌子按钮
        /// </summary>
        public void ShowTableMask()
        {
            mTableMaskGo.SetActive(true);
        }

        private void Start()
        {
            
        }

        /// <summary>
        /// 设置单个高亮
        /// </summary>
        /// <param name="value"></param>
        public void SetValueHighLight(int value)
        {
            // The shared highlight object is passed to the current item together with the value to
            // highlight.
            CurTableChipsItem.SetHighLightImage(mHighLightGo, value, true);
        }

        /// <summary>
        /// 额外投注点击
        /// </summary>
        /// <param name="extern_click_index"></param>
        private void HandleExternBetClick(int extern_click_index)
        {
            // A negative index is logged and dropped, so no invalid bet index reaches the root.
            if (extern_click_index < 0)
            {
                Debug.LogError("bet index error : " + extern_click_index);
                return;
            }
            UIGame7Root.Instance.SendExternClickBet(extern_click_index);

        }

        /// <summary>
        /// 移除所有蓝色图片
        /// </summary>
        public void RemoveAllBlueImg()
        {
            CurTableChipsItem.RemoveAllBlueImg();
        }

        public Sprite GetBlueSprite()
        {
            return mBlueBkgSprite;
        }

        /// <summary>
        /// 隐藏桌子遮罩
        /// </summary>
        public void HideTableMask()
        {
            mTableMaskGo.SetActive(false);
        }

        /// <summary>
        /// 停止押注
        /// </summary>
        public void StopBet()
        {
            CurTableChipsItem.SetBetStatus(false);
        }

        private void OnDestroy()
        {
            // Releases the references this component holds once it is destroyed.
            mTableChipsItem24 = null;
            mTableChipsItem36 = null;
            mTableChipsItem50 = null;
            mTableImgH = null;
            mTableImgV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;
            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
            mHighLightGo = null;
            mTableMaskGo = null;
            mTableFrameGoH = null;
            mTableFrameGoV = null;
            mTableShaodwGo = null;

        }

        /// <summary>
        /// 设置单个金额
        /// </summary>
        public void SetOneBet(int index, long a, long b, long c, bool isBlink = false)
        {
            // index picks the bet spot; a, b and c are passed to the item unchanged, and isBlink
            // defaults to false.
            CurTableChipsItem.SetOneBetCount(index, a, b, c, isBlink);
        }

        /// <summary>
        /// 清空桌子筹码
        /// </summary>
        public void ClearAllChips()
        {
            CurTableChipsItem.ClearAllBet();
        }

        /// <summary>
        /// 桌子过度到3D效果
        /// </summary>
        public void TableTo3D(bool isTo3d, bool tween)
        {
            // Kills any running table tweens first, so a new transition does not compete with one
            // still in progress.
            StopTween();
            // The 3D target values come from UIGame7Config; the flat pose is zero position, zero
            // rotation and unit scale.
            Vector2 pos = isTo3d ? UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 posV = isTo3d ? UIGame7Config.Table3DPositionV : Vector2.zero;

            // Only the horizontal view gets the 3D rotation, since the vertical calls below pass
            // Vector3.zero. When this Vector2 is passed as a Vector3, its z is set to 0.
            Vector2 rotation = isTo3d ? UIGame7Config.Table3DRotationH : Vector2.zero;
            Vector3 scale = isTo3d ? UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 scaleV = isTo3d ? UIGame7Config.Table3DScaleV : Vector3.one;

            // Each orientation's table image and its chip layer get the same target values, so the
            // chips stay lined up with the table art.
            TableTo3DTween(mTableImgH, pos, rotation, scale, TableTweenersH, tween);
            TableTo3DTween(CurTableChipsItem.GetHorizontalRect(), pos, rotation, scale, TableChipsTweenersH, tween);

            TableTo3DTween(mTableImgV, posV, Vector3.zero, scaleV, TableTweenersV, tween);
            TableTo3DTween(CurTableChipsItem.GetVerticalRect(), posV, Vector3.zero, scaleV, TableChipsTweenersV, tween);

            if (tween)
            {
                // The callback is attached to the vertical chip layer's scale tween, the last
                // tween created. Frames, shadow and mask therefore switch only once that animation
                // finishes. All the tweens share UIGame7Config.TweenTime.
                TableChipsTweenersV[2].OnComplete(() =>
                {
                    mTableFrameGoH.gameObject.SetActive(isTo3d);
                    mTableFrameGoV.gameObject.SetActive(isTo3d);
                    mTableShaodwGo.gameObject.SetActive(isTo3d);
                    mTableMaskGo.gameObject.SetActive(!isTo3d);
                });
            }
            else
            {
                // Without animation the targets were already snapped in place, so the visibility
                // switch happens at once.
                mTableFrameGoH.gameObject.SetActive(isTo3d);
                mTableFrameGoV.gameObject.SetActive(isTo3d);
                mTableShaodwGo.gameObject.SetActive(isTo3d);
                mTableMaskGo.gameObject.SetActive(!isTo3d);
            }

            // This runs right away in both branches, so the item's own 3D adjustments do not wait
            // for the tween.
            CurTableChipsItem.Set3DSpecialTransform(isTo3d);
        }

        /// <summary>
        /// 开始押注
        /// </summary>
        public void StartBet()
        {
            CurTableChipsItem.SetBetStatus(true);
        }

        /// <summary>
        /// 处理数字投注点击
        /// </summary>
        /// <param name="number_click_index"></param>
        private void HandleNumberBetClick(int number_click_index)
        {
            // Same guard as the extra-bet handler: a negative index is logged and not sent.
            if (number_click_index < 0)
            {
                Debug.LogError("bet index error : " + number_click_index);
                return;
            }
            UIGame7Root.Instance.SendNumberClickBet(number_click_index);
        }

        /// <summary>
        /// 移除所有高亮
        /// </summary>
        public void RemoveHighLight()
        {
            CurTableChipsItem.RemoveAllHighLight();
        }

        /// <summary>
        /// 根据桌子类型初始化
        /// </summary>
        /// <param name="tableType"></param>
        public void Init(enTableType tableType)
        {
            UIGame7TableChipsItem hideItemA = null;
            UIGame7TableChipsItem hideItemB = null;

            // The frame sprites are set only when both frame objects are assigned, and each Image
            // is set only if it exists.
            if (mTableFrameGoH && mTableFrameGoV)
            {
                Image frameImgH = mTableFrameGoH.transform.GetComponent<Image>();
                Image frameImgV = mTableFrameGoV.transform.GetComponent<Image>();
                Sprite borderH = mBorderFullSprite;
                Sprite borderV = mBorderFullSprite;
                if (tableType == enTableType.T36)
                {
                    borderH = mBorderTornHSprite;
                    borderV = mBorderTornVSprite;
                }
                if (frameImgH)
                {
                    frameImgH.sprite = borderH;
                }
                if (frameImgV)
                {
                    frameImgV.sprite = borderV;
                }
            }

            // Any type other than T24 and T36 goes to the else branch and uses the 50 item.
            if (tableType == enTableType.T24)
            {
                CurTableChipsItem = mTableChipsItem24;
                hideItemA = mTableChipsItem36;
                hideItemB = mTableChipsItem50;
            }
            else if (tableType == enTableType.T36)
            {
                CurTableChipsItem = mTableChipsItem36;
                hideItemA = mTableChipsItem24;
                hideItemB = mTableChipsItem50;
                // T36 also disables the shadow image, in addition to using the torn border
                // sprites.
                if (mTableShaodwGo)
                {
                    Image shadowImg = mTableShaodwGo.transform.GetComponent<Image>();
                    if (shadowImg)
                    {
                        shadowImg.enabled = false;
                    }
                }
            }
            else
            {
                CurTableChipsItem = mTableChipsItem50;
                hideItemA = mTableChipsItem36;
                hideItemB = mTableChipsItem24;
            }

            // Hiding the two unused items leaves only the chosen layout visible.
            if (hideItemA != null)
            {
                hideItemA.gameObject.SetActive(false);
            }
            if (hideItemB != null)
            {
                hideItemB.gameObject.SetActive(false);
            }

            if (CurTableChipsItem != null)
            {
                // The item's scale is reset to one before it is shown and initialized.
                CurTableChipsItem.GetComponent<RectTransform>().localScale = Vector3.one;
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                // Assigning with = replaces any earlier handlers, so calling Init again does not
                // stack callbacks.
                CurTableChipsItem.onNumberClickEvent = HandleNumberBetClick;
                CurTableChipsItem.onExternClickEvent = HandleExternBetClick;
            }
        }

        /// <summary>
        /// 获取筹码图片
        /// </summary>
        /// <param name="leftBetCount"></param>
        /// <param name="rigthBetCount"></param>
        /// <returns></returns>
        public Sprite GetChipsImg(long leftBetCount, long rigthBetCount, Image img, bool isError = false)
        {
            // The error flag overrides every other rule and returns the error sprite.
            if (isError)
            {
                return mErrorBetSprite;
            }

            int curIndex = -1;

            // Without blind data, every total maps to the first sprite.
            if (UIGame7Root.Instance.CurAllBlind == null)
            {
                return mChipsSprite[0];
            }

            // A value of -1 counts as no bet on that side, so it adds nothing to the total.
            leftBetCount = leftBetCount == -1 ? 0 : leftBetCount;
            rigthBetCount = rigthBetCount == -1 ? 0 : rigthBetCount;

            long allCount = leftBetCount + rigthBetCount;
            if (allCount == 0)
            {
                return mChipsSprite[0];
            }

            // A nonzero total below the first blind level gets the last sprite.
            if (allCount < UIGame7Root.Instance.CurAllBlind[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            bool notInAllBind = true;
            if (UIGame7Root.Instance.CurAllBlind != null)
            {
                // The loop stops at Length - 3, so it tests brackets [blind[i], blind[i+1]) only
                // up to the one ending at blind[Length-2]. It also compares CurOneChips with
                // blind[0] through blind[Length-3]. Example: with CurAllBlind {10, 50, 100, 500},
                // i1 takes the values 0 and 1, and a total of 70 falls in [50, 100), so curIndex
                // becomes 1.
                for (int i1 = 0; i1 < UIGame7Root.Instance.CurAllBlind.Length - 2; i1++)
                {
                    if (UIGame7Root.Instance.CurAllBlind[i1] <= allCount && allCount < UIGame7Root.Instance.CurAllBlind[i1 + 1])
                    {
                        curIndex = i1;
                    }

                    if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[i1])
                    {
                        notInAllBind = false;
                    }
                }

                // A total that matches no bracket, such as 300 or 700 in that example, takes index
                // Length - 2, which is 2 there.
                if (curIndex == -1)
                {
                    curIndex = UIGame7Root.Instance.CurAllBlind.Length - 2;
                }

                // Extends the CurOneChips check to blind[Length-2]; the final entry is never
                // compared.
                if (UIGame7Root.Instance.CurOneChips == UIGame7Root.Instance.CurAllBlind[UIGame7Root.Instance.CurAllBlind.Length - 2])
                {
                    notInAllBind = false;
                }
                
            }

            // If the current chip value is not one of those blinds, the total's bracket is ignored
            // and the last sprite is returned.
            if (notInAllBind)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            // curIndex runs from 0 to Length - 2, so mChipsSprite needs at least
            // CurAllBlind.Length - 1 entries for this index to be in range.
            return mChipsSprite[curIndex];

        }

        /// <summary>
        /// Kills all twelve stored tweens, covering both views and both layers.
        /// </summary>
        private void StopTween()
        {
            TableTweenersH[0].Kill();
            TableTweenersH[1].Kill();
            TableTweenersH[2].Kill();
            TableTweenersV[0].Kill();
            TableTweenersV[1].Kill();
            TableTweenersV[2].Kill();
            TableChipsTweenersH[0].Kill();
            TableChipsTweenersH[1].Kill();
            TableChipsTweenersH[2].Kill();
            TableChipsTweenersV[0].Kill();
            TableChipsTweenersV[1].Kill();
            TableChipsTweenersV[2].Kill();
        }

        private void TableTo3DTween(RectTransform target, Vector2 pos, Vector3 rotation,
            Vector3 scale, Tweener[] tweeners,
            bool tween)
        {
            // Animated mode starts three DOTween tweens lasting UIGame7Config.TweenTime and stores
            // them, so StopTween and the completion callback in TableTo3D can reach them.
            if (tween)
            {
                tweeners[0] = target.DOLocalMove(pos, UIGame7Config.TweenTime);
                tweeners[1] = target.DOLocalRotate(rotation, UIGame7Config.TweenTime);
                tweeners[2] = target.DOScale(scale, UIGame7Config.TweenTime);
            }
            else
            {
                // Snap mode sets the final values directly and leaves the stored tweeners as they
                // were.
                target.localPosition = pos;
                target.localRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
                target.localScale = scale;
            }
        }
    }
}

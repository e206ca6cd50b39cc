/*
 * Switches the game's layout between a horizontal and a vertical arrangement by tweening named UI
 * nodes under this object toward reference transforms kept under mHorizontalTf or mVerticalTf. The
 * change button toggles the type. UIPositionChange completes any running tweens, picks the
 * reference parent, then moves the top, middle and bottom groups in that order and finally raises
 * onWhirlEvent. Each reference parent is expected to have three children (top, mid, down) whose
 * own children line up by index with the node paths used in code. Every tweener started is stored
 * so the next change or re-enable can finish and clear it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game6
{
    /// <summary>
    /// Treasure UI Position change.
    /// </summary>
    public class UIGame6PositionChange : LMMonoSingleton<UIGame6PositionChange>
    {
        #region Inner Class
        /// <summary>
        /// 转轮事件
        /// </summary>
        public delegate void HandleUIWhirlDelegate();

        #region Enum
        /// <summary>
        /// Position type.
        /// </summary>
        public enum enPositionType
        {
            /// <summary>
            /// 水平屏幕
            /// </summary>
            HorizontalScreen = 0,
            /// <summary>
            /// 垂直屏幕
            /// </summary>
            VerticalScreen = 1
        }
        #endregion
        #endregion

        #region Const
        /// <summary>
        /// Jackpot第一位Text Position
        /// </summary>
        private const int FIRST_JACKPOT_TEXT_POSITION_X = -156;
        /// <summary>
        /// Jackpot第一位Text Position
        /// </summary>
        private const int FIRST_JACKPOT_TEXT_POSITION_Y = 95;
        #endregion

        #region Object Reference
        /// <summary>
        /// 切换按钮
        /// </summary>
        [SerializeField]
        private Button mChangeButton;
        /// <summary>
        /// 水平显示
        /// </summary>
        [SerializeField]
        private Transform mHorizontalTf;
        /// <summary>
        /// 垂直显示
        /// </summary>
        [SerializeField]
        private Transform mVerticalTf;
        #endregion

        #region Event Handle
        /// <summary>
        /// 开始转轮事件
        /// </summary>
        public HandleUIWhirlDelegate onWhirlEvent;
        #endregion

        #region Private Variable
        /// <summary>
        /// 运动曲线过度时间
        /// </summary>
        private const float TIME_DOTWEEN = 0.5f;

        /// <summary>
        /// 曲线集合
        /// </summary>
        private List<Tweener> tweenerLst = new List<Tweener>();
        /// <summary>
        /// 当前的位置类型
        /// </summary>
        private enPositionType curPositionType;
        #endregion 

        #region Public Method
        /// <summary>
        /// 停止Tween 动画
        /// </summary>
        private void StopTween()
        {
            // Kill(true) completes each tween before killing it, so the OnComplete snaps to the
            // exact target still run and no node is left part-way between layouts.
            if (tweenerLst.Count > 0)
            {
                for (int i = 0; i < tweenerLst.Count; i++)
                {
                    tweenerLst[i].Kill(true);
                }
                tweenerLst.Clear();
            }
        }
        #endregion 

        #region Private Method
        #region UI Init
        /// <summary>
        /// Start this instance.
        /// </summary>
        private void Start()
        {
        }
        #endregion 

        #region Position Change
        /// <summary>
        /// Remove press handle.
        /// </summary>
        private void OnDisable()
        {
            // Removing the listener here pairs with the AddListener in OnEnable, so repeated
            // disable/enable cycles never register the click handler twice.
            mChangeButton.onClick.RemoveListener(HandleChangeButtonClick);
        }
        /// <summary>
        /// Init Press handle.
        /// </summary>
        private void OnEnable()
        {
            mChangeButton.onClick.AddListener(HandleChangeButtonClick);
            // Any tween left over from before the object was disabled is finished at once, so
            // nodes start from their final positions.
            StopTween();
        }
        /// <summary>
        /// Release references.
        /// </summary>
        private void OnDestroy()
        {
            mChangeButton = null;
            mHorizontalTf = null;
            mVerticalTf = null;
            onWhirlEvent = null;
        }
        /// <summary>
        /// 切换按钮处理函数
        /// </summary>
        private void HandleChangeButtonClick()
        {
            // Any value other than VerticalScreen, including the default HorizontalScreen, toggles
            // to vertical.
            if (curPositionType == enPositionType.VerticalScreen)
            {
                UIPositionChange(enPositionType.HorizontalScreen);
            }
            else
            {
                UIPositionChange(enPositionType.VerticalScreen);
            }
        }
        /// <summary>
        /// 切换UIPositionChange
        /// </summary>
        /// <param name="newPositionType">New position type.</param>
        public void UIPositionChange(enPositionType newPositionType)
        {
            // curPositionType starts at HorizontalScreen (value 0), so a first call asking for
            // horizontal does nothing and no event is raised.
            if (newPositionType == curPositionType)
            {
                return;
            }
            // Running tweens must be completed before new ones start, or two tweens would drive
            // the same node toward different targets.
            StopTween();
            Transform curParentTf = null;
            // The new type is stored before the group moves because ResetJackpotTextColumn reads
            // curPositionType to choose the jackpot column layout.
            curPositionType = newPositionType;
            switch (newPositionType)
            {
                case enPositionType.HorizontalScreen:
                    curParentTf = mHorizontalTf;
                    break;
                case enPositionType.VerticalScreen:
                    curParentTf = mVerticalTf;
                    break;
                // Only reachable with a value cast from an undefined number; it falls back to the
                // horizontal layout and logs the bad value.
                default:
                    curParentTf = mHorizontalTf;
                    Debug.LogError("positon change error! cur position tye is " + newPositionType);
                    break;
            }
            // Each group method takes one fixed child (0, 1 or 2) of the chosen parent, so both
            // reference parents must keep this child order.
            UITopPositionChange(curParentTf);
            UIMidPositionChange(curParentTf);
            UIDownPositionChange(curParentTf);
            // Listeners are told only after every tween has been started, not after the animation
            // ends; DotweenTime gives the duration if they need to wait.
            if (onWhirlEvent != null)
            {
                onWhirlEvent();
            }
        }
        /// <summary>
        /// Resets the Jackpot每一位文本生产列
        /// </summary>
        private void ResetJackpotTextColumn()
        {
            // Rearranges jackpot digit children 5 to 9 and leaves children 0 to 4 untouched; it
            // assumes at least ten children and that all share the size of child 0.
            Transform curTf = transform.Find("Mid/BetAndJackpotText/JackpotText");
            Vector2 itemSize = curTf.GetChild(0).GetComponent<RectTransform>().sizeDelta;
            Vector3 endPosition = Vector3.zero;
            if (curPositionType == enPositionType.VerticalScreen)
            {
                // Vertical keeps one long column: child 5 goes five item heights below the first
                // position, e.g. with height 30 it lands at y = 95 - 150 = -55 and children 6 to 9
                // follow at -85, -115, -145 and -175.
                endPosition = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X, FIRST_JACKPOT_TEXT_POSITION_Y - itemSize.y * 5);
            }
            else
            {
                // Horizontal starts a second column one item width to the right at the first row's
                // height, e.g. width 40 gives x = -116, y = 95, with children 6 to 9 stacked 30
                // apart below it.
                endPosition = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X + itemSize.x, FIRST_JACKPOT_TEXT_POSITION_Y);
            }
            DoLocalPositionChange(curTf.GetChild(5), endPosition);
            for (int i = 6; i < 10; i++)
            {
                DoLocalPositionChange(curTf.GetChild(i), endPosition - new Vector3(0, itemSize.y * (i - 5), 0));
            }
        }
        /// <summary>
        /// UI Title position change.
        /// 预留
        /// </summary>
        /// <param name="titleTf">Title tf.</param>
        private void UITopPositionChange(Transform titleTf)
        {
            Transform childTf = titleTf.GetChild(0);
            //top
            DoPositionChange("Top", childTf.GetChild(0));
            //Broadcast
            DoPositionChange("Top/Broadcast/Icon", childTf.GetChild(1));
        }
        /// <summary>
        /// UI Center position change.
        /// </summary>
        /// <param name="titleTf">Title tf.</param>
        private void UIMidPositionChange(Transform titleTf)
        {
            Transform childTf = titleTf.GetChild(1);
            //BetAndJackpotText
            DoPositionChange("Mid/BetAndJackpotText/BetText", childTf.GetChild(0));
            // The JackpotText container is moved first, and its digits are then laid out in local
            // space, so the digit arrangement follows the container wherever it goes.
            DoPositionChange("Mid/BetAndJackpotText/JackpotText", childTf.GetChild(1));
            //更改Jackpot排列
            ResetJackpotTextColumn();
            DoPositionChange("Mid/Center", childTf.GetChild(2));
        }
        /// <summary>
        /// UI Buttom position change handle.
        /// </summary>
        /// <param name="titleTf">Title tf.</param>
        private void UIDownPositionChange(Transform titleTf)
        {
            Transform childTf = titleTf.GetChild(2);
            //Down
            DoPositionChange("Down/DoubleButton", childTf.GetChild(0));
            DoPositionChange("Down/CoinButton", childTf.GetChild(1));
            DoPositionChange("Down/DownBar/DownBg", childTf.GetChild(2));
            DoPositionChange("Down/DownBar/RoomIdText", childTf.GetChild(3));
            DoPositionChange("Down/DownBar/PlayerNameText", childTf.GetChild(4));
            DoPositionChange("Down/DownBar/CashText", childTf.GetChild(5));
            DoPositionChange("Down/DownBar/RoomUniqueIdText", childTf.GetChild(6));
            DoPositionChange("Down/GameButton", childTf.GetChild(7));
        }
        /// <summary>
        /// Do ui position and rotation change.
        /// </summary>
        /// <param name="curNodeName">Current node name.</param>
        /// <param name="targetTf">Target tf.</param>
        private void DoPositionChange(string curNodeName, Transform targetTf)
        {
            // Nodes are looked up by path under this object; a missing path is skipped silently
            // while the matching reference child is still required by index.
            Transform curTf = transform.Find(curNodeName);
            if (curTf == null)
            {
                return;
            }
            // DOMove uses world positions, so the reference transforms need not share a parent
            // with the moved node, only the same world space.
            tweenerLst.Add(curTf.DOMove(targetTf.position, TIME_DOTWEEN).OnComplete(() =>
            {
                curTf.position = targetTf.position;
            }));
            tweenerLst.Add(curTf.DORotate(targetTf.rotation.eulerAngles, TIME_DOTWEEN).OnComplete(() =>
            {
                curTf.rotation = targetTf.rotation;
            }));
            // Size and scale are applied at once without a tween; only position and rotation
            // animate over TIME_DOTWEEN.
            curTf.GetComponent<RectTransform>().sizeDelta = targetTf.GetComponent<RectTransform>().sizeDelta;
            curTf.localScale = targetTf.localScale;
        }
        /// <summary>
        /// Do ui position change.
        /// </summary>
        /// <param name="curTf">Current tf.</param>
        /// <param name="endPosition">End position.</param>
        private void DoLocalPositionChange(Transform curTf, Vector3 endPosition)
        {
            // Unlike DoPositionChange this moves in the parent's local space and touches neither
            // rotation, size nor scale.
            tweenerLst.Add(curTf.DOLocalMove(endPosition, TIME_DOTWEEN).OnComplete(() =>
            {
                curTf.localPosition = endPosition;
            }));
        }
        #endregion  
        #endregion

        #region Public Variable
        /// <summary>
        /// Gets the cur type of the position.
        /// </summary>
        /// <value>The type of the cur position.</value>
        public enPositionType CurPositionType
        {
            get
            {
                return curPositionType;
            }
        }
        /// <summary>
        /// 曲线过度时间
        /// </summary>
        /// <value>The dotween time.</value>
        public float DotweenTime
        {
            get
            {
                return TIME_DOTWEEN;
            }
        }
        #endregion
    }
}

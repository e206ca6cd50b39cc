using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat's view (a Game or a Watch view): name, stack, bet pile, turn timer, cards and marks.
/// </summary>
public class UIGame4PlayerPoker : MonoBehaviour
{
    private const float DEFAULT_TURN_TIME = 15f;
    private const float LOCK_TIME = 0.5f;

    [SerializeField] private Text mNameText;
    [SerializeField] private Text mStackText;
    [SerializeField] private Transform mBetChipRoot;
    [SerializeField] private Text mBetText;
    [SerializeField] private Image mTimerImage;
    [SerializeField] private Image[] mCardImages;
    [SerializeField] private Sprite[] mCardSprites;
    [SerializeField] private Sprite mCardBackSprite;
    [SerializeField] private Image mCardTypeImage;
    [SerializeField] private Sprite[] mCardTypeSprites;
    [SerializeField] private GameObject mWinMark;
    [SerializeField] private GameObject mFoldMark;
    [SerializeField] private GameObject mSelectMark;
    [SerializeField] private Text mTipText;
    [SerializeField] private Text mResultText;
    [SerializeField] private UIGame4SendCardAnimation mSendCardAnimation;

    private string mID = string.Empty;
    private long mChip = 0;

    private bool mTiming = false;
    private float mTurnTime = 0f;
    private float mTimeEnd = 0f;

    private int[] mPendingCards;
    private float mRevealTime = 0f;

    private bool mTipShowing = false;
    private float mTipHideTime = 0f;

    private Tween mChipTween;
    private bool mChipHomeSet = false;
    private Vector3 mChipHome;

    private void Update()
    {
        float now = Time.time;
        if (mTiming)
        {
            mTimerImage.fillAmount = System.Math.Max(0f, (mTimeEnd - now) / mTurnTime);
            if (now >= mTimeEnd)
            {
                CancelTime();
            }
        }
        if (mPendingCards != null && now >= mRevealTime)
        {
            ShowCardSprites(mPendingCards, true);
        }
        if (mTipShowing && now >= mTipHideTime)
        {
            mTipShowing = false;
            mTipText.gameObject.SetActive(false);
        }
    }

    public void SetUserInfo(RoomMember iUserData)
    {
        mID = iUserData.id;
        mNameText.text = iUserData.name;
        ChipLabelAni(iUserData.coin);
        mWinMark.SetActive(false);
        mFoldMark.SetActive(false);
        mSelectMark.SetActive(false);
        mCardTypeImage.gameObject.SetActive(false);
        mResultText.gameObject.SetActive(false);
    }

    public void SetBetState(FlowerStatus iAction, long iTotal)
    {
        mBetText.text = iTotal.ToString();
        mBetChipRoot.gameObject.SetActive(iTotal > 0);
    }

    /// <summary>The player's stack.</summary>
    public void ChipLabelAni(long iVal)
    {
        mChip = iVal;
        mStackText.text = iVal.ToString();
    }

    public long GetChip()
    {
        return mChip;
    }

    /// <summary>The bet pile.</summary>
    public Transform GetChipTransform()
    {
        return mBetChipRoot;
    }

    /// <summary>Shows the turn timer and counts its fill down; 0 means the default turn time.</summary>
    public void StartTime(float iTime)
    {
        mTurnTime = iTime > 0f ? iTime : DEFAULT_TURN_TIME;
        mTimeEnd = Time.time + mTurnTime;
        mTiming = true;
        mTimerImage.fillAmount = 1f;
        mTimerImage.gameObject.SetActive(true);
    }

    public void CancelTime()
    {
        mTiming = false;
        mTimerImage.gameObject.SetActive(false);
    }

    /// <summary>Stops the pile's flight; the pile is back at its place.</summary>
    public void ClearChipAni()
    {
        mChipTween.Kill();
        mChipTween = null;
        if (mChipHomeSet)
        {
            mBetChipRoot.localPosition = mChipHome;
        }
    }

    /// <summary>
    /// Locking sends the bet pile to the pot and returns that tween. At its end, with iClear the
    /// bet is emptied and the pile hidden; the pile goes back to its place. Unlocking stops it.
    /// </summary>
    public Tween LockTable(bool bLock, Transform iPot, bool iClear)
    {
        if (!mChipHomeSet)
        {
            mChipHome = mBetChipRoot.localPosition;
            mChipHomeSet = true;
        }
        ClearChipAni();
        if (!bLock)
        {
            return null;
        }
        mChipTween = mBetChipRoot.DOMove(iPot.position, LOCK_TIME).OnComplete(() =>
        {
            if (iClear)
            {
                mBetText.text = string.Empty;
                mBetChipRoot.gameObject.SetActive(false);
            }
            mBetChipRoot.localPosition = mChipHome;
        });
        return mChipTween;
    }

    /// <summary>The pile shows chip for a seat in the hand and is hidden otherwise.</summary>
    public void ChipAllToPos(long chip, bool isPlaying)
    {
        if (isPlaying)
        {
            mBetText.text = chip.ToString();
        }
        mBetChipRoot.gameObject.SetActive(isPlaying);
    }

    public void RecycleChip()
    {
        mBetText.text = string.Empty;
        mBetChipRoot.gameObject.SetActive(false);
    }

    public void HideOrShowChips()
    {
        mBetChipRoot.gameObject.SetActive(!mBetChipRoot.gameObject.activeSelf);
    }

    /// <summary>Hole cards: faces after iWaitTime seconds when iFildCard, backs until then or otherwise.</summary>
    public void SetBindingID(int[] iWorth, bool iFildCard, float iWaitTime)
    {
        ShowCardSprites(iWorth, iFildCard && iWaitTime <= 0f);
        if (iFildCard && iWaitTime > 0f)
        {
            mPendingCards = iWorth;
            mRevealTime = Time.time + iWaitTime;
        }
    }

    public void ShowCards(int[] iWorth, bool iFildCard)
    {
        ShowCardSprites(iWorth, iFildCard);
    }

    /// <summary>Every card shows its back; with bAni the send-card animation plays.</summary>
    public void ShowCardBack(bool bAni)
    {
        ShowCardSprites(new int[mCardImages.Length], false);
        if (bAni && mSendCardAnimation != null)
        {
            mSendCardAnimation.Play();
        }
    }

    public void HandDown()
    {
        ShowCardSprites(null, false);
    }

    public void SetResultFildCardAni(CmpPlayer winner, int[] iWorth)
    {
        ShowCardSprites(iWorth, true);
        if (winner != null && !string.IsNullOrEmpty(mID) && winner.id == mID)
        {
            mWinMark.SetActive(true);
        }
    }

    /// <summary>The card-type image shows sprite iType; iValue is not shown.</summary>
    public void ShowCardType(int iType, int iValue)
    {
        bool known = mCardTypeSprites != null && iType >= 0 && iType < mCardTypeSprites.Length;
        if (known)
        {
            mCardTypeImage.sprite = mCardTypeSprites[iType];
        }
        mCardTypeImage.gameObject.SetActive(known);
    }

    public void ShowWinEffect()
    {
        mWinMark.SetActive(true);
    }

    public void ShowFold()
    {
        mFoldMark.SetActive(true);
    }

    public void SetSellectAni(bool isOpen)
    {
        mSelectMark.SetActive(isOpen);
    }

    public void ShowTip(string content, float duration)
    {
        mTipText.text = content;
        mTipText.gameObject.SetActive(true);
        mTipShowing = true;
        mTipHideTime = Time.time + duration;
    }

    /// <summary>The result shows the hand's gain (win - bet) signed; the stack becomes chip.</summary>
    public void ShowResultChip(long iWin, long iBet, long iChip)
    {
        long gain = iWin - iBet;
        mResultText.text = gain > 0 ? "+" + gain : gain.ToString();
        mResultText.gameObject.SetActive(true);
        ChipLabelAni(iChip);
    }

    public void ShowPotResult(PotCmpRes iRes)
    {
        mResultText.text = iRes.winChip.ToString();
        mResultText.gameObject.SetActive(true);
        if (iRes.winChip > 0)
        {
            mWinMark.SetActive(true);
        }
    }

    /// <summary>A past hand's seat: name, stack and cards (faces when iShowCards, else backs).</summary>
    public void SetHisMemberInfo(hisMemberInfo iInfo, bool iShowCards)
    {
        ClearHisMemberInfo();
        mNameText.text = iInfo.name;
        ChipLabelAni(iInfo.coin);
        ShowCardSprites(iInfo.cards, iShowCards);
    }

    public void ClearHisMemberInfo()
    {
        mID = string.Empty;
        mNameText.text = string.Empty;
        mChip = 0;
        mStackText.text = string.Empty;
        ShowCardSprites(null, false);
        mWinMark.SetActive(false);
        mFoldMark.SetActive(false);
        mSelectMark.SetActive(false);
        mCardTypeImage.gameObject.SetActive(false);
        mResultText.gameObject.SetActive(false);
    }

    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        return mSendCardAnimation;
    }

    /// <summary>
    /// Card image i shows card i (face or back) and is hidden beyond the cards; any pending reveal
    /// is dropped.
    /// </summary>
    private void ShowCardSprites(int[] cards, bool faceUp)
    {
        mPendingCards = null;
        for (int i = 0; i < mCardImages.Length; i++)
        {
            bool has = cards != null && i < cards.Length;
            mCardImages[i].gameObject.SetActive(has);
            if (!has)
            {
                continue;
            }
            int value = cards[i];
            bool known = faceUp && mCardSprites != null && value >= 0 && value < mCardSprites.Length;
            mCardImages[i].sprite = known ? mCardSprites[value] : mCardBackSprite;
        }
    }
}

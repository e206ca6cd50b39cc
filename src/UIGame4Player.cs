/*
 * Drives one seat at a poker table. It holds the seat's state: chair index, member id and name,
 * the running chip total for the turn, the last bet action and a playing flag. Most display calls
 * go to one of two UIGame4PlayerPoker panels, picked by mMode: the Game panel in enPlayerMode_Game
 * and the Watch panel in enPlayerMode_Watch. SetMode or SetPlayerMode must run before seat or bet
 * data arrives, because mode-branching methods do nothing for any other mode. SetUserInfo and
 * SetMemberInfo fill the seat or show the empty-seat choice. StandUp and FoldCard return the seat
 * to empty and fly leftover chips through mPlayerStartUpChip. Many public methods come in pairs
 * with identical bodies under two names.
 */
using ClientProto;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class UIGame4Player : MonoBehaviour
{
    /// <summary>
    /// Panel used when mMode is enPlayerMode_Game. SetHisMemberInfo and the empty-seat path also
    /// activate it whatever the mode. IsSelf compares this reference against
    /// mUIGame4PlayerPokerWatch.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerGame;
    /// <summary>
    /// Panel used when mMode is enPlayerMode_Watch. If it references the same component as
    /// mUIGame4PlayerPokerGame, IsSelf returns false and the CancelTime calls skip the second call.
    /// </summary>
    [SerializeField]
    private UIGame4PlayerPoker mUIGame4PlayerPokerWatch;
    /// <summary>
    /// Root that is active while the seat holds a member. SetUserInfo with a null member, StandUp
    /// and FoldCard hide it.
    /// </summary>
    [SerializeField] private GameObject mPokerRootObj;
    /// <summary>
    /// Invite root for an empty seat in game mode. The methods below keep it and mSitdownRootObj
    /// from being shown together.
    /// </summary>
    [SerializeField] private GameObject mInviteRootObj;
    /// <summary>
    /// Sit-down root for an empty seat in watch mode. It is revealed through ShowSitdownBtn, which
    /// also toggles its child named "jiantou" by coin balance.
    /// </summary>
    [SerializeField] private GameObject mSitdownRootObj;
    [SerializeField] private Button mInviteButton;
    [SerializeField] private Button mSitdownButton;
    /// <summary>
    /// Speech-bubble component used by ShowTalk and ShowChat. It is not null-checked, so it must be
    /// assigned in the inspector.
    /// </summary>
    [SerializeField] private UIGame4Talk mTalk;
    /// <summary>
    /// Chip component that flies a seat's chips: SetChip with ChipStatus.FOLD, Init and Recycle. No
    /// method here null-checks it, so it must be assigned.
    /// </summary>
    [SerializeField] private UIGame4PlayerChip mPlayerStartUpChip;
    
    /// <summary>
    /// Stays -1 until SetUserInfo or SetMemberInfo assigns it. Init does not reset it, so the index
    /// survives StandUp and FoldCard.
    /// </summary>
    private int mChairID = -1;
    /// <summary>
    /// Member id and name are filled only for a non-null member. Init empties them again.
    /// </summary>
    private string mID = string.Empty;
    private string mName = string.Empty;
    /// <summary>
    /// Picks which panel receives forwarded calls. Only SetMode and SetPlayerMode write it.
    /// </summary>
    private PlayerMode mMode;
    /// <summary>
    /// Room id, passed to the take-coin page when the sit-down button is clicked.
    /// </summary>
    private string mRoomID;
    /// <summary>
    /// Chips put in during the current turn. AddTurnChip and AddBetChip add to it, SetTurnChip
    /// overwrites it, and ClearTurnChip and Init zero it.
    /// </summary>
    private long mTurnAllChip = 0;
    /// <summary>
    /// Last action, as an int. It is either a cast FlowerStatus or a raw value from SetAction or
    /// SetBetState. Init leaves it alone; only ClearBetState and ResetBetState zero it.
    /// </summary>
    private int mBetState = 0;

    /// <summary>
    /// Passed to ChipAllToPos and combined with activeSelf in IfPlaying. Init, StandUp and FoldCard
    /// set it to false.
    /// </summary>
    private bool mIsPlaying = false;


    public void AddTurnChip(FlowerStatus iAction, long iNum)
    {
        // Chips fly from mPlayerStartUpChip only when neither panel is active. After an empty-seat
        // setup the Game panel stays active, so no chips fly there.
        bool showFlyChip = true;
        if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
        {
            showFlyChip = false;
        }
        if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
        {
            showFlyChip = false;
        }
        // A zero or negative amount flies nothing, but it still updates the total and the bet
        // state below.
        if (showFlyChip && iNum > 0)
        {
            // This flight passes false as the third argument. StandUp and FoldCard pass true.
            mPlayerStartUpChip.SetChip(ChipStatus.FOLD, iNum, false);
        }
        Debug.LogError("AddTurnChip：" + iNum);
        // The total accumulates across calls. For example, 100 followed by 200 leaves 300.
        this.mTurnAllChip += iNum;
        this.mBetState = (int)iAction;
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                // The panel receives the cumulative total, not the increment: with the example
                // above it gets 300, not 200.
                mUIGame4PlayerPokerGame.SetBetState(iAction, mTurnAllChip);
            }
        }else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch!=null)
            {
                mUIGame4PlayerPokerWatch.SetBetState(iAction, mTurnAllChip);
            }
        }
    }

    public void AddBetChip(FlowerStatus iAction, long iNum)
    {
        // Same steps as AddTurnChip: possible chip flight, add to mTurnAllChip, store the action,
        // then forward the total to the mode's panel.
        bool showFlyChip = true;
        if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
        {
            showFlyChip = false;
        }
        if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
        {
            showFlyChip = false;
        }
        if (showFlyChip && iNum > 0)
        {
            mPlayerStartUpChip.SetChip(ChipStatus.FOLD, iNum, false);
        }
        Debug.LogError("AddTurnChip：" + iNum);
        this.mTurnAllChip += iNum;
        this.mBetState = (int)iAction;
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetBetState(iAction, mTurnAllChip);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetBetState(iAction, mTurnAllChip);
            }
        }
    }

    /// <summary>
    /// Sets the flag that ChipAllToPos, IsPlaying and IfPlaying read.
    /// </summary>
    public void SetIsPlaying(bool isplaying)
    {
        mIsPlaying = isplaying;
    }

    /// <summary>
    /// Same body as SetIsPlaying.
    /// </summary>
    public void SetPlaying(bool isplaying)
    {
        mIsPlaying = isplaying;
    }

    /// <summary>
    /// 通知客户端，本局没有参与（SendPlayerCards 消息中不包含他，但是又真实的玩家）
    /// </summary>
    public void FoldCard(long FoldPot)
    {
        // Clears the playing flag and hides the occupied-seat root. It then shows the empty-seat
        // choice for the current mode, resets identity, flies the leftover pot, stops timers and
        // hides the Watch panel.
        mIsPlaying = false;

        if (mPokerRootObj!=null)
        {
            mPokerRootObj.gameObject.SetActive(false);
        }

        if (mMode==PlayerMode.enPlayerMode_Game)
        {
            // Game mode offers invite and hides sit-down.
            if (mInviteRootObj!=null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
        }
        else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                // Watch mode hides invite and shows sit-down. ShowSitdownBtn also sets the arrow
                // child from the coin balance.
                ShowSitdownBtn();
            }
        }

        ClearChipAni();
        // Init empties mID, mName and mTurnAllChip. mChairID and mBetState are kept.
        Init();
        //如果非0玩家没有参与，那么本轮下注清0
        Debug.LogError("iTurnJetton:"+ FoldPot);
        // Only a positive pot flies, with true as the third argument. A zero pot leaves the
        // start-up chip as it is.
        if (FoldPot>0)
        {
            mPlayerStartUpChip.SetChip(ChipStatus.FOLD, FoldPot,true);
        }
        // The Watch panel's timer is cancelled whenever the panel is assigned.
        if (mUIGame4PlayerPokerWatch!=null)
        {
            mUIGame4PlayerPokerWatch.CancelTime();
        }
        // The Game panel's timer is cancelled only when it is a different component from the Watch
        // panel. This avoids a second cancel on a shared component. There is no null check, so a
        // null Game panel with a non-null Watch panel reaches a call on null.
        if (mUIGame4PlayerPokerGame!=mUIGame4PlayerPokerWatch)
        {
            mUIGame4PlayerPokerGame.CancelTime();
        }
        if (mUIGame4PlayerPokerWatch!=null)
        {
            // Only the Watch panel is hidden; the Game panel's active state is left unchanged.
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Listeners are added here and removed in OnDisable. Each enable and disable cycle therefore
    /// leaves exactly one listener per button.
    /// </summary>
    private void OnEnable()
    {
        // Null-checked so that a seat prefab without one of the buttons still enables.
        if (mInviteButton != null)
        {
            mInviteButton.onClick.AddListener(OnInviteBtnClicked);
        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.AddListener(OnSitdownBtnClicked);
        }
    }

    /// <summary>
    /// Overwrites the total rather than adding to it. A later AddTurnChip builds on this value:
    /// SetTurnChip(200) then AddTurnChip(_, 50) shows 250.
    /// </summary>
    public void SetTurnChip(long iVal)
    {
        Debug.LogError("SetTurnChip：" + iVal);
        this.mTurnAllChip = iVal;
    }

    /// <summary>
    /// Clears chip animations on both panels, whatever the mode.
    /// </summary>
    public void ClearChipAni()
    {
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ClearChipAni();
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ClearChipAni();
        }
    }

    /// <summary>
    /// Same body as ClearChipAni.
    /// </summary>
    public void ClearAllChipAni()
    {
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ClearChipAni();
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ClearChipAni();
        }
    }

    /// <summary>
    /// Same body as SetTurnChip.
    /// </summary>
    public void SetTurnChipTemp(long iVal)
    {
        Debug.LogError("SetTurnChip：" + iVal);
        this.mTurnAllChip = iVal;
    }

    private void OnDisable()
    {
        // Removes the same delegates that OnEnable added.
        if (mInviteButton != null)
        {
            mInviteButton.onClick.RemoveListener(OnInviteBtnClicked);
        }
        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.RemoveListener(OnSitdownBtnClicked);
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Drops the panel, root and button references. mTalk and mPlayerStartUpChip keep theirs.
    /// </summary>
    void OnDestroy()
    {
        mUIGame4PlayerPokerGame = null;
        mUIGame4PlayerPokerWatch = null;
        mPokerRootObj = null;
        mInviteRootObj = null;
        mSitdownRootObj = null;
        mInviteButton = null;
        mSitdownButton = null;
    }
    /// <summary>
    /// With bShow true, an active invite root is swapped for the sit-down root. With false, an
    /// active sit-down root is swapped for the invite root. If the root to hide is already hidden,
    /// nothing changes.
    /// </summary>
    public void ShowInviteBtn(bool bShow)
    {
        if (bShow)
        {
            if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
            {
                mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                {
                    ShowSitdownBtn();
                }
            }
        }
        else
        {
            if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
            {
                mSitdownRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Same body as ShowInviteBtn(bool). It differs from the parameterless ShowSitdownBtn overload.
    /// </summary>
    public void ShowSitdownBtn(bool bShow)
    {
        if (bShow)
        {
            if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
            {
                mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                {
                    ShowSitdownBtn();
                }
            }
        }
        else
        {
            if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
            {
                mSitdownRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the sit-down root and toggles its "jiantou" child against twice the big blind. With a
    /// big blind of 50: 80 coins is below 100, so the child is hidden; 150 coins shows it. The
    /// button is enabled in both branches.
    /// </summary>
    public void ShowSitdownBtn()
    {
        if (mSitdownRootObj != null)
        {
            mSitdownRootObj.gameObject.SetActive(true);
            // Find returns null if no "jiantou" child exists, so the prefab must contain it.
            // mSitdownButton is not null-checked here.
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin < UIGame4Root.GetInstance().GetBigBlind() * 2)
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same body as the parameterless ShowSitdownBtn.
    /// </summary>
    public void ShowSitdownButton()
    {
        if (mSitdownRootObj != null)
        {
            mSitdownRootObj.gameObject.SetActive(true);
            if (LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin < UIGame4Root.GetInstance().GetBigBlind() * 2)
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Locking forwards to the current mode's panel and returns its tween. The result is null if
    /// that panel is missing or the mode matches neither branch.
    /// </summary>
    public Tween LockTable(bool bLock,Transform partent,bool IfCleardown=false)
    {
        if (bLock)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.LockTable(true, partent, IfCleardown);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.LockTable(true, partent,IfCleardown);
                }
            }
            
        }
        else
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.LockTable(false, null, false);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.LockTable(false, null,false);
            }
        }
        return null;
    }

    /// <summary>
    /// Same body as LockTable. It calls the panels' LockTable, not a separate seat method.
    /// </summary>
    public Tween LockSeat(bool bLock, Transform partent, bool IfCleardown = false)
    {
        if (bLock)
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.LockTable(true, partent, IfCleardown);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.LockTable(true, partent, IfCleardown);
                }
            }
        }
        else
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.LockTable(false, null, false);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.LockTable(false, null, false);
            }
        }
        return null;
    }

    /// <summary>
    /// Forwards the chip amount together with mIsPlaying. A seat cleared by StandUp or FoldCard
    /// therefore passes false.
    /// </summary>
    public void ShowChipPartent(long  chip)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ChipAllToPos(chip, mIsPlaying);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ChipAllToPos(chip, mIsPlaying);
            }
        }
    }

    /// <summary>
    /// Same body as ShowChipPartent.
    /// </summary>
    public void ChipAllToPos(long chip)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ChipAllToPos(chip, mIsPlaying);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ChipAllToPos(chip, mIsPlaying);
            }
        }
    }

    /// <summary>
    /// Logs the chair index and value, then has the current mode's panel animate its chip label to
    /// iVal.
    /// </summary>
    public void SetChip(long iVal)
    {
        Debug.LogError("SetChips:" + GetChairID() + ":" + iVal);
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame!=null)
            {
                mUIGame4PlayerPokerGame.ChipLabelAni(iVal);
            }
        }
        else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch!=null)
            {
                mUIGame4PlayerPokerWatch.ChipLabelAni(iVal);
            }
        }
    }

    /// <summary>
    /// Same body as SetChip.
    /// </summary>
    public void SetChips(long iVal)
    {
        Debug.LogError("SetChips:" + GetChairID() + ":" + iVal);
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ChipLabelAni(iVal);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ChipLabelAni(iVal);
            }
        }
    }

    /// <summary>
    /// Forwards HandDown to the current mode's panel.
    /// </summary>
    public void ResetShowCard()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame!=null)
            {
                mUIGame4PlayerPokerGame.HandDown();
            }
        }
        else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch!=null)
            {
                mUIGame4PlayerPokerWatch.HandDown();
            }
        }
    }

    /// <summary>
    /// Same body as ResetShowCard.
    /// </summary>
    public void HandDownCards()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HandDown();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HandDown();
            }
        }
    }

    /// <summary>
    /// Logs an error when IsSelf is false, but continues anyway. The mode's panel is not
    /// null-checked, so it must be assigned. The card values and flags are passed through
    /// unchanged.
    /// </summary>
    public void SetBindingID(int[] iWorth, bool iFildCard = false, float iWaitTime = 0)
    {
        if (!IsSelf())
        {
            Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetBindingID(iWorth, iFildCard, iWaitTime);
        }
        else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.SetBindingID(iWorth, iFildCard, iWaitTime);
        }
    }

    /// <summary>
    /// Same body as SetBindingID.
    /// </summary>
    public void BindCards(int[] iWorth, bool iFildCard = false, float iWaitTime = 0)
    {
        if (!IsSelf())
        {
            Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.SetBindingID(iWorth, iFildCard, iWaitTime);
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.SetBindingID(iWorth, iFildCard, iWaitTime);
        }
    }

    /// <summary>
    /// Forwards the winner entry and card values to the current mode's panel.
    /// </summary>
    public void SetResultFildCardAni(TexaspokerProto.CmpPlayer winner, int[] iWorth)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame!=null)
            {
                mUIGame4PlayerPokerGame.SetResultFildCardAni(winner, iWorth);
            }
        }
        else if (mMode==PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch!=null)
            {
                mUIGame4PlayerPokerWatch.SetResultFildCardAni(winner,iWorth);
            }
        }
    }

    /// <summary>
    /// Same body as SetResultFildCardAni.
    /// </summary>
    public void ShowResultFildCardAni(TexaspokerProto.CmpPlayer winner, int[] iWorth)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetResultFildCardAni(winner, iWorth);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetResultFildCardAni(winner, iWorth);
            }
        }
    }

    /// <summary>
    /// Writes the raw value with no range check. It does the same as SetBetState.
    /// </summary>
    public void SetAction(int iAction)
    {
        mBetState = iAction;
    }
    public void SetUserInfo(ClientProto.RoomMember iUserData, int iChairID, string roomId)
    {
        // Chair and room are stored before ResetAll. ResetAll resets the start-up chip, cancels
        // timers and clears chip animations, but leaves mID and mName.
        mChairID = iChairID;
        mRoomID = roomId;
        ResetAll();
        // mID and mName are overwritten only here. With a null member they keep whatever Init or
        // an earlier call left.
        if (iUserData != null)
        {
            mID = iUserData.id;
            mName = iUserData.name;

            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            // Only the mode's panel is activated and given the member. The other panel is hidden,
            // so later forwarded calls reach a visible panel.
            if (mMode==PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                    mUIGame4PlayerPokerGame.SetUserInfo(iUserData);
                }
            }
            else if (mMode==PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerGame!=null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch!=null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                    mUIGame4PlayerPokerWatch.SetUserInfo(iUserData);
                }
            }
            
        }
        else
        {
            // Empty seat: the poker root is hidden, the Game panel is activated and the Watch
            // panel is hidden, whatever the mode. Because the Game panel is active, AddTurnChip
            // will not fly chips for this seat.
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame!=null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }

            if (mUIGame4PlayerPokerWatch!=null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            // The empty-seat choice depends on mode: invite in game mode, sit-down with the
            // coin-based arrow in watch mode.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    ShowSitdownBtn();
                }
            }
        }

    }

    /// <summary>
    /// Same body as SetUserInfo: store chair and room, ResetAll, then lay out an occupied or empty
    /// seat for the mode.
    /// </summary>
    public void SetMemberInfo(ClientProto.RoomMember iUserData, int iChairID, string roomId)
    {
        mChairID = iChairID;
        mRoomID = roomId;
        ResetAll();
        if (iUserData != null)
        {
            mID = iUserData.id;
            mName = iUserData.name;

            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                    mUIGame4PlayerPokerGame.SetUserInfo(iUserData);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                    mUIGame4PlayerPokerWatch.SetUserInfo(iUserData);
                }
            }
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    ShowSitdownBtn();
                }
            }
        }
    }

    /// <summary>
    /// Ignores mMode and always uses the Game panel for history data. iInfo must be non-null. The
    /// Game panel is not null-checked before SetHisMemberInfo or ClearHisMemberInfo.
    /// </summary>
    public void SetHisMemberInfo(TexaspokerProto.hisMemberInfo iInfo, bool iFlag)
    {
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }
        // A set entry shows the occupied seat with history data. Otherwise the invite root is
        // shown and the panel's history is cleared.
        if (iInfo.bIsSet)
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.SetHisMemberInfo(iInfo, iFlag);
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.ClearHisMemberInfo();
        }
    }

    /// <summary>
    /// Same body as SetHisMemberInfo.
    /// </summary>
    public void ShowHisMember(TexaspokerProto.hisMemberInfo iInfo, bool iFlag)
    {
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }
        if (iInfo.bIsSet)
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.SetHisMemberInfo(iInfo, iFlag);
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            mUIGame4PlayerPokerGame.ClearHisMemberInfo();
        }
    }

    /// <summary>
    /// Forwards the open or closed state of the selection animation to the current mode's panel.
    /// </summary>
    public void ShowSellectAni(bool isOpen)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetSellectAni(isOpen);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetSellectAni(isOpen);
            }
        }
    }

    /// <summary>
    /// Same body as ShowSellectAni.
    /// </summary>
    public void SetSellectAni(bool isOpen)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetSellectAni(isOpen);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetSellectAni(isOpen);
            }
        }
    }

    /// <summary>
    /// Cleans the current mode's send-card animation. It does nothing when GetSelfSendCardAnimation
    /// returns null.
    /// </summary>
    public void ClearSendCardAni()
    {
        UIGame4SendCardAnimation tSendCardAni = GetSelfSendCardAnimation();
        if (tSendCardAni != null)
        {
            tSendCardAni.Clean();
        }
    }

    /// <summary>
    /// Same body as ClearSendCardAni.
    /// </summary>
    public void CleanSendCardAni()
    {
        UIGame4SendCardAnimation tSendCardAni = GetSelfSendCardAnimation();
        if (tSendCardAni != null)
        {
            tSendCardAni.Clean();
        }
    }

    /// <summary>
    /// Returns null when the mode's panel is unassigned or the mode matches neither branch.
    /// </summary>
    public UIGame4SendCardAnimation GetSelfSendCardAnimation()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetSendCardAnimation();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
            }
        }
        return null;
    }

    /// <summary>
    /// Same body as GetSelfSendCardAnimation.
    /// </summary>
    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetSendCardAnimation();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
            }
        }
        return null;
    }

    /// <summary>
    /// Passes the side flag, text and sprites through unchanged. This does not depend on mode.
    /// </summary>
    public void ShowTalk(bool right, string content,Sprite[] tPiceArray)
    {
        mTalk.ShowTalk(right, content,tPiceArray);
    }

    /// <summary>
    /// Same body as ShowTalk.
    /// </summary>
    public void ShowChat(bool right, string content, Sprite[] tPiceArray)
    {
        mTalk.ShowTalk(right, content, tPiceArray);
    }

    public void StandUp(long iChip)
    {
        // Same sequence as FoldCard, using iChip as the amount to fly.
        mIsPlaying = false;
        if (mPokerRootObj != null)
        {
            mPokerRootObj.gameObject.SetActive(false);
        }

        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                ShowSitdownBtn();
            }
        }


        ClearChipAni();
        Init();
        //如果非0玩家站起，那么本轮下注清0
        Debug.LogError("iTurnJetton:" + iChip);
        // Only a positive amount flies. A seat that stands with nothing bet this turn shows no
        // chip flight.
        if (iChip > 0)
        {
            mPlayerStartUpChip.SetChip(ChipStatus.FOLD, iChip,true);
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.CancelTime();
        }
        // Same shared-component guard as in FoldCard. The Game panel must be assigned when it
        // differs from the Watch panel.
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
        {
            mUIGame4PlayerPokerGame.CancelTime();
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets identity, turn total and playing flag. Chair index, room id, mode and bet state are
    /// kept. SetMode, SetPlayerMode, StandUp and FoldCard call it.
    /// </summary>
    private void Init()
    {
        mID = string.Empty;
        mName = string.Empty;
        mTurnAllChip = 0;
        mIsPlaying = false;
    }

    /// <summary>
    /// Resets the start-up chip, cancels each distinct panel's timer once and clears chip
    /// animations. It changes no seat fields.
    /// </summary>
    public void ResetAll()
    {
        InitStartUpChip();
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.CancelTime();
        }
        // The Watch panel is skipped when it is null or is the same component as the Game panel,
        // so a shared panel is cancelled once.
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.CancelTime();
        }
        ClearChipAni();
    }

    /// <summary>
    /// Same body as ResetAll.
    /// </summary>
    public void ResetPlayer()
    {
        InitStartUpChip();
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.CancelTime();
        }
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.CancelTime();
        }
        ClearChipAni();
    }

    public void InitStartUpChip()
    {
        // mPlayerStartUpChip must be assigned; SetUserInfo reaches this through ResetAll.
        mPlayerStartUpChip.Init();
    }

    /// <summary>
    /// Same body as InitStartUpChip.
    /// </summary>
    public void ResetStartUpChip()
    {
        mPlayerStartUpChip.Init();
    }

    public void SetMode(PlayerMode iMode, bool bActive)
    {
        // Init runs before the mode changes, so the previous member's id, name and turn total do
        // not carry into the new mode.
        Init();
        mMode = iMode;
        // When this changes the object's active state in an active hierarchy, Unity runs OnEnable
        // or OnDisable, which adds or removes the button listeners.
        gameObject.SetActive(bActive);
    }

    /// <summary>
    /// Same body as SetMode.
    /// </summary>
    public void SetPlayerMode(PlayerMode iMode, bool bActive)
    {
        Init();
        mMode = iMode;
        gameObject.SetActive(bActive);
    }

    private void OnInviteBtnClicked()
    {
        // Plays the click sound and logs; no other action follows.
        LMMonoSingleton<SoundManager>.GetInstance().PlaySFX(SFX.UI_GeneralClick);
        Debug.Log("邀请好友");
    }

    /// <summary>
    /// Sit-down handler. The room's fixRoomPrivate JSON is read for the coin
    /// limits. With too few coins an alert is shown and the buy-in page is never opened. For
    /// example, 500 coins against a minGold of 1000 stops here.
    /// </summary>
    private void OnSitdownBtnClicked()
    {
        // Room info comes from LobbyManager on each click, so the limits reflect the room the
        // client is currently in.
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();

        FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
        // The comparison is strict: a balance equal to minGold passes. For example, 1000 coins
        // against a minGold of 1000 continues.
        if (LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin < fixRoomTexasInfo.minGold)
        {
            UIGame4Root.GetInstance().ShowAlertText(LMMonoSingleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }

        Debug.Log("坐下:" + mChairID);
        LMMonoSingleton<SoundManager>.GetInstance().PlaySFX(SFX.UI_GeneralClick);
        // The balance is read again after the check and passed to the page as the amount
        // available.
        var money = LMMonoSingleton<LoginManager>.GetInstance().GetUserData().coin;
        GameObject tmpObj = UGUIModel.LoadPrefabs(UGUIModel.GetTakeCoinPagePath(), false);
        // If the prefab fails to load or lacks UITakeCoinPage, the click ends silently after the
        // sound.
        if (tmpObj != null)
        {
            UITakeCoinPage tPage = tmpObj.GetComponent<UITakeCoinPage>();
            if (tPage != null)
            {
                // Passes balance, minGold, maxGold, game id, this seat's room id and chair index,
                // plus the literal arguments shown.
                tPage.GetMoney(money, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, roomInfo.gameid,
                    mRoomID, 1, mChairID, true, 0L);
            }
        }
    }

    /// <summary>
    /// Returns the running turn total built by the Add and Set chip methods.
    /// </summary>
    public long GetTurnChip()
    {
        return this.mTurnAllChip;
    }

    /// <summary>
    /// Same body as GetTurnChip.
    /// </summary>
    public long GetTurnAllChip()
    {
        return this.mTurnAllChip;
    }

    /// <summary>
    /// 清空Turn Chip 数据
    /// </summary>
    public void ClearTurnChip()
    {
        // Zeroes only the turn total; bet state and playing flag are untouched.
        Debug.LogError("clearTurnChip");
        this.mTurnAllChip = 0;
    }

    /// <summary>
    /// Same body as ClearTurnChip.
    /// </summary>
    public void ResetTurnChip()
    {
        Debug.LogError("clearTurnChip");
        this.mTurnAllChip = 0;
    }

    /// <summary>
    /// -1 until a SetUserInfo or SetMemberInfo call.
    /// </summary>
    public int GetChairID()
    {
        return mChairID;
    }

    /// <summary>
    /// Same body as GetChairID.
    /// </summary>
    public int GetSeatID()
    {
        return mChairID;
    }

    /// <summary>
    /// Empty after Init, or when no member has been assigned.
    /// </summary>
    public string GetChairName()
    {
        return mName;
    }

    /// <summary>
    /// Same body as GetChairName.
    /// </summary>
    public string GetUserName()
    {
        return mName;
    }

    /// <summary>
    /// Empty after Init, or when no member has been assigned.
    /// </summary>
    public string GetChairUID()
    {
        return mID;
    }

    /// <summary>
    /// Same body as GetChairUID.
    /// </summary>
    public string GetUserID()
    {
        return mID;
    }

    /// <summary>
    /// May hold a cast FlowerStatus or any raw int given to SetAction or SetBetState.
    /// </summary>
    public int GetBetState()
    {
        return mBetState;
    }

    /// <summary>
    /// Same body as GetBetState.
    /// </summary>
    public int GetAction()
    {
        return mBetState;
    }

    /// <summary>
    /// Stores the raw value with no validation.
    /// </summary>
    public void SetBetState(int iVal)
    {
        this.mBetState = iVal;
    }

    /// <summary>
    /// Zeroes the bet state; the turn total is unchanged.
    /// </summary>
    public void ClearBetState()
    {
        this.mBetState = 0;
    }

    /// <summary>
    /// Same body as ClearBetState.
    /// </summary>
    public void ResetBetState()
    {
        this.mBetState = 0;
    }

    /// <summary>
    /// True exactly when the two panel fields reference different components. A seat whose fields
    /// share one component returns false. No member id or chair index is involved.
    /// </summary>
    public bool IsSelf()
    {
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same body as IsSelf.
    /// </summary>
    public bool IsSelfPlayer()
    {
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the flag set by SetIsPlaying or SetPlaying and cleared by Init.
    /// </summary>
    public bool GetIsPlaying()
    {
        return mIsPlaying;
    }

    /// <summary>
    /// Same body as GetIsPlaying.
    /// </summary>
    public bool IsPlaying()
    {
        return mIsPlaying;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool IsOffline()
    {
        return false;
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool IsAway()
    {
        return false;
    }

    /// <summary>
    /// Both conditions must hold. An inactive seat returns false even if its flag is still true.
    /// </summary>
    public bool GetLockTableIsPlay()
    {
        return this.gameObject.activeSelf && mIsPlaying;
    }

    /// <summary>
    /// Same body as GetLockTableIsPlay.
    /// </summary>
    public bool IfPlaying()
    {
        return this.gameObject.activeSelf && mIsPlaying;
    }
    /// <summary>
    /// Forwards the chip visibility toggle to the current mode's panel.
    /// </summary>
    public void HideOrShowChips()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideOrShowChips();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideOrShowChips();
            }
        }
    }

    /// <summary>
    /// Same body as HideOrShowChips.
    /// </summary>
    public void ToggleChips()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.HideOrShowChips();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.HideOrShowChips();
            }
        }
    }

    /// <summary>
    /// Always passes true to the current mode's panel.
    /// </summary>
    public void ShowCardBack()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCardBack(true);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCardBack(true);
            }
        }
    }

    /// <summary>
    /// Same body as ShowCardBack.
    /// </summary>
    public void ShowCardBackAni()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCardBack(true);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCardBack(true);
            }
        }
    }

    /// <summary>
    /// Runs only in game mode and only when the panels differ, the case in which IsSelf is true.
    /// The Game panel is not null-checked here.
    /// </summary>
    public void ShowTip(string content, float duration)
    {
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.ShowTip(content, duration);
        }
    }

    /// <summary>
    /// Same body as ShowTip.
    /// </summary>
    public void ShowTipText(string content, float duration)
    {
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.ShowTip(content, duration);
        }
    }

    /// <summary>
    /// The three values are passed through unchanged to the current mode's panel.
    /// </summary>
    public void ShowResultChip(long iVal1, long iVal2, long iVal3)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowResultChip(iVal1, iVal2, iVal3);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowResultChip(iVal1, iVal2, iVal3);
            }
        }
    }

    /// <summary>
    /// Same body as ShowResultChip.
    /// </summary>
    public void SetResultChip(long iVal1, long iVal2, long iVal3)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowResultChip(iVal1, iVal2, iVal3);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowResultChip(iVal1, iVal2, iVal3);
            }
        }
    }

    /// <summary>
    /// Forwards the pot comparison result to the current mode's panel.
    /// </summary>
    public void ShowPotResult(TexaspokerProto.PotCmpRes iRes)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPotResult(iRes);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPotResult(iRes);
            }
        }
    }

    /// <summary>
    /// Same body as ShowPotResult.
    /// </summary>
    public void SetPotResult(TexaspokerProto.PotCmpRes iRes)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPotResult(iRes);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPotResult(iRes);
            }
        }
    }

    /// <summary>
    /// Logs an error when IsSelf is true, but still shows the cards on the current mode's panel.
    /// </summary>
    public void ShowCards(int[] iWorth, bool iFildCard)
    {
        if (IsSelf())
        {
            Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCards(iWorth, iFildCard);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCards(iWorth, iFildCard);
            }
        }
    }

    /// <summary>
    /// Same body as ShowCards.
    /// </summary>
    public void ShowHandCards(int[] iWorth, bool iFildCard)
    {
        if (IsSelf())
        {
            Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCards(iWorth, iFildCard);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCards(iWorth, iFildCard);
            }
        }
    }

    /// <summary>
    /// Type and value are passed through unchanged to the current mode's panel.
    /// </summary>
    public void ShowCardType(int iType, int iValue)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCardType(iType, iValue);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCardType(iType, iValue);
            }
        }
    }

    /// <summary>
    /// Same body as ShowCardType.
    /// </summary>
    public void SetCardType(int iType, int iValue)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowCardType(iType, iValue);
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowCardType(iType, iValue);
            }
        }
    }

    /// <summary>
    /// Forwards to the current mode's panel; the other panel shows no effect.
    /// </summary>
    public void ShowWinEffect()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowWinEffect();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowWinEffect();
            }
        }
    }

    /// <summary>
    /// Same body as ShowWinEffect.
    /// </summary>
    public void PlayWinEffect()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowWinEffect();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowWinEffect();
            }
        }
    }

    /// <summary>
    /// Forwards the fold display to the current mode's panel.
    /// </summary>
    public void ShowFold()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowFold();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowFold();
            }
        }
    }

    /// <summary>
    /// Same body as ShowFold.
    /// </summary>
    public void PlayFold()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowFold();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowFold();
            }
        }
    }

    public void RecycleChip()
    {
        // The start-up chip is recycled only when its local y scale is exactly 1f. A chip partway
        // through a scale tween, say at 0.5, is skipped.
        if (mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            mPlayerStartUpChip.Recycle();
        }
        // The panel's chips are recycled on every call, even when the start-up chip was skipped.
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.RecycleChip();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.RecycleChip();
            }
        }
    }

    /// <summary>
    /// Same body as RecycleChip.
    /// </summary>
    public void RecycleBetChip()
    {
        if (mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            mPlayerStartUpChip.Recycle();
        }
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.RecycleChip();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.RecycleChip();
            }
        }
    }

    /// <summary>
    /// The mode's panel is not null-checked, so it must be assigned. The default of 0f is passed
    /// through unchanged.
    /// </summary>
    public void StartTime(float iTime = 0f)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.StartTime(iTime);
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.StartTime(iTime);
        }
    }

    /// <summary>
    /// Same body as StartTime.
    /// </summary>
    public void StartCountdown(float iTime = 0f)
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.StartTime(iTime);
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.StartTime(iTime);
        }
    }

    /// <summary>
    /// Returns null when the mode's panel is unassigned or the mode matches neither branch; callers
    /// must check before animating to it.
    /// </summary>
    public Transform GetChipTransform()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetChipTransform();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetChipTransform();
            }
        }
        return null;
    }

    /// <summary>
    /// Same body as GetChipTransform.
    /// </summary>
    public Transform GetChipRoot()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetChipTransform();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetChipTransform();
            }
        }
        return null;
    }

    /// <summary>
    /// Falls back to 0 when no panel applies, which callers cannot tell apart from a real balance
    /// of 0.
    /// </summary>
    public long GetChip()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetChip();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetChip();
            }
        }
        return 0;
    }

    /// <summary>
    /// Same body as GetChip.
    /// </summary>
    public long GetCurrentChip()
    {
        if (mMode == PlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetChip();
            }
        }
        else if (mMode == PlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetChip();
            }
        }
        return 0;
    }
}

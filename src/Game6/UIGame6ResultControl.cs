/*
 * Plays a round's result as a timed sequence driven from Update. SetResultData stores the server
 * response, deals cards through the game root if the hand grew, and schedules the first step. Each
 * step that falls due either reveals the cards through OnShowCard or announces one kind of win
 * through its delegate, then sets that amount to zero in the shared result data so the next step
 * moves on. The order is jackpot, then full, murni and shadow wins, and finally the plain jetton
 * win or a loss, which ends the sequence. Steps are about one second apart unless an immediate
 * start is requested.
 */
using UnityEngine;
using Poker7Proto;

namespace Game6
{
    public class UIGame6ResultControl : MonoBehaviour
    {
        //Show Card
        public delegate void ShowDelegate(int[] normalCards, int[] showCards);

        public ShowDelegate OnShowCard;

        //Murni Win
        public delegate void MurniDelegate(long murniWin, int type, long winJetton);

        public MurniDelegate mMurniWin;

        //Jp Win
        public delegate void JappyDelegate(int cardType, int jpCardType, long jpWin);

        public JappyDelegate mJpWin;

        //Full Win
        public delegate void WinDelegate(long fullWin);

        public WinDelegate mFullWin;

        public delegate void OnlyWDelegate(long jettonWin, int type);

        public OnlyWDelegate mOnlyWin;

        public WinDelegate mShadowWin;

        public delegate void VoidDelegate();

        /// <summary>
        /// The response object is changed in place as each win is announced, so the caller's copy
        /// also ends with its win fields zeroed.
        /// </summary>
        SC_SUBS_COMP_CARDS_RES mResultData;

        UIGame6Root mGameRoot;
        float mNextStepTime = -1;

        bool mIsDoingSteps;
        bool mIsJackpotWin;

        int mStepIndex;

        /// <summary>
        /// mBigWinCount is not read by any of the methods here.
        /// </summary>
        long mBigWinCount = 100000;
        long AllWin;
        long JettonWin;
        bool IsNotWait = false;
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="resultData"></param>
        /// <param name="gameRoot"></param>
        /// <param name="isImmediate"></param>
        public void SetResultData(SC_SUBS_COMP_CARDS_RES resultData, UIGame6Root gameRoot, bool isImmediate = false)
        {
            mResultData = resultData;
            mGameRoot = gameRoot;
            IsNotWait = false;
            isDirectWin = true;
            // The total is taken before any component is zeroed so the final step can still tell
            // whether anything was won, e.g. winJetton 200 and murniWin 50 give 250: a murni step,
            // then the plain win step that calls GameCardOver.
            AllWin = resultData.nowPlayer.winJetton + resultData.nowPlayer.fullWin + resultData.nowPlayer.jpWin + resultData.nowPlayer.murniWin + resultData.nowPlayer.shadowWin;
            JettonWin = resultData.nowPlayer.winJetton;
            mStepIndex = 0;
            //将卡牌发下去
            if (gameRoot.CurCard == null && resultData.cardList != null)
            {
                print("执行1");
                isDirectWin = false;
                gameRoot.Creat(6f, resultData.cardList);
                // The first step waits until every card has been dealt, e.g. five cards wait five
                // times TWEEN_SHOWCARD_TIME.
                mNextStepTime = Time.time + resultData.cardList.Length * UIGame6Config.TWEEN_SHOWCARD_TIME;
            }
            else
            {
                // With cards already on the table, only the extra cards are dealt and waited for;
                // the null check comes first so CurCard is not read when there is no card list.
                if (resultData.cardList != null && resultData.cardList.Length > gameRoot.CurCard.Length)
                {
                    print("执行2" + Time.time);
                    mNextStepTime = Time.time + (resultData.cardList.Length - gameRoot.CurCard.Length) * UIGame6Config.TWEEN_SHOWCARD_TIME;
                    isDirectWin = false;
                    gameRoot.Creat(6f, resultData.cardList);
                }
            }

            // No cards were dealt, so cards are revealed at once and the first win step comes one
            // second later.
            if (isDirectWin)
            {
                if (OnShowCard != null)
                {
                    print("执行3");
                    OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                }
                mStepIndex = 0;
                mNextStepTime = Time.time + 1f;
            }
            mIsDoingSteps = true;
            mIsJackpotWin = false;
            // Zero is earlier than any later Time.time, so an immediate start runs the first step
            // on the next Update and skips the dealing wait.
            mNextStepTime = isImmediate ? 0.0f : mNextStepTime;
        }
        public void Stop()
        {
        }
        bool isDirectWin = true;
        void Update()
        {
            // One step runs per due time, and each step pushes the next due time one second ahead.
            if (mIsDoingSteps && mNextStepTime < Time.time)
            {
                mStepIndex++;
                mNextStepTime = Time.time + 1f;
                // After dealing, the first due step only reveals the cards and returns; win
                // announcements start one step later.
                if (!isDirectWin)
                {
                    isDirectWin = true;
                    if (OnShowCard != null)
                    {
                        OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                    }
                    mStepIndex = 0;
                    print("select" + Time.time);
                    return;
                }

                if (mResultData.nowPlayer.jpWin > 0)
                {
                    if (mJpWin != null)
                    {
                        // The jackpot amount is announced together with the plain jetton win, and
                        // both are zeroed, so the later plain win step sees zero and is not
                        // announced a second time.
                        mJpWin(mResultData.cardType, mResultData.jPCardType, mResultData.nowPlayer.jpWin + mResultData.nowPlayer.winJetton);
                    }
                    mResultData.nowPlayer.jpWin = 0;
                    mResultData.nowPlayer.winJetton = 0;
                    // This flag keeps the final step from calling GameCardOver after a jackpot.
                    mIsJackpotWin = true;
                }
                else
                {
                    if (mResultData.nowPlayer.fullWin > 0)
                    {
                        if (mFullWin != null)
                        {
                            mFullWin(mResultData.nowPlayer.fullWin);
                        }
                        mResultData.nowPlayer.fullWin = 0;
                    }
                    else if (mResultData.nowPlayer.murniWin > 0)
                    {
                        if (mMurniWin != null)
                        {
                            mMurniWin(mResultData.nowPlayer.murniWin, mResultData.cardType, mResultData.nowPlayer.winJetton);
                        }
                        mResultData.nowPlayer.murniWin = 0;
                    }
                    else if (mResultData.nowPlayer.shadowWin > 0)
                    {
                        if (mShadowWin != null)
                        {
                            mShadowWin(mResultData.nowPlayer.shadowWin);
                        }
                        mResultData.nowPlayer.shadowWin = 0;
                        mNextStepTime = Time.time + 1f;
                    }
                    else
                    {
                        // The plain win, or the lack of any win, is always the last step:
                        // mIsDoingSteps is cleared on both paths.
                        if (mResultData.nowPlayer.winJetton > 0)
                        {
                            if (mOnlyWin != null)
                            {
                                print("only win");
                                mOnlyWin(mResultData.nowPlayer.winJetton, mResultData.cardType);
                            }
                            if (AllWin > 0 && !mIsJackpotWin)
                            {
                                //该牌结束
                                mGameRoot.GameCardOver();
                            }
                            mIsDoingSteps = false;
                        }
                        else
                        {
                            // The lose sound plays only when nothing at all was won in the round,
                            // judged from the total taken before any amount was zeroed.
                            if (AllWin > 0)
                            {
                                if (!mIsJackpotWin)
                                {
                                    //该牌结束
                                    mGameRoot.GameCardOver();
                                }
                            }
                            else
                            {
                                SoundManager.GetInstance().PlayAudio(LocManager.GetInstance().GetAudio(AudioName.SevenPoker_GAME_LOSE));
                            }
                            print("not win");
                            mIsDoingSteps = false;
                        }
                    }
                }

                // When IsNotWait is set, the next step runs on the following frame instead of a
                // second later.
                mNextStepTime = IsNotWait ? 0.0f : mNextStepTime;
            }
        }
    }
}

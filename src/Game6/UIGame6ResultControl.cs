/*
 * Plays the end-of-round result as a sequence of timed steps driven from Update. SetResultData
 * stores the result and totals all win kinds. If new cards were dealt, it asks the root view to
 * animate them first; otherwise it shows the hand at once through OnShowCard. Each time the
 * deadline passes, Update runs one step: it shows the hand if that is still pending, then reports
 * jackpot, full, murni and shadow wins in that order, zeroing each field so the next tick moves
 * on. The last step reports the plain win or plays a lose sound and ends the sequence. Steps come
 * one second apart, or one per frame when isNotWait is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Poker7Proto;

namespace Game6
{
    //玩家特殊结果显示（只输出数据）
    //1、Jappy爆击（彩池+玩家下方）
    //2、full爆击（彩池）
    //3、Murni爆击（玩家中奖数据）
    //4、shadow爆击
    public class UIGame6ResultControl : MonoBehaviour
    {
        public delegate void JappyDelegate(int cardType, int jpCardType, long win);

        public delegate void MurniDelegate(long murniWin, int cardType, long winJetton);

        public delegate void OnlyWDelegate(long win, int cardType);

        public delegate void ShowDelegate(int[] cardList, int[] keyCards);

        public delegate void VoidDelegate();

        public delegate void WinDelegate(long win);

        public ShowDelegate OnShowCard;

        public MurniDelegate mMurniWin;

        public JappyDelegate mJpWin;

        public WinDelegate mFullWin;

        public OnlyWDelegate mOnlyWin;

        public WinDelegate mShadowWin;

        private SC_SUBS_COMP_CARDS_RES mResultData;

        private UIGame6Root mGameRoot;

        private long mBigWinCount = 100000;

        /// <summary>
        /// True while the steps are running; Update does nothing once it is false.
        /// </summary>
        private bool mIsDoTing = false;

        /// <summary>
        /// Set by the jackpot step; it stops the final step from calling PlayWinSound.
        /// </summary>
        private bool mIsJappyWin = false;

        /// <summary>
        /// Time.time at which the next step runs; any value in the past, including 0, makes the
        /// next Update run a step.
        /// </summary>
        private float mNextToThingTime = -1;

        private int mStepIndex = 0;

        /// <summary>
        /// False while dealt cards are still animating; the first step then shows the cards instead
        /// of a win.
        /// </summary>
        private bool isDirectWin = true;

        /// <summary>
        /// Captured before Update zeroes the fields of each win kind; it decides between the win
        /// sound and the lose sound.
        /// </summary>
        private long AllWin = 0;

        private long JattenWin = 0;

        private bool IsNotWait = false;

        public void SetResultData(SC_SUBS_COMP_CARDS_RES pdata, UIGame6Root rootView,bool isNotWait = false)
        {
            mResultData = pdata;
            mGameRoot = rootView;
            IsNotWait = isNotWait;
            isDirectWin = true;
            // For example, winJetton 500 and jpWin 2000 with the rest 0 give AllWin 2500.
            AllWin = pdata.nowPlayer.winJetton + pdata.nowPlayer.fullWin + pdata.nowPlayer.jpWin + pdata.nowPlayer.murniWin + pdata.nowPlayer.shadowWin;
            JattenWin = pdata.nowPlayer.winJetton;
            mStepIndex = 0;

            // With no cards on the table, the wait covers the whole cardList. With 5 cards shown
            // and 7 received, it covers only the 2 new cards, times TWEEN_SHOWCARD_TIME.
            if (rootView.CurCard == null && pdata.cardList != null)
            {
                Debug.Log("执行1");
                isDirectWin = false;
                rootView.ShowHandCard(6, pdata.cardList);
                mNextToThingTime = Time.time + pdata.cardList.Length * UIGame6Config.TWEEN_SHOWCARD_TIME;
            }
            else if (pdata.cardList != null && pdata.cardList.Length > rootView.CurCard.Length)
            {
                Debug.Log("执行2"+Time.time);
                mNextToThingTime = Time.time + (pdata.cardList.Length - rootView.CurCard.Length) * UIGame6Config.TWEEN_SHOWCARD_TIME;
                isDirectWin = false;
                rootView.ShowHandCard(6, pdata.cardList);
            }

            // The hand needs no animation, so the key cards are shown now and the first win step
            // comes one second later.
            if (isDirectWin)
            {
                if (OnShowCard != null)
                {
                    Debug.Log("执行3");
                    OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                }

                mStepIndex = 0;
                mNextToThingTime = Time.time + 1;
            }

            mIsDoTing = true;
            mIsJappyWin = false;

            //等待动画结束
            mNextToThingTime = isNotWait ? 0 : mNextToThingTime;
        }

        public void Stop()
        {
        }

        void Update()
        {
            if (mIsDoTing)
            {
                if (mNextToThingTime < Time.time)
                {
                    mStepIndex++;

                    // The default one-second gap between steps; the isNotWait check below can
                    // replace it.
                    mNextToThingTime = Time.time + 1;

                    // The first step after a card animation only reveals the cards and does not
                    // report a win.
                    if (!isDirectWin)
                    {
                        isDirectWin = true;
                        if (OnShowCard != null)
                        {
                            OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                        }

                        mStepIndex = 0;

                        Debug.Log("select" + Time.time);
                    }
                    else if (mResultData.nowPlayer.jpWin > 0)
                    {
                        if (mJpWin != null)
                        {
                            // The jackpot callback gets jpWin plus winJetton together, for example
                            // 2000 + 500 = 2500.
                            mJpWin(mResultData.cardType, mResultData.jPCardType, mResultData.nowPlayer.jpWin + mResultData.nowPlayer.winJetton);
                        }

                        // Zeroing fields on the stored result moves the chain forward. Because
                        // winJetton is cleared too, the final step takes the no-plain-win branch,
                        // and mIsJappyWin then skips the win sound.
                        mResultData.nowPlayer.jpWin = 0;
                        mResultData.nowPlayer.winJetton = 0;
                        mIsJappyWin = true;
                    }
                    else if (mResultData.nowPlayer.fullWin > 0)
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
                            // winJetton is still intact here, since only the jackpot step clears
                            // it.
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
                        mNextToThingTime = Time.time + 1f;
                    }
                    else
                    {                    
                        // The final step; both branches end the sequence.
                        if (mResultData.nowPlayer.winJetton > 0)
                        {
                            if (mOnlyWin != null)
                            {
                                Debug.Log("only win");
                                mOnlyWin(mResultData.nowPlayer.winJetton, mResultData.cardType);
                            }
                            if (AllWin > 0 && !mIsJappyWin)
                            {
                                mGameRoot.PlayWinSound(AllWin);
                            }
                            mIsDoTing = false;
                        }
                        else
                        {
                            if (AllWin > 0)
                            {
                                if (!mIsJappyWin)
                                {
                                    mGameRoot.PlayWinSound(AllWin);
                                }
                            }
                            else
                            {
                                // Plays only when all five win kinds were zero.
                                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_LOSE));
                            }
                            
                            Debug.Log("not win");
                            mIsDoTing = false;
                        }
                    }
                    // Replaces the one-second gap so the next step runs on the next frame.
                    if (IsNotWait)
                    { 
                        mNextToThingTime = 0;
                    }
                }
            }
        }
    }
}

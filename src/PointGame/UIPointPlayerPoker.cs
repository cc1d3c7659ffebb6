/*
 * Drives one seat's view in a point-based card game: name, head image, chip count, dealer marker,
 * hand cards and the two point totals worked out from them. It also runs the animated reveal of a
 * fourth card. Server hand values are kept in mHandCardFromServer, and mCurHandCard keeps the
 * order shown on screen; ResetHand tweens the cards back into server order and refreshes the
 * points. The reveal steps run as coroutines whose handles are stored, so Clear, ResetPlayer,
 * OnDisable and OnDestroy can stop them. enCurHandleType records the active step, which decides
 * what a tap on the hand sends to the server and whether Clear does any work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DominoProto;
using DG.Tweening;
using ClientProto;

namespace PointGame
{
    public class UIPointPlayerPoker : MonoBehaviour
    {
        /// <summary>
        /// Public copy of the last name passed to SetNickName.
        /// </summary>
        public string nickName;
        [SerializeField]
        private bool mNeedToBig;
        [SerializeField]
        private Image mHeadImage;
        [SerializeField]
        private Text mNickName;
        [SerializeField]
        private Text mCardTypeAndFee;
        [SerializeField]
        private Image mZhangJiaImage;
        [SerializeField]
        private GameObject mWaitText;
        [SerializeField]
        private Text mChipsText;
        [SerializeField]
        private UIPointPlayerTimeCutdown mTimeCutdown;
        [SerializeField]
        private GameObject mHandCardRoot;
        [SerializeField]
        private Image[] mOpenPokerArray;
        [SerializeField]
        private Image[] mUnOpenPokerArray;
        [SerializeField]
        private Image[] mOpenPokerMaskArray;
        [SerializeField]
        private Button mHeadButton;
        [SerializeField]
        private UIPointPlayerResult mPlayerResult;
        [SerializeField]
        private Animator[] mAnimator;
        [SerializeField]
        private UIPointPlayerChip mPlayerChip;
        [SerializeField]
        private UIPointGetChipsAnimation mGetChipsAnimation;
        [SerializeField]
        private UIPointSendCardAnimation mSendCardAnimation;
        [SerializeField]
        private Text[] mCardPointText;
        private ClientProto.RoomMember mRoomMember;
        public bool isTest;
        public int testChips;
        [SerializeField]
        List<int> mCurHandCard;
        [SerializeField]
        private UnityEngine.Vector3[] mOriginCardPostion;
        [SerializeField]
        private List<int> mHandCardFromServer;

        [SerializeField]
        private GameObject mCuopaiGo;
        [SerializeField]
        private GameObject mPaizhuoziGo;
        [SerializeField]
        private GameObject mBigCardGo;
        [SerializeField]
        private GameObject mFourthCard;
        [SerializeField]
        private GameObject mCuopai2D;
        [SerializeField]
        private GameObject mDragCard;
        [SerializeField]
        private GameObject mHand2D;
        [SerializeField]
        private GameObject mThumb2D;

        [SerializeField]
        private GameObject mPsRootGo;
        [SerializeField]
        private Vector3 mBigCardOriginPostion;

        /// <summary>
        /// Gray tints dimmed cards and the head of a folded or idle player; white restores both.
        /// </summary>
        Color mColorCardGray = new Color(125f / 255f, 125f / 255f, 125f / 255f, 1);
        Color mColorCardWhite = new Color(1f, 1f, 1f, 1);
        Color mColorHeadGray = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);

        //运镜的End两个方向，左边，右边
        [SerializeField]
        private Transform[] mCuopaiFromTrans;
        [SerializeField]
        private Transform[] mCuopaiToTrans;
        [SerializeField]
        private Transform[] mStartTf;
        [SerializeField]
        private Transform[] mEndTf;
        [SerializeField]
        private Transform mSurpriseCardPtn5;
        [SerializeField]
        private Transform mSurpriseCardPtn7;
        [SerializeField]
        private Image mSurpriseCardImg;

        /// <summary>
        /// Deferred label text: Update copies mCardTypeAndFeeShowStr into mCardTypeAndFee once
        /// Time.time passes mCardTypeAndFeeShowTime; -1 means nothing is pending.
        /// </summary>
        private string mCardTypeAndFeeShowStr = string.Empty;
        /// <summary>
        /// Card-type text worked out after the fourth card is revealed; ShowWinResult passes it on
        /// with the win result.
        /// </summary>
        private string mSpecialWinText = string.Empty;
        private float mCardTypeAndFeeShowTime = -1;
        public float testStartTime = -1f;

        [SerializeField]
        private int mExternCardIndex = -1;

        /// <summary>
        /// Coroutine handles are kept so the reset paths can stop a reveal mid-way; the routines
        /// set their own handle to null when they finish.
        /// </summary>
        Coroutine mFanpaiCor;
        Coroutine mCheckCardCor;
        Coroutine mClosingCardCor;
        Coroutine mPaizhuoziCor;
        Coroutine mCuopaiCor;
        /// <summary>
        /// Scale the big fourth card is reset to in CheckCardRoutine and ResetPlayer.
        /// </summary>
        Vector3 mFourthCardScale = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// mIsPaizhuozi is cleared in OnEnable and ResetPlayer; while it is true, CheckCardRoutine
        /// skips the closing animation. mIsShowFourthCard is set when a reveal starts and cleared
        /// by Clear.
        /// </summary>
        bool mIsCuoPai, mIsPaizhuozi, mIsShowFourthCard;

        /// <summary>
        /// Times of the last two taps on the hand, used by OnPlayerPokerClick to detect a double
        /// tap.
        /// </summary>
        float mOnclickTimeFirst, mOnclickTimeSecond;

        /// <summary>
        /// Step of the fourth-card reveal: cuopai during the drag/peek window, paizhuozi while the
        /// card is on the table, temp when idle. Clear only acts when the state is not temp.
        /// </summary>
        enum EN_HANDLE_TYPE
        {
            cuopai,
            paizhuozi,
            temp,
        }

        EN_HANDLE_TYPE enCurHandleType;

        enum EN_SHOW_DIANZHU_TYPE
        {
            fanpai,
            disizhangpai,
        }

        /// <summary>
        /// Values start at 1. PlayEndingAni passes type.ToString() to Animator.Play, so each enum
        /// name must match an animator state name.
        /// </summary>
        enum EN_CLOSING_SHUAIPAI_TYPE
        {
            disizhangpai = 1,
            paizhuozi,//2
            shuaipai,//3
            disipai,//4
        }

        /// <summary>
        /// Animator state names; dominokaipai is played by FanpaiRoutine.
        /// </summary>
        string dominokaipaiAnimationStr = "dominokaipai";
        string disizhangpaiAnimationStr = "disizhangpai";
        string paizhuoziAnimationStr = "Take 001";

        /// <summary>
        /// True only for the object named PokerGame (set in Awake); it gates position recording and
        /// restoring and the first tween-kill loop.
        /// </summary>
        bool mIsPlayer;
        /// <summary>
        /// Chosen in SetSeatLayout from the 5- or 7-seat variants; PaizhuoziRoutine reads all
        /// three, so they must be set before a reveal runs.
        /// </summary>
        Transform mCurSpCardTf;

        Transform mRpStartTf;

        Transform mRpEndTf;
        long curIChips = 0;

        /// <summary>
        /// Live hand-card tweens started by ResetHand; the Clear paths kill them.
        /// </summary>
        private List<Tweener> mTweeners;

        /// <summary>
        /// 最新点数
        /// </summary>
        int[] mNewPoint = new int[2];

        float mShowCuopaiTime = 1.5f;
        /// <summary>
        /// Durations in seconds: CheckCardRoutine waits mWaitCuopaiTime - 1 (4 s) and then
        /// mWaitPaizhuoziTime (1 s); PaizhuoziRoutine waits mWaitSurpriseCardTime - 1 (1 s).
        /// </summary>
        int mWaitPaizhuoziTime = 1;
        int mWaitCuopaiTime = 5;
        /// <summary>
        /// Value of the card picked by SetFourthCard; ResetPlayer sets it back to -1.
        /// </summary>
        int mFourthCardCount = -1;
        int mWaitSurpriseCardTime = 2;
        /// <summary>
        /// Home position of the dealer marker; it stays zero until ShowZhuangJia first shows the
        /// marker, then becomes (-53, -104).
        /// </summary>
        Vector3 mInitPos = Vector3.zero;

        /// <summary>
        /// Stores the new jetton on the room member and refreshes the chip text. With checkAllIn
        /// and a zero amount, the all-in text replaces the number and the head's "touxiang" child
        /// is enabled.
        /// </summary>
        public void UpdateJetton(long jetton, bool checkAllIn, bool roll = false)
        {
            if (mRoomMember != null)
            {
                mRoomMember.jetton = jetton;
            }
            if (mChipsText != null)
            {
                // With roll true and jetton 0, SetChips already writes the all-in text; the block
                // below then overwrites it the same way and also resizes the text and shows the
                // marker.
                SetChips(jetton, roll);
                if (checkAllIn && jetton == 0)
                {
                    mChipsText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN);
                    SetRMBImg();
                    mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Places the dealer marker, chip head, hand cards and point labels for a table of
        /// seatCount seats. It also picks the transforms that later reveal animations use.
        /// </summary>
        public void SetSeatLayout(int seatCount, bool refresh = false)
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
            mPlayerChip.InitChipHead(seatCount);
            // Only the seat whose parent object has this exact name is re-laid out; every other
            // seat keeps its authored positions.
            if (transform.parent.gameObject.name == "PlayerInfo_1 (3)")
            {
                // Example: with 5 seats the open cards sit at x = -328, -298, -268, -238 (30
                // apart); with any other count they start at 60.
                float posX = seatCount == 5 ? -328 : 60;
                for (int i = 0; i < mOpenPokerArray.Length; i++)
                {
                    mOpenPokerArray[i].transform.localPosition = new Vector3(posX + 30 * i, 20f, 0f);
                }
                mSendCardAnimation.changeposition(new Vector3(posX, mOpenPokerArray[0].transform.localPosition.y, 0f));
                if (mNeedToBig)
                {
                    posX = seatCount == 5 ? -806f : 100f;
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        // Wide layout, 133 apart: with 5 seats x = -806, -673, -540, -407 at y =
                        // -131. The masks share the same positions so each one covers its card.
                        mUnOpenPokerArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(posX + 133 * i, -131f);
                        mOpenPokerMaskArray[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(posX + 133 * i, -131f);
                    }
                    posX = seatCount == 5 ? -736f : 170f;
                    for (int i = 0; i < mCardPointText.Length; i++)
                    {
                        // Labels are 270 apart: with 5 seats they sit at -736 and -466; with any
                        // other count at 170 and 440.
                        mCardPointText[i].transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX + 270 * i, 56f);
                    }
                }
                else
                {
                    // Normal layout: with 5 seats the cards sit at -595, -495, -395, -295 and the
                    // labels (190 apart) at -550 and -360.
                    posX = seatCount == 5 ? -595 : 60;
                    for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                    {
                        mUnOpenPokerArray[i].transform.localPosition = new Vector3(posX + 100 * i, 0f, 0f);
                        mOpenPokerMaskArray[i].transform.localPosition = new Vector3(posX + 100 * i, 0f, 0f);
                    }
                    posX = seatCount == 5 ? -550 : 105;
                    for (int i = 0; i < mCardPointText.Length; i++)
                    {
                        mCardPointText[i].transform.parent.localPosition = new Vector3(posX + 190 * i, 135f, 0f);
                    }
                }
            }
            // Index 0 of mStartTf/mEndTf serves 5-seat tables and index 1 serves 7-seat tables;
            // any other count leaves the previous transforms in place.
            switch (seatCount)
            {
                case 5:
                    if (mSurpriseCardPtn5 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn5.position;
                    }
                    if (mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[0];
                    }
                    if (mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[0];
                    }
                    if (mSurpriseCardPtn5 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn5;
                    }
                    break;
                case 7:
                    if (mSurpriseCardPtn7 != null)
                    {
                        mSurpriseCardImg.transform.position = mSurpriseCardPtn7.position;
                    }
                    if (mStartTf != null && mStartTf.Length == 2)
                    {
                        mRpStartTf = mStartTf[1];
                    }
                    if (mEndTf != null && mEndTf.Length == 2)
                    {
                        mRpEndTf = mEndTf[1];
                    }
                    if (mSurpriseCardPtn7 != null)
                    {
                        mCurSpCardTf = mSurpriseCardPtn7;
                    }
                    break;
                default:
                    break;
            }
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// 点击还原游戏开始状态
        /// </summary>
        public void Clear()
        {
            // Does nothing when already idle. ForceClear sets the state to cuopai first so that
            // Clear always runs.
            if (enCurHandleType != EN_HANDLE_TYPE.temp)
            {
                for (int i = 0; i < mAnimator.Length; i++)
                {
                    if (mAnimator[i] != null)
                    {
                        mAnimator[i].enabled = false;
                    }
                }
                if (mTweeners != null)
                {
                    // For the local player only: Kill(true) sends each running tween to its end
                    // first, so its OnComplete callback still runs, and then the entry is set to
                    // null.
                    for (int i = 0; i < mTweeners.Count && mIsPlayer; i++)
                    {
                        if (mTweeners[i] != null)
                        {
                            if (mTweeners[i].IsPlaying())
                            {
                                mTweeners[i].Kill(true);
                            }
                            mTweeners[i] = null;
                        }
                    }
                }
                for (int i = 0; mTweeners != null && i < mTweeners.Count; i++)
                {
                    mTweeners[i].Kill(true);
                }

                // Stops every reveal routine and hides the reveal objects, leaving the state at
                // temp.
                mIsShowFourthCard = false;
                if (mCheckCardCor != null)
                {
                    StopCoroutine(mCheckCardCor);
                    mCheckCardCor = null;
                }
                if (mClosingCardCor != null)
                {
                    StopCoroutine(mClosingCardCor);
                    mClosingCardCor = null;
                }
                if (mPaizhuoziCor != null)
                {
                    StopCoroutine(mPaizhuoziCor);
                    mPaizhuoziCor = null;
                }
                if (mAnimator != null && mAnimator.Length > 1 && mAnimator[1] != null)
                {
                    mAnimator[1].enabled = false;
                }
                enCurHandleType = EN_HANDLE_TYPE.temp;
                if (mCuopai2D != null)
                {
                    mCuopai2D.SetActive(false);
                }
                if (mFourthCard != null)
                {
                    mFourthCard.SetActive(false);
                }
  
                // A surprise card still flying to open slot 3 is stopped without completing, and
                // the slot is hidden.
                if (mFlyCardTween != null)
                {
                    mFlyCardTween[0].Kill(false);
                    mFlyCardTween[1].Kill(false);
                    if (mOpenPokerArray[3] != null)
                    {
                        mOpenPokerArray[3].gameObject.SetActive(false);
                    }
                                    
                }
                if (mSurpriseCardImg != null)
                {
                    mSurpriseCardImg.gameObject.SetActive(false);
                }
                // Open slot 3 is shown again if it holds a face other than the boce(0) sprite, so
                // a card revealed before the clear stays visible.
                if (mOpenPokerArray.Length == 4 && mOpenPokerArray[3] != null && mOpenPokerArray[3].sprite != RootForPointGame.GetInstance().boce(0))
                {
                    mOpenPokerArray[3].gameObject.SetActive(true);
                }
                if (mPsRootGo != null)
                {
                    mPsRootGo.SetActive(false);
                }

                // With a full four-card hand, the open cards are rebuilt from the server values.
                if (mHandCardFromServer != null && mHandCardFromServer.Count == 4)
                {
                    InitCard();
                }
            }
        }

        /// <summary>
        /// Move and rotate tweens of the surprise card flying to open slot 3. PaizhuoziRoutine
        /// creates the array on first use; Clear kills both tweens.
        /// </summary>
        private Tweener[] mFlyCardTween;

        /// <summary>
        /// 点击还原游戏开始状态
        /// </summary>
        private void ResetHand()
        {
            // Tweens each hand card back to its server-order slot, then shows the points and
            // force-clears once the last card arrives. Does nothing if no on-screen order is
            // recorded.
            print("mHandCardFromServer : " + mHandCardFromServer.Count + " mCurHandCard :" +mCurHandCard.Count);
            if (mCurHandCard.Count == 0)
            {
                return;
            }
            int[] resultPos = new int[mHandCardFromServer.Count];
           
           
            //把扑克牌默认位置搞过来
            List<int> orginalPosList = new List<int>();
            mHandCardFromServer.ForEach(a => orginalPosList.Add(a));
            // Maps the card at display position i to its index in server order. A matched entry in
            // the copy is set to -1 so duplicates map to different slots. Example: server [12, 36,
            // 12], display [36, 12, 12] gives resultPos [1, 0, 2]. Positions past mCurHandCard's
            // length map to its last index.
            for (int i = 0; i < resultPos.Length; i++)
            {
                if (i<mCurHandCard.Count) resultPos[i] = orginalPosList.FindIndex(a => a == mCurHandCard[i]);
                else resultPos[i] = mCurHandCard.Count - 1;
                //搜索到过后就把喜爱一个搜索的那部分删除
                if (resultPos[i] < orginalPosList.Count) orginalPosList[resultPos[i]] = -1;
            }

            int index = 0;
            // All cards but the last get a plain tween; only the last tween's OnComplete updates
            // the points and calls ForceClear, so that work happens once.
            for (index = 0; index < mHandCardFromServer.Count - 1; index++)
            {
                Tweener tw = null;

                tw = mUnOpenPokerArray[index].rectTransform
                    .DOLocalMove(mOriginCardPostion[resultPos[index]], 0.5f)
                    .OnComplete(() =>
                    {

                        mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[resultPos[index]];
                        mTweeners.Remove(tw);
                        tw=null;
                    })
                    .SetEase(Ease.OutQuad);

                mTweeners.Add(tw);
            }

            mTweeners.Add(mUnOpenPokerArray[index].rectTransform
                .DOLocalMove(mOriginCardPostion[resultPos[index]], 0.5f)
                .OnComplete(() =>
                {
                    mUnOpenPokerArray[index].rectTransform.localPosition = mOriginCardPostion[resultPos[index]];
                    SetNewPointShow(true, mHandCardFromServer.Count);
                    ForceClear();
                })
            .SetEase(Ease.OutQuad));
            // The order lists are cleared right away while the tweens run. mCurHandCard is
            // refilled from the server hand only when that hand does not have exactly four cards.
            mCurHandCard.Clear();
            orginalPosList.Clear();
            if (mHandCardFromServer.Count != 4)
            {
                mHandCardFromServer.ForEach(a => mCurHandCard.Add(a));
            }
        }

        private void HandUpChange()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }
        /// <summary>
        /// Number of server cards, or 0 before the list exists.
        /// </summary>
        public int GetCompletePokerCount()
        {
            if (mHandCardFromServer == null)
            {
                return 0;
            }
            else
            {
                return mHandCardFromServer.Count;
            }
        }

        /// <summary>
        /// Creates the lists here so every later method can use them without null checks;
        /// mOriginCardPostion has four slots to match a four-card hand.
        /// </summary>
        void Awake()
        {
            mCurHandCard = new List<int>();
            mHandCardFromServer = new List<int>();
            mOriginCardPostion = new Vector3[4];
            mTweeners = new List<Tweener>();
            if (transform.name == "PokerGame")
            {
                mIsPlayer = true;
            }
            if (mFourthCard != null)
            {
                mBigCardOriginPostion = mFourthCard.transform.localPosition;
            }
        }

        /// <summary>
        /// OnDisable removes this listener, so each enable/disable pair adds and removes exactly
        /// one listener.
        /// </summary>
        void OnEnable()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.AddListener(OnClickHead);
            }

            mIsPaizhuozi = false;

            // Saves the authored hand-card positions as the home slots that ResetHand,
            // SetCardPokerInfo and ResetPlayer move the cards back to.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mOriginCardPostion[i] = mUnOpenPokerArray[i].transform.localPosition;
            }
        }

        private void HandUpUnChange()
        {
            mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
        }

        /// <summary>
        /// Sets one card image's face from a two-digit value: the tens digit fills the PokerUp
        /// child and the units digit the PokerDown child. Example: 36 shows boce(4) above and
        /// boce(7) below; a zero digit hides that half.
        /// </summary>
        void SetCardPokerInfo(Image image, int cardInfo)
        {
            // Side effect: every call also snaps the local player's hand cards back to their home
            // positions.
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }

            int down_points = cardInfo % 10;
            int up_points = (cardInfo / 10) % 10;
            image.sprite = RootForPointGame.GetInstance().boce(1);
            if (up_points > 0)
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = RootForPointGame.GetInstance().boce(up_points + 1);
            }
            else
            {
                image.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
            }

            if (down_points > 0)
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = RootForPointGame.GetInstance().boce(down_points + 1);
            }
            else
            {
                image.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
            }
            image.gameObject.transform.Find("FrontLine").GetComponent<Image>().enabled = true;
        }

        /// <summary>
        /// Sets the textures of a 3D card's two child renderers from the tens and units digits:
        /// digit d uses Get3DCardRes(d + 1), and a zero digit uses Get3DCardRes(8).
        /// </summary>
        void SetCard3DInfo(GameObject cardGo, int cardInfo)
        {
            int down_points = cardInfo % 10;
            int up_points = (cardInfo / 10) % 10;
            if (up_points > 0)
            {
                cardGo.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().Get3DCardRes(up_points + 1);
            }
            else
            {
                cardGo.transform.GetChild(0).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().Get3DCardRes(8);
            }
            if (down_points > 0)
            {
                cardGo.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().Get3DCardRes(down_points + 1);
            }
            else
            {
                cardGo.transform.GetChild(1).GetComponent<Renderer>().materials[0].mainTexture = RootForPointGame.GetInstance().Get3DCardRes(8);
            }
        }

        /// <summary>
        /// Clears the hand lists and tweens and stops all reveal routines, so a re-enabled seat
        /// starts with no pending reveal.
        /// </summary>
        void OnDisable()
        {
            if (mHeadButton != null)
            {
                mHeadButton.onClick.RemoveListener(OnClickHead);
            }

            mCurHandCard.Clear();
            mHandCardFromServer.Clear();
            mTweeners.Clear();
            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
                mClosingCardCor = null;
            }
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
            }
            if (mBigCardGo != null && mBigCardGo.activeSelf)
            {
                mBigCardGo.SetActive(false);
            }
        }

        /// <summary>
        /// Stops the routines and drops references on destroy. The drag and big-card objects are
        /// hidden, and set to null only if they were active at that point.
        /// </summary>
        void OnDestroy()
        {
            mHeadImage = null;
            mZhangJiaImage = null;
            mChipsText = null;
            mTimeCutdown = null;
            mHandCardRoot = null;
            mOpenPokerArray = null;
            mUnOpenPokerArray = null;
            mOpenPokerMaskArray = null;
            mHeadButton = null;
            mPlayerResult = null;
            mAnimator = null;
            mPlayerChip = null;
            mGetChipsAnimation = null;
            mCuopai2D = null;
            if (mCurHandCard != null)
            {
                mCurHandCard.Clear();
                mCurHandCard = null;
            }
            if (mHandCardFromServer != null)
            {
                mHandCardFromServer.Clear();
                mHandCardFromServer = null;
            }
            mOriginCardPostion = null;
            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
                mClosingCardCor = null;
            }
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
                mPaizhuoziCor = null;
            }
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
                mCuopaiGo = null;
            }
            if (mBigCardGo != null && mBigCardGo.activeSelf)
            {
                mBigCardGo.SetActive(false);
                mBigCardGo = null;
            }
            if (mTweeners.Count != 0)
            {
                mTweeners.Clear();
            }
            mTweeners = null;
            mCuopaiToTrans = null;
            mCuopaiFromTrans = null;
            mRpStartTf = null;
            mRpEndTf = null;
        }

        /// <summary>
        /// Passes the remaining and total time to the countdown widget.
        /// </summary>
        public void SetTime(int time, int timeTotal)
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.okp(time, timeTotal);
            }
        }

        /// <summary>
        /// Flies chips to the table and then rolls the chip text to jetton. The fee text, with
        /// {MONEY} replaced by feeJetton, appears 1.5 s later through the deferred label.
        /// </summary>
        public void GameOver(long chips, long jetton, long feeJetton)
        {
            // The chip flight only starts when mGetChipsAnimation is assigned, even though the
            // flight is done by mPlayerChip.
            if (mGetChipsAnimation != null)
            {
                print("--------------------------游戏结束--------------");
                mPlayerChip.DoChipsToTable(true, chips, () =>
                {
                    SetChips(jetton, true);
                }, true);
            }
            SetCardTypeAndFeeStr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}", feeJetton.ToString()), 1.5f);
        }

        /// <summary>
        /// Room member id, or an empty string before SetPlayer has run.
        /// </summary>
        public string GetUnWatchName()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.id;
            }
            return string.Empty;
        }

        /// <summary>
        /// Room member's jetton; logs an error and returns 0 before SetPlayer has run.
        /// </summary>
        public long GetScore()
        {
            if (mRoomMember != null)
            {
                return mRoomMember.jetton;
            }
            Debug.LogError("mRoomMember is NULL!!!!");
            return 0;
        }

        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            return mSendCardAnimation;
        }

        public void ClearChip()
        {
            mPlayerChip.HideChip();
        }

        public void HideZhuangJia()
        {
            if (mZhangJiaImage != null)
            {
                mZhangJiaImage.gameObject.SetActive(false);
            }
        }

        public Transform GetZhuangJiaTransform()
        {
            if (mZhangJiaImage.gameObject.activeSelf)
            {
                return mZhangJiaImage.transform;
            }
            return null;
        }

        /// <summary>
        /// Shows the dealer marker and tweens it from fromTf (or from its home position) to (-53,
        /// -104): 0.1 s when quick, otherwise 0.6 s. When show is false it hides the marker and
        /// returns null.
        /// </summary>
        public Tween ShowZhuangJia(bool show, Transform fromTf, bool quick = false)
        {
            if (show)
            {
                mZhangJiaImage.gameObject.SetActive(true);
                if (mInitPos == Vector3.zero)
                {
                    mInitPos = new Vector3(-53f, -104f, 0f);
                }
                if (fromTf != null)
                {
                    // Converts the source's world position into the parent's local space so the
                    // marker starts exactly over fromTf.
                    mZhangJiaImage.transform.localPosition = transform.parent.InverseTransformPoint(fromTf.position);
                }
                else
                {
                    mZhangJiaImage.transform.localPosition = new Vector3(-53f, -104f);
                }
                if (quick)
                {
                    return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.1f).OnComplete(HandUpChange);
                }
                return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.6f).OnComplete(HandUpUnChange);
            }
            mZhangJiaImage.gameObject.SetActive(false);
            return null;
        }

        /// <summary>
        /// Tries font size 24 and drops to 20 when the rendered width exceeds 150, so long names
        /// fit the frame.
        /// </summary>
        public void SetNickName(string name)
        {
            if (null == mNickName) return;
            mNickName.fontSize = 24;
            mNickName.text = name;
            if (mNickName.preferredWidth > 150)
            {
                mNickName.fontSize = 20;
            }
            nickName = name;
        }
        /// <summary>
        /// 设置历史对局信息
        /// </summary>
        public void SetHistoryData(DominoProto.hisMemberInfo data, bool iszhuang, bool showResult = true)
        {
            var historyCards = data.handCards;
            var iIcon = data.icon;
            var iWinJetton = data.winJetton;
            var bSet = data.bIsSet;
            var bIsPlay = data.bIsPlay;

            Debug.LogError("SetNickName;" + data.name);
            SetNickName(data.name);
            SetChips(iWinJetton);
            SetNewPointShow(false, 0);
            if (bSet)
            {
                SetHeadGray(false);
                if (mPlayerChip != null)
                {
                    mPlayerChip.Init(false);
                }
                SetCardTypeAndFeeStr(string.Empty, -1f);
                if (data.feeJetton > 0)
                {
                    // The fee text is shown at once (no delay) and only when a fee was charged.
                    SetCardTypeAndFeeStr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}", data.feeJetton.ToString()), -1f);
                }
                if (showResult)
                {
                    string strType = CardTypeJudgeLogic.GetCardShowTypeByCards(historyCards);
                    // Win flag passed on: winnings above zero and betState not equal to 1.
                    mPlayerResult.boaj(iWinJetton > 0 && data.betState != 1, strType);
                }

                int headIndex = 0;
                if (iIcon == null || (iIcon != null && iIcon.Length == 0))
                {
                    headIndex = 0;
                }
                else
                {
                    // The icon string must be numeric or empty; int.Parse throws on any other
                    // text.
                    headIndex = int.Parse(iIcon);
                }

                mHeadImage.sprite = PageManager.baz(headIndex);
                if (mZhangJiaImage != null)
                {
                    if (iszhuang)
                    {
                        mZhangJiaImage.gameObject.SetActive(true);
                    }
                    else
                    {
                        mZhangJiaImage.gameObject.SetActive(false);
                    }
                }
                if (mTimeCutdown != null)
                {
                    mTimeCutdown.gameObject.SetActive(false);
                }
                // betState 1 hides the cards, grays the head and shows the fold chip. Otherwise a
                // played hand shows as many cards as the record has, and a seat that did not play
                // is hidden and grayed.
                if (data.betState == 1)
                {
                    //如果弃牌则不显示牌
                    for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                    SetHeadGray(true);
                    if (mPlayerChip != null)
                    {
                        mPlayerChip.UpChip(JetType.FOLD);
                    }
                }
                else if (bIsPlay)
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                    {
                        if (i < historyCards.Length)
                        {
                            SetCardPokerInfo(mUnOpenPokerArray[i], historyCards[i]);
                            mUnOpenPokerArray[i].gameObject.SetActive(true);
                            // Points are recomputed from the full history hand; the second label
                            // only appears when the hand has more than two cards.
                            ShowAnalysisNum(historyCards);
                            SetNewPointShow(true, historyCards.Length);
                        }
                        else
                        {
                            mUnOpenPokerArray[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                    SetHeadGray(true);
                }
            }
        }

        /// <summary>
        /// Sends the show-last-card request. During the cuopai step it needs a second tap within 2
        /// s of the one before (a gap above zero) and also stops CheckCardRoutine; during the
        /// paizhuozi step a single tap sends it.
        /// </summary>
        void OnPlayerPokerClick()
        {
            mOnclickTimeSecond = Time.realtimeSinceStartup;
            if (enCurHandleType == EN_HANDLE_TYPE.cuopai)
            {
                if (mOnclickTimeSecond - mOnclickTimeFirst <= 2 && mOnclickTimeSecond - mOnclickTimeFirst > 0)
                {
                    StopCoroutine(mCheckCardCor);
                    CS_SUBS_SHOW_LAST_CARD msg = new CS_SUBS_SHOW_LAST_CARD();
                    string josnMsg = JsonUtility.ToJson(msg);
                    print("send message :" + josnMsg);
                    PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, josnMsg);
                }
            }
            else if (enCurHandleType == EN_HANDLE_TYPE.paizhuozi)
            {
                CS_SUBS_SHOW_LAST_CARD msg = new CS_SUBS_SHOW_LAST_CARD();
                string josnMsg = JsonUtility.ToJson(msg);
                print("send message :" + josnMsg);
                PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, josnMsg);
            }
            // Saved on every tap, so the next tap measures its gap from this one.
            mOnclickTimeFirst = mOnclickTimeSecond;
        }

        /// <summary>
        /// Redraws both point labels for the current server hand size.
        /// </summary>
        public void RefreshNewPointShow()
        {
            if (mHandCardFromServer != null)
            {
                SetNewPointShow(true, mHandCardFromServer.Count);
            }
        }

        /// <summary>
        /// Label 0 shows from two cards up, label 1 only above two cards; showFlag false hides
        /// both. A total of 9 is drawn in the highlight color instead of white.
        /// </summary>
        public void SetNewPointShow(bool showFlag, int pokerCount)
        {
            mCardPointText[0].transform.parent.gameObject.SetActive(pokerCount >= 2 ? showFlag : false);
            mCardPointText[1].transform.parent.gameObject.SetActive(pokerCount > 2 ? showFlag : false);
            if (!showFlag)
            {
                return;
            }
            mCardPointText[0].text = mNewPoint[0].ToString();
            mCardPointText[1].text = mNewPoint[1].ToString();
            mCardPointText[0].color = mNewPoint[0] == 9 ? new Color(250f / 255f, 195f / 255f, 48f / 255f) : Color.white;
            mCardPointText[1].color = mNewPoint[1] == 9 ? new Color(250f / 255f, 195f / 255f, 48f / 255f) : Color.white;
        }

        /// <summary>
        /// Works out the two point totals: digits of the first two values are summed, then digits
        /// of the rest, each zero digit counting as 10, and each sum taken mod 10. Example: {36,
        /// 45, 12} gives 3+6+4+5 = 18 → 8 and 1+2 = 3. At least two values are required, since
        /// indexes 0 and 1 are read without a check.
        /// </summary>
        public void ShowAnalysisNum(int[] vals)
        {
            int lang = 0;
            int sang = 0;
            int tmpIndex = 0;
            for (tmpIndex = 0; tmpIndex < 2; tmpIndex++)
            {
                int downNum = vals[tmpIndex] % 10;
                int topNum = (vals[tmpIndex] / 10) % 10;

                lang += topNum == 0 ? 10 : topNum;
                lang += downNum == 0 ? 10 : downNum;

            }
            for (tmpIndex = 2; tmpIndex < vals.Length; tmpIndex++)
            {
                int downNum = vals[tmpIndex] % 10;
                int topNum = (vals[tmpIndex] / 10) % 10;

                sang += topNum == 0 ? 10 : topNum;
                sang += downNum == 0 ? 10 : downNum;
            }
            lang %= 10;
            sang %= 10;

            mNewPoint[0] = lang;
            mNewPoint[1] = sang;
        }

        /// <summary>
        /// Grays each hand card whose hole card is not in cardList and turns on SelectPoker for
        /// each hole card found in compareHandArray. holeCards needs at least as many entries as
        /// mUnOpenPokerArray.
        /// </summary>
        public void ShowEndingAni(DominoProto.CmpPlayer player, int[] compareHandArray)
        {
            var arr = player.cardList;
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int index = -1;
                for (int j = 0; j < arr.Length; j++)
                {
                    if (arr[j] == player.holeCards[i])
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                {
                    mUnOpenPokerArray[i].color = mColorCardGray;
                }
                else
                {
                    mUnOpenPokerArray[i].color = mColorCardWhite;
                }
            }

            //显示选中的白框
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                int compareIndex = -1;
                for (int j = 0; j < compareHandArray.Length; j++)
                {
                    if (compareHandArray[j] == player.holeCards[i])
                    {
                        compareIndex = i;
                        break;
                    }
                }
                if (compareIndex >= 0)
                {
                    Transform selTrans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                    selTrans.gameObject.SetActive(true);
                }
            }
        }

        public void ShowGiveUp()
        {
        }

        public void SetReady(bool ready)
        {
            if (null == mWaitText) return;
            mWaitText.SetActive(ready);
        }

        public void ShowEnd()
        {
            if (mTimeCutdown != null)
            {
                mTimeCutdown.okr();
            }
        }

        public void ShowWin()
        {
        }
        /// <summary>
        /// Shows the result using the first compared player's card type together with the type text
        /// saved after the reveal.
        /// </summary>
        public void ShowWinResult(DominoProto.PotCmpRes res)
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.boai(res.CmpPlayerList[0].cardType, mSpecialWinText);
            }
        }

        public void ShowLose()
        {
            if (mPlayerResult != null)
            {
                mPlayerResult.boah();
            }
        }

        /// <summary>
        /// 设置用户自己信息
        /// </summary>
        public void SetPlayer(ClientProto.RoomMember data)
        {
            mRoomMember = data;
            SetNickName(data.name);
            SetChips(data.jetton);

            int headIndex = 0;
            if (data.icon == null || (data.icon != null && data.icon.Length == 0))
            {
                headIndex = 0;
            }
            else
            {
                headIndex = int.Parse(data.icon);
            }
            mHeadImage.sprite = PageManager.baz(headIndex);

            if (mZhangJiaImage != null)
            {
                bool isZhangJiaFlag = RootForPointGame.GetInstance().IsLoginRole(mRoomMember.chair);
            }

            var emptysprite = RootForPointGame.GetInstance().boce(0);
            //默认卡牌资源
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].sprite = emptysprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
            }

            //默认卡牌资源
            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                mUnOpenPokerArray[i].sprite = emptysprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < mOpenPokerMaskArray.Length; ++i)
            {
                mOpenPokerMaskArray[i].sprite = emptysprite;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }
            mTimeCutdown.gameObject.SetActive(false);
            mCardTypeAndFeeShowTime = -1f;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
        }

        /// <summary>
        /// Sets a non-idle state so that Clear always runs its full reset.
        /// </summary>
        public void ForceClear()
        {
            enCurHandleType = EN_HANDLE_TYPE.cuopai;
            Clear();
        }

        /// <summary>
        /// Full reset between hands. Beyond Clear, it empties both hand lists, puts blank faces and
        /// white tint back on every card, hides SelectPoker marks and point labels, and returns the
        /// big fourth card to its saved position and scale.
        /// </summary>
        public void ResetPlayer()
        {
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
            }
            for (int i = 0; i < mAnimator.Length; i++)
            {
                if (mAnimator[i] != null)
                {
                    mAnimator[i].enabled = false;
                }
            }
            if (mTweeners != null)
            {
                for (int i = 0; i < mTweeners.Count && mIsPlayer; i++)
                {
                    if (mTweeners[i] != null)
                    {
                        if (mTweeners[i].IsPlaying())
                        {
                            mTweeners[i].Kill(true);
                        }
                        mTweeners[i] = null;
                    }
                }
            }
            Clear();
            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            if (mFanpaiCor != null)
            {
                StopCoroutine(mFanpaiCor);
                mFanpaiCor = null;
            }
            if (mCuopaiGo != null && mCuopaiGo.activeSelf)
            {
                mCuopaiGo.SetActive(false);
            }
            // -1 marks that no fourth card has been picked yet.
            mFourthCardCount = -1;

            var emptysprite = RootForPointGame.GetInstance().boce(0);
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].sprite = emptysprite;
                mOpenPokerArray[i].gameObject.SetActive(false);
                mOpenPokerArray[i].color = mColorCardWhite;
            }
            // The face children of open slot 3 are turned off so no old face shows through the
            // blank sprite.
            mOpenPokerArray[3].transform.GetChild(0).GetComponent<Image>().enabled = false;
            mOpenPokerArray[3].transform.GetChild(1).GetComponent<Image>().enabled = false;
            mOpenPokerArray[3].transform.GetChild(2).GetComponent<Image>().enabled = false;
            mCardTypeAndFeeShowTime = -1f;
            if (mCardTypeAndFee != null)
            {
                mCardTypeAndFee.text = string.Empty;
            }
            SetNewPointShow(false, 0);
            for (int i = 0; i < mUnOpenPokerArray.Length; ++i)
            {
                mUnOpenPokerArray[i].sprite = emptysprite;
                mUnOpenPokerArray[i].gameObject.SetActive(false);
                mUnOpenPokerArray[i].color = mColorCardWhite;
                Transform selTrans = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                selTrans.gameObject.SetActive(false);
            }
            for (int i = 0; i < mOpenPokerMaskArray.Length; ++i)
            {
                mOpenPokerMaskArray[i].sprite = emptysprite;
                mOpenPokerMaskArray[i].gameObject.SetActive(false);
            }
            if (mHandCardRoot != null)
            {
                Animator handAnimator = mHandCardRoot.GetComponent<Animator>();
                if (handAnimator != null)
                {
                    handAnimator.enabled = false;
                }
            }
            mSendCardAnimation.cancel();
            SetHeadGray(false);
            SetReady(false);
            for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; ++i)
            {
                mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }
            if (mFourthCard != null && mFourthCard.activeSelf)
            {
                mFourthCard.SetActive(false);
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
            }
            mIsPaizhuozi = false;
        }

        void SetHeadGray(bool gray)
        {
            if (gray)
            {
                mHeadImage.color = mColorHeadGray;
            }
            else
            {
                mHeadImage.color = mColorCardWhite;
            }
        }

        public void SetPlayerGray(bool gray)
        {
            SetHeadGray(gray);
        }

        /// <summary>
        /// Sizes the chip text box: first 24 units per character with a floor of 6 characters, then
        /// the text's preferred width plus 1. Example: "1,234" first gets 144 before the final
        /// width is applied.
        /// </summary>
        void SetRMBImg()
        {
            //调整 image宽或者高

            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2((mChipsText.text.Length < 6 ? 6 : mChipsText.text.Length) * 24, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(mChipsText.preferredWidth + 1, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        /// <summary>
        /// 设置筹码gold 显示数值
        /// </summary>
        /// <param name="gold">Gold.</param>
        /// <param name="roll">滚动</param>
        public void SetChips(long gold, bool roll = false)
        {
            if (!roll)
            {
                string text = CoinFormat.Grouped(gold);
                mChipsText.text = text;
                SetRMBImg();
            }
            else
            {
                if (gold != 0)
                {
                    RootForPointGame.GetInstance().TweenNumberText(gold, mChipsText, false, true, SetSigleRMBImg, 0.5f);
                }
                else
                {
                    mChipsText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN);
                }
            }
        }

        public void UpdateChipState(enTPBetState cs, long value, bool bAllIn = false)
        {
        }

        public void MoveChipToMe(UIPointPlayerChip.FlyingChipComplate callback, bool flag)
        {
        }

        void SetSigleRMBImg()
        {
            SetRMBImg();
        }

        /// <summary>
        ///找到空闲的牌index
        /// </summary>
        int SetFourthCard(int[] vals)
        {
            int index = -1;
            for (int i = 0; i < vals.Length; i++)
            {
                if (mCurHandCard.FindIndex(a => a == vals[i]) == -1)
                {
                    index = i;
                    mCurHandCard.Add(vals[i]);
                    mFourthCardCount = vals[i];
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Puts the open cards on the home slots and faces them from the server hand with masks
        /// hidden. Needs four home positions and as many open images as server cards.
        /// </summary>
        void InitCard()
        {
            if (mOriginCardPostion.Length != 4)
            {
                return;
            }
            for (int i = 0; i < mOriginCardPostion.Length; i++)
            {
                mOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
            }
            if (mHandCardFromServer != null)
            {
                for (int i = 0; i < mHandCardFromServer.Count; i++)
                {
                    SetCardPokerInfo(mOpenPokerArray[i], mHandCardFromServer[i]);
                    mOpenPokerArray[i].gameObject.SetActive(true);
                    mOpenPokerMaskArray[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Plays the click sound. If the profile page prefab's name equals the value from
        /// PageManager.bau(), it spawns the page and closes it; otherwise it pushes this seat's
        /// member into every InfoDetailForPointGame under the root canvas.
        /// </summary>
        void OnClickHead()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab.name.Equals(PageManager.bau()))
            {
                GameObject tables = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
                if (tables != null)
                {
                    InfoDetailForPointGame info = tables.GetComponent<InfoDetailForPointGame>();
                    if (info != null)
                    {
                        info.OnClose();
                    }
                }
            }
            else
            {
                GameObject mRootCanvas = PageManager.bav();
                if (mRootCanvas != null)
                {
                    InfoDetailForPointGame[] info = mRootCanvas.GetComponentsInChildren<InfoDetailForPointGame>();
                    if(info!=null){
                        foreach (var item in info)
                        {
                            if (item != null)
                            {
                                item.UpdateInfo(mRoomMember);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 观战用户有玩家比赛牌获胜时，改变观战玩家头像置灰
        /// </summary>
        public void UnWatchWin()
        {
            // Faces the hand cards from the current order before both lists are cleared, then
            // grays the head and the open cards.
            if (mCurHandCard.Count > 0)
            {
                for (int i = 0; i < mCurHandCard.Count; i++)
                {
                    SetCardPokerInfo(mUnOpenPokerArray[i], mCurHandCard[i]);
                }
            }
            mHandCardFromServer.Clear();
            mCurHandCard.Clear();
            SetHeadGray(true);
            for (int i = 0; i < mOpenPokerArray.Length; ++i)
            {
                mOpenPokerArray[i].color = mColorCardGray;
            }

        }

        /// <summary>
        /// Starts the table-card reveal of card. With hideBigCard the drag views are hidden and the
        /// card ends in hand slot 3; otherwise it flies to open slot 3. Earlier table and closing
        /// routines are stopped first so two reveals never run together.
        /// </summary>
        public void ShowLastCard(bool hideBigCard, int card)
        {
            mIsShowFourthCard = true;
            if (mPaizhuoziCor != null)
            {
                StopCoroutine(mPaizhuoziCor);
            }
            if (mClosingCardCor != null)
            {
                StopCoroutine(mClosingCardCor);
            }
            if (hideBigCard)
            {
                mBigCardGo.SetActive(false);
                mCuopai2D.SetActive(false);
                mFourthCard.SetActive(false);
                mPaizhuoziCor = StartCoroutine(PaizhuoziRoutine(false, card));
            }
            else
            {
                mPaizhuoziCor = StartCoroutine(PaizhuoziRoutine(true, card));
            }
            enCurHandleType = EN_HANDLE_TYPE.paizhuozi;
        }

        public void PlayFanpai()
        {
            mFanpaiCor = StartCoroutine(FanpaiRoutine());
        }

        /// <summary>
        /// Drag reveal of the fourth card, timed 1 s, 4 s, 1 s, then 1 s on the table. While the
        /// state is cuopai, double taps are live; after that a single tap sends the request.
        /// </summary>
        IEnumerator CheckCardRoutine(bool isCuoPai, float time = 2f)
        {
            mIsShowFourthCard = true;
            mBigCardGo.SetActive(true);
            enCurHandleType = EN_HANDLE_TYPE.cuopai;
            yield return new WaitForSeconds(1f);
            if (mCuopai2D != null)
            {
                mCuopai2D.SetActive(true);
                // The 2D drag card and the big card both take their face from mFourthCardCount, so
                // SetFourthCard must have picked a card before this routine starts.
                SetCardPokerInfo(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);
                mBigCardGo.GetComponent<UIPointDragCard>().SetInitShow();
                yield return new WaitForSeconds(mWaitCuopaiTime - 1);
                mBigCardGo.GetComponent<UIPointDragCard>().RefreshCardState();
                yield return new WaitForSeconds(1f);
                mCuopai2D.SetActive(false);
            }
            if (mFourthCard != null)
            {
                mFourthCard.transform.localPosition = mBigCardOriginPostion;
                mFourthCard.transform.localScale = mFourthCardScale;
                mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);

                mFourthCard.GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
                mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;
                SetCardPokerInfo(mFourthCard.GetComponent<Image>(), mFourthCardCount);
                mFourthCard.SetActive(true);
            }
            enCurHandleType = EN_HANDLE_TYPE.paizhuozi;

            yield return new WaitForSeconds(mWaitPaizhuoziTime);

            {
                mBigCardGo.SetActive(false);

                // If nothing set mIsPaizhuozi, the closing animation plays for 2 s plus 0.3 s and
                // then runs ResetHand.
                if (!mIsPaizhuozi)
                {
                    mClosingCardCor = StartCoroutine(PlayEndingAni(EN_CLOSING_SHUAIPAI_TYPE.disizhangpai, 2, 0.3f));
                }
                enCurHandleType = EN_HANDLE_TYPE.temp;
                mCheckCardCor = null;
            }
        }

        /// <summary>
        /// Table reveal: a particle effect flies from mRpStartTf to mRpEndTf, the surprise card
        /// pops in with a bounce, then it moves to hand slot 3 (flyToOpen false) or to open slot 3
        /// (flyToOpen true). Ends idle.
        /// </summary>
        IEnumerator PaizhuoziRoutine(bool flyToOpen, int card = 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_THROW_CARD));
            if (mPsRootGo != null)
            {
                mPsRootGo.SetActive(false);
            }
            if (mSurpriseCardImg != null)
            {
                mSurpriseCardImg.gameObject.SetActive(false);
                // The surprise card is reset to this seat's spawn point so repeated reveals always
                // start from the same place.
                mSurpriseCardImg.transform.position = mCurSpCardTf.position;
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(mCurSpCardTf.rotation.eulerAngles);
            }
            mOpenPokerArray[3].gameObject.SetActive(false);
            SetCardPokerInfo(mOpenPokerArray[3], card);
            if (mPsRootGo != null)
            {
                Transform psTf = mPsRootGo.transform;
                psTf.position = mRpStartTf.position;
                psTf.localRotation = Quaternion.Euler(mRpStartTf.localRotation.eulerAngles.x, 0f, 0f);
                // The effect starts at 1.5 times the end transform's x scale and shrinks to the
                // end scale in 0.15 s after its 0.3 s flight.
                psTf.localScale = new Vector3(mRpEndTf.localScale.x * 1.5f, mRpEndTf.localScale.x * 1.5f, mRpEndTf.localScale.x * 1.5f);
                mPsRootGo.gameObject.SetActive(true);
                // Child 1 plays during the flight; child 0 starts on arrival, and child 1 stops
                // 0.1 s later.
                psTf.GetChild(0).GetComponent<ParticleSystem>().Stop();
                psTf.GetChild(1).GetComponent<ParticleSystem>().Stop();
                psTf.GetChild(1).gameObject.SetActive(true);
                psTf.GetChild(1).GetComponent<ParticleSystem>().Play();
                psTf.DOMove(mRpEndTf.position, 0.3f);
                psTf.DOLocalRotate(mRpEndTf.localRotation.eulerAngles, 0.3f);
                psTf.DOScale(new Vector3(mRpEndTf.localScale.x * 1f, mRpEndTf.localScale.y * 1f, mRpEndTf.localScale.z * 1f), 0.15f).SetDelay(0.3f);
                yield return new WaitForSeconds(0.3f);

                psTf.GetChild(0).gameObject.SetActive(true);
                psTf.GetChild(0).GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(0.1f);

                psTf.GetChild(1).GetComponent<ParticleSystem>().Stop();
                psTf.GetChild(1).gameObject.SetActive(false);
                if (mSurpriseCardImg != null)
                {
                    SetCardPokerInfo(mSurpriseCardImg, card);
                    mSurpriseCardImg.gameObject.SetActive(true);
                    mSurpriseCardImg.transform.GetChild(3).gameObject.SetActive(true);
                }
                Transform spTf = mSurpriseCardImg.transform;
                // Every scale target is taken from the (1, 1, 1) scale set here, since the tweens
                // have not run yet when each is created: 0.85/0.7 at once, 1.1/1.2 after 0.1 s,
                // 0.95/0.85 after 0.12 s, and back to 1.
                spTf.localScale = new Vector3(1f, 1f, 1f);
                spTf.DOScale(new Vector3(spTf.localScale.x * 0.85f, spTf.localScale.y * 0.85f, spTf.localScale.z * 0.7f), 0.1f);
                spTf.DOScale(new Vector3(spTf.localScale.x * 1.1f, spTf.localScale.y * 1.1f, spTf.localScale.z * 1.2f), 0.12f).SetDelay(0.1f);
                spTf.DOScale(new Vector3(spTf.localScale.x * 0.95f, spTf.localScale.y * 0.95f, spTf.localScale.z * 0.85f), 0.15f).SetDelay(0.12f);
                spTf.DOScale(new Vector3(spTf.localScale.x * 1f, spTf.localScale.y, spTf.localScale.z), 0.16f);
                yield return new WaitForSeconds(0.3f);

                psTf.GetChild(0).GetComponent<ParticleSystem>().Stop();
                psTf.GetChild(0).gameObject.SetActive(false);
            }

            // Hand-slot path: wait 1 s, slide the card into hand slot 3 over 0.5 s, and after 1 s
            // swap it for the real hand card, queue the card-type text for 2 s and run ResetHand.
            if (!flyToOpen)
            {
                yield return new WaitForSeconds(1f);

                Transform spTf = mSurpriseCardImg.transform;
                spTf.GetChild(3).gameObject.SetActive(false);
                spTf.DOLocalMove(mUnOpenPokerArray[3].transform.localPosition, 0.5f);
                spTf.DOScale(mUnOpenPokerArray[3].transform.localScale, 0.5f);
                spTf.DOLocalRotate(mUnOpenPokerArray[3].transform.localRotation.eulerAngles, 0.5f);
                yield return new WaitForSeconds(1f);

                if (mBigCardGo != null)
                {
                    mBigCardGo.SetActive(false);
                }
                mSurpriseCardImg.gameObject.SetActive(false);
                mUnOpenPokerArray[3].gameObject.SetActive(true);
                mSpecialWinText = CardTypeJudgeLogic.GetCardShowTypeByCards(mHandCardFromServer.ToArray());
                SetCardTypeAndFeeStr(mSpecialWinText, 2f);
                ResetHand();
                yield return new WaitForSeconds(3f);
            }

            yield return new WaitForSeconds(0.8f);

            // Open-slot path: wait 1 s, fly over 1 s; the tweens are kept in mFlyCardTween so
            // Clear can stop the flight part way.
            if (flyToOpen && mSurpriseCardImg != null)
            {
                yield return new WaitForSeconds(mWaitSurpriseCardTime - 1);

                if (mFlyCardTween == null)
                {
                    mFlyCardTween = new Tweener[2];
                }
                mFlyCardTween[0] = mSurpriseCardImg.transform.DOLocalMove(mOpenPokerArray[3].transform.localPosition, 1f);
                mFlyCardTween[1] = mSurpriseCardImg.transform.DOLocalRotate(mOpenPokerArray[3].transform.localRotation.eulerAngles, 1f).OnComplete(() =>
                {
                    mFlyCardTween[0] = null;
                    mFlyCardTween[1] = null;
                });
                yield return new WaitForSeconds(1f);

                mSurpriseCardImg.gameObject.SetActive(false);
                mOpenPokerArray[3].gameObject.SetActive(true);
            }
            enCurHandleType = EN_HANDLE_TYPE.temp;
        }

        /// <summary>
        /// Plays the animator state named after type, shows hand slot 3 after animTime, hides the
        /// fourth-card views after delayTime more, then queues the card-type text for 2 s and
        /// restores hand order. The handle is cleared 3 s later.
        /// </summary>
        IEnumerator PlayEndingAni(EN_CLOSING_SHUAIPAI_TYPE type, float animTime, float delayTime)
        {
            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = true;
                mAnimator[1].Play(type.ToString(), 0, 0);
            }
            yield return new WaitForSeconds(animTime);

            mUnOpenPokerArray[3].gameObject.SetActive(true);
            yield return new WaitForSeconds(delayTime);

            print("动画播放完毕");
            if (mFourthCard != null)
            {
                mFourthCard.SetActive(false);
            }
            if (mAnimator[1] != null)
            {
                mAnimator[1].enabled = false;
            }
            if (mBigCardGo != null)
            {
                mBigCardGo.SetActive(false);
            }
            mSpecialWinText = CardTypeJudgeLogic.GetCardShowTypeByCards(mHandCardFromServer.ToArray());
            SetCardTypeAndFeeStr(mSpecialWinText, 2f);
            ResetHand();
            yield return new WaitForSeconds(3f);

            mClosingCardCor = null;
        }

        /// <summary>
        /// Plays the flip clip for 1 s, then disables the animator and shows every hand card.
        /// </summary>
        IEnumerator FanpaiRoutine()
        {
            if (mAnimator.Length > 0 && mAnimator[0] != null)
            {
                mAnimator[0].enabled = true;
                mAnimator[0].Play(dominokaipaiAnimationStr, 0, 0);
            }
            yield return new WaitForSeconds(1f);

            if (mAnimator[0] != null)
            {
                mAnimator[0].enabled = false;
            }
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// A positive strTimeShow delays the text: it is written by Update once strTimeShow seconds
        /// have passed, e.g. a call at Time.time 10 with 2 writes it just after 12. Otherwise the
        /// text is written at once and any pending text is dropped.
        /// </summary>
        public void SetCardTypeAndFeeStr(string str, float strTimeShow = -1)
        {
            if (mCardTypeAndFee == null)
            {
                return;
            }
            if (strTimeShow > 0)
            {
                mCardTypeAndFeeShowStr = str;
                mCardTypeAndFeeShowTime = Time.time + strTimeShow;
            }
            else
            {
                mCardTypeAndFee.text = str;
                mCardTypeAndFeeShowTime = -1;
            }
        }
        /// <summary>
        /// Applies the pending label text once its time has passed, and only once, because the time
        /// is reset to -1.
        /// </summary>
        void Update()
        {
            if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
            {
                mCardTypeAndFeeShowTime = -1;
                mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
            }
        }

        /// <summary>
        /// Grays every hand card.
        /// </summary>
        public void SetCardPokerMask()
        {
            for (int i = 0; i < mUnOpenPokerArray.Length; i++)
            {
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
        }
    }
}

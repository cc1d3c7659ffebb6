/*
 * Drives one player seat's card, chip and dealer-marker display, fed by server hands, bet states
 * and DominoProto results. SetHandCard copies each dealt hand into mHandCardFromServer and builds
 * a display order in mCurHandCard, and InitHandCardPorker draws every two-digit card value as
 * upper and lower half sprites. For the seat whose object is named "PokerGame", a fourth card
 * starts a timed coroutine (CheckCard or PlayPaizhuozi) that shows a draggable card, lays it on
 * the table and then runs PlayerClosingCard; clicks on that card send a show-last-card message.
 * DonTouch, ClearPlayerState, OnDisable and OnDestroy stop those coroutines and tweens and reset
 * the sprites. SetCardPoint caches two point totals in mNewPoint for ShowCardPoint, and Update
 * applies card-type or fee text that SetCardTypeAndFeeShow has queued with a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
	/// <summary>
	/// 玩家对象控制
	/// </summary>
	public class UIGame5PlayerPoker : MonoBehaviour
	{
		/// <summary>
		/// Member names are passed through ToString() to Animator.Play in PlayerClosingCard, so a
		/// renamed member must still match a state name in mAnimator[1]'s controller; numbering
		/// starts at 1.
		/// </summary>
		private enum DisizhangpaiType
		{
			disizhangpai = 1, //第4章牌背说话
			paizhuozi,	//牌桌子上面的牌说话
			shuaipai, //甩牌
			disipai	//抓到的第四张牌
		}

		private enum fanpaiType
		{
			fanpai = 0,
			disizhangpai,
		}

		/// <summary>
		/// Phase of fourth-card handling, held in enCurHandleType: cuopai needs a double click to
		/// reveal, paizhuozi accepts a single click, and temp means idle, in which case DonTouch
		/// skips its whole reset.
		/// </summary>
		private enum CuoPaiType
		{
			cuopai = 0,
			paizhuozi,
			temp,
		}

		public string nickName;
		/// <summary>
		/// When true, SetPlayerButtonShow places card slots and point labels with the larger
		/// anchored layout instead of the local-position layout.
		/// </summary>
		[SerializeField]
		bool mNeedToBig;

		[SerializeField]
		private Image mHeadImage;                       //人物头像
		[SerializeField]
		private Text mNickName;                         //人物昵称
		[SerializeField]
		private Text mCardTypeAndFee;                   //牌型显示和台费显示
		[SerializeField]
		private Image mZhangJiaImage;                   //人物庄家
		[SerializeField]
		private GameObject mWaitText;                   //人物等待中文字
		[SerializeField]
		private Text mChipsText;                        //人物注金数量
		[SerializeField]
		private UIGame5PlayerTimeCutdown mTimeCutdown;  //人物倒计时
		[SerializeField]
		private GameObject mHandCardRoot;               //手牌的root节点
		/// <summary>
		/// Slot arrays are indexed at [3] directly in DonTouch, ClearPlayerState, SetHandCard and
		/// ColorZeroPoker, so each needs four entries; the back and mask arrays are walked in step
		/// by index.
		/// </summary>
		[SerializeField]
		private Image[] mOpenPokerArray;                //玩家激活扑克点
		[SerializeField]
		private Image[] mUnOpenPokerArray;              //玩家未激活扑克点
		[SerializeField]
		private Image[] mOpenPokerMaskArray;            //玩家盖住扑克点
		[SerializeField]
		private Button mHeadButton;                     //头像点击查看信息
		[SerializeField]
		private UIGame5PlayerResult mPlayerResult;      //玩家牌局结果统计
		/// <summary>
		/// Index 0 plays the opening animation in BetState; index 1 plays the fourth-card state in
		/// PlayerClosingCard.
		/// </summary>
		[SerializeField]
		private Animator[] mAnimator;                   //播放动画 0   4张牌告诉    1 牌桌子上的牌变大
		[SerializeField]
		private UIGame5PlayerChip mPlayerChip;          //玩家下注显示
		[SerializeField]
		private UIGame5GetChipsAnimation mGetChipsAnimation;    //牌局结算筹码转化为金币动画
		[SerializeField]
		private UIGame5SendCardAnimation mSendCardAnimation;    //发牌动画
		/// <summary>
		/// Two labels: entry 0 shows the total of the first two cards, entry 1 the total of the
		/// rest; ShowCardPoint toggles their parent objects.
		/// </summary>
		[SerializeField]
		private Text[] mCardPointText;                          //牌点
		/// <summary>
		/// Set by SetPlayerInfo and null before that; ReceiveChips writes jetton back into it, and
		/// GetPlayerChip, GetUid and the head-click handler read it.
		/// </summary>
		private ClientProto.RoomMember mRoomMember;

		public bool isTest;
		public int testChips;

		/// <summary>
		/// Display order of the hand, which can be a shuffle of the server order; GetExternCard
		/// appends each new card and SendCard maps it back to server positions.
		/// </summary>
		[SerializeField]
		private List<int> mCurHandCard;					//当前手牌
		/// <summary>
		/// Four home positions of the back slots, allocated in Awake and filled in OnEnable for the
		/// local seat; ResetHandCardPos does nothing unless there are exactly four.
		/// </summary>
		[SerializeField]
		private Vector3[] mOriginCardPostion;			//原始扑克位置
		/// <summary>
		/// Hand in the order the server sent it; PokerCownt, ResetHandCardPos and the card-type
		/// text read it.
		/// </summary>
		[SerializeField]
		private List<int> mHandCardFromServer;			//从服务器来的手牌
		[SerializeField]
		private GameObject mCuopaiGo;					//搓牌拖拽的时候的扑克牌
		[SerializeField]
		private GameObject mPaizhuoziGo;

		[SerializeField]
		private GameObject mBigCardGo;					//摆桌子上面的那张扑克

		[SerializeField]
		private GameObject mFourthCard;					//第四张牌
		[SerializeField]
		private GameObject mCuopai2D;					//搓牌的2d动画
		[SerializeField]
		private GameObject mDragCard;					//拖拽的那张牌
		[SerializeField]
		private GameObject mHand2D;						//小手UI
		[SerializeField]
		private GameObject mThumb2D;					//大拇指UI
		[SerializeField]
		private GameObject mPsRootGo;					//第四张翻开粒子特效
		/// <summary>
		/// Captured from mFourthCard in Awake so the fourth-card coroutines and ClearPlayerState
		/// can return the card to its starting point.
		/// </summary>
		[SerializeField]
		private Vector3 mBigCardOriginPostion;			//摆桌子上的牌原始点
		[SerializeField]
		private Transform[] mCuopaiFromTrans;			//摆桌子上扑克的原始点
		[SerializeField]
		private Transform[] mCuopaiToTrans;				//摆桌子上扑克的目标点
		[SerializeField]
		private Transform[] mStartTf;					//飞牌的开始点
		[SerializeField]
		private Transform[] mEndTf;						//飞牌的结束点
		[SerializeField]
		private Transform mSurpriseCardPtn5;			//特殊牌型的翻牌的原始点
		[SerializeField]
		private Transform mSurpriseCardPtn7;			//特殊牌型的翻牌的原始点
		[SerializeField]
		private Image mSurpriseCardImg;					//特殊牌型翻牌的时候显示的牌

		/// <summary>
		/// Gray marks shielded or excluded card slots; the white value restores both card slots and
		/// the head image.
		/// </summary>
		private Color mColorCardGray = new Color(0.49019608f, 0.49019608f, 0.49019608f, 1f);
		private Color mColorCardWhite = new Color(1f, 1f, 1f, 1f);
		private Color mColorHeadGray = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

		/// <summary>
		/// Handles kept so DonTouch, ClearPlayerState, OnDisable and OnDestroy can stop the
		/// coroutines; CheckCard and PlayerClosingCard null their own handle when they finish.
		/// </summary>
		private Coroutine mFanpaiCor;
		private Coroutine mCheckCardCor;
		private Coroutine mClosingCardCor;
		private Coroutine mPaizhuoziCor;
		private Coroutine mCuopaiCor;

		/// <summary>
		/// Text waiting to be shown and its Time.time deadline; a deadline of -1 means nothing is
		/// pending. mSpecialWinText holds the card-type text worked out from four cards and is
		/// passed on in UpdateCard.
		/// </summary>
		private string mCardTypeAndFeeShowStr = string.Empty;
		private string mSpecialWinText = string.Empty;
		private float mCardTypeAndFeeShowTime = -1;

		public float testStartTime = -1f;

		/// <summary>
		/// mIsPaizhuozi is reset to false in OnEnable and ClearPlayerState, and while false the
		/// fourth-card coroutines go on to PlayerClosingCard; mIsShowFourthCard is set when a
		/// fourth-card sequence starts and cleared in DonTouch.
		/// </summary>
		private bool mIsCuoPai;
		private bool mIsPaizhuozi;
		private bool mIsShowFourthCard;

		/// <summary>
		/// Times of the previous and current click on the drag card, from realtimeSinceStartup,
		/// used for double-click detection in OnCuoPaiClick.
		/// </summary>
		private float mOnclickTimeFirst;
		private float mOnclickTimeSecond;

		/// <summary>
		/// Index, within the latest card array, of the first card not yet in mCurHandCard, as
		/// returned by GetExternCard; -1 when every card was already known.
		/// </summary>
		[SerializeField]
		private int mExternCardIndex = -1;             //额外牌坐标
		private Vector3 mFourthCardScale = new Vector3(1f, 1f, 1f);

		private CuoPaiType enCurHandleType;

		/// <summary>
		/// True only when this GameObject is named "PokerGame" (set in Awake); it gates
		/// home-position capture, the opening shuffle, tween cleanup and the CheckCard sequence.
		/// </summary>
		private bool mIsPlayer;
		/// <summary>
		/// Animation state names passed to Animator.Play.
		/// </summary>
		private string dominokaipaiAnimationStr = "dominokaipai";
		private string disizhangpaiAnimationStr = "disizhangpai";
		private string paizhuoziAnimationStr = "Take 001";
		/// <summary>
		/// The two point totals from SetCardPoint, each in the range 0 to 9.
		/// </summary>
		private int[] mNewPoint = new int[2];
		/// <summary>
		/// Fourth-card timings in seconds: with mWaitCuopaiTime 5 the drag stage lasts 1 + (5 - 1)
		/// + 1 = 6 seconds, and the table stage lasts mWaitPaizhuoziTime.
		/// </summary>
		private float mShowCuopaiTime = 1.5f;
		private int mWaitPaizhuoziTime = 1;
		private int mWaitCuopaiTime = 5;
		private Transform mCurSpCardTf;
		private Transform mRpStartTf;
		private Transform mRpEndTf;
		/// <summary>
		/// Holds the card value of the newly added card, set by GetExternCard, not a count; -1
		/// after ClearPlayerState. The drag card and table card are both drawn from it.
		/// </summary>
		private int mFourthCardCount = -1;
		private int mWaitSurpriseCardTime = 2;

		private long curIChips;

		/// <summary>
		/// Target of the dealer-marker tween; left at zero until the first SetJiaoDealerShow.
		/// </summary>
		private Vector3 mInitPos = Vector3.zero;
		/// <summary>
		/// Card move tweens started by SendCard; each tween's completion callback removes it from
		/// this list.
		/// </summary>
		private List<Tweener> mTweeners;
		private Tweener[] mFlyCardTween;






		/// <summary>
		/// Resizes the chip label to its text while keeping the height. It first sets a width of 24
		/// per character with a floor of six characters ("1,234" gives 144, "12,345,678" gives
		/// 240), then replaces that width with preferredWidth + 1.
		/// </summary>
		private void CreateChipsEffect()
		{
			mChipsText.GetComponent<RectTransform>()
				.sizeDelta = new Vector2(24 * (mChipsText.text.Length < 6 ? 6 : mChipsText.text.Length),
				                         mChipsText.GetComponent<RectTransform>()
			                              .sizeDelta.y);


			mChipsText.GetComponent<RectTransform>()
				.sizeDelta = new Vector2(mChipsText.preferredWidth + 1,
			                             mChipsText.GetComponent<RectTransform>()
			                              .sizeDelta.y);
		}

		/// <summary>
		/// 停止倒计时
		/// </summary>
		public void CutdownTimeStop()
		{
			// Calls bcgy on the countdown component when one is assigned.
			if (mTimeCutdown != null)
				mTimeCutdown.bcgy();
		}

		/// <summary>
		/// Applies text queued by SetCardTypeAndFeeShow with a positive delay. For example, a
		/// 2-second delay set at Time.time 10 shows on the first frame after 12, and resetting the
		/// deadline to -1 makes it apply only once.
		/// </summary>
		private void Update()
		{
			if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
			{
				mCardTypeAndFeeShowTime = -1;
				mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
			}
		}

		//初始化庄家的位置
		private void ZhuangJiaInitPosition()
		{
			// Completion callback of the fast dealer tween; it snaps the marker to the same fixed
			// point that mInitPos defaults to.
			mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
		}


		public int PokerCownt()
		{
			// The list is null only after OnDestroy.
			if (mHandCardFromServer == null)
				return 0;
			return mHandCardFromServer.Count;
		}


		public UIGame5SendCardAnimation getSendCard()
		{
			return mSendCardAnimation;
		}


		/// <summary>
		/// 重置手牌位置,显示未开局时候的手牌
		/// </summary>
		void ResetHandCardPos()
		{
			// Moves the open slots to the home positions and draws each server card into open slot
			// i with its mask hidden; the open and mask arrays must be at least as long as the
			// server hand.
			if (mOriginCardPostion.Length != 4)
			{
				return;
			}

			for (int i = 0; i < mOriginCardPostion.Length; i++)
			{
				mOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
			}

			//显示手牌
			if (mHandCardFromServer != null)
			{
				for (int i = 0; i < mHandCardFromServer.Count; i++)
				{
					//设置点数图
					InitHandCardPorker(mOpenPokerArray[i], mHandCardFromServer[i]);

					mOpenPokerArray[i].gameObject.SetActive(true);
					mOpenPokerMaskArray[i].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// A normal update formats the number with grouping and resizes the label. At results, a
		/// nonzero chip count is animated by GameCurChangeNumFunc over 0.5 seconds with
		/// changePokerCallBack resizing at the end, and zero shows the all-in text.
		/// </summary>
		public void SetPlayerChip(long chip, bool isResult = false)
		{
			if (!isResult)
			{
				string temp = CoinFormat.Grouped(chip);
				mChipsText.text = temp;
				CreateChipsEffect();
			}
			else
			{
				if (chip != 0)
				{
					UIGame5Root.GetInstance().GameCurChangeNumFunc(chip, mChipsText, false, true, changePokerCallBack, 0.5f);
				}
				else
				{
					mChipsText.text =
						Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN);
				}
			}
		}

		/// <summary>
		/// 设置手牌,开始游戏的时候
		/// </summary>
		/// <param name="pker"></param>
		/// <param name="isOpens">是否摊开服用条件翻牌</param>
		public void InitHandCard(int[] pker, bool isOpens)
		{
			for (int i = 0; i < mOpenPokerArray.Length; i++)
			{
				mOpenPokerArray[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				// Back slots beyond pker.Length are still activated below and keep whatever sprite
				// they had.
				if (i < pker.Length)
				{
					InitHandCardPorker(mUnOpenPokerArray[i], pker[i]);
				}

				mUnOpenPokerArray[i].gameObject.SetActive(true);
			}

			//设置提示点数
			SetCardPoint(pker);
			// ShowCardPoint reads mNewPoint, so SetCardPoint must run first.
			ShowCardPoint(true, pker.Length);

			WaitOpration();
			if (pker.Length == 4)
			{
				mSpecialWinText = CardTypeJudgeLogic.GetCardShowTypeByCards(pker);
			}

			mCardTypeAndFeeShowTime = -1;

			if (mCardTypeAndFee != null)
			{
				mCardTypeAndFee.text = string.Empty;
			}
		}

		/// <summary>
		/// Awake runs before OnEnable, so mOriginCardPostion already exists when OnEnable fills it.
		/// </summary>
		private void Awake()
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
		/// 设置玩家的操作时间
		/// </summary>
		/// <param name="time">操作时间</param>
		/// <param name="maxTime">最大倒计时时间</param>
		public void SetPlayerActionTime(int time, int maxTime)
		{
			if (mTimeCutdown != null)
				mTimeCutdown.bcgw(time, maxTime);
		}

		/// <summary>
		/// 显示牌点（大于2的才会显示）
		/// </summary>
		public void ShowPoint()
		{
			if (mHandCardFromServer != null)
				ShowCardPoint(true, mHandCardFromServer.Count);
		}

		public void ColorZeroPoker(int pokerValue = -1)
		{
			// With the default -1 the call changes nothing; otherwise open slot 3 is redrawn with
			// the given value.
			if (pokerValue != -1)
				InitHandCardPorker(mOpenPokerArray[3], pokerValue);
		}


		public void HidePlayer()
		{
		}


		/// <summary>
		/// The listener added here is removed in OnDisable, so repeated enable cycles don't stack
		/// handlers.
		/// </summary>
		private void OnEnable()
		{
			//添加头像点击事件
			if (mHeadButton != null)
				mHeadButton.onClick.AddListener(OnClickPlayerHeadButton);

			mIsPaizhuozi = false;
			//initZero
			for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
			{
				mOriginCardPostion[i] = mUnOpenPokerArray[i].transform.localPosition;
			}
		}

		//得到额外牌
		private int GetExternCard(int[] cardList)
		{
			int t = -1;
			for (int i = 0; i < cardList.Length; i++)
			{
				if (mCurHandCard.FindIndex(index => index == cardList[i]) == -1)
				{
					t = i;
					mCurHandCard.Add(cardList[i]);
					mFourthCardCount = cardList[i];
					break;
				}
			}

			return t;
		}



		/// <summary>
		/// 设定是否是等待状态
		/// </summary>
		/// <param name="isEnd"></param>
		public void SetPlayerState(bool isEnd)
		{
			IsPlayerOverState(isEnd);
		}


		/// <summary>
		/// 显示点数
		/// </summary>
		/// <param name="isShow">显示与隐藏</param>
		/// <param name="handCardCount">几张牌</param>
		public void ShowCardPoint(bool isShow, int handCardCount)
		{
			// A total of 9 gets its own highlight color. Example: with two cards only label 0 is
			// shown. When hiding, the method returns before touching the text.
			mCardPointText[0].transform.parent.gameObject.SetActive(handCardCount >= 2 ? isShow : false);
			mCardPointText[1].transform.parent.gameObject.SetActive(handCardCount > 2 ? isShow : false);
			if (!isShow)
			{
				return;
			}

			mCardPointText[0].text = mNewPoint[0].ToString();
			mCardPointText[1].text = mNewPoint[1].ToString();
			mCardPointText[0].color = mNewPoint[0] == 9 ? new Color(250 / 255f, 195 / 255f, 48 / 255f) : Color.white;
			mCardPointText[1].color = mNewPoint[1] == 9 ? new Color(250 / 255f, 195 / 255f, 48 / 255f) : Color.white;
		}

		/// <summary>
		/// Clears both hand lists, so the next SetHandCard takes the fresh-hand path. mTweeners is
		/// only emptied here; its tweens are not killed.
		/// </summary>
		private void OnDisable()
		{
			//移除头像点击事件
			if (mHeadButton != null)
				mHeadButton.onClick.RemoveListener(OnClickPlayerHeadButton);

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
		/// With isResults and a zero balance, the all-in text replaces the number and the
		/// "touxiang" child of the head is shown (HidePokerHead and ClearPlayerState hide it
		/// again). showAction is passed as SetPlayerChip's isResult.
		/// </summary>
		public void ReceiveChips(long jetton, bool isResults, bool showAction = false)
		{
			if (mRoomMember != null)
			{
				mRoomMember.jetton = jetton;
			}

			if (mChipsText != null)
			{
				SetPlayerChip(jetton, showAction);
				if (isResults && jetton == 0)
				{
					mChipsText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN);

					CreateChipsEffect();
					mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
				}
			}
		}

		/// <summary>
		/// 玩家发牌
		/// </summary>
		private void SendCard()
		{
			print("mHandCardFromServer : " + mHandCardFromServer.Count + " mCurHandCard :" + mCurHandCard.Count);

			if (mCurHandCard.Count == 0)
				return;

			int[] indexs = new int[mHandCardFromServer.Count];
			List<int> tempList = new List<int>();
			// A copy, so matched entries can be blanked without changing the server list.
			mHandCardFromServer.ForEach(a => tempList.Add(a));
			for (int idx = 0; idx < indexs.Length; idx++)
			{
				if (idx < mCurHandCard.Count)
				{
					indexs[idx] = tempList.FindIndex(a => a == mCurHandCard[idx]);
				}
				else
				{
					// Slots past the end of the display list target the last display position.
					indexs[idx] = mCurHandCard.Count - 1;
				}

				if (indexs[idx] < tempList.Count)
				{
					tempList[indexs[idx]] = -1;
				}
			}

			// Every slot except the last gets a plain 0.5-second move; the last tween's completion
			// shows the points and redraws the row through ResetHandCardPos.
			for (int index = 0; index < mHandCardFromServer.Count - 1; index++)
			{
				int i = mTweeners.Count + index;
				Tweener tweener = null;
				tweener = mUnOpenPokerArray[index].rectTransform.DOLocalMove(mOriginCardPostion[indexs[index]], 0.5f)
				                                 .SetEase(Ease.OutQuad)
				                                 .OnComplete(() =>
				                                 {
					                                 mUnOpenPokerArray[index].rectTransform.localPosition =
						                                 mOriginCardPostion[indexs[index]];

					                                 mTweeners.Remove(tweener);
					                                 tweener = null;
				                                 });

				mTweeners.Add(tweener);
			}

			int j = mTweeners.Count + mHandCardFromServer.Count - 1;

			mTweeners.Add(mUnOpenPokerArray[mHandCardFromServer.Count - 1].rectTransform
			                                                              .DOLocalMove(
				                                                              mOriginCardPostion[
					                                                              indexs[mHandCardFromServer.Count - 1]]
				                                                              , 0.5f)
			                                                              .SetEase(Ease.OutQuad)
			                                                              .OnComplete(() =>
			                                                              {
				                                                              mUnOpenPokerArray[
					                                                                      mHandCardFromServer.Count - 1]
				                                                                      .rectTransform.localPosition =
					                                                              mOriginCardPostion[
						                                                              indexs[
							                                                              mHandCardFromServer.Count -
							                                                              1]];
				                                                              ShowCardPoint(true,
					                                                              mHandCardFromServer.Count);
				                                                              ResetHandCardPos();
			                                                              }));

			// The display order now becomes the server order. SendHandCard calls this only for
			// three cards, so the list is refilled; with four it would be left empty.
			mCurHandCard.Clear();
			tempList.Clear();
			if (mHandCardFromServer.Count != 4)
				mHandCardFromServer.ForEach(a => mCurHandCard.Add(a));
		}

		/// <summary>
		/// Resizes the chip label after the animated number change.
		/// </summary>
		private void changePokerCallBack()
		{
			CreateChipsEffect();
		}

		//点击扑克
		private void OnCuoPaiClick()
		{
			mOnclickTimeSecond = Time.realtimeSinceStartup;
			if ((int) enCurHandleType == 0)
			{
				if (mOnclickTimeSecond - mOnclickTimeFirst <= 2 &&
				    mOnclickTimeSecond - mOnclickTimeFirst > 0)
				{
					// Stops the CheckCard timeline so it does not go on to lay the card on the
					// table after the reveal request.
					StopCoroutine(mCheckCardCor);

					mBigCardGo.GetComponent<UIGame5DragCard>().ClearOnClick();

					//协议
					CS_SUBS_SHOW_LAST_CARD info = new CS_SUBS_SHOW_LAST_CARD();
					string a = JsonUtility.ToJson(info);
					UnityEngine.Debug.Log("send message :" + a);
					PageManager.bbb(CommandId.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 16, a);
				}
			}
			else if (enCurHandleType == CuoPaiType.paizhuozi)
			{
				mBigCardGo.GetComponent<UIGame5DragCard>().ClearOnClick();

				//协议
				CS_SUBS_SHOW_LAST_CARD info = new CS_SUBS_SHOW_LAST_CARD();
				string a = JsonUtility.ToJson(info);
				UnityEngine.Debug.Log("send message :" + a);
				PageManager.bbb(CommandId.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 16, a);
			}

			// Updated on every click, so three quick clicks can send twice.
			mOnclickTimeFirst = mOnclickTimeSecond;
		}

		/// <summary>
		/// 庄家图片显示或者隐藏
		/// </summary>
		/// <param name="isDealer"></param>
		public Tween SetJiaoDealerShow(bool isDealer, Transform btnPostion, bool isFaster = false)
		{
			if (isDealer)
			{
				mZhangJiaImage.gameObject.SetActive(true);
				if (mInitPos == Vector3.zero)
					mInitPos = new Vector3(-53, -104, 0);

				if (btnPostion != null)
				{
					mZhangJiaImage.transform.localPosition =
						transform.parent.InverseTransformPoint(btnPostion.position);
				}
				else
				{
					mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
				}

				if (isFaster)
				{
					return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.1f)
					                     .OnComplete(ZhuangJiaInitPosition);
				}
				else
				{
					return mZhangJiaImage.transform.DOLocalMove(mInitPos, 0.6f)
					                     .OnComplete(InitState);
				}
			}
			else
			{
				mZhangJiaImage.gameObject.SetActive(false);
			}

			return null;
		}

		/// <summary>
		/// 设置头像是否灰色
		/// </summary>
		/// <param name="b"></param>
		private void IsPlayerOverState(bool b)
		{
			if (b)
			{
				mHeadImage.color = mColorHeadGray;
			}
			else
			{
				mHeadImage.color = mColorCardWhite;
			}
		}


		/// <summary>
		/// 玩家揭牌
		/// </summary>
		/// <param name="pTime">动画时间</param>
		/// <param name="delyTime">延时时间</param>
		IEnumerator PlayerClosingCard(DisizhangpaiType backtype, float pTime, float delyTime)
		{
			if (mAnimator[1] != null)
			{
				mAnimator[1].enabled = true;
				mAnimator[1].Play(backtype.ToString(), 0, 0);
			}

			yield return new WaitForSeconds(pTime);
			mUnOpenPokerArray[3].gameObject.SetActive(true);

			yield return new WaitForSeconds(delyTime);

			print("动画播放完毕");
			if (mFourthCard != null)
				mFourthCard.SetActive(false);
			if (mAnimator[1] != null)
				mAnimator[1].enabled = false;
			if (mBigCardGo != null)
			{
				mBigCardGo.SetActive(false);
			}

			// Needs the full server hand, so SetHandCard must have stored all four cards.
			mSpecialWinText = CardTypeJudgeLogic.GetCardShowTypeByCards(mHandCardFromServer.ToArray());
			SetCardTypeAndFeeShow(mSpecialWinText, 2f);
			ColorZeroPoker();
			yield return new WaitForSeconds(3f);
			mClosingCardCor = null;
		}


		/// <summary>
		/// 牌桌子上面的牌说话
		/// </summary>
		/// <param name="isBoss"></param>
		/// <param name="paizhuozi"></param>
		public void PaizhuoziSpeak(bool isBoss, int paizhuozi)
		{
			mIsShowFourthCard = true;

			if (mPaizhuoziCor != null)
				StopCoroutine(mPaizhuoziCor);
			if (mClosingCardCor != null)
				StopCoroutine(mClosingCardCor);

			if (isBoss)
			{
				mBigCardGo.SetActive(false);
				mCuopai2D.SetActive(false);
				//翻第四张牌
				mFourthCard.SetActive(false);

				mPaizhuoziCor = StartCoroutine(PlayPaizhuozi(
					                               false,
					                               paizhuozi)); //飞向牌桌子上面的的第四张牌显示成功
			}
			else
			{
				mPaizhuoziCor = StartCoroutine(PlayPaizhuozi(true, paizhuozi));
			}

			enCurHandleType = CuoPaiType.paizhuozi;
		}

		/// <summary>
		/// Redraws the back slots from the display order, then empties both hand lists, grays the
		/// head and grays every open slot; the next SetHandCard takes the fresh-hand path.
		/// </summary>
		public void InitShieldPoker()
		{
			if (mCurHandCard.Count > 0)
			{
				for (int i = 0; i < mCurHandCard.Count; i++)
				{
					InitHandCardPorker(mUnOpenPokerArray[i], mCurHandCard[i]);
				}
			}

			mHandCardFromServer.Clear();
			mCurHandCard.Clear();

			SetPlayerState(true);

			for (int i = 0; i < mOpenPokerArray.Length; i++)
			{
				mOpenPokerArray[i].color = mColorCardGray;
			}
		}

		/// <summary>
		/// Resets the fourth-card sequence only while the phase is not temp, so OnCuoPai forces the
		/// phase first when a reset is required. It disables the animators, completes and drops the
		/// tweens, stops the coroutines, sets the phase to temp and hides the drag, 2D, table,
		/// surprise and particle objects.
		/// </summary>
		public void DonTouch()
		{
			if (enCurHandleType != CuoPaiType.temp)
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
					for (int i = 0; i < mTweeners.Count && mIsPlayer; i++)
					{
						if (mTweeners[i] != null)
						{
							if (mTweeners[i].IsPlaying())
							{
								// Kill(true) completes a tween before killing it, so its
								// OnComplete callback still runs and sets the final position.
								mTweeners[i].Kill(true);
							}

							mTweeners[i] = null;
						}
					}
				}

				if (mTweeners != null)
				{
					for (int i = 0; i < mTweeners.Count; i++)
					{
						mTweeners[i].Kill(true);
					}
				}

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

				enCurHandleType = CuoPaiType.temp;

				if (mCuopai2D != null)
					mCuopai2D.SetActive(false);
				if (mFourthCard != null)
					mFourthCard.SetActive(false);
				if (mBigCardGo != null)
				{
					mBigCardGo.GetComponent<UIGame5DragCard>().ClearOnClick();
					mBigCardGo.GetComponent<UIGame5DragCard>().ShowCardBack();
					mBigCardGo.SetActive(false);
				}

				if (mFlyCardTween != null)
				{
					mFlyCardTween[0].Kill();
					mFlyCardTween[1].Kill();

					if (mOpenPokerArray[3] != null)
					{
						mOpenPokerArray[3].gameObject.SetActive(false);
					}
				}

				if (mSurpriseCardImg != null)
				{
					mSurpriseCardImg.gameObject.SetActive(false);
				}

				// Open slot 3 is shown again when its sprite is no longer the blank GetCurCard(0)
				// set by resets, meaning a card was drawn into it; this undoes the hide just
				// above.
				if (mOpenPokerArray.Length == 4 && mOpenPokerArray[3] != null &&
				    mOpenPokerArray[3].sprite !=
				    UIGame5Root.GetInstance().GetCurCard(0))
				{
					mOpenPokerArray[3].gameObject.SetActive(true);
				}

				if (mPsRootGo != null)
				{
					mPsRootGo.SetActive(false);
				}

				// With four server cards the row snaps straight to its final drawn layout.
				if (mHandCardFromServer != null && mHandCardFromServer.Count == 4)
				{
					ResetHandCardPos();
				}
			}
		}

		/// <summary>
		/// 等待操作magin
		/// </summary>
		public void WaitOpration()
		{
			// The handle lets ClearPlayerState and OnDisable stop the opening animation.
			mFanpaiCor = StartCoroutine(BetState());
		}

		/// <summary>
		/// 播放开牌动画后显示手牌
		/// </summary>
		private IEnumerator BetState()
		{
			// Plays the opening animation, then after 1 second disables the animator and shows
			// every back slot.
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
		/// 设置玩家下注状态
		/// </summary>
		public void SetPlayerBetState(enTPBetState betState, long jetton, bool isAnimation = false)
		{
			// Bet, raise and all-in share one chip mode; a state not listed keeps the BIG_BLIND
			// default.
			JetType chipType = JetType.BIG_BLIND;
			switch (betState)
			{
				case enTPBetState.enTPBetState_ALLIN:
				case enTPBetState.enTPBetState_BET:
				case enTPBetState.enTPBetState_RAISE:
					chipType = JetType.RIASE;
					break;
				case enTPBetState.enTPBetState_BIGBLIND:
					chipType = JetType.BIG_BLIND;
					break;
				case enTPBetState.enTPBetState_SMALLBLIND:
					chipType = JetType.MIN_BLIND;
					break;
				case enTPBetState.enTPBetState_CHECK:
					chipType = JetType.CHECK;
					break;
				case enTPBetState.enTPBetState_CALL:
					chipType = JetType.CALL;
					break;
				case enTPBetState.enTPBetState_FOLD:
					chipType = JetType.FOLD;
					break;
			}

			if (mPlayerChip != null)
			{
				mPlayerChip.UpdateModeByType(chipType, jetton, isAnimation);
			}
		}

		/// <summary>
		/// 设置玩家信息
		/// </summary>
		public void SetPlayerInfo(ClientProto.RoomMember member)
		{
			mRoomMember = member;
			SetNickName(member.name);
			SetPlayerChip(member.jetton, false);
			int icon = 0;
			// The icon must be empty (icon 0) or an integer string; int.Parse throws on anything
			// else.
			if (string.IsNullOrEmpty(member.icon))
			{
				icon = 0;
			}
			else
			{
				icon = int.Parse(member.icon);
			}

			mHeadImage.sprite = PageManager.baz(icon);
			if (mZhangJiaImage != null)
			{
				UIGame5Root.GetInstance().IsBanker(mRoomMember.chair);
			}

			Sprite porker = UIGame5Root.GetInstance().GetCurCard(0);
			for (int i = 0; i < mOpenPokerArray.Length; i++)
			{
				mOpenPokerArray[i].sprite = porker;
				mOpenPokerArray[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				mUnOpenPokerArray[i].sprite = porker;
				mUnOpenPokerArray[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
			{
				mOpenPokerMaskArray[i].sprite = porker;
				mOpenPokerMaskArray[i].gameObject.SetActive(false);
			}

			mTimeCutdown.gameObject.SetActive(false);
			mCardTypeAndFeeShowTime = -1;

			if (mCardTypeAndFee != null)
			{
				mCardTypeAndFee.text = string.Empty;
			}
		}

		/// <summary>
		/// 筹码回收
		/// </summary>
		public void PlayerChipToPool(UIGame5PlayerChip.ChipTween callBack, bool isAnimation)
		{
			if (mPlayerChip != null)
			{
				mPlayerChip.AddChips(false, 0, callBack, isAnimation);
			}
		}

		/// <summary>
		/// 得到庄家图标的位置
		/// </summary>
		public Transform GetZhuangJiaTransform()
		{
			if (mZhangJiaImage.gameObject.activeSelf)
			{
				return mZhangJiaImage.transform;
			}

			return null;
		}

		/// <summary>
		/// 设置历史玩家信息
		/// </summary>
		public void SetHistoryMemberInfo(DominoProto.hisMemberInfo memberInfo, bool isZhuangJia, bool isShowResult = true)
		{
			int[] handCards = memberInfo.handCards;
			string icon = memberInfo.icon;
			long winJetton = memberInfo.winJetton;
			bool isSet = memberInfo.bIsSet;
			bool isPlay = memberInfo.bIsPlay;
			Debug.LogError("SetNickName;" + memberInfo.name);
			SetNickName(memberInfo.name);
			SetPlayerChip(winJetton, false);
			ShowCardPoint(false, 0);
			if (isSet)
			{
				IsPlayerOverState(false);
				if (mPlayerChip != null)
				{
					mPlayerChip.Init(false);
				}

				// Cleared first, so a zero fee leaves the label empty instead of keeping an
				// earlier round's text.
				SetCardTypeAndFeeShow(string.Empty, -1f);
				if (memberInfo.feeJetton > 0)
				{
					SetCardTypeAndFeeShow(
						Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}",
							memberInfo.feeJetton.ToString()), -1f);
				}

				if (isShowResult)
				{
					string cardType = CardTypeJudgeLogic.GetCardShowTypeByCards(handCards);
					// The win flag needs a positive win and a bet state other than 1.
					mPlayerResult.fyx(winJetton > 0 && memberInfo.betState != 1, cardType);
				}

				int iconId = 0;
				if (string.IsNullOrEmpty(icon))
				{
					iconId = 0;
				}
				else
				{
					iconId = int.Parse(icon);
				}

				mHeadImage.sprite = PageManager.baz(iconId);
				if (mZhangJiaImage != null)
				{
					mZhangJiaImage.gameObject.SetActive(isZhuangJia);
				}

				if (mTimeCutdown != null)
				{
					mTimeCutdown.gameObject.SetActive(false);
				}

				if (memberInfo.betState == 1)
				{
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						mUnOpenPokerArray[i].gameObject.SetActive(false);
					}

					IsPlayerOverState(true);
					if (mPlayerChip != null)
					{
						mPlayerChip.ShowModeByType(JetType.FOLD);
					}
				}
				else if (isPlay)
				{
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						if (i < handCards.Length)
						{
							InitHandCardPorker(mUnOpenPokerArray[i], handCards[i]);
							mUnOpenPokerArray[i].gameObject.SetActive(true);
							SetCardPoint(handCards);
							ShowCardPoint(true, handCards.Length);
						}
						else
						{
							mUnOpenPokerArray[i].gameObject.SetActive(false);
						}
					}
				}
				else
				{
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						mUnOpenPokerArray[i].gameObject.SetActive(false);
					}

					IsPlayerOverState(true);
				}
			}
		}

		/// <summary>
		/// 设置玩家昵称
		/// </summary>
		/// <param name="name">玩家昵称</param>
		public void SetNickName(string name)
		{
			if (mNickName == null)
				return;
			mNickName.fontSize = 24;
			mNickName.text = name;
			if (mNickName.preferredWidth > 150F)
			{
				mNickName.fontSize = 20;
			}

			nickName = name;
		}

		/// <summary>
		/// 设置牌型和会费显示
		/// </summary>
		/// <param name="text">牌型显示</param>
		/// <param name="delayTime">显示的时间</param>
		public void SetCardTypeAndFeeShow(string text, float delayTime = -1f)
		{
			if (mCardTypeAndFee == null)
				return;
			if (delayTime > 0)
			{
				mCardTypeAndFeeShowStr = text;
				mCardTypeAndFeeShowTime = Time.time + delayTime;
			}
			else
			{
				mCardTypeAndFee.text = text;
				mCardTypeAndFeeShowTime = -1;
			}
		}

		/// <summary>
		/// 设置表现为灰色
		/// </summary>
		public void SetShieldPoker()
		{
			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				mUnOpenPokerArray[i].color = mColorCardGray;
			}
		}

		/// <summary>
		/// 设置手牌
		/// </summary>
		/// <param name="pker"></param>
		/// <param name="isBy"></param>
		public void SetHandCard(int[] pker, bool isBy = false, float speedTime = 0f, bool isClearData = false)
		{
			if (isClearData)
			{
				mCurHandCard.Clear();
				DonTouch();
			}

			SetPlayerState(false);
			mHandCardFromServer.Clear();
			for (int i = 0; i < pker.Length; i++)
			{
				mHandCardFromServer.Add(pker[i]);
			}


			int[] temp = new int[pker.Length];
			temp = pker.Clone() as int[];
			if (temp != null)
			{
				mHandCardFromServer.Clear();
				for (int i = 0; i < temp.Length; i++)
				{
					mHandCardFromServer.Add(temp[i]);
				}

				// With three or fewer cards all back slots and masks are hidden until SendHandCard
				// shows them; with four only slot 3 is hidden.
				if (temp.Length <= 3)
				{
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						mUnOpenPokerArray[i].gameObject.SetActive(false);
						mOpenPokerMaskArray[i].gameObject.SetActive(false);
					}
				}
				else if (temp.Length == 4)
				{
					mUnOpenPokerArray[3].gameObject.SetActive(false);
					mOpenPokerMaskArray[3].gameObject.SetActive(false);
				}
			}

			if (mCurHandCard.Count == 0)
			{
				// For the local seat, swaps each of the first three cards with a random one of
				// indexes 0 to 2 (Range's upper bound is exclusive), so a new hand needs at least
				// three cards here.
				for (int i = 00; i < 3 && mIsPlayer && !isClearData; i++)
				{
					int index = UnityEngine.Random.Range(0, 3);
					int a = temp[index];
					temp[index] = temp[i];
					temp[i] = a;
					UnityEngine.Debug.Log("card change ok");
				}

				for (int i = 0; i < temp.Length; i++)
				{
					mCurHandCard.Add(temp[i]);
				}

				//init origin
				for (int i = 0; i < mUnOpenPokerArray.Length; i++)
				{
					// A new hand starts every back slot from its home position.
					mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
				}
			}
			else
			{
				mExternCardIndex = GetExternCard(temp);
			}

			// Reads mCurHandCard[i] for every card, so the display list must be at least as long
			// as temp; the incremental path grows it by one per new card.
			for (int i = 0; i < mOpenPokerArray.Length && i < temp.Length; i++)
			{
				if (i < temp.Length)
				{
					InitHandCardPorker(mOpenPokerArray[i], mCurHandCard[i]);
				}
			}

			//设置点数和寄牌状态
			SetCardPoint(pker);

			if (mHandCardRoot != null && isBy)
			{
				// Example: speedTime 5 with three cards passes 4. isCheckCard is false, so this
				// path always shows every card and never starts CheckCard.
				SendHandCard(speedTime - (4 - temp.Length), temp.Length, false, true);
				ShowCardPoint(true, temp.Length);
			}
		}

		/// <summary>
		/// 显示手牌并发牌
		/// </summary>
		public void SendHandCard(float speedTime = 0, int cardCount = 0, bool isCheckCard = true, bool isBoss = false)
		{
			if (mTweeners != null)
			{
				foreach (Tweener tweener in mTweeners)
				{
					tweener.Kill(false);
				}

				for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
				{
					mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
				}
			}

			bool needSend = true;
			int showCount = cardCount;
			if (showCount == 4 && transform.GetComponentInParent<UIGame5Player>().IsMyself && isCheckCard)
			{
				showCount--;
				needSend = false;
			}

			for (int i = 0; i < showCount; i++)
			{
				mUnOpenPokerArray[i].gameObject.SetActive(true);
			}

			for (int i = 0; i < showCount; i++)
			{
				mOpenPokerMaskArray[i].gameObject.SetActive(false);
			}

			//发牌
			if (needSend && cardCount == 3)
			{
				SendCard();
			}

			if (mIsPlayer && isCheckCard && cardCount == 4)
			{
				mCheckCardCor = StartCoroutine(CheckCard(isBoss, 2f));
			}
		}

		/// <summary>
		/// 设置等待
		/// </summary>
		public void IsWaitText(bool b)
		{
			if (mWaitText == null)
				return;
			mWaitText.SetActive(b);
		}

		/// <summary>
		/// Timeline from the start: the drag card is shown with the click handler in the cuopai
		/// phase; at 1 s the 2D stage shows the fourth card; at 5 s the drag card shows its back;
		/// at 6 s the 2D stage hides and the card is laid on the table in the paizhuozi phase; at 7
		/// s the drag card is hidden and, unless mIsPaizhuozi, PlayerClosingCard starts. Without
		/// mCuopai2D the table stage begins at 1 s.
		/// </summary>
		private IEnumerator CheckCard(bool isBoss, float time = 2f)
		{
			mIsShowFourthCard = true;
			//翻第四张牌
			mBigCardGo.SetActive(true);
			mBigCardGo.GetComponent<UIGame5DragCard>().SetOnClick(OnCuoPaiClick);
			enCurHandleType = CuoPaiType.cuopai;

			yield return new WaitForSeconds(1f);

			if (mCuopai2D != null)
			{
				mCuopai2D.SetActive(true);
				InitHandCardPorker(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);
				mBigCardGo.GetComponent<UIGame5DragCard>().ResetCard();

				yield return new WaitForSeconds(mWaitCuopaiTime - 1);
				mBigCardGo.GetComponent<UIGame5DragCard>().ShowCardBack();
				yield return new WaitForSeconds(1f);
				mCuopai2D.SetActive(false);
			}

			//摆到桌面上
			if (mFourthCard != null)
			{
				// Restores position, scale and rotation because earlier animation may have moved
				// the card, and re-enables its image and three child images.
				mFourthCard.transform.localPosition = mBigCardOriginPostion;
				mFourthCard.transform.localScale = mFourthCardScale;
				mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);
				mFourthCard.GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;
				InitHandCardPorker(mFourthCard.GetComponent<Image>(), mFourthCardCount);
				mFourthCard.SetActive(true);
			}


			enCurHandleType = CuoPaiType.paizhuozi;
			yield return new WaitForSeconds(mWaitPaizhuoziTime);

			mBigCardGo.GetComponent<UIGame5DragCard>().ClearOnClick();
			mBigCardGo.SetActive(false);


			if (!mIsPaizhuozi)
			{
				mClosingCardCor = StartCoroutine(PlayerClosingCard(
					                                 DisizhangpaiType.disizhangpai,
					                                 2f,
					                                 0.3f)); //飞向牌桌子上面的的第四张牌显示成功
			}

			enCurHandleType = CuoPaiType.temp;
			mCheckCardCor = null;
		}

		/// <summary>
		/// 播放牌桌上的牌说话
		/// </summary>
		/// <param name="isBoss"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		private IEnumerator PlayPaizhuozi(bool isBoss, int time = 0)
		{
			mIsShowFourthCard = true;
			mBigCardGo.SetActive(true);
			mBigCardGo.GetComponent<UIGame5DragCard>().SetOnClick(OnCuoPaiClick);
			enCurHandleType = CuoPaiType.cuopai;

			yield return new WaitForSeconds(1f);

			if (mCuopai2D != null)
			{
				mCuopai2D.SetActive(true);
				InitHandCardPorker(mCuopai2D.transform.Find("Card").GetComponent<Image>(), mFourthCardCount);
				mBigCardGo.GetComponent<UIGame5DragCard>().ResetCard();

				yield return new WaitForSeconds(mWaitCuopaiTime - 1);
				mBigCardGo.GetComponent<UIGame5DragCard>().ShowCardBack();
				yield return new WaitForSeconds(1f);
				mCuopai2D.SetActive(false);
			}


			//摆到桌面上
			if (mFourthCard != null)
			{
				mFourthCard.transform.localPosition = mBigCardOriginPostion;
				mFourthCard.transform.localScale = mFourthCardScale;
				mFourthCard.transform.localRotation = new Quaternion(0, 0, 0, 0);
				mFourthCard.GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(0).GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(1).GetComponent<Image>().enabled = true;
				mFourthCard.transform.GetChild(2).GetComponent<Image>().enabled = true;
				InitHandCardPorker(mFourthCard.GetComponent<Image>(), mFourthCardCount);
				mFourthCard.SetActive(true);
			}


			enCurHandleType = CuoPaiType.paizhuozi;
			yield return new WaitForSeconds(mWaitPaizhuoziTime);

			mBigCardGo.GetComponent<UIGame5DragCard>().ClearOnClick();
			mBigCardGo.SetActive(false);

			if (!mIsPaizhuozi)
			{
				mClosingCardCor = StartCoroutine(PlayerClosingCard(
					                                 DisizhangpaiType.disizhangpai,
					                                 2f,
					                                 0.3f)); //飞向牌桌子上面的的第四张牌显示成功
			}

			enCurHandleType = CuoPaiType.temp;
			mCheckCardCor = null;
		}

		/// <summary>
		/// 设置扑克图片
		/// </summary>
		/// <param name="pokerImage"> 扑克图片</param>
		/// <param name="paizhuozi"> 扑克数据</param>
		private void InitHandCardPorker(Image pokerImage, int paizhuozi)
		{
			// Side effect: for the local seat every back slot snaps home, so drawing during a move
			// tween makes the row jump.
			for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
			{
				mUnOpenPokerArray[i].transform.localPosition = mOriginCardPostion[i];
			}

			int a = paizhuozi % 10;
			int b = paizhuozi / 10 % 10;
			pokerImage.sprite = UIGame5Root.GetInstance().GetCurCard(1);
			if (b > 0)
			{
				pokerImage.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;
				pokerImage.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite =
					UIGame5Root.GetInstance().GetCurCard(b + 1);
			}
			else
			{
				pokerImage.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
			}

			if (a > 0)
			{
				pokerImage.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;
				pokerImage.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite =
					UIGame5Root.GetInstance().GetCurCard(a + 1);
			}
			else
			{
				pokerImage.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
			}

			pokerImage.gameObject.transform.Find("FrontLine").GetComponent<Image>().enabled = true;
		}


		/// <summary>
		/// 设置点数
		/// </summary>
		/// <param name="pker"></param>
		public void SetCardPoint(int[] pker)
		{
			// Point totals: the first two cards form one group and the remaining cards form
			// another; each total is taken modulo 10. A digit of 0 counts as 10, so it adds
			// nothing after the modulo. The ones digit of a card is its lower half and the tens
			// digit is its upper half. Example: for cards 23 and 50, group 0 is (2+3)+(5+10), and
			// after the modulo that gives 0. A card value needs at least two entries in pker, or
			// indexing past the end throws.
			int a0 = 0, a1 = 0;

			for (int i = 0; i < 2; i++)
			{
				int a = pker[i] % 10;
				int b = pker[i] / 10 % 10;
				// In the first group, a tens digit of 0 counts as 10, the same as in the second
				// group.
				a0 += (b == 0 ? 10 : b);
				a0 += (a == 0 ? 10 : a);
			}

			for (int i = 2; i < pker.Length; i++)
			{
				int a = pker[i] % 10;
				int b = pker[i] / 10 % 10;
				a1 += (b == 0 ? 10 : b);
				a1 += (a == 0 ? 10 : a);
			}

			a0 %= 10;
			a1 %= 10;
			// Cached for ShowCardPoint, which only reads these values.
			mNewPoint[0] = a0;
			mNewPoint[1] = a1;
		}

		/// <summary>
		/// 玩家点击显示玩家信息
		/// </summary>
		private void OnClickPlayerHeadButton()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			if(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id.Equals(mRoomMember.id))
			{
				GameObject btn = PageManager.bax(PageManager.uxx(), false);
				if (btn != null)
				{
					UIGame4ProfilePage ui = btn.GetComponent<UIGame4ProfilePage>();
					if (ui != null)
				    {
						ui.ShowMemberInfo(mRoomMember);
					}
				}
			}
			else
			{
				GameObject rotationPageObj = PageManager.bax(PageManager.uxx(), false);
				if (rotationPageObj != null)
				{

					UIGame4ProfilePage[] rotationPage = rotationPageObj.GetComponentsInChildren<UIGame4ProfilePage>();
					if (rotationPage != null)
					{
						foreach (UIGame4ProfilePage item in rotationPage)
						{
							if(item != null)
							{
								item.ShowMemberInfo(mRoomMember);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 优化拆牌
		/// </summary>
		/// <param name="cmpPlayer"></param>
		/// <param name="NewCardList"></param>
		public void OptimizationCards(DominoProto.CmpPlayer cmpPlayer, int[] NewCardList)
		{
			//检测手牌中的牌到分牌组中查找,找不到的话让牌背面变灰色。
			int[] newHandCard = cmpPlayer.cardList;
			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				int index = -1;
				for (int j = 0; j < newHandCard.Length; j++)
				{
					if (newHandCard[j] == cmpPlayer.holeCards[i])
					{
						index = i;
						break;
					}
				}

				if (index == -1)
					mUnOpenPokerArray[i].color = mColorCardGray;
				else
					mUnOpenPokerArray[i].color = mColorCardWhite;

			}

			//分牌操作,将新牌的底板激活。
			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				int index = -1;
				for (int j = 0; j < NewCardList.Length; j++)
				{
					if (NewCardList[j] == cmpPlayer.holeCards[i])
					{
						index = i;
						break;
					}
				}

				if (index >= 0)
				{
					Transform tt = mUnOpenPokerArray[i].transform.Find("SelectPoker");
					tt.gameObject.SetActive(true);
				}
			}
		}

		public void HidePokerHead()
		{
			mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
		}

		/// <summary>
		/// 筹码转金币动画效果
		/// </summary>
		/// <param name="winStartCurrency"></param>
		/// <param name="winEndCurrency"></param>
		/// <param name="feeCurrency"></param>
		public void GetChipsAnimationToGold(long winStartCurrency, long winEndCurrency, long feeCurrency)
		{
			if (mGetChipsAnimation != null)
			{
				Debug.Log("--------------------------游戏结束--------------");
				mPlayerChip.AddChips(true, winStartCurrency, new UIGame5PlayerChip.ChipTween(() =>
				{
					CreateChipsEffect();
				}), true);
			}

			SetCardTypeAndFeeShow(
				Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}",
				                                                                             feeCurrency.ToString()),
				1.5f); //显示台费
		}

		/// <summary>
		/// 设置人物的庄家 
		/// </summary>
		public void SetPlayerButtonShow(int pos, bool isChange = false)
		{
			mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);

			mPlayerChip.SetBetChipGameObjectPos(pos);

			if (this.transform.parent.gameObject.name == "PlayerInfo_1 (3)")
			{
				float initXPos = pos == 5 ? -328 : 60;
				for (int i = 0; i < mOpenPokerArray.Length; i++)
				{
					mOpenPokerArray[i].transform
					                  .localPosition = new Vector3(
						initXPos + 30 * i, 20f);
				}

				mSendCardAnimation.bbwc(new Vector3(initXPos,
					mOpenPokerArray[0].transform.localPosition.y,
					0));
				
				if(mNeedToBig)
				{
					initXPos = pos == 5 ? -806 : 100;
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						mUnOpenPokerArray[i].GetComponent<RectTransform>()
							.anchoredPosition = new Vector2(initXPos + 133 * i, -131f);
						mOpenPokerMaskArray[i].GetComponent<RectTransform>()
							.anchoredPosition = new Vector2(initXPos + 133 * i, -131f);
					}

					initXPos = pos == 5 ? -736 : 170;
					for (int i = 0; i < mCardPointText.Length; i++)
					{
						mCardPointText[i].transform.parent.GetComponent<RectTransform>()
							.anchoredPosition = new Vector2(initXPos + 270 * i, 56f);
					}
				}
				else
				{
					initXPos = pos == 5 ? -595 : 60;
					for (int i = 0; i < mUnOpenPokerArray.Length; i++)
					{
						mUnOpenPokerArray[i].transform
							.localPosition = new Vector3(
								initXPos + 100 * i, 0f);
						mOpenPokerMaskArray[i].transform
							.localPosition = new Vector3(
								initXPos + 100 * i, 0f);
					}

					initXPos = pos == 5 ? -550 : 105;
					for (int i = 0; i < mCardPointText.Length; i++)
					{
						mCardPointText[i].transform.parent.localPosition =
							new Vector3(initXPos + 190 * i, 135f);
					}
				}
			}

			switch (pos)
			{
				case 5:
					if (mSurpriseCardPtn5 != null)
					{
						mSurpriseCardImg.transform.position = mSurpriseCardPtn5.position;
					}

					// The fly transforms are chosen only when each array has exactly two entries.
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
		/// Forwards to mPlayerChip.WarnStartUp.
		/// </summary>
		public void SetPlayerInitState()
		{
			mPlayerChip.WarnStartUp();
		}

		/// <summary>
		/// Returns 0 and logs an error when no member is bound, which callers can't tell apart from
		/// an empty balance.
		/// </summary>
		public long GetPlayerChip()
		{
			if (mRoomMember != null)
			{
				return mRoomMember.jetton;
			}

			Debug.LogError("mRoomMember is NULL!!!!");
			return 0;
		}

		/// <summary>
		/// 进行初始化清空操作
		/// </summary>
		public void ClearPlayerState()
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

			DonTouch();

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

			mFourthCardCount = -1;

			Sprite porker = UIGame5Root.GetInstance().GetCurCard(0);
			for (int i = 0; i < mOpenPokerArray.Length; i++)
			{
				mOpenPokerArray[i].sprite = porker;

				mOpenPokerArray[i].gameObject.SetActive(false);
				mOpenPokerArray[i].color = mColorCardWhite;
			}

			// Hides the three child images of open slot 3 by index, so the blank slot shows no
			// drawn halves.
			mOpenPokerArray[3].transform.GetChild(0).GetComponent<Image>().enabled = false;
			mOpenPokerArray[3].transform.GetChild(1).GetComponent<Image>().enabled = false;
			mOpenPokerArray[3].transform.GetChild(2).GetComponent<Image>().enabled = false;

			mCardTypeAndFeeShowTime = -1;

			if (mCardTypeAndFee != null)
			{
				mCardTypeAndFee.text = string.Empty;
			}

			ShowCardPoint(false, 0);

			for (int i = 0; i < mUnOpenPokerArray.Length; i++)
			{
				mUnOpenPokerArray[i].sprite = porker;

				mUnOpenPokerArray[i].gameObject.SetActive(false);
				mUnOpenPokerArray[i].color = mColorCardWhite;

				Transform tt = mUnOpenPokerArray[i].transform.Find("SelectPoker");
				tt.gameObject.SetActive(false);
			}

			for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
			{
				mOpenPokerMaskArray[i].sprite = porker;

				mOpenPokerMaskArray[i].gameObject.SetActive(false);
			}

			if (mHandCardRoot != null)
			{
				//手牌处于播放动画期间无法替换正确的值
				Animator ani = mHandCardRoot.GetComponent<Animator>();
				if (ani != null)
					ani.enabled = false;
			}

			// Calls bbwa on the send-card animation.
			mSendCardAnimation.bbwa();

			SetPlayerState(false);
			IsWaitText(false);
			mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
			if (mPlayerChip != null)
			{
				mPlayerChip.Init(true);
			}

			for (int i = 0; i < mUnOpenPokerArray.Length && mIsPlayer; i++)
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

		/// <summary>
		/// Drops references and stops the coroutines; after this, any public method that touches
		/// these fields throws. mCuopaiGo and mBigCardGo are only released when they were active.
		/// </summary>
		private void OnDestroy()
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
		/// Returns an empty string when no member is bound.
		/// </summary>
		public string GetUid()
		{
			if (mRoomMember != null)
			{
				return mRoomMember.id;
			}

			return string.Empty;
		}

		/// <summary>
		/// 改变原来型的牌
		/// </summary>
		public void UpdateCard(DominoProto.PotCmpRes value)
		{
			if (mPlayerResult != null)
			{
				mPlayerResult.bcgo(value.CmpPlayerList[0].cardType, mSpecialWinText);
			}
		}

		/// <summary>
		/// 搓牌
		/// </summary>
		public void OnCuoPai()
		{
			enCurHandleType = CuoPaiType.cuopai;
			DonTouch();
		}

		/// <summary>
		/// Completion callback of the slow dealer tween; it snaps the marker to the fixed point.
		/// </summary>
		private void InitState()
		{
			mZhangJiaImage.transform.localPosition = new Vector3(-53, -104);
		}

		/// <summary>
		/// Calls bcgn on the result panel when one is assigned.
		/// </summary>
		public void CloseInfo()
		{
			if (mPlayerResult != null)
			{
				mPlayerResult.bcgn();
			}
		}

		public void HideZhuangJia()
		{
			if (mZhangJiaImage != null)
			{
				mZhangJiaImage.gameObject.SetActive(false);
			}
		}
	}
}

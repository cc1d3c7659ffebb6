/*
 * Runs the local player's seat in a thirteen-card climbing game: it lays out and deals the hand,
 * handles touch and drag selection, shows the combination buttons, runs the turn countdown and the
 * bet display, and sends play and pass messages. Nearly every visual exists twice, as a field and
 * as its S-suffixed twin under a second layout, and each change is written to both. The hand, the
 * selection and the combination rules live in the CardDataManager singleton. Server handlers load
 * state into it, input handlers change the selection there, and PlayJudgment asks it whether the
 * selection may be played. PlayManager reads the chosen cards back, re-encodes them and passes
 * JSON to PageManager.bbb. GameStar arms the countdown, and Update advances it each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
public class CardManager : MonoBehaviour
{
	/// <summary>
	/// The fields from hint to arrowImg belong to one layout. The fields from hintS onward mirror
	/// them one for one, and almost every method writes the same state to both sets.
	/// </summary>
	[SerializeField]
	private Button hint;
	[SerializeField]
	private Button play;
	[SerializeField]
	private Button pass;
	[SerializeField]
	private Transform cardNormal;
	[SerializeField]
	private Transform groupCard;
	[SerializeField]
	private Button group;
	/// <summary>
	/// Holds the five combination buttons. OnBurdAreClick maps indexes 0 to 4 to straight, flush,
	/// full house, four of a kind and straight flush, and UsingNowCardsAreNotInteractable maps
	/// NC_CardType values 4 to 8 onto them as value minus 4. Loops here assume exactly five
	/// entries, in both this array and objButtonS.
	/// </summary>
	[SerializeField]
	private GameObject[] objButton;
	[SerializeField]
	private GameObject BtnS;
	[SerializeField]
	private GameObject FivCard;
	[SerializeField]
	private GameObject passTitle;
	[SerializeField]
	private Image head;
	[SerializeField]
	private Text stakes;
	[SerializeField]
	private Text myBet;
	[SerializeField]
	private Text myName;
	[SerializeField]
	private GameObject headCD;
	[SerializeField]
	private GameObject headMask;
	[SerializeField]
	private GameObject ImgPass;
	[SerializeField]
	private GameObject ImgWait;
	[SerializeField]
	private GameObject ImgCoin;
	[SerializeField]
	private Image imgSit;
	/// <summary>
	/// Holds the digit sprites read by SetCardNumSprite. Indexes 0 to 9 are read as count % 10,
	/// index 1 also fills the leading digit of two-digit counts, and a count of exactly 1 uses
	/// index 10. The array therefore needs at least eleven entries.
	/// </summary>
	[SerializeField]
	private Sprite[] numImg;
	[SerializeField]
	private Image Arrow;
	[SerializeField]
	private Button mHeadButton;
	[SerializeField]
	private GameObject mMustCardTitle;
	[SerializeField]
	private GameObject arrowImg;
	[SerializeField]
	private GameObject cardNum;
	[SerializeField]
	private UIGame14Talk mTalk;
	/// <summary>
	/// Holds the cards left in this player's hand. It is set to 13 after dealing, taken from the
	/// server's cardCount on recovery, and lowered by the number of cards played.
	/// </summary>
	[HideInInspector]
	public int myCardNum;
	[SerializeField]
	private Button hintS;
	[SerializeField]
	private Button playS;
	[SerializeField]
	private Button passS;
	[SerializeField]
	private Transform cardNormalS;
	[SerializeField]
	private Transform groupCardS;
	[SerializeField]
	private Button groupS;
	[SerializeField]
	private GameObject[] objButtonS;
	[SerializeField]
	private GameObject BtnSS;
	[SerializeField]
	private GameObject FivCardS;
	[SerializeField]
	private GameObject passTitleS;
	[SerializeField]
	private Image headS;
	[SerializeField]
	private Text stakesS;
	[SerializeField]
	private Text myBetS;
	[SerializeField]
	private Text myNameS;
	[SerializeField]
	private GameObject headCDS;
	[SerializeField]
	private GameObject headMaskS;
	[SerializeField]
	private GameObject ImgPassS;
	[SerializeField]
	private GameObject ImgWaitS;
	[SerializeField]
	private GameObject ImgCoinS;
	[SerializeField]
	private Image imgSitS;
	[SerializeField]
	private Image ArrowS;
	[SerializeField]
	private Button mHeadButtonS;
	[SerializeField]
	private GameObject mMustCardTitleS;
	[SerializeField]
	private GameObject cardNumS;
	[SerializeField]
	private UIGame14Talk mTalkS;
	[SerializeField]
	private GameObject arrowImgS;
	/// <summary>
	/// Gives the next hand slot that dealCard or BeginGameCardMove will animate. It runs from 0 to
	/// 12 and returns to 0 once the thirteenth card has been placed.
	/// </summary>
	private int dealCardNum;
	/// <summary>
	/// Gives the seconds left in the current turn countdown. Each frame subtracts Time.deltaTime
	/// from it, and it is clamped to 0 when it runs out.
	/// </summary>
	private float countD;
	/// <summary>
	/// Gives the full turn length in whole seconds, used as the divisor for the countdown ring's
	/// fill amount.
	/// </summary>
	private float originalTime;
	/// <summary>
	/// Collects frame time until it reaches one second; countDown then resets it and lowers timeD.
	/// </summary>
	private float time;
	/// <summary>
	/// Is true while the turn countdown is running. GameStar sets it, and it is cleared when the
	/// time runs out or when a play or pass ends the turn.
	/// </summary>
	private bool gameStar;
	/// <summary>
	/// Gives the combination type the player must beat, cast from the server's enCTCardType. Zero
	/// means a free lead.
	/// </summary>
	private NC_CardType type;
	/// <summary>
	/// Gives the type that hint searches start from. UsingClickHint steps it upward and always sets
	/// it back to type before it returns.
	/// </summary>
	private NC_CardType copyType;
	private long myStakes;
	private int myAllStakes;
	private bool mySendCard;
	/// <summary>
	/// Gives the card the next play must contain, in CardDataManager's encoding, or 0 when there is
	/// no such card. OnHintButtonClick and PlayJudgment read it.
	/// </summary>
	private int mustHaveCard;
	/// <summary>
	/// Gives the local Y that a selected card rises to. OnClickHand flips cards between this value
	/// and initYValue.
	/// </summary>
	private float outYValue = 34f;
	/// <summary>
	/// Gives the resting Y of an unselected card. No code in this class sets it, so it keeps its
	/// default of 0.
	/// </summary>
	private float initYValue;
	/// <summary>
	/// Is true while a touch that began on a card is still held. OnPointerEnter and OnPointerMove
	/// add or remove cards only while it is set.
	/// </summary>
	private bool isHold;
	/// <summary>
	/// Is set when a pointer goes down on a hand card. Update turns that into isHold on the touch's
	/// Began phase.
	/// </summary>
	private bool isCard;
	/// <summary>
	/// Copies the hole cards from the latest chair status before they are handed to
	/// CardDataManager.SetHandCards.
	/// </summary>
	private List<int> myCard = new List<int>();
	/// <summary>
	/// Lists the card transforms touched during the current press or drag, in order. OnClickHand
	/// toggles them when the touch ends, and Update then clears the list.
	/// </summary>
	private List<Transform> cardList = new List<Transform>();
	/// <summary>
	/// Holds the cards the previous player put down. PromptCard and PlayJudgment compare the
	/// selection against them.
	/// </summary>
	private List<int> arrayT = new List<int>();
	/// <summary>
	/// Holds the selected cards last read from CardDataManager.ResultCard by PlayManager or
	/// sendBetToServer.
	/// </summary>
	private List<int> card = new List<int>();
	/// <summary>
	/// Holds the localised pass-title template. Its {TIME} placeholder is replaced during the
	/// countdown, so the template is reloaded every second.
	/// </summary>
	private string strPassTitle = string.Empty;
	private string str = string.Empty;
	/// <summary>
	/// Holds name, icon, jetton and id for this seat, filled from account data and passed to the
	/// profile page when the head or stakes button is pressed.
	/// </summary>
	private ClientProto.RoomMember mRoomMember = new ClientProto.RoomMember();
	/// <summary>
	/// Gives the whole seconds shown in the pass title. It starts at countD and drops by one for
	/// each second the countdown accumulates.
	/// </summary>
	private float timeD;
	/// <summary>
	/// Lists the zero-based hand indexes currently raised by touch. A card object named "5" is
	/// stored as 4. The list is passed to CardDataManager.SetCardIndex.
	/// </summary>
	private List<int> UpCard = new List<int>();
	/// <summary>
	/// Rebuilds the hand from a chair status: it lays out all 13 slots, loads the hole cards into
	/// CardDataManager and then restores the table state for this seat. If the seat has acted and
	/// has cards on the table, they are replayed through OnPlayCards with the server's cardCount.
	/// If the seat has acted with no cards, it is shown as having passed. If it has not acted, the
	/// pass image and the table cards are cleared.
	/// </summary>
	public void OnReceiveGameInfo(Big2Proto.ChairStatus chairStatus)
	{
		ResetCardAll(false, 13);
		myCard.Clear();
		for (int i = 0; i < chairStatus.holeCards.Length; i++)
		{
			myCard.Add(chairStatus.holeCards[i]);
		}
		// SetHandCards, ProductCard and ShowAllCard run in this order, so the card faces are drawn
		// from the hand that was just copied.
		CardDataManager.GetInstance().SetHandCards(myCard);
		CardDataManager.GetInstance().ProductCard(null);
		CardDataManager.GetInstance().ShowAllCard();
		if (chairStatus.isPlaying)
		{
			// A playerAction of 0 means this seat has not acted yet, as the else branch shows by
			// clearing the pass image.
			if ((int)chairStatus.playerAction != 0)
			{
				if (chairStatus.playCardList.Length > 0)
				{
					// The true recovery flag makes OnPlayCards take the remaining count from
					// cardCount instead of subtracting, so a replayed play does not lower the
					// count a second time.
					OnPlayCards(true, chairStatus.playCardList, chairStatus.cardCount);
				}
				else
				{
					MyHandCardIfIsPassOne(true);
				}
			}
			else
			{
				ImgPass.SetActive(false);
				HideFivCard();
			}
		}
		// The combination buttons are rebuilt last, after the new hand and any removed cards are
		// in CardDataManager.
		UsingNowCardsAreNotInteractable();
	}
	/// <summary>
	/// Does the same work as the other chair-status handler, with the branches in a different
	/// order: playerAction 0 clears the pass and table display, any played cards are replayed as a
	/// recovery, and otherwise the seat shows a pass.
	/// </summary>
	public void OnReceiveChairStatus(Big2Proto.ChairStatus chairStatus)
	{
		ResetCardAll(false, 13);
		myCard.Clear();
		foreach (int holeCard in chairStatus.holeCards)
		{
			myCard.Add(holeCard);
		}
		CardDataManager.GetInstance().SetHandCards(myCard);
		CardDataManager.GetInstance().ProductCard(null);
		CardDataManager.GetInstance().ShowAllCard();
		if (chairStatus.isPlaying)
		{
			if ((int)chairStatus.playerAction == 0)
			{
				ImgPass.SetActive(false);
				HideFivCard();
			}
			else if (chairStatus.playCardList.Length > 0)
			{
				OnPlayCards(true, chairStatus.playCardList, chairStatus.cardCount);
			}
			else
			{
				MyHandCardIfIsPassOne(true);
			}
		}
		UsingNowCardsAreNotInteractable();
	}
	/// <summary>
	/// Shows the round's final cards on this seat's table slot and ends the turn, with the same
	/// reset and animation steps as OnPlayCards. If isMeWin is true, cardMult becomes the displayed
	/// card count. Otherwise the count drops by the number of cards shown, for example 5 - 2 = 3.
	/// </summary>
	public void OnGameWinOrLost(bool isMeWin, int[] leftCards, int cardMult = 0)
	{
		arrowImgS.SetActive(false);
		arrowImg.SetActive(false);
		UpCard.Clear();
		CardDataManager.GetInstance().InitGroup();
		gameStar = false;
		headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
		countD = 0f;
		mySendCard = false;
		// The cards are taken out of CardDataManager's hand before anything is drawn, so the later
		// CountBigger and button refresh see the smaller hand.
		CardDataManager.GetInstance().RemoveOutCards(leftCards);
		passTitle.SetActive(false);
		mMustCardTitle.SetActive(false);
		FivCard.SetActive(true);
		headCD.SetActive(false);
		group.gameObject.SetActive(false);
		passTitleS.SetActive(false);
		mMustCardTitleS.SetActive(false);
		FivCardS.SetActive(true);
		headCDS.SetActive(false);
		groupS.gameObject.SetActive(false);
		// Each shown card needs a matching child under FivCard and FivCardS. HideFivCard assumes
		// five children, so more than five cards would ask for a child index that does not exist.
		for (int i = 0; i < leftCards.Length; i++)
		{
			FivCard.transform.GetChild(i).gameObject.SetActive(true);
			FivCard.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(leftCards[i]);
			FivCardS.transform.GetChild(i).gameObject.SetActive(true);
			FivCardS.transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(leftCards[i]);
		}
		// Each table stack starts 300 units back on Z and tweens to Z 0 in 0.1 s. Only the S
		// stack's tween fires OnFivCardMoveComplete, so AutoPlayOrCancel runs once per play.
		FivCard.transform.localPosition = new Vector3(429f, 303f, -300f);
		FivCard.transform.DOLocalMoveZ(0f, 0.1f);
		FivCardS.transform.localPosition = new Vector3(430f, 794f, -300f);
		Tweener tween = FivCardS.transform.DOLocalMoveZ(0f, 0.1f);
		tween.OnComplete(OnFivCardMoveComplete);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
		// Work runs after the hand has shrunk: CountBigger recomputes what can beat the table,
		// then the combination buttons and their highlights are reset.
		CardDataManager.GetInstance().CountBigger();
		UsingNowCardsAreNotInteractable();
		UpAllBtnAreNotInteractable();
		// On a win, cardMult replaces the count. On a loss, the shown cards are subtracted from
		// the running count.
		if (isMeWin)
		{
			SetCardNumSprite(cardMult);
			myCardNum = cardMult;
		}
		else
		{
			myCardNum = myCardNum - leftCards.Length;
			SetCardNumSprite(myCardNum);
		}
		Debug.Log("当前我剩余的牌数为" + myCardNum);
	}
	/// <summary>
	/// Puts a played set on the table for this seat and ends its turn. It stops the countdown,
	/// clears the selection, removes the cards from CardDataManager's hand, draws them into FivCard
	/// and FivCardS, disables play, hint and pass, and updates the card count. With isRecover,
	/// leftCardNum is used as the count. Otherwise the count drops by outCards.Length, so 13 with a
	/// pair played becomes 11.
	/// </summary>
	public void OnPlayCards(bool isRecover, int[] outCards, int leftCardNum = 0)
	{
		arrowImgS.SetActive(false);
		arrowImg.SetActive(false);
		UpCard.Clear();
		CardDataManager.GetInstance().InitGroup();
		gameStar = false;
		headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
		countD = 0f;
		mySendCard = false;
		CardDataManager.GetInstance().RemoveOutCards(outCards);
		passTitle.SetActive(false);
		mMustCardTitle.SetActive(false);
		FivCard.SetActive(true);
		headCD.SetActive(false);
		group.gameObject.SetActive(false);
		passTitleS.SetActive(false);
		mMustCardTitleS.SetActive(false);
		FivCardS.SetActive(true);
		headCDS.SetActive(false);
		groupS.gameObject.SetActive(false);
		// The table slots are indexed from 0, so outCards.Length must not exceed the children of
		// FivCard and FivCardS.
		for (int i = 0; i < outCards.Length; i++)
		{
			Sprite cardSprite = UIGame14Root.GetInstance().GetCardSprite(outCards[i]);
			Transform child = FivCard.transform.GetChild(i);
			child.gameObject.SetActive(true);
			child.GetComponent<Image>().sprite = cardSprite;
			Transform childS = FivCardS.transform.GetChild(i);
			childS.gameObject.SetActive(true);
			childS.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(outCards[i]);
		}
		FivCard.transform.localPosition = new Vector3(429f, 303f, -300f);
		FivCard.transform.DOLocalMoveZ(0f, 0.1f);
		FivCardS.transform.localPosition = new Vector3(430f, 794f, -300f);
		// The completion callback hangs only on the S copy's tween, so
		// UIGame14Root.AutoPlayOrCancel fires once when the pair of animations ends.
		FivCardS.transform.DOLocalMoveZ(0f, 0.1f).OnComplete(OnFivCardMoveComplete);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
		CardDataManager.GetInstance().CountBigger();
		UsingNowCardsAreNotInteractable();
		UpAllBtnAreNotInteractable();
		// Recovery sets an absolute count from the server. A live play subtracts, so the two paths
		// must not both run for the same cards.
		if (isRecover)
		{
			SetCardNumSprite(leftCardNum);
			myCardNum = leftCardNum;
		}
		else
		{
			myCardNum -= outCards.Length;
			SetCardNumSprite(myCardNum);
		}
		Debug.Log("当前我剩余的牌数为" + myCardNum);
	}
	/// <summary>
	/// Clears this seat's round state and hides its entire display: selection, hole cards,
	/// must-have card, table cards, hand slots, buttons, masks, titles and all six combination
	/// groups in both layouts.
	/// </summary>
	public void OnPlayerStartEndGame()
	{
		mySendCard = false;
		myCard.Clear();
		mustHaveCard = 0;
		UpCard.Clear();
		HideFivCard();
		MyHandCardIfIsPassWithTrue(false, 13);
		ResetCardAll(true, 13);
		SetHintBtn(false);
		cardNormal.gameObject.SetActive(false);
		groupCard.gameObject.SetActive(false);
		ImgWait.gameObject.SetActive(false);
		headMask.SetActive(false);
		BtnS.SetActive(false);
		ImgCoin.gameObject.SetActive(false);
		ImgPass.gameObject.SetActive(false);
		play.gameObject.SetActive(false);
		hint.gameObject.SetActive(false);
		pass.gameObject.SetActive(false);
		headCD.SetActive(false);
		passTitle.SetActive(false);
		group.gameObject.SetActive(false);
		mMustCardTitle.SetActive(false);
		cardNum.SetActive(false);
		cardNormalS.gameObject.SetActive(false);
		groupCardS.gameObject.SetActive(false);
		ImgWaitS.gameObject.SetActive(false);
		headMaskS.SetActive(false);
		BtnSS.SetActive(false);
		ImgCoinS.gameObject.SetActive(false);
		ImgPassS.gameObject.SetActive(false);
		playS.gameObject.SetActive(false);
		hintS.gameObject.SetActive(false);
		passS.gameObject.SetActive(false);
		headCDS.SetActive(false);
		passTitleS.SetActive(false);
		groupS.gameObject.SetActive(false);
		mMustCardTitleS.SetActive(false);
		cardNumS.SetActive(false);
		SetBtnTrue1(false);
		// groupCard and groupCardS each need at least six children, matching the six groups that
		// OnEnable wires by the names "1" to "6".
		for (int i = 0; i < 6; i++)
		{
			groupCard.GetChild(i).gameObject.SetActive(false);
			groupCardS.GetChild(i).gameObject.SetActive(false);
		}
	}
	private void OnMyHeadButtonClick(GameObject objLbtn, UnityEngine.EventSystems.PointerEventData pei)
	{
	}
	private void update()
	{
		countDown();
		// Only the first touch is examined. A touch that begins while isCard is set starts a hold.
		// The release test parses as (isHold and Ended) or Canceled, so a cancelled touch ends the
		// selection even without a hold.
		if (Input.touchCount > 0)
		{
			if (isCard && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				isHold = true;
			}
			if ((isHold && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				isHold = false;
				isCard = false;
				OnClickHand();
				cardList.Clear();
			}
		}
	}
	/// <summary>
	/// Loads the pass-title template with its {TIME} placeholder; countDown fills in the
	/// placeholder.
	/// </summary>
	private void Start()
	{
		strPassTitle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_PassTitle);
	}
	private void InitPassTitle()
	{
		strPassTitle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_PassTitle);
	}
	/// <summary>
	/// Deals one card per run: it tweens slot dealCardNum into place and advances the counter. The
	/// run that places the thirteenth card waits one second, then plays the sort sound, draws the
	/// faces, shows the buttons, rebuilds the combination buttons, resets the counter and shows a
	/// count of 13. The caller has to start the coroutine once for each card.
	/// </summary>
	private IEnumerator dealCard()
	{
		move(dealCardNum);
		dealCardNum++;
		// After the increment, 13 means slot 12 has just been dealt.
		if (dealCardNum == 13)
		{
			yield return new WaitForSeconds(1f);
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_SortCard));
			CardDataManager.GetInstance().ShowAllCard();
			SetBtnFalse();
			UsingNowCardsAreNotInteractable();
			dealCardNum = 0;
			cardNum.SetActive(true);
			cardNumS.SetActive(true);
			myCardNum = 13;
			SetCardNumSprite(myCardNum);
		}
	}
	/// <summary>
	/// Does the same one-card-per-run dealing as dealCard, exiting early unless the thirteenth card
	/// has just been placed.
	/// </summary>
	private IEnumerator BeginGameCardMove()
	{
		move(dealCardNum);
		dealCardNum++;
		if (dealCardNum != 13)
		{
			yield break;
		}
		yield return new WaitForSeconds(1f);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_SortCard));
		CardDataManager.GetInstance().ShowAllCard();
		SetBtnFalse();
		UsingNowCardsAreNotInteractable();
		dealCardNum = 0;
		cardNum.SetActive(true);
		cardNumS.SetActive(true);
		myCardNum = 13;
		SetCardNumSprite(myCardNum);
	}
	/// <summary>
	/// Starts a single dealCard run, which deals one card, and completes when that run completes.
	/// </summary>
	public IEnumerator BeginGame()
	{
		yield return StartCoroutine(dealCard());
	}
	public IEnumerator WaitProcessingResult()
	{
		yield return StartCoroutine(dealCard());
	}
	/// <summary>
	/// Does the same as OnClickGroupCard: the tapped image's parent name is parsed as the group
	/// number and selected in CardDataManager.
	/// </summary>
	private void OnClickGroupImage(GameObject objLbtn, UnityEngine.EventSystems.PointerEventData pei)
	{
		Debug.Log("点击组合卡组111111111111111111111");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_HandUpCard));
		UpCard.Clear();
		CardDataManager.GetInstance().InitGroup();
		string parentName = objLbtn.transform.parent.name;
		Debug.Log("name:" + parentName + "父物体" + objLbtn.transform.parent.parent.name);
		CardDataManager.GetInstance().GroupJudge(groupCard.Find(parentName).gameObject);
		CardDataManager.GetInstance().InitGroup(int.Parse(parentName));
		CardDataManager.GetInstance().CountSelectCard();
		UpAllBtnAreNotInteractable();
		PlayJudgment();
	}
	/// <summary>
	/// Shows the card count on both counters. Counts of 10 or more switch to the two-digit object:
	/// the ones digit goes on "double" and numImg[1] on its "Card" child, so 13 shows numImg[1] and
	/// numImg[3]. Smaller counts use "Single". A count of exactly 1 takes numImg[10] instead of
	/// numImg[1], so 1 shows numImg[10] and 7 shows numImg[7].
	/// </summary>
	private void SetCardNumSprite(int cardNum)
	{
		Transform single = this.cardNum.transform.Find("Single");
		Transform doubleNum = this.cardNum.transform.Find("double");
		Transform singleS = cardNumS.transform.Find("Single");
		Transform doubleNumS = cardNumS.transform.Find("double");
		// The tens digit is always drawn from numImg[1], so this branch is correct only for counts
		// from 10 to 19. A thirteen-card hand keeps counts within that range.
		if (cardNum >= 10)
		{
			single.gameObject.SetActive(false);
			doubleNum.gameObject.SetActive(true);
			doubleNum.GetComponent<Image>().sprite = numImg[cardNum % 10];
			doubleNum.Find("Card").GetComponent<Image>().sprite = numImg[1];
			singleS.gameObject.SetActive(false);
			doubleNumS.gameObject.SetActive(true);
			doubleNumS.GetComponent<Image>().sprite = numImg[cardNum % 10];
			doubleNumS.Find("Card").GetComponent<Image>().sprite = numImg[1];
			return;
		}
		single.gameObject.SetActive(true);
		doubleNum.gameObject.SetActive(false);
		singleS.gameObject.SetActive(true);
		doubleNumS.gameObject.SetActive(false);
		Debug.Log(cardNum + "+++++++++++++++");
		Sprite numSprite = (cardNum % 10 == 1) ? numImg[10] : numImg[cardNum % 10];
		single.GetComponent<Image>().sprite = numSprite;
		singleS.GetComponent<Image>().sprite = numSprite;
	}
	/// <summary>
	/// Handles the play button. It clears the group button and the playable flag, calls
	/// UIGame14Root.BackToNull(true) and disables play before PlayManager builds the message, so
	/// the button is already off when the play goes out.
	/// </summary>
	private void buttonPlay()
	{
		Debug.Log("点击出牌+++++++++++++++++++++++");
		group.gameObject.SetActive(false);
		groupS.gameObject.SetActive(false);
		CardDataManager.GetInstance().isOutOfLastCard = false;
		UIGame14Root.GetInstance().BackToNull(true);
		SetPlayBtn(false);
		PlayManager();
		UpAllBtnAreNotInteractable();
	}
	private void OnClickPlay()
	{
		Debug.Log("点击出牌+++++++++++++++++++++++");
		group.gameObject.SetActive(false);
		groupS.gameObject.SetActive(false);
		CardDataManager.GetInstance().isOutOfLastCard = false;
		UIGame14Root.GetInstance().BackToNull(true);
		SetPlayBtn(false);
		PlayManager();
		UpAllBtnAreNotInteractable();
	}
	/// <summary>
	/// Builds and sends a play message from the current selection, with the same steps as
	/// PlayManager. If ResultCard returns null, nothing is sent.
	/// </summary>
	private void sendBetToServer()
	{
		card = CardDataManager.GetInstance().ResultCard();
		if (card == null)
		{
			return;
		}
		int[] sendcard = new int[card.Count];
		Big2Proto.CS_SUBS_SEND_BET tsb = new Big2Proto.CS_SUBS_SEND_BET();
		tsb.betType = Big2Proto.enTPBetState.enTPBetState_PLAY;
		// card[0] is read here, so ResultCard must return either null or a list with at least one
		// card.
		Debug.Log("点击的原始牌组" + card[0]);
		for (int j = 0; j < card.Count; j++)
		{
			// Re-encodes each card for the server. The rank is card % 100, with 13 taken off when
			// it is above 13. The suit is card / 100 with 2 and 3 swapped. The result is rank +
			// (suit - 1) * 16. For 214: rank 14 becomes 1, suit 2 becomes 3, 1 + 32 = 33. For 305:
			// rank 5, suit 3 becomes 2, 5 + 16 = 21.
			sendcard[j] = (((card[j] % 100) > 13) ? card[j] % 100 - 13 : card[j] % 100) + (((card[j] / 100) == 2 ? 3 : (card[j] / 100) == 3 ? 2 : (card[j] / 100)) - 1) * 16;
		}
		tsb.playCardType = (Big2Proto.enCTCardType)CardDataManager.GetInstance().handCType;
		tsb.cardList = sendcard;
		string json = JsonUtility.ToJson(tsb);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "14", 3, json);
		if (card != null)
		{
			foreach (int i in sendcard)
			{
				Debug.Log("当前点击起来的牌组为" + i + "牌型为" + tsb.playCardType);
			}
		}
		else
		{
			Debug.Log("当前没有任何牌组点击起来");
		}
	}
	/// <summary>
	/// Sets the waiting image and head mask of both layouts to the given state and disables all
	/// three action buttons.
	/// </summary>
	public void ShowStart(bool ImgWaitShow)
	{
		ImgWait.SetActive(ImgWaitShow);
		headMask.SetActive(ImgWaitShow);
		ImgWaitS.SetActive(ImgWaitShow);
		headMaskS.SetActive(ImgWaitShow);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
	}
	public void ShowWait(bool isWait)
	{
		ImgWait.SetActive(isWait);
		headMask.SetActive(isWait);
		ImgWaitS.SetActive(isWait);
		headMaskS.SetActive(isWait);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
	}
	/// <summary>
	/// Toggles the hint buttons of both layouts. The "Mask" child is shown while the button is off,
	/// and Button.enabled is changed, so a disabled button ignores clicks rather than greying
	/// through interactable.
	/// </summary>
	public void SetHintBtn(bool isTrue)
	{
		hint.transform.Find("Mask").gameObject.SetActive(!isTrue);
		hint.GetComponent<Button>().enabled = isTrue;
		hintS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		hintS.GetComponent<Button>().enabled = isTrue;
	}
	public void MyHintJudgment(bool isTrue)
	{
		hint.transform.Find("Mask").gameObject.SetActive(!isTrue);
		hint.GetComponent<Button>().enabled = isTrue;
		hintS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		hintS.GetComponent<Button>().enabled = isTrue;
	}
	public void SetPlayBtn(bool isTrue)
	{
		play.transform.Find("Mask").gameObject.SetActive(!isTrue);
		play.GetComponent<Button>().enabled = isTrue;
		playS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		playS.GetComponent<Button>().enabled = isTrue;
	}
	public void SetPassBtn(bool isTrue)
	{
		pass.transform.Find("Mask").gameObject.SetActive(!isTrue);
		pass.GetComponent<Button>().enabled = isTrue;
		passS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		passS.GetComponent<Button>().enabled = isTrue;
	}
	public void MyPassJudgment(bool isTrue)
	{
		pass.transform.Find("Mask").gameObject.SetActive(!isTrue);
		pass.GetComponent<Button>().enabled = isTrue;
		passS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		passS.GetComponent<Button>().enabled = isTrue;
	}
	/// <summary>
	/// Sends a pass: a CS_SUBS_SEND_BET with the PASS bet type, CT_INVALID and no card list,
	/// serialised by JsonUtility and passed to PageManager.bbb under the same command and "14" tag
	/// as a play.
	/// </summary>
	private void ButtonPass()
	{
		Debug.Log("向服务器发送了PASS");
		Big2Proto.CS_SUBS_SEND_BET p = new Big2Proto.CS_SUBS_SEND_BET();
		p.betType = Big2Proto.enTPBetState.enTPBetState_PASS;
		p.playCardType = Big2Proto.enCTCardType.CT_INVALID;
		p.cardList = null;
		string json = JsonUtility.ToJson(p);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "14", 3, json);
	}
	/// <summary>
	/// Sends the selected cards as a play. It reads the selection from CardDataManager.ResultCard,
	/// re-encodes each card, copies CardDataManager.handCType into playCardType, serialises with
	/// JsonUtility and passes the JSON to PageManager.bbb. A null selection sends nothing, and an
	/// empty non-null selection fails when card[0] is logged.
	/// </summary>
	private void PlayManager()
	{
		card = CardDataManager.GetInstance().ResultCard();
		if (card == null)
		{
			return;
		}
		int[] sendcard = new int[card.Count];
		Big2Proto.CS_SUBS_SEND_BET tsb = new Big2Proto.CS_SUBS_SEND_BET();
		tsb.betType = Big2Proto.enTPBetState.enTPBetState_PLAY;
		Debug.Log("点击的原始牌组" + card[0]);
		for (int j = 0; j < card.Count; j++)
		{
			// Uses the same rank and suit conversion as sendBetToServer. For 113: rank 13 stays
			// 13, suit 1 stays 1, 13 + 0 = 13. Both methods must stay in step if the server
			// encoding changes.
			sendcard[j] = (((card[j] % 100) > 13) ? card[j] % 100 - 13 : card[j] % 100) + (((card[j] / 100) == 2 ? 3 : (card[j] / 100) == 3 ? 2 : (card[j] / 100)) - 1) * 16;
		}
		tsb.playCardType = (Big2Proto.enCTCardType)CardDataManager.GetInstance().handCType;
		tsb.cardList = sendcard;
		string json = JsonUtility.ToJson(tsb);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "14", 3, json);
		if (card != null)
		{
			foreach (int i in sendcard)
			{
				Debug.Log("当前点击起来的牌组为" + i + "牌型为" + tsb.playCardType);
			}
		}
		else
		{
			Debug.Log("当前没有任何牌组点击起来");
		}
	}
	private static void test()
	{
		UIGame14Root.GetInstance().AutoPlayOrCancel();
	}
	/// <summary>
	/// Runs when the S table stack finishes its tween after a play or the round's end, and hands
	/// control to UIGame14Root.AutoPlayOrCancel.
	/// </summary>
	private static void OnFivCardMoveComplete()
	{
		UIGame14Root.GetInstance().AutoPlayOrCancel();
	}
	/// <summary>
	/// Plays a click sound, opens a panel through PageManager.baw and, if the panel has a
	/// Game14ProfilePage, shows this seat's mRoomMember with myAllStakes. If baw returns null,
	/// nothing more happens.
	/// </summary>
	private void OnHeadClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		GameObject panel = PageManager.baw(PageManager.ut, mr.xh);
		if (panel != null)
		{
			Game14ProfilePage profilePage = panel.GetComponent<Game14ProfilePage>();
			if (profilePage != null)
			{
				profilePage.ShowPlayerInfo(mRoomMember, myAllStakes);
			}
		}
	}
	private void OnClickStakes()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		GameObject panel = PageManager.baw(PageManager.ut, mr.xh);
		if (panel == null)
		{
			return;
		}
		Game14ProfilePage profilePage = panel.GetComponent<Game14ProfilePage>();
		if (profilePage != null)
		{
			profilePage.ShowPlayerInfo(mRoomMember, myAllStakes);
		}
	}
	/// <summary>
	/// Hides the first five table-card slots in both layouts. FivCard and FivCardS must have at
	/// least five children.
	/// </summary>
	private void HideFivCard()
	{
		for (int i = 0; i < 5; i++)
		{
			FivCard.transform.GetChild(i).gameObject.SetActive(false);
			FivCardS.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	private void ClearFivCard()
	{
		for (int i = 0; i < 5; i++)
		{
			FivCard.transform.GetChild(i).gameObject.SetActive(false);
			FivCardS.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Restores a full 13-card hand on reconnect. It shows the counters at 13 whatever myCardNum
	/// holds, lays out every slot, resets the deal counter, draws the faces and rebuilds the
	/// buttons.
	/// </summary>
	public void RecoveryCards128()
	{
		cardNum.SetActive(true);
		cardNumS.SetActive(true);
		Debug.Log("当前我剩余的牌数为" + myCardNum);
		SetCardNumSprite(13);
		ResetCardAll(false, 13);
		dealCardNum = 0;
		CardDataManager.GetInstance().ShowAllCard();
		SetBtnFalse();
		UsingNowCardsAreNotInteractable();
	}
	public void RecoveryCards()
	{
		cardNum.SetActive(true);
		cardNumS.SetActive(true);
		Debug.Log("当前我剩余的牌数为" + myCardNum);
		SetCardNumSprite(13);
		ResetCardAll(false, 13);
		dealCardNum = 0;
		CardDataManager.GetInstance().ShowAllCard();
		SetBtnFalse();
		UsingNowCardsAreNotInteractable();
	}
	/// <summary>
	/// Handles the hint button. If a must-have card is set, CardDataManager raises that card.
	/// Otherwise, on a free lead (copyType zero) with at least one group card, a single is
	/// suggested. Otherwise UsingClickHint walks the types from copyType. The play button and the
	/// combination highlights are then refreshed from the new selection.
	/// </summary>
	private void OnHintButtonClick()
	{
		Debug.Log("当前点击的类型为" + (int)copyType);
		UpCard.Clear();
		CardDataManager.GetInstance().CloseHightLight();
		// mustHaveCard 0 means no required card. Any other value sends the hint straight to
		// ClickTheTopPai.
		if (mustHaveCard == 0)
		{
			if (copyType == NC_CardType.zero)
			{
				if (CardDataManager.GetInstance().GroupCardCount > 0)
				{
					CardDataManager.GetInstance().PromptCard(NC_CardType.single, arrayT, type, false);
				}
			}
			else
			{
				UsingClickHint(false);
			}
		}
		else
		{
			CardDataManager.GetInstance().ClickTheTopPai(mustHaveCard);
		}
		PlayJudgment();
		UpAllBtnAreNotInteractable();
	}
	private void OnClickHint()
	{
		Debug.Log("当前点击的类型为" + (int)copyType);
		UpCard.Clear();
		CardDataManager.GetInstance().CloseHightLight();
		if (mustHaveCard != 0)
		{
			CardDataManager.GetInstance().ClickTheTopPai(mustHaveCard);
		}
		else if (copyType != NC_CardType.zero)
		{
			UsingClickHint(false);
		}
		else if (CardDataManager.GetInstance().GroupCardCount > 0)
		{
			CardDataManager.GetInstance().PromptCard(NC_CardType.single, arrayT, type, false);
		}
		PlayJudgment();
		UpAllBtnAreNotInteractable();
	}
	/// <summary>
	/// Rebuilds the five combination buttons in both layouts. CloseAllGroupBtn first turns every
	/// one off and unhooks it. Then every index 0 to 4 returned by GetCanUse is turned on, followed
	/// by every NC_CardType value of 4 or more that DisplayCondition accepts, as objButton[value -
	/// 4]. An index of -1 from GetCanUse only logs.
	/// </summary>
	public void UsingNowCardsAreNotInteractable()
	{
		// Closing everything first matters because the null check below adds OnBurdAreClick only
		// to a button with no handler. The close removes the old handler, so each shown button
		// ends up with exactly one.
		CloseAllGroupBtn();
		List<int> list = new List<int>();
		list = CardDataManager.GetInstance().GetCanUse();
		for (int i = 0; i < list.Count; i++)
		{
			switch (list[i])
			{
			case 0:
				objButton[0].transform.Find("Text").gameObject.SetActive(true);
				objButton[0].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[0].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[0]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButton[0]).onClick += OnBurdAreClick;
				}
				objButtonS[0].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[0].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[0].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[0]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButtonS[0]).onClick += OnBurdAreClick;
				}
				break;
			case 1:
				objButton[1].transform.Find("Text").gameObject.SetActive(true);
				objButton[1].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[1].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[1]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButton[1]).onClick += OnBurdAreClick;
				}
				objButtonS[1].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[1].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[1].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[1]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButtonS[1]).onClick += OnBurdAreClick;
				}
				break;
			case 2:
				objButton[2].transform.Find("Text").gameObject.SetActive(true);
				objButton[2].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[2].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[2]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButton[2]).onClick += OnBurdAreClick;
				}
				objButtonS[2].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[2].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[2].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[2]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButtonS[2]).onClick += OnBurdAreClick;
				}
				break;
			case 3:
				objButton[3].transform.Find("Text").gameObject.SetActive(true);
				objButton[3].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[3].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[3]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButton[3]).onClick += OnBurdAreClick;
				}
				objButtonS[3].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[3].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[3].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[3]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButtonS[3]).onClick += OnBurdAreClick;
				}
				break;
			case 4:
				objButton[4].transform.Find("Text").gameObject.SetActive(true);
				objButton[4].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[4].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[4]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButton[4]).onClick += OnBurdAreClick;
				}
				objButtonS[4].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[4].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[4].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[4]).onClick == null)
				{
					EventTriggerListener.GetOrCreate(objButtonS[4]).onClick += OnBurdAreClick;
				}
				break;
			case -1:
				Debug.Log("当前组合卡组没有任何满足条件的");
				break;
			}
		}
		// NC_CardType value 4 lands on objButton[0] and 8 on objButton[4]. Every value accepted
		// here must lie between 4 and 8 to stay inside the five buttons.
		foreach (int value in Enum.GetValues(typeof(NC_CardType)))
		{
			if (value >= 4 && CardDataManager.GetInstance().DisplayCondition(value))
			{
				Debug.Log("当前a为" + value + "这个状态存在");
				objButton[value - 4].transform.Find("Text").gameObject.SetActive(true);
				objButton[value - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButton[value - 4].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButton[value - 4]).onClick == null)
				{
					Debug.Log("当前按钮已经绑定点击事件了" + objButton[value - 4].name);
					EventTriggerListener.GetOrCreate(objButton[value - 4]).onClick += OnBurdAreClick;
				}
				objButtonS[value - 4].transform.Find("Text").gameObject.SetActive(true);
				objButtonS[value - 4].transform.Find("ImgBtn").gameObject.SetActive(true);
				objButtonS[value - 4].transform.Find("Text (1)").gameObject.SetActive(false);
				if (EventTriggerListener.GetOrCreate(objButtonS[value - 4]).onClick == null)
				{
					Debug.Log("当前按钮已经绑定点击事件了" + objButton[value - 4].name);
					EventTriggerListener.GetOrCreate(objButtonS[value - 4]).onClick += OnBurdAreClick;
				}
			}
		}
	}
	/// <summary>
	/// Does the same rebuild as UsingNowCardsAreNotInteractable through OpenGroupButton. Indexes
	/// from GetCanUse outside 0 to 4, other than -1, are ignored here.
	/// </summary>
	public void RefreshGroupButtons()
	{
		CloseAllGroupBtn();
		List<int> canUse = CardDataManager.GetInstance().GetCanUse();
		for (int i = 0; i < canUse.Count; i++)
		{
			int index = canUse[i];
			if (index == -1)
			{
				Debug.Log("当前组合卡组没有任何满足条件的");
			}
			else if (index >= 0 && index <= 4)
			{
				OpenGroupButton(objButton[index], null);
				OpenGroupButton(objButtonS[index], null);
			}
		}
		foreach (int value in Enum.GetValues(typeof(NC_CardType)))
		{
			if (value < 4 || !CardDataManager.GetInstance().DisplayCondition(value))
			{
				continue;
			}
			Debug.Log("当前a为" + value + "这个状态存在");
			string logName = objButton[value - 4].name;
			OpenGroupButton(objButton[value - 4], logName);
			OpenGroupButton(objButtonS[value - 4], logName);
		}
	}
	/// <summary>
	/// Shows the button's label and background, hides the "Text (1)" child that CloseAllGroupBtn
	/// shows, and adds OnBurdAreClick only when onClick is null. A null logName skips the log line.
	/// </summary>
	private void OpenGroupButton(GameObject button, string logName)
	{
		button.transform.Find("Text").gameObject.SetActive(true);
		button.transform.Find("ImgBtn").gameObject.SetActive(true);
		button.transform.Find("Text (1)").gameObject.SetActive(false);
		if (EventTriggerListener.GetOrCreate(button).onClick == null)
		{
			if (logName != null)
			{
				Debug.Log("当前按钮已经绑定点击事件了" + logName);
			}
			EventTriggerListener.GetOrCreate(button).onClick += OnBurdAreClick;
		}
	}
	/// <summary>
	/// Sets the seat display from in-game status. When in game it shows the card count and clears
	/// the wait image and mask. If myCardNum is 0 it returns without changing anything. When out of
	/// game it hides the counters and shows the wait image and mask.
	/// </summary>
	public void ImInTheGame(bool JudgeMentTrue)
	{
		if (JudgeMentTrue == true)
		{
			Debug.Log("我在游戏中 要判断游戏状态");
			if (myCardNum == 0)
			{
				return;
			}
			cardNum.SetActive(true);
			cardNumS.SetActive(true);
			SetCardNumSprite(myCardNum);
			headMask.SetActive(false);
			headMaskS.SetActive(false);
			ImgWait.SetActive(false);
			ImgWaitS.SetActive(false);
		}
		else
		{
			Debug.Log("我不在游戏中");
			cardNum.SetActive(false);
			headMask.SetActive(true);
			ImgWait.gameObject.SetActive(true);
			cardNumS.SetActive(false);
			headMaskS.SetActive(true);
			ImgWaitS.gameObject.SetActive(true);
		}
	}
	public void ShowInGameState(bool isInGame)
	{
		if (!isInGame)
		{
			Debug.Log("我不在游戏中");
			cardNum.SetActive(false);
			headMask.SetActive(true);
			ImgWait.gameObject.SetActive(true);
			cardNumS.SetActive(false);
			headMaskS.SetActive(true);
			ImgWaitS.gameObject.SetActive(true);
			return;
		}
		Debug.Log("我在游戏中 要判断游戏状态");
		if (myCardNum == 0)
		{
			return;
		}
		cardNum.SetActive(true);
		cardNumS.SetActive(true);
		SetCardNumSprite(myCardNum);
		headMask.SetActive(false);
		headMaskS.SetActive(false);
		ImgWait.SetActive(false);
		ImgWaitS.SetActive(false);
	}
	/// <summary>
	/// Applies the touched cards when a touch ends. Each card in cardList loses its highlight and,
	/// in both layouts, tweens over 0.2 s to the other height: a card at initYValue rises to
	/// outYValue 34, and any other Y drops back. Raised cards join UpCard as name minus 1, and
	/// lowered ones leave it. The remaining UpCard becomes CardDataManager's selection.
	/// </summary>
	private void OnClickHand()
	{
		Debug.Log(cardList.Count);
		Debug.Log("此时滑动为" + isHold);
		for (int i = 0; i < cardList.Count; i++)
		{
			cardNormal.Find(cardList[i].name).GetComponent<CardMove>().ChangeBetColor(false);
			cardNormalS.Find(cardList[i].name).GetComponent<CardMove>().ChangeBetColor(false);
			// The test compares Y exactly, so a card caught mid-tween at Y 17 counts as raised and
			// is sent down to initYValue.
			float TargetYValue = ((cardList[i].localPosition.y == initYValue) ? outYValue : initYValue);
			cardNormal.Find(cardList[i].name).DOLocalMoveY(TargetYValue, 0.2f);
			cardNormalS.Find(cardList[i].name).DOLocalMoveY(TargetYValue, 0.2f);
			if (TargetYValue == outYValue)
			{
				UpCard.Add(int.Parse(cardList[i].name) - 1);
			}
			else
			{
				UpCard.Remove(int.Parse(cardList[i].name) - 1);
			}
		}
		Debug.Log("操作后还剩的个数" + UpCard.Count);
		// With nothing raised, the selection in CardDataManager is cleared directly, and the group
		// button is hidden before the play check.
		if (UpCard.Count == 0)
		{
			Debug.Log("取消牌之后 手或者鼠标滑到了牌的外面  把所有抬起的卡牌都放下了");
			CardDataManager.GetInstance().cardIndex.Clear();
			group.gameObject.SetActive(false);
			PlayJudgment();
			return;
		}
		// ResetAllCardDown runs before SetCardIndex, so CardDataManager's selection is replaced by
		// UpCard rather than added to it.
		CardDataManager.GetInstance().ResetAllCardDown();
		CardDataManager.GetInstance().SetCardIndex(UpCard);
		CardDataManager.GetInstance().CountSelectCard();
		UpAllBtnAreNotInteractable();
		PlayJudgment();
	}
	private void ReleaseHandCards()
	{
		Debug.Log(cardList.Count);
		Debug.Log("此时滑动为" + isHold);
		foreach (Transform selected in cardList)
		{
			Transform normalCard = cardNormal.Find(selected.name);
			Transform normalCardS = cardNormalS.Find(selected.name);
			normalCard.GetComponent<CardMove>().ChangeBetColor(false);
			normalCardS.GetComponent<CardMove>().ChangeBetColor(false);
			float targetY = (selected.localPosition.y == initYValue) ? outYValue : initYValue;
			normalCard.DOLocalMoveY(targetY, 0.2f);
			normalCardS.DOLocalMoveY(targetY, 0.2f);
			int cardIndex = int.Parse(selected.name) - 1;
			if (targetY == outYValue)
			{
				UpCard.Add(cardIndex);
			}
			else
			{
				UpCard.Remove(cardIndex);
			}
		}
		Debug.Log("操作后还剩的个数" + UpCard.Count);
		if (UpCard.Count == 0)
		{
			Debug.Log("取消牌之后 手或者鼠标滑到了牌的外面  把所有抬起的卡牌都放下了");
			CardDataManager.GetInstance().cardIndex.Clear();
			group.gameObject.SetActive(false);
			PlayJudgment();
			return;
		}
		CardDataManager.GetInstance().ResetAllCardDown();
		CardDataManager.GetInstance().SetCardIndex(UpCard);
		CardDataManager.GetInstance().CountSelectCard();
		UpAllBtnAreNotInteractable();
		PlayJudgment();
	}
	/// <summary>
	/// Overwrites the tracked card count without touching the displayed digits. SetCardNumSprite or
	/// ShowInGameState must run to show it.
	/// </summary>
	public void NeedToReset(int reminingHandCard)
	{
		myCardNum = reminingHandCard;
	}
	public void SetMyCardNum(int cardCount)
	{
		myCardNum = cardCount;
	}
	/// <summary>
	/// Undoes every subscription made in OnEnable: the thirty group-image handlers (groups "1" to
	/// "6", images "Image1" to "Image5") in both roots, the action and group buttons, and the
	/// optional head buttons. Because these pairs match, disabling and re-enabling the component
	/// does not stack handlers.
	/// </summary>
	void OnDisable()
	{
		for (int j = 1; j <= 6; j++)
		{
			for (int i = 1; i <= 5; i++)
			{
				EventTriggerListener.GetOrCreate(groupCard.Find(j.ToString()).Find("Image" + i).gameObject).onClick -= OnClickGroupCard;
			}
		}
		play.onClick.RemoveListener(buttonPlay);
		group.onClick.RemoveListener(buttonBeBig);
		hint.onClick.RemoveListener(OnHintButtonClick);
		pass.onClick.RemoveListener(ButtonPass);
		if (mHeadButton != null)
		{
			mHeadButton.onClick.RemoveListener(OnClickStakes);
		}
		for (int k = 1; k <= 6; k++)
		{
			for (int i2 = 1; i2 <= 5; i2++)
			{
				EventTriggerListener.GetOrCreate(groupCardS.Find(k.ToString()).Find("Image" + i2).gameObject).onClick -= OnClickGroupCard;
			}
		}
		playS.onClick.RemoveListener(buttonPlay);
		groupS.onClick.RemoveListener(buttonBeBig);
		hintS.onClick.RemoveListener(OnHintButtonClick);
		passS.onClick.RemoveListener(ButtonPass);
		if (mHeadButtonS != null)
		{
			mHeadButtonS.onClick.RemoveListener(OnClickStakes);
		}
	}
	/// <summary>
	/// Removes the same handlers as OnDisable, walking both group roots in one loop and choosing
	/// the plain or S buttons by root.
	/// </summary>
	private void RemoveAllListener()
	{
		foreach (Transform groupRoot in new Transform[] { groupCard, groupCardS })
		{
			for (int j = 1; j <= 6; j++)
			{
				for (int i = 1; i <= 5; i++)
				{
					EventTriggerListener.GetOrCreate(groupRoot.Find(j.ToString()).Find("Image" + i).gameObject).onClick -= OnClickGroupCard;
				}
			}
			if (groupRoot == groupCard)
			{
				play.onClick.RemoveListener(buttonPlay);
				group.onClick.RemoveListener(buttonBeBig);
				hint.onClick.RemoveListener(OnHintButtonClick);
				pass.onClick.RemoveListener(ButtonPass);
				if (mHeadButton != null)
				{
					mHeadButton.onClick.RemoveListener(OnClickStakes);
				}
			}
			else
			{
				playS.onClick.RemoveListener(buttonPlay);
				groupS.onClick.RemoveListener(buttonBeBig);
				hintS.onClick.RemoveListener(OnHintButtonClick);
				passS.onClick.RemoveListener(ButtonPass);
				if (mHeadButtonS != null)
				{
					mHeadButtonS.onClick.RemoveListener(OnClickStakes);
				}
			}
		}
	}
	/// <summary>
	/// Handles the pointer entering a card during a held drag. A new card is appended and
	/// highlighted. Entering a card already in cardList drops the most recent entry, so dragging
	/// over 3, 4, 5 and back onto 4 removes 5. Outside a hold it does nothing.
	/// </summary>
	public void OnPointerEnter(Transform a)
	{
		if (isHold)
		{
			if (!cardList.Contains(a))
			{
				cardList.Add(a);
				a.GetComponent<CardMove>().ChangeBetColor(true);
				Debug.Log("111111111111");
			}
			else
			{
				Debug.Log("2222222222222");
				cardNormal.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().ChangeBetColor(false);
				cardNormalS.Find(cardList[cardList.Count - 1].name).GetComponent<CardMove>().ChangeBetColor(false);
				cardList.RemoveAt(cardList.Count - 1);
			}
		}
	}
	/// <summary>
	/// Applies the same add-or-undo rule as OnPointerEnter, for pointer-move events.
	/// </summary>
	public void OnPointerMove(Transform a)
	{
		if (!isHold)
		{
			return;
		}
		if (cardList.Contains(a))
		{
			Debug.Log("2222222222222");
			string lastName = cardList[cardList.Count - 1].name;
			cardNormal.Find(lastName).GetComponent<CardMove>().ChangeBetColor(false);
			cardNormalS.Find(lastName).GetComponent<CardMove>().ChangeBetColor(false);
			cardList.RemoveAt(cardList.Count - 1);
		}
		else
		{
			cardList.Add(a);
			a.GetComponent<CardMove>().ChangeBetColor(true);
			Debug.Log("111111111111");
		}
	}
	/// <summary>
	/// Selects a preset combination group. The tapped image's parent is named by group number, so
	/// parent "3" selects group 3. Any earlier raised cards are cleared first, the group is judged
	/// on the plain groupCard root even when the S copy was tapped, and the play button is then
	/// re-evaluated.
	/// </summary>
	private void OnClickGroupCard(GameObject a, UnityEngine.EventSystems.PointerEventData c)
	{
		Debug.Log("点击组合卡组111111111111111111111");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_HandUpCard));
		UpCard.Clear();
		CardDataManager.GetInstance().InitGroup();
		// The parent name has to parse as an integer, or int.Parse throws.
		string name = a.transform.parent.name;
		Debug.Log("name:" + name + "父物体" + a.transform.parent.parent.name);
		CardDataManager.GetInstance().GroupJudge(groupCard.Find(name).gameObject);
		CardDataManager.GetInstance().InitGroup(int.Parse(name));
		CardDataManager.GetInstance().CountSelectCard();
		UpAllBtnAreNotInteractable();
		PlayJudgment();
	}
	/// <summary>
	/// Ends this seat's turn display: it hides the turn arrows, clears mySendCard and disables all
	/// three buttons. With isPassOne true it also stops the countdown, restores the ring colour and
	/// shows the pass image. With false it hides the pass image.
	/// </summary>
	public void MyHandCardIfIsPassOne(bool isPassOne)
	{
		arrowImgS.SetActive(false);
		arrowImg.SetActive(false);
		mySendCard = false;
		if (isPassOne)
		{
			gameStar = false;
			headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
			countD = 0f;
		}
		ImgPass.SetActive(isPassOne);
		passTitle.SetActive(false);
		headCD.SetActive(false);
		ImgPassS.SetActive(isPassOne);
		passTitleS.SetActive(false);
		headCDS.SetActive(false);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
	}
	/// <summary>
	/// Performs the same digit logic as SetCardNumSprite, looking up the children again for each
	/// assignment. For example, 12 shows numImg[2] with numImg[1] in front.
	/// </summary>
	private void SetCardNumSpriteShow(int num)
	{
		if (num >= 10)
		{
			cardNum.transform.Find("Single").gameObject.SetActive(false);
			cardNum.transform.Find("double").gameObject.SetActive(true);
			cardNum.transform.Find("double").GetComponent<Image>().sprite = numImg[num % 10];
			cardNum.transform.Find("double").transform.Find("Card").GetComponent<Image>().sprite = numImg[1];
			cardNumS.transform.Find("Single").gameObject.SetActive(false);
			cardNumS.transform.Find("double").gameObject.SetActive(true);
			cardNumS.transform.Find("double").GetComponent<Image>().sprite = numImg[num % 10];
			cardNumS.transform.Find("double").transform.Find("Card").GetComponent<Image>().sprite = numImg[1];
		}
		else
		{
			cardNum.transform.Find("Single").gameObject.SetActive(true);
			cardNum.transform.Find("double").gameObject.SetActive(false);
			cardNumS.transform.Find("Single").gameObject.SetActive(true);
			cardNumS.transform.Find("double").gameObject.SetActive(false);
			Debug.Log(num + "+++++++++++++++");
			if (num % 10 == 1)
			{
				cardNum.transform.Find("Single").GetComponent<Image>().sprite = numImg[10];
				cardNumS.transform.Find("Single").GetComponent<Image>().sprite = numImg[10];
			}
			else
			{
				cardNum.transform.Find("Single").GetComponent<Image>().sprite = numImg[num % 10];
				cardNumS.transform.Find("Single").GetComponent<Image>().sprite = numImg[num % 10];
			}
		}
	}
	/// <summary>
	/// Handles the group button: it drops the current selection, marks that nothing beats the table
	/// yet, and reruns the hint search and CountBigger. On this player's turn the hint button then
	/// follows the resulting MThanL, and the combination buttons are rebuilt.
	/// </summary>
	private void buttonBeBig()
	{
		UpCard.Clear();
		CardDataManager.GetInstance().ClearIndex();
		UpAllBtnAreNotInteractable();
		SetPlayBtn(false);
		CardDataManager.GetInstance().MThanL = false;
		UsingClickHint(true);
		CardDataManager.GetInstance().CountBigger();
		if (mySendCard == true)
		{
			SetHintBtn(CardDataManager.GetInstance().MThanL);
		}
		UsingNowCardsAreNotInteractable();
	}
	private void OnGetTipButtonClick()
	{
		UpCard.Clear();
		CardDataManager.GetInstance().ClearIndex();
		UpAllBtnAreNotInteractable();
		SetPlayBtn(false);
		CardDataManager.GetInstance().MThanL = false;
		UsingClickHint(true);
		CardDataManager.GetInstance().CountBigger();
		if (mySendCard == true)
		{
			SetHintBtn(CardDataManager.GetInstance().MThanL);
		}
		UsingNowCardsAreNotInteractable();
	}
	/// <summary>
	/// Starts this player's turn with the same steps as MyHandCardIsNotPass. The difference is that
	/// leftCardCanGetHint only drives the pass button. Afterwards it is replaced by whether
	/// leftType is non-zero, and that value decides whether the hint search runs.
	/// </summary>
	public void MyHandCardIsNotPass128(bool leftCardCanGetHint, int[] leftCards, Big2Proto.enCTCardType leftType, int mustCard)
	{
		arrowImgS.SetActive(true);
		arrowImg.SetActive(true);
		arrayT.Clear();
		if (leftCards != null)
		{
			for (int i = 0; i < leftCards.Length; i++)
			{
				arrayT.Add(leftCards[i]);
			}
		}
		type = (NC_CardType)leftType;
		copyType = type;
		// A negative mustCard means no required card. Zero or more is converted by
		// OutLargeAndSmallCard and shown in the must-have title.
		if (mustCard >= 0)
		{
			mMustCardTitle.SetActive(true);
			mMustCardTitleS.SetActive(true);
			mustHaveCard = mustCard;
			Debug.Log("上家发下来的牌是" + mustHaveCard);
			mustHaveCard = CardDataManager.GetInstance().OutLargeAndSmallCard(mustHaveCard);
			Debug.Log("转换后的mustHaveCard" + mustHaveCard);
			str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_MUSTHAVECARD).Replace("{CARD}", (mustHaveCard % 100).ToString());
			// The suit index swaps 2 and 3, as the play encoding does. For 305 the suit becomes 2,
			// so CARD_TYPE_SHOW[1] fills {CARDTYPE} and 5 fills {CARD}.
			str = str.Replace("{CARDTYPE}", UIGame14Root.CARD_TYPE_SHOW[(((mustHaveCard / 100) == 3) ? 2 : ((mustHaveCard / 100) == 2) ? 3 : (mustHaveCard / 100)) - 1]);
			mMustCardTitle.GetComponent<Text>().text = str;
			mMustCardTitleS.GetComponent<Text>().text = str;
		}
		else
		{
			mustHaveCard = 0;
		}
		SetPassBtn(leftCardCanGetHint);
		mySendCard = true;
		PlayJudgment();
		ImgPass.SetActive(false);
		ImgPassS.SetActive(false);
		// A zero leftType is a free lead: MThanL is set true and no search runs. Any other type
		// clears MThanL and lets UsingClickHint and CountBigger decide it.
		if ((int)leftType == 0)
		{
			CardDataManager.GetInstance().MThanL = true;
			leftCardCanGetHint = false;
		}
		else
		{
			CardDataManager.GetInstance().MThanL = false;
			leftCardCanGetHint = true;
		}
		if (leftCardCanGetHint)
		{
			Debug.Log("进入Hit按钮判断 是否有牌能大于上家");
			UsingClickHint(true);
			CardDataManager.GetInstance().CountBigger();
		}
		SetHintBtn(CardDataManager.GetInstance().MThanL);
		if (CardDataManager.GetInstance().MThanL)
		{
			Debug.Log("当前牌的状态下 有能大于上家的牌");
		}
		else
		{
			Debug.Log("没有能大于上家的牌");
		}
		HideFivCard();
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMES));
	}
	/// <summary>
	/// Starts this player's turn. It shows the turn arrows, stores the previous cards and type,
	/// sets or clears the must-have card and its title, enables pass as told, marks the turn as
	/// this player's and re-checks the play button. It then decides whether the hint button is on:
	/// on a free lead (leftType 0) MThanL is true, and otherwise MThanL is whatever the hint search
	/// and CountBigger leave. It finally hides the table cards and plays the turn sound.
	/// </summary>
	public void MyHandCardIsNotPass(bool canPass, int[] leftCards, Big2Proto.enCTCardType leftType, int mustCard)
	{
		arrowImgS.SetActive(true);
		arrowImg.SetActive(true);
		arrayT.Clear();
		if (leftCards != null)
		{
			arrayT.AddRange(leftCards);
		}
		type = (NC_CardType)leftType;
		copyType = type;
		// The must-have card is cleared before the check, so a turn without a required card never
		// keeps the previous turn's value.
		mustHaveCard = 0;
		if (mustCard >= 0)
		{
			mMustCardTitle.SetActive(true);
			mMustCardTitleS.SetActive(true);
			Debug.Log("上家发下来的牌是" + mustCard);
			mustHaveCard = CardDataManager.GetInstance().OutLargeAndSmallCard(mustCard);
			Debug.Log("转换后的mustHaveCard" + mustHaveCard);
			int suit = mustHaveCard / 100;
			int suitIndex = (suit == 3) ? 2 : (suit == 2) ? 3 : suit;
			str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_MUSTHAVECARD).Replace("{CARD}", (mustHaveCard % 100).ToString());
			str = str.Replace("{CARDTYPE}", UIGame14Root.CARD_TYPE_SHOW[suitIndex - 1]);
			mMustCardTitle.GetComponent<Text>().text = str;
			mMustCardTitleS.GetComponent<Text>().text = str;
		}
		// PlayJudgment runs after mySendCard is set true, so the play button is enabled if the
		// current selection already beats the new table cards.
		SetPassBtn(canPass);
		mySendCard = true;
		PlayJudgment();
		ImgPass.SetActive(false);
		ImgPassS.SetActive(false);
		bool isFreePlay = (int)leftType == 0;
		CardDataManager.GetInstance().MThanL = isFreePlay;
		if (!isFreePlay)
		{
			Debug.Log("进入Hit按钮判断 是否有牌能大于上家");
			UsingClickHint(true);
			CardDataManager.GetInstance().CountBigger();
		}
		SetHintBtn(CardDataManager.GetInstance().MThanL);
		Debug.Log(CardDataManager.GetInstance().MThanL ? "当前牌的状态下 有能大于上家的牌" : "没有能大于上家的牌");
		HideFivCard();
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMES));
	}
	/// <summary>
	/// Shows or hides the first num hand slots in both layouts. Both cardNormal and cardNormalS
	/// need at least num children.
	/// </summary>
	public void MyHandCardIfIsPassWithTrue(bool isPassOne, int num = 13)
	{
		for (int i = 0; i < num; i++)
		{
			cardNormal.GetChild(i).gameObject.SetActive(isPassOne);
			cardNormalS.GetChild(i).gameObject.SetActive(isPassOne);
		}
	}
	public void ShowHandCards(bool isShow, int num = 13)
	{
		for (int i = 0; i < num; i++)
		{
			cardNormal.GetChild(i).gameObject.SetActive(isShow);
			cardNormalS.GetChild(i).gameObject.SetActive(isShow);
		}
	}
	public void MyReJudgment(bool isTrue)
	{
		play.transform.Find("Mask").gameObject.SetActive(!isTrue);
		play.GetComponent<Button>().enabled = isTrue;
		playS.transform.Find("Mask").gameObject.SetActive(!isTrue);
		playS.GetComponent<Button>().enabled = isTrue;
	}
	/// <summary>
	/// If the last PromptCard left isClickBth set, every combination highlight is turned off. The
	/// flag is cleared in either case, so it never carries into the next prompt.
	/// </summary>
	private void increasingManager()
	{
		if (CardDataManager.GetInstance().isClickBth)
		{
			UpAllBtnAreNotInteractable();
		}
		CardDataManager.GetInstance().isClickBth = false;
	}
	private void ResetClickBth()
	{
		if (CardDataManager.GetInstance().isClickBth)
		{
			UpAllBtnAreNotInteractable();
		}
		CardDataManager.GetInstance().isClickBth = false;
	}
	/// <summary>
	/// Sets the background of all five combination buttons in both layouts to opaque black, which
	/// is the unlit state that OnBurdAreClick changes for the pressed button.
	/// </summary>
	public void UpAllBtnAreNotInteractable()
	{
		for (int i = 0; i < 5; i++)
		{
			objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
			objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
		}
	}
	public void AllBtnBgShow()
	{
		for (int i = 0; i < 5; i++)
		{
			objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
			objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
		}
	}
	/// <summary>
	/// Shows or hides both the hand roots and the group roots together, and always clears the wait
	/// image and head mask whatever the flag is.
	/// </summary>
	public void MyHandCardIfIsPass(bool isPassOne)
	{
		Debug.Log("当前是否显示我的手牌父物体" + isPassOne);
		cardNormal.gameObject.SetActive(isPassOne);
		groupCard.gameObject.SetActive(isPassOne);
		cardNormalS.gameObject.SetActive(isPassOne);
		groupCardS.gameObject.SetActive(isPassOne);
		headMask.SetActive(false);
		headMaskS.SetActive(false);
		ImgWait.SetActive(false);
		ImgWaitS.SetActive(false);
	}
	public void StopStart(bool Passtitle)
	{
		Debug.Log("当前是否显示我的手牌父物体" + Passtitle);
		cardNormal.gameObject.SetActive(Passtitle);
		groupCard.gameObject.SetActive(Passtitle);
		cardNormalS.gameObject.SetActive(Passtitle);
		groupCardS.gameObject.SetActive(Passtitle);
		headMask.SetActive(false);
		headMaskS.SetActive(false);
		ImgWait.SetActive(false);
		ImgWaitS.SetActive(false);
	}
	/// <summary>
	/// Resets the hand slots. When hiding, each of the first num cards is disabled, flattened with
	/// Z scale 0 and parked at the deal origin, (-46, 170) or (-46, 780) in the S layout, ready for
	/// move to tween it out. When showing, the roots are enabled and slot i is placed at X -342 +
	/// 44i, or -455 + 70i in the S layout, so slot 12 sits at 186 and 385. The selection is then
	/// cleared.
	/// </summary>
	private void ResetCardAll(bool isHide, int num = 13)
	{
		if (isHide)
		{
			for (int i = 0; i < num; i++)
			{
				cardNormal.GetChild(i).gameObject.SetActive(false);
				cardNormal.GetChild(i).localScale = new Vector3(1f, 1f, 0f);
				cardNormal.GetChild(i).localPosition = new Vector3(-46f, 170f, 0f);
				cardNormalS.GetChild(i).gameObject.SetActive(false);
				cardNormalS.GetChild(i).localScale = new Vector3(1f, 1f, 0f);
				cardNormalS.GetChild(i).localPosition = new Vector3(-46f, 780f, 0f);
			}
		}
		else
		{
			cardNormal.gameObject.SetActive(true);
			cardNormalS.gameObject.SetActive(true);
			for (int i = 0; i < num; i++)
			{
				cardNormal.GetChild(i).localScale = new Vector3(1f, 1f, 1f);
				// All cards are placed at Y 0, the initYValue height, so after a reset every card
				// starts unraised for OnClickHand.
				cardNormal.GetChild(i).localPosition = new Vector3(-342f + i * 44, 0f, 0f);
				cardNormal.GetChild(i).gameObject.SetActive(true);
				Debug.Log("当前显示的牌为" + i);
				cardNormalS.GetChild(i).localScale = new Vector3(1f, 1f, 1f);
				cardNormalS.GetChild(i).localPosition = new Vector3(-455f + i * 70, 0f, 0f);
				cardNormalS.GetChild(i).gameObject.SetActive(true);
			}
			Debug.Log("每局开始时第一次收到该谁出牌的消息 则要重置一下 牌组状态  当前手牌为" + num);
			CardDataManager.GetInstance().cardIndex.Clear();
			CardDataManager.GetInstance().ResetAllCardDown();
			group.gameObject.SetActive(false);
		}
	}
	private void ResetHandCard(bool isHide, int num = 13)
	{
		if (!isHide)
		{
			cardNormal.gameObject.SetActive(true);
			cardNormalS.gameObject.SetActive(true);
			for (int i = 0; i < num; i++)
			{
				Transform child = cardNormal.GetChild(i);
				child.localScale = new Vector3(1f, 1f, 1f);
				child.localPosition = new Vector3(-342f + i * 44, 0f, 0f);
				child.gameObject.SetActive(true);
				Debug.Log("当前显示的牌为" + i);
				Transform childS = cardNormalS.GetChild(i);
				childS.localScale = new Vector3(1f, 1f, 1f);
				childS.localPosition = new Vector3(-455f + i * 70, 0f, 0f);
				childS.gameObject.SetActive(true);
			}
			Debug.Log("每局开始时第一次收到该谁出牌的消息 则要重置一下 牌组状态  当前手牌为" + num);
			CardDataManager.GetInstance().cardIndex.Clear();
			CardDataManager.GetInstance().ResetAllCardDown();
			group.gameObject.SetActive(false);
			return;
		}
		for (int i = 0; i < num; i++)
		{
			Transform child = cardNormal.GetChild(i);
			child.gameObject.SetActive(false);
			child.localScale = new Vector3(1f, 1f, 0f);
			child.localPosition = new Vector3(-46f, 170f, 0f);
			Transform childS = cardNormalS.GetChild(i);
			childS.gameObject.SetActive(false);
			childS.localScale = new Vector3(1f, 1f, 0f);
			childS.localPosition = new Vector3(-46f, 780f, 0f);
		}
	}
	public void ShowTalk(bool isShow, string content, Sprite[] sprites)
	{
		mTalk.ShowTalk(isShow, content, sprites);
		mTalkS.ShowTalk(isShow, content, sprites);
	}
	public void ShowTalkS(bool isShow, string content, Sprite[] sprites)
	{
		mTalk.ShowTalk(isShow, content, sprites);
		mTalkS.ShowTalk(isShow, content, sprites);
	}
	/// <summary>
	/// Hides the label and background of all five combination buttons in both layouts, shows their
	/// "Text (1)" child and removes OnBurdAreClick. The removal leaves onClick null, which is what
	/// lets the rebuild methods add exactly one handler.
	/// </summary>
	private void CloseAllGroupBtn()
	{
		for (int i = 0; i < 5; i++)
		{
			EventTriggerListener.GetOrCreate(objButton[i]).onClick -= OnBurdAreClick;
			objButton[i].transform.Find("Text").gameObject.SetActive(false);
			objButton[i].transform.Find("ImgBtn").gameObject.SetActive(false);
			objButton[i].transform.Find("Text (1)").gameObject.SetActive(true);
			EventTriggerListener.GetOrCreate(objButtonS[i]).onClick -= OnBurdAreClick;
			objButtonS[i].transform.Find("Text").gameObject.SetActive(false);
			objButtonS[i].transform.Find("ImgBtn").gameObject.SetActive(false);
			objButtonS[i].transform.Find("Text (1)").gameObject.SetActive(true);
		}
	}
	private void ResetGroupBtn()
	{
		for (int i = 0; i < 5; i++)
		{
			foreach (GameObject button in new GameObject[] { objButton[i], objButtonS[i] })
			{
				EventTriggerListener.GetOrCreate(button).onClick -= OnBurdAreClick;
				button.transform.Find("Text").gameObject.SetActive(false);
				button.transform.Find("ImgBtn").gameObject.SetActive(false);
				button.transform.Find("Text (1)").gameObject.SetActive(true);
			}
		}
	}
	public void MyHandCardIfIsPassOneSendCard(bool isPassOne)
	{
		arrowImgS.SetActive(false);
		arrowImg.SetActive(false);
		mySendCard = false;
		if (isPassOne)
		{
			gameStar = false;
			headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
			countD = 0f;
		}
		ImgPass.SetActive(isPassOne);
		passTitle.SetActive(false);
		headCD.SetActive(false);
		ImgPassS.SetActive(isPassOne);
		passTitleS.SetActive(false);
		headCDS.SetActive(false);
		SetHintBtn(false);
		SetPassBtn(false);
		SetPlayBtn(false);
	}
	/// <summary>
	/// Marks that a press started on a hand card. A card not yet in cardList is added and
	/// highlighted, and a card already there is removed. Update then turns the press into a hold on
	/// the touch's Began phase.
	/// </summary>
	public void OnPointerDown(Transform a)
	{
		isCard = true;
		if (!cardList.Contains(a))
		{
			cardList.Add(a);
			a.GetComponent<CardMove>().ChangeBetColor(true);
			Debug.Log("33333333333333");
		}
		else
		{
			cardList.Remove(a);
		}
	}
	public void OnClickHandCard(Transform a)
	{
		isCard = true;
		if (cardList.Contains(a))
		{
			cardList.Remove(a);
			return;
		}
		cardList.Add(a);
		a.GetComponent<CardMove>().ChangeBetColor(true);
		Debug.Log("33333333333333");
	}
	public void SetBtnTrue1(bool isBet)
	{
		playS.gameObject.SetActive(isBet);
		hintS.gameObject.SetActive(isBet);
		passS.gameObject.SetActive(isBet);
	}
	public void ShowMyBtn(bool isShow)
	{
		playS.gameObject.SetActive(isShow);
		hintS.gameObject.SetActive(isShow);
		passS.gameObject.SetActive(isShow);
	}
	/// <summary>
	/// Runs the hint search starting at copyType. Each pass calls PromptCard. While PromptCard
	/// leaves isClickBth set and the type is between 4 and 8, the flag is cleared and the next type
	/// is tried. The loop stops at type 9 or at the first type that does not set the flag. copyType
	/// is always set back to type before it returns. If type 6 sets the flag for 6 and 7 but not 8,
	/// PromptCard runs for 6, 7 and 8.
	/// </summary>
	private void UsingClickHint(bool isClickHint)
	{
		int t = (int)copyType;
		// t is read once and never changes, so the loop ends only through a break. A copyType of 9
		// or more skips the search completely.
		while (t < 9)
		{
			CardDataManager.GetInstance().PromptCard(copyType, arrayT, type, isClickHint);
			if (CardDataManager.GetInstance().isClickBth && (int)copyType >= 4 && (int)copyType <= 8)
			{
				copyType = (NC_CardType)((int)copyType + 1);
				CardDataManager.GetInstance().isClickBth = false;
				if ((int)copyType > 8)
				{
					copyType = type;
					break;
				}
			}
			else
			{
				copyType = type;
				break;
			}
		}
	}
	private void OnOtherTips(bool isClickHint)
	{
		int t = (int)copyType;
		while (t < 9)
		{
			CardDataManager.GetInstance().PromptCard(copyType, arrayT, type, isClickHint);
			if (CardDataManager.GetInstance().isClickBth && (int)copyType >= 4 && (int)copyType <= 8)
			{
				copyType = (NC_CardType)((int)copyType + 1);
				CardDataManager.GetInstance().isClickBth = false;
				if ((int)copyType > 8)
				{
					copyType = type;
					break;
				}
			}
			else
			{
				copyType = type;
				break;
			}
		}
	}
	/// <summary>
	/// Advances the turn countdown each frame while gameStar is set. It shrinks the ring fill to
	/// countD / originalTime, so 10 s left of 15 gives 0.667, and writes the remaining seconds into
	/// both pass titles. At 0 the countdown stops, the titles hide and the ring colour is restored.
	/// </summary>
	private void countDown()
	{
		if (gameStar)
		{
			countD -= Time.deltaTime;
			// originalTime must be positive. A totalTime under 1000 ms makes it 0, and the
			// division would then give an infinite or undefined fill.
			headCD.GetComponent<Image>().fillAmount = countD / originalTime;
			headCDS.GetComponent<Image>().fillAmount = countD / originalTime;
			time += Time.deltaTime;
			// Replace removes the {TIME} placeholder from the stored template. That is why the
			// template is reloaded once a second below, so the next second's value has a
			// placeholder to fill.
			strPassTitle = strPassTitle.Replace("{TIME}", timeD.ToString());
			passTitle.GetComponent<Text>().text = strPassTitle;
			passTitleS.GetComponent<Text>().text = strPassTitle;
			// Only the S ring's colour changes as time runs out: red at 3 s or less, with a tick
			// sound each second, then (1, 0.75, 0) at 5 s or less and (0.81, 1, 0) at 7 s or less.
			if (time >= 1f)
			{
				timeD--;
				time = 0f;
				strPassTitle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_PassTitle);
				if (countD <= 3f)
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMEOne));
					headCDS.GetComponent<Image>().color = Color.red;
				}
				else if (countD <= 5f)
				{
					headCDS.GetComponent<Image>().color = new Color(1f, 3f / 4f, 0f);
				}
				else if (countD <= 7f)
				{
					headCDS.GetComponent<Image>().color = new Color(0.81f, 1f, 0f);
				}
			}
			if (countD <= 0f)
			{
				gameStar = false;
				countD = 0f;
				passTitle.SetActive(false);
				passTitleS.SetActive(false);
				headCDS.GetComponent<Image>().color = new Color(0.16f, 1f, 0.01f);
			}
		}
	}
	private void UpdateCountDown()
	{
		if (!gameStar)
		{
			return;
		}
		Image headCDImage = headCD.GetComponent<Image>();
		Image headCDSImage = headCDS.GetComponent<Image>();
		countD -= Time.deltaTime;
		headCDImage.fillAmount = countD / originalTime;
		headCDSImage.fillAmount = countD / originalTime;
		time += Time.deltaTime;
		strPassTitle = strPassTitle.Replace("{TIME}", timeD.ToString());
		passTitle.GetComponent<Text>().text = strPassTitle;
		passTitleS.GetComponent<Text>().text = strPassTitle;
		if (time >= 1f)
		{
			timeD--;
			time = 0f;
			strPassTitle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_PassTitle);
			if (countD <= 3f)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMEOne));
				headCDSImage.color = Color.red;
			}
			else if (countD <= 5f)
			{
				headCDSImage.color = new Color(1f, 0.75f, 0f);
			}
			else if (countD <= 7f)
			{
				headCDSImage.color = new Color(0.81f, 1f, 0f);
			}
		}
		if (countD <= 0f)
		{
			gameStar = false;
			countD = 0f;
			passTitle.SetActive(false);
			passTitleS.SetActive(false);
			headCDSImage.color = new Color(0.16f, 1f, 0.01f);
		}
	}
	/// <summary>
	/// Starts a turn on which the player can only pass. It shows the turn arrows and the pass
	/// title, plays the turn sound, disables play and hint, enables pass and hides the table cards.
	/// mySendCard stays false, so PlayJudgment keeps play disabled.
	/// </summary>
	public void MyHandCardIfIsPassWithFalse()
	{
		arrowImgS.SetActive(true);
		arrowImg.SetActive(true);
		mySendCard = false;
		passTitle.SetActive(true);
		passTitleS.SetActive(true);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMES));
		SetPlayBtn(false);
		SetHintBtn(false);
		SetPassBtn(true);
		HideFivCard();
	}
	public void ShowPassTurn()
	{
		arrowImgS.SetActive(true);
		arrowImg.SetActive(true);
		mySendCard = false;
		passTitle.SetActive(true);
		passTitleS.SetActive(true);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_TIMES));
		SetPlayBtn(false);
		SetHintBtn(false);
		SetPassBtn(true);
		HideFivCard();
	}
	/// <summary>
	/// Asks CardDataManager whether the current selection can be played against type, arrayT and
	/// mustHaveCard, which sets isOutOfLastCard. Play is enabled only when that flag is true and it
	/// is this player's turn (mySendCard).
	/// </summary>
	public void PlayJudgment()
	{
		CardDataManager.GetInstance().PlayJudgment(type, arrayT, mustHaveCard);
		if (CardDataManager.GetInstance().isOutOfLastCard && mySendCard)
		{
			SetPlayBtn(true);
		}
		else
		{
			SetPlayBtn(false);
		}
	}
	public void RefreshPlayBtn()
	{
		CardDataManager.GetInstance().PlayJudgment(type, arrayT, mustHaveCard);
		SetPlayBtn(CardDataManager.GetInstance().isOutOfLastCard && mySendCard);
	}
	/// <summary>
	/// Shows the play, hint and pass buttons and their holders in both layouts. Whether each button
	/// can be pressed is controlled separately by the Set*Btn methods.
	/// </summary>
	public void SetBtnFalse()
	{
		play.gameObject.SetActive(true);
		hint.gameObject.SetActive(true);
		pass.gameObject.SetActive(true);
		BtnS.SetActive(true);
		playS.gameObject.SetActive(true);
		hintS.gameObject.SetActive(true);
		passS.gameObject.SetActive(true);
		BtnSS.SetActive(true);
	}
	private void ServeSendPass()
	{
		Debug.Log("向服务器发送了PASS");
		Big2Proto.CS_SUBS_SEND_BET p = new Big2Proto.CS_SUBS_SEND_BET();
		p.betType = Big2Proto.enTPBetState.enTPBetState_PASS;
		p.playCardType = Big2Proto.enCTCardType.CT_INVALID;
		p.cardList = null;
		string json = JsonUtility.ToJson(p);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "14", 3, json);
	}
	public void ReSetData()
	{
		mySendCard = false;
		myCard.Clear();
		mustHaveCard = 0;
		UpCard.Clear();
		HideFivCard();
		MyHandCardIfIsPassWithTrue(false, 13);
		ResetCardAll(true, 13);
		SetHintBtn(false);
		cardNormal.gameObject.SetActive(false);
		groupCard.gameObject.SetActive(false);
		ImgWait.gameObject.SetActive(false);
		headMask.SetActive(false);
		BtnS.SetActive(false);
		ImgCoin.gameObject.SetActive(false);
		ImgPass.gameObject.SetActive(false);
		play.gameObject.SetActive(false);
		hint.gameObject.SetActive(false);
		pass.gameObject.SetActive(false);
		headCD.SetActive(false);
		passTitle.SetActive(false);
		group.gameObject.SetActive(false);
		mMustCardTitle.SetActive(false);
		cardNum.SetActive(false);
		cardNormalS.gameObject.SetActive(false);
		groupCardS.gameObject.SetActive(false);
		ImgWaitS.gameObject.SetActive(false);
		headMaskS.SetActive(false);
		BtnSS.SetActive(false);
		ImgCoinS.gameObject.SetActive(false);
		ImgPassS.gameObject.SetActive(false);
		playS.gameObject.SetActive(false);
		hintS.gameObject.SetActive(false);
		passS.gameObject.SetActive(false);
		headCDS.SetActive(false);
		passTitleS.SetActive(false);
		groupS.gameObject.SetActive(false);
		mMustCardTitleS.SetActive(false);
		cardNumS.SetActive(false);
		SetBtnTrue1(false);
		for (int i = 0; i < 6; i++)
		{
			groupCard.GetChild(i).gameObject.SetActive(false);
			groupCardS.GetChild(i).gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Handles a tap on a combination button. The button is identified by its GameObject name,
	/// which must be one of "Straight", "Flush", "FullHouse", "4kind" or "SFlush". Any other name
	/// only clears highlights and re-checks play.
	/// </summary>
	private void OnBurdAreClick(GameObject objLbtn, UnityEngine.EventSystems.PointerEventData pei)
	{
		UpCard.Clear();
		List<int> typeNum = new List<int>();
		// All five highlights are cleared first, so only the pressed group stays lit. Passing an
		// empty typeNum with NC_CardType.zero asks for the combination with nothing to beat.
		for (int i = 0; i < 5; i++)
		{
			objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
			objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
		}
		CardDataManager.GetInstance().CloseHightLight();
		switch (objLbtn.name)
		{
		case "SFlush":
			CardDataManager.GetInstance().PromptCard(NC_CardType.SFlush, typeNum, NC_CardType.zero, false);
			// Assigning this colour replaces the black unlit state on the pressed button's
			// background. The index matches the name: SFlush 4, 4kind 3, FullHouse 2, Flush 1,
			// Straight 0.
			objButton[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "4kind":
			CardDataManager.GetInstance().PromptCard(NC_CardType.fourKind, typeNum, NC_CardType.zero, false);
			objButton[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "FullHouse":
			CardDataManager.GetInstance().PromptCard(NC_CardType.fullHouse, typeNum, NC_CardType.zero, false);
			objButton[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "Flush":
			CardDataManager.GetInstance().PromptCard(NC_CardType.flush, typeNum, NC_CardType.zero, false);
			objButton[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "Straight":
			CardDataManager.GetInstance().PromptCard(NC_CardType.straight, typeNum, NC_CardType.zero, false);
			objButton[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		}
		PlayJudgment();
		// increasingManager runs after PlayJudgment and resets all the highlights again if
		// PromptCard left isClickBth set.
		increasingManager();
	}
	/// <summary>
	/// Unity calls this each frame. It first advances the countdown and then ends a touch
	/// selection. Only touch 0 is read: a Began phase after a card press starts a hold. Then either
	/// a held touch reaching Ended, or any touch reaching Canceled, applies the selection through
	/// OnClickHand and empties cardList.
	/// </summary>
	private void Update()
	{
		countDown();
		if (Input.touchCount > 0)
		{
			if (isCard && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				isHold = true;
			}
			if ((isHold && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				isHold = false;
				isCard = false;
				OnClickHand();
				cardList.Clear();
			}
		}
	}
	private void OnQRest(GameObject a, UnityEngine.EventSystems.PointerEventData b)
	{
		UpCard.Clear();
		List<int> typeNum = new List<int>();
		for (int i = 0; i < 5; i++)
		{
			objButton[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
			objButtonS[i].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
		}
		CardDataManager.GetInstance().CloseHightLight();
		switch (a.name)
		{
		case "SFlush":
			CardDataManager.GetInstance().PromptCard(NC_CardType.SFlush, typeNum, NC_CardType.zero, false);
			objButton[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[4].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "4kind":
			CardDataManager.GetInstance().PromptCard(NC_CardType.fourKind, typeNum, NC_CardType.zero, false);
			objButton[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[3].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "FullHouse":
			CardDataManager.GetInstance().PromptCard(NC_CardType.fullHouse, typeNum, NC_CardType.zero, false);
			objButton[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[2].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "Flush":
			CardDataManager.GetInstance().PromptCard(NC_CardType.flush, typeNum, NC_CardType.zero, false);
			objButton[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[1].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		case "Straight":
			CardDataManager.GetInstance().PromptCard(NC_CardType.straight, typeNum, NC_CardType.zero, false);
			objButton[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			objButtonS[0].transform.Find("ImgBtn").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
			break;
		}
		PlayJudgment();
		increasingManager();
	}
	/// <summary>
	/// Wires input whenever the component is enabled. OnClickGroupCard is added to "Image1" to
	/// "Image5" under groups "1" to "6" of both group roots, and the play, group, hint and pass
	/// buttons and the optional head buttons get their handlers. Every named child must exist, or
	/// Find returns null and the subscription throws. OnDisable removes exactly these.
	/// </summary>
	private void OnEnable()
	{
		Debug.Log("进入 ON ABLE ++++");
		for (int j = 1; j <= 6; j++)
		{
			for (int i = 1; i <= 5; i++)
			{
				EventTriggerListener.GetOrCreate(groupCard.Find(j.ToString()).Find("Image" + i).gameObject).onClick += OnClickGroupCard;
			}
		}
		play.onClick.AddListener(buttonPlay);
		group.onClick.AddListener(buttonBeBig);
		hint.onClick.AddListener(OnHintButtonClick);
		pass.onClick.AddListener(ButtonPass);
		// The head buttons are optional, so both adding and removing are skipped when they are not
		// assigned.
		if (mHeadButton != null)
		{
			mHeadButton.onClick.AddListener(OnClickStakes);
		}
		for (int k = 1; k <= 6; k++)
		{
			for (int i2 = 1; i2 <= 5; i2++)
			{
				EventTriggerListener.GetOrCreate(groupCardS.Find(k.ToString()).Find("Image" + i2).gameObject).onClick += OnClickGroupCard;
			}
		}
		playS.onClick.AddListener(buttonPlay);
		groupS.onClick.AddListener(buttonBeBig);
		hintS.onClick.AddListener(OnHintButtonClick);
		passS.onClick.AddListener(ButtonPass);
		if (mHeadButtonS != null)
		{
			mHeadButtonS.onClick.AddListener(OnClickStakes);
		}
	}
	/// <summary>
	/// Adds the same handlers as OnEnable, walking both group roots in one loop and picking the
	/// plain or S buttons by root.
	/// </summary>
	private void AddAllListener()
	{
		Debug.Log("进入 ON ABLE ++++");
		foreach (Transform groupRoot in new Transform[] { groupCard, groupCardS })
		{
			for (int j = 1; j <= 6; j++)
			{
				for (int i = 1; i <= 5; i++)
				{
					EventTriggerListener.GetOrCreate(groupRoot.Find(j.ToString()).Find("Image" + i).gameObject).onClick += OnClickGroupCard;
				}
			}
			if (groupRoot == groupCard)
			{
				play.onClick.AddListener(buttonPlay);
				group.onClick.AddListener(buttonBeBig);
				hint.onClick.AddListener(OnHintButtonClick);
				pass.onClick.AddListener(ButtonPass);
				if (mHeadButton != null)
				{
					mHeadButton.onClick.AddListener(OnClickStakes);
				}
			}
			else
			{
				playS.onClick.AddListener(buttonPlay);
				groupS.onClick.AddListener(buttonBeBig);
				hintS.onClick.AddListener(OnHintButtonClick);
				passS.onClick.AddListener(ButtonPass);
				if (mHeadButtonS != null)
				{
					mHeadButtonS.onClick.AddListener(OnClickStakes);
				}
			}
		}
	}
	/// <summary>
	/// Arms the turn countdown on both head rings from millisecond values. Integer division runs
	/// before the float assignment, so restTime 15500 gives countD 15 and totalTime 20000 gives
	/// originalTime 20. timeD starts at the same whole-second value.
	/// </summary>
	public void GameStar(int restTime, int totalTime)
	{
		Debug.Log("显示头像倒计时    总时间为" + totalTime + "当前已经用了" + restTime);
		headCD.SetActive(true);
		headCDS.SetActive(true);
		countD = restTime / 1000;
		originalTime = totalTime / 1000;
		timeD = countD;
		gameStar = true;
	}
	public void ShowHeadCountDown(int restTime, int totalTime)
	{
		Debug.Log("显示头像倒计时    总时间为" + totalTime + "当前已经用了" + restTime);
		headCD.SetActive(true);
		headCDS.SetActive(true);
		countD = restTime / 1000;
		originalTime = totalTime / 1000;
		timeD = countD;
		gameStar = true;
	}
	/// <summary>
	/// Fills this seat's header from the game status for the logged-in account. It finds the chair
	/// whose playerid matches the account id, then sets name, stakes, head icon, seat number, card
	/// count and the mRoomMember copy used by the profile page. If no chair matches, nothing
	/// changes.
	/// </summary>
	public void OnReceiveGameInfo(ClientProto.AccountBaseInfo info, Big2Proto.SC_SUBS_GAME_STATUS r)
	{
		for (int i = 0; i < r.chairStatusList.Length; i++)
		{
			if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id == r.chairStatusList[i].playerid)
			{
				myName.text = info.name;
				Debug.Log("11111111111111111111111111111111111");
				stakes.text = CoinFormat.Grouped(r.chairStatusList[i].totalJetton);
				head.sprite = PageManager.baz(int.Parse(info.icon));
				// SitNum is indexed by charId + 1, so chair 0 uses SitNum[1] and the array needs
				// one more entry than the highest charId.
				imgSit.sprite = UIGame14Root.GetInstance().SitNum[r.chairStatusList[i].charId + 1];
				mMustCardTitle.SetActive(false);
				myStakes = r.chairStatusList[i].totalJetton;
				// The coin total minus the chips at the table is cast to int for the profile page.
				// Values beyond the int range do not fit this cast.
				myAllStakes = (int)(info.coin - myStakes);
				myNameS.text = info.name;
				stakesS.text = CoinFormat.Grouped(r.chairStatusList[i].totalJetton);
				headS.sprite = PageManager.baz(int.Parse(info.icon));
				imgSitS.sprite = UIGame14Root.GetInstance().SitNum[r.chairStatusList[i].charId + 1];
				mMustCardTitleS.SetActive(false);
				Big2Proto.ChairStatus chair = r.chairStatusList[i];
				myCardNum = chair.cardCount;
				mRoomMember.name = info.name;
				mRoomMember.icon = info.icon;
				mRoomMember.jetton = myStakes;
				mRoomMember.id = info.id;
			}
		}
	}
	/// <summary>
	/// Does the same header fill as the status-based OnReceiveGameInfo, with a foreach that skips
	/// chairs of other players.
	/// </summary>
	public void InitMyInfo(ClientProto.AccountBaseInfo info, Big2Proto.SC_SUBS_GAME_STATUS status)
	{
		foreach (Big2Proto.ChairStatus chair in status.chairStatusList)
		{
			if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id != chair.playerid)
			{
				continue;
			}
			Sprite headSprite = PageManager.baz(int.Parse(info.icon));
			Sprite sitSprite = UIGame14Root.GetInstance().SitNum[chair.charId + 1];
			myName.text = info.name;
			Debug.Log("11111111111111111111111111111111111");
			stakes.text = CoinFormat.Grouped(chair.totalJetton);
			head.sprite = headSprite;
			imgSit.sprite = sitSprite;
			mMustCardTitle.SetActive(false);
			myStakes = chair.totalJetton;
			myAllStakes = (int)(info.coin - myStakes);
			myNameS.text = info.name;
			stakesS.text = CoinFormat.Grouped(chair.totalJetton);
			headS.sprite = PageManager.baz(int.Parse(info.icon));
			imgSitS.sprite = sitSprite;
			mMustCardTitleS.SetActive(false);
			myCardNum = chair.cardCount;
			mRoomMember.name = info.name;
			mRoomMember.icon = info.icon;
			mRoomMember.jetton = myStakes;
			mRoomMember.id = info.id;
		}
	}
	/// <summary>
	/// Shows a bet result: it stores the new jetton, picks Arrows[1] for a negative bet and
	/// Arrows[0] otherwise, and starts the coin animation that finally rolls the stakes label.
	/// </summary>
	public void SetMyBet(int bet, int jetton)
	{
		myBet.text = bet.ToString();
		mRoomMember.jetton = jetton;
		if (bet < 0)
		{
			Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
			ArrowS.sprite = UIGame14Root.GetInstance().Arrows[1];
		}
		else
		{
			Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
			ArrowS.sprite = UIGame14Root.GetInstance().Arrows[0];
		}
		StartCoroutine(myBetNumberM(true, bet, jetton, myStakes));
	}
	public void SetMyBetResult(int bet, int jetton)
	{
		myBet.text = bet.ToString();
		mRoomMember.jetton = jetton;
		int arrowIndex = (bet < 0) ? 1 : 0;
		Arrow.sprite = UIGame14Root.GetInstance().Arrows[arrowIndex];
		ArrowS.sprite = UIGame14Root.GetInstance().Arrows[arrowIndex];
		StartCoroutine(myBetNumberM(true, bet, jetton, myStakes));
	}
	/// <summary>
	/// After 0.1 s, shows the coin badge in each layout, sizes it to the bet text and floats it up.
	/// The badge is preferredWidth + 60 wide and 25 high, its "Image" sits at -(width / 2 - 4) and
	/// its "ImgArrow" at -(width / 2 + 20). A width of 80 gives 140, -36 and -60. When the tween to
	/// Y 40 finishes, RollNumber counts the matching stakes label toward addJetton.
	/// </summary>
	private IEnumerator myBetNumberM(bool jugement, long bet, long addJetton, long restDetton = 0)
	{
		yield return new WaitForSeconds(0.1f);
		ImgCoin.SetActive(jugement);
		myBet.transform.localPosition = new Vector3(0f, 0f, 0f);
		myBet.text = CoinFormat.Grouped(bet);
		// preferredWidth is read after the text is set, so the badge fits the formatted number.
		float width = myBet.preferredWidth;
		myBet.transform.localPosition = new Vector3(myBet.transform.localPosition.x + 20f, myBet.transform.localPosition.y, 0f);
		ImgCoin.GetComponent<RectTransform>().sizeDelta = new Vector2(width + 60f, 25f);
		ImgCoin.transform.Find("Image").localPosition = new Vector3(-(width / 2f - 4f), 0f, 0f);
		ImgCoin.transform.Find("ImgArrow").localPosition = new Vector3(-(width / 2f + 20f), 0f, 0f);
		Debug.Log("22222222222222222222222222222222222222");
		ImgCoin.transform.DOLocalMoveY(40f, 1f).OnComplete(delegate
		{
			UIGame14Root.GetInstance().RollNumber(addJetton, stakes, false, true, null, restDetton, false, 0.5f);
		});
		ImgCoinS.SetActive(jugement);
		myBetS.transform.localPosition = new Vector3(0f, 0f, 0f);
		myBetS.text = CoinFormat.Grouped(bet);
		float widthS = myBetS.preferredWidth;
		myBetS.transform.localPosition = new Vector3(myBetS.transform.localPosition.x + 20f, myBetS.transform.localPosition.y, 0f);
		ImgCoinS.GetComponent<RectTransform>().sizeDelta = new Vector2(widthS + 60f, 25f);
		ImgCoinS.transform.Find("Image").localPosition = new Vector3(-(widthS / 2f - 4f), 0f, 0f);
		ImgCoinS.transform.Find("ImgArrow").localPosition = new Vector3(-(widthS / 2f + 20f), 0f, 0f);
		ImgCoinS.transform.DOLocalMoveY(40f, 1f).OnComplete(delegate
		{
			UIGame14Root.GetInstance().RollNumber(addJetton, stakesS, false, true, null, restDetton, false, 0.5f);
		});
	}
	private IEnumerator BetNumberMove(bool jugement, long bet, long addJetton, long restDetton = 0)
	{
		yield return new WaitForSeconds(0.1f);
		ImgCoin.SetActive(jugement);
		myBet.transform.localPosition = Vector3.zero;
		myBet.text = CoinFormat.Grouped(bet);
		float width = myBet.preferredWidth;
		Vector3 betPos = myBet.transform.localPosition;
		myBet.transform.localPosition = new Vector3(betPos.x + 20f, betPos.y, 0f);
		ImgCoin.GetComponent<RectTransform>().sizeDelta = new Vector2(width + 60f, 25f);
		ImgCoin.transform.Find("Image").localPosition = new Vector3(-(width / 2f - 4f), 0f, 0f);
		ImgCoin.transform.Find("ImgArrow").localPosition = new Vector3(-(width / 2f + 20f), 0f, 0f);
		Debug.Log("22222222222222222222222222222222222222");
		ImgCoin.transform.DOLocalMoveY(40f, 1f).OnComplete(() => UIGame14Root.GetInstance().RollNumber(addJetton, stakes, false, true, null, restDetton, false, 0.5f));
		ImgCoinS.SetActive(jugement);
		myBetS.transform.localPosition = Vector3.zero;
		myBetS.text = CoinFormat.Grouped(bet);
		float widthS = myBetS.preferredWidth;
		Vector3 betPosS = myBetS.transform.localPosition;
		myBetS.transform.localPosition = new Vector3(betPosS.x + 20f, betPosS.y, 0f);
		ImgCoinS.GetComponent<RectTransform>().sizeDelta = new Vector2(widthS + 60f, 25f);
		ImgCoinS.transform.Find("Image").localPosition = new Vector3(-(widthS / 2f - 4f), 0f, 0f);
		ImgCoinS.transform.Find("ImgArrow").localPosition = new Vector3(-(widthS / 2f + 20f), 0f, 0f);
		ImgCoinS.transform.DOLocalMoveY(40f, 1f).OnComplete(() => UIGame14Root.GetInstance().RollNumber(addJetton, stakesS, false, true, null, restDetton, false, 0.5f));
	}
	private void OnClickCard(GameObject objLbtn, UnityEngine.EventSystems.PointerEventData pei)
	{
	}
	/// <summary>
	/// Tweens hand slot i from its parked deal position to its place in the row over 0.5 s, at X
	/// -342 + 44i, or -455 + 70i in the S layout. Both layouts need a child at index i.
	/// </summary>
	private void move(int i)
	{
		Vector3 targetpos = new Vector3(-342f + i * 44, 0f, 0f);
		cardNormal.GetChild(i).gameObject.SetActive(true);
		cardNormal.GetChild(i).DOLocalMove(targetpos, 0.5f);
		Vector3 targetpos2 = new Vector3(-455f + i * 70, 0f, 0f);
		cardNormalS.GetChild(i).gameObject.SetActive(true);
		cardNormalS.GetChild(i).DOLocalMove(targetpos2, 0.5f);
	}
	private void moveCard(int index)
	{
		Transform child = cardNormal.GetChild(index);
		child.gameObject.SetActive(true);
		child.DOLocalMove(new Vector3(-342f + index * 44, 0f, 0f), 0.5f);
		Transform childS = cardNormalS.GetChild(index);
		childS.gameObject.SetActive(true);
		childS.DOLocalMove(new Vector3(-455f + index * 70, 0f, 0f), 0.5f);
	}
	/// <summary>
	/// Shows the play, hint and pass buttons and their holders in both layouts, the same as
	/// SetBtnFalse.
	/// </summary>
	public void RemoveCardWithTrue()
	{
		play.gameObject.SetActive(true);
		hint.gameObject.SetActive(true);
		pass.gameObject.SetActive(true);
		BtnS.SetActive(true);
		playS.gameObject.SetActive(true);
		hintS.gameObject.SetActive(true);
		passS.gameObject.SetActive(true);
		BtnSS.SetActive(true);
	}
}

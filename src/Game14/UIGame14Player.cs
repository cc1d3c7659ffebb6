/*
 * Drives one seat's widget at a four-seat card table: the sit button for an empty seat, the seated
 * player's head, name and chips, a turn countdown fill, the face-down deal animation, up to five
 * played cards or a pass marker, the end-of-hand coin badge, and the tweens that walk the widget
 * around the seats. The UIGame14Root singleton supplies seat sprites, seat transforms, card
 * sprites and arrow sprites. It is also called back when a played-card tween lands or when the
 * local player's head tween ends. Three seat fields share the work: mCurPosition is the seat
 * number shown, selfSit is where a walk starts, and mySelfSit is the home seat that the walks and
 * position resets copy back into selfSit. Many public methods are one-line aliases that forward to
 * another member, so either name runs the same code.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game14 {
public class UIGame14Player : MonoBehaviour {
/// <summary>
/// Seat number for display; -1 means no seat, and every SitNum lookup adds one, so -1 reads
/// SitNum[0] and any value below -1 would index out of range.
/// </summary>
[HideInInspector]public int mCurPosition = -1;
	[SerializeField]
	Image					head;
	[SerializeField]
	Button					sit;
	[SerializeField]
	Image					time;
	[SerializeField]
	Text					coin;
	[SerializeField]
	Text					playerName;
	[SerializeField]
	GameObject				pass;
	[SerializeField]
	GameObject				singleCard;
	[SerializeField]
	GameObject				doubleCard;
	[SerializeField]
	GameObject				fiveCard;
	/// <summary>
	/// Set by DealCard when a member sits and cleared on leave or clear. While set, ShowOrHiden
	/// keeps the sit button hidden, and the walk and reset code hide the seat-number plate.
	/// </summary>
	[HideInInspector]public bool				isHavePop;
	[SerializeField]
	GameObject				seatParent;
	[SerializeField]
	GameObject				waitImg;
	[SerializeField]
	Image					sitTableNum;
	[SerializeField]
	Image					sitNameNum;
	[SerializeField]
	Sprite[]				numImg;
	/// <summary>
	/// Seat the widget currently stands at. The seat walks start from it, and a negative value
	/// makes them return at once.
	/// </summary>
	[HideInInspector]public int					selfSit = -1;
	[SerializeField]
	Transform				cardNormal;
	[SerializeField]
	Vector3					Endpoint;
	[SerializeField]
	Vector3					EndpointS;
	/// <summary>
	/// Cards left in hand; ClearPlayerState restores it to 13.
	/// </summary>
	[HideInInspector]public int					myCardNum = 13;
	[SerializeField]
	GameObject				CardNum;
	[SerializeField]
	Transform				mPlayerPosition;
	[SerializeField]
	Text					myBet;
	[SerializeField]
	Image					Arrow;
	[SerializeField]
	GameObject				ImgCoin;
	[SerializeField]
	GameObject				winEffect;
	[SerializeField]
	GameObject				myDataOBj;
	[SerializeField]
	Button					mHeadButton;

	enPlayerMode mMode;
	/// <summary>
	/// Index of the next face-down child of cardNormal to deal; the clear methods reset it to 0.
	/// </summary>
	int              dealCardNum;
	string                  mHead = "0";
	ClientProto.RoomMember  mRoomMember = new ClientProto.RoomMember();
	int                     mRoomId;
	string                  mID = string.Empty;
	string                  mName = string.Empty;
	long                    mCurMoney;
	[SerializeField]
	UIGame14Talk            mTalk;
	[SerializeField]
	GameObject arrow;
	/// <summary>
	/// Total time of a seat walk, split evenly across the transforms in the walk path.
	/// </summary>
	float                   PLAYER_MOVE_TIME = 1.0f;
	Vector3 headTarget = new Vector3(47, -90, 0);
	/// <summary>
	/// Declared as Vector2, so the z of this Vector3 is dropped; it is written to anchoredPosition
	/// when the head tween to headTarget ends.
	/// </summary>
	Vector2 headRecive = new Vector3(480, 8, 0);

	Vector3 headTargetS = new Vector3(197, -790, 0);
	Vector3 headReciveS = new Vector3(495, -581, 0);
    /// <summary>
    /// Home seat recorded by InitData and copied back into selfSit after each walk or position
    /// reset.
    /// </summary>
    int mySelfSit = -1;
	private float countD;
	private float originalTime;
	private bool gameStar;
	private bool isGaming;
	/// <summary>
	/// Starts or stops the turn countdown. Both times arrive in milliseconds and are divided as
	/// integers before being stored as floats, so 15500 becomes 15 seconds. Each call also hides
	/// the pass marker and all five played-card slots.
	/// </summary>
	public void	SetLeftTime( bool isUse,int time = 0,int Rudetime = 0) {
		arrow.SetActive(isUse);
		countD = Rudetime / 1000;
		originalTime = time / 1000;
		Debug.Log("当前的时间显示   位置为"+mCurPosition);
		this.time.gameObject.SetActive(isUse);
		gameStar = isUse;
		SetPlayPass (false);
		SetPlayPassAll (false);
	}
	public void ShowLeftTime(bool isUse,int time = 0,int Rudetime = 0) {
		SetLeftTime (isUse, time, Rudetime);
	}
	void SetCountDonw() {
		if(gameStar) {
			countD -= Time.deltaTime;
			// Fill is remaining time over full time: with time 20000 and Rudetime 15000 the ring
			// starts at 15/20 = 0.75 and empties as countD falls each frame.
			time.GetComponent<Image>().fillAmount = countD/originalTime;
			// When time runs out the flag drops, so later frames stop touching the fill.
			if(countD <= 0) {
				gameStar = false;
				countD = 0;
			}
		}
	}
	void CountDown() {
		SetCountDonw ();
	}
	void UpdateCountDown() {
		SetCountDonw ();
	}
	/// <summary>
	/// The only per-frame hook; the countdown advances here by frame time.
	/// </summary>
	void Update() {
		SetCountDonw ();
	}
	/// <summary>
	/// Plays a sound and opens the profile page with mRoomMember. That member holds only the name,
	/// icon and chips copied in DealCard, plus the chip total written by SetGoldMyBeginGame.
	/// </summary>
	void ProfilePageCallback() {
		Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume (mt.xs);
		GameObject go = PageManager.baw(PageManager.ut, mr.xh);
		if (go != null) {
			Game14ProfilePage p = go.GetComponent<Game14ProfilePage> ();
			if (p != null) {
				p.ShowPlayerInfo (mRoomMember, 0);
			}
		}
	}
	void OpenProfilePage() {
		ProfilePageCallback ();
	}
	//清除所有玩家手牌（）
	public void SetPlayPassAll(bool v,int[] imgCard = null){
		
		// With a card list, only the first imgCard.Length slots get a sprite and visibility v, and
		// slots past the list keep their state. Without a list, all five slots are toggled.
		if (imgCard != null) {
			for(int i = 0;i < imgCard.Length;i++){
				fiveCard.transform.GetChild (i).GetComponent<Image> ().sprite = UIGame14Root.GetInstance ().GetCardSprite(imgCard [i]);
				fiveCard.transform.GetChild (i).gameObject.SetActive(v);
			}


		}else{
			for(int i = 0;i < 5;i++){
				fiveCard.transform.GetChild (i).gameObject.SetActive(v);
			}
		}
	}
	public void SetPlayPassCards(bool v,int[] imgCard){
		SetPlayPassAll (v, imgCard);
	}
	public void SetPlayPass(bool v){
		pass.SetActive (v);
	}
	public void SetPass(bool v){
		SetPlayPass (v);
	}

	//庄位置坐标
	public void SetSitPlayerInfoBanker(int mCurSitNum = -1,int mCardSitNum = -1){
		// Hides the seated panel, records both seat values and places the widget. A mCurSitNum of
		// -1 keeps it at mPlayerPosition; any other value uses the root's seat transform for
		// mCardSitNum.
		seatParent.SetActive (false);
		mCurPosition = mCurSitNum;
		sitTableNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		sitNameNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		selfSit = mCardSitNum;
		this.transform.position = mCurSitNum == -1 ? mPlayerPosition.position :UIGame14Root.GetInstance().SitPosItem (mCardSitNum).position;
		Debug.Log (mCurSitNum+"    "+mCardSitNum);
	}
	public void SetSitPlayerInfo(int mCurSitNum = -1,int mCardSitNum = -1){
		SetSitPlayerInfoBanker (mCurSitNum, mCardSitNum);
	}
	public void SetSitPlayerInfoBankerS(int mCurSitNum = -1,int mCardSitNum = -1){
		// Same as SetSitPlayerInfoBanker, but the widget is placed from the root's second set of
		// seat transforms, SitPosSItem.
		seatParent.SetActive (false);
		mCurPosition = mCurSitNum;
		sitTableNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		sitNameNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		selfSit = mCardSitNum;
		this.transform.position = mCurSitNum == -1 ? mPlayerPosition.position :UIGame14Root.GetInstance().SitPosSItem (mCardSitNum).position;
		Debug.Log (mCurSitNum+"    "+mCardSitNum);
	}
	public void SetSitPlayerInfoS(int mCurSitNum = -1,int mCardSitNum = -1){
		SetSitPlayerInfoBankerS (mCurSitNum, mCardSitNum);
	}
	//更新玩家发牌数量
	public void UpdatePlayerCard(int num){
		// Shows the remaining-card count as digit sprites from numImg. Two digits use doubleCard
		// for the units, with its Card child fixed to numImg[1] as the tens digit, so 13 shows
		// numImg[1] then numImg[3] and only 10 to 19 fit. One digit uses singleCard: 7 shows
		// numImg[7], but 1 maps to numImg[10].
		myCardNum = num;
		CardNum.SetActive (true);
		if(num >= 10){
			singleCard.SetActive (false);
			doubleCard.SetActive (true);
			doubleCard.GetComponent <Image> ().sprite = numImg [num % 10];
			doubleCard.transform.Find ("Card").GetComponent <Image> ().sprite = numImg [1];
		}else {
			singleCard.SetActive (true);
			doubleCard.SetActive (false);
			if((num % 10) == 1){
				singleCard.GetComponent <Image> ().sprite = numImg [10];
			}else{
				singleCard.GetComponent <Image> ().sprite = numImg [num % 10];
			}
		}	
	}
	//更新游戏桌号和昵称座位
	public void UpdateTableNum(int mkd){
		// Sets the Image child of both number plates, not the plates themselves, then shows the
		// table-number plate.
		sitTableNum.transform.Find ("Image").GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mkd+1];
		sitNameNum.transform.Find ("Image").GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mkd+1];
		sitTableNum.gameObject.SetActive (true);
	}
	public void UpdateSitNum(int mkd){
		UpdateTableNum (mkd);
	}
	void onMenuClick_ShowDataPanel ()
	{
		// Same flow as OnMenuClick_HeadSit. It reads the small stake from the room's JSON,
		// refreshes mCurMoney from the login account and opens the buy-in page for this seat. Only
		// when a page object comes back does it send CMD_OPEN_INPUT_MONEY for game 14 and seat
		// mCurPosition.
		ClientProto.SC_CMD_ROOM_ENTER_body LobbyBody = Singleton<LobbyManager>.GetInstance ().RoomEnterBody();
		ClientProto.FixRoomInfo data = LobbyBody.roomInfo;
		Big2Proto.FixRoomBig2Info fixPrivate = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info> (data.fixRoomPrivate);

		mCurMoney = Singleton<LoginManager>.GetInstance ().mAccountBaseInfo.coin;
		Debug.Log("当前我的钱为++++++++++++++"+mCurMoney);
		GameObject go = PageManager.baw(PageManager.ux, mr.xh);
		if (go != null) {
			UIGame14BuyIn uIGameBuyIn = go.GetComponent<UIGame14BuyIn> ();
			if (uIGameBuyIn != null) {
				uIGameBuyIn.meb_VisbleSelf (mCurMoney, fixPrivate.smallStake, LobbyBody.roomid, mCurPosition);
			}
			ClientProto.CS_OPEN_INPUT_MONEY body = new ClientProto.CS_OPEN_INPUT_MONEY ();
			body.cmd = (int)ClientProto.CommandId.CMD_OPEN_INPUT_MONEY;
			body.gameid = "14";
			body.sitNum = mCurPosition;
			string bodyData = JsonUtility.ToJson (body);
			NetWorkManager.Send (bodyData);
		}
	}
    //重置发牌数
    public void ResetCardNum(){
		// Hides every face-down card child and returns it to its origin, so the next
		// DealPlayerCard starts again at the first child; it also turns doubleCard on.
		doubleCard.SetActive (true);
		dealCardNum = 0;
		for (int i = 0; i < cardNormal.childCount; i++) {
			cardNormal.GetChild (i).gameObject.SetActive (false);
			cardNormal.GetChild (i).localPosition = new Vector3 (0, 0, 0);
		}
	}
	public void ClearDealCard(){
		ResetCardNum ();
	}
	//座下玩家发牌，这个地方需要判断第几个玩家
	public void DealCard(ClientProto.RoomMember roomMember,bool isGrabFriend,ClientProto.SC_CMD_ROOM_SITDOWN_body body = null){
		// Fills the seat with a seated member: name, head sprite from the icon string (int.Parse
		// throws on a non-numeric icon), chip text and the fields kept for the profile page. It
		// marks the seat occupied, hides the sit button and the number plate, clears played cards
		// through HideMyData, and passes isGaming's inverse to SetPlayerState. body is not read.
		playerName.text = roomMember.name;
		Debug.LogError ("Player:"+gameObject.name);
		head.gameObject.SetActive (true);
		mHead = roomMember.icon;
		head.sprite = PageManager.baz(int.Parse(roomMember.icon));
		sit.gameObject.SetActive (false);
		seatParent.SetActive (true);
		isHavePop = true;
		mID = roomMember.id;
		mName = roomMember.name;
		mRoomMember.name = roomMember.name;
		mRoomMember.icon = roomMember.icon;
		mRoomMember.jetton = roomMember.jetton;
		mCurMoney = roomMember.jetton;
		coin.text = CoinFormat.Grouped(roomMember.jetton);
		HideMyData (true);
		sitTableNum.transform.parent.gameObject.SetActive (false);
		SetPlayerState (isGrabFriend);
	}
	public void SitDownPlayer(ClientProto.RoomMember roomMember,bool isGrabFriend,ClientProto.SC_CMD_ROOM_SITDOWN_body body = null){
		DealCard (roomMember, isGrabFriend, body);
	}
	public string isHavePlayerName(){
		return mName;
	}
	void ShowHead(float time){
		// Tweens to headTargetS and then snaps to headReciveS, the same path as SetMoveS.
		transform.DOLocalMove (headTargetS, time).OnComplete (Player_DoTweenCompleteS);
	}
	private void Player_DoTweenComplete()
	{
		// Completion of the tween to headTarget. It reads the account and the game status from the
		// room-enter JSON, snaps the anchored position to headRecive, and lets the root refresh
		// the game status.
		ClientProto.AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance ().GetAccountBaseInfo ();
		ClientProto.SC_CMD_ROOM_ENTER_body LobbyBody = Singleton<LobbyManager>.GetInstance ().RoomEnterBody();
		ClientProto.FixRoomInfo data = LobbyBody.roomInfo;
		Big2Proto.FixRoomBig2Info fixPrivate = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info> (data.fixRoomPrivate);
		Big2Proto.SC_SUBS_GAME_STATUS gameStatus = fixPrivate.gameStatus;
		GetComponent<RectTransform> ().anchoredPosition = headRecive;
		UIGame14Root.GetInstance ().UpdateGameStatus (accountInfo, gameStatus);
	}
	public void ShowML(bool v){
		winEffect.SetActive (v);
	}
	void Player_DoTweenCompleteS()
	{

		this.transform.localPosition =  headReciveS;
	}
	//设置玩家出牌
	public void SetPlayerCard(int[] imgCard ,int cardNum){
		// Stores the new hand count, then shows the played cards. When selfSit is 1 the row fills
		// from the right: for three cards, children 4, 3 and 2 are shown, card 0 goes to child 4
		// and card 2 to child 2. Other seats fill from child 0. One card fits per child, five in
		// all. A null list returns before the count display is refreshed.
		myCardNum = cardNum;
		if (imgCard == null) {
			return;
		}
		//自己出牌方式
		if(selfSit==1){
			for(int i = 4;i>=5-imgCard.Length;i--)
			{
				fiveCard.transform.GetChild (i).gameObject.SetActive(true);
			}
			for(int i = 0;i<imgCard.Length;i++){
				UnityEngine.Debug.Log("玩家出的牌："+imgCard[i]);
				fiveCard.transform.GetChild (4-i).GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().GetCardSprite(imgCard [i]);
			}
		}else{
			//别人出牌方式
			for(int i = 0 ; i < imgCard.Length ; i++){
				fiveCard.transform.GetChild (i).gameObject.SetActive(true);
			}	
			for(int i = 0;i < imgCard.Length;i++){
				UnityEngine.Debug.Log("玩家出的牌："+imgCard[i]);
				fiveCard.transform.GetChild (i).GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().GetCardSprite(imgCard [i]);
			}		
		}
		//出牌动画
		fiveCard.transform.localPosition = new Vector3(fiveCard.transform.localPosition.x, fiveCard.transform.localPosition.y, -300);
		// The row was pushed to z -300; tweening it back to 0 over 0.1 s ends in CloseSelf, which
		// notifies the root through SitDownForDown.
		fiveCard.transform.DOLocalMoveZ (0, 0.1f).OnComplete (CloseSelf);
		UpdatePlayerCard (myCardNum);
	}
	public void SetPlayerCardOnly(int cardNum){
		myCardNum = cardNum;
		CardNum.SetActive (true);
		if(cardNum >= 10){
			singleCard.SetActive (false);
			doubleCard.SetActive (true);
			doubleCard.GetComponent <Image> ().sprite = numImg [cardNum % 10];
			doubleCard.transform.Find ("Card").GetComponent <Image> ().sprite = numImg [1];
		}else {
			singleCard.SetActive (true);
			doubleCard.SetActive (false);
			if((cardNum % 10) == 1){
				singleCard.GetComponent <Image> ().sprite = numImg [10];
			}else{
				singleCard.GetComponent <Image> ().sprite = numImg [cardNum % 10];
			}
		}	

	}
	//设置玩家出牌
	public void SetPlayerPlayCard(int[] imgCard,int cardNum){
		// Same body as SetPlayerCard, including the right-to-left fill for selfSit 1 and the z
		// tween.
		myCardNum = cardNum;
		if (imgCard == null) {
			return;
		}
		//自己出牌方式
		if(selfSit==1){
			for(int i = 4;i>=5-imgCard.Length;i--)
			{
				fiveCard.transform.GetChild (i).gameObject.SetActive(true);
			}
			for(int i = 0;i<imgCard.Length;i++){
				UnityEngine.Debug.Log("玩家出的牌："+imgCard[i]);
				fiveCard.transform.GetChild (4-i).GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().GetCardSprite(imgCard [i]);
			}
		}else{
			//别人出牌方式
			for(int i = 0 ; i < imgCard.Length ; i++){
				fiveCard.transform.GetChild (i).gameObject.SetActive(true);
			}
			for(int i = 0;i < imgCard.Length;i++){
				UnityEngine.Debug.Log("玩家出的牌："+imgCard[i]);
				fiveCard.transform.GetChild (i).GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().GetCardSprite(imgCard [i]);
			}		
		}
		//出牌动画
		fiveCard.transform.localPosition = new Vector3(fiveCard.transform.localPosition.x, fiveCard.transform.localPosition.y, -300);
		fiveCard.transform.DOLocalMoveZ (0, 0.1f).OnComplete (CloseSelf);
		UpdatePlayerCard (myCardNum);
	}
	//设置玩家出牌状态/等待状态
	public void SetPlayer(Big2Proto.ChairStatus body){
		// Applies a chair snapshot. Played cards, or the pass marker when the list is empty, are
		// shown only while playing and not Waitting. The card count is refreshed whenever the
		// player is playing. isGaming always follows isPlaying and later decides whether CardNum
		// and seatParent show after a walk.
		int imgNum = body.playCardList.Length;
		if (body.isPlaying) {
			if (body.playerAction != ClientProto.EPLAYER_ACTION.Waitting) {
				if (imgNum > 0) {
					SetPlayPassAll (true, body.playCardList);
				} else {
					SetPlayPassAll (false);
					SetPlayPass (true);
				}
			}else{
				Debug.Log("等待出牌");
			}
			UpdatePlayerCard(body.cardCount);
		}
		isGaming = body.isPlaying;

	}
	public void UpdateChairStatus(Big2Proto.ChairStatus body){
		SetPlayer (body);
	}
	//玩家离开
	public void PlayerLeaveToSitOhter(){
		// Empties the seat. The sit button returns only in watch mode, the number plate is shown
		// again and the head id goes back to "0". Chips, id, name and dealt cards stay as they
		// were; ClearPlayerState resets those.
		isHavePop = false;
		head.gameObject.SetActive (false);
		seatParent.SetActive (false);
		if (mMode == enPlayerMode.enPlayerMode_Watch)
			sit.gameObject.SetActive (true);
		winEffect.SetActive (false);
		sitTableNum.transform.parent.gameObject.SetActive (true);
		mHead = "0";
	}
	public void PlayerLeave(){
		PlayerLeaveToSitOhter ();
	}
	/// <summary>
	/// Overload with a duration: tweens to headTarget like SetMove and ends in the parameterless
	/// completion.
	/// </summary>
	void Player_DoTweenComplete(float time)
	{
		transform.DOLocalMove (headTarget, time).OnComplete (Player_DoTweenComplete);
	}
	//游戏开始后玩家的金币变化的显示
	public void SetGoldMyBeginGame(int coinNum,int OtherCoinNum){
		// Shows a hand result. A negative coinNum picks Arrows[1]; zero or more picks Arrows[0]
		// and lights the win effect. OtherCoinNum becomes the stored chip total. After 0.1 s,
		// ReciveGold lays out the badge and passes OtherCoinNum and mCurMoney to the root's
		// RollNumber.
		myBet.text = coinNum.ToString();
		mRoomMember.jetton = OtherCoinNum;
		if (coinNum < 0) {
			Arrow.sprite = UIGame14Root.GetInstance ().Arrows [1];
		} else {
			Arrow.sprite = UIGame14Root.GetInstance ().Arrows [0];
			ShowML (true);
		}
		StartCoroutine(ReciveGold(true,coinNum,OtherCoinNum,mCurMoney));
	}
	public void SetGoldChange(int coinNum,int OtherCoinNum){
		SetGoldMyBeginGame (coinNum, OtherCoinNum);
	}
	//游戏中的显示
	public void UpdatePlayerInfoMyselfGame(long _myGame2Bet,long _amount,string _name,int icon = 0){
		// Rebuilds the seat for a hand in progress. It sets name, head, bet and chip texts, places
		// ImgCoin at y 35, and picks the arrow by sign, with zero counting as a gain. It shows
		// sitNameNum and hides sitTableNum.
		playerName.text = _name;
		head.sprite = PageManager.baz(icon);
		myBet.text = CoinFormat.Grouped(_myGame2Bet);
		ImgCoin.transform.localPosition = new Vector3 (0, 35, 0);
		ImgCoin.SetActive (true);
		coin.text = CoinFormat.Grouped(_amount);
		if (_myGame2Bet >= 0) {
			Arrow.sprite = UIGame14Root.GetInstance ().Arrows [0];
		} else {
			Arrow.sprite = UIGame14Root.GetInstance ().Arrows [1];
		}
		seatParent.SetActive (true);
		head.gameObject.SetActive (true);
		myDataOBj.SetActive (true);
		sitTableNum.gameObject.SetActive (false);
		sitNameNum.gameObject.SetActive (true);
	}
	public void UpdatePlayerInfoGame(long _myGame2Bet,long _amount,string _name,int icon = 0){
		UpdatePlayerInfoMyselfGame (_myGame2Bet, _amount, _name, icon);
	}
	//初始化玩家数据
	public void InitData(int mix){
		// Sets all three seat fields to mix. The mySelfSit recorded here is what later walks and
		// resets restore into selfSit.
		mCurPosition = mix;
		selfSit = mix;
		mySelfSit = mix;
		sitTableNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mix+1];
		sitNameNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mix+1];
	}
	public void InitSitNum(int mix){
		InitData (mix);
	}
	//清除其他等待玩家
	public void JustClearPlayerOther(){
    	// Stopping coroutines cancels a ReciveGold that is still in its 0.1 s wait, before it
    	// shows the badge. The rest matches SetNoMyselfAndClear.
    	base.StopAllCoroutines();
		isGaming = false;
		pass.SetActive (false);
		SetWaitImg (false);
		ImgCoin.SetActive (false);
		CardNum.SetActive (false);
		ImgCoin.transform.localPosition = new Vector3 (0, 0, 0);
		for(int i = 0;i < 5;i++){
			fiveCard.transform.GetChild (i).gameObject.SetActive (false);
		}
		ShowML (false);
		dealCardNum = 0;
	}
	//玩家位置的设置
	public void UpdatePlayerSitpoint(int mix = -1){
		mCurPosition = mix;
		sitTableNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		sitNameNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];

	}
	public void SetWaitImg(bool b){
		waitImg.SetActive (b);
		// The head needs a child named ImgMask; without one, Find returns null and this line
		// throws.
		head.transform.Find ("ImgMask").gameObject.SetActive (b);
	}
	void ListenClearPlayerData(){
		sit.onClick.RemoveListener (OnMenuClick_HeadSit);
		if (mHeadButton != null) {
			mHeadButton.onClick.RemoveListener (ProfilePageCallback);
		}
	}
    private void Player_ArriveOnComplete()
	{    	
		Player_DoTweenComplete ();
	}
	void Player_ArriveOnCompleteS()
	{
		Player_DoTweenCompleteS ();
	}
	//发牌
	public void DealPlayerCard(bool isbottom){
		// Each call shows the next face-down child and tweens it over 0.5 s to Endpoint when
		// isbottom is true, otherwise to EndpointS. The count display appears only when the
		// thirteenth card lands in the count. Reset dealCardNum before a new deal, because a call
		// past the last child has no child to take.
		cardNormal.GetChild (dealCardNum).gameObject.SetActive (true);
		cardNormal.GetChild (dealCardNum).DOLocalMove (isbottom ? Endpoint : EndpointS, 0.5f);
		dealCardNum++;
		if (dealCardNum == 13) {
			UpdatePlayerCard (dealCardNum);
		}
	}
	public void DealCardAnim(bool isbottom){
		DealPlayerCard (isbottom);
	}

	public string isPlayerMyself(){
		return mName;
	}
	//玩家动画移动完成后显示画面
	public void UpdatePlayerPosition(){
		// Cuts a running walk short. Killing by the id "Move" plus mCurPosition only matches if
		// mCurPosition is unchanged since the walk was built. The kill comes before the snap to
		// the home seat, so the tween cannot move the widget afterwards. The own seat replays the
		// head tween with zero duration.
		StopAllCoroutines ();
		DG.Tweening.DOTween.Kill ("Move" + mCurPosition);
		if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
			SetMove(0f);
		} else {
			seatParent.SetActive (isGaming);
		}
		sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
        this.transform.position =  UIGame14Root.GetInstance().SitPosItem(mySelfSit).position;
		selfSit = mySelfSit;
	}
	public void ResetPlayerPosition(){
		UpdatePlayerPosition ();
	}
	public void UpdatePlayerPositionS(){
		// Same as UpdatePlayerPosition for the SitPosSItem layout and the "MoveS" id, except that
		// running coroutines are left alone.
		DG.Tweening.DOTween.Kill ("MoveS" + mCurPosition);
		if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
			SetMoveS(0f);
		} else {
			seatParent.SetActive (isGaming);
		}
		sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
        this.transform.position =  UIGame14Root.GetInstance().SitPosSItem(mySelfSit).position;
		selfSit = mySelfSit;
	}
	public void ResetPlayerPositionS(){
		UpdatePlayerPositionS ();
	}

	public string GetHead(){
		return mHead;
	}
	public string GetHeadIcon(){
		return GetHead ();
	}
	void UpdateSitForSE(){
	}
	//玩家庄家的旋转复位
	public void UpdatePlayerBanker(){
		// Walks the widget from seat selfSit to the seat whose transform sits at mPlayerPosition.
		// The path scans selfSit up to 3 and then wraps from 0, stopping at the first match. With
		// selfSit 2 and a match at seat 0, the path is seats 2, 3, 0. If no seat matches, all four
		// seats are taken.
		if (selfSit < 0) {
			return;
		}
		List<Transform> t = new List<Transform>();
		bool isDing = false;
		sitTableNum.transform.parent.gameObject.SetActive(false);
		// The loop condition checks isDing, so the matching seat is still added before the scan
		// stops.
		for (int trueSit = selfSit; trueSit < 4 && !isDing; trueSit++) {
			t.Add (UIGame14Root.GetInstance ().SitPosItem (trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		for (int trueSit = 0; trueSit < selfSit && !isDing; trueSit++) {
			t.Add(UIGame14Root.GetInstance().SitPosItem(trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		if (t.Count > 1) {
			// The one-second walk is split per path entry: three entries give about 0.333 s per
			// leg. t[0] is the start seat and is not tweened to.
			float tempTime = PLAYER_MOVE_TIME / t.Count;
			Sequence mySequence = DOTween.Sequence ();
			mySequence.SetId ("Move" + mCurPosition);
			CardNum.SetActive (false);
			winEffect.SetActive (false);
			if (t.Count > 2) {
				for (int i = 1; i < t.Count; i++) {
					int itemindex = i;
					bool isLast = itemindex == t.Count - 1;
					// OnComplete here is set on the whole sequence, not on the leg, and each loop
					// pass replaces it. Only the last pass's callback, where isLast is true, runs,
					// once, when the walk ends.
					mySequence.Append (transform.DOMove (t [itemindex].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
						if (isLast) {
							seatParent.SetActive (true);
							if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
								SetMove (tempTime);
							} else {
								CardNum.SetActive (isGaming);
							}
						}
						sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
					});
				}
			} else {
				mySequence.Append (transform.DOMove (t [1].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
					seatParent.SetActive (true);
					if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum) {
						SetMove (tempTime);
					} else {
                    	CardNum.SetActive (isGaming);
					}
					sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
				}
				);
			}

		}else{
			// Already at the target: the seat shows at once, and the own seat's head tween runs
			// over 1 s.
			seatParent.SetActive (true);
			if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum) {
				SetMove (1.0f);
			} else {
				CardNum.SetActive (isGaming);
			}
			sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
		}
		t.Clear();
		t = null;
		// Restores the home seat so the next walk starts from it.
		selfSit = mySelfSit;
	}
	public void UpdatePlayerBankerS(){
		if (selfSit < 0) {
			return;
		}
		// Same walk over the SitPosSItem transforms with the id "MoveS". It also shows myDataOBj
		// according to occupancy and hides the number plate until the walk ends.
		myDataOBj.SetActive (isHavePop);
		sitTableNum.transform.parent.gameObject.SetActive (false);
		List<Transform> t = new List<Transform> ();
		bool isDing = false;
		for (int trueSit = selfSit; trueSit < 4 && !isDing; trueSit++) {
			t.Add (UIGame14Root.GetInstance ().SitPosSItem (trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		for (int trueSit = 0; trueSit < selfSit && !isDing; trueSit++) {
			t.Add (UIGame14Root.GetInstance ().SitPosSItem (trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		if (t.Count > 1) {
			float tempTime = PLAYER_MOVE_TIME / t.Count;
			Sequence mySequence = DOTween.Sequence ();
			mySequence.SetId ("MoveS" + mCurPosition);
			CardNum.SetActive (false);
			winEffect.SetActive (false);
			if (t.Count > 2) {
				for (int i = 1; i < t.Count; i++) {
					int itemindex = i;
					bool isLast = itemindex == t.Count - 1;
					mySequence.Append (transform.DOMove (t [itemindex].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
						sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
						if (isLast) {
							seatParent.SetActive (true);
							if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
								SetMoveS (tempTime);
							} else {
								CardNum.SetActive (isGaming);
							}
						}
					});
				}
			} else {
				mySequence.Append (transform.DOMove (t [1].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
					sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
					seatParent.SetActive (true);
					if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
						// For a two-entry path each leg is 0.5 s, so the head tween here takes 0.4
						// s.
						SetMoveS (tempTime - 0.1f);
					} else {
						CardNum.SetActive (isGaming);
					}				
				}
				);
			}

		}else{
			seatParent.SetActive (true);
			sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
			if (mCurPosition == UIGame14Root.GetInstance ().mCurSitNum) {
				SetMoveS (0.9f);
			} else {
				CardNum.SetActive (isGaming);
			}
		}
		t.Clear();
		t = null;
		selfSit = mySelfSit;
	}
	public void InitSitDataS(){
		UpdatePlayerBankerS ();
	}

	public void ClearPlayerState ()
	{
		// Full reset to an empty seat: hides head, badge, pass, mask, timer, played and dealt
		// cards, resets the deal index, empties id and name, and sets myCardNum back to 13. It
		// does not stop coroutines or tweens, and it leaves mHead, mRoomMember and the sit button
		// as they were.
		head.gameObject.SetActive(false);
		ImgCoin.SetActive(false);
		pass.SetActive(false);
		SetWaitImg(false);
		time.gameObject.SetActive(false);
		ImgCoin.transform.localPosition = new Vector3(0, 0, 0);
		for(int i = 0;i < 5;i++){
			fiveCard.transform.GetChild(i).gameObject.SetActive(false);
		}
		isHavePop = false;
		CardNum.SetActive(false);
		myDataOBj.SetActive(false);
		winEffect.SetActive(false);
		dealCardNum = 0;
		for(int i = 0;i < cardNormal.childCount;i++){
			cardNormal.GetChild(i).gameObject.SetActive(false);
			cardNormal.GetChild(i).localPosition = new Vector3(0, 0, 0);
		}
		mID = string.Empty;
		mName = string.Empty;
		myCardNum = 13;
	}
	public void ClearPlayer(){
		ClearPlayerState ();
	}

	public void InitSitData(){
		// Same walk as UpdatePlayerBanker, over SitPosItem with the id "Move".
		if (selfSit < 0) {
			return;
		}
		List<Transform> t = new List<Transform>();
		bool isDing = false;
		sitTableNum.transform.parent.gameObject.SetActive(false);
		for (int trueSit = selfSit; trueSit < 4 && !isDing; trueSit++) {
			t.Add (UIGame14Root.GetInstance ().SitPosItem (trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		for (int trueSit = 0; trueSit < selfSit && !isDing; trueSit++) {
			t.Add(UIGame14Root.GetInstance().SitPosItem(trueSit));
			if (t [t.Count - 1].position == mPlayerPosition.position) {
				isDing = true;
			}
		}
		if (t.Count > 1) {
			float tempTime = PLAYER_MOVE_TIME / t.Count;
			Sequence mySequence = DOTween.Sequence ();
			mySequence.SetId ("Move" + mCurPosition);
			CardNum.SetActive (false);
			winEffect.SetActive (false);
				if (t.Count > 2) {
				for (int i = 1; i < t.Count; i++) {
					int itemindex = i;
					bool isLast = itemindex == t.Count - 1;
					mySequence.Append (transform.DOMove (t [itemindex].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
						if (isLast) {
							seatParent.SetActive (true);
							if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum) {
								SetMove (tempTime);
							} else {
								CardNum.SetActive (isGaming);
							}
						}
						sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
					});
				}
			} else {
				mySequence.Append (transform.DOMove (t [1].position, tempTime).SetEase (Ease.Linear)).OnComplete (delegate {
					seatParent.SetActive (true);
					if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum) {
						SetMove (tempTime);
					} else {
                    	CardNum.SetActive (isGaming);
					}
					sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
				}
				);
			}

		}else{
			seatParent.SetActive (true);
			if (mCurPosition == UIGame14Root.GetInstance().mCurSitNum) {
				SetMove (1.0f);
			} else {
				CardNum.SetActive (isGaming);
			}
			sitTableNum.transform.parent.gameObject.SetActive (!isHavePop);
		}
		t.Clear();
		t = null;
		selfSit = mySelfSit;
	}
	public void ShowNormalPlayer(bool v){
		winEffect.SetActive (v);
	}
	void SetMove (float time)
	{
		// Used only for the seat matching the root's mCurSitNum: tweens the local position to
		// headTarget, and the completion snaps it and refreshes game status.
		transform.DOLocalMove (headTarget, time).OnComplete (Player_DoTweenComplete);
	}
	private static void CloseSelf ()
	{
		// Static because it only calls the root, so every seat shares the same played-card
		// callback.
		UIGame14Root.GetInstance().SitDownForDown();
	}
	private static void CloseSelfS ()
	{
		CloseSelf ();
	}
	void SetMoveS (float time)
	{
		// The S-layout head tween, ending in the snap to headReciveS.
		transform.DOLocalMove (headTargetS, time).OnComplete (Player_DoTweenCompleteS);
	}
	//显示玩家状态的位置
	public void SetPlayerState(bool v){
		// True marks the player as waiting: the mask is shown and isGaming is cleared, so walks
		// keep CardNum hidden.
		SetWaitImg (v);
		isGaming = !v;
	}
	public void SetWaitState(bool v){
		SetPlayerState (v);
	}
	//游戏开始后玩家的金币变化的显示
	private IEnumerator ReciveGold(bool showGold,long coinNum,long OtherCoinNum,long amount = 0){
		yield return new WaitForSeconds (0.1f);
		ImgCoin.SetActive (showGold);
		myBet.transform.localPosition = new Vector3 (0, 0, 0);
		myBet.text = CoinFormat.Grouped(coinNum);
		// The badge is sized from the text width. With preferredWidth 80 it becomes 140 by 25, the
		// coin icon sits at x -36 and the arrow at x -60, and the text is shifted 20 to the right.
		float temp = myBet.preferredWidth;
		myBet.transform.localPosition = new Vector3 (myBet.transform.localPosition.x + 20, myBet.transform.localPosition.y, 0);
		ImgCoin.GetComponent <RectTransform> ().sizeDelta = new Vector2 (temp + 60, 25);
		ImgCoin.transform.Find ("Image").localPosition = new Vector3 (-(temp/2-4), 0, 0);
		ImgCoin.transform.Find ("ImgArrow").localPosition = new Vector3 (-(temp/2+20), 0, 0);
		// The badge rises to y 40 over 1 s, then the root rolls the coin text using OtherCoinNum
		// and amount.
		ImgCoin.transform.DOLocalMoveY (40, 1.0f).OnComplete (delegate {
			UIGame14Root.GetInstance().RollNumber(OtherCoinNum,coin,false,true, null, amount, false, 0.5f);
		});
	}
	private IEnumerator ReciveGoldS(bool showGold,long coinNum,long OtherCoinNum,long amount = 0){
		// Returns the same enumerator as ReciveGold, so starting either one behaves the same.
		return ReciveGold (showGold, coinNum, OtherCoinNum, amount);
	}
	//游戏开始后需要清除的数据
	public void SetNoMyselfAndClear(){
		// Clears per-hand visuals only. Seat, name, chips and head stay, and a pending ReciveGold
		// is cancelled.
		StopAllCoroutines ();
		isGaming = false;
		pass.SetActive (false);
		SetWaitImg (false);
		ImgCoin.SetActive (false);
		CardNum.SetActive (false);
		ImgCoin.transform.localPosition = new Vector3 (0, 0, 0);
		for(int i = 0;i < 5;i++){
			fiveCard.transform.GetChild (i).gameObject.SetActive (false);
		}
		ShowML (false);
		dealCardNum = 0;
	}
	//玩家打开的时候界面
	void OnMenuClick_HeadSit(){
		// Sit-button handler. It opens the buy-in page for this seat with the account coins and
		// the room's small stake, and only when a page object comes back it sends
		// CMD_OPEN_INPUT_MONEY for game 14 and seat mCurPosition.
		ClientProto.SC_CMD_ROOM_ENTER_body LobbyBody = Singleton<LobbyManager>.GetInstance ().RoomEnterBody();
		ClientProto.FixRoomInfo data = LobbyBody.roomInfo;
		Big2Proto.FixRoomBig2Info fixPrivate = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info> (data.fixRoomPrivate);

		mCurMoney = Singleton<LoginManager>.GetInstance ().mAccountBaseInfo.coin;
		Debug.Log("当前我的钱为++++++++++++++"+mCurMoney);
		GameObject go = PageManager.baw(PageManager.ux, mr.xh);
		if (go != null) {
			UIGame14BuyIn uIGameBuyIn = go.GetComponent<UIGame14BuyIn> ();
			if (uIGameBuyIn != null) {
				uIGameBuyIn.meb_VisbleSelf (mCurMoney, fixPrivate.smallStake, LobbyBody.roomid, mCurPosition);
			}
			ClientProto.CS_OPEN_INPUT_MONEY body = new ClientProto.CS_OPEN_INPUT_MONEY ();
			body.cmd = (int)ClientProto.CommandId.CMD_OPEN_INPUT_MONEY;
			body.gameid = "14";
			body.sitNum = mCurPosition;
			string bodyData = JsonUtility.ToJson (body);
			NetWorkManager.Send (bodyData);
		}
	}
	void ListenPlayerData(){
		// Makes the same subscriptions as OnEnable; ListenClearPlayerData removes them.
		sit.onClick.AddListener (OnMenuClick_HeadSit);
		if (mHeadButton != null) {
			mHeadButton.onClick.AddListener (ProfilePageCallback);
		}
	}


	public void UpdatePlayerInfo(int mix = -1){
		mCurPosition = mix;
		sitTableNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
		sitNameNum.GetComponent <Image> ().sprite = UIGame14Root.GetInstance ().SitNum [mCurPosition+1];
	}
	public void SetWaitImgNun(bool b){
		waitImg.SetActive (b);
		head.transform.Find ("ImgMask").gameObject.SetActive (b);
	}
	private void Start ()
	{
	}
	void OnEnable(){
		// Listeners are added here and removed in OnDisable, so each enable leaves one
		// subscription per button. mHeadButton may be unassigned and is skipped when null.
		sit.onClick.AddListener (OnMenuClick_HeadSit);
		if (mHeadButton != null) {
			mHeadButton.onClick.AddListener (ProfilePageCallback);
		}
	}
	public string GetId(){
		return mID;
	}
	public string GetPlayerId(){
		return GetId ();
	}
	void OnDisable(){
		sit.onClick.RemoveListener (OnMenuClick_HeadSit);
		if (mHeadButton != null) {
			mHeadButton.onClick.RemoveListener (ProfilePageCallback);
		}
	}
	public void SetSitState(bool v){
		// Shows or hides the sit button, then clears the seat fully whatever v is.
		sit.gameObject.SetActive (v);
		ClearPlayerState ();
	}
	public void SetSitShow(bool v){
		SetSitState (v);
	}
	public void ShowOrHiden(enPlayerMode playerMode){
		// The sit button shows only in watch mode on an empty seat. mMode is kept so that
		// PlayerLeave can apply the same rule later.
		mMode = playerMode;
		if (mMode == enPlayerMode.enPlayerMode_Watch && !isHavePop)
			sit.gameObject.SetActive (true);
		else {
			sit.gameObject.SetActive (false);
		}
	}
	public void SetPlayerMode(enPlayerMode playerMode){
		ShowOrHiden (playerMode);
	}
	public void HideMyData(bool v){
		SetPlayPassAll (false);
		// v sets myDataOBj's visibility; every call hides all five played-card slots first.
		myDataOBj.SetActive (v);
	}
	public void ShowMyData(bool v){
		HideMyData (v);
	}
	public void ShowSitTableNum(bool v){
		sitTableNum.transform.parent.gameObject.SetActive (v);
	}
	public void SetSitTableNumActive(bool v){
		ShowSitTableNum (v);
	}
	public void ShowArrow(bool v){
		arrow.SetActive (v);
	}
	public void SetArrow(bool v){
		ShowArrow (v);
	}
	public void ShowTalk(bool v,string text,Sprite[] sprites){
		// Forwards to the seat's talk bubble component.
		mTalk.ShowTalk (v, text, sprites);
	}
	public void SetTalk(bool v,string text,Sprite[] sprites){
		ShowTalk (v, text, sprites);
	}
}
}

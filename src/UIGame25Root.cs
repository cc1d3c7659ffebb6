/*
 * Runs the client side of a slot round with three symbol reels and a separate multiplier reel, and
 * keeps two parallel sets of UI widgets (the plain fields and their S-suffixed twins) in step.
 * MyStart subscribes to network events, and sendReadyInfo loads bet options, line layouts, odds
 * and player or audience mode from the lobby's room data. A round runs SendGameStart, then the
 * start reply (_onceHandlerStartGame sets reel results and win lines), then an optional
 * StopGameOper hold and its reply (_onceHandleGameOver), then OnScrollEnd with "SVEnd", then the
 * _ShowResult coroutine, which animates each winning line and the balance and chains the next
 * start when AutoPlay is on. mLogicSeq pairs requests with replies, and a gap forces a reconnect.
 * While cycleAni is set, Update keeps replaying the win lines through _CycleShowWinLines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LormelixProto;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class UIGame25Root : MonoBehaviour
{
    /// <summary>
    /// Title sprites for the result banner; _ShowResult uses index 0 for multipliers 1 to 3, index
    /// 1 for 5, and index 2 for 10 or 15.
    /// </summary>
    [SerializeField]
	Sprite[] winImg;//结果
    [SerializeField]
	public Sprite[] m_BothScrollIcon;
    /// <summary>
    /// Indexed by the landing multiplier slot 0 to 5 (multipleN[1]) to skin child 9 of both result
    /// trees; m_Multiple is indexed the same way for the number image on that child.
    /// </summary>
    [SerializeField]
	public Sprite[] m_Gem;
    [SerializeField]
	public Sprite[] m_Multiple;
    /// <summary>
    /// Eight animation frames per symbol, stored back to back: symbol s uses entries s*8 through
    /// s*8+7, so symbol 2 uses entries 16 to 23.
    /// </summary>
    [SerializeField]
	public Sprite[] mAllSmallImage;
    /// <summary>
    /// Frame set used in place of mAllSmallImage for any result symbol of 7 or above, played at 13
    /// fps.
    /// </summary>
    [SerializeField]
	public Sprite[] laoTouImage;
    /// <summary>
    /// Index 1 shows on both stop buttons while AutoPlay is on and index 0 otherwise; see
    /// CheckAutoBtnStatus.
    /// </summary>
    [SerializeField]
	public Sprite[] autoSpin;//自动
    [SerializeField]
	Text myName;//user名字
    [SerializeField]
	Text myMoney;//金额
    [SerializeField]
	Text peride;//局数
    [SerializeField]
	Text roomId;//Room Id
    [SerializeField]
	Text totalBet;//Bet
    [SerializeField]
	Text totalWin;//Win
    [SerializeField]
	Image head;//user头像
    [SerializeField]
	Button btnReturn;
	[SerializeField]
	Button btnPlusg;
	[SerializeField]
	Button btnMinus;
	[SerializeField]
	Button arrow;
	[SerializeField]
	Button btnRule;
	[SerializeField]
	Button[] coinBtnList;
	/// <summary>
	/// Panel holding coinBtnList; Arrow slides it up to betArryintH to open it, slides it back to Y
	/// -353 to close it, and deactivates it once the closing slide ends.
	/// </summary>
	[SerializeField]
	GameObject coinList;
	[SerializeField]
	UIGame25AutoSpin btnSpin;
	[SerializeField]
	UIGame25AutoSpin btnStop;
    /// <summary>
    /// Children 0 to 8 are the result cells, indexed reel*3+row, and child 9 holds the multiplier
    /// gem; the hide loops that run to childCount-1 leave the last child active.
    /// </summary>
    [SerializeField]
	Transform winRewardTrs;
    [SerializeField]
	Transform winText;
    [SerializeField]
	GameObject textOver;//show over过度
    [SerializeField]
	GameObject textGoodLuck;
    [SerializeField]
	Text coinReward;//金币奖励
    [SerializeField]
	GameObject imgView;//旁观
    /// <summary>
    /// Three reels: setRangeImg gives each its random strip and setResultImg its final symbols;
    /// winRecord[i][j] lands on reel i and on result cell i*3+j.
    /// </summary>
    [SerializeField]
	UIGame25ScrollItem[] imgAni;//3个图片滚动
    /// <summary>
    /// Multiplier reel: SetPendingSymbols gives it a random strip and SetResultSymbols the three
    /// slots around the landing one.
    /// </summary>
    [SerializeField]
	UIGame25MultyItem imgMulty;//倍率变化转轮
    /// <summary>
    /// Shown from the hold reply until resetInfo, or until refreshState runs for a seated player.
    /// </summary>
    [SerializeField]
	GameObject maskObj;
    /// <summary>
    /// One slot per cell of a win line; each slot shows frame 0 of that cell's animation while the
    /// line is displayed.
    /// </summary>
    [SerializeField]
	Image[] winSmallImg;//获胜小图更换
    [SerializeField]
	UISpriteAnimation[] multipleEffc;
    /// <summary>
    /// Screen-wide button; OnClickFullScreenBtn sends a hold while gaming and a new start
    /// otherwise. It is hidden while results play and shown again by resetInfo or at the end of
    /// _ShowResult.
    /// </summary>
    [SerializeField]
	Button fullScrBtn;//充满版面的button
    bool autoPlay = false;
    private static System.Random random;
    /// <summary>
    /// Raw bet as stored in the bet button names; labels and the local balance use a tenth of it,
    /// so 500 displays as 50.
    /// </summary>
    long totelBetN; //玩家总下注
	/// <summary>
	/// Server total win for the current round, shown in the result banner and in the Win label
	/// after a reload.
	/// </summary>
	long totelWinN; //玩家总获胜
	/// <summary>
	/// Local balance: a tenth of the bet is taken at round start, and the summed line wins are
	/// added after the banner.
	/// </summary>
	long mCurrCoin; //玩家当前金额
    /// <summary>
    /// Raised by one on each start request and replaced by every accepted reply's sequence; set to
    /// -1 on a gap, so onReconnectCallback does not treat the old state as current.
    /// </summary>
    int mLogicSeq = 0; //回包时候比较

	/// <summary>
	/// Open-state Y targets for coinList and coinListS, worked out in setCoinBtnList from the
	/// number of bet options.
	/// </summary>
	float betArryintH;
	float betArryintS;

	/// <summary>
	/// Odds table from TableInfo; it is passed to the rules page when that page opens.
	/// </summary>
	GameOddsUnit[] oddUnit;
	/// <summary>
	/// Line layouts from TableInfo; _onceHandlerStartGame matches the server's win lines to these
	/// by lineNum.
	/// </summary>
	LineBase[] winLine;

	/// <summary>
	/// Multiplier reel slot 0 to 5 for this round; keeps its previous value when the multiplier
	/// type is none of the six mapped cases.
	/// </summary>
	int mulNnm;
    /// <summary>
    /// Multiplier type cast to int; used as the per-line payout factor and to choose the result
    /// banner.
    /// </summary>
    int multipleNum;
    /// <summary>
    /// While true, Update starts _CycleShowWinLines; that coroutine clears the flag before its
    /// first wait, so only one cycle runs at a time.
    /// </summary>
    bool cycleAni = false;//是否循环
    /// <summary>
    /// Every tween started by CountJump; all are killed and cleared in resetInfo and at round
    /// start, so an older count cannot overwrite newer values.
    /// </summary>
    List<DG.Tweening.Tween> mCountJumpTweenLst; //金额变动

    /// <summary>
    /// Server win lines for the current round; an empty array sends OnScrollEnd straight to the
    /// reset path.
    /// </summary>
    PayLineData[] winPayLineInfo;

	public enum stopConfig
	{
		click,
		noClick
	}
	[HideInInspector]
	public stopConfig stop = stopConfig.click;
    enum gameState
    {
        gaming,
        gameover,
    }
    /// <summary>
    /// gaming from the start reply until the hold reply or the reel stop; decides whether
    /// fullScrBtn sends a hold or a start.
    /// </summary>
    gameState gameSte = gameState.gameover;
    static UIGame25Root _instance;
    /// <summary>
    /// Default game id; sendReadyInfo replaces it with roomInfo.gameid, which is then used for
    /// start requests and on leaving.
    /// </summary>
    string mGameId = "25";
    /// <summary>
    /// Key k is reel k; the value holds that reel's three 0-based result symbols, filled by
    /// SetWinRecord.
    /// </summary>
    Dictionary<int, int[]> winRecord = new Dictionary<int, int[]>(); //结果记录

    /// <summary>
    /// Key is the position of the win line (0, 1, ...); the value holds the line's three cell
    /// indexes in winRewardTrs.
    /// </summary>
    Dictionary<int, int[]> winLins = new Dictionary<int, int[]>(); //结果记录线

    /// <summary>
    /// winScore of each win line, at the same index as winLins and lineNum.
    /// </summary>
    List<long> oddsLines = new List<long>(); //赢得线对应的倍率

    List<int> lineNum = new List<int>();  //赢得线编号
    /// <summary>
    /// Multiplier result as [slot before, landing slot, slot after], wrapping within 0 to 5.
    /// </summary>
    int[] multipleN = new int[3]; //倍率
    int[,] winPos = new int[,]
    {
        {0,0},
        {0,1},
        {0,2},
        {1,0},
        {1,1},
        {1,2},
        {2,0},
        {2,1},
        {2,2}
    };

    /// <summary>
    /// Frame list for each result cell 0 to 8, rebuilt in OnScrollEnd.
    /// </summary>
    Dictionary<int, List<Sprite>> allImg = new Dictionary<int, List<Sprite>>(); //对应位置所有图片

    /// <summary>
    /// Local position of a result cell's image, indexed by symbol 0 to 7; specialEffectSize gives
    /// its sizeDelta, and the two tables ending in S serve the twin widgets in the same way.
    /// </summary>
    Vector2[] specialEffectPos = new Vector2[]
    {
        new Vector2(-2.42f,-1.57f),
        new Vector2(-1.5f,5.21f),
        new Vector2(-1.5f,2.75f),
        new Vector2(7.15f,7.44f),
        new Vector2(-4f,-0.4f),
        new Vector2(-4.8f,18.5f),
        new Vector2(-1.6f,0.19f),
        new Vector2(-1.79f,0.09f)
    };
    Vector2[] specialEffectSize = new Vector2[]
    {
        new Vector2(262.8f,182.18f),
        new Vector2(267.75f,190.18f),
        new Vector2(263.16f,178.28f),
        new Vector2(434.48f,270.2f),
        new Vector2(169.7f,175.08f),
        new Vector2(246.27f,255.7f),
        new Vector2(178.62f,178.99f),
        new Vector2(173.04f,129.92f),
    };
    Vector2[] specialEffectPosS = new Vector2[]
    {
        new Vector2(-2.1f,-1.1f),
        new Vector2(-1.1f,4.09f),
        new Vector2(-1.26f,2.45f),
        new Vector2(-5.09f,5.81f),
        new Vector2(-3.1f,-0.2f),
        new Vector2(-3.6f,13.56f),
        new Vector2(-1.38f,0.24f),
        new Vector2(-1.32f,0.08f)
    };
    Vector2[] specialEffectSizeS = new Vector2[]
    {
        new Vector2(130.64f,129.92f),
        new Vector2(143.11f,137.02f),
        new Vector2(129.47f,131.45f),
        new Vector2(227.88f,189.4f),
        new Vector2(134.95f,121.9f),
        new Vector2(192.49f,177.7f),
        new Vector2(135.55f,128.15f),
        new Vector2(137.56f,93f)
    };
    /// <summary>
    /// 玩家状态
    /// </summary>
    enum PlayerState
    {
        palyer,
        audience
    }
    /// <summary>
    /// Only palyer lets refreshState change the buttons; sendReadyInfo sets it by checking whether
    /// seat 0 holds this account.
    /// </summary>
    PlayerState playerSta = PlayerState.audience;

    /// <summary>
    /// 是否自动
    /// </summary>
    public bool AutoPlay
    {
        get { return autoPlay; }
        set { autoPlay = value; }
    }

    /// <summary>
    /// 数额变化
    /// </summary>
    /// <param name="targetNum">目标数字</param>
    /// <param name="text">UI显示文本</param>
    /// <param name="addComma">是否加逗号</param>
    /// <param name="padZero">是否补零</param>
    /// <param name="duration">插值时间</param>
    /// <param name="delayTime">完成回调</param>
    /// <returns>插值总量</returns>
    float CountJump(long targetNum, Text text, bool addComma, bool padZero, float duration, Action delayTime = null, float stepAdd = -1)
    {
        //获得最终数
        float countNum = 0;
        // The start value is read back from the label: the part after its last ':' with commas
        // removed, so "Win: 1,234" starts at 1234. If that does not parse, no tween starts, the
        // text stays as it is, and 0 is returned.
        long lastnum = -1;
        string[] formartTextArr = text.text.Split(':');
        if (long.TryParse(formartTextArr[formartTextArr.Length - 1].Replace(",", string.Empty), out lastnum))
        {
            List<float> countNumList = new List<float>();
            // detal is the absolute gap, so one step plan serves counting both up and down.
            long detal = lastnum - targetNum > 0 ? lastnum - targetNum : targetNum - lastnum;

            // A small gap becomes a single segment of detal/100 tween units, one unit for every
            // hundred counted.
            if (detal < 100)
            {
                countNum = detal / 100f;
                countNumList.Add(countNum);
            }
            else
            {
                // A larger gap is split into one segment per decimal place, starting from the low
                // three digits; segment i moves the count 10^i for each hundredth of a unit. For
                // detal 1234, the first pass takes 234 (2.34 units), leaves 1000 and divides it to
                // 100; the second pass takes 100 (1.0 unit, worth 1000). That gives countNum 3.34
                // and the list [2.34, 1.0].
                while (detal > 0)
                {
                    // A remainder under 100 is raised by one thousand when higher digits remain,
                    // so 1050 is taken whole as 10.5 units. When no higher digit remains it counts
                    // as 0 and is not animated; OnComplete still writes the exact target.
                    long tempDetal = detal % 1000 >= 100 ? detal % 1000 : ((detal / 1000) >= 1 ? 1000 + (detal % 1000) : 0);

                    countNum += tempDetal / 100f;
                    countNumList.Add(tempDetal / 100f);
                    detal -= tempDetal;
                    detal /= 10;
                }
            }

            if (countNumList.Count <= 0)
            {
                DisPlay_Money(targetNum, text, addComma, padZero, null);
                return 0f;
            }
            if (mCountJumpTweenLst == null)
            {
                mCountJumpTweenLst = new List<Tween>();
            }

            // s runs linearly from 0 to countNum; with duration 0 the tween lasts countNum
            // seconds, so larger gaps count for longer.
            Tween tween = DOTween.To((s) =>
            {
                float tempTarget = s;
                long tempDis = 0;
                // Maps s back to a distance: the first segment counts 100 per unit, and each later
                // segment i adds s*10^i*100 until it reaches its full value. With [2.34, 1.0], s =
                // 2.84 gives 234 + 0.5*1000 = 734.
                if (tempTarget <= countNumList[0])
                {
                    tempDis = (long)(tempTarget * 100);
                }
                else
                {
                    tempTarget -= countNumList[0];
                    tempDis = (long)(countNumList[0] * 100);
                    for (int i = 1; tempTarget > 0 && i < countNumList.Count; tempTarget -= countNumList[i], i++)
                    {
                        float last = countNumList[i] - tempTarget;
                        if (last > 0)
                        {
                            tempDis += (long)(tempTarget * Mathf.Pow(10, i) * 100);
                        }
                        else
                        {
                            tempDis += (long)(countNumList[i] * Mathf.Pow(10, i) * 100);
                        }
                    }
                }

                // Applies the distance from the start value toward the target and clamps, so the
                // label never goes past targetNum.
                if (lastnum > targetNum)
                {
                    tempDis = lastnum - tempDis;
                    if (tempDis < targetNum)
                    {
                        tempDis = targetNum;
                    }
                }
                else if (lastnum < targetNum)
                {
                    tempDis = lastnum + tempDis;
                    if (tempDis > targetNum)
                    {
                        tempDis = targetNum;
                    }
                }
                DisPlay_Money(tempDis, text, addComma, padZero, null);

            }, 0, countNum, duration == 0 ? countNum : duration).SetEase(Ease.Linear).OnComplete(() =>
            {
                // Writes the exact target when the tween ends, so float rounding in the steps does
                // not remain, then plays the sound and runs the callback.
                DisPlay_Money(targetNum, text, addComma, padZero, null);
                SoundManager.GetInstance().harmonious();
                if (delayTime != null)
                {
                    delayTime();
                }
            });
            // Kept so resetInfo and the round start can kill it.
            mCountJumpTweenLst.Add(tween);
        }
        return countNum;
    }

    /// <summary>
    /// 金额显示
    /// </summary>
    void DisPlay_Money(long num, Text text, bool addComma, bool padZero, string[] prefix)
    {
        string moneyStr = string.Empty;
        // padZero takes precedence over addComma: 1234 becomes "000001234". Otherwise addComma
        // goes through CoinFormat.Grouped, and the plain case uses ToString.
        if (padZero)
        {
            moneyStr = num.ToString().PadLeft(9, '0');
        }
        else if (addComma)
        {
            moneyStr = CoinFormat.Grouped(num);
        }
        else
        {
            moneyStr = num.ToString();
        }
        // Every caller in this class passes null here, so the label receives the bare number.
        if (prefix != null && prefix.Length != 0)
        {
            SetPrefixText(prefix, text, moneyStr);
        }
        else
        {
            text.text = moneyStr;
        }
    }

    /// <summary>
    /// 前面追加提示字符串
    /// </summary>
    void SetPrefixText(string[] prefix, Text text, string value)
    {
        // With two or more entries, all but the last are joined and ": value" is appended; a
        // single entry gives the bare value.
        if (prefix.Length != 1)
        {
            text.text = string.Empty;
            for (int i = 0; i < prefix.Length - 1; i++)
            {
                text.text += prefix[i];
            }
            text.text = text.text + ": " + value;
        }
        else
        {
            text.text = value;
        }
    }

	void OnEnable()
	{
		// Each AddListener here has a matching RemoveListener in OnDisable, so toggling the object
		// does not stack handlers; both widget sets share the same handlers.
		arrow.onClick.AddListener( Arrow );
		btnPlusg.onClick.AddListener( Add );
		btnMinus.onClick.AddListener( Minus );
		btnReturn.onClick.AddListener(OnClickQuitGame);
		btnRule.onClick.AddListener(OnClickOpenRuleDesc);
        fullScrBtn.onClick.AddListener(OnClickFullScreenBtn);
        fullScrBtnS.onClick.AddListener(OnClickFullScreenBtn);
        arrowS.onClick.AddListener(Arrow);
        btnPlusgS.onClick.AddListener(Add);
        btnMinusS.onClick.AddListener(Minus);
        btnReturnS.onClick.AddListener(OnClickQuitGame);
        btnRuleS.onClick.AddListener(OnClickOpenRuleDesc);
    }
	void OnDisable()
	{
        arrow.onClick.RemoveListener(Arrow);
        btnPlusg.onClick.RemoveListener(Add);
        btnMinus.onClick.RemoveListener(Minus);
        btnReturn.onClick.RemoveListener(OnClickQuitGame);
        btnRule.onClick.RemoveListener(OnClickOpenRuleDesc);
        fullScrBtn.onClick.RemoveListener(OnClickFullScreenBtn);
        fullScrBtnS.onClick.RemoveListener(OnClickFullScreenBtn);
        arrowS.onClick.RemoveListener(Arrow);
        btnPlusgS.onClick.RemoveListener(Add);
        btnMinusS.onClick.RemoveListener(Minus);
        btnReturnS.onClick.RemoveListener(OnClickQuitGame);
        btnRuleS.onClick.RemoveListener(OnClickOpenRuleDesc);
    }

	void resetInfo()
	{
        // Returns the board to its idle look: removes the mask, zeroes Win, kills count tweens,
        // re-enables input, and hides the result panels and reward text.
        maskObj.SetActive(false);
        maskObjS.SetActive(false);
		totalWin.text = "0";
		totalWinS.text = "0";

		if (mCountJumpTweenLst != null)
		{
			mCountJumpTweenLst.ForEach( t => 
			{
                t.Kill();
			});
			mCountJumpTweenLst.Clear();
		}

        fullScrBtn.gameObject.SetActive(true);
        fullScrBtnS.gameObject.SetActive(true);
        btnReturn.GetComponent<Button>().enabled = true;
        btnReturnS.GetComponent<Button>().enabled = true;
        imgMulty.ClearAllTweens();
        imgMultyS.ClearAllTweens();
        cycleAni = false;
        // Stops _ShowResult and _CycleShowWinLines; cycleAni is cleared just above, otherwise
        // Update would start the cycle again on the next frame.
        StopAllCoroutines();
        winRewardTrs.gameObject.SetActive(false);
        winText.gameObject.SetActive(false);
        winRewardTrsS.gameObject.SetActive(false);
        winTextS.gameObject.SetActive(false);
        // Resets the scale of every child, including the multiplier gem that OnScrollEnd enlarges
        // to 1.3; the S tree is indexed with the same bounds, so both trees need the same child
        // count.
        for (int i = 0; i < winRewardTrs.childCount; i++)
		{
			winRewardTrs.GetChild(i).localScale = new Vector3(1,1,1);
            winRewardTrsS.GetChild(i).localScale = new Vector3(1, 1, 1);
        }
        coinReward.gameObject.SetActive(false);
        coinRewardS.gameObject.SetActive(false);
        textOver.SetActive(true);
        textGoodLuck.SetActive(false);
        textOverS.SetActive(true);
        textGoodLuckS.SetActive(false);
        //UI复原
        for (int i = 0; i < imgAni.Length; i++)
        {
            imgAni[i].KillTween();
            imgAniS[i].KillTween();
        }
        // Hides the result cells and leaves the last child active.
        for (int i = 0; i < winRewardTrs.childCount-1; i++)
        {
            winRewardTrs.GetChild(i).gameObject.SetActive(false);
            winRewardTrsS.GetChild(i).gameObject.SetActive(false);
        }
        
    }

	/// <summary>
	/// 游戏状态对应显示
	/// </summary>
	void refreshState(bool isAuto)
	{
		// Acts only for a seated player: true shows btnSpin and hides btnStop, false does the
		// reverse. _onceHandlerStartGame passes false, and the idle end of a round passes true.
		if (playerSta == PlayerState.palyer)
		{
			btnStop.gameObject.SetActive (!isAuto);
            btnSpin.gameObject.SetActive (isAuto);
            btnStopS.gameObject.SetActive(!isAuto);
            btnSpinS.gameObject.SetActive(isAuto);
            maskObj.SetActive(false);
            maskObjS.SetActive(false);
        }
	}

	/// <summary>
	/// 停轮操作
	/// </summary>
	public void StopGameOper()
	{
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        //停轮
        
        string strReq = JsonUtility.ToJson(new LormelixProto.CS_SUBS_HOLD_REEL
        {
            reel = 0
        });
        // Sent as sub-command 19 with game id "25"; the reply, also 19, goes through
        // checkResponeSeq and then _onceHandleGameOver. mLogicSeq is left unchanged here.
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "25", 19, strReq);
    }
    /// <summary>
    /// 左上角退出系统
    /// </summary>
    void OnClickQuitGame()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        // Nothing is shown if the returned object has no UIMessageBoxPage; the OK or Cancel answer
        // goes to OnQuitGameMBOpCallback.
        GameObject quitGameMsgBoxGo = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage msgbox = quitGameMsgBoxGo.GetComponent<UIMessageBoxPage>();
        if (msgbox != null)
        {
            msgbox.ShowMessage(
                MessageBoxType.enMessageBoxType_OK_CACNEL,
                LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                LocManager.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE),
                OnQuitGameMBOpCallback);
        }
    }

    public void CheckAutoBtnStatus()
    {
        // Both stop buttons need a child at the path ImagSpin/Image for this to find the sprite
        // target.
        if(autoPlay)
        {
            btnStop.transform.Find("ImagSpin/Image").GetComponent<Image>().sprite = autoSpin[1];
			btnStopS.transform.Find("ImagSpin/Image").GetComponent<Image>().sprite = autoSpin[1];
        }
        else
		{
            btnStop.transform.Find("ImagSpin/Image").GetComponent<Image>().sprite = autoSpin[0];
			btnStopS.transform.Find("ImagSpin/Image").GetComponent<Image>().sprite = autoSpin[0];
        }
    }
    /// <summary>
    /// 打开游戏规则说明界面
    /// </summary>
    private void OnClickOpenRuleDesc()
    {
        // oddUnit is filled by sendReadyInfo; before that the rules page receives null.
        GameObject infopage = PageManager.baw(PageManager.vs, GameDefine.LormelixGemsName);
        if (infopage != null)
        {
            infopage.GetComponent<UIGame25Rule>().initData(oddUnit);
        }
    }

    /// <summary>
    /// 下注的金额按钮点击
    /// </summary>
    /// <param name="go"></param>
    void coinBtnSetClick(GameObject go)
    {
        // Button names hold the raw bet and labels show a tenth of it: a button named 500 displays
        // 50 and sets totelBetN to 500. Arrow then closes the open list.
        totalBet.text = CoinFormat.Grouped(int.Parse(go.name) / 10);
        totalBetS.text = CoinFormat.Grouped(int.Parse(go.name) / 10);
        totelBetN = int.Parse(go.name);
        Arrow ();
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BET));
    }

	#region 自己的方法
    /// <summary>
    /// 设置随机数
    /// </summary>
    /// <param name="pos"></param>
    void Set_Points(int pos)
    {
        // Builds a 40-entry strip of symbols 0 to 7 for one reel and hands the same strip to both
        // twins.
        int[] weightsCount=new int[40];
        //使用guid的生成方式，使每次随机数不一样
        byte[] buffer = Guid.NewGuid().ToByteArray();
        // Seeds from the first four bytes of a new Guid, so each call starts a new random stream.
        int iSeed = BitConverter.ToInt32(buffer, 0);
        random = new System.Random(iSeed); //创建随机数
        for (int i = 0; i < weightsCount.Length; i++)
        {
            int tempNum = random.Next(0, 8); //取0-7随机数
            // Keeps neighbours different: a draw equal to the previous entry is raised by one,
            // with 7 wrapping to 0, so 3,3 becomes 3,4 and 7,7 becomes 7,0.
            if (i >= 1 && tempNum == weightsCount[i - 1])
            {
                weightsCount[i] = tempNum + 1 <= 7 ? tempNum + 1 : 0;
            }
            else
            {
                weightsCount[i] = tempNum;
            }
        }
        imgAni[pos].setRangeImg(weightsCount);
        imgAniS[pos].setRangeImg(weightsCount);
    }
    /// <summary>
    /// 倍率随机数
    /// </summary>
    void Set_WinRecord()
    {
        // Strip for the multiplier reel: 40 values 0 to 5, one per multiplier slot, with no
        // neighbour rule.
        int[] multipleCount = new int[40];
        //使用guid的生成方式，使每次随机数不一样
        byte[] buffer = Guid.NewGuid().ToByteArray();
        int iSeed = BitConverter.ToInt32(buffer, 0);
        random = new System.Random(iSeed); //创建随机数
        for (int i = 0; i < multipleCount.Length; i++)
        {
            int tempNum = random.Next(0, 6); //取0-5随机数
            multipleCount[i] = tempNum;
        }
        imgMulty.SetPendingSymbols(multipleCount);
        imgMultyS.SetPendingSymbols(multipleCount);
    }

	public void MyStart()
	{
		SoundManager.GetInstance().stopHarmonyAudio();
		SoundManager.GetInstance().playLoopBackgroundingEffectSound(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_BG), true);
        // Event 6 goes to OnRoomEnterCallback, 9 to OnGameMessageCallback and 14 to
        // onReconnectCallback, matched by the unsubscribes in OnDestroy; sendReadyInfo then loads
        // the table.
        GlobalEventNotify.GetInstance().Subscribe(6, OnRoomEnterCallback);
        GlobalEventNotify.GetInstance().Subscribe(9, OnGameMessageCallback);
        GlobalEventNotify.GetInstance().Subscribe(14, onReconnectCallback);
        sendReadyInfo();
    }

	void OnDestroy()
	{
		GlobalEventNotify.GetInstance().Unsubscribe(6, OnRoomEnterCallback);
		GlobalEventNotify.GetInstance().Unsubscribe(9, OnGameMessageCallback);
        GlobalEventNotify.GetInstance().Unsubscribe(14, onReconnectCallback);
    }
	void OnRoomEnterCallback(int eventType, object data)
	{
		sendReadyInfo();
	}

    /// <summary>
    /// 检测后台的是welcome包还是send_game的情况
    /// </summary>
    void onReconnectCallback(int eventType, object data)
    {
        // Skips the reload only when a reconnect reports a nonzero table logicSeq equal to
        // mLogicSeq. A reconnect started by checkResponeSeq leaves mLogicSeq at -1, so it reloads
        // unless the table also reports -1.
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        if(roomInfo == null)
        {
            return;
        }
        if (roomInfo.isReconnect)
        {
            ClientProto.FixRoomInfo _roomInfo = roomInfo.roomInfo;
            TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(_roomInfo.fixRoomPrivate);
            if(tableInfo.logicSeq!=0 && tableInfo.logicSeq == mLogicSeq)
            {
                return;
            }
        }
        sendReadyInfo();
    }
    
    void setCoinBtnList(int[] value)
    {
		// Buttons past value.Length are hidden; the rest get a label of value/10 and the raw value
		// as their name, which Add, Minus and coinBtnSetClick parse back. coinBtnListS is indexed
		// with coinBtnList's bounds.
		for (int i = 0; i < coinBtnList.Length; i++)
		{
			if(i >= value.Length)
			{
                coinBtnList[i].gameObject.SetActive (false);
                coinBtnListS[i].gameObject.SetActive(false);
            }
			else
			{
				coinBtnList[i].transform.Find("Text").GetComponent<Text>().text = CoinFormat.Grouped(value[i]/10);
                coinBtnListS[i].transform.Find("Text").GetComponent<Text>().text = CoinFormat.Grouped(value[i] / 10);
                coinBtnList[i].name = value[i].ToString();
                coinBtnListS[i].name = value[i].ToString();
            }
		}
		// The open position rises 70 per option: 5 options give 5*70-335 = 15, and 5*70-350 = 0
		// for the twin.
		betArryintH = value.Length * 70f+-335f;
        betArryintS = value.Length * 70f + -350f;
        // Listeners are cleared before being added, so repeated calls do not stack; idx is copied
        // on each pass, so each lambda keeps its own button index.
        for ( int i = 0; i < coinBtnList.Length; i++ )
		{
			int idx = i;
			coinBtnList[idx].onClick.RemoveAllListeners ();
            coinBtnListS[idx].onClick.RemoveAllListeners();
            coinBtnList[idx].onClick.AddListener(()=> { coinBtnSetClick(coinBtnList[idx].gameObject); });
            coinBtnListS[idx].onClick.AddListener(() => { coinBtnSetClick(coinBtnListS[idx].gameObject); });
        }
	}

	void sendReadyInfo()
	{
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        if (roomInfo == null)
        {
            return;
        }
        // Clears the start guard, so a start can be sent after a load even if an earlier start
        // reply never came.
        _isHavenSendGameStart = false;
        ClientProto.FixRoomInfo _roomInfo = roomInfo.roomInfo;
        if (_roomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
            return;
        }
        string tableInfoStr = _roomInfo.fixRoomPrivate;
        // A null fixRoomPrivate is only logged, and parsing continues.
        if(tableInfoStr == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }
        TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(tableInfoStr);

        // Layouts, sequence, odds and game id from the table replace the local state wholesale.
        winLine = tableInfo.lineInfo;

        mLogicSeq = tableInfo.logicSeq;

        oddUnit = tableInfo.gameOddsList;

        mGameId = roomInfo.gameid;

        peride.text = "P :" + tableInfo.gameUniqueId.ToString();
        roomId.text = "ROOM :" + roomInfo.roomid;

        perideS.text = "P :" + tableInfo.gameUniqueId.ToString();
        roomIdS.text = "ROOM :" + roomInfo.roomid;
		totalBetS.text = CoinFormat.Grouped(tableInfo.betCnt / 10);
		totalBet.text = CoinFormat.Grouped( tableInfo.betCnt / 10);
        // Win shows the locally stored totelWinN, not a value from the table.
        totalWin.text = CoinFormat.Grouped(totelWinN);

        totalWinS.text = CoinFormat.Grouped(totelWinN);
        // totelBetN takes the raw table bet, while the labels above show a tenth of it.
        totelBetN =  tableInfo.betCnt;

        setCoinBtnList(tableInfo.betArry);
		// Seat 0 decides the mode. If its id is this account, the view is a player whose balance
		// comes from jetton. Otherwise, or with no members, it is an audience view with spin, stop
		// and balance hidden.
		if(roomInfo.memberlist.Length>0)
		{
			myName.text = roomInfo.memberlist[0].name;
			myNameS.text = roomInfo.memberlist[0].name;
            head.sprite = PageManager.baz(int.Parse(roomInfo.memberlist[0].icon));
            headS.sprite = PageManager.baz(int.Parse(roomInfo.memberlist[0].icon));

            if (roomInfo.memberlist[0].id != LoginManager.GetInstance().mAccountBaseInfo.id)//尚未准备
			{
				playerSta = PlayerState.audience;
				btnSpin.gameObject.SetActive (false);
				btnStop.gameObject.SetActive (false);
				myMoney.gameObject.SetActive (false);
                btnSpinS.gameObject.SetActive(false);
                btnStopS.gameObject.SetActive(false);
                myMoneyS.gameObject.SetActive(false);
                imgView.SetActive (true);
                imgViewS.SetActive(true);
			}
			else
			{
				playerSta = PlayerState.palyer;
				imgView.SetActive (false);
                imgViewS.SetActive(false);
                //有传该变量
                mCurrCoin = roomInfo.memberlist[0].jetton;
				if(roomInfo.memberlist.Length > 0)//保底操作
				{
					myMoney.text = CoinFormat.Grouped(roomInfo.memberlist[0].jetton);
					myMoneyS.text = CoinFormat.Grouped(roomInfo.memberlist[0].jetton);
				}
			}
		}
		else
		{
			playerSta = PlayerState.audience;
			btnSpin.gameObject.SetActive (false);
			btnStop.gameObject.SetActive (false);
			myMoney.gameObject.SetActive (false);
            btnSpinS.gameObject.SetActive(false);
            btnStopS.gameObject.SetActive(false);
            myMoneyS.gameObject.SetActive(false);
            imgView.SetActive (true);
            imgViewS.SetActive(true);
		}
    }
    #endregion
    /// <summary>
    /// 下注
    /// </summary>
    public void SendGameStart()
    {
        // The guard stops repeat sends until the start reply or sendReadyInfo clears it, so rapid
        // clicks or auto mode send one request per round.
        if (_isHavenSendGameStart)
        {
            return;
        }
        _isHavenSendGameStart = true;
        CS_SUBS_GAME_START tempInfo = new CS_SUBS_GAME_START();
        // The raw bet is cast to int for the request.
        tempInfo.iBet = (int)totelBetN;
        string strReq = JsonUtility.ToJson(tempInfo);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, mGameId, 1, strReq);
        // mLogicSeq moves up after sending, e.g. from 10 to 11; checkResponeSeq then accepts a
        // reply carrying 11, 12 or 13.
        mLogicSeq ++;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    bool _isHavenSendGameStart = false;

    /// <summary>
    /// 退出确认回调
    /// </summary>
    void OnQuitGameMBOpCallback(MessageBoxResult msgEvent)
    {
        // The box closes whatever the answer; only OK goes on to leave the game and sends
        // CS_CMD_ROOM_BACKLOBBY with cmd 32.
        PageManager.bas(PageManager.zt());
        
        if (msgEvent == MessageBoxResult.OK)
        {
            PageManager.bax(PageManager.sn, false);

            GameManager.GetInstance().bfo(eFuncEnterNames.enFunc_LormelixGems);
            GameManager.GetInstance().bfm(mGameId);

            string strReq = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 32
            });
            NetWorkManager.Send(strReq, false);

        }
    }
	#region playerInfoChange
    /// <summary>
    /// 检测玩家状态
    /// </summary>
    void OnGameMessageCallback(int ntype, object rspData)
    {
        
        LormelixEvent tempPlayerInfo = (LormelixEvent)rspData; 
        bool _appearSeqError = false;
        // First pass: sequence checks for sub-commands 1, 18 and 19, with 8 exempt. A rejected
        // sequence drops the message. Sub-command 18 only updates mLogicSeq and has no handler in
        // the second pass.
        switch (tempPlayerInfo.subCmd)
        {
            case 1:
                _appearSeqError = checkResponeSeq(tempPlayerInfo.gameStart.logicSeq);
                break;
            case 18:
                _appearSeqError = checkResponeSeq(tempPlayerInfo.refreshBalance.logicSeq);
                break;
            case 8:
                break;
            case 19:
                _appearSeqError = checkResponeSeq(tempPlayerInfo.holdReel.logicSeq);
                break;
            default:
                break;
        }
        if(_appearSeqError)
        {
            return;
        }
        switch (tempPlayerInfo.subCmd)
        {
            case 1:
                _onceHandlerStartGame(tempPlayerInfo.gameStart);
                break;
            case 8:
                HandleSC_SUBS_LEAVE(tempPlayerInfo.leave);
                break;
            case 19:
                _onceHandleGameOver();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 回包序号校验，不连续时重连
    /// </summary>
    bool checkResponeSeq(int seq)
    {
        // Accepts seq when it is 0, 1 or 2 ahead of mLogicSeq: with mLogicSeq 11, replies 11 to 13
        // pass, while 10 or 14 schedule a reconnect two seconds out. Returns true when the caller
        // must drop the message.
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            mLogicSeq = -1;
            NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.Reconnect();
            return true;
        }
        // An accepted reply becomes the new baseline for the next check.
        mLogicSeq = seq;
        return false;
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    void HandleSC_SUBS_LEAVE(SC_SUBS_LEAVE pkg)
    {
        // A failed leave closes page sn and shows the reason as a tip; a successful leave acts
        // only when the leaving id is this account.
        if (!pkg.result)
        {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(pkg.reason, GameManager.MessageType.enType_Tip, string.Empty);
        }
        else if (LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(pkg.levelPlayerId) == 0)
        {
            // Only jetton values above that floor update the account's coin total.
            if (pkg.jetton > -999999999L)
            {
                LoginManager.GetInstance().SetAllCoin(pkg.jetton);
            }
            // The switch to the home state happens only from CStateGame.
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                LobbyManager.GetInstance().SetBackReason(string.Empty);
                if (!string.IsNullOrEmpty(pkg.reason) && pkg.reason != "0")
                {
                    int reasonId = 0;
                    if (int.TryParse(pkg.reason, out reasonId))
                    {
                        LobbyManager.GetInstance().SetBackReason(LocManager.GetInstance().GetText((LocKey)reasonId));
                    }
                    else
                    {
                        LobbyManager.GetInstance().SetBackReason(pkg.reason);
                    }
                }
                LobbyManager.GetInstance().SetBackReason(GameManager.GetLocalizedText(pkg.reason));
            }
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        }
    }

    /// <summary>
    /// 重置界面靠流程，不靠任何回调
    /// </summary>
    void _onceHandlerStartGame(SC_SUBS_GAME_START tempPlayerInfo)
    {
        // Order matters: the guard is cleared and the UI reset first, which also stops any result
        // coroutine still running from the last round; new strips and results are then set before
        // the reels start spinning.
        _isHavenSendGameStart = false;
        resetInfo();
        
        textOver.SetActive(false);
        textGoodLuck.SetActive(true);
        textOverS.SetActive(false);
        textGoodLuckS.SetActive(true);
        if(mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(t =>
            {
                t.Kill();
            });
            mCountJumpTweenLst.Clear();
        }
        // Fresh random strips for the three reels and the multiplier reel every round.
        for (int i = 0; i < 3; i++)
        {
            Set_Points(i);
        }
        Set_WinRecord();
        //不能点击
        btnReturn.GetComponent<Button>().enabled = false;
        // Return stays disabled for the round and is enabled again by resetInfo or at the end of
        // _ShowResult.
        btnReturnS.GetComponent<Button>().enabled = false;
        stop = stopConfig.click;
        gameSte = gameState.gaming;
        // The local balance drops by a tenth of the raw bet: iBet 500 takes 50.
        mCurrCoin -= tempPlayerInfo.iBet / 10;
        peride.text = "P :" + tempPlayerInfo.periode;
        myMoney.text = CoinFormat.Grouped(mCurrCoin);
        perideS.text = "P :" + tempPlayerInfo.periode;
        myMoneyS.text = CoinFormat.Grouped(mCurrCoin);
        // The enum is cast to its int value; _ShowResult multiplies each line's winScore by it and
        // picks the banner from it.
        multipleNum = (int)tempPlayerInfo.multipleType;
        SetWinRecord(tempPlayerInfo.iLineBolck, tempPlayerInfo.multipleType);
        //开始转动
        for (int i = 0; i < imgAni.Length; i++)
        {
            imgAni[i].delayBounceBack(true);
            imgAniS[i].delayBounceBack(true);
        }
        imgMulty.StartSpinLoop(true);
        imgMultyS.StartSpinLoop(true);
        // The server total is kept for the banner, while the balance later adds the locally summed
        // line wins.
        winPayLineInfo = tempPlayerInfo.winPayLineInfo;
        totelWinN = tempPlayerInfo.iTotalWinScore;
        refreshState(false);

        // Pairs each server win line with its layout in winLine by lineNum, keeping oddsLines,
        // lineNum and winLins at the same index; a line with no layout is skipped in all three.
        // Each cell is Column + 3*reel, so reel 2, column 1 is cell 7, matching the i*3+j order in
        // OnScrollEnd.
        int tempLineCount = 0;
        lineNum.Clear();
        winLins.Clear();
        oddsLines.Clear();
        if (winPayLineInfo.Length > 0)
        {
            for (int i = 0; i < winPayLineInfo.Length; i++)
            {
                for (int j = 0; j < winLine.Length; j++)
                {
                    int[] _lineData = new int[3];
                    if (winPayLineInfo[i].iLineNum == winLine[j].lineNum)
                    {
                        oddsLines.Add(winPayLineInfo[i].winScore);
                        lineNum.Add(winPayLineInfo[i].iLineNum);
                        for (int k = 0; k < winLine[j].lineDetail.Length; k++)
                        {
                            _lineData[k] = winLine[j].lineDetail[k].Column + 3 * winLine[j].lineDetail[k].reel;
                        }
                        winLins.Add(tempLineCount, _lineData);
                        tempLineCount++;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 下注金额增加
    /// </summary>
    void Add()
	{
		// Steps to the next visible bet, wrapping to the first one after the last or at the first
		// hidden button: with options 100, 200, 500 and the fourth hidden, 500 goes to 100. A bet
		// that matches no button name is left unchanged.
		for (int i = 0; i < coinBtnList.Length; i++)
		{
			if(totelBetN == int.Parse(coinBtnList[i].name))
			{
				if(i == coinBtnList.Length - 1 || !coinBtnList[i+1].gameObject.activeSelf)
				{
					totelBetN = int.Parse(coinBtnList[0].name);
				}
				else
				{
					totelBetN = int.Parse(coinBtnList[i+1].name);
				}

				break;
			}
		}
		totalBet.text = CoinFormat.Grouped(totelBetN/10);
        totalBetS.text = CoinFormat.Grouped(totelBetN / 10);
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
    }
    /// <summary>
    /// 下注金额减少
    /// </summary>
    void Minus()
	{
		// Steps to the previous bet; from the first button it scans back from the end to the last
		// active one, so in the same example 100 goes to 500.
		for (int i = 0; i < coinBtnList.Length; i++)
		{
			if(totelBetN == int.Parse(coinBtnList[i].name))
			{
				if(i == 0)
				{
					int last = coinBtnList.Length - 1;
					while (last > 0 && !coinBtnList[last].gameObject.activeSelf)
					{
						last--;
					}
					totelBetN = int.Parse(coinBtnList[last].name);
				}
				else
				{
					totelBetN = int.Parse(coinBtnList[i-1].name);
				}

				break;
			}
		}
		totalBet.text = CoinFormat.Grouped(totelBetN/10);
        totalBetS.text = CoinFormat.Grouped(totelBetN / 10);
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
    }
    //处理游戏结束
    public void _onceHandleGameOver()
    {
        // Handles the hold reply: reel 0's getJiluNum()+1 and CheckSkipA() are read once, and the
        // same values go to all three reels of both sets and to both multiplier reels.
        int _cycleStopIndex = imgAni[0].getJiluNum() + 1;
        // Set here before the reels stop; OnScrollEnd sets it again when they do.
        gameSte = gameState.gameover;
        maskObj.SetActive(true);
        maskObjS.SetActive(true);
        bool validAutoHandler = imgAni[0].CheckSkipA();
        for (int i = 0; i < imgAni.Length; i++)
        {
            imgAni[i].setIsSkip(validAutoHandler, _cycleStopIndex);
            imgAniS[i].setIsSkip(validAutoHandler, _cycleStopIndex);
        }
        imgMulty.SetSkipWithPause(validAutoHandler, _cycleStopIndex);
        imgMultyS.SetSkipWithPause(validAutoHandler, _cycleStopIndex);
    }
    public void SetWinRecord(SymbolList[] mWinSmallImg, LormelixMultipleType multipleType)
    {
        // Transposes the server blocks: Symbol[j] of block i becomes winRecord[j][i], so reel j
        // gets the j-th symbol from each block. Symbols arrive 1-based and are stored 0-based,
        // e.g. 3 becomes 2.
        winRecord.Clear();
        int[] winrec1 = new int[3];
        int[] winrec2 = new int[3];
        int[] winrec3 = new int[3];
        for (int i = 0; i < mWinSmallImg.Length; i++)
        {
            for (int j = 0; j < mWinSmallImg[i].Symbol.Length; j++)
            {
                switch (j)
                {
                    case 0:
                        winrec1[i] = mWinSmallImg[i].Symbol[j] - 1;
                        break;
                    case 1:
                        winrec2[i] = mWinSmallImg[i].Symbol[j] - 1;
                        break;
                    case 2:
                        winrec3[i] = mWinSmallImg[i].Symbol[j] - 1;
                        break;
                    default:
                        break;
                }
            }
        }
        winRecord.Add(0, winrec1);
        winRecord.Add(1, winrec2);
        winRecord.Add(2, winrec3);
        for (int i = 0; i < 3; i++)
        {
            imgAni[i].setResultImg(winRecord[i]);
            imgAniS[i].setResultImg(winRecord[i]);
        }
        // Maps the multiplier type to its slot on the multiplier reel: 1, 2, 3, 5, 10 and 15
        // become slots 0 to 5.
        switch (multipleType)
        {
            case LormelixMultipleType.enMultiple_1:
                mulNnm = 0;
                break;
            case LormelixMultipleType.enMultiple_2:
                mulNnm = 1;
                break;
            case LormelixMultipleType.enMultiple_3:
                mulNnm = 2;
                break;
            case LormelixMultipleType.enMultiple_5:
                mulNnm = 3;
                break;
            case LormelixMultipleType.enMultiple_10:
                mulNnm = 4;
                break;
            case LormelixMultipleType.enMultiple_15:
                mulNnm = 5;
                break;
            default:
                break;
        }
        // Neighbours wrap around the six slots: slot 0 gives [5,0,1], and slot 5 gives [4,5,0].
        multipleN[0] = mulNnm - 1 < 0 ? 5 : mulNnm - 1;
        multipleN[1] = mulNnm;
        multipleN[2] = mulNnm + 1 > 5 ? 0 : mulNnm + 1;
        imgMulty.SetResultSymbols(multipleN);
        imgMultyS.SetResultSymbols(multipleN);
    }

    /// <summary>
    /// 转轮停止回调
    /// </summary>
    public void OnScrollEnd(string eventName)
    {
        // Acts only on the "SVEnd" event. The full-screen buttons are hidden, so no hold or start
        // can be sent while results play.
        if (eventName != "SVEnd")
        {
            return;
        }
        fullScrBtn.gameObject.SetActive(false);
        fullScrBtnS.gameObject.SetActive(false);
        gameSte = gameState.gameover;
        // With no win line, the board resets and either sends the next start (auto) or shows the
        // spin button.
        if (winPayLineInfo.Length > 0)
        {
            textGoodLuck.SetActive(false);
            textGoodLuckS.SetActive(false);
            //倍率显示
            Transform multipleTrsS = winRewardTrsS.GetChild(9);
            // Child 9 of each result tree shows the landing slot's gem and number at 1.3 scale.
            multipleTrsS.GetComponent<Image>().sprite = m_Gem[multipleN[1]];
            multipleTrsS.Find("Image").GetComponent<Image>().sprite = m_Multiple[multipleN[1]];
            multipleTrsS.localScale = new Vector3(1.3f, 1.3f, 0f);
            Transform multipleTrs = winRewardTrs.GetChild(9);
            multipleTrs.GetComponent<Image>().sprite = m_Gem[multipleN[1]];
            multipleTrs.Find("Image").GetComponent<Image>().sprite = m_Multiple[multipleN[1]];
            multipleTrs.localScale = new Vector3(1.3f, 1.3f, 0f);
            winRewardTrs.gameObject.SetActive(true);
            winRewardTrsS.gameObject.SetActive(true);
            for (int i = 0; i < winRecord.Count; i++)
            {
                for (int j = 0; j < winRecord[i].Length; j++)
                {
                    int posIndex = i * 3 + j;
                    int symbol = winRecord[i][j];
                    // symbol*8 >= 56 holds for symbols 7 and up; those use laoTouImage at 13 fps
                    // with A-B-A playback and 1.3 scale. Other symbols take eight frames from
                    // mAllSmallImage at 8 fps and scale 1.
                    bool isLaoTou = symbol * 8 >= 56;
                    Transform imgTrs = winRewardTrs.GetChild(posIndex).Find("Img");
                    Transform imgTrsS = winRewardTrsS.GetChild(posIndex).Find("Img");
                    UISpriteAnimation imgAnim = imgTrs.GetComponent<UISpriteAnimation>();
                    UISpriteAnimation imgAnimS = imgTrsS.GetComponent<UISpriteAnimation>();
                    UISpriteAnimation boxAnim = winRewardTrs.GetChild(posIndex).Find("ImgBox").GetComponent<UISpriteAnimation>();
                    UISpriteAnimation boxAnimS = winRewardTrsS.GetChild(posIndex).Find("ImgBox").GetComponent<UISpriteAnimation>();
                    boxAnim.FPS = 8f;
                    boxAnimS.FPS = 8f;
                    boxAnim.Loop = true;
                    boxAnim.Play_FromAToBToBTransform(false);
                    boxAnimS.Loop = true;
                    boxAnimS.Play_FromAToBToBTransform(false);

                    // symbol indexes the eight-entry position and size tables, so it has to stay
                    // within 0 to 7.
                    imgTrs.localPosition = specialEffectPos[symbol];
                    imgTrs.GetComponent<RectTransform>().sizeDelta = specialEffectSize[symbol];
                    imgTrs.GetComponent<Image>().preserveAspect = true;
                    imgTrsS.localPosition = specialEffectPosS[symbol];
                    imgTrsS.GetComponent<RectTransform>().sizeDelta = specialEffectSizeS[symbol];
                    imgTrsS.GetComponent<Image>().preserveAspect = true;

                    List<Sprite> frames = new List<Sprite>();
                    if (isLaoTou)
                    {
                        frames = new List<Sprite>(laoTouImage);
                        imgTrs.localScale = new Vector3(1.3f, 1.3f, 0f);
                        imgTrsS.localScale = new Vector3(1.3f, 1.3f, 0f);
                    }
                    else
                    {
                        for (int k = 0; k < 8; k++)
                        {
                            frames.Add(mAllSmallImage[symbol * 8 + k]);
                        }
                        imgTrs.localScale = new Vector3(1f, 1f, 0f);
                        imgTrsS.localScale = new Vector3(1f, 1f, 0f);
                    }
                    // Frames are cached per cell; _ShowResult and _CycleShowWinLines read frame 0
                    // of each win cell for winSmallImg.
                    allImg[posIndex] = frames;

                    if (imgAnim != null && imgAnimS != null)
                    {
                        float fps = isLaoTou ? 13f : 8f;
                        imgAnim.FPS = fps;
                        imgAnimS.FPS = fps;
                        imgAnim.SpriteFrames = allImg[posIndex];
                        imgAnim.Loop = true;
                        imgAnimS.SpriteFrames = allImg[posIndex];
                        imgAnimS.Loop = true;
                        if (isLaoTou)
                        {
                            imgAnim.Play_FromAToBToA(false);
                            imgAnimS.Play_FromAToBToA(false);
                        }
                        else
                        {
                            imgAnim.Play_FromAToBToBTransform(false);
                            imgAnimS.Play_FromAToBToBTransform(false);
                        }
                    }
                }
            }
            // The multiplier effects loop at 8 fps while results show; resetInfo hides their
            // panel.
            for (int i = 0; i < multipleEffc.Length; i++)
            {
                UISpriteAnimation effect = multipleEffc[i];
                UISpriteAnimation effectS = multipleEffcS[i];
                effect.FPS = 8f;
                effect.Loop = true;
                effect.Play_FromAToBToBTransform(false);
                effectS.FPS = 8f;
                effectS.Loop = true;
                effectS.Play_FromAToBToBTransform(false);
            }
            // Cells were hidden in resetInfo; _ShowResult reveals each line's cells in turn.
            StartCoroutine(_ShowResult());
            winText.gameObject.SetActive(false);
            winTextS.gameObject.SetActive(false);
        }
        else
        {
            resetInfo();
            if (autoPlay)
            {
                SendGameStart();
            }
            else
            {
                refreshState(true);
            }
        }
    }
    #endregion

    #region 过度动画，获奖结果，游戏结果
    //result
    IEnumerator _ShowResult()
	{
		// Shows each win line for two seconds while Win counts up to the running total. With raw
		// bet 500 (50 shown), winScore 200 and multiplier 3, singleWinN is 200/50 = 4 and the line
		// reads "LINE n PAYS $50*4*3 =$600".
		long tempTotelWinN = 0;
		for (int i = 0; i < winLins.Count; i++)
		{
			for (int j = 0; j < winLins[i].Length; j++)
			{
				// winSmallImg[j] takes frame 0 of the j-th cell of line i, and that cell is made
				// visible in both trees.
				winSmallImg[j].sprite = winRewardTrs.GetChild(winLins[i][j]).Find("Img").GetComponent<UISpriteAnimation>().SpriteFrames[0];
                winSmallImgS[j].sprite = winRewardTrs.GetChild(winLins[i][j]).Find("Img").GetComponent<UISpriteAnimation>().SpriteFrames[0];
                winRewardTrs.GetChild(winLins[i][j]).gameObject.SetActive(true);
                winRewardTrsS.GetChild(winLins[i][j]).gameObject.SetActive(true);
            }
			long beilv = oddsLines[i];
			long singleWinN = beilv / (totelBetN / 10);
			long tempWinN = beilv * multipleNum;
			tempTotelWinN += tempWinN;
            CountJump(tempTotelWinN, totalWin, true, false, 1.7f);
            CountJump(tempTotelWinN, totalWinS, true, false, 1.7f);
            coinReward.gameObject.SetActive(true);
			coinReward.text = ("LINE "+ lineNum[i] + " PAYS $"+ totelBetN/10+"*"+ singleWinN+"*"+multipleNum +" =$"+ tempWinN );
            coinRewardS.gameObject.SetActive(true);
            coinRewardS.text = ("LINE " + lineNum[i] + " PAYS $" + totelBetN / 10 + "*" + singleWinN + "*" + multipleNum + " =$" + tempWinN);
            yield return new WaitForSeconds(2f);
			// Hides the line's cells before the next line, leaving the last child active.
			for (int j = 0; j < winRewardTrs.childCount-1; j++)
			{
				winRewardTrs.GetChild(j).gameObject.SetActive(false);
                winRewardTrsS.GetChild(j).gameObject.SetActive(false);
            }	
		}
		//result效果
		winText.gameObject.SetActive(true);
        winTextS.gameObject.SetActive(true);
        // Multipliers 1 to 3 set the first title and then hide the banner at once; 5 and 10 to 15
        // keep it up with their own title and sound.
        switch (multipleNum)
		{
			case 1:
			case 2:
			case 3:
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_CARD_TOTALWIN));
                winText.Find("ImageTitle").GetComponent<Image>().sprite = winImg[0];
                winTextS.Find("ImageTitle").GetComponent<Image>().sprite = winImg[0];
                winText.gameObject.SetActive(false);
                winTextS.gameObject.SetActive(false);
                break;
			case 5:
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_CARD_MEGAWIN));
                winText.Find("ImageTitle").GetComponent<Image>().sprite = winImg[1];
                winTextS.Find("ImageTitle").GetComponent<Image>().sprite = winImg[1];
                break;
			case 10:
			case 15:
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_CARD_NICEWIN));
                winText.Find("ImageTitle").GetComponent<Image>().sprite = winImg[2];
				winTextS.Find("ImageTitle").GetComponent<Image>().sprite = winImg[2];
				break;
            default:
                break;
		}
		// The banner shows the server's totelWinN rather than the locally summed total.
		winText.Find("TextCoin").GetComponent<Text>().text = CoinFormat.Grouped(totelWinN);
        winTextS.Find("TextCoin").GetComponent<Text>().text = CoinFormat.Grouped(totelWinN);
        // Sets the flag that makes Update start the repeating line cycle while the banner is up.
        cycleAni = true;
		yield return new WaitForSeconds(3.5f);

		winText.gameObject.SetActive (false);
        winTextS.gameObject.SetActive(false);
        // The balance adds the locally summed wins; then Win counts down to 0 and the balance
        // counts up, each taking countNum seconds because duration is 0.
        mCurrCoin += tempTotelWinN;
		CountJump( 0, totalWin, true, false, 0f, null, -1);
		CountJump( mCurrCoin, myMoney, true, false, 0f, null, -1);
        //复原
        CountJump(0, totalWinS, true, false, 0f, null, -1);
        // The last count's callback re-enables input and either auto-starts the next round or
        // shows the spin button.
        CountJump(mCurrCoin, myMoneyS, true, false, 0f, () =>
        {
            fullScrBtn.gameObject.SetActive(true);
            fullScrBtnS.gameObject.SetActive(true);
            btnReturn.GetComponent<Button>().enabled = true;
            btnReturnS.GetComponent<Button>().enabled = true;
            if (autoPlay)
            {
                SendGameStart();
            }
            else
            {
                refreshState(true);
            }
        });
    }

    /// <summary>
    /// 循环显示获胜线
    /// </summary>
    IEnumerator _CycleShowWinLines()
    {
        // Clears cycleAni before its first wait so Update does not start a second copy. It shows
        // each line for three seconds without touching the totals, then sets the flag again so the
        // next Update restarts it; resetInfo ends the loop.
        cycleAni = false;
        for (int i = 0; i < winLins.Count; i++)
        {
            for (int j = 0; j < winLins[i].Length; j++)
            {
                winSmallImg[j].sprite = winRewardTrs.GetChild(winLins[i][j]).Find("Img").GetComponent<UISpriteAnimation>().SpriteFrames[0];
                winSmallImgS[j].sprite = winRewardTrs.GetChild(winLins[i][j]).Find("Img").GetComponent<UISpriteAnimation>().SpriteFrames[0];
                winRewardTrs.GetChild(winLins[i][j]).gameObject.SetActive(true);
                winRewardTrsS.GetChild(winLins[i][j]).gameObject.SetActive(true);
            }
            long beilv = oddsLines[i];
            long singleWinN = beilv / (totelBetN / 10);
            long tempWinN = beilv * multipleNum;
            coinReward.gameObject.SetActive(true);
            coinRewardS.gameObject.SetActive(true);
            coinReward.text = ("LINE " + lineNum[i] + " PAYS $" + totelBetN / 10 + "*" + singleWinN + "*" + multipleNum + " =$" + tempWinN);
            coinRewardS.text = ("LINE " + lineNum[i] + " PAYS $" + totelBetN / 10 + "*" + singleWinN + "*" + multipleNum + " =$" + tempWinN);
            yield return new WaitForSeconds(3f);
            for (int j = 0; j < winRewardTrs.childCount - 1; j++)
            {
                winRewardTrs.GetChild(j).gameObject.SetActive(false);
                winRewardTrsS.GetChild(j).gameObject.SetActive(false);
            }
        }
        cycleAni = true;
    }
    #endregion

    #region UI专属点击答应
    void OnClickFullScreenBtn()
    {
        // While gaming, a click asks to hold the reels; otherwise it sends a start, and the guard
        // in SendGameStart limits that to one per round.
        if (gameSte == gameState.gaming)
        {
            StopGameOper();
        }
        else
        {
            SendGameStart();
        }
    }
    void Arrow()
    {
        // An open list slides to -353, deactivates when the slide ends, and the arrow turns back
        // to 0 degrees. A closed list is activated, slides to betArryintH, and the arrow turns to
        // 180 degrees.
        if (coinList.activeSelf)
        {
            coinList.GetComponent<RectTransform>().DOLocalMoveY(-353, 0.5f).OnComplete(() =>
            {
                coinList.SetActive(false);
            });

            arrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            coinList.SetActive(true);
            coinList.transform.DOLocalMoveY(betArryintH, 0.5f);
			arrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
        // The twin list works the same way with -392 and betArryintS.
        if (coinListS.activeSelf)
        {
            coinListS.GetComponent<RectTransform>().DOLocalMoveY(-392, 0.5f).OnComplete(() =>
            {
                coinListS.SetActive(false);
            });

            arrowS.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            coinListS.SetActive(true);
            coinListS.transform.DOLocalMoveY(betArryintS, 0.5f);
            arrowS.transform.localRotation = Quaternion.Euler(0, 0, 180);
        }
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
    }



    /// <summary>
    /// Each field below mirrors the field of the same name without the S suffix, and every update
    /// writes both; arrays here are indexed with their twin's bounds, so their lengths need to
    /// match.
    /// </summary>
    [SerializeField]
	Button fullScrBtnS;//充满版面的button

    [SerializeField]
	Text myNameS;//user名字
    [SerializeField]
	Text myMoneyS;//金额
    [SerializeField]
	Text perideS;//局数
    [SerializeField]
	Text roomIdS;//Room Id
    [SerializeField]
	Text totalBetS;//Bet
    [SerializeField]
	Text totalWinS;//Win
    [SerializeField]
	Image headS;//user头像
    [SerializeField]
	Button btnReturnS;
	[SerializeField]
	Button btnPlusgS;
	[SerializeField]
	Button btnMinusS;
	[SerializeField]
	Button arrowS;
	[SerializeField]
	Button btnRuleS;
	[SerializeField]
	Button[] coinBtnListS;
	[SerializeField]
	GameObject coinListS;
	[SerializeField]
	UIGame25AutoSpin btnSpinS;
	[SerializeField]
	UIGame25AutoSpin btnStopS;
	[SerializeField]
	Transform winRewardTrsS;
	
	[SerializeField]
	Transform winTextS;
	[SerializeField]
	GameObject textOverS;//show over过度
	[SerializeField]
	GameObject textGoodLuckS;
	[SerializeField]
	Text coinRewardS;//金币奖励
	[SerializeField]
	GameObject imgViewS;//旁观

	[SerializeField]
	UIGame25ScrollItem[] imgAniS;//3个图片滚动


	[SerializeField]
	UIGame25MultyItem imgMultyS;//倍率变化转轮
	
	[SerializeField]
	GameObject maskObjS;

	[SerializeField]
	Image[] winSmallImgS;//获胜小图更换
	
	[SerializeField]
	UISpriteAnimation[] multipleEffcS;
    #endregion

    private void Awake()
    {
        // Registers the instance, gives the reels start delays of 0, 0.2 and 0.4 seconds and the
        // multiplier reel 0.8 seconds, and fills random strips so the board shows symbols before
        // the first round.
        _instance = this;
		for (int i = 0; i < imgAni.Length; i++)
		{
			imgAni[i].setDelayTime(i * 0.2f);
            imgAniS[i].setDelayTime(i * 0.2f);
            Set_Points(i);
        }
        Set_WinRecord();
        imgMulty.SetDelaySeconds(0.8f);
		imgMultyS.SetDelaySeconds(0.8f);
    }

    private void Start()
    {
        MyStart();
    }

    private void Update()
    {
        // Checks cycleAni every frame; _CycleShowWinLines clears it at once, so each check starts
        // at most one cycle.
        if (cycleAni)
        {
            StartCoroutine(_CycleShowWinLines());
        }
    }

    public static UIGame25Root GetInstance()
    {
        // Returns the instance from the most recent Awake, or null before any Awake has run.
        return _instance;
    }
}    

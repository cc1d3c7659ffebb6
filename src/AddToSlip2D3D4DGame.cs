/*
 * Drives an entry panel for 2D, 3D and 4D lottery bets: four digit buttons and a stake button are
 * selected one at a time, and keypad input arrives through CheangeDetailsColorNum and
 * CheangeDetailsColorBet, which write into whichever button is selected. Each digit change runs
 * CheckBetLogic, which maps the pattern of filled positions in numBet to a bet type and a digit
 * string. SetRateText then shows odds and discount once a stake exists. AddBetData checks the pick
 * against the room's blocked numbers and stake limits, appends it to bets and to the first free
 * slip row, and then clears the entry. Slip rows raising ClearItem come back through OnDelete, and
 * SendMsgBuyOld serialises every collected bet; InitGameDate supplies the room data that the
 * limits, multiple and block checks read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LotteryProto;
using DG.Tweening;
using ClientProto;

public class AddToSlip2D3D4DGame : GameIDManager
{

	/// <summary>
	/// Slip rows, where an inactive row is a free slot; OnDelete re-renders bets from row 0, so row
	/// i shows bets[i].
	/// </summary>
	[SerializeField] GameObject[] objSlip;
	/// <summary>
	/// The bet buttons.
	/// </summary>
	[SerializeField] Button[] numsBtn;
	[SerializeField] Button payBet;
	[SerializeField] Text txtType;
	[SerializeField] Text[] odds;
	[SerializeField] Text disc;
	[SerializeField] Text txtMultiple;
	[SerializeField] Text txtMultiple1;
	[SerializeField] GameObject lastAmountAni;

	/// <summary>
	/// 层级遮罩
	/// </summary>
	[SerializeField] Button mask;
    [SerializeField] GameObject allJetton;
	/// <summary>
	/// The button now receiving keypad input, either a digit button or payBet; while it is null,
	/// CheangeDetailsColorNum ignores input and no button visuals change.
	/// </summary>
	private GameObject curBtn;
	/// <summary>
	/// The stake typed so far, as decimal digits; empty means no stake, and it never starts with 0
	/// because CheangeDetailsColorBet refuses a leading zero.
	/// </summary>
	string curBet = string.Empty;
	/// <summary>
	/// The index.
	/// </summary>
	int index = -1; //记录当前点击按钮的位置
	                /// <summary>
	                /// 每一位选中的数字
	                /// </summary>
	int[] numBet = new int[4] { -1, -1, -1, -1 };
	/// <summary>
	/// The numbet.
	/// </summary>
	string betNum = string.Empty;
	/// <summary>
	/// Bets already on the slip, in row order; the last entry drives SetAmountAni, and the whole
	/// list is what SendMsgBuyOld sends.
	/// </summary>
	List<oneBet> bets = new List<oneBet>();
	/// <summary>
	/// The index of the numType. 
	/// 1=4D,2=3D,3=2D前,4=2D中,5=2D后
	/// </summary>
	int numType;
	float curDisNum = 0f;

    /// <summary>
    /// Discount rates per bet length, each shown divided by 100 with a percent sign.
    /// </summary>
    LotteryProto.roomDisc discT = new roomDisc();
    LotteryProto.oneRoom roomDatas = new oneRoom();
    int multiple;
    int minCoin;
    int maxCoin;

    /// <summary>
    /// 奖池信息
    /// </summary>
    /// <value>The oddst.</value>
    private List<roomOdds> oddsT = new List<roomOdds>();
    /// <summary>
    /// The panel starts with every slip row hidden and an empty entry.
    /// </summary>
    void Start () {
		BackOld();
	}

    /// <summary>
    /// 选择号码按钮
    /// </summary>
    /// <param name="g"></param>
    /// <param name="position"></param>
    void SelectNum(Transform g, int position)
	{
        UIGame40Root.GetInstance().btnData =  UIGame40Root.b.num;
        // ChangeState runs before index is updated, so it still restores the previous digit button
        // using that button's own position.
        ChangeState(g);
        index = position;//用这个index记录当前是在点哪一个按钮
        curBtn = g.gameObject;
		// A filled position shows its digit; an empty one blinks its prompt until a digit arrives.
		if (numBet[position] != -1)
		{
			g.Find("TextS").gameObject.SetActive(false);
			g.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			g.Find("TextNum").gameObject.SetActive(false);
		}
	}
    /// <summary>
    /// 用来设置金额动画
    /// </summary>
    public override void SetAmountAni()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            // lastAmount is the latest bet's betJetton divided back by the room multiple.
            long lastAmount = bets[bets.Count - 1].betJetton / roomDatas.multiple;
            int inputAmount = 0;
            // When curBet has more digits than lastAmount, only its trailing digits are kept:
            // lastAmount 250 with curBet "12345" drops two leading characters, giving 345, so
            // CountDown(3, 345, 250) runs.
            if (curBet != string.Empty)
            {
                if (lastAmount.ToString().Length >= curBet.Length)
                {
                    inputAmount = int.Parse(curBet);
                }
                else
                {
                    inputAmount = int.Parse(curBet.Remove(0, curBet.Length - lastAmount.ToString().Length));
                }
            }
            // Clearing curBet here makes stake entry start empty again once the animation is set
            // up.
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(lastAmount.ToString().Length, inputAmount, (int)lastAmount);
        }
    }
    /// <summary>
    /// 数字切换动画
    /// </summary>
    /// <param name="num"></param>
    public override void BetMask(int num)
    {
        // currentNum is 0 for an unset position; index must already hold a valid position set by
        // SelectNum.
        int currentNum = 0;

        if (numBet[index] != -1)
        {
            currentNum = numBet[index];
        }
        // Equal start and end digits are bumped so the flip still moves: 5 to 5 becomes 5 to 6, 9
        // becomes 0 and 0 becomes 1.
        if (currentNum == num)
        {
            if (num == 0)
            {
                num = 1;
            }
            else if (num == 9)
            {
                num = 0;
            }
            else { num = num + 1; }
        }

        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(currentNum, num);
    }

    /// <summary>
    /// 重置数字动画
    /// </summary>
    public override void HideMask()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

	/// <summary>
	/// 返回按钮
	/// </summary>
	public override void ResetInput()
	{
		Debug.Log("退出按钮状态");
		// Typed digits and stake are kept; only the selection highlight and blinking are dropped.
		UIGame40Root.GetInstance().hjp();
        ClearState();
    }

    /// <summary>
    /// 清除当前按钮状态
    /// </summary>
    private void ClearState()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // An unfilled digit button, or the stake button with no stake, gets its placeholder
            // back; filled buttons keep showing their value.
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            else if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// The type text, every odds label and the discount label are shown or hidden together.
    /// </summary>
    void SwitchSymbolPanel(bool show)
	{
		txtType.gameObject.SetActive(show);
		for (int i = 0; i < odds.Length; i++)
		{
			odds[i].gameObject.SetActive(show);
		}
		disc.gameObject.SetActive(show);
	}
	/// <summary>
	/// Selects the bet.
	/// </summary>
	/// <param name="g">金额按钮</param>
	void SelectBet(Transform g)
	{
        UIGame40Root.GetInstance().btnData =UIGame40Root.b.bet;
        ChangeState(g);
		curBtn = g.gameObject;
		// index is left unchanged here, so after the stake button is picked it still names the
		// last digit button that was selected.
		if (curBet != string.Empty)
		{
			g.Find("TextS").gameObject.SetActive(false);
			g.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			g.Find("TextNum").gameObject.SetActive(false);
		}

	}
	/// <summary>
	/// 开启协程闪烁按钮
	/// </summary>
	/// <returns>The flash.</returns>
	IEnumerator LoopFlash()
	{
		curBtn.transform.Find("TextS").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		curBtn.transform.Find("TextS").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		// Each cycle lasts 1.4 seconds and restarts itself by name, which is why every stop call
		// uses the string "LoopFlash"; a name-started coroutine can be stopped that way.
		StartCoroutine("LoopFlash");
	}

	/// <summary>
	/// 设置按钮的激活状态
	/// </summary>
	/// <param name="g"></param>
	void ChangeState(Transform g)
	{
		StopCoroutine("LoopFlash");
		UIGame40Root.GetInstance().hjo();
		UIGame40Root.GetInstance().hjx();
		// hjz is told whether any bet is already on the slip.
		if (bets.Count > 0)
		{
			UIGame40Root.GetInstance().hjz(true);
		}
		else
		{
			UIGame40Root.GetInstance().hjz(false);
		}

		g.Find("ImageBg").gameObject.SetActive(true);
		g.Find("Texth").gameObject.SetActive(false);
		// The previously selected button loses its highlight; SwitchState judges it by curBet for
		// the stake button or by numBet[index] for a digit button.
		if (curBtn != g.gameObject && curBtn != null)
		{
			curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (curBtn.name == "ButtonBet")
			{
				SwitchState(false);
				Debug.Log("上一个按钮是钱");
			}
			else
			{
				SwitchState(true);
				Debug.Log("上一个按钮是数字");
			}
		}

	}

	/// <summary>
	/// Gets the lottery info.---获取房间信息
	/// </summary>
	/// <param name="roomdatas">oneroomdatas的信息.</param>
	public override void InitGameDate(oneRoom roomdatas)
	{
        roomDatas = roomdatas;
        multiple = roomdatas.multiple;
        txtMultiple.text = "(x" + roomdatas.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + roomdatas.multiple.ToString() + ")";
        minCoin = roomdatas.minBet;
        maxCoin = roomdatas.maxBet;
        discT = roomdatas.disc;
        // Odds entries are appended without clearing oddsT, so a second call keeps the earlier
        // room's entries as well.
        for (int i = 0; i < roomdatas.odds.Length; i++)
        {
            oddsT.Add(roomdatas.odds[i]);

        }
    }
    /// <summary>
    /// 删除当前押注
    /// </summary>
    /// <param name="index"></param>
    private void OnDelete(int index)
	{
        // index is the slip row, which matches the position in bets because rows are always
        // rendered from bets in order.
        if (bets.Count > 0)
        {
            bets.RemoveAt(index);

            // Ten rows are hidden and rows 0 to bets.Count-1 are refilled, so deleting row 1 of
            // three moves the old third bet up into row 1.
            for (int i = 0; i < 10; i++)
            {
                objSlip[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < bets.Count; i++)
            {
                objSlip[i].GetComponent<GameSlipItem>().Init(bets[i], 1);
            }
            UIGame40Root.GetInstance().hla(allJetton,bets);
        }
        else
        {
            // With no bets, the total display is simply hidden.
            allJetton.SetActive(false);
        }

    }
    /// <summary>
    /// 马上下注
    /// </summary>
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // The whole bets list is serialised as betLists and passed to PageManager.bbb with
        // CMD_GAME_MESSAGE and "40"; the list itself is not cleared by sending.
        string betsStr = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betLists = bets.ToArray()
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, betsStr);


    }
    /// <summary>
    /// 设置状态数据
    /// </summary>
    private void ResetBetState()
	{
		StopCoroutine("LoopFlash");
		betNum = string.Empty;
		curBet = string.Empty;
		// numType -1 keeps SetRateText from showing odds until CheckBetLogic runs again.
		numType = -1;
		SwitchSymbolPanel(false);
		for (int i = 0; i < numsBtn.Length; i++)
		{
			numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
			numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
			numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
			numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
		}
		// A fresh array marks all four positions as unset.
		numBet = new int[4] { -1, -1, -1, -1 };
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
        allJetton.SetActive(false);

        curBtn = null;
		index = -1;
        UIGame40Root.GetInstance().hjz(false);
        UIGame40Root.GetInstance().hjy(false);
    }

	/// <summary>
	/// 确认按钮状态判断
	/// 1=4D，2=3D，3=2D前，4=2D中，5=2D后，特殊展开时加20
	/// </summary>
	private void CheckBetLogic()
	{
        string name = "N/A";
        betNum = string.Empty;
		numType = 0;
        UIGame40Root.GetInstance().hjs(true);
        // Positions run left to right as 0..3, and the bet type comes from which positions are
        // filled: all four gives 4D, 1-3 gives 3D, 2-3 gives 2D rear, 1-2 gives 2D middle and 0-1
        // gives 2D front.
        if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] != -1)
		{
			name = "4D";
			numType = 1;
		}
		else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
		{
			name = "3D";
			numType = 2;
		}
		else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] == -1 && numBet[0] == -1)
		{
			name = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
			numType = 5;
		}
		else if (numBet[3] == -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
		{
			name = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
			numType = 4;
		}
		else if (numBet[3] == -1 && numBet[2] == -1 && numBet[1] != -1 && numBet[0] != -1)
		{
			name = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
			numType = 3;
		}
        else
        {
            // Nothing picked at all hides the odds panel and type text.
            if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1 && numBet[3] == -1)
            {
                // With nothing filled, numType is still 0, so SetRateText hides the panel and
                // txtType keeps its previous text.
                SetRateText(betNum, curBet);
                return;
            }
            else
            {
                UIGame40Root.GetInstance().hjs(false);
            }
           
        }
        // Any other partial pattern, such as positions 0 and 3 alone, leaves name as N/A, so
        // numType becomes -1 and no odds appear.
        if (name == "N/A")
        {
            numType = -1;
        }
        else
        {

            // Filled digits are joined in position order: {-1, 4, 0, 7} gives betNum "407" with
            // numType 2, or 22 when speace4D is 2.
            for (int i = 0; i < numBet.Length; i++)
            {
                if (numBet[i] != -1)
                {
                    betNum = betNum + numBet[i];
                }
            }
			if ( UIGame40Root.GetInstance().speace4D == 2)
			{
				numType = numType + 20;
				//4D:1=>21,3D:2=>22,2DF3=>23,2DM4=>24,2DR5=>25
			}
        }
        SetRateText(betNum, curBet);
        txtType.text = name;
	}
	/// <summary>
	/// 检测赔率
	/// </summary>
	void SetRateText(string betStr, string str)
	{
		// Odds appear only for a recognised type with a stake typed; numType 0 or -1, or an empty
		// stake, hides the panel and calls hjy(false).
		if (numType > 0 && str != string.Empty)
		{
            roomOdds ods = UIGame40Root.GetInstance().hku(numType, UIGame40Root.GetInstance().speace4D);

            WriteAllCoinData.WritedibetOdds(odds[0], ods.odds);
            WriteAllCoinData.WritedibetOdds(odds[1], ods.odds_1);
            WriteAllCoinData.WritedibetOdds(odds[2], ods.odds_2);
            // A non-zero hkt result replaces the first odds value, scaled by 10000 and truncated,
            // so 1.5 is written as 15000.
            double rate = UIGame40Root.GetInstance().hkt(numType, betStr);
            if (rate != 0)
            {
                WriteAllCoinData.WritedibetOdds(odds[0], (int)(rate*10000));
            }
            SwitchSymbolPanel(true);
			odds[0].transform.localPosition = new Vector3(-57f, 488f, 0f);

            // Types 21 and 22 show all three odds labels at size 40; every other type shows only
            // the first label, larger and lower.
            if (numType>20)
            {
                if (numType<=22)
                {
                    odds[1].gameObject.SetActive(true);
                    odds[2].gameObject.SetActive(true);
                    odds[0].fontSize = 40;
                }
                else
                {
                    odds[1].gameObject.SetActive(false);
                    odds[2].gameObject.SetActive(false);
                    odds[0].fontSize = 60;
                    odds[0].transform.localPosition = new Vector3(-57f, 450f, 0f);
                }
            }
            else
            {
                odds[1].gameObject.SetActive(false);
                odds[2].gameObject.SetActive(false);
                odds[0].fontSize = 60;
                odds[0].transform.localPosition = new Vector3(-57f, 450f, 0f);
            }
			// Each discount is divided by 100 before the percent sign, so a stored 500 shows as
			// 5%.
			switch (numType)
			{
				case 1:
                case 21:
                    disc.text = discT.disc_4d / 100 + "%";
					break;
				case 2:
                case 22:
                    disc.text = discT.disc_3d / 100 + "%";
					break;
				case 3:
				case 4:
				case 5:
                case 23:
                case 24:
                case 25:
                    disc.text = discT.disc_2d / 100 + "%";
                    break;
			}
			UIGame40Root.GetInstance().hjy(true);
		}
		else
		{

			SwitchSymbolPanel(false);
			UIGame40Root.GetInstance().hjy(false);

		}


	}

    /// <summary>
    /// 赌注动画
    /// </summary>
    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    // Update is called once per frame
    void Update () {

	}

    private void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            // a is a per-iteration copy, so each listener passes its own position rather than the
            // shared loop variable's final value of 4.
            int a = i;
            numsBtn[i].onClick.AddListener(delegate () { SelectNum(numsBtn[a].transform, a); });
        }
        payBet.onClick.AddListener(() => SelectBet(payBet.transform));
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().SetUpPosId(i);
            // Each row learns its row number and reports deletions to OnDelete with it.
            objSlip[i].GetComponent<GameSlipItem>().ClearItem += OnDelete;
        }
        //添加退出按钮状态
        mask.onClick.AddListener(ResetInput);
    }

    private void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            // Removing listeners here keeps a later OnEnable from attaching a second handler to
            // each button.
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().ClearItem -= OnDelete;
        }
        mask.onClick.RemoveListener(ResetInput);
    }

    private void SwitchState(bool isNum)
    {
        // This runs while curBtn still points to the old button; an empty value brings back the
        // placeholder and hides the blink text.
        if (isNum)
        {
            if (numBet[index] == -1)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

  
   

    /// <summary>
    /// 写入当前押注
    /// </summary>
    public override void AddBetData()
    {
        Debug.Log("写入当前的预制体数据");
        for (int i = 0; i < roomDatas.blockNum.Length; i++)
        {
            // A pick is refused when a blocked entry with the same numType lists exactly the
            // betNum string, for example "407" under type 2.
            if (roomDatas.blockNum[i].betType == numType)
            {
                for (int j = 0; j < roomDatas.blockNum[i].detail.Length; j++)
                {
                    if (roomDatas.blockNum[i].detail[j].specalNum == betNum)
                    {
                        //禁止下注
                        string tips = betNum + " is block";
                        UIGame40Root.GetInstance().hko(tips);
                        return;
                    }
                }
            }
        }


        // Only the first inactive row takes the bet, and the stake limit check is made only once
        // such a row is found.
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                // The limits apply to the stake times the room multiple. Example: stake 20,
                // multiple 10 gives 200 checked against minBet and maxBet. An empty curBet is
                // rejected the same way before long.Parse sees it.
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin||long.Parse(curBet) * multiple> maxCoin)
                {                
                    string tips = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(tips);
                    return;
                }
                // hkx is called twice with the same arguments: once for the bets list and once for
                // the row display.
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType,0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType,0), UIGame40Root.GetInstance().speace4D);
                break;
            }
        }
		// After an accepted bet, or when no row was free, the entry is reset and the total is
		// refreshed from bets.
		UIGame40Root.GetInstance().hjp();
		ResetBetState();
        UIGame40Root.GetInstance().hla(allJetton, bets);

    }

    /// <summary>
    /// 输入数字
    /// </summary>
    /// <param name="num"></param>
    public override void CheangeDetailsColorBet(int num)
    {
        //判断输入点的是点还是数字
        if (num == -1)
        {
            // -1 acts as delete, removing the last typed digit.
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);

            }
        }
        else if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            // A leading 0 is ignored and length is capped at betCount: with betCount 5, "1234"
            // accepts one more digit and then stops growing.
            curBet = curBet + num;

        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            curBet = curBet + num;

        // The typed stake is shown on curBtn, and the odds are rechecked because they appear only
        // while a stake exists.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                SetRateText(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetRateText(betNum, curBet);
            }


        }
    }
    /// <summary>
    /// 设置当前位的数字
    /// </summary>
    /// <param name="num"></param>
    public override void CheangeDetailsColorNum(int num)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Storing -1 clears the position.
            numBet[index] = num;
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                //自动选择下一个输入按钮
                if (index == 3)
                {
                    // Filling position 3 moves on to the stake button; any other position selects
                    // the next digit button, which changes curBtn and index before CheckBetLogic
                    // runs.
                    SelectBet(payBet.transform);
                }
                else
                {
                    SelectNum(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CheckBetLogic();
        }
    }
    /// <summary>
    /// 主界面重制状态
    /// </summary>
    public override void BackOld()
    {
        // Every row is hidden and the bets are dropped before the entry is reset, so no stale row
        // survives.
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }
        bets.Clear();
        ResetBetState();
	}
}

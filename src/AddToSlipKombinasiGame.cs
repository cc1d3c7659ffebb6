/*
 * Manages the slip panel for a combination bet in the lottery game. The player first picks exactly
 * two of the dropdowns. Each pick becomes a numeric type code in TypeNum. The player then keys in
 * an amount, which builds curBet. AddBetData checks that amount times the room multiple against
 * the room limits, builds a bet through UIGame40Root and writes it into the first hidden slip row.
 * DeleteSlip redraws the rows from the bets list, and SendMsgBuyOld sends the whole list as JSON.
 * InitGameDate must run before any bet is added, since it supplies multiple, minCoin and maxCoin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class AddToSlipKombinasiGame : GameIDManager
{   
    [SerializeField]
    private GameObject[] objList;//十注选号表
    [SerializeField]
    private Dropdown[] typeObj;//所有的下拉列表
    [SerializeField]
    private Button payBet;//玩法按钮
    [SerializeField]
    private Text txtType;//选择状态提示文字
    [SerializeField]
    private Text[] odds;//赔率
    [SerializeField]
    private Text disc;//折扣
    [SerializeField]
    private Text txtMultiple;//倍数
    [SerializeField]
    private Text txtMultiple1;//倍数
    [SerializeField]
    private GameObject lastAmountAni;//上注动画
    [SerializeField]
    private Button mask;//下拉列表防误触屏蔽按钮

    [SerializeField]
    private GameObject allJetton;//下注筹码

    //-1代表没有选 0-3代表 【0，1，2，W】分别代表 第0个 第1个 第2个 以及万位
    private GameObject curBtn = null;//当前的按钮
    private string curBet = string.Empty;//当前状态下的 下注数
    //0-5 KOMBINASI, 【（0个，KOMBINASI）,（1个，KOMBINASI），（2个，KOMBINASI）,（0个，WULA），（1个，WULA）,（0个，TOPENG)】
    //4代表未选择 以及 X 未选择

    private int numType = -1;
    private int numType2 = -1;
    /// <summary>
    /// Taken from the room. AddBetData multiplies the typed amount by it, and SetAmountAni divides
    /// a stored betJetton by the room's multiple.
    /// </summary>
    private int multiple = 0;
    private int minCoin;
    private int maxCoin;
    private int index = -1;
    private int[] numBet = new int[4] { -1, -1, -1, -1};
    private string betNum = string.Empty;//点击提交的数组

    /// <summary>
    /// typeBetOn and typeNum are parallel lists, where index k pairs a dropdown with its chosen
    /// option. Entries stay in the order they were picked, so the first pick becomes numType.
    /// </summary>
    private List<int> typeBetOn = new List<int>();//选择了哪几个下拉框 0-3 代表0，1，2，W
    private List<int> typeNum = new List<int>();//选择的下拉框对应键值 0 代表第 0项 1是第1项 2是第2项 3代表特殊玩法

    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();//下注数据

    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();//当前的折扣
    private LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();//当前房间信息
    private List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();//当前房间赔率

    //点击出票按钮
    public override void AddBetData()
    {
        UnityEngine.Debug.Log("写入当前的预制体数据");
        // Takes the first inactive row. If every row is active, no bet is added, but Reset and hla
        // still run.
        for (int i = 0; i < objList.Length; i++)
        {
            if (!objList[i].gameObject.activeSelf)
            {
                // Rejects an empty amount. The product is computed as a long, so with curBet "5"
                // and multiple 100 the value 500 is checked against the limits.
                if (curBet == string.Empty || (long.Parse(curBet) * multiple < minCoin) || (long.Parse(curBet) * multiple > maxCoin))
                {
                    string hintText = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(hintText);
                    return;
                }
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, "0", curBet, numType, numType2));
                objList[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, "0", curBet, numType, numType2), 13);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        // Input is cleared before hla receives the updated bets list.
        Reset();
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }
    //OnEnable()
    private void OnEnable()
    {
        payBet.onClick.AddListener(BtnBtnbet);   
        for (int i = 0; i < typeObj.Length; i++)
        {
            // Copies i because the for-loop variable is shared by every lambda, so without the
            // copy each handler would see the final index.
            int j = i;
            typeObj[i].onValueChanged.AddListener((a) => { TypeNum(a,j); UIGame40Root.GetInstance().hjp(); }); 
        }
        for(int i = 0;i<objList.Length;i++)
        {
            objList[i].GetComponent<GameSlipItem>().SetUpPosId(i);
            // DeleteSlip uses the int it receives as an index into bets.
            objList[i].GetComponent<GameSlipItem>().ClearItem += DeleteSlip;
        }
        mask.onClick.AddListener(ResetInput);
    }
    //OnDisable()
    private void OnDisable()
    {
        // Drops the listeners added in OnEnable, so enabling the panel again does not subscribe
        // twice.
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].onValueChanged.RemoveAllListeners();
        }
        mask.onClick.RemoveListener(ResetInput);
        for (int i = 0; i < objList.Length; i++)
        {
            objList[i].GetComponent<GameSlipItem>().ClearItem -= DeleteSlip;
        }
    }
    private void ResetText( bool tpe)
    {
        if (tpe)//true 点击块
        {
        }
        else
        {
            // Only the false branch acts. ResetOnBtn calls it while curBtn is still the previous
            // bet button: the placeholder comes back only when no amount was typed.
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

    //清空当前滑动状态
    void Reset()
    {
        // The string form matches the string-started LoopFlash, including the copy it restarts
        // itself as.
        StopCoroutine("LoopFlash");
        curBet = string.Empty;
        numType = -1;
        numType2 = -1;
        SetType(false);
        for (int i = 0; i < typeObj.Length; i++)
        {
            // Option 4 is the "not chosen" entry. When the value really changes, the Dropdown
            // fires onValueChanged, so TypeNum(4, j) removes that dropdown from typeBetOn and
            // typeNum.
            typeObj[i].value = 4;
            typeObj[i].transform.Find("ImageGuess").gameObject.SetActive(true);
        }
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        curBtn = null;
        allJetton.SetActive(false);
        UIGame40Root.GetInstance().hjz(false);
        UIGame40Root.GetInstance().hjy(false);
    }

    //清空所有注单
    public override void BackOld()
    {
        for (int i = 0; i < objList.Length; i++)
        {
            objList[i].gameObject.SetActive(false);
        }
        bets.Clear();
        Reset();
    }

    //玩法按钮返回
    public override void ResetInput()
    {
        UnityEngine.Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        RetButton();
    }

    //退出玩法选择
    void RetButton()
    {
        
        // If an amount was typed, its text stays on the button and only the highlight and flashing
        // stop.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                payBet.transform.Find("Texth").gameObject.SetActive(true);
            }
            curBtn = null;
        }
    }

    //选择10注中哪个按钮
    void OnSetNBtn(Transform a)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        // Must run before curBtn is reassigned, because ResetOnBtn compares against the previous
        // button and tidies it up.
        ResetOnBtn(a);
        curBtn = a.gameObject;
        if (curBet != string.Empty)
        {
            a.Find("TextS").gameObject.SetActive(false);
            a.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            a.Find("TextNum").gameObject.SetActive(false);
        }
    }

    //选择玩法按钮
    void BtnBtnbet()
    {
        OnSetNBtn(payBet.transform);
    }

    //按钮提示文字闪烁
    private IEnumerator LoopFlash()
    {
        // Shows the hint for 0.7 s, hides it for 0.7 s, then starts a new copy of itself by name.
        // Callers stop it before setting curBtn to null, since it reads curBtn.
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    //设置是否显示赔率赔率折扣
    void SetType(bool a)
    {
        txtType.gameObject.SetActive(a);
        for(int i = 0;i<odds.Length;i++)
        {
            odds[i].gameObject.SetActive(a);
        }
        disc.gameObject.SetActive(a);
    }

    //设置按钮状态
    void ResetOnBtn(Transform a)
    {
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        a.Find("ImageBg").gameObject.SetActive(true);
        a.Find("Texth").gameObject.SetActive(false);
        StopCoroutine("LoopFlash");
        // The previous button is tidied only when another button was active.
        if ((curBtn != a.gameObject) && (curBtn != null))
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                ResetText(false);
                UnityEngine.Debug.Log("上一个按钮是钱");
            }
            else
            {
                ResetText(true);
                UnityEngine.Debug.Log("上一个按钮是数字");
            }
        }
    }

    //键盘输入
    public override void CheangeDetailsColorBet(int Num)
    {
        // -1 deletes the last digit. Digits are appended only while the length is below betCount,
        // and a leading 0 is ignored. With betCount 3 and "12", pressing 5 gives "125", and later
        // digits are dropped.
        if (Num == -1)
        {
            //点击了删除按钮
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if ((curBet == string.Empty) && (Num != 0) && (curBet.Length < UIGame40Root.GetInstance().betCount))
        {
            curBet += Num;
        }
        else if ((curBet != string.Empty) && (curBet.Length < UIGame40Root.GetInstance().betCount))
        {
            curBet += Num;
        }
        // The display and the odds are refreshed only when a button is active. ChangeMoney runs in
        // both branches so that clearing the amount hides the odds again.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                ChangeMoney(curBet);
                curBtn.transform.Find("TextNum").GetComponent<UnityEngine.UI.Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ChangeMoney(curBet);
            }
        }
    }

    //进入游戏预设置
    public override void InitGameDate(LotteryProto.oneRoom a)
    {
        roomDatas = a;
        // Both multiplier labels show the same value, e.g. "(x100)".
        multiple = a.multiple;
        txtMultiple.text = "(x" + a.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + a.multiple.ToString() + ")";
        minCoin = a.minBet;
        maxCoin = a.maxBet;
        discT = a.disc;
        // Odds are appended, not replaced, so each call to InitGameDate adds to what earlier calls
        // stored.
        for (int i = 0; i < a.odds.Length; i++)
        {
            oddsT.Add(a.odds[i]);
        }
    }

    //改变赔率折扣
    void ChangeMoney(string curBet)
    {
        // -1 fails the > 0 test, so odds show only after both type codes are set and an amount is
        // present.
        if ((numType > 0) && (numType2 > 0) && curBet != string.Empty)
        {
            // The lookup uses numType alone, with the same 13 that is passed to GameSlipItem.Init.
            LotteryProto.roomOdds roomOdds = UIGame40Root.GetInstance().hku(numType, 13);
            WriteAllCoinData.WritedibetOdds(odds[0], roomOdds.odds);
            // disc_normal is divided by 100 and shown with a percent sign, so 9500 appears as 95%.
            disc.text = discT.disc_normal / 100 + "%";
            SetType(true);
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            SetType(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    //刷新下拉框状态
    void TypeNum(int x,int j)
    {
        UnityEngine.Debug.Log("当前X为:" + x + " 当前j为：" + j);
        // A deselection removes the matching typeNum entry before the typeBetOn entry, which keeps
        // both lists aligned by index.
        if (x == 4)
        {
            typeObj[j].transform.Find("ImageGuess").gameObject.SetActive(true);
            if (typeBetOn.Contains(j))//contain是否选择了某个位置
            {
                for (int k = 0; k < typeBetOn.Count; k++)
                {
                    if (typeBetOn[k] == j)//取消选择第j项
                    {
                        typeNum.RemoveAt(k);//删除对应的键值
                        break;
                    }
                }
                typeBetOn.Remove(j);//删除选择的项
            }
        }
        else//选择了项
        {
            typeObj[j].transform.Find("ImageGuess").gameObject.SetActive(false);

            // Choosing a new option on a dropdown that was already picked replaces its option in
            // place, so the order of picks does not change.
            if (typeBetOn.Contains(j))
            {
                for (int k = 0; k < typeBetOn.Count; k++)
                {
                    if (typeBetOn[k] == j)//取消选择第j项
                    {
                        typeNum[k] = x;//替换对应的键值
                        break;
                    }
                }
            }
            else
            {
                typeBetOn.Add(j);
                typeNum.Add(x);
            }
        }
        // With two picks made, every other dropdown is masked and disabled, so at most two can be
        // chosen. With fewer picks, all of them are enabled again.
        for (int i = 0; i < typeObj.Length; i++)//第一第二项被选择后就打开屏蔽按钮
        {
            if((typeNum.Count == 2)&&(!typeBetOn.Contains(i)))
            {
                UnityEngine.Debug.Log("显示遮罩:"+i);
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(true);
                typeObj[i].enabled = false;
            }
            else
            {
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(false);
                typeObj[i].enabled = true;
            }
        }
        if (typeNum.Count == 2)
        {
            UnityEngine.Debug.Log("当前类型1:" + (typeBetOn[0] * 4 + typeNum[0] + 2001) + " 当前类型二为:" + (typeBetOn[1] * 4 + typeNum[1] + 2001));
            // If dropdown 2 option 0 was picked first and then dropdown 0 option 3, numType = 2009
            // and numType2 = 2004.
            numType = typeBetOn[0] * 4 + typeNum[0] + 2001;
            numType2 = typeBetOn[1] * 4 + typeNum[1] + 2001;
            int a = typeBetOn[0] * 4 + typeNum[0] + 2001;
            int b = typeBetOn[1] * 4 + typeNum[1] + 2001;
            ChangeMoney(curBet);
        }
        else
        {
            SetType(false);
            UIGame40Root.GetInstance().hjy(false);
            numType = -1;
            numType2 = -1;
        }
    }

    //加载上一注
    public override void SetAmountAni()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            // Turns the last stored betJetton back into a typed amount, so betJetton 500 with
            // multiple 100 gives 5.
            long bet = bets[bets.Count - 1].betJetton/ roomDatas.multiple;
            int betStart = 0;
            // Sets the countdown's starting value. If curBet has no more digits than bet, all of
            // it is used, otherwise only its last digits. With bet 25 and curBet "1234", Remove(0,
            // 2) leaves 34.
            if(curBet!=string.Empty)
            {
                if (bet.ToString().Length >= curBet.Length)
                {
                    betStart = int.Parse(curBet);
                }
                else
                {
                    betStart =int.Parse(curBet.Remove(0,curBet.Length - bet.ToString().Length));
                }
            }
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(bet.ToString().Length, betStart, (int)bet);
        }
    }
    //取消上一注
    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }
    //发送下注信息
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Serialises the whole bets list into a single message, which is then sent with
        // PageManager.bbb.
        string bet = UnityEngine.JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET() { betLists = bets.ToArray() });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "40", 1, bet);
    }
    //删除一注
    void DeleteSlip(int a)
    {
        if (bets.Count > 0)
        {
            // Afterwards the first ten rows are hidden and rows 0 to Count-1 are filled again, so
            // the remaining bets stay in contiguous rows.
            bets.RemoveAt(a);
            for (int i = 0; i < 10; i++)
            {
                objList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < bets.Count; ++i)
            {
                objList[i].GetComponent<GameSlipItem>().Init(bets[i], 13);
            }
            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
        {
            // If bets is already empty, the only effect is hiding the chip display.
            allJetton.SetActive(false);
        }
    }
    //切换语言
    private void Start()
    {
        // Reset runs first, which puts every dropdown on its unselected option before the text is
        // localised.
        Reset();
        for (int i = 0; i < typeObj.Length; i++)
        {
            // Every option except the last gets localised text. Options 0 and 1 use key j+60, and
            // options from 2 on use j+56, so option 2 uses key 58.
            for (int j = 0; j < typeObj[i].options.Count - 1; j++)
            {
                typeObj[i].options[j].text = LocManager.GetInstance().GetText((LocKey)(j >= 2 ? j + 56 : j + 60));
                typeObj[i].transform.Find("ImageGuess/Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_GUESS);
            }
        }
    }
}

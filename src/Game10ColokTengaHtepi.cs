/*
 * Runs a lottery betting panel made of several Game10Item rows. A room passed to InitGameDate or
 * bdia sets the multiplier, the odds and the allowed stake range on every row, and stake input
 * goes to the row whose index is held in ItemId. Each stake entry or odds event recomputes the
 * panel totals for stake, discount and subtotal across all rows. A submit (bdhx or SendMsgBuyOld)
 * validates the rows, collects the valid ones into the shared bets list and opens a confirmation
 * box, and only OK on that box sends the list to the server as JSON. ItemId starts at 0, so the
 * row methods act on the first row until another row is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;

/// <summary>
/// The overrides of GameIDManager and the short-named public methods come in pairs with identical
/// bodies: bdhq matches SetCowboyBeginDataInit, bdhs matches CheangeDetailsColorBet, bdht matches
/// SelectItem, bdhy matches ResetInput, bdhz matches BackOld, bdhx matches SendMsgBuyOld and bdia
/// matches InitGameDate, so a change to one must be made to its partner.
/// </summary>
public class Game10ColokTengaHtepi : GameIDManager
{
    public void bdhq(int roomType)
    {
        // The room type is only stored; no method in this class reads it.
        this.curRoomType = roomType;
    }

    public override void ChangeOportunity(bool value)
    {
    }

    /// <summary>
    /// Holds the room last passed to InitGameDate or bdia, and is a fresh oneRoom until then. Its
    /// disc is pushed to a row before each stake entry, and its odds list decides whether
    /// OnWriteOdds refreshes a row's discount.
    /// </summary>
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();

    /// <summary>
    /// Rebuilt from empty on each submit check, with one oneBet per row that passed, and read by
    /// SendBets.
    /// </summary>
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    [SerializeField]
    private Button Conbet;

    [SerializeField]
    private Button maskObj;

    /// <summary>
    /// Betting rows, each of which must carry a Game10Item component; a row's index here is the id
    /// InitItems gives it and the value stored in ItemId.
    /// </summary>
    [SerializeField]
    private GameObject[] objItem;

    [SerializeField]
    private Text txtMultiple;

    /// <summary>
    /// Parent of the TextNum, TextDis and TextSubtotal labels, which are looked up by name and set
    /// to "-" when there is nothing to total.
    /// </summary>
    [SerializeField]
    private Transform objAllMoney;

    /// <summary>
    /// minCoin and maxCoin are inclusive per-row stake bounds taken from the room; both are 0 until
    /// a room arrives, so any stake above 0 fails the check before then.
    /// </summary>
    private int minCoin;

    private int maxCoin;

    /// <summary>
    /// Index of the selected row, used unchecked as an objItem index, so it must stay within the
    /// array.
    /// </summary>
    private int ItemId;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void SendBets()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // The whole bets list built by the last check is sent in one message, so it must be filled
        // by bdhx or SendMsgBuyOld before this runs.
        string text = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = this.bets.ToArray()
        });
        // The object returned by bax is not used here; the bet JSON is sent through bbb with the
        // fixed command arguments shown.
        GameObject gameObject = PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, text);
    }

    /// <summary>
    /// Closes the page returned by PageManager.zt() only when OK was pressed; any other result
    /// leaves it open.
    /// </summary>
    private static void OnInvalidBetsClosed(MessageBoxResult result)
    {
        if (result == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }

    /// <summary>
    /// The page is closed for every result and the bets are sent only on OK, so Cancel just
    /// dismisses the dialog and bets keeps its contents until the next check.
    /// </summary>
    private void OnConfirmBets(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBets();
        }
    }

    /// <summary>
    /// Sums only rows that have both a positive stake and a positive type. For example, rows with
    /// stakes 100 and 50 and types 2 and 3 give TextNum 150, while the discount and subtotal labels
    /// show the sums of those rows' GetDis and Getsubtotal values.
    /// </summary>
    private void RefreshTotals()
    {
        int num = 0;
        long num2 = 0L;
        long num3 = 0L;
        for (int i = 0; i < this.objItem.Length; i++)
        {
            if (this.objItem[i].GetComponent<Game10Item>().GetBetMoney() > 0 && this.objItem[i].GetComponent<Game10Item>().GetnumType() > 0)
            {
                num += this.objItem[i].GetComponent<Game10Item>().GetBetMoney();
                num2 += this.objItem[i].GetComponent<Game10Item>().GetDis();
                num3 += this.objItem[i].GetComponent<Game10Item>().Getsubtotal();
            }
        }

        // With no qualifying row, all three labels show "-" and the method returns before writing
        // the discount and subtotal.
        if (num > 0)
        {
            this.objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(num);
        }
        else
        {
            this.objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            this.objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            this.objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }

        this.objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(num2);
        this.objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(num3);
    }

    public void bdhr(int value)
    {
    }

    /// <summary>
    /// Pushes the room discount to the selected row before entering the stake, then recomputes the
    /// totals over all rows.
    /// </summary>
    public void bdhs(int amount)
    {
        this.objItem[this.ItemId].GetComponent<Game10Item>().SetDis(this.curRoomList.disc);
        this.objItem[this.ItemId].GetComponent<Game10Item>().InputBetNum(amount);
        this.RefreshTotals();
    }

    /// <summary>
    /// Switching to a different row resets the previously selected row with BtnClickReSet before
    /// ItemId moves; clicking the same row again only logs.
    /// </summary>
    public void bdht(int itemId)
    {
        if (this.ItemId != itemId)
        {
            this.objItem[this.ItemId].GetComponent<Game10Item>().BtnClickReSet();
            this.ItemId = itemId;
        }

        Debug.Log("当前点击的item为" + itemId);
    }

    public void bdhu(bool value)
    {
    }

    public void bdhv(int value)
    {
    }

    public void bdhw()
    {
    }

    /// <summary>
    /// A row counts as used if it has a stake or a type, and a used row must then have a type above
    /// 0 and a stake within minCoin..maxCoin. The check stops at the first bad row, reports its
    /// 1-based number through hko and opens no dialog, leaving bets holding only the rows before
    /// it. For example, with bounds 10..500, a row with type 2 and stake 5 stops the check with the
    /// range message for that row.
    /// </summary>
    public void bdhx()
    {
        this.bets.Clear();
        for (int i = 0; i < this.objItem.Length; i++)
        {
            if (this.objItem[i].GetComponent<Game10Item>().GetBetMoney() > 0 || this.objItem[i].GetComponent<Game10Item>().GetnumType() > 0)
            {
                if (this.objItem[i].GetComponent<Game10Item>().GetnumType() <= 0)
                {
                    string msg = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }

                Debug.Log(string.Concat(new object[]
                {
                    "当前为第 ：",
                    i + 1,
                    "行  钱数为",
                    this.objItem[i].GetComponent<Game10Item>().GetBetMoney()
                }));
                if (this.objItem[i].GetComponent<Game10Item>().GetBetMoney() >= this.minCoin && this.objItem[i].GetComponent<Game10Item>().GetBetMoney() <= this.maxCoin)
                {
                    this.bets.Add(this.objItem[i].GetComponent<Game10Item>().getoneBet());
                }
                else
                {
                    string msg2 = "The bet Number must be >= " + this.minCoin + " and <= " + this.maxCoin + " in row " + (i + 1);
                    UIGame40Root.GetInstance().hko(msg2);
                    return;
                }
            }
        }

        // The message box is taken from the page given by zt(); if that page or its
        // UIMessageBoxPage is missing, nothing is shown and nothing can be sent.
        GameObject gameObject = PageManager.bax(PageManager.zt(), false);
        // A non-empty list here means every used row passed. The OK/Cancel box routes to
        // OnConfirmBets, which is the only caller of SendBets.
        if (this.bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (gameObject != null)
            {
                UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
                if (component != null)
                {
                    component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(this.OnConfirmBets));
                }
            }
        }
        else
        {
            // Reached only when no row was used at all; this box just reports the problem and, on
            // OK, closes the page.
            string invalidBets = ",";
            if (gameObject != null)
            {
                UIMessageBoxPage component2 = gameObject.GetComponent<UIMessageBoxPage>();
                if (component2 != null)
                {
                    component2.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", new OnSelected(Game10ColokTengaHtepi.OnInvalidBetsClosed));
                }
            }

            Debug.Log("不合法的押注为：" + invalidBets);
        }
    }

    /// <summary>
    /// hjp on the root runs before the selected row is reset, the same pair of calls that a click
    /// on the mask triggers through ResetInput.
    /// </summary>
    public void bdhy()
    {
        UIGame40Root.GetInstance().hjp();
        this.objItem[this.ItemId].GetComponent<Game10Item>().BtnClickReSet();
    }

    /// <summary>
    /// Only the selected row is cleared; the three total labels are set to "-" directly rather than
    /// recomputed from the other rows.
    /// </summary>
    public void bdhz()
    {
        this.objItem[this.ItemId].GetComponent<Game10Item>().ClearAllGameEnd();
        this.objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// While the panel is enabled, a click on the mask resets input. OnDisable removes the same
    /// handler, so re-enabling the panel does not register it twice.
    /// </summary>
    private void OnEnable()
    {
        this.maskObj.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ResetInput));
    }

    private void OnDisable()
    {
        this.maskObj.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.ResetInput));
    }

    public override void CheangeDetailsColorNum(int value)
    {
    }

    public override void CheangeDetailsColorBet(int amount)
    {
        this.objItem[this.ItemId].GetComponent<Game10Item>().SetDis(this.curRoomList.disc);
        this.objItem[this.ItemId].GetComponent<Game10Item>().InputBetNum(amount);
        this.RefreshTotals();
    }

    public override void SelectItem(int itemId)
    {
        if (this.ItemId != itemId)
        {
            this.objItem[this.ItemId].GetComponent<Game10Item>().BtnClickReSet();
            this.ItemId = itemId;
        }

        Debug.Log("当前点击的item为" + itemId);
    }

    public override void BetMask(int value)
    {
    }

    public override void HideMask()
    {
    }

    public override void SetCowboyBeginDataInit(int roomType)
    {
        this.curRoomType = roomType;
    }

    public override void ResetInput()
    {
        UIGame40Root.GetInstance().hjp();
        this.objItem[this.ItemId].GetComponent<Game10Item>().BtnClickReSet();
    }

    public override void BackOld()
    {
        this.objItem[this.ItemId].GetComponent<Game10Item>().ClearAllGameEnd();
        this.objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void SendMsgBuyOld()
    {
        this.bets.Clear();
        for (int i = 0; i < this.objItem.Length; i++)
        {
            if (this.objItem[i].GetComponent<Game10Item>().GetBetMoney() > 0 || this.objItem[i].GetComponent<Game10Item>().GetnumType() > 0)
            {
                if (this.objItem[i].GetComponent<Game10Item>().GetnumType() <= 0)
                {
                    string msg = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }

                Debug.Log(string.Concat(new object[]
                {
                    "当前为第 ：",
                    i + 1,
                    "行  钱数为",
                    this.objItem[i].GetComponent<Game10Item>().GetBetMoney()
                }));
                if (this.objItem[i].GetComponent<Game10Item>().GetBetMoney() >= this.minCoin && this.objItem[i].GetComponent<Game10Item>().GetBetMoney() <= this.maxCoin)
                {
                    this.bets.Add(this.objItem[i].GetComponent<Game10Item>().getoneBet());
                }
                else
                {
                    string msg2 = "The bet Number must be >= " + this.minCoin + " and <= " + this.maxCoin + " in row " + (i + 1);
                    UIGame40Root.GetInstance().hko(msg2);
                    return;
                }
            }
        }

        GameObject gameObject = PageManager.bax(PageManager.zt(), false);
        if (this.bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (gameObject != null)
            {
                UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
                if (component != null)
                {
                    component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(this.OnConfirmBets));
                }
            }
        }
        else
        {
            string invalidBets = ",";
            if (gameObject != null)
            {
                UIMessageBoxPage component2 = gameObject.GetComponent<UIMessageBoxPage>();
                if (component2 != null)
                {
                    component2.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", new OnSelected(Game10ColokTengaHtepi.OnInvalidBetsClosed));
                }
            }

            Debug.Log("不合法的押注为：" + invalidBets);
        }
    }

    /// <summary>
    /// Rows are initialised before the bounds, multiplier and odds are applied, so every row ends
    /// up with this room's values; the label shows the multiplier, for example 5 gives "(x5)".
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom room)
    {
        this.curRoomList = room;
        this.txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        this.InitItems();
        // The stake bounds are taken from the room here and are the ones bdhx and SendMsgBuyOld check rows
        // against.
        this.minCoin = room.minBet;
        this.maxCoin = room.maxBet;
        for (int i = 0; i < this.objItem.Length; i++)
        {
            this.objItem[i].GetComponent<Game10Item>().SetMultiple(room.multiple);
            this.objItem[i].GetComponent<Game10Item>().SetRoomOdds(this.curRoomList.odds);
        }
    }

    public void bdia(LotteryProto.oneRoom room)
    {
        this.curRoomList = room;
        this.txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        this.InitItems();
        this.minCoin = room.minBet;
        this.maxCoin = room.maxBet;
        for (int i = 0; i < this.objItem.Length; i++)
        {
            this.objItem[i].GetComponent<Game10Item>().SetMultiple(room.multiple);
            this.objItem[i].GetComponent<Game10Item>().SetRoomOdds(this.curRoomList.odds);
        }
    }

    /// <summary>
    /// Gives each row its array index as id, subscribes OnWriteOdds to the row's writeOdds event,
    /// then blanks the totals.
    /// </summary>
    private void InitItems()
    {
        for (int i = 0; i < this.objItem.Length; i++)
        {
            this.objItem[i].GetComponent<Game10Item>().SetItemId(i);
            this.objItem[i].GetComponent<Game10Item>().writeOdds += new Game10Item.WriteOddsHandler(this.OnWriteOdds);
        }

        this.objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        this.objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// Raised by a row's event but always acts on the selected row. Type -1 calls Clear4Balls on
    /// it; any other type refreshes the row's discount only if the room's odds contain that bet
    /// type. Totals are recomputed in both cases.
    /// </summary>
    private void OnWriteOdds()
    {
        if (this.objItem[this.ItemId].GetComponent<Game10Item>().GetnumType() == -1)
        {
            this.objItem[this.ItemId].GetComponent<Game10Item>().Clear4Balls();
            this.RefreshTotals();
        }
        else
        {
            // Only the first odds entry with a matching betType matters; break ends the scan
            // there.
            for (int i = 0; i < this.curRoomList.odds.Length; i++)
            {
                if (this.curRoomList.odds[i].betType == this.objItem[this.ItemId].GetComponent<Game10Item>().GetnumType())
                {
                    this.objItem[this.ItemId].GetComponent<Game10Item>().RefreshSubDis();
                    break;
                }
            }

            this.RefreshTotals();
        }
    }
}

/*
 * Fills one row of a lottery bet slip from a LotteryProto.oneBet record and passes clicks on the
 * row's clear button to subscribers. Init or InitItem picks a layout method by game type. Each
 * layout activates the row, writes the bet amount, the net amount, their difference and the odds,
 * then fills the number slots in itemNum from betNumber or betType. OnClearItem passes handlers
 * the row id set through SetUpPosId or SetItemIndex. ClearItem and ItemCleared both add to the
 * same DClear delegate, so a handler on either event hears every click.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class GameSlipItem : MonoBehaviour
{
    /// <summary>
    /// Receives curItemId of the row whose clear button was pressed.
    /// </summary>
    public delegate void ClearItemHandler(int itemId);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ClearItemHandler DClear;
    [SerializeField]
    private GameObject[] itemNum;
    [SerializeField]
    private Text[] oddsText;
    [SerializeField]
    private Text betText;
    [SerializeField]
    private Text disCountText;
    [SerializeField]
    private Text subText;
    [SerializeField]
    private Text typeText;
    [SerializeField]
    private Button clear;
    [HideInInspector]
    public int curItemId;
    private string[] typeA = new string[4]
    {
        "AS",
        "KOP",
        "KEPALA",
        "EKOR"
    };
    private string[] typeB = new string[4]
    {
        "SMALL",
        "ODD",
        "EVEN",
        "BIG"
    };
    /// <summary>
    /// Routes a bet to its layout by game type: 1 and 2 share one layout, while 3, 5, 6, 7 and 13
    /// each have their own; any other type leaves the row untouched and does not activate it.
    /// </summary>
    public void Init(LotteryProto.oneBet _info, int _type)
    {
        switch (_type)
        {
            case 1:
            case 2:
                InitForItem40011(_info);
                break;
            case 3:
                InitItem40406(_info);
                break;
            case 5:
                InitItem40405(_info);
                break;
            case 7:
                InitItem403(_info);
                break;
            case 6:
                InitForItem5002(_info);
                break;
            case 13:
                InitItem40413(_info);
                break;
        }
    }

    /// <summary>
    /// Layout showing 3D odds from the bet itself beside 4D odds looked up from the room, with one
    /// betNumber character per slot.
    /// </summary>
    private void InitForItem5002(LotteryProto.oneBet _info)
    {
        for (int i = 0; i < itemNum.Length; i++)
        {
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = string.Empty;
        }
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        // The bet amount is shown divided by 1000, and the font drops from 40 to 30 once the raw
        // amount reaches 1,000,000; for example, 2,500,000 is shown as 2500 at size 30.
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        // Only the odds field of the roomOdds returned by hku(402, 6) is read, to fill the 4D
        // label.
        LotteryProto.roomOdds item = UIGame40Root.GetInstance().hku(402, 6);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        // Odds are stored scaled by 10000, so an odds value of 35000 is shown as "3D 3.5x".
        oddsText[0].text = "3D " + _info.odds / 10000f + "x";
        oddsText[1].text = "4D " + item.odds / 10000f + "x";
        oddsText[1].gameObject.SetActive(true);
        // betNumber is indexed per character, so it needs at least as many characters as there are
        // slots.
        for (int j = 0; j < itemNum.Length; j++)
        {
            itemNum[j].transform.Find("TextNum").gameObject.SetActive(true);
            itemNum[j].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[j].ToString();
        }
    }
    /// <summary>
    /// Stores the row id passed to clear handlers; odd ids also get an opaque white background,
    /// while even ids keep the Image's existing color, which gives alternating rows.
    /// </summary>
    public void SetUpPosId(int _id)
    {
        curItemId = _id;
        if (_id % 2 != 0)
        {
            base.transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void SetItemIndex(int _id)
    {
        curItemId = _id;
        if (_id % 2 != 0)
        {
            base.transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public event ClearItemHandler ClearItem
    {
        add
        {
            // Lock-free add: read the delegate, combine it with the new handler, and swap only if
            // no other thread changed the field in between; otherwise retry with the value that
            // thread stored.
            ClearItemHandler current = DClear;
            ClearItemHandler previous;
            do
            {
                previous = current;
                ClearItemHandler combined = (ClearItemHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref DClear, combined, previous);
            }
            while ((object)current != previous);
        }
        remove
        {
            ClearItemHandler current = DClear;
            ClearItemHandler previous;
            do
            {
                previous = current;
                ClearItemHandler reduced = (ClearItemHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref DClear, reduced, previous);
            }
            while ((object)current != previous);
        }
    }

    /// <summary>
    /// Layout for a single picture bet, where betType from 501 upward picks both the sprite and the
    /// label; for example, betType 503 uses animalSprite[2] and LocKey value 45.
    /// </summary>
    private void InitItem403(LotteryProto.oneBet _info)
    {
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        WriteAllCoinData.WritedibetOdds(oddsText[0], _info.odds);
        itemNum[0].GetComponent<Image>().sprite = UIGame40Root.GetInstance().animalSprite[_info.betType - 501];
        itemNum[0].transform.Find("TextName").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText((LocKey)(_info.betType - 501 + 43));
    }

    /// <summary>
    /// Layout for a pair of category bets, each encoded as an offset from 2001 that packs two
    /// choices into one number.
    /// </summary>
    private void InitItem40413(LotteryProto.oneBet _info)
    {
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        WriteAllCoinData.WritedibetOdds(oddsText[0], _info.odds);
        // Offset divided by 4 selects the A2Str word and offset modulo 4 selects the B2STr word;
        // for example, betType 2007 gives offset 6, so slot 0 shows "Kop" and slot 1 shows the
        // odd-number text.
        itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = A2Str((_info.betType - 2001) / 4);
        itemNum[1].transform.Find("TextNum").GetComponent<Text>().text = B2STr((_info.betType - 2001) % 4);
        // The second choice, betType_2, is decoded the same way into slots 2 and 3.
        itemNum[2].transform.Find("TextNum").GetComponent<Text>().text = A2Str((_info.betType_2 - 2001) / 4);
        itemNum[3].transform.Find("TextNum").GetComponent<Text>().text = B2STr((_info.betType_2 - 2001) % 4);
    }

    /// <summary>
    /// Layout with 2D odds from the bet and 3D and 4D odds taken from hku(302, 5) and hku(303, 5),
    /// which also turns on the second and third odds labels.
    /// </summary>
    private void InitItem40405(LotteryProto.oneBet _info)
    {
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        oddsText[0].text = "2D " + _info.odds / 10000f + "x";
        LotteryProto.roomOdds item = UIGame40Root.GetInstance().hku(302, 5);
        LotteryProto.roomOdds item2 = UIGame40Root.GetInstance().hku(303, 5);
        oddsText[1].text = "3D " + item.odds / 10000f + "x";
        oddsText[2].text = "4D " + item2.odds / 10000f + "x";
        oddsText[1].gameObject.SetActive(true);
        oddsText[2].gameObject.SetActive(true);
        for (int i = 0; i < itemNum.Length; i++)
        {
            itemNum[i].transform.Find("TextNum").gameObject.SetActive(true);
            // Each slot takes the betNumber character at its own index, so a shorter betNumber
            // cannot fill every slot.
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber.ToCharArray()[i].ToString();
        }
    }

    /// <summary>
    /// Maps a position index from 0 to 3 to its label, with two fixed words and two localized
    /// texts; any other value gives an empty string.
    /// </summary>
    private string A2Str(int _i)
    {
        string result = string.Empty;
        switch (_i)
        {
            case 0:
                result = "As";
                break;
            case 1:
                result = "Kop";
                break;
            case 2:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case 3:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }
        return result;
    }

    /// <summary>
    /// Maps an index from 0 to 3 to the localized big, small, odd or even text; any other value
    /// gives an empty string.
    /// </summary>
    private string B2STr(int _i)
    {
        string result = string.Empty;
        switch (_i)
        {
            case 0:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
                break;
            case 1:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
                break;
            case 2:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                break;
            case 3:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                break;
        }
        return result;
    }

    /// <summary>
    /// Layout for a single-position bet, where betType from 101 to 104 chooses which slot shows the
    /// whole betNumber and which label typeText gets.
    /// </summary>
    private void InitItem40406(LotteryProto.oneBet _info)
    {
        for (int i = 0; i < itemNum.Length; i++)
        {
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = string.Empty;
        }
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        WriteAllCoinData.WritedibetOdds(oddsText[0], _info.odds);
        // typeText is hidden a few steps above and shown again here, because this layout is the
        // only one among these that uses it at size 40.
        typeText.gameObject.SetActive(true);
        typeText.fontSize = 40;
        // betType minus 101 is used as the slot index, so betType must lie between 101 and 100
        // plus the number of slots; for example, 103 writes betNumber into itemNum[2] under the
        // head label.
        itemNum[_info.betType - 101].transform.Find("TextNum").gameObject.SetActive(true);
        itemNum[_info.betType - 101].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber;
        switch (_info.betType)
        {
            case 101:
                typeText.text = "As";
                break;
            case 102:
                typeText.text = "Kop";
                break;
            case 103:
                typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case 104:
                typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }
    }

    /// <summary>
    /// Performs the same game-type dispatch as Init.
    /// </summary>
    public void InitItem(LotteryProto.oneBet _info, int _type)
    {
        switch (_type)
        {
            case 1:
            case 2:
                InitForItem40011(_info);
                break;
            case 3:
                InitItem40406(_info);
                break;
            case 5:
                InitItem40405(_info);
                break;
            case 7:
                InitItem403(_info);
                break;
            case 6:
                InitForItem5002(_info);
                break;
            case 13:
                InitItem40413(_info);
                break;
        }
    }
    /// <summary>
    /// Layout for 4D, 3D and 2D bets; betType 1 to 5 are single bets, and 21 to 25 are the same
    /// kinds with extra odds handling.
    /// </summary>
    private void InitForItem40011(LotteryProto.oneBet _info)
    {
        for (int i = 0; i < itemNum.Length; i++)
        {
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = string.Empty;
        }
        typeText.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        betText.text = CoinFormat.Grouped(_info.betJetton / 1000);
        if (_info.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }
        subText.text = CoinFormat.Grouped(_info.betActualJetton);
        disCountText.text = CoinFormat.Grouped(_info.betJetton - _info.betActualJetton);
        WriteAllCoinData.WritedibetOdds(oddsText[0], _info.odds);
        // For betType 20 and above, every TextNum is hidden first, and the switch below shows only
        // the slots the bet uses; below 20, the slots stay visible but were cleared at the top.
        if (_info.betType >= 20)
        {
            // This raised position leaves room for the second and third odds labels; it is reset
            // to the lower position when those labels are hidden.
            oddsText[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-64f, 32f);
            for (int j = 0; j < itemNum.Length; j++)
            {
                itemNum[j].transform.Find("TextNum").gameObject.SetActive(false);
            }
            // Only the 4D and 3D forms, 21 and 22, carry odds_1 and odds_2 and show three odds
            // lines.
            if (_info.betType == 21 || _info.betType == 22)
            {
                WriteAllCoinData.WritedibetOdds(oddsText[1], _info.odds_1);
                WriteAllCoinData.WritedibetOdds(oddsText[2], _info.odds_2);
                oddsText[1].gameObject.SetActive(true);
                oddsText[2].gameObject.SetActive(true);
            }
            else
            {
                oddsText[1].gameObject.SetActive(false);
                oddsText[2].gameObject.SetActive(false);
                oddsText[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-64f, -6f);
            }
        }
        else
        {
            oddsText[1].gameObject.SetActive(false);
            oddsText[2].gameObject.SetActive(false);
            oddsText[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-64f, -6f);
        }
        typeText.gameObject.SetActive(true);
        switch (_info.betType)
        {
            case 1:
            case 21:
                typeText.text = "4D";
                typeText.fontSize = 60;
                // 4D fills every slot from the matching betNumber character.
                for (int k = 0; k < itemNum.Length; k++)
                {
                    itemNum[k].transform.Find("TextNum").gameObject.SetActive(true);
                    itemNum[k].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[k].ToString();
                }
                break;
            case 2:
            case 22:
                typeText.text = "3D";
                typeText.fontSize = 60;
                // 3D leaves slot 0 empty and right-aligns the digits; with four slots, bet "123"
                // shows blank, 1, 2, 3.
                for (int l = 1; l < itemNum.Length; l++)
                {
                    itemNum[l].transform.Find("TextNum").gameObject.SetActive(true);
                    itemNum[l].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[l - 1].ToString();
                }
                break;
            case 3:
            case 23:
                typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
                typeText.fontSize = 35;
                // Front, middle and rear 2D bets put two digits into slots 0–1, 1–2 or 2–3, so the
                // rear case needs at least four slots.
                for (int m = 0; m < 2; m++)
                {
                    itemNum[m].transform.Find("TextNum").gameObject.SetActive(true);
                    itemNum[m].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[m].ToString();
                }
                break;
            case 4:
            case 24:
                typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
                typeText.fontSize = 35;
                for (int n = 1; n < 3; n++)
                {
                    itemNum[n].transform.Find("TextNum").gameObject.SetActive(true);
                    itemNum[n].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[n - 1].ToString();
                }
                break;
            case 5:
            case 25:
                typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
                typeText.fontSize = 35;
                for (int i2 = 2; i2 < 4; i2++)
                {
                    itemNum[i2].transform.Find("TextNum").gameObject.SetActive(true);
                    itemNum[i2].transform.Find("TextNum").GetComponent<Text>().text = _info.betNumber[i2 - 2].ToString();
                }
                break;
        }
    }

    /// <summary>
    /// Listener is added on enable and removed on disable, so a row that is re-enabled never holds
    /// two copies of OnClearItem.
    /// </summary>
    private void OnEnable()
    {
        clear.onClick.AddListener(OnClearItem);
    }

    private void OnDisable()
    {
        clear.onClick.RemoveListener(OnClearItem);
    }

    /// <summary>
    /// Calls hjp() on the root first, then passes this row's curItemId to every handler of either
    /// event.
    /// </summary>
    private void OnClearItem()
    {
        UIGame40Root.GetInstance().hjp();
        DClear(curItemId);
    }

    /// <summary>
    /// Shares DClear and the same compare-and-swap loop with ClearItem, so subscribing through
    /// either name has the same effect.
    /// </summary>
    public event ClearItemHandler ItemCleared
    {
        add
        {
            ClearItemHandler current = DClear;
            ClearItemHandler previous;
            do
            {
                previous = current;
                ClearItemHandler combined = (ClearItemHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref DClear, combined, previous);
            }
            while ((object)current != previous);
        }
        remove
        {
            ClearItemHandler current = DClear;
            ClearItemHandler previous;
            do
            {
                previous = current;
                ClearItemHandler reduced = (ClearItemHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref DClear, reduced, previous);
            }
            while ((object)current != previous);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}

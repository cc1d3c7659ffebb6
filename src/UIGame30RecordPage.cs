/*
 * Shows one recorded round of game "30" in two parallel layouts: a horizontal set of widgets and a
 * vertical set whose names end in V, both filled from the same data. SetGameRecord wires the close
 * buttons, subscribes updateContent to global event 9 and sends a JSON request holding the room id
 * and periode. updateContent acts only on a JokerPokerEvent whose subCmd is 20, the same number
 * sent as subMsgId. It parses the log's entries and, by entry type, fills the texts and
 * instantiates card rows and caption rows under cardParent and cardParentV. OnDisable and
 * OnWillDestroy drop the subscription.
 */
using System;
using System.Diagnostics;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

/// <summary>
/// One entry of a round log as JsonUtility reads it, with fields matched by name to the JSON keys;
/// the type value ("deal", "hold" or "gambol") decides which other fields updateContent reads, and
/// coin amounts are shown after integer division by 100.
/// </summary>
[Serializable]
public class GameRecord
{
    public int id;
    public string periode;
    public string name;
    public string type;
    public int bet;
    public int winscore;
    public int winjackpot;
    public int endbalance;
    /// <summary>
    /// Both card lists are bracketed comma lists of numeric card codes that GetCardName strips and
    /// splits.
    /// </summary>
    public string dealcardlist;
    public string holdcardlist;
    public int savetime;
    /// <summary>
    /// A single card code that GetCardName turns into one sprite on the gamble row.
    /// </summary>
    public int gambelCard;
    public int cardtype;
    public int gambelBetType;
    /// <summary>
    /// Parsed as an integer by updateContent: even shows " Big", odd shows " Small".
    /// </summary>
    public string gambelSelect;
    public string gambelResult;
}

[Serializable]
public class MyGameRecord
{
    /// <summary>
    /// JsonUtility cannot read a bare top-level array, so updateContent wraps the log text as
    /// {"detail": ...} and parses it into this list.
    /// </summary>
    public System.Collections.Generic.List<GameRecord> detail;
}

public class UIGame30RecordPage : MonoBehaviour
{
    [SerializeField]
    UIWhirlScp m_WhirlScp;

    [SerializeField]
    Sprite[] m_CardSprites;

    void OnWhirlValueChange(UIWhirlScp.EN_WhirlForward whirWhirlValue)
    {
        _updateContentSizeDetalFrame = Time.frameCount + 2;
    }


    /// <summary>
    /// Hides the caption templates so that only the clones from GetCardTitleInfo, which activate
    /// themselves, appear.
    /// </summary>
    private void Start()
    {
        titlePerfb.SetActive(false);
        titlePerfbV.SetActive(false);
    }

    void Update()
    {
    }

    /// <summary>
    /// Walks the entries in list order: a deal entry fills the header texts and adds the first card
    /// row, a hold entry adds the second card row and the game win or loss, and each gambol entry
    /// adds a gamble row and caption and adds its bet plus winscore to gamblScore.
    /// </summary>
    void updateContent(int cmd, object message)
    {
        if (message.GetType() != typeof(JokerPokerEvent))
            return;
        int gamblScore = 0;
        // Base content height, raised by 250 per gamble entry and applied to contentH at the end,
        // so two gambles give 1660.
        int height = 1160;
        // Numbers the gamble rows from 1 in the order they appear.
        int gambleCount = 1;
        // Holds the deal entry's stake as a positive value; the hold branch divides winscore by
        // it, so it relies on a deal entry coming earlier in the list.
        int bet = 0;
        JokerPokerEvent temp = (JokerPokerEvent) message;
        {
            if (temp.subCmd == 20)
            {
                string newDetails = "{\"detail\":" + temp.roomGameLog.detail + "}";
                MyGameRecord data = JsonUtility.FromJson<MyGameRecord>(newDetails);
                for (int i = 0; i < data.detail.Count; ++i)
                {
                    if (data.detail[i].type == "deal")
                    {
                        m_UniqueIdText.text = temp.roomGameLog.periode.ToString();
                        m_GameIdText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5POKER_HAPPYROYALTitle);
                        // savetime is in Unix seconds; the UTC time they give is converted to
                        // local time.
                        m_TimeText.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                            .AddSeconds(data.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                        ;
                        m_PlayerNameText.text = data.detail[i].name;
                        // The deal entry's bet is shown as the stake: -500 becomes -5 after
                        // division by 100, then 5 after Abs.
                        m_EndBalanceText.text = CoinFormat.Grouped(Mathf.Abs(data.detail[i].bet / 100)) + " Coin";
                        m_TableText.text = temp.roomGameLog.room_id.ToString();
                        bet = Mathf.Abs(data.detail[i].bet);

                        m_UniqueIdTextV.text = temp.roomGameLog.periode.ToString();
                        m_GameIdTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5POKER_HAPPYROYALTitle);
                        m_TimeTextV.text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                            .AddSeconds(data.detail[i].savetime).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
                        ;
                        m_PlayerNameTextV.text = data.detail[i].name;
                        m_EndBalanceTextV.text = CoinFormat.Grouped(Mathf.Abs(data.detail[i].bet / 100)) + " Coin";
                        m_TableTextV.text = temp.roomGameLog.room_id.ToString();

                        // GetCardName labels this row "First Turn" because the type is "deal".
                        GetCardName(m_JackpotItem, cardParent, data.detail[i].dealcardlist, data.detail[i].type, 1);
                        GetCardName(m_JackpotItemV, cardParentV, data.detail[i].dealcardlist, data.detail[i].type, 1);
                    }
                    else if (data.detail[i].type == "hold")
                    {
                        int winScore = 0;

                        // Jackpot and normal winnings are combined; a negative total marks the
                        // game as lost.
                        winScore = data.detail[i].winjackpot + data.detail[i].winscore;

                        string tips = string.Empty;
                        GetCardName(m_JackpotItem, cardParent, data.detail[i].holdcardlist, data.detail[i].type, 1);

                        GetCardName(m_JackpotItemV, cardParentV, data.detail[i].holdcardlist, data.detail[i].type, 1);

                        // Shows the size of the loss, so -300 displays as 3, and relabels the
                        // parent Text caption.
                        if (winScore < 0)
                        {
                            m_WinScoreText.text = CoinFormat.Grouped(winScore * -1 / 100) + " Coin";
                            m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME LOSE:";

                            m_WinScoreTextV.text = CoinFormat.Grouped(winScore * -1 / 100) + " Coin";
                            m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME LOSE:";
                        }
                        else
                        {
                            // Builds "hand name, stake x multiplier = winnings"; with bet 500 and
                            // winscore 2500 the middle reads "5 Coin x5 = 25 Coin", and the
                            // multiplier uses integer division.
                            tips = GetPokerType(data.detail[i].cardtype);

                            tips = tips + CoinFormat.Grouped(bet / 100) + " Coin x" + data.detail[i].winscore / bet + " = " +
                                CoinFormat.Grouped(data.detail[i].winscore / 100) + " Coin";
                            // The jackpot part is appended only when it is positive.
                            if (data.detail[i].winjackpot > 0)
                            {
                                tips += " JackPot Win " + CoinFormat.Grouped(data.detail[i].winjackpot / 100);
                            }
                            m_WinScoreText.text = CoinFormat.Grouped(winScore / 100) + " Coin";
                            m_WinScoreText.transform.parent.GetComponent<Text>().text = "GAME WIN:";

                            m_WinScoreTextV.text = CoinFormat.Grouped(winScore / 100) + " Coin";
                            m_WinScoreTextV.transform.parent.GetComponent<Text>().text = "GAME WIN:";

                            // A caption row is added only on a win; the loss branch adds none.
                            GetCardTitleInfo(titlePerfb, cardParent, tips);
                            GetCardTitleInfo(titlePerfbV, cardParentV, tips);
                        }
                    }
                    else if (data.detail[i].type == "gambol")
                    {
                        string tips = string.Empty;
                        // The bet is stored negative here (it is shown through /-100), so bet -200
                        // with winscore 400 adds 200, while a lost bet with winscore 0 adds -200.
                        gamblScore += data.detail[i].bet + data.detail[i].winscore;
                        tips = GetBetType(data.detail[i].gambelBetType);
                        tips = tips + CoinFormat.Grouped(data.detail[i].bet / -100) + " Coin";

                        if (int.Parse(data.detail[i].gambelSelect) % 2 == 0)
                        {
                            tips += " Big";
                        }
                        else
                        {
                            tips += " Small";
                        }

                        // A winscore of zero or below counts as a loss and repeats the stake as
                        // the amount lost.
                        if (data.detail[i].winscore <= 0)
                        {
                            tips += " Lose: ";
                            tips = tips + CoinFormat.Grouped(data.detail[i].bet / -100) + " Coin";
                        }
                        else
                        {
                            tips += " Win: ";
                            tips = tips + CoinFormat.Grouped(data.detail[i].winscore / 100) + " Coin";
                        }
                        height += 250;
                        GetCardName(m_GamblePrefab, cardParent, data.detail[i].gambelCard.ToString(), data.detail[i].type,
                            gambleCount);
                        GetCardName(m_GamblePrefabV, cardParentV, data.detail[i].gambelCard.ToString(), data.detail[i].type,
                            gambleCount);
                        GetCardTitleInfo(titlePerfb, cardParent, tips);
                        GetCardTitleInfo(titlePerfbV, cardParentV, tips);
                        gambleCount++;
                    }
                }

                // Shows the size of the net gamble result; only a positive total is labelled a
                // win, so zero shows "GAMBLE LOSE:".
                m_GambelScoreText.text = CoinFormat.Grouped(Math.Abs(gamblScore / 100)) + " Coin";
                m_GambelScoreTextV.text = CoinFormat.Grouped(Math.Abs(gamblScore / 100)) + " Coin";
                if (gamblScore > 0)
                {
                    m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
                    m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE WIN:";
                }
                else

                {
                    m_GambelScoreText.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
                    m_GambelScoreTextV.transform.parent.GetComponent<Text>().text = "GAMBLE LOSE:";
                }
                // Applies the accumulated height so the scroll content fits every row added above.
                contentH.GetComponent<RectTransform>().sizeDelta = new Vector2(0, height);
            }
        }
    }

    /// <summary>
    /// Attached to both close buttons by SetGameRecord.
    /// </summary>
    void btnClose()
    {
        PageManager.bas(PageManager.vx);
    }

    /// <summary>
    /// A value that fails TryParse leaves its request field at 0. The handler is subscribed before
    /// Send so that it is registered before any reply can be raised.
    /// </summary>
    public void SetGameRecord(string id, string periode)
    {
        if (m_CloseButton != null)
        {
            m_CloseButton.onClick.AddListener(btnClose);
        }

        if (m_CloseButtonV != null)
        {
            m_CloseButtonV.onClick.AddListener(btnClose);
        }

        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9,
            updateContent);
        JokerPokerProto.CS_SUBS_QUERY_ROOM_GAME_LOG gameRecord = new JokerPokerProto.CS_SUBS_QUERY_ROOM_GAME_LOG();
        int.TryParse(id, out gameRecord.room_id);
        long.TryParse(periode, out gameRecord.periode);

        // The inner request is serialized to a string carried in body.subMsg, and then the outer
        // message is serialized with that string as a field.
        string gameRecordJson = JsonUtility.ToJson(gameRecord);

        CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
        body.gameId = "30";
        // Matches the subCmd 20 that updateContent checks for.
        body.subMsgId = 20;
        body.subMsg = gameRecordJson;

        CS_CMD_SINGLG_GAME_GLOBAL_MSG request = new CS_CMD_SINGLG_GAME_GLOBAL_MSG();
        request.cmd = 302;
        request.body = body;
        string requestJson = JsonUtility.ToJson(request);
        NetWorkManager.Send(requestJson, false);
    }

    /// <summary>
    /// Removes the event 9 handler, as OnDisable does.
    /// </summary>
    void OnWillDestroy()
    {
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9,
            updateContent);
    }

    [SerializeField]
    Text m_GambelScoreText;

    [SerializeField]
    Text m_UniqueIdText;

    [SerializeField]
    Text m_GameIdText;

    [SerializeField]
    Text m_PlayerNameText;

    [SerializeField]
    Text m_EndBalanceText;

    [SerializeField]
    Text m_WinScoreText;

    [SerializeField]
    Text m_TimeText;

    [SerializeField]
    Text m_TableText;

    [SerializeField]
    GameObject m_JackpotItem;

    [SerializeField]
    GameObject m_GamblePrefab;

    [Header("Horizontal")]
    [SerializeField]
    Button m_CloseButton;

    [SerializeField]
    Text m_GambelScoreTextV;

    [SerializeField]
    Text m_UniqueIdTextV;

    [SerializeField]
    Text m_GameIdTextV;

    [SerializeField]
    RectTransform m_ScrollContent;

    [SerializeField]
    Text m_PlayerNameTextV;

    [SerializeField]
    Text m_EndBalanceTextV;

    [SerializeField]
    Text m_WinScoreTextV;

    [SerializeField]
    Text m_TimeTextV;

    [SerializeField]
    Text m_TableTextV;

    [SerializeField]
    GameObject m_JackpotItemV;

    [SerializeField]
    GameObject m_GamblePrefabV;

    [Header("Vertical")]
    [SerializeField]
    Button m_CloseButtonV;

    /// <summary>
    /// Receives the cloned card rows and caption rows in the order updateContent creates them;
    /// cardParentV is the vertical counterpart.
    /// </summary>
    [SerializeField]
    Transform cardParent;

    /// <summary>
    /// Its RectTransform height is set from the running height total at the end of updateContent.
    /// </summary>
    [SerializeField]
    GameObject contentH;
    /// <summary>
    /// Caption template, hidden in Start and cloned for each caption.
    /// </summary>
    [SerializeField]
    GameObject titlePerfb;

    [SerializeField]
    Transform cardParentV;

    [SerializeField]
    RectTransform m_ScrollContentV;
    [SerializeField]
    GameObject titlePerfbV;

    void GetJokerResult()
    {
    }

    void onClose()
    {
        PageManager.bas(PageManager.vx);
    }
    void OnScrollValueChange(UIWhirlScp.EN_WhirlForward whirWhirlValue)
    {
        _updateContentSizeDetalFrame = Time.frameCount + 2;
    }

    int[] _carValue =
    {
        33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44,
        45, 0x1, 0x2, 0x3, 0x4, 0x5, 0x6, 0x7, 0x8, 0x9, 0xA, 0xB, 0xC, 0xD, 0x11, 0x12,
        0x13, 0x14, 0x15, 0x16, 0x18, 0x18, 0x19, 0x1A, 0x1B, 0x1C, 0x1D, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39,
        0x3A, 0x3B, 0x3C, 0x3D
    };

    /// <summary>
    /// Stays -1 until a whirl or scroll change sets it to the current frame plus two.
    /// </summary>
    int _updateContentSizeDetalFrame = -1;

    /// <summary>
    /// Maps cardtype to a hand name with a trailing space so the stake text can follow; an
    /// unmatched value yields an empty string.
    /// </summary>
    string GetPokerType(int value)
    {
        //  声明一个变量。
        string result = string.Empty;
        //  判断参数并转换到属性值。
        switch (value)
        {
            case 1:
            {
                result = "ACE PAIR ";
                break;
            }

            case 2:
            {
                result = "TWO PAIR ";
                break;
            }

            case 3:
            {
                result = "3 OF KIND ";
                break;
            }

            case 4:
            {
                result = "STRAIGHT ";
                break;
            }

            case 5:
            {
                result = "FLUSH ";
                break;
            }

            case 6:
            {
                result = "FULL HOUSE ";
                break;
            }

            case 7:
            {
                result = "FULL HOUSE ";
                break;
            }

            case 8:
            {
                result = "4 OF KIND ";
                break;
            }

            case 9:
            {
                result = "STRAIGHT FLUSH ";
                break;
            }

            case 10:
            {
                result = "5 OF KIND ";
                break;
            }

            case 11:
            {
                result = "ROYAL FLUSH ";
                break;
            }

            case 12:
            {
                result = "HAPPY ROYAL ";
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Maps 1 to 3 to a stake label with a trailing space; any other value yields an empty string.
    /// </summary>
    string GetBetType(int value)
    {
        string result = string.Empty;

        switch (value)
        {
            case 1:
            {
                result = "Bet ";
                break;
            }
            case 2:
            {
                result = "Half Bet ";
                break;
            }
            case 3:
            {
                result = "Double Bet ";
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Fills the Image of child i+1 for code i, leaving child 0 unchanged. Code 0x42 uses sprite
    /// 53; any other code uses (code/16)*13 + code%16, so 0x13 gives 1*13+3 = 16. int.Parse accepts
    /// surrounding spaces but throws on text that is not a number.
    /// </summary>
    void GetCardIcon(GameObject obj, string[] index)
    {
        for (int i = 0; i < index.Length; i++)
        {
            if (int.Parse(index[i]) == 0x42)
            {
                obj.transform.GetChild(i + 1).GetComponent<Image>().sprite = m_CardSprites[53];
            }
            else
            {
                obj.transform.GetChild(i + 1).GetComponent<Image>().sprite =
                    m_CardSprites[(int.Parse(index[i]) / 0x10) * 13 + int.Parse(index[i]) % 0x10];
            }
        }
    }


    /// <summary>
    /// Clones a row template under parent, labels it by type, and splits cardName into codes:
    /// "[1,18,33]" is longer than two characters, so it becomes three codes, while "5" stays a
    /// single code. betType appears only in the gamble label.
    /// </summary>
    void GetCardName(GameObject obj, Transform parent, string cardName, string type, int betType = 1)
    {
        GameObject temp = Object.Instantiate(obj);
        temp.SetActive(true);
        // SetParent keeps the world position by default, so the local position and scale are reset
        // afterwards to place the clone inside the layout.
        temp.transform.SetParent(parent);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        if (type == "deal")
        {
            temp.transform.Find("Text").GetComponent<Text>().text = "First Turn";
        }
        else if (type == "hold")
        {
            temp.transform.Find("Text").GetComponent<Text>().text = "Second Turn";
        }
        else
        {
            temp.transform.Find("Text").GetComponent<Text>().text = "Gamble Bet " + betType;
        }
        string[] splits;
        if (cardName.Length > 2)
        {
            cardName = cardName.Replace("[", string.Empty);
            cardName = cardName.Replace("]", string.Empty);
            splits = cardName.Split(',');
        }
        else
        {
            splits = new string[] {cardName};
        }

        GetCardIcon(temp, splits);
    }

    /// <summary>
    /// Clones the caption template under parent, activates it because Start hid the template, fixes
    /// its size at 50 by 65 and sets its text.
    /// </summary>
    void GetCardTitleInfo(GameObject obj, Transform parent, string title)
    {
        GameObject newItem = Object.Instantiate(obj);
        newItem.SetActive(true);
        newItem.transform.SetParent(parent);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = Vector3.one;
        newItem.GetComponent<RectTransform>().sizeDelta = new Vector2(50, 65);
        newItem.GetComponent<Text>().text = title;
    }

    void WriteText()
    {

    }

    void OnEnable()
    {
    }

    /// <summary>
    /// After this the page no longer receives event 9; OnEnable does not resubscribe, so only
    /// another SetGameRecord call registers the handler again.
    /// </summary>
    void OnDisable()
    {
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9,
            updateContent);
    }
}

/*
 * Fetches and shows the detail of one game-17 round record, filling a horizontal and a vertical
 * layout with the same data. Init builds the symbol-sprite lookup, hides the item templates, wires
 * both close buttons and the orientation-change event, subscribes to event 9, and sends a request
 * for the room and period wrapped in a command-302 message. The reply reaches onGame17RecordResp,
 * which passes the record to setBaseGameRecord to fill the header texts. setBaseGameRecord then
 * calls generateGameItem, which parses the JSON sub-records and clones template rows for free
 * spins and gamble rounds. Update resizes the active scroll content a few frames after a fill or
 * an orientation change, and OnDestroy removes the listeners and the subscription.
 */
using System;
using System.Collections.Generic;
using Dragons5Proto;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Evrolia
{
    internal sealed class UIGame17RecordPage : MonoBehaviour
    {
        /// <summary>
        /// Reports which layout is active; Update reads it to pick which scroll content to resize,
        /// and its change event schedules that resize.
        /// </summary>
        [SerializeField] private UIWhirlScp m_WhirlScp;
        [Header("Horizontal")]
        [SerializeField] private Button m_CloseButton;
        [SerializeField] private Text m_UniqueIdText;
        [SerializeField] private Text m_GameIdText;
        [SerializeField] private Text m_PlayerNameText;
        [SerializeField] private Text m_EndBalanceText;
        [SerializeField] private Text m_BetText;
        [SerializeField] private Text m_TotalBetText;
        [SerializeField] private Text m_WinScoreText;
        [SerializeField] private Text m_TimeText;
        [SerializeField] private UIGame17RecordPageItem m_BaseGameItem;
        /// <summary>
        /// Template rows that Init hides; generateFreeItem clones them under the same parent and
        /// activates only the clones, so the template itself stays hidden.
        /// </summary>
        [SerializeField] private UIGame17RecordPageItem m_FreeGamePrefab;
        [SerializeField] private UIGame17RecordPageItem m_JackpotItem;
        [SerializeField] private UIGame17RecordPageItem m_GamblePrefab;
        [SerializeField] private RectTransform m_ScrollContent;
        [Header("Vertical")]
        [SerializeField] private Button m_CloseButtonV;
        [SerializeField] private Text m_UniqueIdTextV;
        [SerializeField] private Text m_GameIdTextV;
        [SerializeField] private Text m_PlayerNameTextV;
        [SerializeField] private Text m_EndBalanceTextV;
        [SerializeField] private Text m_BetTextV;
        [SerializeField] private Text m_TotalBetTextV;
        [SerializeField] private Text m_WinScoreTextV;
        [SerializeField] private Text m_TimeTextV;
        [SerializeField] private UIGame17RecordPageItem m_BaseGameItemV;
        [SerializeField] private UIGame17RecordPageItem m_FreeGamePrefabV;
        [SerializeField] private UIGame17RecordPageItem m_JackpotItemV;
        [SerializeField] private UIGame17RecordPageItem m_GamblePrefabV;
        [SerializeField] private RectTransform m_ScrollContentV;
        [Header("Resource")]
        [Tooltip("It's index must be same with symbol key value")]
        [SerializeField] private Sprite[] m_ScorllIconSprites;
        [Tooltip("It's index must be same with jackpot enum")]
        [SerializeField] private Sprite[] m_JakpotSprites;
        /// <summary>
        /// Indexed by the reordered position CheckCard computes, not by the raw card value.
        /// </summary>
        [SerializeField] private Sprite[] m_CardSprites;

        /// <summary>
        /// Stays null until Init builds it, and stays null if the sprite array or the key list is
        /// missing; it is handed as-is to every item that shows reel symbols.
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;
        /// <summary>
        /// Only the position of a card value in this table matters: CheckCard turns that position,
        /// not the value itself, into a sprite index. The table holds four runs of 13 entries.
        /// </summary>
        private readonly int[] _carValue = new int[] { 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61 };

        /// <summary>
        /// -1 means no resize is pending; any other value is the frame after which Update
        /// recomputes the content height.
        /// </summary>
        private int _updateContentSizeDetalFrame = -1;

        private void onCloseClicked()
        {
            // Both close buttons share this handler, so the click sound plays whichever layout is
            // active.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            PageManager.bas(PageManager.ve);
        }

        private void onGame17RecordResp(int cmd, object args)
        {
            // This is an exact type match, so payloads of any other type, including subclasses,
            // are ignored.
            if (args.GetType() != typeof(CommandPacket))
            {
                return;
            }
            var resp = (CommandPacket)args;
            // Only replies whose nc is 17 are shown; any other packet on this event is skipped.
            if (resp.nc == 17)
            {
                setBaseGameRecord(resp.pl.body.roomId, resp.pl.body.periode, resp.pl.body.recode);
            }
        }

        private void updateScrollDetal(UIWhirlScp.EN_WhirlForward obj)
        {
            // Update acts only once frameCount is strictly greater than this, so a call at frame
            // 100 sets 102 and the resize runs at frame 103.
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        private void Update()
        {
            // Sets each content's height to the sum of its direct children's heights, keeping the
            // current width.
            if (_updateContentSizeDetalFrame != -1 && _updateContentSizeDetalFrame < Time.frameCount)
            {
                // Horizontal selects m_ScrollContent; any other orientation falls through to the
                // vertical content.
                if (m_WhirlScp.GetWhirlForward() == UIWhirlScp.EN_WhirlForward.Horizontal)
                {
                    if (m_ScrollContent != null)
                    {
                        var size = m_ScrollContent.sizeDelta;
                        size.y = 0f;
                        for (var i = 0; i < m_ScrollContent.childCount; i++)
                        {
                            size.y += (m_ScrollContent.GetChild(i).transform as RectTransform).sizeDelta.y;
                        }
                        m_ScrollContent.sizeDelta = size;
                    }
                }
                else if (m_ScrollContentV != null)
                {
                    var size = m_ScrollContentV.sizeDelta;
                    size.y = 0f;
                    for (var i = 0; i < m_ScrollContentV.childCount; i++)
                    {
                        size.y += (m_ScrollContentV.GetChild(i).transform as RectTransform).sizeDelta.y;
                    }
                    m_ScrollContentV.sizeDelta = size;
                }
                // Cleared even when the chosen content is null, so each request causes at most one
                // resize attempt.
                _updateContentSizeDetalFrame = -1;
            }
        }

        private void OnDestroy()
        {
            if (m_CloseButton != null)
            {
                // A freshly created UnityAction matches the one added in Init because delegates
                // compare by target and method.
                m_CloseButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
            }
            // GetInstanceWithoutCreate is used so that tearing the page down never creates the
            // notifier just to unsubscribe.
            if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(9, new SlotEventHandler(this.onGame17RecordResp));
            }
        }

        private void generateGameItem(string BaseGameRecord, string[] FreeGameRecords, string[] GamblePrefabRecord, string JackpotRecord)
        {
            // With no base record, both base items are hidden and the free-spin, jackpot and
            // gamble sections are skipped as well.
            if (string.IsNullOrEmpty(BaseGameRecord))
            {
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.HidePage();
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.HidePage();
                }
                return;
            }
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.ShowPage();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.ShowPage();
            }

            var baseGameRecord = JsonUtility.FromJson<BaseGameRecord>(BaseGameRecord);
            // The bet is divided by 10 in float, and the total bet is that value times
            // PayMultiplier. For example, bet 50 with PayMultiplier 25 gives coinBet 5 and
            // totalBet 125, shown as "125 coin".
            var coinBet = (float)baseGameRecord.bet / 10;
            var totalBet = coinBet * baseGameRecord.PayMultiplier;

            if (m_TotalBetText != null)
            {
                m_TotalBetText.text = totalBet + " coin";
            }
            if (m_TotalBetTextV != null)
            {
                // The vertical texts copy the horizontal strings, so both layouts show identical
                // text.
                m_TotalBetTextV.text = m_TotalBetText.text;
            }
            if (m_BetText != null)
            {
                m_BetText.text = coinBet + " coin";
            }
            if (m_BetTextV != null)
            {
                m_BetTextV.text = m_BetText.text;
            }

            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.ShowBaseGameResult(coinBet, baseGameRecord, _scrollIconDic);
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.ShowBaseGameResult(coinBet, baseGameRecord, _scrollIconDic);
            }

            if (baseGameRecord.HasSmallGame)
            {
                // Free-spin rows are built only when the base record flags a small game and the
                // array is non-null.
                if (FreeGameRecords != null)
                {
                    long totalWinScore = 0;
                    long totalCount = 0;
                    int count = 0;
                    for (var i = 0; i < FreeGameRecords.Length; i++)
                    {
                        // A null or empty entry is skipped, but the loop index still advances, so
                        // the sibling position passed on is the array index, not a count of parsed
                        // entries.
                        if (string.IsNullOrEmpty(FreeGameRecords[i]))
                        {
                            continue;
                        }
                        var freeGameRecord = JsonUtility.FromJson<FreeGameRecord>(FreeGameRecords[i]);
                        if (m_FreeGamePrefab != null)
                        {
                            // Only the horizontal clone's returned win is summed; the vertical
                            // clone's result is discarded, so each entry counts once.
                            totalWinScore += generateFreeItem(coinBet, m_FreeGamePrefab, freeGameRecord, i);
                        }
                        if (m_FreeGamePrefabV != null)
                        {
                            generateFreeItem(coinBet, m_FreeGamePrefabV, freeGameRecord, i);
                        }

                        // count tracks the largest CurTotalFreeTimes seen, and TotalCurFreeSpins
                        // is added only when a record raises it. For CurTotalFreeTimes 1, 1, 2
                        // with TotalCurFreeSpins 10, 10, 5, the first record adds 10, the second
                        // is skipped, and the third adds 5, giving 15.
                        if (count < freeGameRecord.CurTotalFreeTimes)
                        {
                            count = freeGameRecord.CurTotalFreeTimes;
                            totalCount += freeGameRecord.TotalCurFreeSpins;
                        }
                    }

                    if (m_BaseGameItem != null)
                    {
                        m_BaseGameItem.ShowFreeSpinBonusAndCountValues(totalWinScore, totalCount);
                    }
                    if (m_BaseGameItemV != null)
                    {
                        m_BaseGameItemV.ShowFreeSpinBonusAndCountValues(totalWinScore, totalCount);
                    }
                }
            }

            if (baseGameRecord.HasJackpot)
            {
                // Both the flag and a non-null JSON string are required before the jackpot row is
                // filled and the win is shown.
                if (JackpotRecord != null)
                {
                    var jakpotItem = JsonUtility.FromJson<JackPotWinRecord>(JackpotRecord);
                    updateJakpotItem(jakpotItem);
                    if (m_BaseGameItem != null)
                    {
                        m_BaseGameItem.ShowJackpotWin(jakpotItem.WinScore);
                    }
                    if (m_BaseGameItemV != null)
                    {
                        m_BaseGameItemV.ShowJackpotWin(jakpotItem.WinScore);
                    }
                }
            }
            // Gamble rows are built whenever the array is non-null, independent of the base
            // record's flags; each entry is parsed, then cloned into both layouts in array order.
            if (GamblePrefabRecord != null)
            {
                long resultScore = 0;
                Sprite card = null;

                for (int i = 0; i < GamblePrefabRecord.Length; i++)
                {
                    var g = JsonUtility.FromJson<GambolRecord>(GamblePrefabRecord[i]);
                    // One sprite is resolved per entry and shared by the horizontal and vertical
                    // clones.
                    card = CheckCard(g.CardColor);
                    resultScore += g.Win;

                    if (m_GamblePrefab != null)
                    {
                        generateGambleItem(m_GamblePrefab, g, card);
                    }
                    if (m_GamblePrefabV != null)
                    {
                        generateGambleItem(m_GamblePrefabV, g, card);
                    }
                }
                // The gamble win is shown only when the summed Win is positive, so a zero or
                // net-negative total leaves it unshown.
                if (resultScore > 0)
                {
                    if (m_BaseGameItem != null)
                    {
                        m_BaseGameItem.ShowGambleWin(resultScore);
                    }
                    if (m_BaseGameItemV != null)
                    {
                        m_BaseGameItemV.ShowGambleWin(resultScore);
                    }
                }
            }
        }

        internal void Init(string RoomID, string Periode)
        {
            // Dictionary.Add throws on a duplicate key, so the shorthand key list must not repeat
            // a key; a second Init call with the dictionary rebuilt is fine, but it adds the
            // button and event handlers again.
            if (m_ScorllIconSprites != null)
            {
                string[] strKeys = LocManager.GetInstance().GetDragonReelSignShorthand();
                if (strKeys!=null)
                {
                    _scrollIconDic = new Dictionary<string, Sprite>();
                    for (int i = 0; i < strKeys.Length; i++)
                    {
                        _scrollIconDic.Add(strKeys[i], m_ScorllIconSprites[i]);
                    }
                }
            }

            // Every template starts hidden, so only the items the reply fills or clones become
            // visible.
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.HidePage();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.HidePage();
            }
            if (m_FreeGamePrefab != null)
            {
                m_FreeGamePrefab.HidePage();
            }
            if (m_FreeGamePrefabV != null)
            {
                m_FreeGamePrefabV.HidePage();
            }
            if (m_JackpotItem != null)
            {
                m_JackpotItem.HidePage();
            }
            if (m_JackpotItemV != null)
            {
                m_JackpotItemV.HidePage();
            }
            if (m_GamblePrefab != null)
            {
                m_GamblePrefab.HidePage();
            }
            if (m_GamblePrefabV != null)
            {
                m_GamblePrefabV.HidePage();
            }

            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
            }
            if (m_WhirlScp != null)
            {
                m_WhirlScp.onWhirlChange += new UIWhirlScp.WhirlHandler(this.updateScrollDetal);
            }

            // The handler is subscribed before Send, so it is already registered whenever the
            // reply is delivered.
            GlobalEventNotify.GetInstance().Subscribe(9, new SlotEventHandler(this.onGame17RecordResp));

            var requestRecord = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
            {
                cmd = 17,
                body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
            };

            // On a parse failure, TryParse writes 0 into the field, so the request still goes out
            // with a zero room id or period.
            int.TryParse(RoomID, out requestRecord.body.roomId);
            long.TryParse(Periode, out requestRecord.body.periode);

            // The inner request is serialized and carried as the string subMsg inside the outer
            // command-302 message, which is serialized again before sending; gameId "17" and
            // subMsgId 17 go with the inner cmd 17.
            var json = JsonUtility.ToJson(requestRecord);
            var message = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG
            {
                cmd = 302,
                body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body()
                {
                    gameId = "17",
                    subMsgId = 17,
                    subMsg = json,
                }
            };
            var json2 = JsonUtility.ToJson(message);
            NetWorkManager.Send(json2, false);
        }

        private void setBaseGameRecord(int roomId, long uniqueId, Dragons5Proto.GameRecord baseGameRecord)
        {
            // A null record returns early, leaving whatever the texts showed before.
            if (baseGameRecord == null)
            {
                return;
            }

            if (m_UniqueIdText != null)
            {
                m_UniqueIdText.text = uniqueId.ToString();
            }
            if (m_UniqueIdTextV != null)
            {
                m_UniqueIdTextV.text = uniqueId.ToString();
            }

            // gameName is reused below for the win text and the time text.
            var gameName = mr.bee(baseGameRecord.GameId);
            if (m_GameIdText != null)
            {
                m_GameIdText.text = gameName;
            }
            if (m_GameIdTextV != null)
            {
                m_GameIdTextV.text = gameName;
            }

            if (m_PlayerNameText != null)
            {
                m_PlayerNameText.text = baseGameRecord.Periode;
            }
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = baseGameRecord.Periode;
            }

            if (m_EndBalanceText != null)
            {
                m_EndBalanceText.text = roomId.ToString();
            }
            if (m_EndBalanceTextV != null)
            {
                m_EndBalanceTextV.text = roomId.ToString();
            }

            gameName = CoinFormat.Grouped(baseGameRecord.WinJetton) + " coin";
            if (m_WinScoreText != null)
            {
                m_WinScoreText.text = gameName;
            }
            if (m_WinScoreTextV != null)
            {
                m_WinScoreTextV.text = gameName;
            }

            // TotalPayout is added as seconds to the Unix epoch converted to local time, then
            // formatted to the second; for example, 3600 gives one hour past the local epoch.
            gameName = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(baseGameRecord.TotalPayout).ToString("yyyy/MM/dd HH:mm:ss");
            if (m_TimeText != null)
            {
                m_TimeText.text = gameName;
            }
            if (m_TimeTextV != null)
            {
                m_TimeTextV.text = gameName;
            }

            generateGameItem(baseGameRecord.BetDetail, baseGameRecord.FreeSpinRecords, baseGameRecord.GambleRecords, baseGameRecord.JackpotNote);
            // Schedules a resize because generateGameItem has just added cloned rows to the
            // content.
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        /// <summary>
        /// 根据卡牌值(1-61)确定卡牌sprite
        /// </summary>
        private Sprite CheckCard(int value)
        {
            // A linear search finds the value's position; a value not in the table leaves position
            // 0, which maps to sprite 0.
            var index1 = 0;
            for (var i = 0; i < _carValue.Length; i++)
            {
                if (_carValue[i] == value)
                {
                    index1 = i;
                    break;
                }
            }

            // The position splits into run (index / 13) and offset (index % 13), and index2 =
            // offset * 4 + run reorders four runs of 13 into thirteen groups of 4. For example,
            // value 1 sits at position 13, giving run 1, offset 0 and sprite 1; value 61 sits at
            // position 51, giving run 3, offset 12 and sprite 51.
            var tip1 = index1 / 13;
            var num1 = index1 % 13;
            var index2 = num1 * 4 + tip1;
            // The clamp keeps the index inside m_CardSprites when the array holds fewer than 52
            // sprites.
            index2 = Mathf.Clamp(index2, 0, m_CardSprites.Length - 1);

            return m_CardSprites[index2];
        }

        /// <summary>
        /// 免费转动记录
        /// </summary>
        private long generateFreeItem(float pTotalBetValue, UIGame17RecordPageItem item, FreeGameRecord FreeGameData, int index)
        {
            try
            {
                // The clone is placed under the template's parent; sibling index + 2 puts entry 0
                // at position 2 and entry 3 at position 5.
                var child = Instantiate(item.gameObject, item.gameObject.transform.parent).transform;
                child.SetSiblingIndex(index + 2);//两个基本项
                child.gameObject.SetActive(true);
                return child.GetComponent<UIGame17RecordPageItem>().ShowFreeGameRecord(pTotalBetValue, FreeGameData, _scrollIconDic);
            }
            catch (System.Exception)
            {
                // Any failure, including one inside ShowFreeGameRecord, returns 0, so that entry
                // adds nothing to the free-spin total.
                return 0;
            }
        }

        /// <summary>
        /// Jackpot单项
        /// </summary>
        /// <param name="jakpotData"></param>
        private void updateJakpotItem(JackPotWinRecord jakpotData)
        {
            try
            {
                var sprites = new Sprite[12];
                var isFind = new bool[12];
                var index = 0;
                // Sorts DragonSequence in place by PosX so the single forward walk over the 12
                // slots can match entries in order. An empty sequence throws on the next line, and
                // the catch leaves the jackpot rows untouched.
                Array.Sort(jakpotData.DragonSequence, (a, b) => a.PosX - b.PosX);
                var data = jakpotData.DragonSequence[index];
                for (var i = 0; i < 12; i++)
                {
                    // A slot is filled only when the next unconsumed entry has that PosX. If
                    // entries have PosX 5 and 2, sorting puts 2 first, so slots 2 and 5 get dragon
                    // sprites. A duplicate or out-of-range PosX stops matching, and every later
                    // entry is left unused.
                    if (data != null && data.PosX == i)
                    {
                        sprites[i] = m_JakpotSprites[data.Dragon];
                        // A slot is flagged only when its dragon equals DragonIndex; every
                        // unmatched slot gets sprite 0 and false.
                        isFind[i] = data.Dragon == jakpotData.DragonIndex;
                        index++;
                        data = (index < jakpotData.DragonSequence.Length) ? jakpotData.DragonSequence[index] : null;
                    }
                    else
                    {
                        sprites[i] = m_JakpotSprites[0];
                        isFind[i] = false;
                    }
                }

                if (m_JackpotItem != null)
                {
                    m_JackpotItem.ShowJackpotRecordEntry(jakpotData, sprites, isFind);
                }
                if (m_JackpotItemV != null)
                {
                    m_JackpotItemV.ShowJackpotRecordEntry(jakpotData, sprites, isFind);
                }
            }
            catch (Exception)
            {
            }
        }
        private void generateGambleItem(UIGame17RecordPageItem item, GambolRecord gambleData, Sprite card)
        {
            try
            {
                // With no sibling index set, each gamble clone is appended as the parent's last
                // child, so gamble rows follow in array order.
                var child = Instantiate(item.gameObject, item.gameObject.transform.parent).transform;
                child.gameObject.SetActive(true);
                child.GetComponent<UIGame17RecordPageItem>().ShowGambleRecord(gambleData, card);
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Shows the detail of one CashCove round. InitDetail builds a map from symbol shorthand to sprite,
 * hides the item templates, wires the close buttons and the orientation change, subscribes to
 * event 9 and sends a history-detail query for the given room and period. When the reply arrives,
 * OnRecordResp filters it and ShowRecord writes the header texts to both layouts, fills the
 * base-game item from the nested base record and clones one item per free game. Row heights settle
 * only after layout, so ShowRecord and each orientation change schedule a later frame, and Update
 * then sums the child heights into whichever scroll content matches the current orientation.
 * OnDestroy undoes every listener and the event registration.
 */
using System;
using System.Collections.Generic;
using CashCoveProto;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
    /// <summary>
    /// Record detail of one CashCove round, opened from the bank record page. Fills landscape and
    /// portrait copies of every field; either copy may be left unassigned and is then skipped.
    /// </summary>
    internal sealed class UIGame18RecordPage : MonoBehaviour
    {
        /// <summary>
        /// Reports the current orientation. When it is unassigned, Update always resizes the
        /// landscape content.
        /// </summary>
        [SerializeField] private UIWhirlScp m_WhirlScp;
        [Header("Horizontal")]
        [SerializeField] private Button m_CloseButton;
        [SerializeField] private Text m_UniqueIdText;
        [SerializeField] private Text m_GameIdText;
        [SerializeField] private Text m_PlayerNameText;
        [SerializeField] private Text m_EndBalanceText;
        [SerializeField] private Text m_TotalBetText;
        [SerializeField] private Text m_WinScoreText;
        [SerializeField] private Text m_TimeText;
        /// <summary>
        /// Filled in place for the base game and then given the free-game totals. Unlike
        /// m_FreeGamePrefab, it is never cloned.
        /// </summary>
        [SerializeField] private UIGame18RecordPageItem m_BaseGameItem;
        /// <summary>
        /// Stays hidden as a template. Each free game gets an active clone under the template's own
        /// parent.
        /// </summary>
        [SerializeField] private UIGame18RecordPageItem m_FreeGamePrefab;
        [SerializeField] private RectTransform m_ScrollContent;
        [Header("Vertical")]
        [SerializeField] private Button m_CloseButtonV;
        [SerializeField] private Text m_UniqueIdTextV;
        [SerializeField] private Text m_GameIdTextV;
        [SerializeField] private Text m_PlayerNameTextV;
        [SerializeField] private Text m_EndBalanceTextV;
        [SerializeField] private Text m_TotalBetTextV;
        [SerializeField] private Text m_WinScoreTextV;
        [SerializeField] private Text m_TimeTextV;
        [SerializeField] private UIGame18RecordPageItem m_BaseGameItemV;
        [SerializeField] private UIGame18RecordPageItem m_FreeGamePrefabV;
        [SerializeField] private RectTransform m_ScrollContentV;
        [Header("Resource")]
        [Tooltip("It's index must be same with symbol key value")]
        [SerializeField] private Sprite[] m_ScorllIconSprites;

        /// <summary>
        /// Stays null when the sprite array or the shorthand list is missing, and is passed to the
        /// items as it is.
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;

        /// <summary>
        /// Set to two frames ahead of a change. Update acts once Time.frameCount passes it: set at
        /// frame 100 it holds 102, and the resize runs at frame 103.
        /// </summary>
        private int _updateContentSizeDetalFrame = -1;

        /// <summary>
        /// Adds button listeners and the event-9 handler that only OnDestroy removes, so a second
        /// call leaves duplicate button listeners.
        /// </summary>
        internal void InitDetail(string roomId, string periode)
        {
            if (m_ScorllIconSprites != null)
            {
                string[] strKeys = Singleton<LocManager>.GetInstance().GetCashcoveReelSignShorthand();
                if (strKeys != null)
                {
                    _scrollIconDic = new Dictionary<string, Sprite>();
                    // Stops at the shorter array: 6 shorthands with 4 sprites map only the first
                    // 4. If a shorthand repeats, the later sprite overwrites the earlier one.
                    for (int i = 0; i < strKeys.Length && i < m_ScorllIconSprites.Length; i++)
                    {
                        _scrollIconDic[strKeys[i]] = m_ScorllIconSprites[i];
                    }
                }
            }

            // The templates start hidden; free games are shown only as instantiated copies.
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.HideThis();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.HideThis();
            }
            if (m_FreeGamePrefab != null)
            {
                m_FreeGamePrefab.HideThis();
            }
            if (m_FreeGamePrefabV != null)
            {
                m_FreeGamePrefabV.HideThis();
            }

            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(OnCloseClicked);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(OnCloseClicked);
            }
            if (m_WhirlScp != null)
            {
                m_WhirlScp.onWhirlChange += OnWhirlChanged;
            }

            // Registered before the request is sent so the reply cannot be missed; removed in
            // OnDestroy.
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, new SlotEventHandler(OnRecordResp));

            // cmd 19 matches the subMsgId below and the subCmd that OnRecordResp accepts.
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL request = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
            {
                cmd = 19,
                body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
            };
            // A room id or period that is not numeric fails TryParse and is sent as 0.
            int.TryParse(roomId, out request.body.roomId);
            long.TryParse(periode, out request.body.periode);

            // The query travels as a JSON string inside the outer message for game "18". It is
            // serialized twice: once here as subMsg, and once as the whole message.
            ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG message = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG
            {
                cmd = 302,
                body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
                {
                    gameId = "18",
                    subMsgId = 19,
                    subMsg = JsonUtility.ToJson(request)
                }
            };
            NetWorkManager.Send(JsonUtility.ToJson(message), false);
        }

        private void OnRecordResp(int eventId, object args)
        {
            // Event 9 carries every game message, so only the CashCove history reply is handled.
            CashCoveEvent resp = args as CashCoveEvent;
            // A CashCove event for another sub-command, or one without the detail body, is
            // dropped, and the page keeps its previous texts.
            if (resp != null && resp.subCmd == 19 && resp.historyDetail != null && resp.historyDetail.body != null)
            {
                ShowRecord(resp.historyDetail.body.periode, resp.historyDetail.body.recode, resp.historyDetail.body.roomId);
            }
        }

        private void ShowRecord(long uniqueId, CashCoveProto.GameRecord record, int roomId)
        {
            if (record == null)
            {
                return;
            }

            SetBothText(m_UniqueIdText, m_UniqueIdTextV, uniqueId.ToString());
            SetBothText(m_GameIdText, m_GameIdTextV, mr.bee(record.gi));
            SetBothText(m_PlayerNameText, m_PlayerNameTextV, record.pe);
            SetBothText(m_EndBalanceText, m_EndBalanceTextV, roomId.ToString());
            // Amounts arrive in hundredths of a coin.
            SetBothText(m_WinScoreText, m_WinScoreTextV, CoinFormat.Grouped(record.we / 100) + " coin");
            SetBothText(m_TotalBetText, m_TotalBetTextV, (record.bet / 100) + " coin");
            // tp is taken as seconds since the Unix epoch in UTC and shown in the device's local
            // time zone. A tp of 0 reads 1970/01/01 00:00:00 only on a device set to UTC.
            SetBothText(m_TimeText, m_TimeTextV, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(record.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss"));

            // Dividing by 100f keeps the fraction: a stored bet of 250 gives 2.5. This per-coin
            // bet is passed to every item.
            float betCnt = record.bet / 100f;
            // With no base record the base items are not filled, but the free-game block below
            // still calls ShowBonusFreegame on them.
            if (!string.IsNullOrEmpty(record.be))
            {
                BaseGameRecord baseGameRecord = JsonUtility.FromJson<BaseGameRecord>(record.be);
                if (m_BaseGameItem != null)
                {
                    // Each layout is reset before it is filled. Both receive the same parsed
                    // record, so the JSON is parsed only once.
                    m_BaseGameItem._ResetAtCreate();
                    m_BaseGameItem.ShowSingleRound(betCnt, baseGameRecord, _scrollIconDic);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV._ResetAtCreate();
                    m_BaseGameItemV.ShowSingleRound(betCnt, baseGameRecord, _scrollIconDic);
                }
            }

            // A null or empty free-game list skips the clones and the bonus summary entirely.
            if (record.ft != null && record.ft.Length > 0)
            {
                long totalWin = 0;
                for (int i = 0; i < record.ft.Length; i++)
                {
                    // Empty entries are skipped but still counted in record.ft.Length, which goes
                    // to ShowBonusFreegame: three entries with one empty still report 3.
                    if (string.IsNullOrEmpty(record.ft[i]))
                    {
                        continue;
                    }
                    FreeGameRecord freeGameRecord = JsonUtility.FromJson<FreeGameRecord>(record.ft[i]);
                    if (m_FreeGamePrefab != null)
                    {
                        // The win is summed from the landscape copy only, so the portrait copy does
                        // not double the total.
                        totalWin += GenerateFreeItem(betCnt, m_FreeGamePrefab, freeGameRecord);
                    }
                    if (m_FreeGamePrefabV != null)
                    {
                        GenerateFreeItem(betCnt, m_FreeGamePrefabV, freeGameRecord);
                    }
                }
                if (m_BaseGameItem != null)
                {
                    // totalWin is the sum returned by the landscape clones. If there is no
                    // landscape template it stays 0, and both layouts show 0.
                    m_BaseGameItem.ShowBonusFreegame(totalWin, record.ft.Length);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.ShowBonusFreegame(totalWin, record.ft.Length);
                }
            }

            // Row heights are final only after layout, so the content is resized two frames later.
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        /// <summary>
        /// Clones the template under the same parent, activates the clone and returns the win that
        /// ShowFeeGameSingleRound reports for that clone.
        /// </summary>
        private long GenerateFreeItem(float betCnt, UIGame18RecordPageItem item, FreeGameRecord freeGameData)
        {
            try
            {
                Transform child = Instantiate(item.gameObject, item.gameObject.transform.parent).transform;
                child.gameObject.SetActive(true);
                return child.GetComponent<UIGame18RecordPageItem>().ShowFeeGameSingleRound(betCnt, freeGameData, _scrollIconDic);
            }
            catch (Exception)
            {
                // A failed item counts as 0 towards the free-game win total.
                return 0;
            }
        }

        /// <summary>
        /// Either target may be null. Both get the same string, so the two layouts never disagree.
        /// </summary>
        private static void SetBothText(Text text, Text textV, string value)
        {
            if (text != null)
            {
                text.text = value;
            }
            if (textV != null)
            {
                textV.text = value;
            }
        }

        /// <summary>
        /// The new direction is ignored. Any change re-schedules the resize so that the content now
        /// in use gets measured.
        /// </summary>
        private void OnWhirlChanged(UIWhirlScp.EN_WhirlForward obj)
        {
            _updateContentSizeDetalFrame = Time.frameCount + 2;
        }

        private void Update()
        {
            // -1 means no resize is pending.
            if (_updateContentSizeDetalFrame != -1 && _updateContentSizeDetalFrame < Time.frameCount)
            {
                // Any direction other than Horizontal selects the portrait content.
                RectTransform content = (m_WhirlScp == null || m_WhirlScp.GetWhirlForward() == UIWhirlScp.EN_WhirlForward.Horizontal) ? m_ScrollContent : m_ScrollContentV;
                if (content != null)
                {
                    Vector2 size = content.sizeDelta;
                    // Height is rebuilt from zero as the sum of the children's heights while the
                    // width is kept. Children of 200 and 150 give 350, with no spacing or padding
                    // added.
                    size.y = 0f;
                    for (int i = 0; i < content.childCount; i++)
                    {
                        // The explicit cast throws InvalidCastException if a child has a plain
                        // Transform.
                        size.y += ((RectTransform)content.GetChild(i).transform).sizeDelta.y;
                    }
                    content.sizeDelta = size;
                }
                // Cleared even when the content is null, so a missing content is not retried every
                // frame.
                _updateContentSizeDetalFrame = -1;
            }
        }

        private void OnCloseClicked()
        {
            // The click sound is looked up by its SFXClipType key in LocManager's CashCove table
            // before the PageManager call.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
            PageManager.bas(PageManager.vh);
        }

        private void OnDestroy()
        {
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.RemoveListener(OnCloseClicked);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.RemoveListener(OnCloseClicked);
            }
            if (m_WhirlScp != null)
            {
                m_WhirlScp.onWhirlChange -= OnWhirlChanged;
            }
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                // Delegates over the same instance method compare equal, so this fresh handler
                // stands for the one subscribed in InitDetail.
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, new SlotEventHandler(OnRecordResp));
            }
        }
    }
}

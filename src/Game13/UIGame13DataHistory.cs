/*
 * Two history panels for a dice game are built here. The first fills a horizontal and a vertical
 * container with one item per round, each showing three dice sprites and a result text taken from
 * a Game13_GameResult. The second fills the same kind of containers with one row per
 * SICBOProto.GameHistory entry (period, amounts, localized title) and forwards row clicks to
 * UIGame13Root.SettheCurInfo. Data arrives as object through the receive methods, which clear both
 * containers and then write the same data into each, using that container's own prefab. Opening a
 * panel hides its sibling panels, shows it and attaches close listeners that ask UIGame13Root to
 * close all panels; closing removes those listeners and hides it again.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using UnityEngine.Events;

namespace Game13
{
    /// <summary>
    /// Dice-result history panel: each item holds three die images as children 0 to 2 and a Text
    /// showing that round's result.
    /// </summary>
    public class UIGame13DataHistory : MonoBehaviour
    {
        /// <summary>
        /// Both containers receive the same result set; the H and V prefabs let each layout use its
        /// own item look.
        /// </summary>
        [SerializeField] private GameObject mContentH;
        [SerializeField] private GameObject mContentV;
        [SerializeField] private GameObject mItemPrefabH;
        [SerializeField] private GameObject mItemPrefabV;

        /// <summary>
        /// Sibling panels that are hidden whenever this panel opens, so only one of them shows at a
        /// time.
        /// </summary>
        [SerializeField] private GameObject m_record;
        [SerializeField] private GameObject m_rule;
        [SerializeField] private GameObject m_payment;

        [SerializeField] private Text m_MinLimitH;
        [SerializeField] private Text m_MaxLimitH;


        [SerializeField] private UnityEngine.UI.Button m_HorizontalCloseButton;
        [SerializeField] private UnityEngine.UI.Button m_HorizontalCloseBkgBtn;
        /// <summary>
        /// Die face sprites indexed by face value minus one, so the array needs at least as many
        /// entries as the highest face value that can arrive.
        /// </summary>
        [SerializeField] private Sprite[] m_Card;

        private readonly string STR_FORMAT_WIN = "{WIN}";
        private readonly string STR_FORMAT_NUM = "{NUM}";

        private void RefreshDice()
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount and GetChild(i)
            // stay stable during the loop and every existing child is visited; items instantiated
            // later in the same frame are appended after the doomed ones.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        // receiver of game history
        internal void RecevieGameHistory(object other)
        {
            // A direct cast: an argument of another type throws InvalidCastException, and a null
            // argument passes the cast but then fails when WriteHistoryResult reads Dice.
            Game13_GameResult mCurrentResults = (Game13_GameResult)other;
            // Clearing first keeps each container holding only the latest result set instead of
            // stacking new items under old ones.
            RefreshDice();
            WriteHistoryResult(mContentH, mItemPrefabH, mCurrentResults);
            WriteHistoryResult(mContentV, mItemPrefabV, mCurrentResults);
        }

        /// <summary>
        /// Does the same as RecevieGameHistory: clear both containers, then write the result into
        /// each.
        /// </summary>
        internal void SetData(object other)
        {
            Game13_GameResult mCurrentResults = (Game13_GameResult)other;
            RefreshDice();
            WriteHistoryResult(mContentH, mItemPrefabH, mCurrentResults);
            WriteHistoryResult(mContentV, mItemPrefabV, mCurrentResults);
        }

        // Write data for result
        void WriteHistoryResult(GameObject mRootHorizontal, GameObject mItemPrefab, Game13_GameResult nkResults)
        {
            int mSum = 0;
            // With no Dice array the containers stay empty, since they were already cleared.
            if (nkResults.Dice != null)
            {
                // count, not the Dice length, decides how many items are made, so Dice needs at
                // least count rows of three columns and Result at least count entries.
                for (int i = 0; i < nkResults.count; i++)
                {
                    GameObject item = Instantiate(mItemPrefab, mRootHorizontal.transform);
                    item.SetActive(true);
                    // Face value minus one picks the sprite; for a row of 3, 5, 6 the images get
                    // m_Card[2], m_Card[4] and m_Card[5], and a value of 0 or above the sprite
                    // count throws IndexOutOfRangeException.
                    item.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 0] - 1];
                    item.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 1] - 1];
                    item.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 2] - 1];

                    mSum = nkResults.Dice[i, 0] + nkResults.Dice[i, 1] + nkResults.Dice[i, 2];
                    // GetComponentInChildren returns the first active Text on the item or its
                    // descendants, so the prefab's result label must be the first Text in its
                    // hierarchy.
                    item.GetComponentInChildren<Text>().text = nkResults.Result[i].ToString();
                }
            }
        }
        internal void UpdataDataLimit(long minBankerAmount, long maxBankerAmount, long minPlayerAmount, long maxPlayerAmount)
        {
            // Writes the banker minimum and maximum into the two limit labels, grouped by
            // CoinFormat.
            m_MinLimitH.text = CoinFormat.Grouped(minBankerAmount);
            m_MaxLimitH.text = CoinFormat.Grouped(maxBankerAmount);
        }

        /// <summary>
        /// With bCheckActiveState set and the panel already visible, nothing changes and false is
        /// returned; in every other case the panel opens and true is returned.
        /// </summary>
        internal bool ScenarioOpenHorizontalHistory(bool bCheckActiveState)
        {
            if (bCheckActiveState)
            {
                if (gameObject.activeSelf)
                    return false;
            }
            m_record.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);

            gameObject.SetActive(true);
            // AddListener appends on each call; CloseHorizontalHistory removes them all, so an
            // open followed by a close leaves the buttons with no code-added listeners.
            m_HorizontalCloseButton.onClick.AddListener(HorizontalHistoryCloseButtonOnClick);
            m_HorizontalCloseBkgBtn.onClick.AddListener(HorizontalHistoryCloseButtonBkgOnClick);

            return true;
        }

        /// <summary>
        /// Only clears the items; the panel stays visible and its close listeners stay attached.
        /// </summary>
        internal void ScenarioCloseHorizontalHistory()
        {
            RefreshDice();
        }
        private static void HorizontalHistoryCloseButtonOnClick()
        {
            // Close clicks go through the root so it can hide all panels together rather than just
            // this one.
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        private static void HistoryRecordCloseButtonOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        /// <summary>
        /// Same sequence as ScenarioOpenHorizontalHistory: optional early return, hide siblings,
        /// show, attach close listeners.
        /// </summary>
        internal bool OpenHistory(bool bCheckActiveState)
        {
            if (bCheckActiveState)
            {
                if (gameObject.activeSelf)
                    return false;
            }
            m_record.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);

            gameObject.SetActive(true);
            m_HorizontalCloseButton.onClick.AddListener(HorizontalHistoryCloseButtonOnClick);
            m_HorizontalCloseBkgBtn.onClick.AddListener(HorizontalHistoryCloseButtonBkgOnClick);
            return true;
        }

        /// <summary>
        /// Same label update as UpdataDataLimit, using only the banker limits.
        /// </summary>
        internal void Init(long minBankerAmount, long maxBankerAmount, long minPlayerAmount, long maxPlayerAmount)
        {
            m_MinLimitH.text = CoinFormat.Grouped(minBankerAmount);
            m_MaxLimitH.text = CoinFormat.Grouped(maxBankerAmount);
        }

        internal void ScenarioCloseHorizontal()
        {
            RefreshDice();
        }

        /// <summary>
        /// RemoveAllListeners drops only listeners added from code, not those set in the Inspector.
        /// </summary>
        internal void CloseHorizontalHistory()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same item-building steps as WriteHistoryResult, with the same requirements on count,
        /// Dice and Result.
        /// </summary>
        void WriteHistory(GameObject mRootHorizontal, GameObject mItemPrefab, Game13_GameResult nkResults)
        {
            int mSum = 0;
            if (nkResults.Dice != null)
            {
                for (int i = 0; i < nkResults.count; i++)
                {
                    GameObject item = Instantiate(mItemPrefab, mRootHorizontal.transform);
                    item.SetActive(true);
                    item.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 0] - 1];
                    item.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 1] - 1];
                    item.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = m_Card[nkResults.Dice[i, 2] - 1];

                    mSum = nkResults.Dice[i, 0] + nkResults.Dice[i, 1] + nkResults.Dice[i, 2];
                    item.GetComponentInChildren<Text>().text = nkResults.Result[i].ToString();
                }
            }
        }

        /// <summary>
        /// Same clearing as RefreshDice; the deferred Destroy keeps indices valid during the loop.
        /// </summary>
        private void RefreshHistory()
        {
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Same teardown as CloseHorizontalHistory: remove code-added close listeners, then hide.
        /// </summary>
        internal void CloseHistory()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        private static void HorizontalHistoryCloseButtonBkgOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        private static void HistoryRecordCloseButtonBkgOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }
    }

    /// <summary>
    /// Bet-record panel: each row shows one GameHistory entry and, when clicked, reports its
    /// period, type text and unique id to the root.
    /// </summary>
    public class UIGame13DataHistorys : MonoBehaviour
    {
        [SerializeField] private GameObject mContentH;
        [SerializeField] private GameObject mContentV;
        [SerializeField] private GameObject mItemPrefabH;
        [SerializeField] private GameObject mItemPrefabV;
        [SerializeField] private UnityEngine.UI.Button m_HorizontalCloseButton;
        [SerializeField] private UnityEngine.UI.Button m_HorizontalCloseBkgBtn;

        [SerializeField] private GameObject m_record;
        [SerializeField] private GameObject m_rule;
        [SerializeField] private GameObject m_history;

        private readonly string STR_FORMAT_WIN = "{WIN}";
        private readonly string STR_FORMAT_NUM = "{NUM}";

        /// <summary>
        /// Drops the serialized references when the component is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        private void OnEnable()
        {
        }

        private void ClearReferences()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        /// <summary>
        /// Period comes from the text_periode label and index from the object name; for a label of
        /// "1024" and a row named "57" the call is SettheCurInfo(1024, type, 57). If either parse
        /// fails nothing is sent, and a missing child is caught and logged instead of thrown.
        /// </summary>
        private void HistoryListOnClick(GameObject obj)
        {
            try
            {
                int id = 0;
                if (int.TryParse(obj.transform.Find("text_periode").GetComponent<Text>().text, out id))
                {
                    string type = obj.transform.Find("text_type").GetComponent<Text>().text;
                    int index = 0;
                    if (int.TryParse(obj.transform.name, out index))
                    {
                        UIGame13Root.GetInstance().SettheCurInfo(id, type, index);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }

        // Open game history
        internal bool ScenarioOpenHorizontalHistory(bool bCheckActiveState)
        {
            // Unlike the dice panel, an already visible panel is hidden and false returned, so
            // with the check set repeated calls toggle the panel.
            if (bCheckActiveState)
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                    return false;
                }
            }
            m_record.SetActive(false);
            m_rule.SetActive(false);
            m_history.SetActive(false);

            gameObject.SetActive(true);
            m_HorizontalCloseButton.onClick.AddListener(HorizontalHistoryCloseButtonOnClick);
            m_HorizontalCloseBkgBtn.onClick.AddListener(HorizontalHistoryCloseButtonBkgOnClick);

            return true;
        }

        /// <summary>
        /// Builds one row per history entry, starting at the array's last element.
        /// </summary>
        void WriteHistoryResult(GameObject mReassureHorizontal, GameObject mItemPrefab, SICBOProto.GameHistory[] nkResults)
        {
            if (nkResults != null)
            {
                try
                {
                    // For a length of 3 the indices run 2, 1, 0, so entry 2 becomes the first
                    // child and appears at the top.
                    for (int i = nkResults.Length - 1; i > -1; i--)
                    {
                        // This stops the loop rather than skipping: with entries A, B, null
                        // nothing is written, because the null is met first.
                        if (nkResults[i] == null)
                            break;
                        var item = Instantiate(mItemPrefab, mReassureHorizontal.transform);
                    item.SetActive(true);
                    // Text indices follow GetComponentsInChildren order, a depth-first walk of the
                    // prefab, so the prefab needs at least five Text components in this order;
                    // fewer throws and is caught below.
                    item.GetComponentsInChildren<Text>()[0].text = nkResults[i].periode.ToString();
                    item.GetComponentsInChildren<Text>()[1].text = "6ball";
                    item.GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(nkResults[i].amount);
                    item.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(nkResults[i].finalJetton);
                    item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
                        // The unique id becomes the object name so that HistoryListOnClick can
                        // parse it back as the row index.
                        item.name = nkResults[i].historyUniqueId.ToString();

                        // Scrolls the list to the top; the ScrollRect must sit two levels above
                        // the container or this throws and ends the write.
                        mReassureHorizontal.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;

                    // item is declared inside the loop body, so each lambda captures its own row
                    // and a click reports that row's data.
                    if (mReassureHorizontal == mContentH)
                            item.transform.GetComponent<Button>().onClick.AddListener(() => { HistoryListOnClick(item.gameObject); });
                        else if (mReassureHorizontal == mContentV)
                            item.transform.Find("text_type/button_type").GetComponent<Button>().onClick.AddListener(() => { HistoryListOnClick(item.gameObject); });
                        // Adjusts the underline of the second Text.
                        UIGame13Root.GetInstance().AdjustUnderline(item.GetComponentsInChildren<Text>()[1]);
                    }
                }
                catch (System.Exception e)
                {
                    // Rows created before an exception stay in the container; the rest of the
                    // array is not written.
                    Debug.LogError("history write data error" + e.Message);
                }
            }
        }

        /// <summary>
        /// Clears the rows of both containers without hiding the panel.
        /// </summary>
        internal void ScenarioCloseHorizontalHistory()
        {
            RefreshHistory();
        }

        private static void HorizontalHistoryCloseButtonOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        private static void HistoryRecordCloseButtonOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        /// <summary>
        /// Removes code-added close listeners and hides the panel, undoing the open.
        /// </summary>
        internal void CloseHorizontalHistory()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same clearing as RefreshHistory; deferred Destroy keeps the loop indices valid.
        /// </summary>
        private void ClearHistory()
        {
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        private static void HorizontalHistoryCloseButtonBkgOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        private void ResetHistory()
        {
        }

        private void RefreshHistory()
        {
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        //Receive game history
        internal void RecevieGameHistory(object other)
        {
            // The as-cast yields null for any other type, so after clearing both containers
            // nothing is written and they stay empty.
            SICBOProto.GameHistory[] mCurrentResults = other as SICBOProto.GameHistory[];
            RefreshHistory();
            WriteHistoryResult(mContentH, mItemPrefabH, mCurrentResults);
            WriteHistoryResult(mContentV, mItemPrefabV, mCurrentResults);
        }

        /// <summary>
        /// Same row-building steps as WriteHistoryResult: reverse order, stop at the first null,
        /// top scroll and click wiring.
        /// </summary>
        void WriteHistory(GameObject mRootHorizontal, GameObject mItemPrefab, SICBOProto.GameHistory[] nkResults)
        {
            if (nkResults != null)
            {
                try
                {
                    for (int i = nkResults.Length - 1; i > -1; i--)
                    {
                        if (nkResults[i] == null)
                            break;
                        var item = Instantiate(mItemPrefab, mRootHorizontal.transform);
                        item.SetActive(true);
                        item.GetComponentsInChildren<Text>()[0].text = nkResults[i].periode.ToString();
                        item.GetComponentsInChildren<Text>()[1].text = "6ball";
                        item.GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(nkResults[i].amount);
                        item.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(nkResults[i].finalJetton);
                        item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
                        item.name = nkResults[i].historyUniqueId.ToString();

                        mRootHorizontal.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;

                        if (mRootHorizontal == mContentH)
                            item.transform.GetComponent<Button>().onClick.AddListener(() => { HistoryListOnClick(item.gameObject); });
                        else if (mRootHorizontal == mContentV)
                            item.transform.Find("text_type/button_type").GetComponent<Button>().onClick.AddListener(() => { HistoryListOnClick(item.gameObject); });
                        UIGame13Root.GetInstance().AdjustUnderline(item.GetComponentsInChildren<Text>()[1]);
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError("history write data error" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same parse-and-forward logic as HistoryListOnClick, with failures logged.
        /// </summary>
        private void HistoryRecordOnClick(GameObject obj)
        {
            try
            {
                int id = 0;
                if (int.TryParse(obj.transform.Find("text_periode").GetComponent<Text>().text, out id))
                {
                    string type = obj.transform.Find("text_type").GetComponent<Text>().text;
                    int index = 0;
                    if (int.TryParse(obj.transform.name, out index))
                    {
                        UIGame13Root.GetInstance().SettheCurInfo(id, type, index);
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }

        internal void ScenarioCloseHorizontal()
        {
            RefreshHistory();
        }

        /// <summary>
        /// Same toggle behaviour as ScenarioOpenHorizontalHistory: with the check set, a visible
        /// panel is hidden and false returned.
        /// </summary>
        internal bool ScenarioOpenHistoryRecord(bool bCheckActiveState)
        {
            if (bCheckActiveState)
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                    return false;
                }
            }
            m_record.SetActive(false);
            m_rule.SetActive(false);
            m_history.SetActive(false);

            gameObject.SetActive(true);
            m_HorizontalCloseButton.onClick.AddListener(HorizontalHistoryCloseButtonOnClick);
            m_HorizontalCloseBkgBtn.onClick.AddListener(HorizontalHistoryCloseButtonBkgOnClick);
            return true;
        }

        /// <summary>
        /// Counterpart of ScenarioOpenHistoryRecord: remove code-added close listeners, then hide.
        /// </summary>
        internal void CloseHistoryRecord()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        private static void HistoryRecordCloseButtonBkgOnClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        /// <summary>
        /// Same steps as RecevieGameHistory: cast with as, clear both containers, then write into
        /// each.
        /// </summary>
        internal void ReceiveHistory(object other)
        {
            SICBOProto.GameHistory[] mCurrentResults = other as SICBOProto.GameHistory[];
            RefreshHistory();
            WriteHistoryResult(mContentH, mItemPrefabH, mCurrentResults);
            WriteHistoryResult(mContentV, mItemPrefabV, mCurrentResults);
        }
    }
}

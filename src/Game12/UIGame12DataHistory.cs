/*
 * Fills a history panel with one row per game-history record, building the list twice: once under
 * a horizontal content object and once under a vertical one, each from its own row prefab.
 * SetItemData and SetHistoryData cast the incoming object to a GameHistory array, clear both lists
 * through Initialize, then let WriteData instantiate and fill the rows. A click on a row's button
 * reads the period, play type and row name back from that row and passes them to
 * UIGame12Root.CloseAndOpenPanel. SetData and SetLoseShow toggle the panel and hook the two close
 * buttons, and CloseAll and Hide unhook them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    //数据表信息面板控制器
    public class UIGame12DataHistory : MonoBehaviour
    {
        readonly string STR_FORMAT_WIN = "{WIN}";
        readonly string STR_FORMAT_NUM = "{NUM}";
        /// <summary>
        /// Parent for rows built from mItemPrefabH; for this list WriteData puts the click listener
        /// on the Button of the row root itself.
        /// </summary>
        [SerializeField] GameObject mContentH;          //内容物
        [SerializeField] GameObject mContentV;          //水平内容物
        [SerializeField] GameObject mItemPrefabH;       //子物体预设
        [SerializeField] GameObject mItemPrefabV;       //水平子物体预设

        /// <summary>
        /// Both close buttons get listeners in SetData or SetLoseShow and lose all of them in
        /// CloseAll or Hide.
        /// </summary>
        [SerializeField] Button m_HorizontalCloseButton;                 //水平面板关闭
        [SerializeField] Button m_HorizontalCloseBkgBtn;                 //水平面板关闭背景

        /// <summary>
        /// 设置数据实体
        /// </summary>
        /// <param name="gameHistories"></param>
        internal void SetItemData(object gameHistories)
        {
            // The as cast yields null for anything that is not a GameHistory array; WriteData then
            // returns without adding rows, so both lists stay empty after Initialize.
            RouletteProto.GameHistory[] item = gameHistories as RouletteProto.GameHistory[];
            // Old rows are cleared first so new rows are not appended after them.
            Initialize();
            WriteData(mContentH, mItemPrefabH, item);
            WriteData(mContentV, mItemPrefabV, item);
        }

        /// <summary>
        /// 赢表按钮显示
        /// </summary>
        internal bool SetData(bool haveSeeker)
        {
            // Acts as a toggle: with haveSeeker true and the panel already active it hides the
            // panel and returns false; in every other case, e.g. haveSeeker false with the panel
            // active, it shows the panel and returns true.
            if (haveSeeker && this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
                return false;
            }
            else
            {
                this.gameObject.SetActive(true);
                // Both close buttons route to the root's ShowOrHideWindow with CloseAll.
                m_HorizontalCloseButton.onClick.AddListener(CloseHorizontalPanelButtonClick);
                m_HorizontalCloseBkgBtn.onClick.AddListener(CloseHorizontalPanelBkgButtonClick);
                return true;
            }
        }

        /// <summary>
        /// 输表按钮显示
        /// </summary>
        internal bool SetLoseShow(bool haveSeeker)
        {
            // Same toggle rule as SetData: hide and return false only when haveSeeker is true and
            // the panel is active.
            if (haveSeeker && this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
                return false;
            }
            else
            {
                this.gameObject.SetActive(true);
                m_HorizontalCloseButton.onClick.AddListener(CloseHorizontalPanelButtonClick);
                m_HorizontalCloseBkgBtn.onClick.AddListener(CloseHorizontalPanelBkgButtonClick);
                return true;
            }
        }
        /// <summary>
        /// 大赢家表按钮显示
        /// </summary>
        internal void BigWinButtonShow()
        {
            // Only clears both lists; no rows are written here.
            Initialize();
        }

        internal void ResetContent()
        {
            Initialize();
        }

        /// <summary>
        /// Same path as SetItemData: cast, clear both lists, fill both.
        /// </summary>
        internal void SetHistoryData(object gameHistories)
        {
            RouletteProto.GameHistory[] item = gameHistories as RouletteProto.GameHistory[];
            Initialize();
            WriteData(mContentH, mItemPrefabH, item);
            WriteData(mContentV, mItemPrefabV, item);
        }

        // 内容物重置  
        private void Initialize()
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during the
            // loop and index i reaches every existing child.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        //写入数据
        private void WriteData(GameObject content, GameObject itemPrefab, RouletteProto.GameHistory[] item)
        {
            if (item == null)
            {
                return;
            }
            try
            {
                // Walks from the last record to the first, so item[Length-1] becomes the first
                // row; the loop also stops at the first null met from the end, e.g. with [a, null,
                // b] only b is shown.
                for (int i = item.Length - 1; i > -1 && item[i] != null; i--)
                {
                    GameObject clone = Instantiate(itemPrefab, content.transform);

                    clone.SetActive(true);
                    // Expects the prefab to hold at least five Text components in hierarchy order:
                    // period, play type, amount, final jetton, then room or game title.
                    clone.GetComponentsInChildren<Text>()[0].text = item[i].periode.ToString();
                    clone.GetComponentsInChildren<Text>()[1].text = item[i].type;
                    clone.GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(item[i].amount);
                    clone.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(item[i].finalJetton);

                    // For gameId "7" the title follows roomType (2, 3 and 4 each map to their own
                    // lobby title key, anything else clears it); gameIds "12" and "13" get their
                    // game title; any other id keeps the prefab's text in slot 4.
                    if (item[i].gameId.Equals("7"))
                    {
                        switch (item[i].roomType)
                        {
                            case 2:
                                clone.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
                                break;
                            case 3:
                                clone.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
                                break;
                            case 4:
                                clone.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
                                break;
                            default:
                                clone.GetComponentsInChildren<Text>()[4].text = string.Empty;
                                break;
                        }
                    }
                    else if (item[i].gameId.Equals("12"))
                    {
                        clone.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
                    }
                    else if (item[i].gameId.Equals("13"))
                    {
                        clone.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
                    }
                    // The row name carries historyUniqueId so Method_OnClick can parse it back as
                    // the id.
                    clone.name = item[i].historyUniqueId.ToString();
                    // Expects the ScrollRect on the content's grandparent; 1 moves the list to its
                    // top, and this is set again for every row.
                    content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;

                    //获取按鈕
                    if (content == mContentH)
                    {
                        clone.transform.GetComponent<Button>().onClick.AddListener(() => { this.Method_OnClick(clone.gameObject); });
                    }
                    else if (content == mContentV)
                    {
                        clone.transform.Find("text_type/button_type").GetComponent<Button>().onClick.AddListener(() => { this.Method_OnClick(clone.gameObject); });
                    }
                    // The play-type text is handed to the root's translation after it has been
                    // written.
                    UIGame12Root.GetInstance().TranslateLanguage_Text(clone.GetComponentsInChildren<Text>()[1]);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("history write data error" + ex.Message);
            }
        }

        /// <summary>
        /// 子物体按钮按下事件
        /// </summary>
        /// <param name="item"></param>
        private void Method_OnClick(GameObject item)
        {
            try
            {
                int periode = 0;
                // Reads the row back from its own widgets: text_periode must parse as int, then
                // text_type gives the play type and the row name (historyUniqueId) the id; if
                // either parse fails nothing happens.
                if (int.TryParse(item.transform.Find("text_periode").GetComponent<Text>().text, out periode))
                {
                    string playType = item.transform.Find("text_type").GetComponent<Text>().text;
                    int id = 0;
                    if (int.TryParse(item.transform.name, out id))
                    {
                        UIGame12Root.GetInstance().CloseAndOpenPanel(periode, playType, id);
                    }
                }
            }
            catch(System.Exception ex)
            {
                Debug.LogError("win lose click error " + ex.Message);
            }
        }

        /// <summary>
        /// CloseAll and Hide do the same: drop all close-button listeners, then deactivate the
        /// panel.
        /// </summary>
        internal void CloseAll()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            this.gameObject.SetActive(false);
        }

        internal void Hide()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
            this.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        /// <summary>
        /// 关闭水平面板按钮
        /// </summary>
        private static void CloseHorizontalPanelButtonClick()
        {
            // Both close handlers close every window through the root.
            UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.CloseAll, false);
        }

        /// <summary>
        /// 关闭水平面板按钮
        /// </summary>
        private static void CloseHorizontalPanelBkgButtonClick()
        {
            UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.CloseAll, false);
        }
    }
}

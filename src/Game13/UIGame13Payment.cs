/*
 * Shows a list of game history entries in two layouts, a horizontal and a vertical scroll content,
 * each filled from its own row prefab. update or SetData takes a GameHistory array, destroys the
 * old rows in both contents and rebuilds them newest-first. InitView or Open shows the panel,
 * hides the record, rule and history siblings and wires the close buttons to
 * UIGame13Root.TogglePanel(PanelType.CloseAll); Release or Close removes those listeners and hides
 * the panel. Each row's GameObject name holds its history id, so a click can read the id, period
 * and type back out of the row and pass them to UIGame13Root.SettheCurInfo.
 */
using RouletteProto;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13Payment : MonoBehaviour
    {
        /// <summary>
        /// Parent transforms for the horizontal and vertical rows; every row is instantiated under
        /// one of these, and each one's grandparent must carry the ScrollRect that initItem scrolls
        /// to the top.
        /// </summary>
        [SerializeField] private GameObject mContentH;
        [SerializeField] private GameObject mContentV;
        /// <summary>
        /// Row templates: each needs at least five Text components in its hierarchy, because
        /// initItem writes texts by index 0 to 4, plus children named text_periode and text_type
        /// for winLoseClick and the click Button that initItem looks up for its layout.
        /// </summary>
        [SerializeField] private GameObject mItemPrefabH;
        [SerializeField] private GameObject mItemPrefabV;

        private readonly string STR_FORMAT_WIN = "{WIN}";
        private readonly string STR_FORMAT_NUM = "{NUM}";

        /// <summary>
        /// Both close buttons send CloseAll to the root; their listeners are added by InitView or
        /// Open and removed by Release or Close.
        /// </summary>
        [SerializeField]
        Button m_HorizontalCloseButton;
        [SerializeField]
        Button m_HorizontalCloseBkgBtn;

        /// <summary>
        /// Sibling panels that are hidden whenever this panel opens, so only this one of them
        /// shows.
        /// </summary>
        [SerializeField]
        GameObject m_record;
        [SerializeField]
        GameObject m_rule;

        [SerializeField]
        GameObject m_history;


        /// <summary>
        /// The 'as' cast gives null for anything that is not a GameHistory array; initItem then
        /// returns at once, so both lists are simply emptied. Both contents receive the same
        /// entries.
        /// </summary>
        internal void update(object data)
        {
            GameHistory[] histories = data as GameHistory[];

            clear();
            initItem(mContentH, mItemPrefabH, histories);
            initItem(mContentV, mItemPrefabV, histories);
        }
        void clear()
        {
            // Destroy only takes effect at the end of the frame, so childCount stays the same
            // while this loop runs and the index walk reaches every child.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }

            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        void OnEnable()
        {
        }

        /// <summary>
        /// With toggle set, calling this while the panel is already visible hides it and returns
        /// false; in every other case the panel is shown and true is returned, so the result tells
        /// the caller whether the panel ended up open.
        /// </summary>
        internal bool InitView(bool toggle)
        {
            if (toggle && gameObject.activeSelf)
            {
                gameObject.SetActive(false);

                return false;
            }

            m_history.SetActive(false);
            m_record.SetActive(false);
            m_rule.SetActive(false);

            gameObject.SetActive(true);
            m_HorizontalCloseButton.onClick.AddListener(() =>
            {
                UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            m_HorizontalCloseBkgBtn.onClick.AddListener(() =>
            {
                UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            return true;
        }

        /// <summary>
        /// Rows are created from the last array element back to the first, so an array ordered
        /// oldest-first shows the newest entry at the top. A null element ends the walk: with
        /// entries [a, b, null, d] only d is shown, because the null at index 2 is reached right
        /// after it.
        /// </summary>
        private void initItem(GameObject content, GameObject itemPrefab, GameHistory[] histories)
        {
            if (histories == null)
            {
                return;
            }

            for (int i = histories.Length - 1; i > -1; i--)
            {
                if (null == histories[i])
                {
                    break;
                }

                GameHistory one = histories[i];

                GameObject item = Instantiate(itemPrefab, content.transform);
                item.SetActive(true);

                // Text order follows the prefab hierarchy: 0 period, 1 type, 2 amount, 3 final
                // jetton, 4 room or game title. Both amounts are formatted by CoinFormat.Grouped.
                item.GetComponentsInChildren<Text>()[0].text = one.periode.ToString();
                item.GetComponentsInChildren<Text>()[1].text = one.type;
                item.GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(one.amount);
                item.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(one.finalJetton);

                // Text 4 depends on the game. For game 7, room type 2, 3 or 4 picks a localized
                // table title and any other room type clears it. Games 12 and 13 get their own
                // titles, and any other game id leaves the prefab's text unchanged.
                if (one.gameId.Equals("7"))
                {
                    switch (one.roomType)
                    {
                        case 2:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
                            break;
                        case 3:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
                            break;
                        case 4:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
                            break;
                        default:
                            item.GetComponentsInChildren<Text>()[4].text = string.Empty;
                            break;
                    }
                }
                else if (one.gameId.Equals("12"))
                {
                    item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
                }
                else if (one.gameId.Equals("13"))
                {
                    item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
                }

                // winLoseClick parses this name back into the history id; a name that does not
                // parse as an int makes a click on the row do nothing.
                item.name = one.historyUniqueId.ToString();

                // A normalized position of 1 is the top of the ScrollRect on the content's
                // grandparent, which keeps the newest row in view; a content without that
                // component there throws here.
                content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;

                // The two layouts expose different click targets: the whole horizontal row is a
                // Button, while a vertical row reacts only to the button under its type text.
                if (content == mContentH)
                {
                    // The lambda captures this row's item, so each click reads that row's own
                    // texts and name.
                    item.transform.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        winLoseClick(item.gameObject);
                    });

                }
                else if (content == mContentV)
                {
                    item.transform.Find("text_type/button_type").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        winLoseClick(item.gameObject);
                    });
                }
                // The underline is fitted after the type text (index 1) has been filled in above.
                UIGame13Root.GetInstance().AdjustUnderline(item.GetComponentsInChildren<Text>()[1]);
            }

        }

        private static void _InitView()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }
        private void _Clear()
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
        /// Same contract as InitView: toggling an open panel hides it and returns false, and any
        /// other call shows the panel and returns true.
        /// </summary>
        internal bool Open(bool toggle)
        {
            if (toggle && gameObject.activeSelf)
            {
                gameObject.SetActive(false);

                return false;
            }

            m_history.SetActive(false);
            m_record.SetActive(false);
            m_rule.SetActive(false);

            gameObject.SetActive(true);
            m_HorizontalCloseButton.onClick.AddListener(() =>
            {
                UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            m_HorizontalCloseBkgBtn.onClick.AddListener(() =>
            {
                UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            return true;
        }

        private static void _InitView_A()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        private void _Init(GameObject itemObject)
        {
            try
            {
                int periode = 0;
                if (int.TryParse(itemObject.transform.Find("text_periode").GetComponent<Text>().text, out periode))
                {
                    string type = itemObject.transform.Find("text_type").GetComponent<Text>().text;
                    int histroyid = 0;
                    if (int.TryParse(itemObject.transform.name, out histroyid))
                    {
                        UIGame13Root.GetInstance().SettheCurInfo(periode, type, histroyid);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }

        /// <summary>
        /// Removes every listener on the two close buttons, including those added by InitView or
        /// Open, and then hides the panel; Close does the same.
        /// </summary>
        internal void Release()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();

            gameObject.SetActive(false);
        }


        private void _OnEnable()
        {

        }

        /// <summary>
        /// Drops the references to the contents and prefabs once the component is destroyed.
        /// </summary>
        void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }


        private void _InitItem(GameObject content, GameObject itemPrefab, GameHistory[] histories)
        {
            if (histories == null)
            {
                return;
            }

            for (int i = histories.Length - 1; i > -1; i--)
            {
                if (null == histories[i])
                {
                    break;
                }

                GameHistory one = histories[i];

                GameObject item = Instantiate(itemPrefab, content.transform);
                item.SetActive(true);

                item.GetComponentsInChildren<Text>()[0].text = one.periode.ToString();
                item.GetComponentsInChildren<Text>()[1].text = one.type;
                item.GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(one.amount);
                item.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(one.finalJetton);

                if (one.gameId.Equals("7"))
                {
                    switch (one.roomType)
                    {
                        case 2:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
                            break;
                        case 3:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
                            break;
                        case 4:
                            item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
                            break;
                        default:
                            item.GetComponentsInChildren<Text>()[4].text = string.Empty;
                            break;
                    }
                }
                else if (one.gameId.Equals("12"))
                {
                    item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
                }
                else if (one.gameId.Equals("13"))
                {
                    item.GetComponentsInChildren<Text>()[4].text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
                }

                item.name = one.historyUniqueId.ToString();

                content.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;

                if (content == mContentH)
                {
                    item.transform.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        winLoseClick(item.gameObject);
                    });

                }
                else if (content == mContentV)
                {
                    item.transform.Find("text_type/button_type").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        winLoseClick(item.gameObject);
                    });
                }
                UIGame13Root.GetInstance().AdjustUnderline(item.GetComponentsInChildren<Text>()[1]);
            }

        }

        /// <summary>
        /// Empties both lists without changing visibility or listeners.
        /// </summary>
        internal void Clear()
        {
            clear();
        }

        internal void Close()
        {
            m_HorizontalCloseButton.onClick.RemoveAllListeners();
            m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();

            gameObject.SetActive(false);
        }

        internal void Clear_A()
        {
            clear();
        }

        /// <summary>
        /// Rebuilds the row's data from its scene objects: the period from the child text_periode,
        /// the type from the child text_type and the history id from the row's name. Both numbers
        /// must parse as int or nothing is sent; for example, a row named 1052 with period text 37
        /// gives SettheCurInfo(37, type, 1052). Any exception, such as one from a missing child, is
        /// logged and does not escape the click handler.
        /// </summary>
        private void winLoseClick(GameObject itemObject)
        {
            try
            {
                int periode = 0;
                if (int.TryParse(itemObject.transform.Find("text_periode").GetComponent<Text>().text, out periode))
                {
                    string type = itemObject.transform.Find("text_type").GetComponent<Text>().text;
                    int historyId = 0;
                    if (int.TryParse(itemObject.transform.name, out historyId))
                    {
                        UIGame13Root.GetInstance().SettheCurInfo(periode, type, historyId);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }

        void _OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        /// <summary>
        /// Follows the same path as update: it empties both lists and then rebuilds them from the
        /// array.
        /// </summary>
        internal void SetData(object data)
        {
            GameHistory[] histories = data as GameHistory[];

            clear();
            initItem(mContentH, mItemPrefabH, histories);
            initItem(mContentV, mItemPrefabV, histories);
        }
    }
}

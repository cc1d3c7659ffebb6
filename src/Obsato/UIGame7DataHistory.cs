/*
 * Shows a list of history rows, writing each record into two separate containers, mContentH and
 * mContentV, each from its own prefab. Clicking a row asks UIGame7Root for that record's details.
 * Records arrive through SetData or SetHistoryData, which UIGame7DataBase reaches for the History
 * page type. A record with isAdd false first empties both lists; otherwise it is appended. Each
 * row keeps its roomId as its GameObject name so the click handler can read it back.
 */
namespace Obsato {
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIGame7DataHistory : UIGame7DataBase {
        [SerializeField]
        private GameObject mContentH;
        [SerializeField]
        private GameObject mContentV;
        [SerializeField]
        private GameObject mItemPrefabH;
        [SerializeField]
        private GameObject mItemPrefabV;

        /// <summary>
        /// Reads the row's text_periode child and its name as integers, and its text_type child as
        /// text. If either number fails to parse, nothing is sent. Any exception, such as a missing
        /// child, is only logged.
        /// </summary>
        private void HandleWinLoseClick(GameObject a) {
            try {
                int num;
                if (int.TryParse(a.transform.Find("text_periode").GetComponent<Text>().text, out num)) {
                    string str = a.transform.Find("text_type").GetComponent<Text>().text;
                    int num2 = 0;
                    if (int.TryParse((a.transform.name), out num2)) {
                        UIGame7Root.Instance.SendHistoryDetail(num, str, num2);
                    }
                }
            } catch (Exception exception) {
                UnityEngine.Debug.LogError("win lose click error " + exception.Message);
            }
        }

        public void ClearData() {
            this.ClearAllChild();
        }

        /// <summary>
        /// Does the same as SetData. The cast throws if data is not a HistoryData.
        /// </summary>
        public void SetHistoryData(object data) {
            HistoryData a = (HistoryData) data;
            if (!a.isAdd) {
                this.ClearAllChild();
            }
            WriteData(mContentH, mItemPrefabH, a);
            WriteData(mContentV, mItemPrefabV, a);
        }

        /// <summary>
        /// Object.Destroy is deferred until the end of the frame, so childCount does not change
        /// during each loop and indexing from 0 reaches every child.
        /// </summary>
        private void ClearAllChild() {
            for (int i = 0; i < mContentH.transform.childCount; i++) {
                UnityEngine.Object.Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int j = 0; j < mContentV.transform.childCount; j++) {
                UnityEngine.Object.Destroy(mContentV.transform.GetChild(j).gameObject);
            }
        }

        private void WriteData(GameObject a, GameObject b, HistoryData c) {
            // A record with a null or empty periode adds no row, though a non-add record has
            // already cleared both lists by this point.
            if (!string.IsNullOrEmpty(c.periode)) {
                try {
                    GameObject item = UnityEngine.Object.Instantiate<GameObject>(b, a.transform);
                    item.SetActive(true);
                    // Text fields are filled by position among the prefab's Text components, so
                    // their order in the prefab decides which one shows game, periode, type,
                    // amount and balance.
                    item.GetComponentsInChildren<Text>()[0].text = c.game;
                    item.GetComponentsInChildren<Text>()[1].text = c.periode;
                    item.GetComponentsInChildren<Text>()[2].text = c.type;
                    item.GetComponentsInChildren<Text>()[3].text = CoinFormat.Grouped(c.amount);
                    item.GetComponentsInChildren<Text>()[4].text = CoinFormat.Grouped(c.balance);
                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 0x12);
                    UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 0x12);
                    // The roomId stored here is what HandleWinLoseClick parses back as its third
                    // argument.
                    item.name = c.roomId.ToString();
                    // The ScrollRect sits two levels above the container; setting 1 scrolls the
                    // list to the top after each added row.
                    a.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
                    // The lambda captures this row, so each button sends its own row's values.
                    item.GetComponent<Button>().onClick.AddListener(() => this.HandleWinLoseClick(item.gameObject));
                    UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
                } catch (Exception exception) {
                    UnityEngine.Debug.LogError("history write data error" + exception.Message);
                }
            }
        }

        public void ClearHistory() {
            this.ClearAllChild();
        }

        private void OnDestroy() {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        /// <summary>
        /// Resets both containers to the origin each time the page is activated, which includes
        /// every Show from UIGame7DataBase.
        /// </summary>
        private void OnEnable() {
            mContentH.transform.localPosition = Vector2.zero;
            mContentV.transform.localPosition = Vector2.zero;
        }

        /// <summary>
        /// Reached through UIGame7DataBase.SetData and SetPageData with the History type.
        /// </summary>
        public void SetData(object a) {
            HistoryData data = (HistoryData) a;
            if (!data.isAdd) {
                this.ClearAllChild();
            }
            WriteData(mContentH, mItemPrefabH, data);
            WriteData(mContentV, mItemPrefabV, data);
        }

        private void Start() {
        }
    }
}

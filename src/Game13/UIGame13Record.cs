/*
 * Shows past game results as two strips per layout, one marking each round odd or even and one
 * marking it small or big, with a vertical and a horizontal version. Update takes a GameResult,
 * destroys every old item in the four containers and clones the m_Oneturn template for each round,
 * classifying the round by the sum of its three values. InitView shows the panel, hides the
 * history, rule and payment siblings and wires the close button to
 * UIGame13Root.TogglePanel(PanelType.CloseAll); Release removes that listener and hides the panel.
 */
using RouletteProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13Record : MonoBehaviour
    {
        /// <summary>
        /// Sprites chosen for each round: odd or even by the parity of the sum, small or big by
        /// whether the sum is below 11.
        /// </summary>
        [SerializeField]
        Sprite m_ODD;
        [SerializeField]
        Sprite m_EVEN;
        [SerializeField]
        Sprite m_SMALL;
        [SerializeField]
        Sprite m_BIG;
        /// <summary>
        /// Containers for the result items; the _v and _h pairs receive the same rounds, one pair
        /// for each layout.
        /// </summary>
        [SerializeField]
        GameObject m_ODDandEVEN_v;
        [SerializeField]
        GameObject m_SMALLandBIG_v;
        [SerializeField]
        GameObject m_ODDandEVEN_h;
        [SerializeField]
        GameObject m_SMALLandBIG_h;
        [SerializeField]
        Button m_close;
        [SerializeField]
        GameObject m_history;
        [SerializeField]
        GameObject m_rule;
        [SerializeField]
        GameObject m_payment;
        /// <summary>
        /// Template cloned for every item; it needs an Image on its root and a Text in its
        /// hierarchy.
        /// </summary>
        [SerializeField]
        GameObject m_Oneturn;
        void _Clear()
        {
            for (int i = 0; i < m_ODDandEVEN_v.transform.childCount; i++)
            {
                Destroy(m_ODDandEVEN_v.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_ODDandEVEN_h.transform.childCount; i++)
            {
                Destroy(m_ODDandEVEN_h.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_SMALLandBIG_v.transform.childCount; i++)
            {
                Destroy(m_SMALLandBIG_v.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_SMALLandBIG_h.transform.childCount; i++)
            {
                Destroy(m_SMALLandBIG_h.transform.GetChild(i).gameObject);
            }

        }
        /// <summary>
        /// With toggle set and the panel already visible, the panel stays shown and only false is
        /// returned. Otherwise the siblings are hidden, the panel is shown and true is returned.
        /// </summary>
        internal bool InitView(bool toggle)
        {
            if (toggle && gameObject.activeSelf)
            {
                return false;
            }

            m_history.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);

            gameObject.SetActive(true);
            // The listener is added on each successful call, and Release removes all of them.
            m_close.onClick.AddListener(() =>
            {
                Game13.UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            return true;
        }

        /// <summary>
        /// The direct cast throws if data is another type. Old items are cleared first so that
        /// rounds from an earlier result do not remain.
        /// </summary>
        internal void Update(object data)
        {
            GameResult result = (GameResult)data;

            _Clear_A();
            initRecord(m_ODDandEVEN_v, m_SMALLandBIG_v, m_Oneturn, result);
            initRecord(m_ODDandEVEN_h, m_SMALLandBIG_h, m_Oneturn, result);
        }
        internal void Clear()
        {
            _Clear_A();
        }
        private static void _InitView()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        internal void Release()
        {
            m_close.onClick.RemoveAllListeners();

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Destroy takes effect at the end of the frame, so childCount stays the same during each
        /// loop and every child of the four containers is reached.
        /// </summary>
        void _Clear_A()
        {
            for (int i = 0; i < m_ODDandEVEN_v.transform.childCount; i++)
            {
                Destroy(m_ODDandEVEN_v.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_ODDandEVEN_h.transform.childCount; i++)
            {
                Destroy(m_ODDandEVEN_h.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_SMALLandBIG_v.transform.childCount; i++)
            {
                Destroy(m_SMALLandBIG_v.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < m_SMALLandBIG_h.transform.childCount; i++)
            {
                Destroy(m_SMALLandBIG_h.transform.GetChild(i).gameObject);
            }

        }

        /// <summary>
        /// Each of the first result.count rows of result.data is one round and yields two items,
        /// one in each container, so count must not exceed the number of rows in data. With a null
        /// data array, nothing is created.
        /// </summary>
        private void initRecord(GameObject oddEvenContent, GameObject smallBigContent, GameObject itemPrefab, GameResult result)
        {
            if (result.data != null)
                for (int i = 0; i < result.count; i++)
                {
                    GameObject objeven = Instantiate(itemPrefab, oddEvenContent.transform);
                    GameObject objbig = Instantiate(itemPrefab, smallBigContent.transform);
                    objeven.SetActive(true);
                    objbig.SetActive(true);

                    // The sum of the round's three values drives both items. For example, 3+4+5 =
                    // 12 gives even and big, and 1+2+4 = 7 gives odd and small; 10 is the largest
                    // small sum and 11 the smallest big one.
                    int count = result.data[i, 0] + result.data[i, 1] + result.data[i, 2];
                    if (count % 2 != 0)
                    {
                        objeven.GetComponent<Image>().sprite = m_ODD;
                    }
                    else
                    {
                        objeven.GetComponent<Image>().sprite = m_EVEN;
                    }

                    if (count < 11)
                    {
                        objbig.GetComponent<Image>().sprite = m_SMALL;
                    }
                    else
                    {
                        objbig.GetComponent<Image>().sprite = m_BIG;
                    }

                    // Both items show the sum itself as their text.
                    objbig.GetComponentInChildren<Text>().text = count.ToString();
                    objeven.GetComponentInChildren<Text>().text = count.ToString();
                    count = 0;
                }
        }

        private void _InitRecord(GameObject oddEvenContent, GameObject smallBigContent, GameObject itemPrefab, GameResult result)
        {
            if (result.data != null)
                for (int i = 0; i < result.count; i++)
                {
                    GameObject objeven = Instantiate(itemPrefab, oddEvenContent.transform);
                    GameObject objbig = Instantiate(itemPrefab, smallBigContent.transform);
                    objeven.SetActive(true);
                    objbig.SetActive(true);

                    int count = result.data[i, 0] + result.data[i, 1] + result.data[i, 2];
                    if (count % 2 != 0)
                    {
                        objeven.GetComponent<Image>().sprite = m_ODD;
                    }
                    else
                    {
                        objeven.GetComponent<Image>().sprite = m_EVEN;
                    }

                    if (count < 11)
                    {
                        objbig.GetComponent<Image>().sprite = m_SMALL;
                    }
                    else
                    {
                        objbig.GetComponent<Image>().sprite = m_BIG;
                    }

                    objbig.GetComponentInChildren<Text>().text = count.ToString();
                    objeven.GetComponentInChildren<Text>().text = count.ToString();
                    count = 0;
                }
        }

        internal void Release_A()
        {
            m_close.onClick.RemoveAllListeners();

            gameObject.SetActive(false);
        }

        internal void Clear_A()
        {
            _Clear_A();
        }

        /// <summary>
        /// Follows the same steps as Update: it clears all four containers and then fills the
        /// vertical and horizontal pairs from result.
        /// </summary>
        internal void Update_A(object data)
        {
            GameResult result = (GameResult)data;

            _Clear_A();
            initRecord(m_ODDandEVEN_v, m_SMALLandBIG_v, m_Oneturn, result);
            initRecord(m_ODDandEVEN_h, m_SMALLandBIG_h, m_Oneturn, result);
        }

        private static void _InitView_A()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        /// <summary>
        /// Same contract as InitView: a toggle on a visible panel returns false and leaves it
        /// shown, and any other call shows the panel and returns true.
        /// </summary>
        internal bool InitView_A(bool toggle)
        {
            if (toggle && gameObject.activeSelf)
            {
                return false;
            }

            m_history.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);

            gameObject.SetActive(true);
            m_close.onClick.AddListener(() =>
            {
                Game13.UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
            });

            return true;
        }
    }
}

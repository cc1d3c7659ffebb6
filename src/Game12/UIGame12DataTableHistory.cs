/*
 * Fills and shows a table of past results in a horizontal and a vertical layout from one
 * SFourBarData record. ApplyHistoryData clears the old rows, then builds new rows and percentage
 * texts in each layout, then resets each layout's scroll view. ShowHistory and HideHistory open
 * and close the table, adding and removing close-button listeners that ask UIGame12Root to close
 * all windows. UpdateLimitLabels writes the same formatted minimum and maximum to both layouts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
/// <summary>
/// show the past lottery
/// </summary>
public class UIGame12DataTableHistory : MonoBehaviour {
    /// <summary>
    /// history data container
    /// </summary>
    [SerializeField]
    private GameObject mContentH;
    /// <summary>
    /// Vertical-layout counterpart of mContentH; rows for that layout are instantiated under it.
    /// </summary>
    [SerializeField]  GameObject mContentV;
    /// <summary>
    /// the prefab of mContent's children
    /// </summary>
    [SerializeField]
    private GameObject mItemPrefabH;
    [SerializeField]  GameObject mItemPrefabV;
    /// <summary>
    /// the min win limit 
    /// </summary>
    [SerializeField]
    private Text m_MinLimitH;
    [SerializeField]
    private Text m_MaxLimitH;

    [SerializeField]
    private Text m_MinLimitV;
    [SerializeField]
    private Text m_MaxLimitV;
    /// <summary>
    /// the win percentage texts
    /// </summary>
    [SerializeField]
    private Text[] m_PercentageTextH;
    [SerializeField]
    private Text[] m_PercentageTextV;
    [SerializeField]
    private Button m_HorizontalCloseButton;
    [SerializeField]
    private Button m_HorizontalCloseBkgBtn;

    private readonly string STR_FORMAT_WIN = "{WIN}";
    private readonly string STR_FORMAT_NUM = "{NUM}";

    void OnDestroy()
    {
        mContentH = null;
        mContentV = null;
        mItemPrefabH = null;
        mItemPrefabV = null;
    }
    /// <summary>
    /// Rows are created from the last index down to 0, so the newest entry appears first; for
    /// example, count 3 adds rows for indices 2, 1, 0 in that order. Any exception, such as a row
    /// with fewer than three Image components or fWinPercent shorter than PercentageText, is logged
    /// and ends the remaining work, leaving the rows built so far.
    /// </summary>
    private void UpdateHistoryData(GameObject mContent, GameObject mItemPrefab, SFourBarData fourBarData,
        Text[] PercentageText)
    {
        // With no row data nothing is written, so the containers stay as the caller's clear left
        // them.
        if (fourBarData.SSingleBarData != null)
        {
            try
            {
                for (int i = fourBarData.count - 1; i >= 0; i--)
                {
                    GameObject itemObj = GameObject.Instantiate(mItemPrefab, mContent.transform);
                    // Clones are activated explicitly so they show even when the template object
                    // is inactive.
                    itemObj.SetActive(true);

                    // The first three Image components in GetComponentsInChildren order receive
                    // the sprites for columns 0, 1 and 2 of row i.
                    itemObj.GetComponentsInChildren<Image>()[0].sprite =
                        UIGame12Root.GetInstance().GetSpriteByConfigId(fourBarData.SSingleBarData[i, 0]);
                    itemObj.GetComponentsInChildren<Image>()[1].sprite =
                        UIGame12Root.GetInstance().GetSpriteByConfigId(fourBarData.SSingleBarData[i, 1]);
                    itemObj.GetComponentsInChildren<Image>()[2].sprite =
                        UIGame12Root.GetInstance().GetSpriteByConfigId(fourBarData.SSingleBarData[i, 2]);
                }
                for (int i = 0; i < PercentageText.Length; i++)
                {
                    // Each label gets the value's default ToString plus a percent sign, for
                    // example 12.5 becomes "12.5%".
                    PercentageText[i].text = fourBarData.fWinPercent[i].ToString() + "%";
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("history write data error" + e.Message);
            }
        }
    }

    private void ClearHistoryData()
    {
        // Destroy is deferred until the end of the frame, so childCount does not shrink during the
        // loop and indexing by i reaches every child.
        for (int i = 0; i < mContentH.transform.childCount; i++)
        {
            Destroy(mContentH.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < mContentV.transform.childCount; i++)
        {
            Destroy(mContentV.transform.GetChild(i).gameObject);
        }
    }

    private void OnEnable () {
		
	}

    internal void UpdateLimitLabels(long minRatioPredictData, long maxRatioPredictData, long minRatioData,
        long maxRatioData)
    {
        m_MinLimitH.text = m_MinLimitV.text = NumberFormat.FormatShortAmount(minRatioPredictData);
        m_MaxLimitH.text = m_MaxLimitV.text = NumberFormat.FormatShortAmount(maxRatioPredictData);
    }


    /// <summary>
    /// The cast throws if data is not an SFourBarData. Clearing comes first so rows do not
    /// accumulate across calls, and the scroll reset comes last so it runs after the new rows
    /// exist.
    /// </summary>
    internal void ApplyHistoryData(object data)
    {
        SFourBarData fourBarData = (SFourBarData) data;
        ClearHistoryData();
        UpdateHistoryData(mContentH, mItemPrefabH, fourBarData, m_PercentageTextH);
        UpdateHistoryData(mContentV, mItemPrefabV, fourBarData, m_PercentageTextV);
        // The UIGame12CustomizeSlide is expected on the grandparent of each content object.
        mContentH.transform.parent.parent.GetComponent<UIGame12CustomizeSlide>().InitializeToReset(1);
        mContentV.transform.parent.parent.GetComponent<UIGame12CustomizeSlide>().InitializeToReset(1);
    }

    internal void ResetHistoryAlt()
    {
        ClearHistoryData();
    }

    /// <summary>
    /// control the open and close state of table
    /// </summary>
    internal bool ShowHistory(bool b)
    {
        // Returns false without changes only when asked to show while already active; in every
        // other case, including b false, it activates and adds listeners. HideHistory should run
        // between such calls, since each one adds another listener to both buttons.
        if (b && gameObject.activeSelf)
        {
            return false;
        }
        else
        {
            gameObject.SetActive(true);

            mContentH.transform.parent.parent.GetComponent<UIGame12CustomizeSlide>()
                .InitializeToReset(1);
            mContentV.transform.parent.parent.GetComponent<UIGame12CustomizeSlide>()
                .InitializeToReset(1);
            // Both close controls request CloseAll rather than closing only this table.
            m_HorizontalCloseButton.onClick.AddListener(
                delegate { UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.CloseAll, false); });
            m_HorizontalCloseBkgBtn.onClick.AddListener(
                delegate { UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.CloseAll, false); });
            return true;
        }
    }

    internal void HideHistory()
    {
        // Removing the listeners lets the next ShowHistory add fresh ones without duplicates.
        m_HorizontalCloseButton.onClick.RemoveAllListeners();
        m_HorizontalCloseBkgBtn.onClick.RemoveAllListeners();
        gameObject.SetActive(false);
    }
}
}

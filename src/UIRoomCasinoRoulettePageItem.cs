/*
 * Fills one roulette room entry with its key, player count and recent numbers, and reports a click
 * on it by calling onClick with the entry's table type.
 */
using Obsato;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRoomCasinoRoulettePageItem : MonoBehaviour, IPointerClickHandler
{
    public delegate void OnClick(enTableType tableType);
    public struct RoomItemData
    {
        public string blindText;
        public int blindNum;
        public int[] balls;
        public int roomId;
    };
    [SerializeField]
    private Text mIDRValueText;
    [SerializeField]
    private Text mPlayerNumText;
    [SerializeField]
    private Text[] mHistoryText;

    [SerializeField]
    private enTableType mTableType;

    public OnClick onClick;

    #region APIs
    public void Init(string strKey, int iPlayerCount, int[] iNumsList)
    {
        // An empty key or a negative count leaves the current text unchanged, so callers can
        // update only the history.
        if (!string.IsNullOrEmpty(strKey))
            SetIDRValue(strKey);

        if (iPlayerCount >= 0)
            SetPlayerNum(iPlayerCount);

        SetHistory(iNumsList);
    }
    #endregion

    #region Inner Methods
    private void SetIDRValue(string idrValue)
    {
        mIDRValueText.text = idrValue;
    }

    private void SetPlayerNum(int playerNum)
    {
        mPlayerNumText.text = playerNum + string.Empty;
        // Resizes the label to its preferred width so the box fits the number.
        mPlayerNumText.rectTransform.sizeDelta = new Vector2(mPlayerNumText.preferredWidth, mPlayerNumText.rectTransform.sizeDelta.y);
    }

    private void SetHistory(int[] iHistory)
    {
        if (mHistoryText == null)
            return;

        // Slots are filled in order from the history. Slots past its end, or all slots when it is
        // null, are blanked, and numbers beyond the slot count are dropped.
        for (int i = 0; i < mHistoryText.Length; i++)
        {
            if (iHistory != null && i < iHistory.Length)
            {
                Color drawColor = UIGame7Config.GetNumberColor(mTableType, iHistory[i]);

                mHistoryText[i].text = iHistory[i] + string.Empty;
                // Black numbers are drawn white instead.
                mHistoryText[i].color = drawColor == Color.black ? Color.white : drawColor;
            }
            else
            {
                mHistoryText[i].text = string.Empty;
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(mTableType);
    }

    private void OnDestroy() {
        mIDRValueText = null;
        mPlayerNumText = null;
        mHistoryText = null;

        // Clearing the delegate drops the click subscriber along with the UI references.
        onClick = null;
    }
    #endregion
}

/*
 * Fills the Text on the same GameObject with a localized string from LocManager, refreshing on
 * Start and each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class UGUIGame30LocText : MonoBehaviour
{
    public int locID;
    public LocKey locType;

    void Start()
    {
        SetLocStr();
    }

	void OnEnable()
    {
		SetLocStr();
	}
	

	public UGUIGame30LocText()
	{
		return;
	}

    public void SetLocStr(int curId)
    {
        locID = curId;
        SetLocStr();
    }

    public void SetLocStr(LocKey curType)
	{
        // Stored as locID, so it takes precedence over locType only when the enum value is above
        // zero.
        locID = (int)curType;
		SetLocStr();
	}


    /// <summary>
    /// A positive locID wins over locType; with locID 0 or below, locType is looked up instead.
    /// "&lt;br&gt;" becomes a line break, and a null or empty result clears the text.
    /// </summary>
    public void SetLocStr() {
        string strLoc = string.Empty;
        if (locID > 0) {
            strLoc = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        } else {
            strLoc = Singleton<LocManager>.GetInstance().GetText(locType);
        }
        if (strLoc != null && strLoc.Length > 0) {
            base.GetComponent<UnityEngine.UI.Text>().text = strLoc.Replace("<br>", "\n");
        } else {
            base.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
    }
}

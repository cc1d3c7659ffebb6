/*
 * Fills the attached Text component with a localized string, chosen by a numeric key or, when that
 * key is not positive, by the enum field. The text is refreshed on enable, on start and whenever
 * either setter changes the key. "<br>" is turned into a line break, and a null or empty lookup
 * shows as blank.
 */
using UnityEngine;

public class UGUIGame40LocText : MonoBehaviour
{
    public int locID = 0;
    public LocKey locType;

    void OnLanguageChanged()
    {
        RefreshShow();
    }

    public void RefreshTextContent()
    {
        string text = string.Empty;
        // A positive locID takes precedence over locType.
        if (locID > 0)
        {
            text = LocManager.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            text = LocManager.GetInstance().GetText(locType);
        }


        if (text != null && text.Length > 0)
        {
            GetComponent<UnityEngine.UI.Text>().text = text.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// On first activation Unity calls OnEnable before Start, so the text is refreshed twice then.
    /// </summary>
    void OnEnable()
    {
        RefreshShow();
    }

    public void RefreshShow()
    {
        string text = string.Empty;
        if (locID > 0)
        {
            text = LocManager.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            text = LocManager.GetInstance().GetText(locType);
        }


        if (text != null && text.Length > 0)
        {
            GetComponent<UnityEngine.UI.Text>().text = text.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
    }

    public void SetLocID(int id)
    {
        locID = id;
        RefreshShow();
    }

    public void SetLocType(LocKey type)
    {
        // The enum value is stored in locID rather than locType, so it is the key consulted first
        // whenever it is positive.
        locID = (int)type;
        RefreshShow();
    }

    // Use this for initialization
    void Start()
    {
        RefreshShow();
    }
}

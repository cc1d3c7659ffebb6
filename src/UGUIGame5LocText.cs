/*
 * Fills the Text on the same object with a string from LocManager. The string is chosen by locID
 * when it is positive and by locType otherwise. It refreshes on enable, on start and whenever a
 * setter changes locID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame5LocText : MonoBehaviour
{
	public int locID;
    public LocKey locType;

    void OnEnable()
    {
        Display();
    }

    public void Display()
    {
        string displayStr = string.Empty;
        // The LocKey setters also write into locID, so a key whose value is 0 or less falls back
        // to locType.
        if (locID > 0)
        {
            displayStr = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            displayStr = Singleton<LocManager>.GetInstance().GetText(locType);
        }
		
        // Null or empty results clear the text; otherwise each <br> becomes a line break.
        if (displayStr != null && displayStr.Length > 0)
        {
            GetComponent<Text>().text = displayStr.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }

	public void SetLocType(int useLocID)
	{
		locID = useLocID;
		Display();
	}

    public void SetLocType(LocKey useLocID)
    {
        locID = (int)useLocID;
        Display();
    }

    public void ChangeLocType(int useLocID)
    {
        locID = useLocID; Display();
    }

	void Start () 
	{
        Display();
	}

    public void ChangeLocType(LocKey useLocID)
    {
        locID = (int)useLocID;
        Display();
    }

    /// <summary>
    /// Performs the same lookup and assignment as Display.
    /// </summary>
    public void UpdateLanguage()
    {
        string displayStr = string.Empty;
        if (locID > 0)
        {
            displayStr = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            displayStr = Singleton<LocManager>.GetInstance().GetText(locType);
        }

        if (displayStr != null && displayStr.Length > 0)
        {
            GetComponent<Text>().text = displayStr.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }
}

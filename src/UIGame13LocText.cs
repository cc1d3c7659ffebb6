/*
 * Fills the sibling Text with a localized string each time the object is enabled or started. It
 * converts <cm> markers to commas and <br> markers to newlines. A null or empty lookup clears the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using Game13;
using System;

public class UIGame13LocText : MonoBehaviour {

    public int locID;
    public LocKey locType;
    public void UpdateData()
    {
        string content = string.Empty;
        // A positive locID takes precedence over locType. Zero or a negative value falls back to
        // the enum field.
        if (locID > 0) {
            content = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        } else {
            content = Singleton<LocManager>.GetInstance().GetText(locType);
        }
        if (content != null && content.Length > 0) {
            content = content.Replace("<cm>", ",");
            GetComponent<Text>().text = content.Replace("<br>", "\n");
        } else {
            GetComponent<Text>().text = string.Empty;
        }
        

    }

    public void UpdateData(int value)
    {
        locID = value;
        UpdateData();
    }
    void OnEnable()
    {
        UpdateData();
    }
    
    /// <summary>
    /// Stores the key in locID, so locType is ignored afterwards unless locID is set back to 0 or
    /// below.
    /// </summary>
    public void UpdateData(LocKey value)
    {
        locID = (int)value;
        UpdateData();
    }

    // Use this for initialization
    void Start () {
        UpdateData();
	}
	
}

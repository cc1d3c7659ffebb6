/*
 * Fills the Text component on the same object with a localized string from LocManager. A positive
 * locID is cast to LocKey and takes precedence; otherwise locType is used. The text refreshes on
 * Start, on every enable and after each id setter, so on first activation both OnEnable and Start
 * refresh it.
 */
using UnityEngine.UI;
using UnityEngine;

/**
 * UGUI LocText
 **/


public class UGUIGame14LocText : MonoBehaviour {
    
    /**
     * EncodeID
     **/
    public int locID;

    
    /**
     * LocTypeString
     **/
    public LocKey locType;
    
    /**
     * 设置本地化ID
     **/
    public void SetLocID(LocKey newID)
    {
        // A key whose numeric value is 0 or below stores a locID that fails the > 0 test, so the
        // refresh falls back to locType.
        locID = (int)newID;
        // 刷新
        RefreshText();
    }
    
    
    void Start()
    {
        // 刷新
        RefreshText();
    }

    private void OnEnable()
    {
        RefreshText();
    }

    
    /**
     * 设置本地化ID
    **/
    public void SetLocID(int newID)
    {
        locID = newID;
        // 刷新
        RefreshText();
    }

    /**
     * 设置本地化ID
    **/
    public void ChangeLocID(int newID)
    {
        locID = newID;
        RefreshText();
    }
    
    
    /**
    * 刷新文本
    **/
    public void RefreshText()
    {
        string changeStr = string.Empty;

        if (locID > 0)
            changeStr = LocManager.GetInstance().GetText((LocKey)locID);
        else
            changeStr = LocManager.GetInstance().GetText(locType);

        // 刷新
        if (changeStr != null && changeStr.Length > 0)
        {
            // A null or empty result clears the text; otherwise each <br> tag becomes a line
            // break.
            GetComponent<Text>().text = changeStr.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }
    

    public void RefleshText()
    {
        string changeStr = string.Empty;
        if (locID > 0)
            changeStr = LocManager.GetInstance().GetText((LocKey)locID);
        else
            changeStr = LocManager.GetInstance().GetText(locType);

        // 刷新
        if (changeStr != null && changeStr.Length > 0)
        {
            GetComponent<Text>().text = changeStr.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }

    public void SetLocIDActiveByOrder(LocKey newid)
    {
        locID = (int)newid;

        RefreshText();
    }
}

/*
 * Puts a localized string from LocManager into the Text component on this object. It uses locID,
 * cast to LocKey, when locID is above zero, and locType otherwise. It refreshes on Start, on each
 * OnEnable and after every setter, and RefreshText and RefleshText give the same result.
 */
using UnityEngine.UI;
using UnityEngine;

/**
 * UGUI LocText
 **/

public class UIGame7LocText : MonoBehaviour
{


    /**
     * EncodeID
     **/
    public int locID;


    /**
     * LocTypeString
     **/
    public LocKey locType;

    /**
     * Use this for initialization
     **/
    private void Start()
    {

        // 刷新
        RefreshText();
    }


    /**
     * 设置本地化ID
     **/
    public void SetLocID(LocKey newID)
    {
        locID = (int)newID;
        // 刷新
        RefreshText();
    }

    /**
     * 设置本地化ID
    **/
    public void SetLocIDActiveByOrder(LocKey newid)
    {
        locID = (int)newid;
        RefreshText();
    }

    /**
     * 设置本地化ID
    **/
    public void SetLocID(int newID)
    {
        // Any value of 0 or below makes the refresh use locType instead of this id.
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

    void OnEnable()
    {
        RefreshText();
    }

    /**
     * 刷新文本
     **/
    public void RefreshText()
    {
        string changeStr = string.Empty;
        // GetComponent<Text>() is looked up on every refresh, so a Text must sit on this object. A
        // null or empty string blanks the text, and each <br> becomes a newline.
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
}

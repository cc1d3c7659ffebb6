/*
 * Fills the Text component on the same GameObject with a string from LocManager. A positive locID
 * is used as the key; otherwise locType is used. The text refreshes on enable, on Start and after
 * each setter call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGame12LocText : MonoBehaviour
{
    /// <summary>
    /// Any value above zero overrides locType.
    /// </summary>
    public int locID = 0;
    public LocKey locType;   // 文本类型
   
    /// <summary>
    /// On first activation OnEnable runs before Start, so the text is set twice. Later re-enables
    /// refresh it once.
    /// </summary>
    private void OnEnable()
    {
        SetText();
    }

    void Start()
    {
        SetText();
    }

    /// <summary>
    /// 动态设置
    /// </summary>
    /// <param name="type"></param>
    public void SetLocTextType(LocKey type)
    {
        // Stores the key's integer value in locID and leaves locType unchanged. A key whose value
        // is 0 or lower therefore falls back to the serialized locType.
        this.locID =(int) type;
        SetText();
    }

    /// <summary>
    /// 动态设置本地化ID
    /// </summary>
    /// <param name="id"></param>
    public void SetLocTextID(int id)
    {
        this.locID = id;
        SetText();
    }

    /// <summary>
    /// 动态设置本地化ID
    /// </summary>
    /// <param name="id"></param>
    public void SetLocIDValue(int id)
    {
        this.locID = id;
        SetText();
    }

    public void SetText()
    {
        string str = string.Empty;
        // For example, locID 0 with locType set uses locType, while locID 5 uses (LocKey)5.
        if (locID > 0)
        {
            str = LocManager.GetInstance().GetText((LocKey)this.locID);
        }
        else
        {
            str = LocManager.GetInstance().GetText(this.locType);
        }

        // A null or empty lookup clears the label.
        if (str != null && str.Length > 0)
        {
            // For example, "a#b<br>c" becomes "a,b" then a line break and "c".
            str = str.Replace("#", ",");
            this.GetComponent<Text>().text = str.Replace("<br>", "\n");
        }
        else
        {
            this.GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Performs the same lookup and formatting as SetText.
    /// </summary>
    public void RefreshTXT()
    {
        string str = string.Empty;
        if (locID > 0)
        {
            str = LocManager.GetInstance().GetText((LocKey)this.locID);
        }
        else
        {
            str = LocManager.GetInstance().GetText(this.locType);
        }

        if (str != null && str.Length > 0)
        {
            str = str.Replace("#", ",");
            this.GetComponent<Text>().text = str.Replace("<br>", "\n");
        }
        else
        {
            this.GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// 快捷变更本地化类型
    /// </summary>
    /// <param name="type"></param>
    public void SetLocTypeID(LocKey type)
    {
        // Same as SetLocTextType.
        this.locID = (int)type;
        SetText();
    }
}

/*
 * Fills the Text component on the same GameObject with a localized string from LocManager. The key
 * is locID when it is positive and otherwise locType. The text refreshes on Start, on every
 * OnEnable, and whenever a public setter stores a new ID. "<br>" markers become newlines, and a
 * null or empty lookup clears the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UGUI对象控制器(用于界面本地化显示文本)
/// </summary>
public class UGUIGame9LocText : MonoBehaviour
{
    /// <summary>
    /// A positive value takes precedence over locType, while zero or a negative value falls back to
    /// it.
    /// </summary>
    public int locID;
    public LocKey locType ;
    private void Start()
    {
        RefreshText();
    }
    /// <summary>
    /// Like Initialization, RefreshLocation(int) and InitializeLocale, this stores the ID and then
    /// redraws at once.
    /// </summary>
    public void InitText(LocKey Type)
    {
        locID = (int)Type;
        RefreshText();
    }
    /// <summary>
    /// 初始化界面UI显示文本
    /// </summary>
    public void Initialization(LocKey loo)
    {
        locID = (int)loo;
        RefreshText();
    }

    public void RefreshLocation(int lon)
    {
        locID = lon;
        RefreshText();
    }
    private void OnEnable()
    {
        RefreshText();
    }
    /// <summary>
    /// 刷新UI显示文本
    /// </summary>
    public void RefreshText()
    {
        string strLocText = string.Empty;
        // Example: with locID 0 the serialized locType picks the string.
        if (locID > 0)
        {
            strLocText = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            strLocText = Singleton<LocManager>.GetInstance().GetText(locType );
        }

        if (strLocText != null && strLocText.Length > 0)
        {
            // Example: "A<br>B" is shown on two lines.
            GetComponent<Text>().text = strLocText.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// Runs the same lookup and display steps as RefreshText.
    /// </summary>
    public void RefreshLocation()
    {
        string strLocText = string.Empty;
        if (locID > 0)
        {
            strLocText = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            strLocText = Singleton<LocManager>.GetInstance().GetText(locType);
        }

        if (strLocText != null && strLocText.Length > 0)
        {
            GetComponent<Text>().text = strLocText.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }


    public void InitializeLocale(int a)
    {
        locID = a;
        RefreshText();
    }
}

/*
 * Fills the Text component on the same GameObject with localized text from the LocManager
 * singleton, refreshing on Start, on every enable and whenever a key is set; "<br>" becomes a
 * newline, and a null or empty result clears the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UGUILocText : MonoBehaviour
{
    private void Start()
    {
        this.RefreshLoc();
    }

    private void OnEnable()
    {
        this.RefreshLoc();
    }

    public void SetLocID(int id)
    {
        this.locID = id;
        this.RefreshLoc();
    }

    public void SetLocType(LocKey enLocType)
    {
        // The key is stored as its integer in locID and locType is left unchanged, so a key whose
        // value is zero or below makes RefreshLoc read locType instead.
        this.locID = (int)enLocType;
        this.RefreshLoc();
    }

    public void SetLocIDPublic(int id)
    {
        this.locID = id;
        this.RefreshLoc();
    }

    public void SetLocTypePublic(LocKey locType)
    {
        this.locID = (int)locType;
        this.RefreshLoc();
    }

    public void RefreshText()
    {
        this.RefreshLoc();
    }

    public void RefreshLoc()
    {
        string text = string.Empty;
        // A positive locID wins and is cast to LocKey for the lookup; zero or negative falls back
        // to the locType field.
        if (this.locID > 0)
        {
            text = Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
        }
        else
        {
            text = Singleton<LocManager>.GetInstance().GetText(this.locType);
        }
        if (text != null && text.Length > 0)
        {
            // The Text component is looked up again on each refresh rather than cached.
            base.GetComponent<Text>().text = text.Replace("<br>", "\n");
        }
        else
        {
            base.GetComponent<Text>().text = string.Empty;
        }
    }

    public int locID;

    public LocKey locType;
}

/*
 * Fills the Text component on the same object with a localized string, refreshing it on every
 * enable and whenever the id changes.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class UGUIGame17LocText : MonoBehaviour
{
    public int locID = 0;
    public LocKey locType = 0;

    public void UpdateLocID(int _id)
    {
        locID = _id;
        UpdateText();
    }

    public void UpdateLocID(LocKey _id)
    {
        locID = (int)_id;
        UpdateText();
    }

    public void UpdateText()
    {
        string _text = string.Empty;
        // A positive locID takes priority; zero or a negative value falls back to locType.
        if (locID > 0)
        {
            _text = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
        }
        else
        {
            _text = Singleton<LocManager>.GetInstance().GetText(locType);
        }

        if (_text != null && _text.Length > 0)
        {
            // Turns <br> markers into line breaks and {CM} into commas before display.
            _text = _text.Replace("<br>", "\n");
            _text = _text.Replace("{CM}", ",");

            if (GetComponent<Text>() != null)
            {
                GetComponent<Text>().text = _text;
            }
            else
            {
                UnityEngine.Debug.Log("-------------loc error---------" + gameObject.name);
            }
        }
        else
        {
            // A missing or empty string clears the displayed text.
            GetComponent<Text>().text = string.Empty;
        }

    }

    void OnEnable()
    {
        UpdateText();
    }

    void Start()
    {
    }
}

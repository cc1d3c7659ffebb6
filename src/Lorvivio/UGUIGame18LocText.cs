/*
 * Shows localized text in the Text component on the same object, looked up through LocManager by
 * the numeric locID when it is positive, otherwise by the serialized locType. The text is
 * refreshed on enable and whenever SetLocKey or SetLocId changes the id. Before display, "<br>"
 * becomes a newline and "{CM}" becomes a comma.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Lorvivio
{
    public class UGUIGame18LocText : MonoBehaviour
    {
        public int locID;
        public LocKey locType;

        public void SetLocKey(LocKey type)
        {
            locID = (int)type;
            RefreshView();
        }

        public void RefreshView()
        {
            string text = string.Empty;
            // A positive locID wins over locType, so locID 0 (or any negative value) falls back to
            // the locType set in the inspector.
            if (locID > 0)
            {
                text = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
            }
            else
            {
                text = Singleton<LocManager>.GetInstance().GetText(locType);
            }

            if (text != null && text.Length > 0)
            {
                text = text.Replace("<br>", "\n");
                text = text.Replace("{CM}", ",");

                if (GetComponent<Text>() != null)
                {
                    GetComponent<Text>().text = text;
                }
                else
                {
                    // Logged only when there is text to show but no Text component on this object.
                    Debug.Log("-------------loc error---------" + gameObject.name);
                }
            }
            else
            {
                // Null or empty lookups clear the label so text from an earlier id does not stay
                // on screen.
                Text label = GetComponent<Text>();
                if (label != null)
                {
                    label.text = string.Empty;
                }
            }
        }

        public void SetLocId(int locId)
        {
            locID = locId;
            RefreshView();
        }

        private void OnEnable()
        {
            RefreshView();
        }

        private void Start()
        {
        }
    }
}

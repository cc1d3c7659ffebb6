/*
 * Shows a localized string from LocManager in the Text component on the same GameObject. It
 * refreshes on each OnEnable and whenever SetLocID stores a new id, given either as a LocKey or a
 * raw int.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
    public class UGUIGame20LocText : MonoBehaviour
    {

        public int locID;
        public LocKey locType;

        void Start()
        {
                    
            
              
        }

        public void UpdateText()
        {
            string locStr = string.Empty;

            // A positive locID wins over locType, so locType is used only while locID is zero or
            // negative.
            if (locID > 0)
            {
                locStr = Singleton<LocManager>.GetInstance().GetText((LocKey)locID);
            }
            else
            {
                
                locStr = Singleton<LocManager>.GetInstance().GetText(locType);
            }

            if (locStr != null && locStr.Length > 0)
            {

                // Stored strings carry line breaks as <br> and commas as {CM}, and both are turned
                // back into real characters here.
                locStr = locStr.Replace("<br>", "\n");
                locStr = locStr.Replace("{CM}", ",");
                if (GetComponent<Text>() != null)
                {
                    GetComponent<Text>().text = locStr;
                }
                else
                    Debug.Log("-------------loc error---------" + gameObject.name);
            }
            else
            {
                GetComponent<Text>().text = string.Empty;
            }

        }

        public void SetLocID(LocKey a)
        {
            locID = (int)a;
            UpdateText();
        }

        public void SetLocID(int a)
        {
            locID = a;
            UpdateText();
        }

        void OnEnable()
        {
            UpdateText();
        }
    }

}

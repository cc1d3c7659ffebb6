/*
 * Keeps the Text component on this object filled with a localized string from the LocManager
 * singleton. Every setter stores a key in locID and then calls UpdateLoc at once, and OnEnable
 * repeats the lookup each time the object is enabled.
 */
using Game19;
using UnityEngine;
using UnityEngine.UI;

namespace Game19
{
    public class UGUIGame19LocText : MonoBehaviour
    {
        /// <summary>
        /// A positive value here takes priority over locType and is cast to LocKey for the lookup.
        /// </summary>
        public int locID;
        /// <summary>
        /// This is only consulted when locID is zero or negative.
        /// </summary>
        public LocKey locType;
        void Awake()
        {
        }

        public void SetID(int newID)
        {
            locID = newID;
            UpdateLoc();
        }

        // Use this for initialization
        void Start()
        {

        }

        //根据 LocType 来更新
        public void SetText(LocKey newType)
        {
            // The enum is stored as its integer value, so a key whose value is zero or below falls
            // back to locType.
            locID = (int)newType;
            UpdateLoc();
        }

        public void SetText(int newID)
        {
            locID = newID;
            UpdateLoc();
        }


        public void UpdateText()
        {
            string locStr = string.Empty;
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
                // Markers in the stored text are expanded, so "A<br>B{CM}C" is shown as "A", a
                // line break, then "B,C".
                locStr = locStr.Replace("<br>", "\n");
                locStr = locStr.Replace("{CM}", ",");
                if (GetComponent<Text>() != null)
                    GetComponent<Text>().text = locStr;
                else
                    Debug.Log("-------------loc error---------" + gameObject.name);
            }
            else
            {
                // A null or empty lookup result clears the label instead of keeping the old text.
                GetComponent<Text>().text = string.Empty;
            }
        }

        void OnRefreshText()
        {
            UpdateLoc();
        }

        public void SetID(LocKey newID)
        {
            locID = (int)newID;
            UpdateLoc();
        }

        public void UpdateLoc()
        {
            string locStr = string.Empty;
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
                locStr = locStr.Replace("<br>", "\n");
                locStr = locStr.Replace("{CM}", ",");
                if (GetComponent<Text>() != null)
                    GetComponent<Text>().text = locStr;
                else
                    Debug.Log("-------------loc error---------" + gameObject.name);
            }
            else
            {
                GetComponent<Text>().text = string.Empty;
            }
        }

        /// <summary>
        /// The text is looked up again on every enable, not just once at startup.
        /// </summary>
        void OnEnable()
        {
            UpdateLoc();
        }


    }

}

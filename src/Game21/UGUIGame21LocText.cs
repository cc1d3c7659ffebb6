/*
 * Fills the Text component on the same GameObject with a localized string from LocManager, using
 * the numeric key when one is set and the enum key otherwise. The lookup runs each time the object
 * is enabled and whenever a caller changes the key through a setter. Before the text is assigned,
 * "<br>" markers become newlines and "{CM}" markers become commas.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
    public class UGUIGame21LocText : MonoBehaviour
    {
        /// <summary>
        /// Takes priority over locType whenever it is above zero. A value of zero or below falls
        /// back to locType.
        /// </summary>
        public int locID;
        public LocKey locType;

        /// <summary>
        /// Example: with locID 5, key (LocKey)5 is read even if locType is set. A null or empty
        /// lookup result clears the label instead.
        /// </summary>
        public void SetCurTextStr()
        {
            string text = string.Empty;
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
                if (base.GetComponent<Text>() != null)
                {
                    base.GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + base.gameObject.name);
                }
            }
            else
            {
                base.GetComponent<Text>().text = string.Empty;
            }
        }

        private void OnEnable()
        {
            SetCurTextStr();
        }

        /// <summary>
        /// Runs the same lookup, marker replacement and assignment as SetCurTextStr, as a separate
        /// public entry point.
        /// </summary>
        public void RefreshText()
        {
            string text = string.Empty;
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
                if (base.GetComponent<Text>() != null)
                {
                    base.GetComponent<Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + base.gameObject.name);
                }
            }
            else
            {
                base.GetComponent<Text>().text = string.Empty;
            }
        }

        /// <summary>
        /// Writes the enum value into locID rather than locType, so the new key is used only when
        /// its numeric value is above zero.
        /// </summary>
        public void SetLocType(LocKey type)
        {
            locID = (int)type;
            SetCurTextStr();
        }

        public void SetLocId(int id)
        {
            locID = id;
            SetCurTextStr();
        }

        private void Start()
        {
        }

        public void ChangeLocType(LocKey type)
        {
            locID = (int)type;
            SetCurTextStr();
        }

        public void ChangeLocId(int id)
        {
            locID = id;
            SetCurTextStr();
        }
    }
}

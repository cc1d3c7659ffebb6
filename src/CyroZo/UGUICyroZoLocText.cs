/*
 * Keeps a UI Text label in sync with a localized string looked up by numeric ID. The label is
 * refreshed on each enable and on each ID change. The string comes from the FiveDragonNewLoc table
 * through LocManager, and two inline markers in it are rewritten before display. A missing or
 * empty string clears the label.
 */
using UnityEngine;
using UnityEngine.UI;
namespace CyroZo
{
    public class UGUICyroZoLocText : MonoBehaviour
    {
        void Start()
        {
        }

        private void OnEnable()
        {
            setLoc();
        }

        /// <summary>
        /// Resolves locID to a string and writes it to the Text component on this object; SetLocID
        /// and OnEnable both route here.
        /// </summary>
        public void setLoc()
        {
            string text = string.Empty;
            // IDs of zero or below skip the lookup, so the text stays empty and the label is
            // cleared in the else branch.
            if (locID > 0)
            {
                text = Singleton<LocManager>.GetInstance().GetForLocManager<FiveDragonNewLoc>(this.locID);
            }
            if (text != null && text.Length > 0)
            {
                // The table stores line breaks as "<br>" and commas as "<cm>"; for example
                // "A<br>B<cm>C" becomes "A", a newline, then "B,C".
                text = text.Replace("<br>", "\n");
                text = text.Replace("<cm>", ",");
                if (base.GetComponent<UnityEngine.UI.Text>() != null)
                {
                    base.GetComponent<UnityEngine.UI.Text>().text = text;
                }
                else
                {
                    Debug.Log("-------------loc error---------" + this.gameObject.name);
                }
            }
            else
            {
                // An empty result blanks any old text instead of leaving the previous string
                // visible.
                UnityEngine.UI.Text label = base.GetComponent<UnityEngine.UI.Text>();
                if (label != null)
                {
                    label.text = string.Empty;
                }
            }
        }
        public int locID;
        public LocKey locType;

        public void SetLocID(int id)
        {
            this.locID = id;
            this.setLoc();
        }

        /// <summary>
        /// The enum value is used directly as the numeric table ID.
        /// </summary>
        public void SetLocID(LocKey id)
        {
            this.locID = (int)id;
            this.setLoc();
        }
    }
}

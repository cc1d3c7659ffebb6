/*
 * Shows one localized short chat message and passes its displayed text to the parent chat page
 * when tapped.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5ChatShortMsgItem : MonoBehaviour
    {
        [SerializeField]
        private Text mItemText;
        [SerializeField]
        private Button mItemButton;

        private ChatCommonItem mChatCommonItem;

        public UIGame5ChatPage mFather;

        void OnDisable()
        {
            mItemButton.onClick.RemoveListener(DoWhenClickItem);
        }

        private void DoWhenClickItem()
        {
            // The click is ignored until Init has stored an item and a parent page is set.
            if (mChatCommonItem != null && mFather != null)
            {
                mFather.TapCloseRealBtn(gameObject, mItemText.text);
            }
        }

        void OnDestroy()
        {

        }
        void OnEnable()
        {
            mItemButton.onClick.AddListener(DoWhenClickItem);
        }


        void Start()
        {

        }

        public void Init(ChatCommonItem cItem)
        {
            mChatCommonItem = cItem;

            // The stored localization ID is cast to LocKey and looked up through the LocManager
            // singleton.
            string tStr = Singleton<LocManager>.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);
            mItemText.text = tStr;
        }
    }
}

/*
 * Shows one preset chat phrase in the point game chat page. UpdateInfo turns the item's mLocID
 * into a LocKey and displays the localized text, and a click forwards the GameObject and that
 * displayed text to mFather.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointChatShortMsgItem : MonoBehaviour
    {
        [SerializeField]
        private Text mItemText;
        [SerializeField]
        private Button mItemButton;

        private FenbeNex.ChatCommonItem mChatCommonItem;

        public UIPointChatPage mFather;

        void Start()
        {
        }

        public void UpdateInfo(FenbeNex.ChatCommonItem item)
        {
            mChatCommonItem = item;

            string _tempChat = LocManager.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);

            mItemText.text = _tempChat;
        }

        /// <summary>
        /// Before any UpdateInfo or BaseUpdateInfo call, mChatCommonItem is null, so clicks are
        /// ignored until an item is set.
        /// </summary>
        private void OnItemClick()
        {
            if (mChatCommonItem != null && mFather != null)
            {
                mFather.OnShortMessageClick(gameObject, mItemText.text);
            }
        }

        private void OnDisable()
        {
            mItemButton.onClick.RemoveListener(OnItemClick);
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// Same steps as UpdateInfo.
        /// </summary>
        public void BaseUpdateInfo(FenbeNex.ChatCommonItem item)
        {
            mChatCommonItem = item;

            string _tempChat = LocManager.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);

            mItemText.text = _tempChat;
        }

        private void OnEnable()
        {
            mItemButton.onClick.AddListener(OnItemClick);
        }
    }
}

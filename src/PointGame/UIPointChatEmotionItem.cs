/*
 * Shows one emoji in the point game chat picker. It finds the sprite whose name matches the item's
 * emoji name, keeps that name, and on click passes its GameObject and the name to the
 * UIPointChatPage in mFather. The click listener is added in OnEnable and removed in OnDisable, so
 * a reused item keeps exactly one listener.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointChatEmotionItem : MonoBehaviour
    {
        [SerializeField]
        private Image mIconImage;
        [SerializeField]
        private Button mItemButton;
        public UIPointChatPage mFather;
        private List<Sprite> mEmotionLists = new List<Sprite>();

        void Start()
        {
        }

        /// <summary>
        /// Searches the array in order and stops at the first sprite whose name equals mEmojName.
        /// The name is stored even when nothing matches; in that case the image keeps its previous
        /// sprite while clicks report the new name.
        /// </summary>
        public void UpdateInfo(FenbeNex.ChatEmojItem data, Sprite[] spriteArray)
        {
            string _tempIconKey = data.mEmojName;
            Sprite _temp = null;
            for (int i = 0; i < spriteArray.Length; i++)
            {
                if (spriteArray[i].name == _tempIconKey)
                {
                    _temp = spriteArray[i];
                    break;
                }
            }
            mSpriteName = _tempIconKey;

            if (_temp != null)
            {
                mIconImage.sprite = _temp;
            }
        }

        /// <summary>
        /// Does nothing if no parent page has been assigned.
        /// </summary>
        private void OnItemClick()
        {
            if (mFather != null)
            {
                mFather.OnEmotionButtonClick(gameObject, mSpriteName);
            }
        }


        private string mSpriteName;

        private void OnDisable()
        {
            mItemButton.onClick.RemoveListener(OnItemClick);
        }

        private void OnDestroy()
        {
            mIconImage = null;
            mItemButton = null;
        }

        /// <summary>
        /// Same lookup and name storage as UpdateInfo.
        /// </summary>
        public void PointInitInfo(FenbeNex.ChatEmojItem data, Sprite[] spriteArray)
        {
            string _tempIconKey = data.mEmojName;
            Sprite _temp = null;
            for (int i = 0; i < spriteArray.Length; i++)
            {
                if (spriteArray[i].name == _tempIconKey)
                {
                    _temp = spriteArray[i];
                    break;
                }
            }
            mSpriteName = _tempIconKey;

            if (_temp != null)
            {
                mIconImage.sprite = _temp;
            }
        }

        private void OnEnable()
        {
            mItemButton.onClick.AddListener(OnItemClick);
        }
    }
}

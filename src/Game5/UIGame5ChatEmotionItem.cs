/*
 * Shows one chat emoji and reports a tap on it to its parent chat page.
 */
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5ChatEmotionItem : MonoBehaviour
    {
        [SerializeField]
        private Image mIconImage;
        [SerializeField]
        private Button mItemButton;
        public UIGame5ChatPage mFather;
        private string mSpriteName;

        private List<Sprite> mEmotionLists = new List<Sprite>();

        void Start()
        {

        }

        /// <summary>
        /// Takes the first sprite whose name equals the emoji name. If none matches, the icon keeps
        /// its current sprite, but the name is still stored and later sent on click.
        /// </summary>
        public void Init(ChatEmojItem tEmojItem, Sprite[] sprite)
        {
            string tEmoItemName = tEmojItem.mEmojName;
            Sprite tEmoSprite = null;

            for (int i = 0; i < sprite.Length; i++)
            {
                if (sprite[i].name == tEmoItemName)
                {
                    tEmoSprite = sprite[i];
                    break;
                }
            }

            mSpriteName = tEmoItemName;

            if (tEmoSprite != null)
            {
                mIconImage.sprite = tEmoSprite;
            }
        }

        void OnEnable()
        {
            // Paired with the removal in OnDisable so that re-enabling never stacks a second
            // listener.
            mItemButton.onClick.AddListener(DoWhenClickItem);
        }
        void OnDisable()
        {
            mItemButton.onClick.RemoveListener(DoWhenClickItem);
        }

        void OnDestroy()
        {
            mIconImage = null;
            mItemButton = null;
        }

        private void DoWhenClickItem()
        {
            // Without a parent page set, a tap does nothing.
            if (mFather != null)
            {
                mFather.TapRealCloseBtn(gameObject, mSpriteName);
            }
        }
    }


}

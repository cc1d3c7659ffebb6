/*
 * Draws one row of a looping room list: the room number, the player name, a background on every
 * other row, and a PLAY or VIEW button chosen by whether the room's player name is empty. Init
 * fills the row for a slot index and skips the work when the row already holds that index. Start
 * attaches the click handler and OnDestroy removes it. A click plays a sound and asks LobbyManager
 * to enter the stored room id. RefreshSpriteImage and GenImagePools grow and reuse a pool of Image
 * children to match a sprite array.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
    internal sealed class UIRoomCashCovePageItem : MonoBehaviour
    {
        [SerializeField] private Text m_NumText;
        [SerializeField] private Text m_NickNameText;
        [SerializeField] private Text m_PlayBtnText;
        [SerializeField] private Image m_BkgImage;
        [SerializeField] private Image m_PlayBtnOnImage;
        [SerializeField] private Button m_PlayButton;
        [SerializeField] private Color m_ButtonPlayColor = Color.black;
        [SerializeField] private Color m_ButtonViewColor = Color.white;
        /// <summary>
        /// _index starts at -1, so the first Init with any index of zero or more always draws;
        /// _roomId is the id sent when the button is clicked.
        /// </summary>
        int _roomId, _index = -1;
        public int index { get { return _index; } set { _index = value; } }
        #region For UIPageLoopScrollView
        /// <summary>
        /// Init the items of scroll view.
        /// </summary>
        internal bool Init(int index, UIRoomCashCovePage.RoomInfo data)
        {
            gameObject.SetActive(true);
            // When the row already shows this index it is left as is; the page sets index to -1
            // whenever its list changes, so a changed room at the same index is redrawn.
            if (_index == index)
            {
                // no need to refresh
                return false;
            }
            name = index.ToString();
            // Only even rows show the background, which gives stripes: rows 0 and 2 show it, row 1
            // does not.
            m_BkgImage.enabled = index % 2 == 0;
            m_NumText.text = data.roomId.ToString();
            m_NickNameText.text = data.playerName;
            // An empty player name gives a PLAY button; a named player gives VIEW.
            RefreshButtonView(string.IsNullOrEmpty(data.playerName));
            _roomId = data.roomId;
            _index = index;
            return true;
        }
        #endregion

        private Image[] GenImagePools(GameObject prefab, int num)
        {
            Image[] images = new Image[num];
            for (int i = 0; i < num; i++)
            {
                // Clones go under the same parent as the source and are reset to unit scale and
                // zero local position.
                GameObject go = GameObject.Instantiate(prefab, prefab.transform.parent);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                go.SetActive(true);
                images[i] = go.GetComponent<Image>();
            }
            return images;
        }
        /// <summary>
        /// One flag switches together the highlight image, the label and its color.
        /// </summary>
        private void RefreshButtonView(bool isPlay)
        {
            m_PlayBtnOnImage.enabled = isPlay;
            m_PlayBtnText.text = isPlay ? "PLAY" : "VIEW";
            m_PlayBtnText.color = isPlay ? m_ButtonPlayColor : m_ButtonViewColor;
        }
        #region Mono Basic
        private void OnDestroy()
        {
            if (m_PlayButton != null)
            {
                // Removes the listener that Start added, so the button no longer calls back into
                // this destroyed row.
                m_PlayButton.onClick.RemoveListener(OnButtonClick);
                m_PlayButton = null;
            }
            m_NumText = null;
            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_PlayButton = null;
        }

        void Start()
        {
            if (m_PlayButton != null)
            {
                m_PlayButton.onClick.AddListener(OnButtonClick);
            }
        }
        #endregion

        private void RefreshSpriteImage(GameObject prefab, Sprite[] sprites)
        {
            // Passing true also returns inactive children, so images hidden earlier are reused
            // before any new ones are made.
            Image[] images = prefab.GetComponentsInChildren<Image>(true);
            if (sprites == null)
            {
                for (int i = 0; i < images.Length; i++)
                {
                    images[i].gameObject.SetActive(false);
                }
                return;
            }
            // Growing clones the first image, so at least one Image child must already exist. With
            // 3 images and 5 sprites, 2 clones are made and merged into a 5-element array.
            if (images.Length < sprites.Length)
            {
                Image[] newImages = GenImagePools(images[0].gameObject, sprites.Length - images.Length);
                Image[] oldImages = new Image[sprites.Length];
                images.CopyTo(oldImages, 0);
                newImages.CopyTo(oldImages, images.Length);
                images = oldImages;
            }
            // Images beyond the sprite count are hidden rather than destroyed; with 5 images and 2
            // sprites, 3 are hidden.
            for (int i = 0; i < images.Length; i++)
            {
                if (i < sprites.Length)
                {
                    images[i].sprite = sprites[i];
                    images[i].gameObject.SetActive(true);
                }
                else
                {
                    images[i].gameObject.SetActive(false);
                }
            }
        }

        private void OnButtonClick()
        {
            print("enter room : " + name);
            // click sound
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
            // The room id is sent as a string together with the UIRoomSlotMachine.GameCashCoveId
            // constant.
            Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(UIRoomSlotMachine.GameCashCoveId, _roomId.ToString(), -1L);
        }
    }

}

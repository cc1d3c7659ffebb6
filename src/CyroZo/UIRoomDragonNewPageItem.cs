/*
 * Draws one row of a room list and sends a request to enter that room when its button is pressed.
 * The page calls SetData for each visible row, and the row caches its index so a repeat call for
 * the same index does nothing. Each row shows the room number, the player's nickname and two
 * grouped score values. The button reads PLAY or VIEW depending on whether a player name is
 * present. The click handler is added in Start and removed in OnDestroy, and it uses the room ID
 * stored by the last redraw.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;
using Lorvivio;
using FenbeNex;
namespace CyroZo
{
    internal sealed class UIRoomDragonNewPageItem : MonoBehaviour
    {
        [SerializeField]
        private Text m_NumText;
        [SerializeField]
        private Text m_NickNameText;
        [SerializeField]
        private Text m_PlayBtnText;
        [SerializeField]
        private Text m_MinorText;
        [SerializeField]
        private Text m_MiniText;
        [SerializeField]
        private Image m_BkgImage;
        [SerializeField]
        private Image m_PlayBtnOnImage;
        [SerializeField]
        private Button m_PlayButton;
        [SerializeField]
        private GameObject m_MinorRoot;
        [SerializeField]
        private GameObject m_MiniRoot;
        [SerializeField]
        private Color m_ButtonPlayColor = Color.black;
        [SerializeField]
        private Color m_ButtonViewColor = Color.white;
        /// <summary>
        /// Starts at -1 so the first SetData call always draws, because list indices begin at 0.
        /// </summary>
        private int _index = -1;
        /// <summary>
        /// Stored by SetData and later used by OnPlayButtonClick as the room to enter.
        /// </summary>
        private int _roomId;

        public int Index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Returns false without refreshing when this row already shows the same index; the page
        /// sets Index to -1 whenever its list changes, so a changed room at the same index is
        /// redrawn. The object is activated either way.
        /// </summary>
        internal bool SetData(int index, UIRoomDragonNewPage.RoomInfo data)
        {
            // Activation happens before the early return, so a row that was hidden and reused for
            // the same index still becomes visible.
            this.gameObject.SetActive(true);
            if (this._index == index)
            {
                return false;
            }
            this.name = index.ToString();
            // Alternating stripes: index 0, 2, 4 show the background image and index 1, 3 hide it.
            this.m_BkgImage.enabled = ((index % 2 == 0) ? true : false);
            this.m_NumText.text = data.roomId.ToString();
            this.m_NickNameText.text = data.playerName;
            this.m_MinorText.text = CoinFormat.Grouped(data.minorScore);
            this.m_MiniText.text = CoinFormat.Grouped(data.miniScore);
            // A null or empty player name sets the button to PLAY with the highlight image on; any
            // name gives VIEW without it.
            this.SetPlayState(string.IsNullOrEmpty(data.playerName));
            this._roomId = data.roomId;
            // Saved last, so a row only counts as drawn for this index after every field is set.
            this._index = index;
            return true;
        }
        private void SetPlayState(bool canPlay)
        {
            this.m_PlayBtnOnImage.enabled = canPlay;
            // Both the label and its color depend on the flag, so PLAY and VIEW can be told apart
            // at a glance.
            this.m_PlayBtnText.text = ((!canPlay) ? "VIEW" : "PLAY");
            this.m_PlayBtnText.color = (canPlay ? this.m_ButtonPlayColor : this.m_ButtonViewColor);
        }
        private void OnPlayButtonClick()
        {
            MonoBehaviour.print("enter room : " + base.name);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
            // The room ID is sent as a string, together with the game's ID and a fixed -1
            // argument.
            Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(UIRoomSlotMachine.GameDragonId, this._roomId.ToString(), -1L);
        }

        private void Start()
        {
            if (this.m_PlayButton != null)
            {
                // The listener is added only when a button is assigned, so a row without one never
                // sends enter-room requests.
                this.m_PlayButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnPlayButtonClick));
            }
        }
        private void OnDestroy()
        {
            if (this.m_PlayButton != null)
            {
                this.m_PlayButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.OnPlayButtonClick));
                this.m_PlayButton = null;
            }
            this.m_NumText = null;
            this.m_PlayBtnText = null;
            this.m_BkgImage = null;
            this.m_PlayBtnOnImage = null;
            this.m_MinorRoot = null;
            this.m_MiniRoot = null;
            this.m_PlayButton = null;
        }
    }
}

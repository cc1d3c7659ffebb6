/*
 * Draws one row of a room list and sends a request to enter that row's room when its button is
 * pressed. Refresh fills the texts from a RoomInfo and stores the room id that OnPlayButtonClick
 * sends. Index records which list position the row shows, so a repeated refresh for the same
 * position can be skipped.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evrolia
{
	internal sealed class UIRoomDragonPageItem : MonoBehaviour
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
		private UnityEngine.UI.Button m_PlayButton;

		[SerializeField]
		private GameObject m_MinorRoot;

		[SerializeField]
		private GameObject m_MiniRoot;

		[SerializeField]
		private Color m_ButtonPlayColor = Color.black;

		[SerializeField]
		private Color m_ButtonViewColor = Color.white;

		private int _roomId;

		/// <summary>
		/// -1 means no index is shown yet, so the first Refresh with any other index draws the row.
		/// </summary>
		private int _index = -1;

		private void SetPlayState(bool canPlay)
		{
			m_PlayBtnOnImage.enabled = canPlay;
			// When canPlay is true, the highlight image is shown and the text reads PLAY in the
			// play colour. When it is false, the image is hidden and the text reads VIEW in the
			// view colour.
			m_PlayBtnText.text = ((!canPlay) ? "VIEW" : "PLAY");
			m_PlayBtnText.color = ((!canPlay) ? m_ButtonViewColor : m_ButtonPlayColor);
		}

		private void Start()
		{
			if (m_PlayButton != null)
			{
				m_PlayButton.onClick.AddListener(OnPlayButtonClick);
			}
		}

		public int Index
		{
			get
			{
				return _index;
			}
			set
			{
				_index = value;
			}
		}

		private void OnDestroy()
		{
			if (m_PlayButton != null)
			{
				// Removes the listener that Start added.
				m_PlayButton.onClick.RemoveListener(OnPlayButtonClick);
				m_PlayButton = null;
			}
			m_NumText = null;
			m_PlayBtnText = null;
			m_BkgImage = null;
			m_PlayBtnOnImage = null;
			m_MinorRoot = null;
			m_MiniRoot = null;
			m_PlayButton = null;
		}

		/// <summary>
		/// Returns false without touching any field when this row already shows the index; the
		/// page sets Index to -1 whenever its list changes, so a changed room at the same index is
		/// redrawn.
		/// </summary>
		internal bool Refresh(int index, UIRoomDragonPage.RoomInfo roomInfo)
		{
			// The row is activated even when it is not redrawn.
			base.gameObject.SetActive(true);
			if (_index == index)
			{
				return false;
			}
			// The object name becomes the index, which OnPlayButtonClick prints.
			base.name = index.ToString();
			// Only even rows show a background, giving alternating stripes: index 0 and 2 show it,
			// index 1 does not.
			m_BkgImage.enabled = ((index % 2 == 0) ? true : false);
			m_NumText.text = roomInfo.roomId.ToString();
			m_NickNameText.text = roomInfo.playerName;
			m_MinorText.text = global::CoinFormat.Grouped(roomInfo.MinorScore);
			m_MiniText.text = global::CoinFormat.Grouped(roomInfo.MiniScore);
			// A room with no player name can be played; an occupied one can only be viewed.
			SetPlayState(string.IsNullOrEmpty(roomInfo.playerName));
			_roomId = roomInfo.roomId;
			_index = index;
			return true;
		}

		private void OnPlayButtonClick()
		{
			UnityEngine.MonoBehaviour.print("enter room : " + base.name);
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			// Enters the room by the id stored in the last Refresh, sent as a string together with
			// -1.
			Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(global::UIRoomSlotMachine.GameDragonId, _roomId.ToString(), -1L);
		}
	}
}

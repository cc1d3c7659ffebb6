/*
 * Room-list page for game id "21". It reuses the Game20 deluxe room page and overrides only the
 * network hooks. A room-list broadcast arrives in OnGameBroadcast, which rebuilds the room-type
 * buttons, clears the search field, converts the received room units into the base page's Data
 * records through _setRoomInfo, and updates the shown money. CS_QUERY_ROOMLIST requests rooms of
 * the type last stored in _iRoomTypeIndex, so the type set by a broadcast drives later refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using ClientProto;
using Game20;

namespace Game21
{
	internal sealed class UIRoomBirdsPartyPage : Game20.UIRoomSDDeluxePage
	{
		protected override void OnEnterButtonClicked(int moneyType)
		{
			Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(21.ToString(), moneyType.ToString(), -1L);
		}

		private void _addRoomInfoLst(Game20.UIRoomSDDeluxePage.Data roomInfo)
		{
			_roomInfoShowLst.Add(roomInfo);
		}

		/// <summary>
		/// Lazily builds the three lists on first use, then rebuilds the shown rooms from scratch;
		/// a null array leaves both room lists empty before ResetSortItem runs.
		/// </summary>
		private void _setRoomInfo(BirdsPartyProto.RoomUnit[] roomInfo)
		{
			if (_roomInfoShowLst == null)
			{
				_roomInfoShowLst = new List<Game20.UIRoomSDDeluxePage.Data>();
			}
			if (_roomInfobothLst == null)
			{
				_roomInfobothLst = new List<Game20.UIRoomSDDeluxePage.Data>();
			}
			if (_roomInfoItemLst == null)
			{
				_roomInfoItemLst = new List<Game20.UIRoomSDDeluxePageItem>();
				// The item lists are filled only on the first call. m_DataItems must already be
				// assigned here, while a null m_DataItemsV just leaves _roomInfoItemLstV empty.
				for (int i = 0; i < m_DataItems.Length; i++)
				{
					_roomInfoItemLst.Add(m_DataItems[i]);
				}
			}
			if (_roomInfoItemLstV == null)
			{
				_roomInfoItemLstV = new List<Game20.UIRoomSDDeluxePageItem>();
				if (m_DataItemsV != null)
				{
					for (int i = 0; i < m_DataItemsV.Length; i++)
					{
						_roomInfoItemLstV.Add(m_DataItemsV[i]);
					}
				}
			}
			_roomInfoShowLst.Clear();
			_roomInfobothLst.Clear();
			if (roomInfo != null)
			{
				for (int i = 0; i < roomInfo.Length; i++)
				{
					// Each unit contributes only its id, player name and playable flag. An array
					// of three rooms gives three Data records in both lists.
					Game20.UIRoomSDDeluxePage.Data item = new Game20.UIRoomSDDeluxePage.Data();
					item.roomId = roomInfo[i].roomId;
					item.playerName = roomInfo[i].playerName;
					item.isCanPlay = roomInfo[i].bIsCanPlay;
					_roomInfobothLst.Add(item);
				}
			}
			_roomInfobothLst.ForEach(_addRoomInfoLst);
			ResetSortItem();
		}

		/// <summary>
		/// objdata must be a BirdsRoomListEvent or the cast throws. The room type is stored before
		/// the type list is used, so the type search compares against the new value.
		/// </summary>
		protected override void OnGameBroadcast(int msgid, object objdata)
		{
			BirdsRoomListEvent sC_RcvNetData = (BirdsRoomListEvent)objdata;
			BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST pq = sC_RcvNetData.roomList;
			ResetSortButtonTransForm();
			_iRoomTypeIndex = pq.roomType;
			int index = 0;
			if (pq.roomTypeList != null)
			{
				InitRoomTypeButtons(pq.roomTypeList);
				for (int i = 0; i < pq.roomTypeList.Length; i++)
				{
					if (pq.roomTypeList[i] == _iRoomTypeIndex)
					{
						index = i;
						break;
					}
				}
			}
			// Runs after InitRoomTypeButtons has used the type list, when one was sent, so the
			// update sees both the new buttons and the new room type.
			UpdateRoomTypeButtons();
			SetSearchInputFieldStr(string.Empty);
			_setRoomInfo(pq.roomList);
			UpdateUserMoney(sC_RcvNetData.roomList.showJetton);
			Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
			// A non-empty server message is passed to a tips page with 2f as the second argument.
			// If no page or UITipsPage component is found, the message is dropped.
			if (!string.IsNullOrEmpty(pq.willShowMessage))
			{
				GameObject preTipsPage = PageManager.bax(PageManager.zx(), false);
				if (preTipsPage != null)
				{
					UITipsPage component = preTipsPage.GetComponent<UITipsPage>();
					if ((bool)component)
					{
						component.SetContent(pq.willShowMessage, 2f);
					}
				}
			}
		}

		public UIRoomBirdsPartyPage()
		{
		}

		protected override void CS_QUERY_ROOMLIST()
		{
			Singleton<LobbyManager>.GetInstance().RequestRoomList(21.ToString(), _iRoomTypeIndex);
		}

		protected override void QueryGlobalJackpot()
		{
			// Builds a lobby command for game id "21" and sends it as JSON through NetWorkManager.
			// The reply is not handled in this class.
			CS_CMD_LOBBY_WORD_GAME cS_CMD_LOBBY_WORD_GAME = new CS_CMD_LOBBY_WORD_GAME
			{
				cmd = 109,
				body = new CS_CMD_LOBBY_WORD_GAME_body
				{
					gameId = 21.ToString()
				}
			};
			string body_str = JsonUtility.ToJson(cS_CMD_LOBBY_WORD_GAME);
			NetWorkManager.Send(body_str, false);
		}
	}
}

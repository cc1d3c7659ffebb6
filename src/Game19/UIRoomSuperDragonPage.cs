/*
 * Runs the room list for the dragon slot game. A room-list broadcast resets sorting, stores the
 * room type, refreshes the type buttons and search field, copies each server room unit into a Data
 * entry, then updates the balance and any pending notice. Entering a room, refreshing the list and
 * querying the jackpot each send a request tagged with the game's id. The item subclass only adds
 * alternating row backgrounds.
 */
using DG.Tweening;
using SuperDragonProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game20;

namespace Game19
{
    internal sealed class UIRoomSuperDragonPage : UIRoomSDDeluxePage
    {   
        protected override void OnEnterButtonClicked(int OptIndex)
        {
            Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(UIRoomSlotMachine.GameSuperDragonId, OptIndex.ToString(), -1);
        }
      
        /// <summary>
        /// The lists are created lazily, once. The item lists copy the serialized arrays only on
        /// that first call, so later calls reuse them. The vertical list stays empty when
        /// m_DataItemsV is null.
        /// </summary>
        private void SetRoomList(SuperDragonProto.RoomUnit[] roomUnit)
        {
            if (_roomInfoShowLst == null)
            {
                _roomInfoShowLst = new List<Data>();
            }
            if (_roomInfobothLst == null)
            {
                _roomInfobothLst = new List<Data>();
            }
            if (_roomInfoItemLst == null)
            {
                _roomInfoItemLst = new List<UIRoomSDDeluxePageItem>();
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                }
            }
            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomSDDeluxePageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; i++)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                    }
                }        
            }

            // Both data lists are cleared before refilling so entries from an earlier broadcast do
            // not pile up. A null roomUnit leaves both empty, and ResetSortItem still runs.
            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();
            if (roomUnit != null)
            {
                for (int i = 0; i < roomUnit.Length; i++)
                {
                    var _data = new Data();
                    _data.roomId = roomUnit[i].roomId;
                    _data.playerName = roomUnit[i].playerName;
                    _data.isCanPlay = roomUnit[i].bIsCanPlay;
                    _roomInfobothLst.Add(_data);
                }
            }

            // Every entry is copied to the shown list with no filtering. For example, 5 room units
            // give 5 shown entries.
            _roomInfobothLst.ForEach(AddShowRoom);//动态设置物体列表
            ResetSortItem();
        }

        /// <summary>
        /// Adds the specified room to the shown list.
        /// </summary>
        /// <param name="v">The v.</param>
        private void AddShowRoom(Data v)
        {
            _roomInfoShowLst.Add(v);
        }

        public UIRoomSuperDragonPage()
        { }

        protected override void OnGameBroadcast(int row, object __data)
        {
            // The cast assumes the payload is a SuperDragonRoomListEvent; any other type throws
            // InvalidCastException.
            SuperDragonRoomListEvent packet = (SuperDragonRoomListEvent)__data;
            SC_SUBS_QUERY_ROOMLIST roomData = packet.roomList;

            //房间列表
            ResetSortButtonTransForm();
            //当前房间等级
            _iRoomTypeIndex = roomData.roomType;
            // When roomTypeList is null the existing type buttons are kept, but
            // UpdateRoomTypeButtons below still runs with the new _iRoomTypeIndex.
            if (roomData.roomTypeList != null)
            {
                InitRoomTypeButtons(roomData.roomTypeList);
            }
            //刷新页面      
            UpdateRoomTypeButtons();
            SetSearchInputFieldStr(string.Empty);
            //设置显示值
            SetRoomList(roomData.roomList);
            UpdateUserMoney(packet.roomList.showJetton);

            //刷新老虎机房间自动补位倒计时
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
            // The notice shows for 2 seconds only when the message is non-empty. If the page or
            // its UITipsPage component is missing, the message is dropped.
            if (!string.IsNullOrEmpty(roomData.willShowMessage))
            {
                var NoticeTips = PageManager.bax(PageManager.zx(), false);
                if (NoticeTips != null)
                {
                    UITipsPage TipUI = NoticeTips.GetComponent<UITipsPage>();
                    if (TipUI)
                    {
                        TipUI.SetContent(roomData.willShowMessage, 2.0f);
                    }
                }
            }

        }

        /// <summary>
        /// Uses _iRoomTypeIndex, which the last room-list broadcast sets, so the refresh asks for
        /// the room type currently shown.
        /// </summary>
        protected override void CS_QUERY_ROOMLIST()
        {
            Singleton<LobbyManager>.GetInstance().RequestRoomList(UIRoomSlotMachine.GameSuperDragonId, _iRoomTypeIndex);
        }

        protected override void QueryGlobalJackpot()
        {
            // Command 109 asks the lobby server about the dragon game.
            ClientProto.CS_CMD_LOBBY_WORD_GAME pk = new ClientProto.CS_CMD_LOBBY_WORD_GAME();
            pk.cmd = 109;
            pk.body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body();
            pk.body.gameId = UIRoomSlotMachine.GameSuperDragonId;
            string content = JsonUtility.ToJson(pk);
            NetWorkManager.Send(content, false);
        }
    }

    internal class UIRoomSuperDragonPageItem : UIRoomSDDeluxePageItem
    {
        public UIRoomSuperDragonPageItem()
        { }

        /// <summary>
        /// Sets the item and shows the background on even rows.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="name">The name.</param>
        /// <returns>bool.</returns>
        internal override bool Init(int row, int column, string name)
        {
            bool bRet = base.Init(row, column, name);
            // Even rows show the background: rows 0 and 2 do, rows 1 and 3 do not. A negative odd
            // row gives -1 and is also hidden.
            m_BkgImage.enabled = (row % 2) == 0 ? true : false;

            return bRet;
        }
    }
}

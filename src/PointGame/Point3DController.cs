/*
 * Drives a Unity 3D card table view made of per-seat cards, player panels and two chip stacks per
 * seat, plus shared pool chip stacks, a row of face-down mid cards and a dealer marker. Init (or
 * InitTable) has to run first. It reads one row of RootForPointGame.mSetOpenSet to pick which
 * scene items are live and packs them into slot-indexed arrays that every other method then uses.
 * Incoming chair ids pass through IsSetValidChairId, which range-checks them and turns them into
 * slots through _chair2ItemMap; SetLocalChairOffset rotates that map. GetHeapCount splits a chip
 * amount into heaps of chip meshes, and many public methods are thin aliases that forward to one
 * worker.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Linq;
using System;
using DG.Tweening;

namespace PointGame
{
    /// <summary>
    /// The serialized arrays share one item index per physical seat. m_CardItems[i],
    /// m_PlayerInfoItems[i], m_PlayerChipsItems[i] and m_SendChipsItems[i] are the pieces of seat
    /// item i, and Init keeps them together by reading the same itemIndex from each.
    /// </summary>
    internal sealed class Point3DController : MonoBehaviour
    {
        /// <summary>
        /// Seat card holders in scene order. Its length sets how many items Init scans, so the
        /// other per-seat arrays need at least this many entries.
        /// </summary>
        [SerializeField]
        Point3DCard[] m_CardItems;

        #region Table Content Option
        /// <summary>
        /// Its position is the spot that cards gather to when they are turned down into the middle
        /// pile.
        /// </summary>
        [SerializeField]
        Transform m_MidCardTF;
        /// <summary>
        /// Each seat item's own chip stack, which is the source of the chips when a seat bets.
        /// </summary>
        [SerializeField]
        Point3DChips[] m_PlayerChipsItems;
        /// <summary>
        /// Each seat item's bet stack. Chips fly into it when the seat bets and out of it when a
        /// pool collects them.
        /// </summary>
        [SerializeField]
        Point3DChips[] m_SendChipsItems;
        /// <summary>
        /// Pool stacks in the middle. Methods that take a pool index accept only 0 to 2, through
        /// IsValidPoolIndex.
        /// </summary>
        [SerializeField]
        Point3DChips[] m_PoolChipsItems;
        /// <summary>
        /// Seat panels by item index. They also give the dealer-mark position that SetDealerChair
        /// moves to.
        /// </summary>
        [HeaderAttribute("Chair")]
        [SerializeField]
        Point3DPlayerInfo[] m_PlayerInfoItems;

        /// <summary>
        /// Pool total text, written by both Sync_deskchips and m_PlayerInfoView_SetUserGold.
        /// </summary>
        [HeaderAttribute("Text In Table")]
        [SerializeField]
        TextMesh m_TableChipPoolCountText;

        /// <summary>
        /// Dealer marker moved by SetDealerChair.
        /// </summary>
        [HeaderAttribute("D in table")]
        [SerializeField]
        GameObject m_DGo;
        /// <summary>
        /// Face-down cards shown in the middle. Only the first capacity × 4 may be shown, and
        /// _curFakeCardInMidShowCount tracks how many of those are on.
        /// </summary>
        [SerializeField]
        GameObject[] m_FakeCardInMid;

        /// <summary>
        /// Indexed by the packed value from GetCardMeshByCardValue. An index past the end is
        /// clamped to the last entry.
        /// </summary>
        [HeaderAttribute("Card")]
        [SerializeField]
        Mesh[] m_CardMesh = new Mesh[1];

        /// <summary>
        /// Chip meshes, one for each entry of _CHIPS_FIXED_VALUE_ at the same index, picked by
        /// GetHeapCount.
        /// </summary>
        [HeaderAttribute("Chips")]
        [SerializeField]
        Mesh[] m_ChipsMesh = new Mesh[1];

        /// <summary>
        /// GetPointMaterial returns the red material for a total of 9 and the green one for any
        /// other total.
        /// </summary>
        [HeaderAttribute("Card point in table")]
        [SerializeField]
        Material m_RedMaterial;
        [SerializeField]
        Material m_GreenMaterial;
        #endregion
        /// <summary>
        /// Time step between seats when cards are dealt with animation. Seat i waits i × 0.25, and
        /// the full spread is 0.25 times the number of seats.
        /// </summary>
        float _CARD_INTERVALS_ = 0.25f;

        /// <summary>
        /// Chip values rising in 1-2-5 steps. GetHeapCount relies on the ascending order and reads
        /// m_ChipsMesh with the same index.
        /// </summary>
        internal long[] _CHIPS_FIXED_VALUE_ = new long[33] { 1L, 2L, 5L, 10L, 20L, 50L, 100L, 200L, 500L, 1000L, 2000L,
            5000L, 10000L, 20000L, 50000L, 100000L, 200000L,
            500000L, 1000000L, 2000000L, 5000000L, 10000000L, 20000000L,
    50000000L, 100000000L, 200000000L, 500000000L, 1000000000L, 2000000000L,
    5000000000L, 10000000000L, 20000000000L, 50000000000L};
        /// <summary>
        /// Ceilings of the three heaps a chip amount is split into, smallest first. Its length also
        /// sets how many stack-top positions the fly methods request.
        /// </summary>
        internal long[] _CHIPS_HEAP_CLIP_ = new long[3] { 100000, 100000000, 100000000000 };


        /// <summary>
        /// Card holder per slot, packed from the open items in scan order.
        /// </summary>
        Point3DCard[] _playerCardByChairId;
        /// <summary>
        /// Pairs one seat's own stack with its bet stack, so both are set up and stopped together.
        /// </summary>
        struct Chips
        {
            internal Point3DChips _playerChip;
            internal Point3DChips _sendChip;

            internal void Init(Point3DController parent)
            {
                _playerChip.Init(parent);
                _sendChip.Init(parent);
            }
        }
        /// <summary>
        /// Indexed by slot, like _playerInfo and _playerCardByChairId. A non-null value also marks
        /// that Init already ran, which makes later Init and InitTable calls return early.
        /// </summary>
        Chips[] _playerChips;
        Point3DChips[] _tableChips;
        Point3DPlayerInfo[] _playerInfo;
        /// <summary>
        /// Slots in the order they first asked for a place in the middle pile. A slot's position
        /// here is the pile index its cards use when gathered.
        /// </summary>
        List<int> _midCardIndexLst = new List<int>();

        int _curFakeCardInMidShowCount;
        /// <summary>
        /// Set to capacity × 4, and only by Init and InitTable.
        /// </summary>
        int _curFakeCardInMidMaxCount;
        int _curDIndex;
        int _tableMaxCapacity;

        /// <summary>
        /// Maps an incoming chair id to a slot. It is identity after Init and rotated by
        /// SetLocalChairOffset.
        /// </summary>
        int[] _chair2ItemMap;
        /// <summary>
        /// Dealer-marker move still running, kept so that a new move can kill it first.
        /// </summary>
        DG.Tweening.Tweener _dFlyTw = null;

        #region openSet
        /// <summary>
        /// Same steps as Init. The chair argument, 0 to 7, is both the seat capacity and the row of
        /// RootForPointGame.mSetOpenSet that is read; a value of 1 in that row marks an item as
        /// live. Example: chair 4 makes four slots and allows 16 fake mid cards. The method runs
        /// once; after _playerChips is set, further calls return early.
        /// </summary>
        internal void InitTable(int chair)
        {
            if (chair < 0 || chair > 7)
            {
                return;
            }
            if (m_CardItems == null)
                return;
            if (_playerChips != null)
                return;

            Debug.Log("-----------------init now-------------" + chair + " " + Time.time);
            _tableMaxCapacity = chair;
            _curFakeCardInMidMaxCount = _tableMaxCapacity * 4;
            // Fake cards past the allowed count are turned off here. The show methods stop at the
            // limit, so these stay off.
            for (int i = _curFakeCardInMidMaxCount; i < m_FakeCardInMid.Length; i++)
            {
                m_FakeCardInMid[i].SetActive(false);
            }
            _playerInfo = new Point3DPlayerInfo[_tableMaxCapacity];
            _playerCardByChairId = new Point3DCard[_tableMaxCapacity];
            _chair2ItemMap = new int[_tableMaxCapacity];
            _playerChips = new Chips[_tableMaxCapacity];

            int index = 0;
            int isOpen = 0;
            // Live items are packed in order: the n-th item marked open becomes slot n, so slot
            // and item index differ once an earlier item is closed. Example: a row of 1, 0, 1
            // gives slot 0 = item 0 and slot 1 = item 2.
            for (int itemIndex = 0; itemIndex < m_CardItems.Length; ++itemIndex)
            {
                isOpen = RootForPointGame.mSetOpenSet[chair, itemIndex];
                if (isOpen == 1)
                {
                    _playerCardByChairId[index] = m_CardItems[itemIndex];
                    _playerCardByChairId[index].Init(index, this);
                    _playerCardByChairId[index].ShowSelf();
                    // The chair map starts as identity. SetLocalChairOffset rotates it later.
                    _chair2ItemMap[index] = index;

                    _playerInfo[index] = m_PlayerInfoItems[itemIndex];

                    _playerChips[index]._playerChip = m_PlayerChipsItems[itemIndex];
                    _playerChips[index]._sendChip = m_SendChipsItems[itemIndex];
                    _playerChips[index].Init(this);
                    index++;
                }
                else
                {  //there clear all!
                    m_CardItems[itemIndex].TurnCardsDown();
                    m_PlayerInfoItems[itemIndex].ClearPlayer();
                    m_PlayerChipsItems[itemIndex].Hide();
                    m_SendChipsItems[itemIndex].Hide();
                }
            }

            // Pool stacks are copied over whole, not filtered by the open set.
            _tableChips = new Point3DChips[m_PoolChipsItems.Length];
            for (int i = 0; i < m_PoolChipsItems.Length; i++)
            {
                _tableChips[i] = m_PoolChipsItems[i];
                _tableChips[i].Init(this);
            }
            // Gathers every live seat's cards into the middle pile without delay, which gives each
            // slot its place in _midCardIndexLst.
            HideMidCards(false);
        }

        /// <summary>
        /// Rebuilds the slot arrays for a new capacity without the once-only guard, and also shows
        /// each live seat's cards, panel and stacks. It leaves _tableChips, _midCardIndexLst, the
        /// fake-card limit and _curFakeCardInMidShowCount as they are. It resets _chair2ItemMap to
        /// identity, so any rotation from SetLocalChairOffset has to be applied again afterwards.
        /// </summary>
        internal void ChangeVisableCard(int chair)
        {
            if (chair < 0 || chair > 7)
            {
                return;
            }
            if (m_CardItems == null)
                return;

            _tableMaxCapacity = chair;
            _playerInfo = new Point3DPlayerInfo[_tableMaxCapacity];
            _playerCardByChairId = new Point3DCard[_tableMaxCapacity];
            _chair2ItemMap = new int[_tableMaxCapacity];
            _playerChips = new Chips[_tableMaxCapacity];

            int index = 0;
            int isOpen = 0;
            for (int itemIndex = 0; itemIndex < m_CardItems.Length; ++itemIndex)
            {
                isOpen = RootForPointGame.mSetOpenSet[chair, itemIndex];
                if (isOpen == 1)
                {
                    _playerCardByChairId[index] = m_CardItems[itemIndex];
                    _playerCardByChairId[index].Init(index, this);
                    _playerCardByChairId[index].ShowCards();
                    _playerCardByChairId[index].ShowSelf();
                    _chair2ItemMap[index] = index;

                    _playerInfo[index] = m_PlayerInfoItems[itemIndex];
                    _playerInfo[index].Show();

                    _playerChips[index]._playerChip = m_PlayerChipsItems[itemIndex];
                    _playerChips[index]._playerChip.Show();
                    _playerChips[index]._sendChip = m_SendChipsItems[itemIndex];
                    _playerChips[index]._sendChip.Show();
                    _playerChips[index].Init(this);
                    index++;
                }
                else
                {  //there clear all!
                    m_CardItems[itemIndex].TurnCardsDown();
                    m_PlayerInfoItems[itemIndex].ClearPlayer();
                    m_PlayerChipsItems[itemIndex].Hide();
                    m_SendChipsItems[itemIndex].Hide();
                }
            }
            HideMidCards(false);
        }

        internal void RebuildVisibleSeats(int chair)
        {
            ChangeVisableCard(chair);
        }

        #endregion

        /// <summary>
        /// Same steps as InitTable.
        /// </summary>
        internal void Init(int chair)
        {
            if (chair < 0 || chair > 7)
            {
                return;
            }
            if (m_CardItems == null)
                return;
            if (_playerChips != null)
                return;

            Debug.Log("-----------------init now-------------" + chair + " " + Time.time);
            _tableMaxCapacity = chair;
            _curFakeCardInMidMaxCount = _tableMaxCapacity * 4;
            for (int i = _curFakeCardInMidMaxCount; i < m_FakeCardInMid.Length; i++)
            {
                m_FakeCardInMid[i].SetActive(false);
            }
            _playerInfo = new Point3DPlayerInfo[_tableMaxCapacity];
            _playerCardByChairId = new Point3DCard[_tableMaxCapacity];
            _chair2ItemMap = new int[_tableMaxCapacity];
            _playerChips = new Chips[_tableMaxCapacity];

            int index = 0;
            int isOpen = 0;
            for (int itemIndex = 0; itemIndex < m_CardItems.Length; ++itemIndex)
            {
                isOpen = RootForPointGame.mSetOpenSet[chair, itemIndex];
                if (isOpen == 1)
                {
                    _playerCardByChairId[index] = m_CardItems[itemIndex];
                    _playerCardByChairId[index].Init(index, this);
                    _playerCardByChairId[index].ShowSelf();
                    _chair2ItemMap[index] = index;

                    _playerInfo[index] = m_PlayerInfoItems[itemIndex];

                    _playerChips[index]._playerChip = m_PlayerChipsItems[itemIndex];
                    _playerChips[index]._sendChip = m_SendChipsItems[itemIndex];
                    _playerChips[index].Init(this);
                    index++;
                }
                else
                {  //there clear all!
                    m_CardItems[itemIndex].TurnCardsDown();
                    m_PlayerInfoItems[itemIndex].ClearPlayer();
                    m_PlayerChipsItems[itemIndex].Hide();
                    m_SendChipsItems[itemIndex].Hide();
                }
            }

            _tableChips = new Point3DChips[m_PoolChipsItems.Length];
            for (int i = 0; i < m_PoolChipsItems.Length; i++)
            {
                _tableChips[i] = m_PoolChipsItems[i];
                _tableChips[i].Init(this);
            }
            HideMidCards(false);
        }

        /// <summary>
        /// Returns the slot's place in the middle pile, appending the slot at the end when it has
        /// none. Example: with the list [2, 0], slot 0 gets 1, while slot 3 is added and gets 2.
        /// </summary>
        int GetIndexInCardsInMid(int chair)
        {
            int index = _midCardIndexLst.IndexOf(chair);
            if (index == -1)
            {
                index = _midCardIndexLst.Count;
                _midCardIndexLst.Add(chair);
            }
            return index;
        }


        /// <summary>
        /// Drops a slot from the middle-pile order. Slots after it move up one place, so their next
        /// lookup returns a smaller index.
        /// </summary>
        void RemoveCard2Mid(int chairID)
        {
            if (_midCardIndexLst.Contains(chairID))
                _midCardIndexLst.Remove(chairID);
        }

        /// <summary>
        /// Accepts a chair id from 0 to capacity − 1 and rewrites it in place into its slot through
        /// _chair2ItemMap. Callers that need the raw id afterwards copy it before the call.
        /// Example: after SetLocalChairOffset(1) with capacity 4, chair 3 becomes slot 0.
        /// </summary>
        bool IsSetValidChairId(ref int realId)
        {
            if (realId < 0 || realId >= _tableMaxCapacity)
            {
                return false;
            }
            realId = _chair2ItemMap[realId];
            return true;
        }

        /// <summary>
        /// Accepts pool indexes 0 to 2 only. It does not look at the length of _tableChips.
        /// </summary>
        bool IsValidPoolIndex(int index)
        {
            if (index < 0 || index >= 3)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rotates the map so that entry k holds (k + selfChair) mod capacity. Example: capacity 4
        /// and selfChair 1 give [1, 2, 3, 0].
        /// </summary>
        internal void SetLocalChairOffset(int selfChair)
        {
            int index = 0;
            for (int i = selfChair; i < _tableMaxCapacity; i++)
            {
                _chair2ItemMap[index] = i;
                index++;
            }
            for (int i = 0; i < selfChair; i++)
            {
                _chair2ItemMap[index] = i;
                index++;
            }
            // Logs the map as a dash-separated list so the rotation can be checked.
            string log = string.Empty;
            for (int i = 0; i < _chair2ItemMap.Length; i++)
            {
                log = log + _chair2ItemMap[i].ToString() + " - ";
            }
            Debug.Log(log);
        }

        internal void RotateChairMap(int selfChair)
        {
            SetLocalChairOffset(selfChair);
        }

        /// <summary>
        /// For each slot, asks the card holder to lay its cards down at its middle-pile place. When
        /// TrySettingCardsDown returns true, the slot leaves the pile order, so later slots get
        /// lower places. Works on slots directly, without the chair map.
        /// </summary>
        internal void ResetCardToMid()
        {
            for (int i = 0; i < _playerCardByChairId.Length; i++)
            {
                int midCardIndex = GetIndexInCardsInMid(i);
                if (_playerCardByChairId[i].TrySettingCardsDown(midCardIndex, m_MidCardTF.position))
                {
                    RemoveCard2Mid(i);
                }
            }
        }

        internal void RegatherCards()
        {
            ResetCardToMid();
        }

        /// <summary>
        /// Gathers every slot's cards at the slot's pile place and passes isDelay through. Does
        /// nothing before Init.
        /// </summary>
        internal void HideMidCards(bool isDelay)
        {
            if (_playerCardByChairId != null)
            {
                int midCardIndex = 0;
                for (int i = 0; i < _playerCardByChairId.Length; i++)
                {
                    midCardIndex = GetIndexInCardsInMid(i);
                    _playerCardByChairId[i].TurnBottomCardsUp(midCardIndex, m_MidCardTF.position, isDelay);
                }
            }
        }

        internal void HideAllCardsToMid(bool isDelay)
        {
            HideMidCards(isDelay);
        }

        /// <summary>
        /// Maps a bet state to the chip label shown on the bet stack. All-in, bet and raise share
        /// RIASE, and any state not listed falls back to BIG_BLIND.
        /// </summary>
        private JetType ToJetType(enTPBetState state)
        {
            JetType jet = JetType.BIG_BLIND;
            switch (state)
            {
                case enTPBetState.enTPBetState_ALLIN:
                case enTPBetState.enTPBetState_BET:
                case enTPBetState.enTPBetState_RAISE:
                    jet = JetType.RIASE;
                    break;
                case enTPBetState.enTPBetState_BIGBLIND:
                    jet = JetType.BIG_BLIND;
                    break;
                case enTPBetState.enTPBetState_SMALLBLIND:
                    jet = JetType.MIN_BLIND;
                    break;
                case enTPBetState.enTPBetState_CHECK:
                    jet = JetType.CHECK;
                    break;
                case enTPBetState.enTPBetState_CALL:
                    jet = JetType.CALL;
                    break;
                case enTPBetState.enTPBetState_FOLD:
                    jet = JetType.FOLD;
                    break;
            }
            return jet;
        }

        /// <summary>
        /// Puts a seat back to its start. The money goes to the bet stack and the cards to the
        /// middle pile, the own stack is emptied, and the panel is reset with the raw chair id and
        /// dimmed.
        /// </summary>
        internal void SendStartPos(int userChairId, long money)
        {
            int oldUserChairIndex = userChairId;
            // Called with the raw chair because SendJettonToSendZone does its own check and
            // mapping. The local copy is mapped only after this call.
            SendJettonToSendZone(JetType.NONE, userChairId, money);
            if (!IsSetValidChairId(ref userChairId))
            {
                return;
            }

            _playerCardByChairId[userChairId].TurnBottomCardsUp(GetIndexInCardsInMid(userChairId), m_MidCardTF.position, false);
            _playerChips[userChairId]._playerChip.ResetChips();
            _playerInfo[userChairId].Init(oldUserChairIndex);
            _playerInfo[userChairId].ShowBlackMask(true);
        }

        internal void ResetPlayerToStart(int userChairId, long money)
        {
            SendStartPos(userChairId, money);
        }

        internal void SendFlySelfChips(enTPBetState jetton, int userChairId, long money)
        {
            SendJettonToSendZone(ToJetType(jetton), userChairId, money);
        }

        internal void SyncBetJetton(enTPBetState jetton, int userChairId, long money)
        {
            SendFlySelfChips(jetton, userChairId, money);
        }

        /// <summary>
        /// Stops both stacks of the seat from flying, then rebuilds the bet stack for money with
        /// the given label.
        /// </summary>
        internal void SendJettonToSendZone(JetType jetton, int chair, long money)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            m_PlayerChips_Clear(chair);
            _playerChips[chair]._sendChip.UpdateChips(jetton, money);
        }

        internal void PlaceSendJetton(JetType jetton, int chair, long money)
        {
            SendJettonToSendZone(jetton, chair, money);
        }

        /// <summary>
        /// Sets the status of one seat's panel. An id outside the capacity is ignored.
        /// </summary>
        internal void m_TableSetChairState(int di, DominoProto.ChairStatus vaj)
        {
            if (!IsSetValidChairId(ref di))
            {
                return;
            }
            _playerInfo[di].SetChairStatus(vaj);
        }

        internal void SetChairStatus(int di, DominoProto.ChairStatus vaj)
        {
            m_TableSetChairState(di, vaj);
        }

        /// <summary>
        /// Applies the mode to every live seat's panel.
        /// </summary>
        internal void SetTableState(enPlayerMode state)
        {
            for (int i = 0; i < _playerInfo.Length; i++)
            {
                _playerInfo[i].SetPlayerMode(state);
            }
        }

        internal void ApplyTableState(enPlayerMode state)
        {
            SetTableState(state);
        }

        /// <summary>
        /// Clears the dim mask on the acting seat's panel; other seats keep theirs.
        /// </summary>
        internal void ShowPlayerTurn(int chair)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerInfo[chair].ShowBlackMask(false);
        }

        internal void HighlightPlayerTurn(int chair)
        {
            ShowPlayerTurn(chair);
        }

        /// <summary>
        /// Starts the seat's head countdown and stops every other one, so only the acting seat
        /// shows a running bar.
        /// </summary>
        internal void ShowProgressbar(int chair, int leftTime, int totalTime)
        {
            // Runs before the chair check, so an invalid chair still stops every bar.
            StopWaitBar();
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerInfo[chair].StartCountDown(leftTime, totalTime);
        }

        internal void StopWaitBar()
        {
            for (int i = 0; i < _playerInfo.Length; i++)
            {
                _playerInfo[i].StopCountDown();
            }
        }

        internal void StopBalanceEffect(int chair)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerCardByChairId[chair].Disable();
        }

        /// <summary>
        /// Sets the seat's panel chip figure to value.
        /// </summary>
        internal void ZhuaniPlayer(int chair, int chouma, int value)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerInfo[chair].SetChip(value);
        }

        internal void ShowGrabBet(int chair, int chouma, int value)
        {
            ZhuaniPlayer(chair, chouma, value);
        }

        /// <summary>
        /// Lowers the count of shown fake mid cards by c, not below 0, turning cards off from the
        /// top down. Example: with 10 shown and c = 3, cards 9, 8 and 7 go off and the count
        /// becomes 7. The loop stops at the first index past the limit or the array, but the count
        /// is still set.
        /// </summary>
        internal void SetShowFakeMidCardCount(int c)
        {
            if (m_FakeCardInMid == null)
                return;
            int nextShowCount = _curFakeCardInMidShowCount - c;
            if (nextShowCount < 0)
                nextShowCount = 0;
            for (int i = _curFakeCardInMidShowCount - 1; i >= nextShowCount; i--)
            {
                if (i >= _curFakeCardInMidMaxCount || i < 0 || i >= m_FakeCardInMid.Length)
                {
                    break;
                }
                m_FakeCardInMid[i].SetActive(false);
            }
            _curFakeCardInMidShowCount = nextShowCount;
        }

        internal void HideFakeMidCards(int c)
        {
            SetShowFakeMidCardCount(c);
        }

        /// <summary>
        /// Raises the count of shown fake cards by c, capped at capacity × 4. It turns cards on
        /// from one below the old count up to two below the new one. Example: from 0 with c = 4,
        /// cards 0 to 2 go on and the count becomes 4; a next call with c = 4 turns on 3 to 6 and
        /// sets the count to 8.
        /// </summary>
        internal void AddShowFakeMidCardCount(int c)
        {
            if (m_FakeCardInMid == null)
                return;
            int nextShowCount = _curFakeCardInMidShowCount + c;
            if (nextShowCount > _curFakeCardInMidMaxCount)
                nextShowCount = _curFakeCardInMidMaxCount;
            int start = Mathf.Clamp(_curFakeCardInMidShowCount - 1, 0, _curFakeCardInMidMaxCount);
            for (int i = start; i < nextShowCount - 1; i++)
            {
                if (i >= _curFakeCardInMidMaxCount || i < 0 || i >= m_FakeCardInMid.Length)
                {
                    break;
                }
                m_FakeCardInMid[i].SetActive(true);
            }
            _curFakeCardInMidShowCount = nextShowCount;
        }

        internal void ShowMoreFakeMidCards(int c)
        {
            AddShowFakeMidCardCount(c);
        }

        /// <summary>
        /// Deals to the given chairs. It rewrites chairs in place into slots, with an invalid chair
        /// turned into slot 0, so the caller's array holds slots afterwards. Dealing runs in up to
        /// two passes, desk cards first and standard cards after. Then the dealt slots leave the
        /// middle-pile order, and bankCards, if given, go to m_CardItems[0].
        /// </summary>
        internal void SendThreeCard(int[] chairs, int[] bankCards, int bankCardLen, int stdCardCount, int deskCardCount, bool isVisable)
        {
            if (chairs == null)
                return;
            bool hasSelf = false;

            for (int i = 0; i < chairs.Length; i++)
            {
                // The self check compares the raw chair with the lobby seat index, so it has to
                // run before the same entry is mapped just below.
                if (!hasSelf)
                {
                    hasSelf = chairs[i] == Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
                }
                if (!IsSetValidChairId(ref chairs[i]))
                {
                    chairs[i] = 0;
                }
            }
            int length = chairs.Length;
            float interval = 0;
            // Desk cards are shared out evenly, rounded up, with no animation. Example: 5 desk
            // cards over 2 chairs gives 3 each, then bankCardLen grows by 3 and stdCardCount
            // shrinks by 3 for the second pass.
            if (deskCardCount > 0)
            {
                int left = Mathf.CeilToInt(deskCardCount / (float)chairs.Length);
                for (int i = 0; i < length; i++)
                {
                    _playerCardByChairId[chairs[i]].SetBottomCardCloseFore4To3(isVisable, bankCardLen, left, false, 0, 0, false, false);
                }
                bankCardLen = bankCardLen + left;
                stdCardCount -= left;
            }
            // Animated pass: seat i starts 0.25 × i later within a spread of 0.25 × the seat
            // count. The flag before hasSelf is true only for the seat holding m_CardItems[0], and
            // only when bankCards has entries.
            if (stdCardCount > 0)
            {
                float totalWidth = _CARD_INTERVALS_ * chairs.Length;
                for (int i = 0; i < chairs.Length; i++)
                {
                    interval = _CARD_INTERVALS_ * i;
                    _playerCardByChairId[chairs[i]].SetBottomCardCloseFore4To3(isVisable, bankCardLen, stdCardCount
                    , true
                    , interval
                    , totalWidth
                    , _playerCardByChairId[chairs[i]] == m_CardItems[0]
                    && bankCards != null && bankCards.Length > 0
                    , hasSelf
                       );
                }
            }

            // Dealt slots leave the middle-pile order, so later gathers give the remaining slots
            // lower places.
            for (int i = 0; i < chairs.Length; i++)
            {
                RemoveCard2Mid(chairs[i]);
            }
            if (bankCards != null)
            {
                m_CardItems[0].TurnCardFaceDown(bankCards);
            }
        }

        internal void DealCards(int[] chairs, int[] bankCards, int bankCardLen, int stdCardCount, int deskCardCount, bool isVisable)
        {
            SendThreeCard(chairs, bankCards, bankCardLen, stdCardCount, deskCardCount, isVisable);
        }

        /// <summary>
        /// Stops the flights of both stacks of slot id. The id is already a slot, not a raw chair.
        /// </summary>
        void m_PlayerChips_Clear(int id)
        {
            _playerChips[id]._playerChip.StopFly();
            _playerChips[id]._sendChip.StopFly();
        }

        /// <summary>
        /// Splits money into up to three heaps and picks chip meshes for each heap. It returns the
        /// total chip count, or 0 on non-positive input or when no chip is picked. Example: 100000
        /// leaves remainder 0 on the first ceiling, so the first heap takes the full 100000.
        /// </summary>
        internal int GetHeapCount(long money, out long[] packArry, out Mesh[][] results)
        {
            if (money <= 0)
            {
                packArry = new long[0];
                results = new Mesh[0][];
                return 0;
            }

            // Here money > 0, so the first heap is always used. The loop runs at most three times,
            // and any money left after the third heap is not placed in a heap. Example: 100001
            // gives heaps of 1 and 100000.
            packArry = new long[_CHIPS_HEAP_CLIP_.Length];
            results = null;
            int tmpChipCount = -1;
            long leftMoney = money;
            for (int i = 0; i < _CHIPS_HEAP_CLIP_.Length; i++)
            {
                if (leftMoney > 0)
                {
                    // A heap takes the remainder against its ceiling. A zero remainder takes the
                    // full ceiling instead; either way the heap counts as used.
                    packArry[i] = leftMoney % _CHIPS_HEAP_CLIP_[i];
                    if (packArry[i] <= 0)
                    {
                        packArry[i] = _CHIPS_HEAP_CLIP_[i];
                    }
                    tmpChipCount = i + 1;
                }
                else
                {
                    break;
                }
                leftMoney -= packArry[i];
            }
            if (tmpChipCount == -1)
            {
                Debug.LogError("error at calc heap array: " + money);
                packArry = new long[0];
                results = new Mesh[0][];
                return 0;
            }
            // Sized by the highest heap used. The loop below fills every heap below that size, one
            // with no chip to pick (an amount of 1) with an empty list.
            results = new Mesh[tmpChipCount][];
            int index = 0;
            long m_ChipAutoCount = 0;
            int resultCount = 0;
            List<Mesh> tmpMeshLst = new List<Mesh>();
            // For each heap, index counts the chip values below both the heap ceiling and the heap
            // amount. The greedy pass then starts at index − 2 and keeps taking the largest value
            // that still fits. Example: an amount of 250 counts 8 values (1 to 200), starts at
            // 100, and picks 100, 100 and 50, which is three meshes.
            for (int j = 0; j < packArry.Length; j++)
            {
                index = 0;
                m_ChipAutoCount = packArry[j];
                for (int i = 0; i < _CHIPS_FIXED_VALUE_.Length; i++)
                {
                    if (_CHIPS_HEAP_CLIP_[j] > _CHIPS_FIXED_VALUE_[i] && m_ChipAutoCount > _CHIPS_FIXED_VALUE_[i])
                    {
                        index++;
                    }
                    else
                    {
                        break;
                    }
                }

                // Heaps past results.Length hold 0 and are skipped.
                if (j < results.Length)
                {
                    if (index > 0)
                    {
                        index -= 1;
                    }
                    tmpMeshLst.Clear();
                    int k = index - 1;
                    while (k >= 0)
                    {
                        if (m_ChipAutoCount >= _CHIPS_FIXED_VALUE_[k])
                        {
                            m_ChipAutoCount -= _CHIPS_FIXED_VALUE_[k];
                            tmpMeshLst.Add(m_ChipsMesh[k]);
                            resultCount++;
                        }
                        else
                        {
                            k--;
                        }
                    }
                    results[j] = tmpMeshLst.ToArray();
                }
            }
            // Counts chips over all heaps. The summary's 100000 starts at 20000 and gives five
            // chips.
            return resultCount;
        }

        internal int CalcHeapChips(long money, out long[] packArry, out Mesh[][] results)
        {
            return GetHeapCount(money, out packArry, out results);
        }

        /// <summary>
        /// Turns on every allowed fake mid card and gathers the seats' cards to the middle.
        /// _curFakeCardInMidShowCount is left unchanged, so later Add and Set calls still count
        /// from the old value.
        /// </summary>
        internal void m_RotationAllToFront()
        {
            for (int i = 0; i < _curFakeCardInMidMaxCount; i++)
            {
                m_FakeCardInMid[i].SetActive(true);
            }
            HideMidCards(false);
        }

        /// <summary>
        /// Same steps as m_RotationAllToFront.
        /// </summary>
        internal void m_ShowFakeLastRoundOver()
        {
            for (int i = 0; i < _curFakeCardInMidMaxCount; i++)
            {
                m_FakeCardInMid[i].SetActive(true);
            }
            HideMidCards(false);
        }

        /// <summary>
        /// Folds a seat: its cards go to its middle-pile place, with isDelay passed through, and
        /// its panel is dimmed.
        /// </summary>
        internal void HandleTriggerForPlayerCardFold(int chair, bool isDelay = false)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            int midCardIndex = GetIndexInCardsInMid(chair);
            _playerCardByChairId[chair].TurnBottomCardsUp(midCardIndex, m_MidCardTF.position, isDelay);
            _playerInfo[chair].ShowBlackMask(true);
        }

        internal void FoldPlayerCard(int chair, bool isDelay = false)
        {
            HandleTriggerForPlayerCardFold(chair, isDelay);
        }

        internal Material GetPointMaterialTypeByCardValue(int total)
        {
            if (total == 9)
            {
                return m_RedMaterial;
            }
            return m_GreenMaterial;
        }

        internal Material GetPointMaterial(int total)
        {
            return GetPointMaterialTypeByCardValue(total);
        }

        /// <summary>
        /// Reads v as two digits, tens a and units b, and packs them into a triangular index. The
        /// rows hold 7, 6, 5 and so on entries, row a starts after the sum of the earlier rows, and
        /// b − a is the place within the row. Example: v = 23 gives 7 + 6 + 3 − 2 = 14. For a ≤ b ≤
        /// 6 the index runs from 0 (v = 0) to 27 (v = 66) with no gaps, and any other value is
        /// clamped to the mesh array.
        /// </summary>
        internal Mesh GetCardMeshByCardValue(int v)
        {
            int third = 0;
            int thirdMin = v / 10;
            for (int i = 0; i < thirdMin; i++)
            {
                third += 7 - i;
            }
            third += v % 10 - thirdMin;
            third = Mathf.Clamp(third, 0, m_CardMesh.Length - 1);
            return m_CardMesh[third];
        }

        /// <summary>
        /// Same mapping as GetCardMeshByCardValue.
        /// </summary>
        internal Mesh GetCardMeshEx(int v)
        {
            int third = 0;
            int thirdMin = v / 10;
            for (int i = 0; i < thirdMin; i++)
            {
                third += 7 - i;
            }
            third += v % 10 - thirdMin;
            third = Mathf.Clamp(third, 0, m_CardMesh.Length - 1);
            return m_CardMesh[third];
        }

        #region 空桌子

        /// <summary>
        /// Clears the table for a new round. It optionally gathers the cards to the middle, stops
        /// all chip flights, empties the bet stacks and removes every seat's dim mask, but keeps
        /// the own stacks.
        /// </summary>
        internal void m_TableSetEmpty(bool v = true)
        {
            if (v)
            {
                HideMidCards(false);
            }
            HandleTableClear();

            for (int i = 0; i < _playerInfo.Length; i++)
            {
                _playerInfo[i].ShowBlackMask(false);
            }
        }

        internal void m_RestoreValueForGameThirdQZ(bool v = true)
        {
            m_TableSetEmpty(v);
        }

        /// <summary>
        /// Stops every pool and seat flight first, then empties each seat's bet stack. Own stacks
        /// and pool stacks keep their chips.
        /// </summary>
        internal void HandleTableClear()
        {
            m_PlayerChipRecycleAll();

            for (int i = 0; i < _playerChips.Length; i++)
            {
                _playerChips[i]._sendChip.ResetChips();
            }
        }

        internal void ClearAllTableChips()
        {
            HandleTableClear();
        }

        /// <summary>
        /// Clears every seat item's panel, including items closed by the open set, because it walks
        /// m_PlayerInfoItems and not the slot array.
        /// </summary>
        internal void m_TableSetEmptyInfo()
        {
            for (int i = 0; i < m_PlayerInfoItems.Length; i++)
            {
                m_PlayerInfoItems[i].ClearPlayer();
            }
        }

        internal void ClearAllPlayerInfo()
        {
            m_TableSetEmptyInfo();
        }
        #endregion

        /// <summary>
        /// Empties both stacks of every slot. After Init, the capacity equals the length of
        /// _playerChips.
        /// </summary>
        internal void RECYCLE_ALL_CHIPS()
        {
            for (int i = 0; i < _tableMaxCapacity; i++)
            {
                _playerChips[i]._playerChip.ResetChips();
                _playerChips[i]._sendChip.ResetChips();
            }
        }

        /// <summary>
        /// Same steps as RECYCLE_ALL_CHIPS.
        /// </summary>
        internal void RecycleAllChips()
        {
            for (int i = 0; i < _tableMaxCapacity; i++)
            {
                _playerChips[i]._playerChip.ResetChips();
                _playerChips[i]._sendChip.ResetChips();
            }
        }

        /// <summary>
        /// Passing the full limit to SetShowFakeMidCardCount brings the shown count to 0, so every
        /// shown fake card goes off. Then each slot's cards are hidden.
        /// </summary>
        internal void SendFakeCard()
        {
            SetShowFakeMidCardCount(_curFakeCardInMidMaxCount);
            for (int i = 0; i < _playerCardByChairId.Length; i++)
            {
                _playerCardByChairId[i].HideCards();
            }
        }

        internal void CloseAllCards()
        {
            SendFakeCard();
        }

        /// <summary>
        /// Stops flights on the pool stacks and on both stacks of each slot, leaving their chips in
        /// place.
        /// </summary>
        private void m_PlayerChipRecycleAll()
        {
            for (int i = 0; i < _tableChips.Length; i++)
            {
                _tableChips[i].StopFly();
            }

            for (int i = 0; i < _playerChips.Length; i++)
            {
                m_PlayerChips_Clear(i);
            }
        }

        /// <summary>
        /// Shows the pool amount zero-padded to nine digits, with commas after the third and sixth
        /// digit. Example: 12345 becomes 000,012,345. A longer number still gets commas only at
        /// those two places, so 1234567890 shows as 123,456,7890.
        /// </summary>
        internal void Sync_deskchips(long poolMoney)
        {
            if (null != m_TableChipPoolCountText)
            {
                StringBuilder text = new StringBuilder(poolMoney.ToString().PadLeft(9, '0'));
                text.Insert(3, ',');
                text.Insert(7, ',');
                m_TableChipPoolCountText.text = text.ToString();
            }
        }

        /// <summary>
        /// Writes to the same pool text, in the same format as Sync_deskchips.
        /// </summary>
        internal void m_PlayerInfoView_SetUserGold(long vaj)
        {
            if (m_TableChipPoolCountText != null)
            {
                StringBuilder text = new StringBuilder(vaj.ToString().PadLeft(9, '0'));
                text.Insert(3, ',');
                text.Insert(7, ',');
                m_TableChipPoolCountText.text = text.ToString();
            }
        }

        /// <summary>
        /// Here chair is a pool index, 0 to 2. The method stops all flights, then has every slot's
        /// bet stack fly to that pool's stack tops. The shared isStand flag makes only the first
        /// callback with isSend true add mony to the pool and run callback.
        /// </summary>
        internal void m_PlayerChipFlyToTable(int chair, long mony, bool v, System.Action callback)
        {
            if (!IsValidPoolIndex(chair))
            {
                return;
            }
            m_PlayerChipRecycleAll();
            bool isStand = false;
            // i is fixed at the last slot while j walks 0 to i, so every slot is visited.
            for (int i = _playerChips.Length - 1, j = 0; j <= i; j++)
            {
                _playerChips[j]._sendChip.CollectAllChips(v, _tableChips[chair].GetStackTopPositions(_CHIPS_HEAP_CLIP_.Length), (isSend) =>
                {
                    if (isSend && !isStand)
                    {
                        _tableChips[chair].AddChips(mony);
                        isStand = true;
                        if (callback != null)
                        {
                            callback();
                        }
                    }
                });
            }
        }

        internal void FlyAllChipsToPool(int chair, long mony, bool v, System.Action callback)
        {
            m_PlayerChipFlyToTable(chair, mony, v, callback);
        }

        /// <summary>
        /// Pays a seat from the pool. It stops flights and empties the bet stacks, then each pool
        /// stack flies to the seat's own stack. On each pool stack's callback, the own stack gets
        /// winGold, the panel shows the win and the pool text is reset to zero.
        /// </summary>
        internal void SettleToPlayer(int chair, long score, long winGold, long totalGold, bool isFly)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            HandleTableClear();
            for (int i = 0; i < _tableChips.Length; i++)
            {
                _tableChips[i].CollectAllChips(isFly, _playerChips[chair]._playerChip.GetStackTopPositions(_CHIPS_HEAP_CLIP_.Length), (isSend) =>
                {
                    _playerChips[chair]._playerChip.AddChips(winGold);
                    _playerInfo[chair].SetChipWithWinAndFee(winGold, score, totalGold);
                    Sync_deskchips(0);
                });
            }
        }

        internal void CollectPoolToPlayer(int chair, long score, long winGold, long totalGold, bool isFly)
        {
            SettleToPlayer(chair, score, winGold, totalGold, isFly);
        }

        /// <summary>
        /// Rebuilds a seat's own stack for value with no label and shows value on the panel.
        /// Flights are stopped before the stack is emptied.
        /// </summary>
        internal void m_PlayerInfoView_ConsumGold(int chair, long value)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            m_PlayerChips_Clear(chair);
            _playerChips[chair]._playerChip.ResetChips();
            _playerChips[chair]._playerChip.UpdateChips(JetType.NONE, value);
            _playerInfo[chair].SetChip(value);
        }

        internal void SyncPlayerStack(int chair, long value)
        {
            m_PlayerInfoView_ConsumGold(chair, value);
        }

        /// <summary>
        /// With betGold &gt; 0, chips fly from the seat's own stack toward its bet stack; once the
        /// flight calls back, the panel shows gold and betGold is added to the bet stack. Otherwise
        /// the bet stack is rebuilt at once for betGold with the label from state, and the panel is
        /// updated without a flight.
        /// </summary>
        internal void PlayerBet(enTPBetState state, int chair, long gold, long betGold, bool isFly)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            m_PlayerChips_Clear(chair);
            if (betGold > 0)
            {
                _playerChips[chair]._playerChip.SendChips(gold, isFly, _playerChips[chair]._sendChip.GetStackTopPositions(_CHIPS_HEAP_CLIP_.Length), (isSend) =>
                {
                    _playerInfo[chair].SetChip(gold);
                    _playerChips[chair]._sendChip.AddChips(betGold);
                });
            }
            else
            {
                _playerChips[chair]._sendChip.UpdateChips(ToJetType(state), betGold);
                _playerInfo[chair].SetChip(gold);
            }
        }

        internal void HandlePlayerBet(enTPBetState state, int chair, long gold, long betGold, bool isFly)
        {
            PlayerBet(state, chair, gold, betGold, isFly);
        }

        /// <summary>
        /// Seats a room member. A null member or a chair outside the capacity is ignored; otherwise
        /// the own stack is rebuilt from member.jetton and the panel is filled from the member.
        /// </summary>
        internal void InitRoomMember(ClientProto.RoomMember member)
        {
            if (member == null)
            {
                return;
            }
            int chair = member.chair;
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            m_PlayerChips_Clear(chair);
            _playerChips[chair]._playerChip.ResetChips();
            _playerChips[chair]._playerChip.UpdateChips(JetType.NONE, member.jetton);
            _playerInfo[chair].SetPlayer(member);
        }

        internal void SyncRoomMember(ClientProto.RoomMember member)
        {
            InitRoomMember(member);
        }

        /// <summary>
        /// Empties a seat. The panel is reset with the raw chair id, kept in curChairId because the
        /// check rewrites chair. Both stacks are emptied and the cards go to the middle pile.
        /// </summary>
        internal void ResetPlayerSeat(int chair)
        {
            int curChairId = chair;
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerInfo[chair].Init(curChairId);
            _playerChips[chair]._playerChip.ResetChips();
            _playerChips[chair]._sendChip.ResetChips();
            int midCardIndex = GetIndexInCardsInMid(chair);
            _playerCardByChairId[chair].TurnBottomCardsUp(midCardIndex, m_MidCardTF.position, false);
        }

        internal void ClearPlayerSeat(int chair)
        {
            ResetPlayerSeat(chair);
        }

        /// <summary>
        /// Called as a bet or added chips set the seat's chips anew: the head's turn countdown stops,
        /// and the seat keeps its player.
        /// </summary>
        internal void ChangeToChips(int chair)
        {
            if (IsSetValidChairId(ref chair))
            {
                _playerInfo[chair].StopCountDown();
            }
        }

        /// <summary>
        /// Passes cards and cardLen to the seat's card holder.
        /// </summary>
        internal void SetCardPoint(int chair, int[] cards, int cardLen)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerCardByChairId[chair].SetCardsSendedTo(cards, cardLen);
        }

        internal void ShowHandCards(int chair, int[] cards, int cardLen)
        {
            SetCardPoint(chair, cards, cardLen);
        }

        internal void SetPlayerCard(int chair, int cardIndex, bool isShow = false, bool isAnim = false, bool isSelf = false)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerCardByChairId[chair].SetCardFourthFlyTo(cardIndex, isShow, isAnim, isSelf);
        }

        internal void ShowPlayerCard(int chair, int cardIndex, bool isShow = false, bool isAnim = false, bool isSelf = false)
        {
            SetPlayerCard(chair, cardIndex, isShow, isAnim, isSelf);
        }

        /// <summary>
        /// cards is read for its length, so it must not be null. The bottom cards are closed to
        /// that count before they are turned face up.
        /// </summary>
        internal void OpenPlayerCards(int chair, int[] cards, bool isAnim = false)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            _playerCardByChairId[chair].SetBottomCardClose(0, cards.Length, false);
            _playerCardByChairId[chair].TurnCardsUp(cards, isAnim);
        }

        internal void FlipPlayerCards(int chair, int[] cards, bool isAnim = false)
        {
            OpenPlayerCards(chair, cards, isAnim);
        }

        /// <summary>
        /// Restores a seat from a history record. The panel takes the record first. The cards then
        /// go to the middle pile when there are no hand cards or betState is 1; otherwise the hand
        /// cards are shown.
        /// </summary>
        internal void SetHistoryMemberSceneView(DominoProto.hisMemberInfo war)
        {
            if (war == null)
            {
                return;
            }

            int chairId = war.iChairId;
            if (!IsSetValidChairId(ref chairId))
            {
                return;
            }

            _playerInfo[chairId].SetHistoryInfo(war);
            if (war.handCards == null || war.handCards.Length == 0 || war.betState == 1)
            {
                _playerCardByChairId[chairId].TurnBottomCardsUp(GetIndexInCardsInMid(chairId), m_MidCardTF.position, false);
            }
            else
            {
                _playerCardByChairId[chairId].SetCardsSendedTo(war.handCards, war.handCards.Length);
            }
        }

        internal void RestoreHistoryMember(DominoProto.hisMemberInfo war)
        {
            SetHistoryMemberSceneView(war);
        }

        /// <summary>
        /// Here chair is a pool index, 0 to 2. The pool stack at that index is rebuilt for money
        /// without a flight.
        /// </summary>
        internal void m_sendToPoolChips(int chair, long money)
        {
            if (!IsValidPoolIndex(chair))
            {
                return;
            }
            m_PlayerChips_Clear(chair);
            _tableChips[chair].UpdateChips(JetType.NONE, money);
        }

        internal void SetPoolChips(int chair, long money)
        {
            m_sendToPoolChips(chair, money);
        }

        /// <summary>
        /// Moves the dealer marker to the seat's mark position. A move still running is killed
        /// without completing, so its OnComplete does not run. With isFly the marker tweens over
        /// 0.5 seconds and is set exactly on the target at the end; otherwise it is placed at once.
        /// _curDIndex takes the slot right away, even while the marker is still flying.
        /// </summary>
        internal void SetDealerChair(int chair, bool isFly)
        {
            if (!IsSetValidChairId(ref chair))
            {
                return;
            }
            if (m_DGo == null)
            {
                return;
            }
            if (_dFlyTw != null)
            {
                _dFlyTw.Kill(false);
            }
            Vector3 targetPos = _playerInfo[chair].GetDealerMarkPosition();
            if (isFly)
            {
                _dFlyTw = m_DGo.transform.DOMove(targetPos, 0.5f, false).OnComplete(() =>
                {
                    SetDealerPosition(targetPos);
                    _dFlyTw = null;
                });
            }
            else
            {
                SetDealerPosition(targetPos);
            }
            _curDIndex = chair;
        }

        internal void MoveDealerIcon(int chair, bool isFly)
        {
            SetDealerChair(chair, isFly);
        }

        private void SetDealerPosition(Vector3 pos)
        {
            if (m_DGo != null)
            {
                m_DGo.transform.position = pos;
            }
        }

        /// <summary>
        /// Sends an empty show-last-card request, serialized with JsonUtility, as a game message
        /// for the current game id from RootForPointGame.
        /// </summary>
        internal void RequestShowLastCard()
        {
            string json = JsonUtility.ToJson(new DominoProto.CS_SUBS_SHOW_LAST_CARD());
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 16, json);
        }

        internal void SendShowLastCard()
        {
            RequestShowLastCard();
        }
    }
}

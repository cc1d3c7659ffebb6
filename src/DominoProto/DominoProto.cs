/*
 * Plain message payloads for a card table: seat changes, hand and open-card deals, table state
 * updates, seated-member info, rotating notices, jackpot buy requests and results, offline
 * notices, pot and history snapshots for players outside the hand, and vote tallies. They hold
 * data only and have no behavior of their own. SC_SUBS_SEND_HAND_CARD is the only one marked
 * Serializable; some types use public fields and the rest use auto-properties.
 */
using System;
using UnityEngine;
using ClientProto;

namespace DominoProto
{
	public class SC_SUBS_SITDOWN
	{
		public int chair { get; set; }
		public RoomMember member { get; set; }
		public UInt64 logicSeq { get; set; }
	}

	[Serializable]
	public class SC_SUBS_SEND_HAND_CARD
	{
		/// <summary>
		/// ProcessSendHandCard passes this list straight to the 3D dealer; ProcessGameStatus also
		/// builds one from the local chair's holeCards, and there a list of four entries makes the
		/// hand type show as chat text.
		/// </summary>
		public int[] cardList;
		public bool isAllIn;
		public int roundOver;
		public int tableStatus;
		/// <summary>
		/// When true, ProcessSendHandCard calls _SetGameStart(false) and passes start 0 and end 3
		/// to DealCards; when false it passes 3 and 1.
		/// </summary>
		public bool isFirstTurn;
		public int leftSendCardTime;
		public long mark;
		public long potJetton;
		public int logicSeq;
	}

	public class SC_SUBS_SEND_OPEN_CARD
	{
		public int[] cardList { get; set; }
		public bool roundOver { get; set; }
		public int tableStatus { get; set; }
		public int leftCheckCardTime { get; set; }
		public int cardType { get; set; }
		public long mark { get; set; }
		public long allBetPool { get; set; }
		public long potJetton {get;set;}
	}

	public class SC_SUBS_STATU
	{
		/// <summary>
		/// Members start at 1, so a state left at its default of 0 matches none of them.
		/// </summary>
		public enum enState
		{
			enState_AddIP = 1,
			enState_Player_GetUpDown = 2,
			enState_Player_Ready = 3,
			enState_BetValue = 4,
			enState_BackAll = 5,
			enState_Player_ShowCard = 6,
			enState_End = 7,
			enState_SendOpenCard = 8,
		}
		public enState state { get; set; }
		public int count { get; set; }
		public byte[] data { get; set; }
	}

	public class SC_SUBS_SIT_MEMBER
	{
		public uint clubPublicId { get; set; }
		public int leftGold { get; set; }
		public SitMember member { get; set; }
	}

	public class SC_NOTICE_ROTATION

{
		public string message { get; set; }
		public int occurNumber { get; set; }
}

	public class CS_GAME4_BUY_JACKPOT
	{
		public int buyChairNum;
		public int buyType;
	}

	public class SC_GAME4_BUY_JACKPOT_Notice
	{
		public int result;
		public string resultMsg;
		public int buyChairNum;
		public int buyType;
		public long totalAddGold;
		public int allTurnBuyJackpot;
		public int thisTurnBuyJackpot;
	}

	public class SC_SUBS_ASK_RECALCULATION
	{
		public int charId { get; set; }
	}

	public class SC_SUBS_OFFLINE_NOTICE
	{
		public ulong logicSeq { get; set; }
		public int charId { get; set; }
		public int status { get; set; }
	}

	public class SC_SUBS_GAME_PLAY_NOT_IN_GAME_PLAYER_LIST
	{
		public long gameId { get; set; }
		public ulong gameUniqueId { get; set; }
		public ClientProto.DutyPlayer[] dutyPlayerList { get; set; }
		public int[] smallHistory { get; set; }
		public int[] middleHistory { get; set; }
		public int[] bigHistory { get; set; }
		public int[] maxHistory { get; set; }
		public long[] potShow { get; set; }
		public long myAllPackageMoney { get; set; }
	}

	public class SC_SUBS_VOTE_STATISTICS
	{
		public int[] cards { get; set; }
		public int[] votedNums { get; set; }
		public int totalVote { get; set; }
		public int myVotedNum { get; set; }
	}

	public class SC_SUBS_VOTE_SELECTED_NOTICE
	{
		public int selectCard { get; set; }
		public int votedNum { get; set; }
		public int cmpType { get; set; }
		public int finishTableStatus { get; set; }
	}
}

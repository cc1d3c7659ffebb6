/*
 * Serializable message classes carrying game-session data: an online check keyed by a unique id, a
 * player's shown cards, game start (seating, button, wait time, short history, sequence number)
 * and the stop-bet state with each chair's bet totals.
 */
using System;
using UnityEngine;

namespace DrariTia
{
	/// <summary>
	/// The Serializable attribute lets Unity's serializers, such as JsonUtility, fill these public
	/// fields by matching field names.
	/// </summary>
	[Serializable]
	public class CS_SUBS_IS_ONLINE {
		public int uniqueId;
}
	[Serializable]
	public class SC_SUBS_IS_ONLINE {
		public int uniqueId;
}
	[Serializable]
	public class SC_SUBS_SHOW_CARD {
		public int charId;
		public int[] cardList;
}
	[Serializable]
	public class SC_SUBS_GAME_START {		
		public ChairStatus[] playerIdList;
		public int gameUniqueId;
		public int button;
		public int waitTime;
		public int[] shortHistory;
		public int logicSeq;
}


	/// <summary>
	/// One chair's bet figures; SC_SUBS_GAME_STOP_BET holds them as an array.
	/// </summary>
	[Serializable]
	public class betSure
	{
		public int charId;
		public int bet;
		public int totalJetton;
		public int allPacketJetton;
	}
	[Serializable]
	public class SC_SUBS_GAME_STOP_BET {
		public GameStatus2 gameStatus;
		public string gameUniqueId;
		public betSure []chairBetSure;
		public int waitTime;
		public int logicSeq;
}

}

/*
 * Further message payloads: bet limits for a turn, one player's end-of-hand comparison result with
 * cards and chip totals, and a seated member's id, status, balance and playing flag. SitMember is
 * the type carried inside SC_SUBS_SIT_MEMBER.
 */
using UnityEngine;
using ClientProto;

namespace DominoProto
{
	public class NoticeBet
	{
		public int minRaiseNotAllInTotalIp { get; set; }
		public int notAllInChipRaiseLimit { get; set; }
		public int betLimit { get; set; }
	}

	public class AllPlayerCmpRes
	{
		public int CharId { get; set; }
		public long playerid { get; set; }
		public ulong logicSeq { get; set; }
		public int[] cardList { get; set; }
		public int cardType { get; set; }
		public long winJetton { get; set; }
		public long totalJetton { get; set; }
		public long allPacketJetton { get; set; }
		public int State { get; set; }
		public int[] curCard { get; set; }
	}

	public class SitMember
	{
		public ulong logicSeq { get; set; }
		public int charId { get; set; }
		public int status { get; set; }
		public long balance { get; set; }
		public bool isPlaying { get; set; }
	}
}

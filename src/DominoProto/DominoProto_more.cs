using UnityEngine;
using ClientProto;

namespace DominoProto
{
	public class ChairStatus
	{
		public int charId { get; set; }
		public int betType { get; set; }
		public long iTurnJetton { get; set; }
		public long totalJetton { get; set; }
		public long allPacketJetton { get; set; }
		public bool isPlaying { get; set; }
		public int[] holeCards { get; set; }
		public int throughCardShow { get; set; }
		public int thisTurnBuyJackpot {get;set;}
		public int lastTurnBuyJackpot {get;set;}		
	}

	public class NoticeBet
	{
		public int minRaiseNotAllInTotalIp { get; set; }
		public int notAllInChipRaiseLimit { get; set; }
		public int betLimit { get; set; }
	}

	public class PotCmpRes
	{
		public int winNoticeType { get; set; }
		public int[] WinnerList { get; set; }
		public CmpPlayer[] CmpPlayerList { get; set; }
		public int[] ShowKeyCard {get;set;}
		public int OkCmpType { get; set; }
		public int[] ShareChair { get; set; }
		public long ShareChips { get; set; }
	}

	public class CmpPlayer
	{
		public int CharId { get; set; }
		public long playerid { get; set; }
		public int[] cardList { get; set; }
		public int cardType { get; set; }
		public long winJetton { get; set; }
		public long totalJetton { get; set; }
		public int feeJetton { get; set; }
		public bool[] curCard { get; set; }
		public bool directOver {get;set;}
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

	public class FixRoomTexasInfo
	{
		public int ante;
		public int maxGold;
		public int minGold;
		public int strId;
		public int tableMinPlayer;
		public int tableMaxPlayer;
		public int chatLimit;
		public int smallBlind;
		public int bigBlind;
		public int minBuyLimit;
		public int rebuyingTime;
		public int thinkingTime;
		public int deckType;
		public int allinType;
		public int straddleType;
		public int jackpotbet;
		public int jackpotlv1;
		public int jackpotlv2;
		public int jackpotlv3;
		public int jackpotlv4;
		public int afterFortuneTime;
		public int rewardRatio1;
		public int rewardRatio2;
		public int rewardRatio3;
		public int oneJackpotBet;
		public int buyJackpotSwitch;
		public int buyJackpotLock;
		public int bCanShareShow;
		public int bCanForward;
		public int accessCode {get;set;}
		public int autoGold {get;set;}
	}
}

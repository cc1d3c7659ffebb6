/*
 * Message shapes for the lottery games: bet history queries, transaction details, winning numbers
 * and winners per draw period, all keyed by countryType. Unlike the lobby messages, these carry
 * their fields at the top level with no body wrapper. Nested records (a period with its bets, a
 * single bet line, a winner line) are arrays of [Serializable] classes so that JsonUtility can
 * fill them; an absent array stays null.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class CS_SUBS_QUERY_LOTTERY_HISTORY
    {
        public int cmd;

        public int countryType;

        public bool isBetList;
    }

    [Serializable]
    public class CS_SUBS_QUERY_COUNTRYLIST
    {
        /// <summary>
        /// No cmd field: sendSubsQueryCountrylist in LobbyManager serializes this object as the
        /// payload it passes to PageManager.bbb with CMD_GAME_MESSAGE and sub-command 11. The
        /// command and the sub-command therefore travel outside this object.
        /// </summary>
        public int roomType;
    }

    [Serializable]
    public class CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL
    {
        public int cmd;

        public string refStr;
    }

    [Serializable]
    public class CS_WIN_NUMBER_LOTTERY
    {
        public int cmd;

        public int countryType;
    }

    [Serializable]
    public class CS_WIN_WINNER_Lottery
    {
        public int cmd;

        public int countryType;

        /// <summary>
        /// periode is a string naming the draw. SC_WIN_WINNER_LOTTERY carries the same countryType
        /// and periode pair beside its detail array.
        /// </summary>
        public string periode;
    }

    [Serializable]
    public class oneBetHistory_Lottery
    {
        public long actualBetJetton;

        public long betJetton;

        public string betNumber;

        public int betType;

        public int betType2;

        public int disc;

        public int odds;

        public int odds_1;

        public int odds_2;

        public long win;

        public string wlShow;
    }

    [Serializable]
    public class oneMoveListHistory_Lottery
    {
        public int balance;

        public int countryType;

        public string date;

        public string periode;

        public string resultNumber_1;

        public string resultNumber_2;

        public string resultNumber_3;

        public int roomType;

        public string strRef;

        /// <summary>
        /// Bet lines of this period. The three resultNumber fields are strings, so leading zeros
        /// are kept as sent.
        /// </summary>
        public oneBetHistory_Lottery[] betDetail;
    }

    [Serializable]
    public class SC_SUBS_QUERY_LOTTERY_HISTORY
    {
        public int countryType;

        public int error;

        public bool isBetList;

        public bool isOK;

        public oneMoveListHistory_Lottery[] betList;
    }

    [Serializable]
    public class SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL
    {
        public bool isGameFinish;

        public oneMoveListHistory_Lottery[] betList;
    }

    [Serializable]
    public class SC_WIN_NUMBER_LOTTERY
    {
        /// <summary>
        /// HandleLotteryNumber parses this type straight from the packet, not from a game message's
        /// privatedata. It fires the parsed object unwrapped as event 43, and only when parsing
        /// returned non-null.
        /// </summary>
        public winNumber_Lottery[] lists;
    }

    [Serializable]
    public class SC_WIN_WINNER_LOTTERY
    {
        public int countryType;

        public string periode;

        public winnerDetail_Lottery[] detail;
    }

    [Serializable]
    public class winnerDetail_Lottery
    {
        public string gameShow;

        public string winner;
    }

    [Serializable]
    public class winNumber_Lottery
    {
        public bool bebas;

        public bool bebas2d;

        public int countryType;

        public bool d3d3d2Specail;

        public bool d4d3d2;

        public bool dasar;

        public bool jitu;

        public bool kembangKempis;

        public bool kombinasi;

        public bool naga;

        public string number1st;

        public string number2st;

        public string number3st;

        public string periode;

        public bool s5050;

        public bool shio;

        public int shioWinBetType;

        public bool silangHomo;

        public bool tepi;

        public string time;
    }
}

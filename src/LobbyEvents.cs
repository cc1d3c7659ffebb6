using System.Collections.Generic;
using ClientProto;

// Payloads that LobbyManager passes with GlobalEventNotify.Fire to the lobby pages and games. Each
// carries the server message it was built from; listeners cast the object back to its class.

/// <summary>
/// A Five Dragons (game 17) message, event 9. nc is the sub-command; the matching field is set.
/// </summary>
public class CommandPacket
{
    public int nc;

    public Dragons5Proto.SC_SUBS_GAME_START nv;

    public Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START pc;

    public Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL pd;

    public Dragons5Proto.SC_SUBS_GAME_START_JACKPOT pe;

    public Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON pf;

    public Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON pg;

    public Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET ph;

    public Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START pi;

    public Dragons5Proto.SC_SUBS_GAMBLE_SELECT pj;

    public Dragons5Proto.SC_SUBS_SET_AUTO_TIMES pk;

    public Dragons5Proto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL pl;

    public Dragons5Proto.SC_SUBS_LEAVE ot;

    public Dragons5Proto.SC_SUBS_REFRESH_BALANCE nt;
}

/// <summary>
/// The lobby room list (CMD_QUERY_ROOMLIST), event 1.
/// </summary>
public class QueryRoomListEvent
{
    public SC_CMD_QUERY_ROOMLIST roomlist;
}

/// <summary>
/// A game's history entries (one JSON string each), event 11.
/// </summary>
public class GameHistoryEvent
{
    public List<string> gameHistory;
}

/// <summary>
/// The transaction records, event 22 (and 23 for the number games); one of the two is set.
/// </summary>
public class TransAllEvent
{
    public SC_CMD_QUERY_TRANS_ALL transAll;

    public SC_CMD_QUERY_TRANS_WINLOSE transWinLose;
}

/// <summary>
/// A bank query reply, event 20; the field of the reply that arrived is set.
/// </summary>
public class BankNameLengthEvent
{
    public SC_CMD_QUERY_BANK bank;

    public SC_CMD_QUERY_BANK_BONUS bonus;

    public SC_CMD_QUERY_BANK_DEPOSIT deposit;

    public SC_CMD_QUERY_BANK_WITHDRAW withdraw;

    public SC_CMD_QUERY_BANK_STATUS history;

    public SC_CMD_QUERY_BANK_NAME_LENGTH bankNameLength;
}

/// <summary>
/// A bank deposit, withdrawal or bank-binding result, event 21; one field is set.
/// </summary>
public class BankDepositEvent
{
    public SC_CMD_DOING_BANK_DEPOSIT deposit;

    public SC_CMD_DOING_BANK_WITHDRAW withdraw;

    public SC_CMD_INSERT_BANK insertBank;
}

/// <summary>
/// The bank rules (CMD_QUERY_BANK_RULES), event 28.
/// </summary>
public class BankRuleEvent
{
    public SC_CMD_BANK_RULE rule;
}

/// <summary>
/// A player sat down, event 12. resultCode is the chair, or -1 when the sit-down failed (body null).
/// </summary>
public class SitDownEvent
{
    public int resultCode;

    public SC_CMD_ROOM_SITDOWN_body sitDownBody;
}

/// <summary>
/// A player stood up, event 13. mv is the chair, mw the server's body.
/// </summary>
public class RoomStandUpEvent
{
    public int mv;

    public SC_CMD_ROOM_STANDUP_body mw;
}

/// <summary>
/// The jackpot amount (a push or the reply of the jackpot query), event 4.
/// </summary>
public class JackpotEventArgs
{
    public SC_CMD_JACKPOT_PUSH jackpotMsg;
}

/// <summary>
/// The room countdown started or was cancelled, event 10.
/// </summary>
public class CountdownEvent
{
    public bool isCancel;

    public int time;

    public int logicSeq;
}

/// <summary>
/// The players per room (CMD_QUERY_ROOMPLAYERCOUNT), event 17.
/// </summary>
public class RoomPlayerCountEvent
{
    public SC_CMD_QUERY_ROOM_PLAYER_COUNT roomPlayerCount;
}

/// <summary>
/// The jackpot winners (CMD_QUERY_JACKPOT_WINLIST), event 15.
/// </summary>
public class JackpotWinListEvent
{
    public SC_CMD_QUERY_JACKPOT_WINLIST winListMessage;
}

/// <summary>
/// Whether unread mail exists, event 25.
/// </summary>
public class MailReadEvent
{
    public SC_SUBS_QUERY_MAIL_ISREAD mailRead;
}

/// <summary>
/// The slot machines' jackpot and player counts (CMD_LOBBY_QUERY_SOLTINFO), event 35.
/// </summary>
public class SlotInfoEvent
{
    public SoltUnitInfo[] slotList;
}

/// <summary>
/// The reply to leaving a number-game lobby, event 30.
/// </summary>
public class NumberGameLeaveEvent
{
    public SC_SUBS_LEAVE_NUMBERGAME_LOBBY leaveLobby;
}

/// <summary>
/// An event that carries nothing but its id.
/// </summary>
public class EmptyEvent
{
}

// Game messages of event 9 (nc = sub-command): the history details (nc 17) that the Super Dragon and
// Birds Party record pages read.

public class fm
{
    public int nc;

    public SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL pl;
}

public class fo
{
    public int nc;

    public BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL pl;
}

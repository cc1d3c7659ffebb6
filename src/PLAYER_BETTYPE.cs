/// <summary>
/// The bet type of the card tables' bet messages (betType of CS/SC_SUBS_SEND_BET):
/// 0 none, 1 fold, 2 check, 3 all in, 4 call, 5 bet, 6 bring, 7 blind, 8 raise.
/// </summary>
public enum PLAYER_BETTYPE
{
    None = 0,
    Fold = 1,
    Check = 2,
    AllIn = 3,
    Call = 4,
    Bet = 5,
    Bring = 6,
    Blind = 7,
    Raise = 8
}

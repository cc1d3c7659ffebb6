/// <summary>
/// A seat's bet state at the card tables, shown on the player's poker and chips. The values follow
/// PLAYER_BETTYPE; the two blinds and a new player's big blind are told apart.
/// </summary>
public enum enTPBetState
{
    enTPBetState_NONE = 0,
    enTPBetState_FOLD = 1,
    enTPBetState_CHECK = 2,
    enTPBetState_ALLIN = 3,
    enTPBetState_CALL = 4,
    enTPBetState_BET = 5,
    enTPBetState_BIGBLIND = 6,
    enTPBetState_SMALLBLIND = 7,
    enTPBetState_RAISE = 8,
    enTPBetState_BIGBLIND_NEWPLAYER = 9
}

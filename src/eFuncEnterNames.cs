/// <summary>
/// Lobby functions a game can go back to: the lobby itself (enFunc_Default) or a game family's room
/// page. A game stores one in GameManager.bfo before leaving; the lobby reopens it from GetGoBackName.
/// The lobby treats every value from enFunc_FistShow up to, not including, enFunc_IndonesiaSlot as a
/// slot game.
/// </summary>
public enum eFuncEnterNames
{
    enFunc_Default,
    enFunc_RoomPage,
    enFunc_DominoPage,
    enFunc_SevenPage,
    enFunc_NumbergamePage,
    enFunc_BanderDaDu,
    enFunc_BanderQ,
    enFunc_VelviRo,
    enFunc_BanderSK,
    enFunc_Big2,
    enFunc_5Joker,
    enFunc_Lottery,
    enFunc_SlotMachine,
    enFunc_FiveDragon,
    enFunc_CashCove,
    enFunc_SDDeluxe,
    enFunc_SuperDragon,
    enFunc_BirdParty,
    enFunc_LormelixGems,
    enFunc_FistShow,
    enFunc_FiveDragonNew,
    enFunc_IndonesiaSlot,
}

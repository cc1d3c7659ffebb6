// Keys of LocManager's tables. A sound key's value is the index of its row in the game's sound table,
// so the members keep table order. The enums without members are only cast from int row numbers.
public enum LanguageType_Domino
{
}

/// <summary>
/// Having no members, it accepts any int cast without a check, and ToString on such a value gives
/// the number rather than a name.
/// </summary>
public enum EnumOgLok
{
}

public enum EnumCasino
{
}

public enum EnumPoker7
{
}

public enum EnumSicbo
{
}

public enum EnumPungtng
{
}

public enum EnumTungkrabog
{
}

public enum EnumTungkrabog8
{
}

public enum EnumGrabsa
{
}

public enum EnumBig2
{
}

public enum EnumPoker
{
}

public enum EnumLottery
{
}

public enum EnumsSuperDragon
{
}

public enum EnumsSDDeluxe
{
}

public enum EnumsBirdsparty
{
}

public enum EnumFiveDragon
{
}

public enum PublicTableValue
{
}

// Rows of the dragon symbol tables: the scroll scripts read rows 0.. on from KEY_Phoenix.
public enum DragonType
{
    /// <summary>
    /// KEY_Phoenix is 0 and KEY_Wild is 6, so the scripts read seven rows. A member inserted
    /// mid-list shifts every later row by one.
    /// </summary>
    KEY_Phoenix,
    KEY_Fish,
    KEY_Kirin,
    KEY_Turtle,
    KEY_Scatter,
    KEY_RedEnvelope,
    KEY_Wild,
}

/// <summary>
/// Has the same five members and values 0 to 4 as ReelType, but is a distinct type. Using one where
/// the other is wanted needs an explicit cast, which keeps the number.
/// </summary>
public enum DragonReel
{
    KEY_REEL1,
    KEY_REEL2,
    KEY_REEL3,
    KEY_REEL4,
    KEY_REEL5,
}

public enum ReelType
{
    KEY_REEL1,
    KEY_REEL2,
    KEY_REEL3,
    KEY_REEL4,
    KEY_REEL5,
}

/// <summary>
/// Values run from 0 for KEY_GOLDENFISH to 5 for KEY_WIND. Moving a member changes the value of
/// every member after it.
/// </summary>
public enum CashcoveReelSign
{
    KEY_GOLDENFISH,
    KEY_PURPLEFISH,
    KEY_BLUEFISH,
    KEY_GREENFISH,
    KEY_SCATTER,
    KEY_WIND,
}

/// <summary>
/// 28 keys, valued 0 to 27. DOMINO_NONE is not last: it is 26 and takes a row like any other key,
/// with DOMINO_THROW_CARD after it at 27.
/// </summary>
public enum SFXDomino
{
    DOMINO_CLICK,
    DOMINO_PLAYER_SIT,
    DOMINO_GET_CHIPS,
    DOMINO_FOLD,
    DOMINO_CHECK,
    DOMINO_ADD_CHIPS,
    DOMINO_ALL_IN,
    DOMINO_BACKGROUND,
    DOMINO_GAME_IN,
    DOMINO_JACKPOT,
    DOMINO_TRUN_ON,
    DOMINO_GAME_START,
    DOMINO_SHUFFLE_CARD,
    DOMINO_PEEP_CARD,
    DOMINO_MOVE_CHIPS,
    DOMINO_SEND_CARD,
    DOMINO_FLIPPING_CARDS,
    DOMINO_CLOSE,
    DOMINO_DRAGE_CHIPS,
    DOMINO_SMALL_SERIES,
    DOMINO_BI_SERIES,
    DOMINO_TWIN_SERIES,
    DOMINO_SIX_GOD,
    DOMINO_TIME_OUT,
    DOMINO_BIG_WIN,
    DOMINO_WIN,
    DOMINO_NONE,
    DOMINO_THROW_CARD,
}

/// <summary>
/// 22 keys, from 0 for SevenPoker_GAME_OUT to 21 for SevenPoker_CHIPS_REDEEM.
/// </summary>
public enum SFX7poker
{
    SevenPoker_GAME_OUT,
    SevenPoker_BG,
    SevenPoker_GAME_IN,
    SevenPoker_CLICK,
    SevenPoker_FUL_GOLD,
    SevenPoker_CARDTYPE_ROYALFLUSH,
    SevenPoker_CARDTYPE_5OFKIND,
    SevenPoker_CARDTYPE_STRAIGHTFLUSH,
    SevenPoker_CARDTYPE_4OFKIND,
    SevenPoker_GAME_WIN_BIG,
    SevenPoker_GAME_WIN,
    SevenPoker_CHIPS_TAKEOUT,
    SevenPoker_CLOSE,
    SevenPoker_CHIPS_MOVETO_TABLE,
    SevenPoker_JIPPY_LOOP,
    SevenPoker_JIPPY_WIN,
    SevenPoker_CARD_FLIPPING,
    SevenPoker_CARD_DEALER,
    SevenPoker_GAME_LOSE,
    SevenPoker_GAME_BET,
    SevenPoker_GAME_FOLD,
    SevenPoker_CHIPS_REDEEM,
}

/// <summary>
/// 11 keys valued 0 to 10. ROULETTE_CLICK2 is row 0.
/// </summary>
public enum SFXRoulette
{
    ROULETTE_CLICK2,
    ROULETTE_STARTDEALING,
    ROULETTE_NOMOREBET,
    ROULETTE_BETCONFIRM,
    ROULETTE_PLACEYOURBETS,
    ROULETTE_BG,
    ROULETTE_CHIPADDON,
    ROULETTE_LUCKYWIN,
    ROULETTE_BETWIN,
    ROULETTE_CHIPS,
    ROULETTE_TICK,
}

public enum SFXOGLOK
{
    OGLOK_CLICK,
    OGLOK_CHIPS,
    OGLOK_TICK,
}

public enum SFXSicbo
{
    SICBO_CLICK,
    SICBO_BG,
    SICBO_CHIPS_ADD,
    SICBO_WIN_LUCK,
    SICBO_WIN,
    SICBO_CHIPS,
    SICBO_TICK,
}

/// <summary>
/// The member prefix differs from the enum name. Only the value, 0 to 6, picks the row.
/// </summary>
public enum SFXPungtng
{
    BANDERDADU_UICLICK,
    BANDERDADU_UICLOSE,
    BANDERDADU_BG,
    BANDERDADU_START,
    BANDERDADU_PLAYRSELF,
    BANDERDADU_WIN,
    BANDERDADU_TIME,
}

public enum SFXTungkrabog
{
    BANDERQ_UICLICK,
    BANDERQ_UICLOSE,
    BANDERQ_BG,
    BANDERQ_START,
    BANDERQ_PLAYRSELF,
    BANDERQ_SEE,
    BANDERQ_LOST,
    BANDERQ_WIN,
    BANDERQ_TIME,
}

public enum SFXTungkrabog8
{
    VelviRo_UICLICK,
    VelviRo_BANBAN,
    VelviRo_UICLOSE,
    VelviRo_SEE,
    VelviRo_BG,
    VelviRo_START,
    VelviRo_PLAYRSELF,
    VelviRo_WIN,
    VelviRo_LOST,
    VelviRo_TIME,
}

public enum SFXGrabsa
{
    BANDERSK_UICLOSE,
    BANDERSK_UICLICK,
    BANDERSK_WIN,
    BANDERSK_PLAYRSELF,
    BANDERSK_START,
    BANDERSK_BG,
}

public enum SFXBig2
{
    BigTwo_Group,
    BigTwo_UnGroup,
    BigTwo_SortCard,
    BigTwo_HandUpCard,
    BigTwo_TIMES,
    BigTwo_TIMEOne,
    BigTwo_Close,
    BigTwo_Click,
}

/// <summary>
/// 12 keys, from 0 for FivePoker_Fulsh to 11 for FivePoker_GAME_WIN.
/// </summary>
public enum SFXPoker
{
    FivePoker_Fulsh,
    FivePoker_Bouns,
    FivePoker_GAME_coinend,
    FivePoker_GAME_OUT,
    FivePoker_CLICK,
    FivePoker_GAME_START,
    FivePoker_GAME_BET,
    FivePoker_CHIPS_FLY,
    FivePoker_BG,
    FivePoker_GAME_IN,
    FivePoker_CARD_FLIPPING,
    FivePoker_GAME_WIN,
}

public enum SFXLottery
{
    Lottery_CLICK,
    Lottery_LOST_BG,
}

/// <summary>
/// 29 keys valued 0 to 28. The last three have no FIVEDRAGON_ prefix but belong to the same table:
/// WHIRL_START_FREE is 26, WHIRL_END_FREE 27 and BIGWIN 28.
/// </summary>
public enum SFXFiveDragon
{
    FIVEDRAGON_BG_LOBBY,
    FIVEDRAGON_CLICK,
    FIVEDRAGON_GAMBLE_FLOCK,
    FIVEDRAGON_GAMBLE_TURN,
    FIVEDRAGON_CREDIT_WIN,
    FIVEDRAGON_CREDIT_CHANGE,
    FIVEDRAGON_BG_DRAGON,
    FIVEDRAGON_BG_FREEGAME,
    FIVEDRAGON_BG_CHOOSEDRAGON,
    FIVEDRAGON_BG_GAMBLE,
    FIVEDRAGON_WIN_REDBAG_FREEGAME,
    FIVEDRAGON_GAMBLE_WIN,
    /// <summary>
    /// Sits mid-list at 12, so it names a real row.
    /// </summary>
    FIVEDRAGON_NONE,
    FIVEDRAGON_WIN_LINE,
    FIVEDRAGON_WIN_MEDIUM,
    FIVEDRAGON_WIN_WILD_FREEGAME,
    FIVEDRAGON_SCATTER_HAVE,
    FIVEDRAGON_WHIRL_END,
    FIVEDRAGON_WHIRL_START,
    FIVEDRAGON_CLICK_SPIN,
    FIVEDRAGON_FREEGAME_FIRE,
    FIVEDRAGON_CHOOSE_TRIGGER,
    FIVEDRAGON_CHOOSE_OVER,
    FIVEDRAGON_FREEGAME_OVER,
    FIVEDRAGON_GAMBLE_TRIGGER,
    FIVEDRAGON_COINS_RAINING,
    WHIRL_START_FREE,
    WHIRL_END_FREE,
    BIGWIN,
}

/// <summary>
/// 13 keys valued 0 to 12. CASHCOVE_CLICK, value 0, is the key the record page passes to
/// GetCashcoveSFX when it closes.
/// </summary>
public enum SFXClipType
{
    CASHCOVE_CLICK,
    CASHCOVE_CLICK_SPIN,
    CASHCOVE_BET_WIN,
    CASHCOVE_BET_CHANGE,
    CASHCOVE_FREE_TRIGER,
    CASHCOVE_FREE_OVER,
    CASHCOVE_BG_DRAGON,
    CASHCOVE_BG_FREEGAME,
    CASHCOVE_WIN_MASSIVE,
    CASHCOVE_WHIRL_START,
    CASHCOVE_WHIRL_END,
    CASHCOVE_WIN_FISH,
    CASHCOVE_WIN_LINE,
}

public enum SFXSuperDragon
{
    SUPERDRAGON_CLICK,
    SUPERDRAGON_SPINCLICK,
    SUPERDRAGON_BGINGAME,
    SUPERDRAGON_BETCHANGE,
    SUPERDRAGON_WINCHANGE,
    SUPERDRAGON_WINBIG,
    SUPERDRAGON_REELSTOP,
    SUPERDRAGON_REELSTART,
    SUPERDRAGON_WIN,
    SUPERDRAGON_COINFLY,
}

public enum SFXSDDeluxe
{
    SDDELUXE_CLICK,
    SDDELUXE_CLICK_SPIN,
    SDDELUXE_BG_GAME,
    SDDELUXE_BET_CHANGE,
    SDDELUXE_BET_WIN,
    SDDELUXE_WIN_WILD,
    SDDELUXE_WHIRL_START,
    SDDELUXE_WHIRL_END,
    SDDELUXE_WIN_LINE,
    SDDELUXE_WIN_COIN_FLY,
}

/// <summary>
/// Ten keys valued 0 to 9, whatever the spelling of their names.
/// </summary>
public enum SFXBirdsparty
{
    BIRDSPARTY_BUTTON_CLICL,
    BIRDSPARTY_WIN_BIG,
    BIRDSPARTY_ELIMINATE,
    BIRDSPARTY_LEVEL_CHANGE,
    BIRDSPARTY_WIN_FREE,
    BIRDSPARTY_COIN_RAINING,
    BIRDSPARTY_BET_ADD,
    BIRDSPARTY_BUTTON_SPIN,
    BIRDSPARTY_BET,
    BIRDSPARTY_BG_FREE,
}

/// <summary>
/// Eight keys, from 0 for LormelixGems_GAME_AUTOSTART to 7 for LormelixGems_CARD_NICEWIN.
/// </summary>
public enum ClipType
{
    LormelixGems_GAME_AUTOSTART,
    LormelixGems_GAME_START,
    LormelixGems_GAME_BTN,
    LormelixGems_GAME_BET,
    LormelixGems_BG,
    LormelixGems_CARD_TOTALWIN,
    LormelixGems_CARD_MEGAWIN,
    LormelixGems_CARD_NICEWIN,
}

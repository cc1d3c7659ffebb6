/// <summary>
/// Codes of the big hands in a seven-card poker room's history (RoomInfo.foldshow / foldcheck);
/// UIRoomSevenPageItem turns each into its short label. "fold" and "4bet" tell whether the player
/// folded or bet four times, "joker" whether a joker was in the hand, "JP" a jackpot hand.
/// </summary>
public enum HistoryRecordType
{
    enShort_royal_fold,
    enShort_royal_4bet,
    enShort_royal_fold_joker,
    enShort_royal_4bet_joker,
    enShort_5K_fold,
    enShort_5K_4bet,
    enShort_5K_fold_joker,
    enShort_5K_4bet_joker,
    enShort_staight_flush_fold,
    enShort_staight_flush_4bet,
    enShort_staight_flush_fold_joker,
    enShort_staight_flush_4bet_joker,
    enShort_4K_fold,
    enShort_4K_4bet,
    enShort_4K_fold_joker,
    enShort_4K_4bet_joker,
    enShort_FULL_HOUSE,
    enShort_JP_JP4K,
    enShort_JP_JP4Kf,
    enShort_JP_JPSTR,
    enShort_JP_JPSTRF,
    enShort_JP_JP5K,
    enShort_JP_JP5KF,
    enShort_JP_JPROYAL,
    enShort_JP_JPROYALf,
}

using System.Collections.Generic;
using UnityEngine;


public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Whether the local user takes part in the round as a player or only watches it; None means
    /// neither role applies.
    /// </summary>
    public enum SeatRole
    {
        mePlayer,
        meAudience,
        None,
    }
    /// <summary>
    /// 游戏的状态
    /// </summary>
    private enum GameState
    {
        None,
        Gaming,
        GameEnd
    }
    /// <summary>
    /// 游戏屏幕上卡牌的类型
    /// </summary>
    public struct CardLineInfo
    {
        /// <summary>
        /// unc子类型的图片
        /// </summary>
        public string lineTypePic;
        /// <summary>
        /// unc子类型的ID
        /// </summary>
        public long lineTypeID;
        /// <summary>
        /// 牌型名称
        /// </summary>
        public string cardTypeName;
        /// <summary>
        /// 中奖得到的钱
        /// </summary>
        public long goldNum;
        /// <summary>
        /// 中了哪几条线决定压注数的
        /// </summary>
        public List<int> line;
    }

    /// <summary>
    /// Parameterless callback, so a handler re-reads the current balance itself instead of
    /// receiving it.
    /// </summary>
    public delegate void MoneyChangedHandler();

    /// <summary>
    /// The local player: name, balance and head icon from the room enter, the packet balance, the
    /// gamble amount and the gamble buttons that may be pressed (an entry of -1 means no guess).
    /// </summary>
    public class PlayerInfo
    {
        public string name;
        public long jetton;
        public string icon;
        public long allpacketJetton;
        public int gambleMoney;
        public List<int> canZhuanZhuanList = new List<int>();
    }
}

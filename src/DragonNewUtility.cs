/*
 * Collects shared timing constants, number formatting and small helpers for the dragon slot game
 * and its room pages. Extension methods truncate floating values to long and format money with two
 * decimals. TweenNumber drives a DOTween animation that counts a label between two long values,
 * using small counter objects as the getter and setter. Other helpers pick a bank page by app
 * identifier and platform, store the sound-off flag in PlayerPrefs, and map a level to a reel
 * symbol count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;
using FenbeNex;
using Lorvivio;
internal static class DragonNewUtility
{
    internal static readonly int RowCount = 3;
    internal static readonly float ShortCountDuration = 0.25f;
    internal static readonly float LongCountDuration = 3f;
    internal static readonly float ReelStopDelay = 0.5f;
    /// <summary>
    /// BigWinRate is kept as a long so it can be used in long arithmetic without casts.
    /// </summary>
    internal static readonly long BigWinRate = 80L;
    internal static readonly float WinShowDelay = 0.5f;
    internal static readonly float WinHideDelay = 0.5f;
    internal static readonly float FreeSpinDelay = 1f;
    internal static readonly float AutoSpinDelay = 0.5f;
    internal static readonly float FadeDuration = 1f;
    internal static readonly float JackpotShowDuration = 3f;
    /// <summary>
    /// Seconds the room pages take to count a jackpot label up to its new value.
    /// </summary>
    internal static readonly float JumpTime = 1f;
    /// <summary>
    /// Seconds between two room-list queries while a room page is open.
    /// </summary>
    internal static readonly float RoomListQueryInterval = 5f;

    /// <summary>
    /// The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2; it never rounds.
    /// </summary>
    internal static long ToLong(this double value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }
    internal static long ToLong(this float value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }

    /// <summary>
    /// "N2" uses the current culture's group and decimal separators; with an en-US culture 1234.5
    /// becomes "1,234.50".
    /// </summary>
    internal static string ToMoneyText(this double value)
    {
        return value.ToString("N2");
    }
    internal static string ToMoneyText(this float value)
    {
        return value.ToString("N2");
    }
    /// <summary>
    /// Level 1 gives 4 and level 2 gives 5; every other value, including 0 or a negative level,
    /// falls through to 6.
    /// </summary>
    internal static int GetReelSymbolCount(int level)
    {
        if (level == 1)
        {
            return 4;
        }
        if (level == 2)
        {
            return 5;
        }
        return 6;
    }
    internal static void OpenBankPage(bool a)
    {
        // Builds that are not the live identifier, and any Windows player build, open the vertical
        // bank page; only the live identifier on other platforms reaches the second branch below.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject gameObject = PageManager.bax(PageManager.baf(), false);
            if (gameObject != null)
            {
                UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
                if (component != null)
                {
                    // The flag a is passed through unchanged, and a missing page or component is
                    // skipped without error.
                    component.OpenBankPage(a, true, string.Empty, false);
                }
            }
            return;
        }

        GameObject gameObject2 = PageManager.bax(PageManager.bae(), false);
        if (gameObject2 != null)
        {
            UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
            if (component2 != null)
            {
                component2.OpenBankPage(a, true, string.Empty);
            }
        }
    }
    internal static void SetSoundOff(bool off)
    {
        // The stored value is 1 for sound off and 0 for on, which matches the "<= 0" test in
        // IsSoundOn.
        int value = off ? 1 : 0;
        PlayerPrefs.SetInt(mr.wu, value);
        // Background music is refreshed at once so the new mute state applies without waiting for
        // the next track.
        Singleton<SoundManager>.GetInstance().refreshBgMute();
    }

    internal static bool IsSoundOn()
    {
        int @int = PlayerPrefs.GetInt(mr.wu, 0);
        // A key that was never written reads as 0, so sound counts as on by default.
        return @int <= 0;
    }
    internal static Tweener TweenNumber(this Text text, long from, long to, bool slow = false)
    {
        var counter = new TextCounter();
        counter.startValue = from;
        counter.target = text;
        float duration = slow ? LongCountDuration : ShortCountDuration;
        // DOTween reads the getter once when the tween starts, so the count runs from `from` to
        // `to`. It lasts 0.25 s, or 3 s when slow is set, and each step writes grouped text
        // through the setter.
        Tweener result = DOTween.To(new DOGetter<long>(counter.GetValue), new DOSetter<long>(counter.SetValue), to, duration);
        return result;
    }
    internal static Tweener TweenNumber(this Lorvivio.UIGame18ImageNumberText text, long from, long to, float duration)
    {
        var counter = new ImageNumberCounter();
        counter.startValue = from;
        counter.target = text;
        Tweener result = DOTween.To(new DOGetter<long>(counter.GetValue), new DOSetter<long>(counter.SetValue), to, duration);
        return result;
    }

    /// <summary>
    /// Holds the start value and the target label for one tween, so the getter and setter share
    /// state without a closure.
    /// </summary>
    private sealed class TextCounter
    {
        internal long startValue;
        internal Text target;
        public TextCounter() { }
        internal void SetValue(long value) { target.text = CoinFormat.Grouped(value); }
        internal long GetValue() { return startValue; }
    }

    private sealed class ImageNumberCounter
    {
        internal long startValue;
        internal Lorvivio.UIGame18ImageNumberText target;
        public ImageNumberCounter() { }
        internal long GetValue() { return startValue; }
        /// <summary>
        /// Each tween step writes the plain, ungrouped digits, because the image number text shows
        /// the string as it is.
        /// </summary>
        internal void SetValue(long value) { target.text = value.ToString(); }
    }
}

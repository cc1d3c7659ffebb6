/*
 * Drives the game's text readouts for bets, wins, room and round identifiers, odds and a special
 * win banner, keeping two parallel sets of Text components in step. Each setter writes the
 * unsuffixed component and then its V-suffixed twin, often by copying the formatted text from the
 * first into the second. Win amounts are either written at once or animated through tweens built
 * by oj helpers. Every tween started here is recorded in a shared list so KillTweens or StopTweens
 * can end them all, and each completion callback removes its own entry. Many methods come in
 * Set/Show or Play/Animate pairs with identical bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;

namespace Game20{
    /// <summary>
    /// Serialized references are wired in the editor and any of them may be left unassigned, which
    /// is why most writes are guarded by a null or Unity truth check.
    /// </summary>
    internal sealed class UIGame20Text : MonoBehaviour{
        /// <summary>
        /// Banner text and the RectTransform whose width SetSpecialWinText and ShowSpecialWinText
        /// resize to fit that text.
        /// </summary>
        [SerializeField]
        Text m_SpecialTextForShowWin;
        [SerializeField]
        RectTransform m_SpecialTextMask;

        /// <summary>
        /// V-suffixed twins of the banner pair; each field ending in V mirrors the field of the
        /// same name without it.
        /// </summary>
        [SerializeField]
        Text m_SpecialTextForShowWinV;
        [SerializeField]
        RectTransform m_SpecialTextMaskV;

        [Header("Universal")]
        [SerializeField]
        Text m_GameUniqueIdText;
        [SerializeField]
        Text m_GameRoomIDText;
        [SerializeField]
        Text m_GameTotalBetText;
        [SerializeField]
        Text m_GameTotalWinText;
        [SerializeField]
        Text m_GameOneBetText;
        /// <summary>
        /// Indexed by the type value of each odds unit, so the element order must match the values
        /// of enWinSuperDragonDeluxeType; a type outside the array's range sends SetOdds and
        /// ShowOdds into their fallback.
        /// </summary>
        [Tooltip("It must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        Text[] m_GameOddsTexts;

        [Space(5)]
        [SerializeField]
        Text m_GameUniqueIdTextV;
        [SerializeField]
        Text m_GameRoomIDTextV;
        [SerializeField]
        Text m_GameTotalBetTextV;
        [SerializeField]
        Text m_GameTotalWinTextV;
        [SerializeField]
        Text m_GameOneBetTextV;
        [Tooltip("It must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        Text[] m_GameOddsTextsV;

        [Space(10)]
        [Header("Free Game")]
        [SerializeField]
        Text m_FreeGameTotalWinText;
        [Space(5)]
        [SerializeField]
        Text m_FreeGameTotalWinTextV;

        /// <summary>
        /// Tweens still owned by this component: entries are added when a tween is created, and
        /// removed either by that tween's completion callback or all at once by KillTweens or
        /// StopTweens.
        /// </summary>
        List<Tweener> _tweenerLst = new List<Tweener>();

        /// <summary>
        /// Runs a two-stage animation on each free-game win text: first the tween from oj.bhst
        /// given 0 and win, then, once that finishes, the tween from oj.bhsu given 1.5f. The second
        /// stage is created inside the first stage's callback, so it exists only after the first
        /// completes.
        /// </summary>
        internal void PlayFreeGameTotalWin(long win)
        { if (m_FreeGameTotalWinText) { Tweener countTween = null; Tweener scaleTween = null;
                // The locals start as null so the lambdas can capture them before they are
                // assigned; the closures read the final tween references when they run. When the
                // first stage completes, the text is set to the grouped value of win.
                countTween = oj.bhst(m_FreeGameTotalWinText, 0, win).OnComplete(() => { this.m_FreeGameTotalWinText.text = CoinFormat.Grouped(win);
                    // The second callback removes both stage tweens from the list and restores
                    // local scale to Vector3.one.
                    scaleTween = oj.bhsu(this.m_FreeGameTotalWinText, 1.5f).OnComplete(() => { if (this._tweenerLst.Contains(countTween)) { this._tweenerLst.Remove(countTween); } if (this._tweenerLst.Contains(scaleTween)) { this._tweenerLst.Remove(scaleTween); } this.m_FreeGameTotalWinText.transform.localScale = Vector3.one; });
                    // The second-stage tween enters the list only here, after the first stage has
                    // ended.
                    _tweenerLst.Add(scaleTween); });
                // The first-stage tween is tracked right away, so killing it before it completes
                // means its callback never runs and the second stage is never created.
                _tweenerLst.Add(countTween); }
            // Same two-stage sequence for the V twin, with its own captured locals so the two
            // chains finish independently.
            if (m_FreeGameTotalWinTextV) { Tweener countTween = null; Tweener scaleTween = null;
                countTween = oj.bhst(m_FreeGameTotalWinTextV, 0, win).OnComplete(() => { this.m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(win);
                    scaleTween = oj.bhsu(this.m_FreeGameTotalWinTextV, 1.5f).OnComplete(() => { if (this._tweenerLst.Contains(countTween)) { this._tweenerLst.Remove(countTween); } if (this._tweenerLst.Contains(scaleTween)) { this._tweenerLst.Remove(scaleTween); } this.m_FreeGameTotalWinTextV.transform.localScale = Vector3.one; });
                    _tweenerLst.Add(scaleTween); });
                _tweenerLst.Add(countTween); } }
        internal void SetFreeGameCount(int count)
        { }
        /// <summary>
        /// Writes the room id, then copies the resulting text into the V twin.
        /// </summary>
        internal void ShowRoomId(string roomId)
        { if (m_GameRoomIDText != null) { m_GameRoomIDText.text = roomId; }
            if (m_GameRoomIDTextV != null) { m_GameRoomIDTextV.text = m_GameRoomIDText.text; } }
        /// <summary>
        /// Kills every recorded tween and empties the list; killed tweens run no completion
        /// callbacks, so texts keep whatever value they held at that moment.
        /// </summary>
        internal void KillTweens()
        { for (var i = 0; i < _tweenerLst.Count; i++) { if (_tweenerLst[i] != null) { _tweenerLst[i].Kill(); } }
            _tweenerLst.Clear(); }
        /// <summary>
        /// Converts amount to a whole number with oj.bhsx, then animates both total-win texts from
        /// the value now shown to that number after delay seconds. Each tween's callback writes the
        /// grouped final value and removes that tween from the list.
        /// </summary>
        internal void PlayTotalWin(double amount, float delay = 0, bool flag = false)
        { long win = oj.bhsx(amount);
            // The start value is read back from the displayed text by stripping commas, so "1,250"
            // gives 1250; if parsing fails, TryParse leaves current at 0 and the animation starts
            // from zero.
            if (m_GameTotalWinText) { long current = 0; long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out current);
                Tweener winTween = null; winTween = oj.bhsr(m_GameTotalWinText, current, win, false).OnComplete(() => { m_GameTotalWinText.text = CoinFormat.Grouped(win); _tweenerLst.Remove(winTween); }).SetDelay(delay); _tweenerLst.Add(winTween);
                // The V tween starts from the value parsed from the primary text, so both twins
                // animate over the same range.
                Tweener winTweenV = null; winTweenV = oj.bhsr(m_GameTotalWinTextV, current, win, false).OnComplete(() => { m_GameTotalWinTextV.text = CoinFormat.Grouped(win); _tweenerLst.Remove(winTweenV); }).SetDelay(delay); _tweenerLst.Add(winTweenV); } }
        /// <summary>
        /// Writes the grouped win immediately with no tween and mirrors the formatted text into the
        /// V twin.
        /// </summary>
        internal void SetTotalWin(long win)
        { if (m_GameTotalWinText) { m_GameTotalWinText.text = CoinFormat.Grouped(win); }
            if (m_GameTotalWinTextV) { m_GameTotalWinTextV.text = m_GameTotalWinText.text; } }
        /// <summary>
        /// Same body as PlayTotalWin.
        /// </summary>
        internal void AnimateTotalWin(double amount, float delay = 0, bool flag = false)
        { long win = oj.bhsx(amount);
            if (m_GameTotalWinText) { long current = 0; long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out current);
                Tweener winTween = null; winTween = oj.bhsr(m_GameTotalWinText, current, win, false).OnComplete(() => { m_GameTotalWinText.text = CoinFormat.Grouped(win); _tweenerLst.Remove(winTween); }).SetDelay(delay); _tweenerLst.Add(winTween);
                Tweener winTweenV = null; winTweenV = oj.bhsr(m_GameTotalWinTextV, current, win, false).OnComplete(() => { m_GameTotalWinTextV.text = CoinFormat.Grouped(win); _tweenerLst.Remove(winTweenV); }).SetDelay(delay); _tweenerLst.Add(winTweenV); } }
        /// <summary>
        /// Writes each unit's odds into the text slot indexed by its type. Any exception in the
        /// loop, such as a null array or a type outside either array, switches to the catch block.
        /// The catch sets every assigned odds text in both arrays to "-1", overwriting units
        /// already written. Example: types 0 and 1 with odds 5 and 8 show "5" and "8", while a unit
        /// of type 9 against a 4-element array turns all slots to "-1".
        /// </summary>
        internal void SetOdds(SuperDragonDeluxeProto.GameOddsUnit[] odds)
        { try { for (var i = 0; i < odds.Length; i++) { if (m_GameOddsTexts[odds[i].type] != null) { m_GameOddsTexts[odds[i].type].text = odds[i].odds.ToString(); }
                    // The V slot copies the primary slot's text, so the primary slot at that index
                    // must be assigned; if it is not, the call drops into the "-1" fallback.
                    if (m_GameOddsTextsV[odds[i].type] != null) { m_GameOddsTextsV[odds[i].type].text = m_GameOddsTexts[odds[i].type].text; } } }
            catch { if (m_GameOddsTexts != null) { for (var i = 0; i < m_GameOddsTexts.Length; i++) { if (m_GameOddsTexts[i] != null) { m_GameOddsTexts[i].text = "-1"; } } }
                if (m_GameOddsTextsV != null) { for (var i = 0; i < m_GameOddsTextsV.Length; i++) { if (m_GameOddsTextsV[i] != null) { m_GameOddsTextsV[i].text = "-1"; } } } } }
        internal void SetFreeGameProgress(int current, int total)
        { }
        /// <summary>
        /// Same as ShowRoomId.
        /// </summary>
        internal void SetRoomId(string roomId)
        { if (m_GameRoomIDText != null) { m_GameRoomIDText.text = roomId; }
            if (m_GameRoomIDTextV != null) { m_GameRoomIDTextV.text = m_GameRoomIDText.text; } }
        internal void SetLineCount(int count)
        { }
        /// <summary>
        /// Same two-stage free-game win animation as PlayFreeGameTotalWin.
        /// </summary>
        internal void AnimateFreeGameTotalWin(long win)
        { if (m_FreeGameTotalWinText) { Tweener countTween = null; Tweener scaleTween = null;
                countTween = oj.bhst(m_FreeGameTotalWinText, 0, win).OnComplete(() => { this.m_FreeGameTotalWinText.text = CoinFormat.Grouped(win);
                    scaleTween = oj.bhsu(this.m_FreeGameTotalWinText, 1.5f).OnComplete(() => { if (this._tweenerLst.Contains(countTween)) { this._tweenerLst.Remove(countTween); } if (this._tweenerLst.Contains(scaleTween)) { this._tweenerLst.Remove(scaleTween); } this.m_FreeGameTotalWinText.transform.localScale = Vector3.one; });
                    _tweenerLst.Add(scaleTween); });
                _tweenerLst.Add(countTween); }
            if (m_FreeGameTotalWinTextV) { Tweener countTween = null; Tweener scaleTween = null;
                countTween = oj.bhst(m_FreeGameTotalWinTextV, 0, win).OnComplete(() => { this.m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(win);
                    scaleTween = oj.bhsu(this.m_FreeGameTotalWinTextV, 1.5f).OnComplete(() => { if (this._tweenerLst.Contains(countTween)) { this._tweenerLst.Remove(countTween); } if (this._tweenerLst.Contains(scaleTween)) { this._tweenerLst.Remove(scaleTween); } this.m_FreeGameTotalWinTextV.transform.localScale = Vector3.one; });
                    _tweenerLst.Add(scaleTween); });
                _tweenerLst.Add(countTween); } }
        /// <summary>
        /// Shows oneBet on both texts using float.ToString, which follows the current culture,
        /// rather than the grouped coin format used for totals.
        /// </summary>
        internal void ShowOneBet(float oneBet, long value)
        { if (m_GameOneBetText) { m_GameOneBetText.text = oneBet.ToString(); }
            if (m_GameOneBetTextV) { m_GameOneBetTextV.text = oneBet.ToString(); } }
        /// <summary>
        /// Grouped total bet, mirrored into the V twin by copying the formatted text.
        /// </summary>
        internal void ShowTotalBet(long totalBet)
        { if (m_GameTotalBetText) { m_GameTotalBetText.text = CoinFormat.Grouped(totalBet); }
            if (m_GameTotalBetTextV) { m_GameTotalBetTextV.text = m_GameTotalBetText.text; } }
        /// <summary>
        /// Sets the banner text, then widens its mask to the text's preferred width plus 10, so a
        /// text 240 wide gives sizeDelta (250, 0). A y of 0 keeps the mask's height equal to its
        /// anchor span. Each orientation is measured on its own text.
        /// </summary>
        internal void SetSpecialWinText(string text)
        { if (m_SpecialTextForShowWin != null) { m_SpecialTextForShowWin.text = text; if (m_SpecialTextMask != null) { m_SpecialTextMask.sizeDelta = new Vector2(10 + m_SpecialTextForShowWin.preferredWidth, 0); } }
            if (m_SpecialTextForShowWinV != null) { m_SpecialTextForShowWinV.text = text; if (m_SpecialTextMaskV != null) { m_SpecialTextMaskV.sizeDelta = new Vector2(10 + m_SpecialTextForShowWinV.preferredWidth, 0); } } }
        /// <summary>
        /// Writes the same id string straight to both texts.
        /// </summary>
        internal void ShowGameUniqueId(string uniqueId)
        { if (m_GameUniqueIdText) { m_GameUniqueIdText.text = uniqueId; }
            if (m_GameUniqueIdTextV) { m_GameUniqueIdTextV.text = uniqueId; } }
        /// <summary>
        /// Same as ShowOneBet.
        /// </summary>
        internal void SetOneBet(float oneBet, long value)
        { if (m_GameOneBetText) { m_GameOneBetText.text = oneBet.ToString(); }
            if (m_GameOneBetTextV) { m_GameOneBetTextV.text = oneBet.ToString(); } }
        internal void ShowLineCount(int count)
        { }
        internal void ShowFreeGameCount(int count)
        { }
        /// <summary>
        /// Same body as SetOdds, including the "-1" fallback.
        /// </summary>
        internal void ShowOdds(SuperDragonDeluxeProto.GameOddsUnit[] odds)
        { try { for (var i = 0; i < odds.Length; i++) { if (m_GameOddsTexts[odds[i].type] != null) { m_GameOddsTexts[odds[i].type].text = odds[i].odds.ToString(); }
                    if (m_GameOddsTextsV[odds[i].type] != null) { m_GameOddsTextsV[odds[i].type].text = m_GameOddsTexts[odds[i].type].text; } } }
            catch { if (m_GameOddsTexts != null) { for (var i = 0; i < m_GameOddsTexts.Length; i++) { if (m_GameOddsTexts[i] != null) { m_GameOddsTexts[i].text = "-1"; } } }
                if (m_GameOddsTextsV != null) { for (var i = 0; i < m_GameOddsTextsV.Length; i++) { if (m_GameOddsTextsV[i] != null) { m_GameOddsTextsV[i].text = "-1"; } } } } }
        /// <summary>
        /// Same as ShowTotalBet.
        /// </summary>
        internal void SetTotalBet(long totalBet)
        { if (m_GameTotalBetText) { m_GameTotalBetText.text = CoinFormat.Grouped(totalBet); }
            if (m_GameTotalBetTextV) { m_GameTotalBetTextV.text = m_GameTotalBetText.text; } }
        internal void SetFreeGameRemain(int count)
        { }
        internal void ShowFreeGameProgress(int current, int total)
        { }
        /// <summary>
        /// Same as KillTweens.
        /// </summary>
        internal void StopTweens() { for (var i = 0; i < _tweenerLst.Count; i++) { if (_tweenerLst[i] != null) { _tweenerLst[i].Kill(); } } _tweenerLst.Clear(); }
        internal void ShowFreeGameRemain(int count)
        { }
        /// <summary>
        /// Same as ShowGameUniqueId.
        /// </summary>
        internal void SetGameUniqueId(string uniqueId)
        { if (m_GameUniqueIdText) { m_GameUniqueIdText.text = uniqueId; }
            if (m_GameUniqueIdTextV) { m_GameUniqueIdTextV.text = uniqueId; } }
        /// <summary>
        /// Same as SetTotalWin.
        /// </summary>
        internal void ShowTotalWin(long win)
        { if (m_GameTotalWinText) { m_GameTotalWinText.text = CoinFormat.Grouped(win); }
            if (m_GameTotalWinTextV) { m_GameTotalWinTextV.text = m_GameTotalWinText.text; } }
        /// <summary>
        /// Same as SetSpecialWinText.
        /// </summary>
        internal void ShowSpecialWinText(string text)
        { if (m_SpecialTextForShowWin != null) { m_SpecialTextForShowWin.text = text; if (m_SpecialTextMask != null) { m_SpecialTextMask.sizeDelta = new Vector2(10 + m_SpecialTextForShowWin.preferredWidth, 0); } }
            if (m_SpecialTextForShowWinV != null) { m_SpecialTextForShowWinV.text = text; if (m_SpecialTextMaskV != null) { m_SpecialTextMaskV.sizeDelta = new Vector2(10 + m_SpecialTextForShowWinV.preferredWidth, 0); } } }
    }
}

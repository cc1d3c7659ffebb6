/*
 * Drives a five-card gamble panel that exists in two parallel layouts, a horizontal set of widgets
 * and a vertical set. Every public setter writes to whichever of the pair is assigned, so both
 * stay in sync. The owner pushes amounts, history and card values in. Amount setters either write
 * formatted text at once or run a delayed tween that is kept in a shared list, so clearEffect can
 * stop them all. Card slots are filled from slot 4 downward through a shared cursor that OnEnable
 * resets, onceTurnCard sets in bulk and twinkleTurnCard moves one card at a time. Button clicks
 * and an idle deadline checked in Update both report back to UIGame17Root.instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using DG.Tweening;

namespace Evrolia
{
    /// <summary>
    /// Evrolia gamble界面
    /// </summary>
    internal sealed class UIGame17Gamble : MonoBehaviour
    {
        /// <summary>
        /// Horizontal layout widgets, each with a counterpart in the vertical block below. Most of
        /// them are null-checked before use, but the card methods index m_CardImg and m_CardAni
        /// directly, so those two must be assigned.
        /// </summary>
        [Header("Horizontal"), Space(10)]
        [SerializeField]
        GameObject m_GambleWinRoot = null;//赢取显示root
        [SerializeField]
        GameObject m_OnlyPlayerHaveRoot = null;//只有自己一个人拥有竞猜

        [SerializeField]
        Button m_GambleRedButton = null;
        [SerializeField]
        Button m_GambleBlackButton = null;

        [SerializeField]
        Button m_GambleHongButton = null;
        [SerializeField]
        Button m_GambleFangButton = null;

        [SerializeField]
        Button m_GambleMeiButton = null;
        [SerializeField]
        Button m_GambleHeiButton = null;

        [SerializeField]
        Button m_GambleLeaveButton = null;//不想玩了

        [SerializeField]
        Text m_GambleAmountText = null;
        [SerializeField]
        Text m_GambleSuitToWinText = null;
        [SerializeField]
        Text m_GambleColorToWinText = null;
        [SerializeField]
        Text m_GambleLeaveWinText = null;//离开赢的金钱
        [SerializeField]
        Image[] m_HistoryImg = null;//历史记录图片
        [SerializeField]
        Image[] m_CardImg = null;//需要播放动画的图片
        [SerializeField]
        Animator[] m_CardAni = null;//翻转牌动画4-0//4是最右边//每张牌

        /// <summary>
        /// Vertical layout widgets. The card arrays here are indexed with the horizontal slot
        /// number, so when assigned they need at least as many entries as m_CardImg and m_CardAni.
        /// </summary>
        [Header("Vertical"), Space(10)]
        [SerializeField]
        GameObject m_GambleWinRootV = null;//赢取显示root
        [SerializeField]
        GameObject m_OnlyPlayerHaveRootV = null;//只有自己一个人拥有竞猜

        [SerializeField]
        Button m_GambleRedButtonV = null;
        [SerializeField]
        Button m_GambleBlackButtonV = null;

        [SerializeField]
        Button m_GambleHongButtonV = null;
        [SerializeField]
        Button m_GambleFangButtonV = null;

        [SerializeField]
        Button m_GambleMeiButtonV = null;
        [SerializeField]
        Button m_GambleHeiButtonV = null;

        [SerializeField]
        Button m_GambleLeaveButtonV = null;//不想玩了

        [SerializeField]
        Text m_GambleAmountTextV = null;
        [SerializeField]
        Text m_GambleSuitToWinTextV = null;
        [SerializeField]
        Text m_GambleColorToWinTextV = null;
        [SerializeField]
        Text m_GambleLeaveWinTextV = null;//离开赢的金钱
        [SerializeField]
        Image[] m_HistoryImgV = null;//历史记录图片
        [SerializeField]
        Image[] m_CardImgV = null;//需要播放动画的图片
        [SerializeField]
        Animator[] m_CardAniV = null;//翻转牌动画4-0//4是最右边//每张牌

        /// <summary>
        /// m_HistorySpt is indexed directly by each history value, and m_CardSpt by the position
        /// computed in _card2Spt, so both must cover every index those produce.
        /// </summary>
        [Header("Resource"), Space(10)]
        [SerializeField]
        Sprite[] m_HistorySpt = null;//历史记录精灵资源
        [SerializeField]
        Sprite[] m_CardSpt = null;//牌精灵资源
        /// <summary>
        /// Every tween started by the animated setters is added here and removes itself when it
        /// completes, so clearEffect can stop whatever is still running.
        /// </summary>
        List<Tweener> _tweenerLst = new List<Tweener>();

        /// <summary>
        /// Card slot cursor: the next slot twinkleTurnCard fills. It counts down from 4, and once
        /// it drops below 0 further flips are ignored.
        /// </summary>
        int _curShowIndex = 0;
        /// <summary>
        /// Lookup table for _card2Spt: a card value's position in this 52-entry list, read as four
        /// runs of 13, decides which sprite is shown.
        /// </summary>
        int[] _carValue = new int[]{ 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13,
            17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61};
        /// <summary>
        /// Animator state played on each slot's animator for a flip, both in bulk placement and in
        /// single flips.
        /// </summary>
        string _aniName = "DragonsTurnCard";
        /// <summary>
        /// Realtime deadline for the idle auto-collect in Update. The value -1 switches the check
        /// off, and OnDisable sets it that way.
        /// </summary>
        float _fLastPlayerDoTime = -1.0f;
        #region out

        /// <summary>
        /// 设置猜颜色赢取金额
        /// </summary>
        /// <param name="id"></param>
        internal void setColortoWinNum(long id)
        {
            // Writes the value at once with no tween. A tween started earlier by
            // setColortoWinNumAni keeps running and overwrites this text when it completes.
            if (m_GambleColorToWinText != null)
            {
                m_GambleColorToWinText.text = CoinFormat.Grouped(id);
            }
            if (m_GambleColorToWinTextV != null)
            {
                m_GambleColorToWinTextV.text = CoinFormat.Grouped(id);
            }
        }
        /// <summary>
        /// 设置猜颜色赢取金额，带动效
        /// </summary>
        /// <param name="id"></param>
        internal void setColortoWinNumAni(long id)
        {
            if (m_GambleColorToWinText != null)
            {
                // The current label text is the tween's start value. Commas are stripped before
                // parsing, so "1,250" starts at 1250, and if the text does not parse, TryParse
                // leaves nFrom at 0.
                long nFrom = 0;
                long.TryParse(m_GambleColorToWinText.text.Replace(",", string.Empty), out nFrom);
                // t is declared before it is assigned so the completion lambda can capture it and
                // remove this exact tweener from _tweenerLst.
                Tweener t = null;
                t = oj.bhsr(m_GambleColorToWinText, nFrom, id, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    // Writing the grouped value on completion leaves the label showing id in the
                    // same format the plain setter uses.
                    m_GambleColorToWinText.text = CoinFormat.Grouped(id);
                }).SetDelay(GameDelays.GambleNumberDelay);
                // Tracking starts right after creation, so clearEffect can stop the tween even
                // while it is still in its delay.
                _tweenerLst.Add(t);
            }
            // Same sequence for the vertical label. It reads its own text, so the two labels can
            // start from different values if they were out of step.
            if (m_GambleColorToWinTextV != null)
            {
                long nFrom = 0;
                long.TryParse(m_GambleColorToWinTextV.text.Replace(",", string.Empty), out nFrom);
                Tweener t = null;
                t = oj.bhsr(m_GambleColorToWinTextV, nFrom, id, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    m_GambleColorToWinTextV.text = CoinFormat.Grouped(id);
                }).SetDelay(GameDelays.GambleNumberDelay);
                _tweenerLst.Add(t);
            }
        }
        /// <summary>
        /// 显示赢取
        /// </summary>
        internal void winFlick()
        {
            // winHide undoes this, and OnEnable calls winHide, so the win roots start hidden each
            // time the panel is enabled.
            if (m_GambleWinRoot != null)
            {
                m_GambleWinRoot.SetActive(true);
            }
            if (m_GambleWinRootV != null)
            {
                m_GambleWinRootV.SetActive(true);
            }
        }
        /// <summary>
        /// 隐藏赢取
        /// </summary>
        internal void winHide()
        {
            if (m_GambleWinRoot != null)
            {
                m_GambleWinRoot.SetActive(false);
            }
            if (m_GambleWinRootV != null)
            {
                m_GambleWinRootV.SetActive(false);
            }
        }
        /// <summary>
        /// 设置竞猜金额
        /// </summary>
        /// <param name="id"></param>
        internal void setGambleAmount(long id)
        {
            // Immediate write of the stake to both labels. setGambleAmountAni later reads this
            // text back as its start value.
            if (m_GambleAmountText != null)
            {
                m_GambleAmountText.text = CoinFormat.Grouped(id);
            }
            if (m_GambleAmountTextV != null)
            {
                m_GambleAmountTextV.text = CoinFormat.Grouped(id);
            }
        }
        /// <summary>
        /// 设置竞猜金额，带动效
        /// </summary>
        /// <param name="amount"></param>
        internal void setGambleAmountAni(long amount)
        {
            // Same parse, tween and final-write flow as setColortoWinNumAni, applied to the stake
            // labels. If a second call comes before the first ends, both tweens stay tracked and
            // whichever completes last decides the final text.
            if (m_GambleAmountText != null)
            {
                long nFrom = 0;
                long.TryParse(m_GambleAmountText.text.Replace(",", string.Empty), out nFrom);
                Tweener t = null;
                t = oj.bhsr(m_GambleAmountText, nFrom, amount, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    m_GambleAmountText.text = CoinFormat.Grouped(amount);
                }).SetDelay(GameDelays.GambleNumberDelay);
                _tweenerLst.Add(t);
            }
            if (m_GambleAmountTextV != null)
            {
                long nFrom = 0;
                long.TryParse(m_GambleAmountTextV.text.Replace(",", string.Empty), out nFrom);
                Tweener t = null;
                t = oj.bhsr(m_GambleAmountTextV, nFrom, amount, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    m_GambleAmountTextV.text = CoinFormat.Grouped(amount);
                }).SetDelay(GameDelays.GambleNumberDelay);
                _tweenerLst.Add(t);
            }
        }
        /// <summary>
        /// 设置history历史数据
        /// </summary>
        /// <param name="arr"></param>
        internal void setHistory(int[] arr)
        {
            // Without horizontal history images nothing is updated, including the vertical ones.
            if (m_HistoryImg == null)
            {
                return;
            }
            // A null array hides every history image in both layouts rather than changing sprites.
            if (arr == null)
            {
                for (int i = 0; i < m_HistoryImg.Length; i++)
                {
                    m_HistoryImg[i].gameObject.SetActive(false);
                }
                if (m_HistoryImgV != null)
                {
                    for (int i = 0; i < m_HistoryImgV.Length; i++)
                    {
                        m_HistoryImgV[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // The caller's array is cloned so the reversal below does not alter it.
                int[] arrnew = arr.Clone() as int[];
                // In-place reversal by swapping from both ends and stopping at the middle. For
                // example, {a, b, c} becomes {c, b, a}, so the last entry of arr lands on the
                // first image.
                for (int i = 0; i < arrnew.Length; i++)
                {
                    int pos = arrnew.Length - 1 - i;
                    if (pos <= i)
                    {
                        break;
                    }
                    int t = arrnew[i];
                    arrnew[i] = arrnew[pos];
                    arrnew[pos] = t;
                }
                // Only as many images as both lengths allow are filled. With 5 values and 3
                // images, the first three reversed values show; with 2 values and 3 images, the
                // third image is hidden.
                int mincount = Mathf.Min(arrnew.Length, m_HistoryImg.Length);
                for (int i = 0; i < mincount; i++)
                {
                    // Each history value is used directly as the index into m_HistorySpt.
                    m_HistoryImg[i].sprite = m_HistorySpt[arrnew[i]];
                    m_HistoryImg[i].gameObject.SetActive(true);
                }
                for (int i = mincount; i < m_HistoryImg.Length; i++)
                {
                    m_HistoryImg[i].gameObject.SetActive(false);
                }
                // The vertical row uses its own length for the cut-off, so its count can differ
                // from the horizontal row.
                if (m_HistoryImgV != null)
                {
                    mincount = Mathf.Min(arrnew.Length, m_HistoryImgV.Length);
                    for (int i = 0; i < mincount; i++)
                    {
                        m_HistoryImgV[i].sprite = m_HistorySpt[arrnew[i]];
                        m_HistoryImgV[i].gameObject.SetActive(true);
                    }
                    for (int i = mincount; i < m_HistoryImgV.Length; i++)
                    {
                        m_HistoryImgV[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        /// <summary>
        /// 翻牌
        /// </summary>
        /// <param name="cardvalue"></param>
        internal void onceTurnCard(int[] cardvalue)
        {
            // A null array leaves the cards and the cursor unchanged.
            if (cardvalue == null)
            {
                return;
            }
            // Bulk placement starts again from slot 4, discarding any position left by earlier
            // flips.
            _curShowIndex = 4;
            for (int i = 0; i < cardvalue.Length; i++)
            {
                // Values beyond the available slots are skipped without moving the cursor, so
                // after n placed cards it sits at 4 - n. With two values, slots 4 and 3 are set
                // and twinkleTurnCard continues at slot 2.
                if (0 <= _curShowIndex && _curShowIndex < m_CardImg.Length)
                {
                    m_CardImg[_curShowIndex].sprite = _card2Spt(cardvalue[i]);
                    if (m_CardImgV != null)
                    {
                        // The vertical image reuses the sprite just chosen for the horizontal one,
                        // so _card2Spt runs once per card.
                        m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;
                    }
                    m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
                    // Playing at normalized time 1.0 jumps straight to the end state of the flip
                    // without showing it. twinkleTurnCard plays the same state from 0 instead.
                    m_CardAni[_curShowIndex].Play(_aniName, 0, 1.0f);
                    if (m_CardAniV != null)
                    {
                        m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
                        m_CardAniV[_curShowIndex].Play(_aniName, 0, 1.0f);
                    }
                    _curShowIndex--;
                }
            }

        }
        /// <summary>
        /// 设置猜中花色后赢取金钱
        /// </summary>
        /// <param name="id"></param>
        internal void setLandFlatToWinNumbyGuess(long id)
        {
            if (m_GambleSuitToWinText != null)
            {
                m_GambleSuitToWinText.text = CoinFormat.Grouped(id);
            }
            if (m_GambleSuitToWinTextV != null)
            {
                m_GambleSuitToWinTextV.text = CoinFormat.Grouped(id);
            }
        }
        /// <summary>
        /// 设置猜中花色后赢取金钱，带动效
        /// </summary>
        /// <param name="id"></param>
        internal void setLandFlatToWinNumbyGuessAni(long id)
        {
            // Same parse, delayed tween and final grouped write as setColortoWinNumAni, applied to
            // the suit-guess labels, with each label starting from its own current text.
            if (m_GambleSuitToWinText != null)
            {
                long nFrom = 0;
                long.TryParse(m_GambleSuitToWinText.text.Replace(",", string.Empty), out nFrom);
                Tweener t = null;
                t = oj.bhsr(m_GambleSuitToWinText, nFrom, id, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    m_GambleSuitToWinText.text = CoinFormat.Grouped(id);
                }).SetDelay(GameDelays.GambleNumberDelay);
                _tweenerLst.Add(t);
            }
            if (m_GambleSuitToWinTextV != null)
            {
                long nFrom = 0;
                long.TryParse(m_GambleSuitToWinTextV.text.Replace(",", string.Empty), out nFrom);
                Tweener t = null;
                t = oj.bhsr(m_GambleSuitToWinTextV, nFrom, id, false).OnComplete(() =>
                {
                    if (_tweenerLst.Contains(t))
                    {
                        _tweenerLst.Remove(t);
                    }
                    t = null;
                    m_GambleSuitToWinTextV.text = CoinFormat.Grouped(id);
                }).SetDelay(GameDelays.GambleNumberDelay);
                _tweenerLst.Add(t);
            }
        }
        /// <summary>
        /// 离开赢取金钱，滚动后缩放
        /// </summary>
        /// <param name="id"></param>
        internal void setLeaveWinNum(double id)
        {
            // Pause handed to the second tween of the chain, in seconds.
            float delaytime = 1.5f;
            // The double is turned into the long target nTo once, and both layouts share it.
            long nTo = oj.bhsx(id);
            if (m_GambleLeaveWinText != null)
            {
                Tweener t = null;
                Tweener t2 = null;
                // Unlike the other animated setters, this one counts from 0 rather than from the
                // current text and has no start delay. The second tween is created only inside the
                // first one's completion callback.
                t = oj.bhst(m_GambleLeaveWinText, 0, nTo).OnComplete(() =>
                {
                    m_GambleLeaveWinText.text = CoinFormat.Grouped(nTo);
                    // The second step begins only once the label already shows the final grouped
                    // value. Its completion removes both tweeners from the list.
                    t2 = oj.bhsu(m_GambleLeaveWinText, delaytime).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(t))
                        {
                            _tweenerLst.Remove(t);
                        }
                        if (_tweenerLst.Contains(t2))
                        {
                            _tweenerLst.Remove(t2);
                        }
                        // Restores unit scale when the chain finishes, so the label's next display
                        // starts at normal size.
                        m_GambleLeaveWinText.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(t);
                _tweenerLst.Add(t2);
            }
            // The vertical label runs the identical chain with its own pair of tweeners.
            if (m_GambleLeaveWinTextV != null)
            {
                Tweener t = null;
                Tweener t2 = null;
                t = oj.bhst(m_GambleLeaveWinTextV, 0, nTo).OnComplete(() =>
                {
                    m_GambleLeaveWinTextV.text = CoinFormat.Grouped(nTo);
                    t2 = oj.bhsu(m_GambleLeaveWinTextV, delaytime).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(t))
                        {
                            _tweenerLst.Remove(t);
                        }
                        if (_tweenerLst.Contains(t2))
                        {
                            _tweenerLst.Remove(t2);
                        }
                        m_GambleLeaveWinTextV.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(t);
                _tweenerLst.Add(t2);
            }
        }
        /// <summary>
        /// 离开赢取金钱
        /// </summary>
        /// <param name="id"></param>
        internal void setLeaveWinNum(long id)
        {
            // This overload takes a long and writes the final value directly, with no count and no
            // scale step.
            if (m_GambleLeaveWinText != null)
            {
                m_GambleLeaveWinText.text = CoinFormat.Grouped(id);
            }
            if (m_GambleLeaveWinTextV != null)
            {
                m_GambleLeaveWinTextV.text = CoinFormat.Grouped(id);
            }
        }
        /// <summary>
        /// 只有玩家自己
        /// </summary>
        /// <param name="o"></param>
        internal void onlyJoined(Boolean o)
        {
            // Shows or hides the single-player notice in both layouts together.
            if (m_OnlyPlayerHaveRoot != null)
            {
                m_OnlyPlayerHaveRoot.SetActive(o);
            }
            if (m_OnlyPlayerHaveRootV != null)
            {
                m_OnlyPlayerHaveRootV.SetActive(o);
            }
        }
        /// <summary>
        /// 震动翻牌
        /// </summary>
        /// <param name="op"></param>
        /// <param name="cardvalue"></param>
        internal void twinkleTurnCard(enCardSelect op, int cardvalue)
        {
            // Once the cursor has passed slot 0, or the layout has fewer slots than the cursor
            // value, the flip is ignored entirely, including its sound and the idle-deadline
            // refresh.
            if (!(0 <= _curShowIndex && _curShowIndex < m_CardImg.Length))
            {
                return;
            }
            m_CardImg[_curShowIndex].sprite = _card2Spt(cardvalue);
            if (m_CardImgV != null)
            {
                m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;
            }
            m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
            // Playing from normalized time 0 shows the full flip, unlike the jump to the end used
            // by onceTurnCard.
            m_CardAni[_curShowIndex].Play(_aniName, 0, 0);
            if (m_CardAniV != null)
            {
                m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
                m_CardAniV[_curShowIndex].Play(_aniName, 0, 0);
            }
            // Any card flip pushes the idle deadline forward by GameDelays.GambleIdleTime, so the
            // auto-leave in Update only fires after a full quiet period.
            _fLastPlayerDoTime = Time.realtimeSinceStartup + GameDelays.GambleIdleTime;
            // Moving the cursor after the flip means the next call fills the next lower slot.
            // Starting from 4, five calls fill slots 4 through 0, and a sixth is ignored.
            _curShowIndex--;
            //震动翻牌音效
            SoundManager.GetInstance ().playSoundBasedOnVolume (LocManager.GetInstance ().GetFiveDragonSFX (SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN));
        }
        /// <summary>
        /// Stops every tracked tween and empties the list. With DOTween's default Kill the
        /// completion callbacks do not run, so labels keep whatever value they had reached instead
        /// of their final text.
        /// </summary>
        internal void clearEffect()
        {
            for (int i = 0; i < _tweenerLst.Count; i++)
            {
                if (_tweenerLst[i] != null)
                {
                    _tweenerLst[i].Kill();
                }
            }
            _tweenerLst.Clear();
        }

        #endregion
        #region internal
        /// <summary>
        /// 牌转图片
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        Sprite _card2Spt(int o)
        {
            // A value not found in _carValue leaves oridx at 0, so it shows the same sprite as the
            // first table entry.
            int oridx = 0;
            for (int i = 0; i < _carValue.Length; i++)
            {
                if(_carValue[i] == o)
                {
                    oridx = i;
                    break;
                }
            }
            // The table index is split into a group (oridx / 13) and a place within that group
            // (oridx % 13), and the sprite index interleaves them as place * 4 + group. Value 1
            // sits at index 13, giving group 1, place 0 and sprite 1; value 45 at index 12 gives
            // sprite 48.
            int n10Nov = (int)(oridx / 13);
            int n0T13 = (int)(oridx % 13);
            int nFix = n0T13 * 4 + n10Nov;
            // The clamp keeps a short sprite array from being overrun. The largest computed index
            // is 12 * 4 + 3 = 51.
            nFix = Mathf.Clamp(nFix, 0, m_CardSpt.Length - 1);
            return m_CardSpt[nFix];
        }
        /// <summary>
        /// 通知操作请求
        /// </summary>
        /// <param name="sel"></param>
        void _guessChoose(enCardSelect sel)
        {
            // Each colour and suit handler, horizontal or vertical, ends here with its fixed
            // enCardSelect value. It plays the click sound, then forwards the choice to the root
            // controller.
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.instance.ClickGambleSelect(sel);
        }
        #endregion
        #region response
        void _onRedClick()
        {
            _guessChoose(enCardSelect.enCardSelect_RED);
        }

        void _onRedClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_RED);
        }

        void _onBlackClick()
        {
            _guessChoose(enCardSelect.enCardSelect_BLACK);
        }

        void _onBlackClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_BLACK);
        }

        void _onGambleHeiClick()
        {
            _guessChoose(enCardSelect.enCardSelect_HEITAO);
        }

        void _onGambleHeiClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_HEITAO);
        }

        void _onGambleHongClick()
        {
            _guessChoose(enCardSelect.enCardSelect_HONGXIN);
        }

        void _onGambleHongClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_HONGXIN);
        }

        void _onGambleMeiClick()
        {
            _guessChoose(enCardSelect.enCardSelect_MEIHUA);
        }

        void _onGambleMeiClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_MEIHUA);
        }

        void _onGambleFangClick()
        {
            _guessChoose(enCardSelect.enCardSelect_FANGKUAI);
        }

        void _onGambleFangClickV()
        {
            _guessChoose(enCardSelect.enCardSelect_FANGKUAI);
        }

        /// <summary>
        /// 不想玩业务
        /// </summary>
        void _onLeaveClick()
        {
            // Both leave buttons share this handler. If the root allows auto-leave, it collects
            // the gamble; otherwise it calls m_sendGambleSelect.
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            if(UIGame17Root.instance.isAllowAutoLeave())
            {
                UIGame17Root.instance.CollectGamble();
            }
            else
            {
                UIGame17Root.instance.m_sendGambleSelect();
            }
        }

        void OnEnable()
        {
            //初始化牌背
            if (m_CardAni != null)
            {
                for (int i = 0; i < m_CardAni.Length; i++)
                {
                    // Setting BackDefalut on every card animator resets all slots when the panel
                    // opens. The flip methods set it back to false on each slot they play.
                    m_CardAni[i].SetBool("BackDefalut", true);
                }
            }
            if (m_CardAniV != null)
            {
                for (int i = 0; i < m_CardAniV.Length; i++)
                {
                    m_CardAniV[i].SetBool("BackDefalut", true);
                }
            }
            // Cursor and idle deadline are reset here, so each activation starts at slot 4 with a
            // full GameDelays.GambleIdleTime before auto-collect.
            _curShowIndex = 4;
            _fLastPlayerDoTime = Time.realtimeSinceStartup + GameDelays.GambleIdleTime;
            #region addListener
            //horizontal
            if (m_GambleRedButton != null)
            {
                // Listeners are added on every enable and removed on every disable. That pairing
                // keeps a button from firing its handler more than once after the panel is
                // reopened.
                m_GambleRedButton.onClick.AddListener(_onRedClick);
            }
            if (m_GambleRedButtonV != null)
            {
                m_GambleRedButtonV.onClick.AddListener(_onRedClickV);
            }
            if (m_GambleBlackButton != null)
            {
                m_GambleBlackButton.onClick.AddListener(_onBlackClick);
            }
            if (m_GambleBlackButtonV != null)
            {
                m_GambleBlackButtonV.onClick.AddListener(_onBlackClickV);
            }

            if (m_GambleHeiButton != null)
            {
                m_GambleHeiButton.onClick.AddListener(_onGambleHeiClick);
            }
            if (m_GambleHeiButtonV != null)
            {
                m_GambleHeiButtonV.onClick.AddListener(_onGambleHeiClickV);
            }
            if (m_GambleHongButton != null)
            {
                m_GambleHongButton.onClick.AddListener(_onGambleHongClick);
            }
            if (m_GambleHongButtonV != null)
            {
                m_GambleHongButtonV.onClick.AddListener(_onGambleHongClickV);
            }
            if (m_GambleMeiButton != null)
            {
                m_GambleMeiButton.onClick.AddListener(_onGambleMeiClick);
            }
            if (m_GambleMeiButtonV != null)
            {
                m_GambleMeiButtonV.onClick.AddListener(_onGambleMeiClickV);
            }
            if (m_GambleFangButton != null)
            {
                m_GambleFangButton.onClick.AddListener(_onGambleFangClick);
            }
            if (m_GambleFangButtonV != null)
            {
                m_GambleFangButtonV.onClick.AddListener(_onGambleFangClickV);
            }

            if (m_GambleLeaveButton != null)
            {
                m_GambleLeaveButton.onClick.AddListener(_onLeaveClick);
            }
            if (m_GambleLeaveButtonV != null)
            {
                m_GambleLeaveButtonV.onClick.AddListener(_onLeaveClick);
            }
            #endregion
            winHide();
        }

        void OnDisable()
        {
            // Resetting to -1 switches off the idle check until OnEnable sets a fresh deadline.
            _fLastPlayerDoTime = -1.0f;
            #region removeListener
            // RemoveAllListeners clears every runtime listener on these buttons, not only the ones
            // OnEnable added.
            if (m_GambleRedButton != null)
            {
                m_GambleRedButton.onClick.RemoveAllListeners();
            }
            if (m_GambleRedButtonV != null)
            {
                m_GambleRedButtonV.onClick.RemoveAllListeners();
            }
            if (m_GambleBlackButton != null)
            {
                m_GambleBlackButton.onClick.RemoveAllListeners();
            }
            if (m_GambleBlackButtonV != null)
            {
                m_GambleBlackButtonV.onClick.RemoveAllListeners();
            }

            if (m_GambleHeiButton != null)
            {
                m_GambleHeiButton.onClick.RemoveAllListeners();
            }
            if (m_GambleHeiButtonV != null)
            {
                m_GambleHeiButtonV.onClick.RemoveAllListeners();
            }
            if (m_GambleHongButton != null)
            {
                m_GambleHongButton.onClick.RemoveAllListeners();
            }
            if (m_GambleHongButtonV != null)
            {
                m_GambleHongButtonV.onClick.RemoveAllListeners();
            }
            if (m_GambleMeiButton != null)
            {
                m_GambleMeiButton.onClick.RemoveAllListeners();
            }
            if (m_GambleMeiButtonV != null)
            {
                m_GambleMeiButtonV.onClick.RemoveAllListeners();
            }
            if (m_GambleFangButton != null)
            {
                m_GambleFangButton.onClick.RemoveAllListeners();
            }
            if (m_GambleFangButtonV != null)
            {
                m_GambleFangButtonV.onClick.RemoveAllListeners();
            }
            if (m_GambleLeaveButton != null)
            {
                m_GambleLeaveButton.onClick.RemoveAllListeners();
            }
            if (m_GambleLeaveButtonV != null)
            {
                m_GambleLeaveButtonV.onClick.RemoveAllListeners();
            }
            #endregion
        }
        void Update()
        {
            // Both conditions are needed: -1 means the check is off, and otherwise the deadline
            // must have passed in real time, which Time.timeScale does not affect.
            if (_fLastPlayerDoTime != -1 && _fLastPlayerDoTime < Time.realtimeSinceStartup)
            {
                UIGame17Root.instance.CollectGamble();
                // After an auto-collect the deadline moves 20 seconds ahead. While the panel stays
                // enabled with no flips, the collect request repeats every 20 seconds rather than
                // every frame.
                _fLastPlayerDoTime = Time.realtimeSinceStartup + 20.0f;
            }
        }
        #endregion
    }
}

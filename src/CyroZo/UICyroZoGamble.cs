/*
 * Runs the card-guess gamble screen, with every control duplicated for a horizontal and a vertical
 * layout and each update written to both. Guess buttons, leave button and a timeout in Update send
 * requests through UICyroZoRoot. Other code calls the internal methods to fill in the results:
 * turned cards, win amounts, the history strip and the big-win page. Cards fill five slots from
 * index 4 down to 0, tracked by _curShowIndex. Number tweens are kept in _tweenerLst so ClearAni
 * can stop them. OnEnable and OnDisable add and remove the button listeners and turn the
 * auto-settle timer on and off.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
    /// <summary>
    /// UI猜大小
    /// </summary>
    sealed internal class UICyroZoGamble : MonoBehaviour
    {
        /// <summary> 赢分的Root 横板</summary>
        [Header("Horizontal")]
        [Space(10)]
        [SerializeField] GameObject m_GambleWinRoot;
        /// <summary> 玩家连庄的Root 横板</summary>
        [SerializeField] GameObject m_OnlyPlayerHaveRoot;
        /// <summary> 猜红按钮 横板</summary>
        [SerializeField] Button m_GambleRedButton;
        /// <summary> 猜黑按钮 横板</summary>
        [SerializeField] Button m_GambleBlackButton;
        /// <summary> 猜红心按钮 横板</summary>
        [SerializeField] Button m_GambleHongButton;
        /// <summary> 猜方片按钮 横板</summary>
        [SerializeField] Button m_GambleFangButton;
        /// <summary> 猜梅花按钮 横板</summary>
        [SerializeField] Button m_GambleMeiButton;
        /// <summary> 猜黑桃按钮 横板</summary>
        [SerializeField] Button m_GambleHeiButton;
        /// <summary> 放弃按钮 横板</summary>
        [SerializeField] Button m_GambleLeaveButton;
        /// <summary> 下注赢的金额 横板</summary>
        [SerializeField] Text m_GambleAmountText;
        /// <summary> 猜花色赢的金额 横板</summary>
        [SerializeField] Text m_GambleSuitToWinText;
        /// <summary> 猜颜色赢的金额 横板</summary>
        [SerializeField] Text m_GambleColorToWinText;
        /// <summary> 赌博赢的当前金额</summary>
        [SerializeField] Text m_GambleLeaveWinText;
        /// <summary> 历史小图标 横板</summary>
        [SerializeField] Image[] m_HistoryImg;
        /// <summary> 卡牌图片 横板</summary>
        [SerializeField] Image[] m_CardImg;
        /// <summary> 卡牌动画 横板</summary>
        [SerializeField] Animator[] m_CardAni;

        /// <summary> 赢分的Root 竖板</summary>
        [Header("Vertical")]
        [Space(10)]
        [SerializeField] GameObject m_GambleWinRootV;
        /// <summary> 玩家连庄的Root 竖板</summary>
        [SerializeField] GameObject m_OnlyPlayerHaveRootV;
        /// <summary> 猜红按钮 竖板</summary>
        [SerializeField] Button m_GambleRedButtonV;
        /// <summary> 猜黑按钮 竖板</summary>
        [SerializeField] Button m_GambleBlackButtonV;
        /// <summary> 猜红心按钮 竖板</summary>
        [SerializeField] Button m_GambleHongButtonV;
        /// <summary> 猜方片按钮 竖板</summary>
        [SerializeField] Button m_GambleFangButtonV;
        /// <summary> 猜梅花按钮 竖板</summary>
        [SerializeField] Button m_GambleMeiButtonV;
        /// <summary> 猜黑桃按钮 竖板</summary>
        [SerializeField] Button m_GambleHeiButtonV;
        /// <summary> 放弃按钮 竖板</summary>
        [SerializeField] Button m_GambleLeaveButtonV;
        /// <summary> 下注赢的金额 竖板</summary>
        [SerializeField] Text m_GambleAmountTextV;
        /// <summary> 猜花色赢的金额 竖板</summary>
        [SerializeField] Text m_GambleSuitToWinTextV;
        /// <summary> 猜颜色赢的金额 竖板</summary>
        [SerializeField] Text m_GambleColorToWinTextV;
        /// <summary> 赌博赢的当前金额</summary>
        [SerializeField] Text m_GambleLeaveWinTextV;
        /// <summary> 历史小图标 竖板</summary>
        [SerializeField] Image[] m_HistoryImgV;
        /// <summary> 卡牌图片 竖板</summary>
        [SerializeField] Image[] m_CardImgV;
        /// <summary> 卡牌动画 竖板</summary>
        [SerializeField] Animator[] m_CardAniV;

        /// <summary> 历史小图标资源 </summary>
        [Header("Resource")]
        [Space(10)]
        [SerializeField] Sprite[] m_HistorySpt;
        /// <summary> 卡牌图片资源 </summary>
        [SerializeField] Sprite[] m_CardSpt;

        /// <summary> 牌值（数组索引：0-----51） 与数据的值对应 </summary>
        int[] _carValue = new int[]
        {
            //黑桃
            33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45,
            //红桃
           1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13,
            //方块
            17,18,19,20,21,22,23,24,25,26,27,28,29,
            //梅花
            49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61,
       };

        /// <summary>
        /// Animator state name that both PlayCardAni and PlayAllCardAni play on the card animators
        /// of both layouts.
        /// </summary>
        string _aniName = "DragonsTurnCard";
        /// <summary>
        /// Auto-settle deadline in Time.realtimeSinceStartup seconds; -1 turns the timer off.
        /// OnEnable, PlayCardAni and Update move it forward, and OnDisable sets it back to -1.
        /// </summary>
        float _fLastPlayerDoTime = -1;
        //记录赢的金额
        long _curWinVal = 0;
        /// <summary>
        /// Slot that the next turned card goes into. It counts down from 4, so the first result
        /// lands in slot 4 and the fifth in slot 0; below 0, PlayCardAni ignores further cards.
        /// </summary>
        int _curShowIndex = 0;

        /// <summary>记录所有的动画 </summary>
        List<DG.Tweening.Tweener> _tweenerLst = new List<DG.Tweening.Tweener>();

        #region 猜大小的点击事件
        /// <summary>猜红 横板</summary>
        private void OnClickPlayerRed()
        {
            // All twelve click handlers funnel into _OnSendGuessReq; each horizontal/vertical pair
            // sends the same selection.
            this._OnSendGuessReq(enCardSelect.enCardSelect_RED);
        }

        /// <summary>猜红 竖板</summary>
        private void OnClickPlayerRedV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_RED);
        }

        /// <summary>猜黑 横板</summary>
        private void OnClickPlayerBlack()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_BLACK);
        }

        /// <summary>猜黑 竖板</summary>
        private void OnClickPlayerBlackV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_BLACK);
        }

        /// <summary>猜红心 横板</summary>
        private void OnBtnHongClick()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_HONGXIN);
        }

        /// <summary>猜红心 竖板</summary>
        private void OnBtnHongClickV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_HONGXIN);
        }

        /// <summary>猜方块 横板</summary>
        private void OnBtnFangClick()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_FANGKUAI);
        }

        /// <summary>猜方块 竖板</summary>
        private void OnBtnFangClickV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_FANGKUAI);
        }

        /// <summary>猜梅花 横板</summary>
        private void OnBtnMeiClick()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_MEIHUA);
        }

        /// <summary>猜梅花 竖板</summary>
        private void OnBtnMeiClickV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_MEIHUA);
        }

        /// <summary> 猜黑桃 横板</summary>
        private void OnBtnHeiClick()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_HEITAO);
        }

        /// <summary> 猜黑桃 竖板</summary>
        private void OnBtnHeiClickV()
        {
            this._OnSendGuessReq(enCardSelect.enCardSelect_HEITAO);
        }
        #endregion

        /// <summary>发送猜的请求 </summary>
        private void _OnSendGuessReq(enCardSelect select)
        {
            // Only plays the click sound and forwards the choice. The timeout is not pushed back
            // here; that happens in PlayCardAni when the resulting card is turned.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            UICyroZoRoot.GetInstance().SendGambleSelect(select);
        }

        /// <summary>退出或离开按钮 </summary>
        private void OnClickExitButton()
        {
            // The settle branch sends the same request that the Update timeout sends, so leaving
            // with a win and timing out end the same way.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            //如果有赢钱，则直接结算，否则直接退出UI回到主界面
            if (UICyroZoRoot.GetInstance().HasWinCoin())
            {
                UICyroZoRoot.GetInstance().SendAutoTimesRequest();
            }
            else
            {
                UICyroZoRoot.GetInstance().OnJackpotTurnover();
            }
        }

        /// <summary> 计时器，玩家超时未操作则自动结算 </summary>
        private void Update()
        {
            // The -1 check keeps the timer off while the screen is disabled. Once the deadline
            // passes, the settle request is sent from this frame.
            if (_fLastPlayerDoTime != -1 && _fLastPlayerDoTime < Time.realtimeSinceStartup)
            {
                //发送结束游戏的请求
                UICyroZoRoot.GetInstance().SendAutoTimesRequest();
                // Re-arms the deadline 20 seconds ahead, so the request is sent again every 20
                // seconds until something resets or disables the timer. Without this line the
                // request would be sent on every frame.
                _fLastPlayerDoTime = Time.realtimeSinceStartup + 20f;
            }
        }

        /// <summary>每次显示时重置卡牌并添加按钮事件 </summary>
        private void OnEnable()
        {
            // Puts every card back face down, because slots turned in an earlier round would
            // otherwise stay open.
            if (m_CardAni != null)
            {
                for (int i = 0; i < m_CardAni.Length; i++)
                {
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
            // Restarts filling at slot 4 and starts the player's wait time from the moment the
            // screen appears.
            _curShowIndex = 4;
            _fLastPlayerDoTime = Time.realtimeSinceStartup + CyroZoConst.WaitPlayerTime;

            // Listeners are added on every enable and cleared with RemoveAllListeners on every
            // disable. This pairing stops handlers from stacking up when the screen is shown
            // repeatedly. Both leave buttons share OnClickExitButton.
            if (m_GambleRedButton != null) m_GambleRedButton.onClick.AddListener(OnClickPlayerRed);
            if (m_GambleRedButtonV != null) m_GambleRedButtonV.onClick.AddListener(OnClickPlayerRedV);

            if (m_GambleBlackButton != null) m_GambleBlackButton.onClick.AddListener(OnClickPlayerBlack);
            if (m_GambleBlackButtonV != null) m_GambleBlackButtonV.onClick.AddListener(OnClickPlayerBlackV);

            if (m_GambleHeiButton != null) m_GambleHeiButton.onClick.AddListener(OnBtnHeiClick);
            if (m_GambleHeiButtonV != null) m_GambleHeiButtonV.onClick.AddListener(OnBtnHeiClickV);

            if (m_GambleHongButton != null) m_GambleHongButton.onClick.AddListener(OnBtnHongClick);
            if (m_GambleHongButtonV != null) m_GambleHongButtonV.onClick.AddListener(OnBtnHongClickV);

            if (m_GambleMeiButton != null) m_GambleMeiButton.onClick.AddListener(OnBtnMeiClick);
            if (m_GambleMeiButtonV != null) m_GambleMeiButtonV.onClick.AddListener(OnBtnMeiClickV);

            if (m_GambleFangButton != null) m_GambleFangButton.onClick.AddListener(OnBtnFangClick);
            if (m_GambleFangButtonV != null) m_GambleFangButtonV.onClick.AddListener(OnBtnFangClickV);

            if (m_GambleLeaveButton != null) m_GambleLeaveButton.onClick.AddListener(OnClickExitButton);
            if (m_GambleLeaveButtonV != null) m_GambleLeaveButtonV.onClick.AddListener(OnClickExitButton);
            // Also closes the big-win page and hides both win roots, so a new session opens
            // without an old win showing.
            HideWin();
        }


        /// <summary>在UI每次生命周期中执行此方法 </summary>
        private void OnDisable()
        {
            // Stopping the timer first means a hidden screen can never trigger an auto-settle
            // request.
            _fLastPlayerDoTime = -1;
            //将横版按钮的点击事件移除
            if (m_GambleRedButton != null) m_GambleRedButton.onClick.RemoveAllListeners();
            if (m_GambleBlackButton != null) m_GambleBlackButton.onClick.RemoveAllListeners();
            if (m_GambleHeiButton != null) m_GambleHeiButton.onClick.RemoveAllListeners();
            if (m_GambleHongButton != null) m_GambleHongButton.onClick.RemoveAllListeners();
            if (m_GambleMeiButton != null) m_GambleMeiButton.onClick.RemoveAllListeners();
            if (m_GambleFangButton != null) m_GambleFangButton.onClick.RemoveAllListeners();
            if (m_GambleLeaveButton != null) m_GambleLeaveButton.onClick.RemoveAllListeners();
            //将竖版按钮的点击事件移除
            if (m_GambleRedButtonV != null) m_GambleRedButtonV.onClick.RemoveAllListeners();
            if (m_GambleBlackButtonV != null) m_GambleBlackButtonV.onClick.RemoveAllListeners();
            if (m_GambleHeiButtonV != null) m_GambleHeiButtonV.onClick.RemoveAllListeners();
            if (m_GambleHongButtonV != null) m_GambleHongButtonV.onClick.RemoveAllListeners();
            if (m_GambleMeiButtonV != null) m_GambleMeiButtonV.onClick.RemoveAllListeners();
            if (m_GambleFangButtonV != null) m_GambleFangButtonV.onClick.RemoveAllListeners();
            if (m_GambleLeaveButtonV != null) m_GambleLeaveButtonV.onClick.RemoveAllListeners();
        }

        /// <summary>根据牌值取卡牌图片 </summary>
        private Sprite GetCardImage(int card)
        {
            // Finds the card's position in _carValue. If the value is not in the table, index
            // stays 0 and the first entry's sprite is used.
            int index = 0;
            for (int i = 0; i < _carValue.Length; i++)
            {
                if (_carValue[i] == card)
                {
                    index = i;
                    break;
                }
            }
            // The table holds four runs of 13, so index / 13 gives the run (suit row) and index %
            // 13 gives the position within it. Example: card 35 is at index 2, which gives suit 0
            // and point 2.
            int suit = index / 13;
            int point = index % 13;
            // m_CardSpt must be ordered by point, with the four suits in table order inside each
            // point. For card 35 this gives 2 * 4 + 0 = 8. Clamp keeps a short sprite array from
            // throwing, but the sprite shown may then be wrong.
            int sptIndex = point * 4 + suit;
            sptIndex = Mathf.Clamp(sptIndex, 0, m_CardSpt.Length - 1);
            return m_CardSpt[sptIndex];
        }

        /// <summary>翻开当前一张卡牌 </summary>
        /// <param name="color"></param>
        /// <param name="card"></param>
        internal void PlayCardAni(enCardSelect color, int card)
        {
            // Once five cards have been shown, _curShowIndex is -1 and any extra result is ignored
            // without error.
            if (_curShowIndex < 0 || _curShowIndex >= m_CardImg.Length)
                return;
            // The vertical card reuses the sprite picked for the horizontal one, so the two
            // layouts cannot show different cards.
            m_CardImg[_curShowIndex].sprite = GetCardImage(card);
            if (m_CardImgV != null)
                m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;
            // Clearing BackDefalut, which OnEnable set, lets the animator leave the face-down
            // state. Play then starts the turn clip from normalized time 0, so the flip is seen in
            // full.
            m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
            m_CardAni[_curShowIndex].Play(_aniName, 0, 0f);
            if (m_CardAniV != null)
            {
                m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
                m_CardAniV[_curShowIndex].Play(_aniName, 0, 0f);
            }
            // Moves to the next slot to the left. Example: after OnEnable the first card goes to
            // slot 4, the second to slot 3.
            _curShowIndex--;
            // A turned card counts as player activity, so the player gets a fresh WaitPlayerTime
            // to make the next guess.
            _fLastPlayerDoTime = Time.realtimeSinceStartup + CyroZoConst.WaitPlayerTime;

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN);
        }

        /// <summary>直接显示所有已翻开的卡牌 </summary>
        internal void PlayAllCardAni(int[] value)
        {
            // A null array leaves the cards and _curShowIndex as they are.
            if (value == null)
                return;
            // value[0] goes into slot 4, value[1] into slot 3, and so on. The slot check stops the
            // loop after at most five cards, even if the array is longer.
            _curShowIndex = 4;
            for (int i = 0; i < value.Length && (0 <= _curShowIndex && _curShowIndex < m_CardImg.Length); i++)
            {
                m_CardImg[_curShowIndex].sprite = GetCardImage(value[i]);
                if (m_CardImgV != null)
                    m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;

                m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
                // Normalized time 1 jumps to the end of the turn clip, so restored cards show face
                // up at once, with no flip and no sound. Unlike PlayCardAni, this does not reset
                // the timeout.
                m_CardAni[_curShowIndex].Play(_aniName, 0, 1f);

                if (m_CardAniV != null)
                {
                    m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
                    m_CardAniV[_curShowIndex].Play(_aniName, 0, 1f);
                }
                // Afterwards _curShowIndex is the next empty slot. Example: two values fill slots
                // 4 and 3 and leave it at 2, so the next PlayCardAni uses slot 2.
                _curShowIndex--;
            }
        }

        /// <summary>打开大赢界面并显示赢分的Root </summary>
        internal void SetGambleWin(long winCoin)
        {
            // The big-win page gets the amount; the two win roots are only switched on and show no
            // number.
            UICyroZoBigWinPage.Show(winCoin);
            if (m_GambleWinRoot != null)
            {
                m_GambleWinRoot.SetActive(true);
            }
            if (m_GambleWinRootV != null)
            {
                m_GambleWinRootV.SetActive(true);
            }
        }

        /// <summary>关闭大赢界面并隐藏赢分的Root </summary>
        internal void HideWin()
        {
            // HideWin is the reverse of SetGambleWin. OnEnable calls it every time the screen
            // opens.
            UICyroZoBigWinPage.Hide();
            if (m_GambleWinRoot != null)
            {
                m_GambleWinRoot.SetActive(false);
            }
            if (m_GambleWinRootV != null)
            {
                m_GambleWinRootV.SetActive(false);
            }
        }

        /// <summary>  显示或隐藏只有玩家连庄的Root </summary>
        /// <param name="isShow"></param>
        internal void ShowOrHideOnlyPlayerHave(bool isShow)
        {
            if (m_OnlyPlayerHaveRoot != null)
            {
                m_OnlyPlayerHaveRoot.SetActive(isShow);
            }
            if (m_OnlyPlayerHaveRootV != null)
            {
                m_OnlyPlayerHaveRootV.SetActive(isShow);
            }
        }

        /// <summary>
        /// 设置下注的金额（数字滚动）
        /// </summary>
        internal void SetGambleAmount(long amount)
        {
            if (m_GambleAmountText != null)
            {
                // The tween starts from the number on screen, read with commas removed. If the
                // text cannot be parsed, TryParse leaves startAmount at 0 and the count starts
                // from zero.
                long startAmount = 0;
                long.TryParse(m_GambleAmountText.text.Replace(",", string.Empty), out startAmount);
                Tweener tweener = null;
                // The callback reads the captured tweener variable. It has been assigned by the
                // time the callback runs, because the tween completes only after the delay set by
                // SetDelay.
                tweener = oj.bhsr(m_GambleAmountText, startAmount, amount, false)
                    .OnComplete(() =>
                    {
                        // A finished tween removes itself from _tweenerLst, so ClearAni only stops
                        // tweens that are still running.
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        // Writing the exact final value makes sure the label ends on the grouped
                        // target amount, whatever the tween showed last.
                        m_GambleAmountText.text = CoinFormat.Grouped(amount);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                // Only the tween stored here can be stopped by ClearAni. A stopped tween skips
                // this completion, so its label keeps whatever value it reached.
                _tweenerLst.Add(tweener);
            }
            if (m_GambleAmountTextV != null)
            {
                long startAmount = 0;
                long.TryParse(m_GambleAmountTextV.text.Replace(",", string.Empty), out startAmount);
                Tweener tweener = null;
                tweener = oj.bhsr(m_GambleAmountTextV, startAmount, amount, false)
                    .OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        m_GambleAmountTextV.text = CoinFormat.Grouped(amount);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                _tweenerLst.Add(tweener);
            }
        }

        /// <summary>直接设置下注的金额 </summary>
        internal void SetGambleAmountNoAni(long amount)
        {
            // Sets the text right away, with no tween. Any amount tween still running for these
            // labels will still overwrite this text when it completes, unless ClearAni runs first.
            if (m_GambleAmountText != null)
            {
                m_GambleAmountText.text = CoinFormat.Grouped(amount);
            }
            if (m_GambleAmountTextV != null)
            {
                m_GambleAmountTextV.text = CoinFormat.Grouped(amount);
            }
        }

        /// <summary>设置猜花色赢的金额（数字滚动） </summary>
        internal void SetGambleSuitToWin(long num)
        {
            if (m_GambleSuitToWinText != null)
            {
                long startNum = 0;
                // Same pattern as SetGambleAmount: count from the value on screen to num, then
                // write the exact grouped value.
                long.TryParse(m_GambleSuitToWinText.text.Replace(",", string.Empty), out startNum);
                Tweener tweener = null;
                tweener = oj.bhsr(m_GambleSuitToWinText, startNum, num, false)
                    .OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        m_GambleSuitToWinText.text = CoinFormat.Grouped(num);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                _tweenerLst.Add(tweener);
            }
            if (m_GambleSuitToWinTextV != null)
            {
                long startNum = 0;
                long.TryParse(m_GambleSuitToWinTextV.text.Replace(",", string.Empty), out startNum);
                Tweener tweener = null;
                tweener = oj.bhsr(m_GambleSuitToWinTextV, startNum, num, false)
                    .OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        m_GambleSuitToWinTextV.text = CoinFormat.Grouped(num);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                _tweenerLst.Add(tweener);
            }
        }

        /// <summary>设置猜花色赢的Coin </summary>
        internal void CollectWinCoinSuitToGamble(long winCoin)
        {
            // Writes the suit-win labels right away, with no tween.
            if (m_GambleSuitToWinText != null)
            {
                m_GambleSuitToWinText.text = CoinFormat.Grouped(winCoin);
            }
            if (m_GambleSuitToWinTextV != null)
            {
                m_GambleSuitToWinTextV.text = CoinFormat.Grouped(winCoin);
            }
        }

        /// <summary>设置猜颜色赢的金额（数字滚动） </summary>
        internal void SetGambleColorToWin(long num)
        {
            if (m_GambleColorToWinText != null)
            {
                long startNum = 0;
                // Same count-up pattern for the colour-win labels, starting from the number
                // currently on screen.
                long.TryParse(m_GambleColorToWinText.text.Replace(",", string.Empty), out startNum);
                Tweener tweener = null;
                tweener = oj.bhsr(m_GambleColorToWinText, startNum, num, false)
                    .OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        m_GambleColorToWinText.text = CoinFormat.Grouped(num);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                _tweenerLst.Add(tweener);
            }
            if (m_GambleColorToWinTextV != null)
            {
                long startNum = 0;
                long.TryParse(m_GambleColorToWinTextV.text.Replace(",", string.Empty), out startNum);
                Tweener tweener = null;
                tweener = oj.bhsr(m_GambleColorToWinTextV, startNum, num, false)
                    .OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener);
                        tweener = null;
                        m_GambleColorToWinTextV.text = CoinFormat.Grouped(num);
                    })
                    .SetDelay(CyroZoConst.NumberTweenDelay);
                _tweenerLst.Add(tweener);
            }
        }

        /// <summary>直接设置猜颜色赢的金额 </summary>
        internal void SetGambleColorToWinNoAni(long num)
        {
            if (m_GambleColorToWinText != null)
            {
                m_GambleColorToWinText.text = CoinFormat.Grouped(num);
            }
            if (m_GambleColorToWinTextV != null)
            {
                m_GambleColorToWinTextV.text = CoinFormat.Grouped(num);
            }
        }

        /// <summary>设置猜赢的当前金额（数字滚动后缩放） </summary>
        internal void SetGambleLeaveWin(double gambleLeaveWin)
        {
            // The converted value is both the stored win and the tween target, so the label and
            // _curWinVal always agree.
            long winVal = oj.bhsx(gambleLeaveWin);
            _curWinVal = winVal;
            if (m_GambleLeaveWinText != null)
            {
                Tweener numTweener = null;
                Tweener scaleTweener = null;
                // Unlike the other amount tweens, this one always counts up from 0 instead of from
                // the number on screen, and it has no start delay.
                numTweener = oj.bhst(m_GambleLeaveWinText, 0L, winVal)
                    .OnComplete(() =>
                    {
                        m_GambleLeaveWinText.text = CoinFormat.Grouped(winVal);
                        // The scale tween is only created once the count-up has finished, so the
                        // number first counts up and then pulses with 1.5f.
                        scaleTweener = oj.bhsu(m_GambleLeaveWinText, 1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numTweener))
                                    _tweenerLst.Remove(numTweener);
                                if (_tweenerLst.Contains(scaleTweener))
                                    _tweenerLst.Remove(scaleTweener);
                                // Resets the scale so the next pulse starts from normal size.
                                m_GambleLeaveWinText.transform.localScale = Vector3.one;
                            });
                    });
                // At this point scaleTweener is still null, because it is only assigned inside the
                // completion callback. ClearAni's null check allows for such entries.
                _tweenerLst.Add(numTweener);
                _tweenerLst.Add(scaleTweener);
            }

            if (m_GambleLeaveWinTextV != null)
            {
                Tweener numTweener = null;
                Tweener scaleTweener = null;
                numTweener = oj.bhst(m_GambleLeaveWinTextV, 0L, winVal)
                    .OnComplete(() =>
                    {
                        m_GambleLeaveWinTextV.text = CoinFormat.Grouped(winVal);
                        scaleTweener = oj.bhsu(m_GambleLeaveWinTextV, 1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numTweener))
                                    _tweenerLst.Remove(numTweener);
                                if (_tweenerLst.Contains(scaleTweener))
                                    _tweenerLst.Remove(scaleTweener);
                                m_GambleLeaveWinTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numTweener);
                _tweenerLst.Add(scaleTweener);
            }
        }

        /// <summary>收集猜大小赢的总Coin </summary>
        internal void CollectWinCoinToGamble(long amount)
        {
            // Sets the stored win and both labels at once, without the count-up or the pulse.
            _curWinVal = amount;
            if (m_GambleLeaveWinText != null)
            {
                m_GambleLeaveWinText.text = CoinFormat.Grouped(amount);
            }
            if (m_GambleLeaveWinTextV != null)
            {
                m_GambleLeaveWinTextV.text = CoinFormat.Grouped(amount);
            }
        }

        /// <summary> 清除记录的动画 </summary>
        internal void ClearAni()
        {
            // Nulls are skipped because SetGambleLeaveWin adds entries before its scale tween
            // exists.
            for (int i = 0; i < _tweenerLst.Count; i++)
            {
                if (_tweenerLst[i] != null)
                {
                    // Kill is called without completing the tween, so no OnComplete runs and no
                    // final text is written. Labels stop at whatever value they had reached.
                    _tweenerLst[i].Kill();
                }
            }
            // Clearing after the loop drops the killed and null entries, so the list does not grow
            // across rounds.
            _tweenerLst.Clear();

        }

        /// <summary>
        /// 收集历史记录的资源 显示
        /// </summary>
        /// <param name="value"></param>
        internal void CollectHistoryData(int[] value)
        {
            // Without the horizontal image array the whole history is skipped, including the
            // vertical one.
            if (m_HistoryImg == null)
                return;

            // A null history hides every icon in both layouts.
            if (value == null)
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
                return;
            }
            // Works on a copy, so the caller's array keeps its order.
            int[] values = value.Clone() as int[];
            for (int i = 0; i < values.Length; i++)
            {
                // Swaps the mirrored pair, and the loop stops once the two indexes meet, so each
                // pair is swapped only once. Example: [a, b, c] becomes [c, b, a].
                int j = values.Length - 1 - i;
                if (j <= i)
                    break;
                int temp = values[i];
                values[i] = values[j];
                values[j] = temp;
            }
            // Shows as many icons as both the data and the slots allow, then hides the slots that
            // are left over.
            int count = Mathf.Min(values.Length, m_HistoryImg.Length);
            for (int i = 0; i < count; i++)
            {
                // Each history value is used directly as an index into m_HistorySpt, so every
                // value must be a valid sprite index.
                m_HistoryImg[i].sprite = m_HistorySpt[values[i]];
                m_HistoryImg[i].gameObject.SetActive(true);
            }
            for (int i = count; i < m_HistoryImg.Length; i++)
            {
                m_HistoryImg[i].gameObject.SetActive(false);
            }

            if (m_HistoryImgV != null)
            {
                // The vertical layout may have a different number of slots, so its count is worked
                // out separately from the same reversed values.
                count = Mathf.Min(values.Length, m_HistoryImgV.Length);
                for (int i = 0; i < count; i++)
                {
                    m_HistoryImgV[i].sprite = m_HistorySpt[values[i]];
                    m_HistoryImgV[i].gameObject.SetActive(true);
                }
                for (int i = count; i < m_HistoryImgV.Length; i++)
                {
                    m_HistoryImgV[i].gameObject.SetActive(false);
                }
            }
        }
    }
}

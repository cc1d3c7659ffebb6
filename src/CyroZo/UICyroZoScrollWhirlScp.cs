/*
 * Drives a five-reel slot board built from ScrollRects. Each reel is filled with random filler
 * symbols drawn from per-reel pools, spun with chained DOTween tweens and landed on the result
 * grid, after which the win-line presentation plays and the outcome is reported through the
 * delegates. MyStart must run first, because it creates the random generator, the lookup
 * dictionaries and the tween list that everything else uses. The result grid from MyNetShowLine
 * and the payouts from MySetPayLineInfo must be in place before the reels stop. MyUseAniWhirlMain
 * then spins the reels, and reel one's roll completion copies the results onto every reel. The
 * fifth reel's bounce callback, SetSymbolArragement, runs the win presentation and then
 * MyEndWinLineShow, and MyStopAni can cut this path short at any point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Dragons5Proto;
using FenbeNex;
using Evrolia;

namespace CyroZo {

    /// <summary>
    /// 老虎機(17)的轉軸動畫控制
    /// </summary>
    internal sealed class UICyroZoScrollWhirlScp : MonoBehaviour
    {

        #region dragons-new 元件

        #region 委派

        /// <summary>
        /// 通知滾輪的狀態
        /// </summary>
        /// <param name="enCurWhirlStatus"></param>
        internal delegate void OnScrollStatusChangeEvent(enScrollStatus enCurWhirlStatus);
        /// <summary>
        /// Raised with Scrolling when a spin starts, with Settlement once the fifth reel has
        /// bounced, and with None when the win presentation ends. The ScrollEnd state, set during
        /// each reel's bounce, is stored but never raised through this delegate.
        /// </summary>
        internal OnScrollStatusChangeEvent onScrollStatusChangeEvent = null;


        /// <summary>
        /// 通知委派，當滾輪結束時有輸贏需要通知的訊息。
        /// </summary>
        /// <param name="lCurTotalWin"></param>
        internal delegate void OnScrollWinEvent(long lCurTotalWin, long lCurRoundWin);
        /// <summary>
        /// Invoked only from MyEndWinLineShow, with the totals last stored by MySetPayLineInfo,
        /// whether or not any line won.
        /// </summary>
        internal OnScrollWinEvent onScrollWinEvent = null;


        /// <summary>
        /// 通知紅包所在的位置
        /// </summary>
        /// <param name="iHitIndex"></param>
        internal delegate void OnRedBagFlyEvent(int[][] iHitIndex);
        /// <summary>
        /// Receives [reel, row] pairs for red-envelope cells on the first and fifth reels only.
        /// MyRedBagFadeQuest calls it even when the array is empty.
        /// </summary>
        internal OnRedBagFlyEvent onRedBagFlyEvent = null;

        /// <summary>
        /// 充值老虎機效果事件
        /// </summary>
        /// <param name="iScrollIndex"></param>
        /// <param name="iHitIndex"></param>
        internal delegate void OnPlayRechargedEvent(int iScrollIndex, int iHitIndex);
        /// <summary>
        /// Called for a Scatter cell on reels 1 to 3 whose coin animation onPlayScrollAniEvent
        /// accepted. It passes the reel and the row index into the result grid.
        /// </summary>
        internal OnPlayRechargedEvent onPlayRechargedEvent = null;


        /// <summary>
        /// 委派，當該轉軸有需要播畫格動畫需求時。
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="enSelect"></param>
        /// <returns></returns>
        internal delegate bool OnPlayScrollAniEvent(int iIndex, UICyroZoFrameAnimation.AniType enSelect);
        /// <summary>
        /// Gets the cell index 3 × reel + row and an animation type. Returning true means the
        /// animation took over the cell, and the static icon under it is then hidden with
        /// HideSpcialCount.
        /// </summary>
        internal OnPlayScrollAniEvent onPlayScrollAniEvent = null;

        /// <summary>
        /// 委派，當該轉軸播放遊戲音效時。
        /// </summary>
        /// <param name="enGameSound"></param>
        internal delegate void OnPlaySound(SFXFiveDragon enGameSound, bool bIsPlayByWhirl = false);
        /// <summary>
        /// The second argument is true only for the spin-start sounds in MyUseAniWhirlMain; every
        /// other call passes false.
        /// </summary>
        internal OnPlaySound onPlaySound = null;

        /// <summary>
        /// 委派，通知要播放或停止蓮花動畫
        /// </summary>
        internal Action<bool> onPlayLianhuaEvent = null;

        /// <summary>
        /// 停止 FrameAnimation
        /// </summary>
        internal Action onStopFrameAniEvent = null;

        /// <summary>
        /// 是否出現 三個 Scatter，轉盤要加速了
        /// </summary>
        internal Action onScatterWinEvent = null;

        /// <summary>
        /// 通知蓮花要顯示的倍率數字，數字和X
        /// </summary>
        internal Action<int, char> onSetLianhuaValueEvent = null;

        #endregion 委派

        #endregion dragons-new 元件


        /// <summary>
        /// 所有轉軸可用的圖示
        /// </summary>
        [SerializeField]
        private Sprite[] m_BothScrollIcon;
        /// <summary>
        /// The five reels, left to right. Their order defines the reel index 0 to 4, which is the
        /// first index of _curWinSymbol and the reel part of win-line cell 3 × reel + row.
        /// </summary>
        [SerializeField]
        private ScrollRect m_ScrollOne;
        [SerializeField]
        private ScrollRect m_ScrollTwo;
        [SerializeField]
        private ScrollRect m_ScrollThree;
        [SerializeField]
        private ScrollRect m_ScrollFour;
        [SerializeField]
        private ScrollRect m_ScrollFive;

        /// <summary>
        /// 顯示贏值分數的
        /// </summary>
        [SerializeField]
        private Text[] m_WinValueText;

        /// <summary>
        /// 略過滾輪動畫的按鈕
        /// </summary>
        [SerializeField]
        private Button m_SkipButton;

        /// <summary>
        /// 線的顯示
        /// </summary>
        [SerializeField]
        private UIGame17WinLineItem[] m_WinLineItem;

        /// <summary>
        /// 當前滾輪的轉軸狀態
        /// </summary>
        private enScrollStatus _enCurWhirlStatus = enScrollStatus.None;

        /// <summary>
        /// 該資料結構應根據圖志的id對應圖志們。
        /// </summary>
        private Dictionary<string, SymbolIconItem> _symbolToIconDataDic;

        /// <summary>
        /// 圖示名稱對應的 Sprite
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;

        /// <summary>
        /// 每個轉軸進入後的符號顯示池數量資料結構。
        /// </summary>
        private Dictionary<string, SymbolPoolData> _symbolPoolDataDic;

        /// <summary>
        /// 可用圖志依照字串命名排序的列表，用來確保以最小排序組合進行隨機。
        /// </summary>
        private string[] _symbolSortName;

        /// <summary>
        /// 隨機的數量
        /// </summary>
        private System.Random _rdmNum;

        /// <summary>
        /// 從封包接收到的所有中獎符號資訊
        /// </summary>
        private string[,] _curWinSymbol;

        /// <summary>
        /// 總得獎線號(可能有超過1條)，從封包接收到的中獎資訊內容
        /// </summary>
        private PayLineData[] _curWinPayLineInfo;

        /// <summary>
        /// 本次轉輪獲得錢的總值內容
        /// </summary>
        private long _lCurTotalWin;

        /// <summary>
        /// 本次轉輪進入免費則累積的錢
        /// </summary>
        private long _lCurRoundWin;

        /// <summary>
        /// 確認是否具有紅包
        /// </summary>
        private bool _bIsHaveRedBag;

        /// <summary>
        /// (Key) 加速段的起始位置
        /// </summary>
        public float raise0;

        /// <summary>
        /// (Key) 加速段的結束位置
        /// </summary>
        public float raise1;

        /// <summary>
        /// (Key) 高速段的起始位置
        /// </summary>
        public float roll0;

        /// <summary>
        /// (Key) 加速段的秒數
        /// </summary>
        public float timeRaise;

        /// <summary>
        /// (Key) 第一個轉軸目前的位置
        /// </summary>
        public float v1;

        /// <summary>
        /// (Key) 第二個轉軸目前的位置
        /// </summary>
        public float v2;

        /// <summary>
        /// (Key) 第三個轉軸目前的位置
        /// </summary>
        public float v3;


        /// <summary>
        /// (Key) 第四個轉軸目前的位置
        /// </summary>
        public float v4;

        /// <summary>
        /// (Key) 第五個轉軸目前的位置
        /// </summary>
        public float v5;


        /// <summary>
        /// (Key) 高速段的結束位置
        /// </summary>
        public float roll1 = 1.0f;

        public float down0 = 1.0f;

        public float down1 = 1.1f;

        /// <summary>
        /// (Key) 轉軸停止時往下回彈的位移
        /// </summary>
        public float downAxisY = -120.0f;

        /// <summary>
        /// (Key) 高速轉動的秒數
        /// </summary>
        public float timeRoll = 2.5f;

        /// <summary>
        /// (Key) 停止時往下滾動的秒數
        /// </summary>
        public float timeDown = 0.18f;

        /// <summary>
        /// (Key) 回彈時間秒數
        /// </summary>
        public float timeRebound = 0.32f;

        /// <summary>
        /// (Key) 每個轉軸間停止的間隔秒數
        /// </summary>
        public float timeClip = 0.5f;

        /// <summary>
        /// (Key) 高速段切分的段數
        /// </summary>
        public int quanshu = 3;

        /// <summary>
        /// 轉動的秒數
        /// </summary>
        public float _eachWhirlTime = 6f;

        /// <summary>
        /// 每個轉盤間延遲的秒數
        /// </summary>
        public float _eachDelayTime = 0.4f;

        /// <summary>
        /// 格子閃爍的秒數(單個)
        /// </summary>
        private float _cubeFlickerTime = 0.02f;

        /// <summary>
        /// 格子閃爍的秒數(每次)
        /// </summary>
        private float _cubeFlickerTimeDelay = 0.16f;

        /// <summary>
        /// 格子閃爍的次數
        /// </summary>
        private int _cubeFlickerTimes = 3;

        /// <summary>
        /// Scatter 出現的位置索引
        /// </summary>
        private int[] _coinHavePS = new int[] { -1, -1 };

        /// <summary>
        /// Ids of the special symbols, read by MyStart from column 0 of each symbol's data row. Win
        /// matching, animation choice and the red-envelope and Scatter searches all compare result
        /// cells against these.
        /// </summary>
        private string _sPhoenix = string.Empty;
        private string _sFish = string.Empty;
        private string _sKirin = string.Empty;
        private string _sRedEnvelope = string.Empty;
        private string _sTurtle = string.Empty;
        private string _sScatter = string.Empty;
        private string _sWildStr = string.Empty;

        /// <summary>
        /// 使圖示隱藏的顏色
        /// </summary>
        private Color _boxHideCol = new Color(1f, 1f, 1f, 0f);

        /// <summary>
        /// Cell indices 3 × reel + row of Scatter cells whose coin animation started, each kept
        /// once. The list is cleared at every spin start, and resgetWinCoinId hands out a copy.
        /// </summary>
        private List<int> _coinWinIndex = new List<int>();
        /// <summary>
        /// 目前執行中的 Tween
        /// </summary>
        private List<Tweener> _curTweenerList;

        private int _coinSymbolCount;

        /// <summary>
        /// Holds either the MyPlayScrollWinAni coroutine or, after a skip, the MyShowWinScore loop;
        /// MyStopAni stops whichever one it holds.
        /// </summary>
        private Coroutine _doForWinCor;

        /// <summary>
        /// Holds the MyShowWinSet loop, which never ends by itself and keeps running until
        /// MyStopAni stops it.
        /// </summary>
        private Coroutine _doForLineCor;

        /// <summary>
        /// 當前滾輪的轉軸狀態
        /// </summary>
        internal enScrollStatus CurWhirlStatus
        {
            get { return _enCurWhirlStatus; }
        }

        /// <summary>
        /// Scatter 出現的位置索引
        /// </summary>
        internal int[] CoinHavePS
        {
            // rescheck_coin_motion and MyFindMidCoin replace this array instead of writing into
            // it, so a caller that keeps an old reference does not see later results.
            get { return _coinHavePS; }
        }

        internal void MyInit()
        {
        }

        private void OnEnable()
        {
            // Every enable puts the board back to its idle look: score texts, box images, icon
            // visibility, scroll positions and win lines.
            MyUseScrollWinBoxHide();
        }

        private void Update()
        {
            // Copies each reel's normalized position into the public fields every frame; nothing
            // in this class reads them back.
            v1 = m_ScrollOne.verticalNormalizedPosition;
            v2 = m_ScrollTwo.verticalNormalizedPosition;
            v3 = m_ScrollThree.verticalNormalizedPosition;
            v4 = m_ScrollFour.verticalNormalizedPosition;
            v5 = m_ScrollFive.verticalNormalizedPosition;
        }

        /// <summary>
        /// 啟動中獎線的框框顯示（Tweener）
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private Tween MyUseAniWildWinBoxShow(ScrollRect target, int index, int iWinLineID, Color color, PayLineData oPayLineInfo = null)
        {
            // Shrinks the cell's first grandchild to zero over _cubeFlickerTime and shows that
            // line's score and win line as the shrink starts. After _cubeFlickerTimeDelay the
            // grandchild grows back over the same time, and then the text is cleared, the scale is
            // forced to one and all win lines are hidden.
            Tween mMyAni = null;
            // index counts up from the last child. With 12 children, index 0 gives child 11 and
            // index 2 gives child 9, and the clamp keeps a too-large index at child 0.
            int mMask_Count = Mathf.Clamp(target.content.childCount - index - 1, 0, target.content.childCount);
            mMyAni = target.content.GetChild(mMask_Count).GetChild(0)
                .DOScale(0f, _cubeFlickerTime)
                .OnStart(() =>
                {
                    // The score and the line are shown only when line data was passed and index is
                    // a valid text slot.
                    if (oPayLineInfo != null && m_WinValueText != null && 0 <= index && index < m_WinValueText.Length)
                    {
                        m_WinValueText[index].text = CoinFormat.Grouped(oPayLineInfo.winScore);
                        MyShowWinLine(oPayLineInfo, color);
                    }
                    Debug.Log(target.name + " Start now " + Time.time);
                })
                .OnComplete(() =>
                {
                    // The grow-back tween is created only when the shrink completes, so killing
                    // the first tween leaves the cell shrunk.
                    target.content.GetChild(mMask_Count).GetChild(0)
                        .DOScale(1f, _cubeFlickerTime)
                        .OnComplete(() =>
                        {
                            m_WinValueText[index].text = string.Empty;

                            target.content.GetChild(mMask_Count).GetChild(0).localScale = Vector3.one;
                            HideWinLine();
                            Debug.Log(target.name + " End now " + Time.time);
                        })
                        .SetDelay(_cubeFlickerTimeDelay);
                });
            return mMyAni;
        }

        /// <summary>
        /// Resets every win-line item; the line cycles call this between lines so that only one
        /// line is drawn at a time.
        /// </summary>
        private void HideWinLine()
        {
            if (m_WinLineItem == null) { return; }
            for (int i = 0; i < m_WinLineItem.Length; i++)
            {
                m_WinLineItem[i].ResetLine();
            }
        }

        /// <summary>
        /// 輪流閃爍每條中獎線的框框與分數
        /// </summary>
        /// <param name="iWinOneSet">每條線在各轉軸的中獎位置，-1 表示不演出</param>
        /// <param name="iSetNum">中獎線數量</param>
        /// <returns></returns>
        private IEnumerator MyShowWinSet(int[,] iWinOneSet, int iSetNum)
        {
            // The array order matches column i of iWinOneSet, so i is also the reel index.
            ScrollRect[] mScrolls = new ScrollRect[] { m_ScrollOne, m_ScrollTwo, m_ScrollThree, m_ScrollFour, m_ScrollFive };

            while (true)
            {
                for (int iNowIndex = 0; iNowIndex < iSetNum; iNowIndex++)
                {
                    // The score slot is the first reel's row on this line, as stored in
                    // iWinOneSet.
                    Text mWinText = m_WinValueText[iWinOneSet[iNowIndex, 0]];
                    mWinText.gameObject.SetActive(true);
                    // This loop shows the multiplied score from MyCalCurAllWinScore, while
                    // MyShowWinScore shows the raw winScore.
                    mWinText.text = CoinFormat.Grouped(MyCalCurAllWinScore(_curWinPayLineInfo[iNowIndex]));

                    Color mColor = oj.bwx[iNowIndex % oj.bwx.Length];
                    for (int i = 0; i < mScrolls.Length; i++)
                    {
                        if (iWinOneSet[iNowIndex, i] != -1)
                        {
                            MyUseScrollWinBoxShow(mScrolls[i], iWinOneSet[iNowIndex, i], mColor);
                        }
                    }
                    // Each line takes 0.8 s: 0.2 s boxed, 0.4 s with its icons scaled to zero and
                    // 0.2 s restored. The boxes and the text are then hidden, and the next line
                    // starts at once.
                    yield return new WaitForSeconds(0.2f);

                    for (int i = 0; i < mScrolls.Length; i++)
                    {
                        if (iWinOneSet[iNowIndex, i] != -1)
                        {
                            MyUseScrollWinBoxScale(mScrolls[i], iWinOneSet[iNowIndex, i], Vector2.zero);
                        }
                    }
                    yield return new WaitForSeconds(0.4f);

                    for (int i = 0; i < mScrolls.Length; i++)
                    {
                        if (iWinOneSet[iNowIndex, i] != -1)
                        {
                            MyUseScrollWinBoxScale(mScrolls[i], iWinOneSet[iNowIndex, i], Vector2.one);
                        }
                    }
                    yield return new WaitForSeconds(0.2f);

                    // Hiding reuses the box images with the transparent color and leaves them
                    // enabled.
                    mColor = _boxHideCol;
                    for (int i = 0; i < mScrolls.Length; i++)
                    {
                        if (iWinOneSet[iNowIndex, i] != -1)
                        {
                            MyUseScrollWinBoxShow(mScrolls[i], iWinOneSet[iNowIndex, i], mColor);
                        }
                    }
                    mWinText.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 隱藏特殊圖示的特效
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        private void HideSpcialCount(int iTarget, int index)
        {
            try
            {
                // iTarget 0 to 4 selects the reel. Any other value leaves target null, and the
                // exception that follows is caught and logged below.
                ScrollRect target = null;
                switch (iTarget)
                {
                    case 0:
                        target = m_ScrollOne;
                        break;
                    case 1:
                        target = m_ScrollTwo;
                        break;
                    case 2:
                        target = m_ScrollThree;
                        break;
                    case 3:
                        target = m_ScrollFour;
                        break;
                    case 4:
                        target = m_ScrollFive;
                        break;
                    default:
                        break;
                }

                // Only active items are collected, so the last three are the result cells that
                // MyUseScrollSetIcon fills. index is the grid row 0 to 2, matching how
                // MyApplyWinSymbol filled those cells.
                UICyroZoScrollWhirlItem[] mChildScroll = target.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                mChildScroll[mChildScroll.Length - 3 + index].HideImage();
            }
            catch (Exception e)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + e.Message);
            }
        }

        private IEnumerator MyPlayScrollWinAni()
        {
            // With red envelopes the presentation starts 0.5 s later.
            if (_bIsHaveRedBag)
            {
                yield return new WaitForSeconds(0.5f);
            }

            // The number of animated lines is capped by oj.bvd. iWinOneSet holds one row per line
            // and one column per reel.
            int iWinLineSetNum = Mathf.Min(_curWinPayLineInfo.Length, oj.bvd);
            int[,] iWinOneSet = new int[iWinLineSetNum, 5];

            string sWildStr = _sWildStr;
            string mName = gameObject.name;
            // Kills tweens left under this object's name, the same id that MyStopAni kills.
            DOTween.Kill(mName);

            Sequence wildScaleSequence = DOTween.Sequence();
            wildScaleSequence.SetId(mName);

            enPlayScrollAni enNowPlayAni = enPlayScrollAni.None;
            // The loop stops at the first line whose iLineNum is not strictly between 0 and
            // PowerHexMap.Length, so later lines are not examined.
            for (int iNowIndex = 0; iNowIndex < iWinLineSetNum
                && 0 < _curWinPayLineInfo[iNowIndex].iLineNum && _curWinPayLineInfo[iNowIndex].iLineNum < OgUtils.PowerHexMap.Length; iNowIndex++)
            {
                int[] lineInfo = OgUtils.PowerHexMap[_curWinPayLineInfo[iNowIndex].iLineNum];
                bool mPreIsMatch = true;

                // 連線中斷後的圖示不再演出
                for (int i = 0; i < lineInfo.Length; i++)
                {
                    try
                    {
                        // lineInfo holds one row per reel, and 2 − row turns it into the second
                        // index of _curWinSymbol: row 0 reads index 2 and row 2 reads index 0.
                        int mReelMappingIndex = 2 - lineInfo[i];
                        // A cell counts when it holds the line's winning symbol or the Wild. Only
                        // cells in the unbroken run from reel one are recorded and animated.
                        if (_curWinSymbol[i, mReelMappingIndex].Equals(_curWinPayLineInfo[iNowIndex].WinSymbol)
                            || _curWinSymbol[i, mReelMappingIndex].Equals(sWildStr))
                        {
                            if (mPreIsMatch)
                            {
                                iWinOneSet[iNowIndex, i] = lineInfo[i];
                                // Keeps the highest-ranked animation kind across all lines,
                                // relying on the declaration order of enPlayScrollAni. For
                                // example, a Frame cell and a Coin cell leave Coin.
                                enNowPlayAni = (enPlayScrollAni)Mathf.Max((int)enNowPlayAni, (int)MyPlayWinScrollAniByIndex(i, mReelMappingIndex));
                            }
                            else
                            {
                                // A matching cell after a break is marked −1, so MyShowWinSet
                                // skips it.
                                iWinOneSet[iNowIndex, i] = -1;
                            }
                        }
                        else
                        {
                            // The first mismatch ends the run for the rest of this line.
                            iWinOneSet[iNowIndex, i] = -1;
                            mPreIsMatch = false;
                        }
                    }
                    catch (Exception e)
                    {
                        // An index or null error on one cell is logged, and the loop moves on to
                        // the next reel.
                        Debug.Log("!!!!!! Error at will play ani !!!!!!!" + i + e.Message);
                    }
                }
            }
            // One sound plays for the whole spin, picked from the highest kind found.
            MyPlayScrollSound(enNowPlayAni);
            bool bIsHaveDragon = false;
            // A Wild on any line with a multiplier above 1 counts as a dragon win. The check
            // covers all lines, not only the capped ones.
            for (int i = 0; i < _curWinPayLineInfo.Length; i++)
            {
                if (_curWinPayLineInfo[i].WildCnt > 0 && _curWinPayLineInfo[i].SelectMultiplier > 1)
                {
                    bIsHaveDragon = true;
                    break;
                }
            }
            if (bIsHaveDragon)
            {
                if (onPlayLianhuaEvent != null)
                {
                    onPlayLianhuaEvent.Invoke(false);
                }
                // Waits CyroZoConst.waitTimeToWin before the line cycle starts.
                yield return new WaitForSeconds(CyroZoConst.waitTimeToWin);
            }
            // The line cycle runs in its own coroutine, so it keeps looping after this one ends
            // until MyStopAni stops it.
            _doForLineCor = StartCoroutine(MyShowWinSet(iWinOneSet, iWinLineSetNum));
            // Waits one second per animated line, so 3 lines give 3 s, independent of the 0.8 s
            // each line takes in MyShowWinSet.
            yield return new WaitForSeconds(iWinLineSetNum);

            // Divides the round win by the room type and then by the line count, so a round win of
            // 5000 with room type 1 and 25 lines gives 200. If the result exceeds
            // CyroZoConst.bigWinMultiple and the object's name ends in "h", the big-win page opens
            // and the coroutine waits for it to close.
            if (_lCurRoundWin / UICyroZoRoot.GetInstance().GetRoomType() / UICyroZoRoot.GetInstance().GetLineCount() > CyroZoConst.bigWinMultiple
                && gameObject.name.EndsWith("h"))
            {
                UICyroZoBigWinPage.Show(_lCurRoundWin);
                yield return UICyroZoBigWinPage.WaitForClose();
            }
            // Ends the round: the status returns to None and the win totals go out, while the line
            // cycle keeps running.
            MyEndWinLineShow();
        }

        /// <summary>
        /// 播放中獎演出的音效
        /// </summary>
        /// <param name="enPlayAni"></param>
        private void MyPlayScrollSound(enPlayScrollAni enPlayAni)
        {
            // None and Flicker share the line sound, and Frame, Dragon and Coin each get their own
            // sound. Any other value stays FIVEDRAGON_NONE.
            SFXFiveDragon enSound = SFXFiveDragon.FIVEDRAGON_NONE;
            switch (enPlayAni)
            {
                case enPlayScrollAni.None:
                case enPlayScrollAni.Flicker:
                    enSound = SFXFiveDragon.FIVEDRAGON_WIN_LINE;
                    break;
                case enPlayScrollAni.Frame:
                    enSound = SFXFiveDragon.FIVEDRAGON_WIN_MEDIUM;
                    break;
                case enPlayScrollAni.Dragon:
                    enSound = SFXFiveDragon.FIVEDRAGON_WIN_WILD_FREEGAME;
                    break;
                case enPlayScrollAni.Coin:
                    enSound = SFXFiveDragon.FIVEDRAGON_SCATTER_HAVE;
                    break;
                default:
                    break;
            }
            if (onPlaySound != null)
            {
                onPlaySound(enSound, false);
            }
        }

        /// <summary>
        /// 轉盤快速轉一次後停在結果
        /// </summary>
        /// <param name="target">轉盤的ScrollRect物件</param>
        /// <param name="fEachWhirlTime">轉盤高速轉動的秒數。</param>
        /// <returns></returns>
        private void MyJumpToRoll(ScrollRect target, float fEachWhirlTime, TweenCallback callback = null)
        {
            // Quick stop used for free spins: each reel makes one linear pass from roll0 to roll1,
            // then gets the same snap and bounce as the full spin. fEachWhirlTime is the reel's
            // stagger, which makes later reels stop later.
            float fTimeRoll = timeRoll + fEachWhirlTime;
            float eachTime = fTimeRoll / quanshu;

            float anchoredPosition = target.verticalNormalizedPosition;
            // The 0.0f factor makes delayVal zero. This first tween therefore jumps from the
            // current position to roll1 with no duration, and the whole stagger is spent in the
            // second tween.
            float delayVal = (1 - anchoredPosition) * eachTime * 0.0f;
            Tweener oRoll = null;

            oRoll = DOTween.To(delegate (float val)
            {
                target.verticalNormalizedPosition = val;
            }, anchoredPosition, roll1, delayVal)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                if (_curTweenerList.Contains(oRoll)) { _curTweenerList.Remove(oRoll); }
                oRoll = null;

                float fTimeDown = fEachWhirlTime - delayVal;
                fTimeDown = fTimeDown <= 0f ? 0f : fTimeDown;
                int iLoopCount = 1;
                // The pass lasts the smaller of fTimeRoll / quanshu and the stagger. With the
                // defaults, reel two gets min(3.0 / 3, 0.5) = 0.5 s and reel five gets min(4.5 /
                // 3, 2.0) = 1.5 s; reel one, with a stagger of 0, stops at once.
                if (fTimeDown < eachTime) { eachTime = fTimeDown; }

                Tweener oRoll2 = null;
                oRoll2 = DOTween.To(delegate (float val)
                {
                    target.verticalNormalizedPosition = val;
                }, roll0, roll1, eachTime)
                      .SetEase(Ease.Linear)
                      .SetLoops(iLoopCount)
                      .OnComplete(delegate ()
                      {
                          if (_curTweenerList.Contains(oRoll2)) { _curTweenerList.Remove(oRoll2); }
                          oRoll2 = null;

                          // Snapping to 0 returns the reel to its rest position, whose last three
                          // cells MyApplyWinSymbol fills with the result when reel one gets here.
                          target.verticalNormalizedPosition = 0f;
                          if (target == m_ScrollOne)
                          {
                              MyApplyWinSymbol();
                          }

                          float thisTime = timeDown; //回彈接近停止的時間

                          // Passing timeDown + timeRebound as the remaining time gives both the
                          // full drop and the full rebound.
                          MyScrollDownAnchorPos(target, thisTime, timeDown + timeRebound, callback);
                      });
                _curTweenerList.Add(oRoll2);
            });
            _curTweenerList.Add(oRoll);
        }

        /// <summary>
        /// 整軸落定後往下回彈再回到原位
        /// </summary>
        /// <param name="target">轉盤的 ScrollRect 物件</param>
        /// <param name="fDownTime">往下滾動的秒數。</param>
        /// <param name="fLeftTime">剩餘可用的秒數。</param>
        /// <param name="callback"></param>
        private void MyScrollDownAnchorPos(ScrollRect target, float fDownTime, float fLeftTime, TweenCallback callback = null)
        {
            // Only reel one plays the landing sound, using the free-game variant during the small
            // game.
            if (target == m_ScrollOne && fDownTime >= 0f && onPlaySound != null)
            {
                if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_SmallGame)
                {
                    onPlaySound(SFXFiveDragon.WHIRL_END_FREE, false);
                }
                else
                {
                    onPlaySound(SFXFiveDragon.FIVEDRAGON_WHIRL_END, false);
                }
            }

            // Each reel sets ScrollEnd as it starts bouncing, without raising
            // onScrollStatusChangeEvent.
            _enCurWhirlStatus = enScrollStatus.ScrollEnd;

            // 轉盤往下移動的轉軸效能
            float positionY = target.content.anchoredPosition.y;
            // The content drops by downAxisY (−120 by default) from where it is, then returns to
            // the saved y.
            float toPositionY = positionY + downAxisY;
            Tweener oScrollDown = null;
            oScrollDown = target.content.DOAnchorPosY(toPositionY, fDownTime)
                        .SetEase(Ease.OutCubic)
                        .OnComplete(() =>
                        {
                            fLeftTime = fLeftTime - timeDown;
                            // The rebound time comes from what is left after the drop. With
                            // fLeftTime 1.0 and the defaults, 0.82 s remain and the rebound takes
                            // the full 0.32 s. With fLeftTime 0.4, 0.22 s remain and the rebound
                            // takes 0.32 − 0.22 = 0.10 s. At 0 or less the rebound is instant.
                            float fReboundTime = fLeftTime < timeRebound ? timeRebound - fLeftTime : timeRebound;
                            fReboundTime = fLeftTime <= 0f ? 0f : fReboundTime;
                            if (_curTweenerList.Contains(oScrollDown)) { _curTweenerList.Remove(oScrollDown); }

                            Tweener oForUp = null;
                            oForUp = target.content.DOAnchorPosY(positionY, fReboundTime)
                                   .SetEase(Ease.OutCubic)
                                   .OnComplete(() =>
                                   {
                                       // Both positions are reset so the next spin starts from the
                                       // bottom, and then the reel's callback runs; for the fifth
                                       // reel that callback is SetSymbolArragement.
                                       target.verticalNormalizedPosition = 0;
                                       target.content.anchoredPosition = Vector2.zero;
                                       if (_curTweenerList.Contains(oForUp)) { _curTweenerList.Remove(oForUp); }
                                       if (callback != null)
                                       {
                                           callback();
                                       }
                                   });
                            _curTweenerList.Add(oForUp);
                        });
            _curTweenerList.Add(oScrollDown);
        }

        private void SetSymbolArragement()
        {
            // Without a result grid from MyNetShowLine the round stops here, with no status change
            // and no win event.
            if (_curWinSymbol != null)
            {
                _enCurWhirlStatus = enScrollStatus.Settlement;
                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent(_enCurWhirlStatus);
                }

                MyOnScrollStop(4);

                // A red envelope turns the lotus off and reports the envelope positions before any
                // line animation.
                if (_bIsHaveRedBag)
                {
                    if (onPlayLianhuaEvent != null)
                    {
                        onPlayLianhuaEvent.Invoke(false);
                    }
                    MyRedBagFadeQuest();
                }
                // With no winning lines, the round ends at once with the win event.
                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    MyEndWinLineShow();
                }
                else
                {
                    _doForWinCor = StartCoroutine(MyPlayScrollWinAni());
                }
            }
        }

        /// <summary>
        /// 單一轉軸停止時
        /// </summary>
        /// <param name="iIndex"></param>
        private void MyOnScrollStop(int iIndex)
        {
        }

        /// <summary>
        /// 轉輪轉動內容
        /// </summary>
        private void MyBeginWhir()
        {

            // The pools are refilled first because MyUseScrollSetInfo spends pool counts per reel
            // as it places symbols.
            MySetSymbolPool();
            //設定轉軸
            MyUseScrollSetInfo(m_ScrollOne, DragonReel.KEY_REEL1);
            MyUseScrollSetInfo(m_ScrollTwo, DragonReel.KEY_REEL2);
            MyUseScrollSetInfo(m_ScrollThree, DragonReel.KEY_REEL3);
            MyUseScrollSetInfo(m_ScrollFour, DragonReel.KEY_REEL4);
            MyUseScrollSetInfo(m_ScrollFive, DragonReel.KEY_REEL5);
            // The box and icon reset also puts every reel back at the bottom before the tweens
            // start.
            MyUseScrollWinBoxHide();
        }

        /// <summary>
        /// 讀取每個圖示在各轉軸可出現的數量
        /// </summary>
        private void MySetSymbolPool()
        {
            // The pools are rebuilt from the location data on every spin, so counts spent in the
            // previous spin are restored.
            _symbolPoolDataDic.Clear();
            Dragon_SymbolPoolNewItem[] cPoolItems = Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>().GetSymbolPool();
            if (cPoolItems == null)
            {
                Debug.LogError("Get symbol pool error !!!!!");
                return;
            }

            foreach (Dragon_SymbolPoolNewItem cItem in cPoolItems)
            {
                SymbolPoolData mPoolData = new SymbolPoolData();
                // Each symbol gets one count per reel for the base game and one for the free game;
                // MyUseScrollSetInfo indexes these arrays by (int)enReel.
                mPoolData.mMainReelCount = new int[] { cItem.mMainReel1, cItem.mMainReel2, cItem.mMainReel3, cItem.mMainReel4, cItem.mMainReel5 };
                mPoolData.mFreeReelCount = new int[] { cItem.mFreeReel1, cItem.mFreeReel2, cItem.mFreeReel3, cItem.mFreeReel4, cItem.mFreeReel5 };
                // Dictionary.Add throws on a duplicate symbol id, which stops the rebuild at that
                // row.
                _symbolPoolDataDic.Add(cItem.mSymbol, mPoolData);
            }
        }

        /// <summary>
        /// 依機率產生轉軸上轉動時顯示的假圖示
        /// </summary>
        /// <param name="target"></param>
        /// <param name="enReel"></param>
        private void MyUseScrollSetInfo(ScrollRect target, DragonReel enReel)
        {
            // Without reel data, the reel keeps the filler from the last spin.
            Dragon_ReelProbabilityNewItem cReelData = Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>().GetReelProbability(enReel);
            if (cReelData == null)
            {
                return;
            }

            // Inactive items are included so that cells hidden in the last spin can be reused.
            UICyroZoScrollWhirlItem[] mChildScroll = target.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>(true);
            if (mChildScroll == null)
            {
                Debug.LogError("get reel child error !!!!!!!!! " + target.name);
                return;
            }

            // 依機率決定本次假圖示的數量
            int iItemCount = -1;
            while (iItemCount == -1)
            {
                // Picks a filler length by cumulative probability. With probabilities 0.5, 0.3 and
                // 0.2 the cut points are 50, 80 and 100, so a roll of 65 picks mFakeSymbol1.
                int iRandom = _rdmNum.Next(0, 100);
                float fRange0 = cReelData.mProbability0 * 100f;
                float fRange1 = (cReelData.mProbability0 + cReelData.mProbability1) * 100f;
                float fRange2 = (cReelData.mProbability0 + cReelData.mProbability1 + cReelData.mProbability2) * 100f;
                if (0 <= iRandom && iRandom < fRange0)
                {
                    iItemCount = cReelData.mFakeSymbol0;
                }
                else if (fRange0 <= iRandom && iRandom < fRange1)
                {
                    iItemCount = cReelData.mFakeSymbol1;
                }
                else if (fRange1 <= iRandom && iRandom < fRange2)
                {
                    iItemCount = cReelData.mFakeSymbol2;
                }
                else
                {
                    // A roll past the last cut point, which can happen when the three
                    // probabilities sum below 1, draws again.
                    iItemCount = -1;
                }
            }

            // 頭尾各保留三格
            iItemCount += 6;
            // Three cells at each end are kept for the result, so six more items than the filler
            // count are needed. Missing items are cloned from the first one.
            if (iItemCount > mChildScroll.Length)
            {
                UICyroZoScrollWhirlItem[] mNewChild = new UICyroZoScrollWhirlItem[iItemCount];
                mChildScroll.CopyTo(mNewChild, 0);
                for (int i = mChildScroll.Length; i < iItemCount; i++)
                {
                    GameObject mSource = mNewChild[0].gameObject;
                    GameObject mClone = Instantiate(mSource, mSource.transform.parent);
                    mClone.transform.localScale = Vector3.one;
                    mClone.transform.rotation = Quaternion.Euler(Vector3.zero);
                    // Clones go in at sibling index 4 in the hierarchy but are appended at the end
                    // of this array.
                    mClone.transform.SetSiblingIndex(4);
                    mNewChild[i] = mClone.GetComponent<UICyroZoScrollWhirlItem>();
                }
                mChildScroll = mNewChild.Clone() as UICyroZoScrollWhirlItem[];
            }

            // The filler then covers indices 3 up to iItemCount − 1. A filler count of 10 gives
            // 16, then 13, so cells 3 to 12 are filled.
            iItemCount -= 3;
            for (int i = 3; i < iItemCount; i++)
            {
                mChildScroll[i].gameObject.SetActive(true);
                string sSymbol = string.Empty;
                int iPoolCount = -1;
                int iUseCount = 0;

                // 與上一格不同且圖示池仍有數量
                while (mChildScroll[i].sprite == mChildScroll[i - 1].sprite || string.IsNullOrEmpty(sSymbol))
                {
                    // Draws a symbol until one has a pool count above 0 for this reel and game
                    // state; outside the base game and the small game, no symbol qualifies. The
                    // outer loop draws again while the sprite equals the one in the cell above.
                    iPoolCount = -1;
                    while (iPoolCount <= 0)
                    {
                        // The random index runs up to GetSymbolCount() and is applied to
                        // _symbolSortName.
                        int iSymbolIndex = _rdmNum.Next(0, Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>().GetSymbolCount());
                        sSymbol = _symbolSortName[iSymbolIndex];
                        if (_symbolPoolDataDic.ContainsKey(sSymbol))
                        {
                            if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_CommonGame)
                            {
                                iPoolCount = _symbolPoolDataDic[sSymbol].mMainReelCount[(int)enReel];
                            }
                            else if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_SmallGame)
                            {
                                iPoolCount = _symbolPoolDataDic[sSymbol].mFreeReelCount[(int)enReel];
                            }
                            else
                            {
                                iPoolCount = -1;
                            }
                        }
                        else
                        {
                            iPoolCount = -1;
                        }
                    }

                    // iUseCount stays 1 unless a run of equal symbols is placed below.
                    mChildScroll[i].sprite = MyIconSpriteTransform(sSymbol);
                    iUseCount = 1;
                    if (mChildScroll[i].sprite == null)
                    {
                        Debug.Log(mr.bed(5, "Will show symbol is " + sSymbol));
                    }
                }

                // 依機率連續放置相同圖示
                int iSameRandom = _rdmNum.Next(0, 100);
                // One roll decides runs of equal symbols. With mThreeSameSymbol 0.1 and
                // mTwoSameSymbol 0.25, a roll of 0 to 9 gives three equal cells and 10 to 24 gives
                // two. Each run needs enough cells left before iItemCount and a high enough pool
                // count for the drawn symbol, and i then skips over the copies.
                if (iItemCount - i >= 3 && iSameRandom < cReelData.mThreeSameSymbol * 100f && iPoolCount >= 3)
                {
                    mChildScroll[i + 1].sprite = mChildScroll[i].sprite;
                    mChildScroll[i + 2].sprite = mChildScroll[i].sprite;
                    i += 2;
                    iUseCount = 3;
                }
                else if (iItemCount - i >= 2 && iSameRandom < cReelData.mTwoSameSymbol * 100f && iPoolCount >= 2)
                {
                    mChildScroll[i + 1].sprite = mChildScroll[i].sprite;
                    i++;
                    iUseCount = 2;
                }

                // The pool count goes down by the number of cells placed. SymbolPoolData is a
                // struct, but the counts live in arrays, so writing through the copy the
                // dictionary returns changes the stored counts.
                if (_symbolPoolDataDic.ContainsKey(sSymbol))
                {
                    if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_CommonGame)
                    {
                        _symbolPoolDataDic[sSymbol].mMainReelCount[(int)enReel] -= iUseCount;
                    }
                    else if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_SmallGame)
                    {
                        _symbolPoolDataDic[sSymbol].mFreeReelCount[(int)enReel] -= iUseCount;
                    }
                }
            }

            // Items beyond this spin's filler are hidden, except the last three result cells.
            for (int i = iItemCount; i < mChildScroll.Length - 3; i++)
            {
                mChildScroll[i].gameObject.SetActive(false);
            }
        }

        internal void MyStart()
        {
            if (m_SkipButton != null)
            {
                m_SkipButton.gameObject.SetActive(false);
                m_SkipButton = null;
            }

            // Sets up everything the spin relies on; it has to run before MyUseAniWhirlMain,
            // MyNetShowLine or MyStopAni.
            _enCurWhirlStatus = enScrollStatus.None;

            // Seeds System.Random from the first four bytes of a new GUID, so every start gives a
            // different filler sequence.
            int seed = BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(seed);
            FiveDragonNewLoc cLoc_Manager_Gmg = Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>();
            _symbolSortName = cLoc_Manager_Gmg.GetSymbolShorthands();
            _symbolToIconDataDic = new Dictionary<string, SymbolIconItem>();
            _symbolPoolDataDic = new Dictionary<string, SymbolPoolData>();
            _scrollIconDic = new Dictionary<string, Sprite>();
            _curTweenerList = new List<Tweener>();
            //滾動圖示資料------------------------------------------------------------------------------
            DragonType enFirst = DragonType.KEY_Phoenix;
            // Symbol rows are read one per symbol, by DragonType counting up from KEY_Phoenix. A
            // row that fails to load is logged and left out of the dictionary.
            int iRows = cLoc_Manager_Gmg.GetSymbolCount();
            for (int i = 0; i < iRows; i++)
            {
                try
                {
                    SymbolIconItem mSymbolProData = new SymbolIconItem();
                    string[] spriteListInfo = cLoc_Manager_Gmg.GetSymbolData((enFirst + i));
                    //ID、MainReel、BonusReel、WolfExtra、WolfRed、TigerExtra、TigerBlue、TigerYellow、HexSymbolCode
                    mSymbolProData.mMainReel = spriteListInfo[1];
                    mSymbolProData.mBonusReel = spriteListInfo[2];
                    mSymbolProData.mWolfExtra = spriteListInfo[3];
                    mSymbolProData.mWolfRed = spriteListInfo[4];
                    mSymbolProData.mTigerExtra = spriteListInfo[5];
                    mSymbolProData.mTigerBlue = spriteListInfo[6];
                    mSymbolProData.mTigerYellow = spriteListInfo[7];
                    mSymbolProData.mHexSymbolCode = spriteListInfo[8];
                    // Keyed by column 0, the symbol id used in the result grid.
                    _symbolToIconDataDic.Add(spriteListInfo[0], mSymbolProData); //對應圖誌與圖片
                }
                catch (Exception e)
                {
                    Debug.LogError("Load data error. " + i + " " + e.Message);
                }
            }

            //get all icon sprite
            for (int i = 0; i < m_BothScrollIcon.Length; i++)
            {
                // Sprites are keyed by asset name, which is what the SymbolIconItem columns store.
                // Two sprites with the same name make Add throw.
                _scrollIconDic.Add(m_BothScrollIcon[i].name, m_BothScrollIcon[i]);
            }
            //-------------------------------------------------------------------------------------------       

            //顯示中獎分數的Text 初始化
            m_WinValueText[0].text = string.Empty;
            m_WinValueText[1].text = string.Empty;
            m_WinValueText[2].text = string.Empty;

            //設定轉軸初始的顯示圖案
            int[] mSpriteCall = new int[15];
            // Fifteen random symbols, three per reel in order (reel one uses draws 0 to 2, reel
            // five uses 12 to 14), give the bottom cells their first face.
            for (int i = 0; i < 15; i++)
            {
                mSpriteCall[i] = _rdmNum.Next(0, _symbolSortName.Length);
            }
            MyUseScrollSetIcon(m_ScrollOne, MyIconSpriteTransform(_symbolSortName[mSpriteCall[0]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[1]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[2]]));
            MyUseScrollSetIcon(m_ScrollTwo, MyIconSpriteTransform(_symbolSortName[mSpriteCall[3]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[4]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[5]]));
            MyUseScrollSetIcon(m_ScrollThree, MyIconSpriteTransform(_symbolSortName[mSpriteCall[6]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[7]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[8]]));
            MyUseScrollSetIcon(m_ScrollFour, MyIconSpriteTransform(_symbolSortName[mSpriteCall[9]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[10]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[11]]));
            MyUseScrollSetIcon(m_ScrollFive, MyIconSpriteTransform(_symbolSortName[mSpriteCall[12]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[13]]), MyIconSpriteTransform(_symbolSortName[mSpriteCall[14]]));

            //跳過短軸的按鈕機制
            if (m_SkipButton)
            {
                m_SkipButton.onClick.AddListener(new UnityEngine.Events.UnityAction(SkipScrollAni));
                m_SkipButton.gameObject.SetActive(false);
            }

            //取得固定圖示
            _sPhoenix = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Phoenix)[0];
            // Column 0 of each special symbol's row is its id, which every win comparison uses.
            _sFish = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Fish)[0];
            _sKirin = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Kirin)[0];
            _sTurtle = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Turtle)[0];
            _sScatter = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Scatter)[0];
            _sRedEnvelope = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_RedEnvelope)[0];
            _sWildStr = cLoc_Manager_Gmg.GetSymbolData(DragonType.KEY_Wild)[0];
        }


        /// <summary>
        /// 播放單個轉軸圖示的動畫
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="iHitIndex"></param>
        /// <returns></returns>
        private enPlayScrollAni MyPlayWinScrollAniByIndex(int iIndex, int iHitIndex)
        {
            // Plays the animation for one result cell and returns its kind. It returns None when
            // no handler is set or the symbol is not special.
            enPlayScrollAni mResult = enPlayScrollAni.None;
            if (onPlayScrollAniEvent == null) { return mResult; }

            // Cell index; for example, reel 2 row 1 gives 7.
            int mIndex = 3 * iIndex + iHitIndex;

            // C# string == compares values, so these branches match by symbol id.
            if (_curWinSymbol[iIndex, iHitIndex] == _sPhoenix)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Bird))
                {
                    // On success the static icon is hidden, so the animation shows on its own.
                    HideSpcialCount(iIndex, iHitIndex);
                    mResult = enPlayScrollAni.Frame;
                }
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sFish)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Fish))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                    mResult = enPlayScrollAni.Frame;
                }
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sKirin)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Lion))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                    mResult = enPlayScrollAni.Frame;
                }
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sRedEnvelope)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.RedBag))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                }
                // The red envelope counts as Flicker whether or not its animation played.
                mResult = enPlayScrollAni.Flicker;
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sTurtle)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Tortoise))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                    mResult = enPlayScrollAni.Frame;
                }
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sScatter)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Coin))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                    // 中間三個轉軸才有充值效果
                    if (0 < iIndex && iIndex < 4)
                    {
                        if (onPlayRechargedEvent != null)
                        {
                            onPlayRechargedEvent(iIndex, iHitIndex);
                        }
                    }
                    mResult = enPlayScrollAni.Coin;
                    // Coin cells are recorded once each for resgetWinCoinId.
                    int mAniIndex = iIndex * 3 + iHitIndex;
                    if (!_coinWinIndex.Contains(mAniIndex))
                    {
                        _coinWinIndex.Add(mAniIndex);
                    }
                }
            }
            else if (_curWinSymbol[iIndex, iHitIndex] == _sWildStr)
            {
                if (onPlayScrollAniEvent(mIndex, UICyroZoFrameAnimation.AniType.Dragon))
                {
                    HideSpcialCount(iIndex, iHitIndex);
                    // A Wild ranks as Dragon only during the small game; otherwise it adds nothing
                    // to the sound choice.
                    if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_SmallGame)
                    {
                        mResult = enPlayScrollAni.Dragon;
                    }
                    else
                    {
                        mResult = enPlayScrollAni.None;
                    }
                }

            }
            return mResult;
        }

        /// <summary>
        /// 啟動轉盤動畫
        /// </summary>
        /// <param name="lBarTime">往下滾動的進度時間</param>
        /// <param name="bIsFree"></param>
        internal void MyUseAniWhirlMain(long lBarTime, bool bIsFree)
        {
            // A new spin clears the last spin's coin cells and announces Scrolling before drawing
            // the filler.
            _coinWinIndex.Clear();
            _enCurWhirlStatus = enScrollStatus.Scrolling;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            MyBeginWhir();
            // Free spins take the short path through MyShowScrollWin.
            if (bIsFree)
            {
                MyShowScrollWin();
            }
            else
            {
                long lTime = UICyroZoRoot.GetInstance().GetLastServerTimestamp();
                // The time since lBarTime becomes the time already spun, clamped to 0 through
                // _eachWhirlTime + 5 × _eachDelayTime (8 with the defaults). Each reel then plays
                // only what is left of its spin.
                float lRollTime = lTime - lBarTime; // 使時間差值維持快停止的狀態
                float fLimteTime = _eachWhirlTime + 5 * _eachDelayTime;
                lRollTime = Mathf.Clamp(lRollTime, 0, fLimteTime);
                if (onPlaySound != null)
                {
                    if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_SmallGame)
                    {
                        onPlaySound(SFXFiveDragon.WHIRL_START_FREE, true);
                    }
                    else
                    {
                        onPlaySound(SFXFiveDragon.FIVEDRAGON_WHIRL_START, true);
                    }
                }

                _coinSymbolCount = 0;
                // Each reel stops timeClip later than the one before (0.5 s by default). Only the
                // fifth reel's callback moves on to SetSymbolArragement; the others end in
                // MyOnScrollStop.
                MyUseAniJumpToRoll(m_ScrollOne, lRollTime, 0 * timeClip, () => { MyOnScrollStop(0); });
                MyUseAniJumpToRoll(m_ScrollTwo, lRollTime, 1 * timeClip, () => { MyOnScrollStop(1); });
                MyUseAniJumpToRoll(m_ScrollThree, lRollTime, 2 * timeClip, () => { MyOnScrollStop(2); });
                MyUseAniJumpToRoll(m_ScrollFour, lRollTime, 3 * timeClip, () => { MyOnScrollStop(3); });
                MyUseAniJumpToRoll(m_ScrollFive, lRollTime, 4 * timeClip, SetSymbolArragement);
            }
        }

        /// <summary>
        /// 關閉中獎線的框框顯示
        /// </summary>
        private void MyUseScrollWinBoxHide()
        {
            // Clears all score texts.
            if (m_WinValueText != null)
            {
                for (int i = 0; i < m_WinValueText.Length; i++)
                {
                    m_WinValueText[i].text = string.Empty;
                }
            }

            if (m_ScrollOne != null)
            {
                //遮罩都一開始都為false
                MyUseScrollWinBoxShow(m_ScrollOne, 0, _boxHideCol);
                // Rows 0 to 2 map to the last three children, so these calls hide the result boxes
                // with the transparent color.
                MyUseScrollWinBoxShow(m_ScrollOne, 1, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollOne, 2, _boxHideCol);
                // The scale is reset here on the first three children of the content.
                m_ScrollOne.content.GetChild(0).localScale = Vector3.one;
                m_ScrollOne.content.GetChild(1).localScale = Vector3.one;
                m_ScrollOne.content.GetChild(2).localScale = Vector3.one;


                UICyroZoScrollWhirlItem[] mChildScroll = m_ScrollOne.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                if (mChildScroll != null)
                {
                    // Calls ShowImage on the last three active items, the cells that
                    // HideSpcialCount hides.
                    mChildScroll[mChildScroll.Length - 1].ShowImage();
                    mChildScroll[mChildScroll.Length - 2].ShowImage();
                    mChildScroll[mChildScroll.Length - 3].ShowImage();
                }

                // Moves the reel back to the bottom with no offset left from the bounce.
                m_ScrollOne.verticalNormalizedPosition = 0;
                m_ScrollOne.content.anchoredPosition = Vector2.zero;
            }

            if (m_ScrollTwo != null)
            {
                MyUseScrollWinBoxShow(m_ScrollTwo, 0, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollTwo, 1, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollTwo, 2, _boxHideCol);
                m_ScrollTwo.content.GetChild(0).localScale = Vector3.one;
                m_ScrollTwo.content.GetChild(1).localScale = Vector3.one;
                m_ScrollTwo.content.GetChild(2).localScale = Vector3.one;

                UICyroZoScrollWhirlItem[] mChildScroll = m_ScrollTwo.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                if (mChildScroll != null)
                {
                    mChildScroll[mChildScroll.Length - 1].ShowImage();
                    mChildScroll[mChildScroll.Length - 2].ShowImage();
                    mChildScroll[mChildScroll.Length - 3].ShowImage();
                }

                m_ScrollTwo.verticalNormalizedPosition = 0;
                m_ScrollTwo.content.anchoredPosition = Vector2.zero;
            }

            if (m_ScrollThree != null)
            {
                MyUseScrollWinBoxShow(m_ScrollThree, 0, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollThree, 1, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollThree, 2, _boxHideCol);
                m_ScrollThree.content.GetChild(0).localScale = Vector3.one;
                m_ScrollThree.content.GetChild(1).localScale = Vector3.one;
                m_ScrollThree.content.GetChild(2).localScale = Vector3.one;

                UICyroZoScrollWhirlItem[] mChildScroll = m_ScrollThree.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                if (mChildScroll != null)
                {
                    mChildScroll[mChildScroll.Length - 1].ShowImage();
                    mChildScroll[mChildScroll.Length - 2].ShowImage();
                    mChildScroll[mChildScroll.Length - 3].ShowImage();
                }
                m_ScrollThree.verticalNormalizedPosition = 0;
                m_ScrollThree.content.anchoredPosition = Vector2.zero;
            }

            if (m_ScrollFour != null)
            {
                MyUseScrollWinBoxShow(m_ScrollFour, 0, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollFour, 1, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollFour, 2, _boxHideCol);
                m_ScrollFour.content.GetChild(0).localScale = Vector3.one;
                m_ScrollFour.content.GetChild(1).localScale = Vector3.one;
                m_ScrollFour.content.GetChild(2).localScale = Vector3.one;

                UICyroZoScrollWhirlItem[] mChildScroll = m_ScrollFour.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                if (mChildScroll != null)
                {
                    mChildScroll[mChildScroll.Length - 1].ShowImage();
                    mChildScroll[mChildScroll.Length - 2].ShowImage();
                    mChildScroll[mChildScroll.Length - 3].ShowImage();
                }
                m_ScrollFour.verticalNormalizedPosition = 0;
                m_ScrollFour.content.anchoredPosition = Vector2.zero;
            }

            if (m_ScrollFive != null)
            {
                MyUseScrollWinBoxShow(m_ScrollFive, 0, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollFive, 1, _boxHideCol);
                MyUseScrollWinBoxShow(m_ScrollFive, 2, _boxHideCol);
                m_ScrollFive.content.GetChild(0).localScale = Vector3.one;
                m_ScrollFive.content.GetChild(1).localScale = Vector3.one;
                m_ScrollFive.content.GetChild(2).localScale = Vector3.one;

                UICyroZoScrollWhirlItem[] mChildScroll = m_ScrollFive.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                if (mChildScroll != null)
                {
                    mChildScroll[mChildScroll.Length - 1].ShowImage();
                    mChildScroll[mChildScroll.Length - 2].ShowImage();
                    mChildScroll[mChildScroll.Length - 3].ShowImage();
                }
                m_ScrollFive.verticalNormalizedPosition = 0;
                m_ScrollFive.content.anchoredPosition = Vector2.zero;
            }

            if (m_WinLineItem != null)
            {
                for (int i = 0; i < m_WinLineItem.Length; i++)
                {
                    m_WinLineItem[i].ResetLine();
                }
            }
        }

        /// <summary>
        /// 顯示中獎分數
        /// </summary>
        /// <returns></returns>
        private IEnumerator MyShowWinScore()
        {
            // Repeats rounds over the won lines until stopped, showing each line for 0.7 s and
            // hiding it for 0.3 s. The color index restarts at 0 each round and wraps at
            // oj.bwx.Length.
            int iPLineListIndex = 0;  //中獎線顏色的索引
            while (true)
            {
                iPLineListIndex = 0;
                bool bIsLineShown = false;
                // As in MyPlayScrollWinAni, a line with an out-of-range iLineNum ends the round,
                // and at most oj.bvd lines are shown.
                for (int iLinIndex = 0; iLinIndex < _curWinPayLineInfo.Length
                    && 0 < _curWinPayLineInfo[iLinIndex].iLineNum && _curWinPayLineInfo[iLinIndex].iLineNum < OgUtils.PowerHexMap.Length
                    && iLinIndex < oj.bvd; iLinIndex++)
                {
                    bIsLineShown = true;
                    int[] lineInfo = OgUtils.PowerHexMap[_curWinPayLineInfo[iLinIndex].iLineNum];
                    Color mResColor = oj.bwx[iPLineListIndex];
                    if (_curWinPayLineInfo[iLinIndex] != null && m_WinValueText != null && 0 <= lineInfo[0] && lineInfo[0] < m_WinValueText.Length)
                    {
                        // The score text slot is picked by the line's row on the first reel, and
                        // the guard above checks that row against the text count.
                        m_WinValueText[lineInfo[0]].gameObject.SetActive(true);
                        m_WinValueText[lineInfo[0]].text = CoinFormat.Grouped(_curWinPayLineInfo[iLinIndex].winScore);
                        MyShowWinLine(_curWinPayLineInfo[iLinIndex], mResColor);

                        if (_curWinPayLineInfo[iLinIndex].WildCnt > 0 && _curWinPayLineInfo[iLinIndex].SelectMultiplier > 1)
                        {
                            if (onSetLianhuaValueEvent != null)
                            {
                                // The lotus gets the line's multiplier with 'x' when the line has
                                // a Wild and a multiplier above 1.
                                onSetLianhuaValueEvent(_curWinPayLineInfo[iLinIndex].SelectMultiplier, 'x');
                            }
                        }
                    }
                    yield return new WaitForSeconds(0.7f);

                    m_WinValueText[lineInfo[0]].text = string.Empty;
                    HideWinLine();
                    iPLineListIndex = (iPLineListIndex + 1) >= oj.bwx.Length ? 0 : iPLineListIndex + 1;
                    yield return new WaitForSeconds(0.3f);
                }
                // A round without a line to show (a spin without a win shown at once) ends the
                // loop, which would otherwise go round without ever waiting.
                if (!bIsLineShown)
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// 顯示中獎條紋(整體)-----線條實現系列
        /// </summary>
        /// <param name="cPayLineData"></param>
        /// <param name="color"></param>
        internal void MyShowWinLine(PayLineData cPayLineData, Color color)
        {
            // Draws one line through win-line items indexed 3 × reel + row. It starts at reel one,
            // links each following matching cell to the one before, and places the end marker with
            // the line number on the last matching cell.
            try
            {
                if (m_WinLineItem != null)
                {
                    for (int i = 0; i < m_WinLineItem.Length; i++)
                    {
                        m_WinLineItem[i].ResetLine();
                    }
                }
                //顯示中獎線
                int[] lineInfo = OgUtils.PowerHexMap[cPayLineData.iLineNum];
                bool bIsPreMatch = true;
                /******** init (Won head of winning sequence) *******/
                m_WinLineItem[lineInfo[0]].SetWinLine(color, UIGame17WinLineItem.EnWinLineType.LongLine, UIGame17WinLineItem.WinNumType.LeftMid, -1);
                /******** mid (Middle of winning sequence)  *******/
                UIGame17WinLineItem.WinNumType enOldDirect = UIGame17WinLineItem.WinNumType.None;
                UIGame17WinLineItem.EnWinLineType enLinePosType = UIGame17WinLineItem.EnWinLineType.None;
                UIGame17WinLineItem.EnWinLineType enNowPosition = UIGame17WinLineItem.EnWinLineType.None;
                for (int i = 1; i < lineInfo.Length; i++)
                {
                    // With lineInfo {1, 1, 0, ...}, the step for reel index 1 gives current cell 4
                    // and previous cell 1, with a row change of 0.
                    int iNowIndex = (i * 3) + lineInfo[i];
                    int iForIndex = ((i - 1) * 3) + lineInfo[i - 1];
                    int iScrollDirect = lineInfo[i] - lineInfo[i - 1]; // -1往下  0水平  1往上
                    // The current cell gets 3 + change as its incoming direction. The previous
                    // cell keeps its type and gets 8 − change as its outgoing direction.
                    enOldDirect = (UIGame17WinLineItem.WinNumType)(3 + iScrollDirect);

                    bool mSpecialWildWinBox = false;

                    if (bIsPreMatch)
                    {
                        // The match uses result column 2 − row, as in MyPlayScrollWinAni, and
                        // counts the Wild.
                        mSpecialWildWinBox = _curWinSymbol[i, 2 - lineInfo[i]].Equals(cPayLineData.WinSymbol);
                        string mSymbolWild = _sWildStr;
                        if (_curWinSymbol[i, 2 - lineInfo[i]].Equals(mSymbolWild))
                        {
                            mSpecialWildWinBox = true;
                        }
                        bIsPreMatch = mSpecialWildWinBox;
                    }
                    else
                    {
                        mSpecialWildWinBox = false;
                    }

                    if (mSpecialWildWinBox)
                    {
                        enLinePosType = UIGame17WinLineItem.EnWinLineType.LongLine;
                        m_WinLineItem[iNowIndex].SetWinLine(color, enLinePosType, enOldDirect, -1);
                        enNowPosition = m_WinLineItem[iForIndex].GetWinLineType();
                        m_WinLineItem[iForIndex].SetWinLine(color, enNowPosition, (UIGame17WinLineItem.WinNumType)(8 - iScrollDirect), -1);
                        m_WinLineItem[iForIndex].CloseSortLines();
                    }
                    else
                    {
                        // At the first break, the previous cell gets the end marker and the method
                        // returns.
                        m_WinLineItem[iForIndex].SetWinLine(color, enLinePosType, UIGame17WinLineItem.WinNumType.RightMid, cPayLineData.iLineNum);
                        return;
                    }
                }

                // When all five cells match, the end marker goes on reel five's cell, 12 + row.
                m_WinLineItem[lineInfo[4] + (4 * 3)].SetWinLine(color, enLinePosType, UIGame17WinLineItem.WinNumType.RightMid, cPayLineData.iLineNum);
            }
            catch (Exception e)
            {
                // Index errors are logged and leave the line partly drawn.
                Debug.Log("Show win line error !!" + e.Message);
            }
        }


        /// <summary>
        /// 設定轉軸最下方三格的圖示
        /// </summary>
        /// <param name="target"></param>
        /// <param name="iconSprite"></param>
        /// <param name="stopIconSprite"></param>
        /// <param name="overIconSprite"></param>
        /// <param name="bIsBuLei"></param>
        private void MyUseScrollSetIcon(ScrollRect target, Sprite iconSprite, Sprite stopIconSprite, Sprite overIconSprite, bool bIsBuLei = false)
        {
            int iContentCount = 0;
            try
            {
                // Only active items are collected. The last three (Length − 3, − 2 and − 1)
                // receive the three sprites in argument order, matching grid rows 0, 1 and 2.
                UICyroZoScrollWhirlItem[] mChildScroll = target.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                iContentCount = mChildScroll.Length;
                // Resets the scroll to normalized 0 and clears any offset before the sprites
                // change.
                target.verticalNormalizedPosition = 0;
                target.content.anchoredPosition = Vector2.zero;
                mChildScroll[iContentCount - 3].sprite = iconSprite;
                mChildScroll[iContentCount - 2].sprite = stopIconSprite;
                mChildScroll[iContentCount - 1].sprite = overIconSprite;
            }
            catch (Exception e)
            {

                Debug.Log(mr.bed(4, e.Message + " " + iContentCount + " " + target.name));
            }
        }

        /// <summary>
        /// 設定轉軸最上方三格的圖示
        /// </summary>
        /// <param name="target"></param>
        /// <param name="iconSprite"></param>
        /// <param name="stopIconSprite"></param>
        /// <param name="overIconSprite"></param>
        /// <param name="bIsBuLei"></param>
        private void MyUseScrollSetTopIcon(ScrollRect target, Sprite iconSprite, Sprite stopIconSprite, Sprite overIconSprite, bool bIsBuLei = false)
        {
            int iContentCount = 0;
            try
            {
                // MyNetShowLine puts the result into these first three items.
                UICyroZoScrollWhirlItem[] mChildScroll = target.content.GetComponentsInChildren<UICyroZoScrollWhirlItem>();
                target.verticalNormalizedPosition = 0;
                target.content.anchoredPosition = Vector2.zero;
                mChildScroll[0].sprite = iconSprite;
                mChildScroll[1].sprite = stopIconSprite;
                mChildScroll[2].sprite = overIconSprite;
            }
            catch (Exception e)
            {
                Debug.Log(mr.bed(4, e.Message + " " + iContentCount + " " + target.name));
            }
        }

        /// <summary>
        /// 將結果圖示套用到各轉軸
        /// </summary>
        private void MyApplyWinSymbol()
        {
            // Without a result grid, nothing is applied.
            if (_curWinSymbol == null)
            {
                return;
            }

            int iSpriteIndex = 0;
            int iArrayIndex = 0;
            try
            {
                // The post-increment in the third argument moves to the next reel after its three
                // cells are read, because C# evaluates arguments left to right. Reel one takes [0,
                // 0..2], reel two takes [1, 0..2], and so on.
                MyUseScrollSetIcon(m_ScrollOne, MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex++, iArrayIndex + 2]));
                MyUseScrollSetIcon(m_ScrollTwo, MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex++, iArrayIndex + 2]));
                MyUseScrollSetIcon(m_ScrollThree, MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex++, iArrayIndex + 2]));
                MyUseScrollSetIcon(m_ScrollFour, MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex++, iArrayIndex + 2]));
                MyUseScrollSetIcon(m_ScrollFive, MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(_curWinSymbol[iSpriteIndex++, iArrayIndex + 2]));
            }
            catch (Exception e)
            {
                Debug.Log(iSpriteIndex.ToString() + "  " + e.Message);
            }
        }


        /// <summary>
        /// 轉盤加速、高速轉動後停在結果
        /// </summary>
        /// <param name="target"></param>
        /// <param name="fRollTime">已經過的轉動秒數</param>
        /// <param name="fItemDelayTime">此轉軸延遲停止的秒數</param>
        /// <param name="callback"></param>
        private void MyUseAniJumpToRoll(ScrollRect target, float fRollTime, float fItemDelayTime, TweenCallback callback = null)
        {
            // fRollTime is the time already spun and fItemDelayTime is this reel's stagger.
            float fDiffTime = fRollTime - fItemDelayTime;
            float fLeftTime = 0f;
            // A reel whose stagger has already passed gets what remains of the whole spin.
            // Otherwise it plays the full spin. For example, if 1.2 s have passed and the delay is
            // 0.5 s, the reel gets 6 - 0.7 = 5.3 s.
            if (fDiffTime > 0f)
            {
                fLeftTime = Mathf.Clamp(_eachWhirlTime - fDiffTime, 0f, _eachWhirlTime);
            }
            else
            {
                fLeftTime = _eachWhirlTime;
            }

            Tweener oRaise = null;
            // The raise lasts timeRaise when enough time is left, so with timeRaise 0.5 and 5.3 s
            // left it takes 0.5 s. With nothing left, it is instant.
            float fRaiseTime = fLeftTime < timeRaise ? timeRaise - fLeftTime : timeRaise;
            fRaiseTime = fLeftTime <= 0f ? 0f : fRaiseTime;
            oRaise = DOTween.To(delegate (float val)
            {
                target.verticalNormalizedPosition = val;
            }, raise0, raise1, fRaiseTime)
            .SetEase(Ease.InOutCubic)
            .OnComplete(() =>
            {
                if (_curTweenerList.Contains(oRaise)) { _curTweenerList.Remove(oRaise); }

                fLeftTime = fLeftTime - timeRaise;
                float fTimeRoll = timeRoll + fItemDelayTime;
                float eachTime = fTimeRoll / quanshu;
                float fRollLeft = fLeftTime < fTimeRoll ? fTimeRoll - fLeftTime : fTimeRoll;
                fRollLeft = fLeftTime <= 0f ? 0f : fRollLeft;
                // Counts the loops of the roll tween. With the defaults and timeRaise 0.5, reel
                // five (delay 2.0) has fLeftTime 6 − 0.5 = 5.5, which is at least 4.5, so it gets
                // 4.5 / 1.5 = 3 loops of 1.5 s.
                int iLoopCount = Mathf.CeilToInt(fRollLeft / eachTime);
                target.verticalNormalizedPosition = raise1;

                Tweener oRoll = null;
                oRoll = DOTween.To(delegate (float val)
                {
                    target.verticalNormalizedPosition = val;
                }, roll0, roll1, eachTime)
                .SetEase(Ease.Linear)
                .SetLoops(iLoopCount)
                .OnComplete(() =>
                {
                    if (_curTweenerList.Contains(oRoll)) { _curTweenerList.Remove(oRoll); }

                    fLeftTime = fLeftTime - fTimeRoll;
                    // Continuing the example, fLeftTime 5.5 − 4.5 = 1.0 gives the full timeDown
                    // drop of 0.18 s, and MyScrollDownAnchorPos then keeps the full 0.32 s
                    // rebound.
                    float fDownTime = fLeftTime < timeDown ? timeDown - fLeftTime : timeDown;
                    fDownTime = fLeftTime <= 0f ? 0f : fDownTime;
                    if (target == m_ScrollOne)
                    {
                        // When reel one finishes its roll, the spin-start sound is stopped and the
                        // result is copied to every reel's last three cells.
                        Singleton<SoundManager>.GetInstance().StopSound(SFXFiveDragon.FIVEDRAGON_WHIRL_START);
                        MyApplyWinSymbol();
                    }
                    target.verticalNormalizedPosition = 0f;
                    MyScrollDownAnchorPos(target, fDownTime, fLeftTime, callback);
                });
                _curTweenerList.Add(oRoll);
            });
            // Every tween is put in _curTweenerList when created and removed in its own
            // OnComplete, so MyStopAni can kill whichever stage is running. A killed stage never
            // creates the next one, so the reel's callback is not reached.
            _curTweenerList.Add(oRaise);
        }

        private void OnDestroy()
        {
            // Removes the skip button's listeners and clears two of the delegates.
            if (m_SkipButton)
            {
                m_SkipButton.onClick.RemoveAllListeners();
            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// 取得 圖誌編號 -> 圖片資訊 的字典內容
        /// </summary>
        /// <param name="symbol">解析後的圖誌名稱</param>
        /// <returns></returns>
        private Sprite MyIconSpriteTransform(string symbol)
        {
            // An empty id gives no sprite.
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }
            string sptName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                // The sprite name depends on the game state. The init and base-game states use
                // mMainReel. The small game picks one of five columns by comparing the dragon
                // color with oj.bvb. The turnover state uses mBonusReel.
                switch (UICyroZoRoot.GetInstance().GetGameStatus())
                {
                    case GameState.enGameState_Init:
                    case GameState.enGameState_In_CommonGame:
                        sptName = _symbolToIconDataDic[symbol].mMainReel;
                        break;
                    case GameState.enGameState_In_SmallGame:
                        if (UICyroZoRoot.GetInstance().GetDragonColor().Equals(oj.bvb[0]))
                        {
                            sptName = _symbolToIconDataDic[symbol].mWolfExtra;
                        }
                        else if (UICyroZoRoot.GetInstance().GetDragonColor().Equals(oj.bvb[1]))
                        {
                            sptName = _symbolToIconDataDic[symbol].mWolfRed;
                        }
                        else if (UICyroZoRoot.GetInstance().GetDragonColor().Equals(oj.bvb[2]))
                        {
                            sptName = _symbolToIconDataDic[symbol].mTigerExtra;
                        }
                        else if (UICyroZoRoot.GetInstance().GetDragonColor().Equals(oj.bvb[3]))
                        {
                            sptName = _symbolToIconDataDic[symbol].mTigerBlue;
                        }
                        else if (UICyroZoRoot.GetInstance().GetDragonColor().Equals(oj.bvb[4]))
                        {
                            sptName = _symbolToIconDataDic[symbol].mTigerYellow;
                        }
                        else
                        {
                            Debug.LogError("load dragon symbol icon error !!!!");
                        }
                        break;
                    case GameState.enGameState_In_TURNOVER_DRAGON:
                        sptName = _symbolToIconDataDic[symbol].mBonusReel;
                        break;
                    default:
                        Debug.LogError("error to load get symbol icon at unuseful scene !!!!");
                        break;
                }
            }

            // An unknown id or state leaves the name empty, and a name not found among
            // m_BothScrollIcon returns null after a log.
            if (_scrollIconDic.ContainsKey(sptName))
            {
                return _scrollIconDic[sptName];
            }
            else
            {
                Debug.Log("sptname " + sptName + " is null!!!!!!!!!" + symbol);
            }
            return null;
        }

        /// <summary>
        /// 取得圖誌的十六進位編碼
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        internal string MyGetSymbolHexCode(string symbol)
        {
            // Unknown ids give an empty string.
            string sHexCode = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                sHexCode = _symbolToIconDataDic[symbol].mHexSymbolCode;
            }
            return sHexCode;
        }

        /// <summary>
        /// 啟動中獎線的框框顯示
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        private void MyUseScrollWinBoxShow(ScrollRect target, int index, Color color)
        {
            // index counts rows up from the last child: 0 colors the last child's Image and 2
            // colors the third from last. The Image is enabled and given the color, and hiding is
            // done with the transparent color.
            if (target == null || index >= target.content.childCount)
            {
                return;
            }

            int mMask_Count = target.content.childCount - index - 1;
            Image img = target.content.GetChild(mMask_Count).GetComponent<Image>();
            img.enabled = true;
            img.color = color;
        }

        /// <summary>
        /// 設定中獎格子圖示的縮放
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        /// <param name="scale"></param>
        private void MyUseScrollWinBoxScale(ScrollRect target, int index, Vector2 scale)
        {
            if (target == null || index >= target.content.childCount)
            {
                return;
            }

            // Uses the same child as MyUseScrollWinBoxShow, but scales that child's first child.
            int mMask_Count = target.content.childCount - index - 1;
            target.content.GetChild(mMask_Count).GetChild(0).localScale = scale;
        }


        /// <summary>
        /// 更新資料
        /// </summary>
        /// <param name="winSymbol"></param>
        internal void MyNetShowLine(string[,] winSymbol, bool bIsHaveRedBag)
        {
            // Stores the result grid, indexed [reel, row 0 to 2], and the red-envelope flag, then
            // writes the result into every reel's first three items and resets each reel to the
            // bottom. The grid has to be stored before reel one's roll ends; otherwise
            // MyApplyWinSymbol and SetSymbolArragement find nothing.
            int iSpriteIndex = 0;
            int iArrayIndex = 0;
            _curWinSymbol = winSymbol;
            _bIsHaveRedBag = bIsHaveRedBag;
            MyUseScrollSetTopIcon(m_ScrollOne, MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(winSymbol[iSpriteIndex++, iArrayIndex + 2]));
            MyUseScrollSetTopIcon(m_ScrollTwo, MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(winSymbol[iSpriteIndex++, iArrayIndex + 2]));
            MyUseScrollSetTopIcon(m_ScrollThree, MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(winSymbol[iSpriteIndex++, iArrayIndex + 2]));
            MyUseScrollSetTopIcon(m_ScrollFour, MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(winSymbol[iSpriteIndex++, iArrayIndex + 2]));
            MyUseScrollSetTopIcon(m_ScrollFive, MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex]), MyIconSpriteTransform(winSymbol[iSpriteIndex, iArrayIndex + 1]), MyIconSpriteTransform(winSymbol[iSpriteIndex++, iArrayIndex + 2]));
        }

        /// <summary>
        /// 找出第一與第五轉軸上的紅包位置並通知
        /// </summary>
        private void MyRedBagFadeQuest()
        {
            // Checks only reels 0 and 4, rows 0 to 2. Calling Equals on the id means a null cell
            // does not throw.
            string sRedEnvelope = _sRedEnvelope;
            List<int[]> mHitIndex = new List<int[]>();
            int[] mCheckReels = new int[] { 0, 4 };
            foreach (int iReel in mCheckReels)
            {
                for (int iRow = 0; iRow < 3; iRow++)
                {
                    if (sRedEnvelope.Equals(_curWinSymbol[iReel, iRow]))
                    {
                        mHitIndex.Add(new int[] { iReel, iRow });
                    }
                }
            }

            if (onRedBagFlyEvent != null)
            {
                onRedBagFlyEvent(mHitIndex.ToArray());
            }
        }

        /// <summary>
        /// 計算單條中獎線實際贏得的分數
        /// </summary>
        /// <param name="cPayLineData"></param>
        /// <returns></returns>
        private long MyCalCurAllWinScore(PayLineData cPayLineData)
        {
            // Returns winScore × SelectMultiplier × room type × room type, so 10, 2 and room type
            // 3 give 180.
            return Convert.ToInt64(cPayLineData.winScore * cPayLineData.SelectMultiplier * UICyroZoRoot.GetInstance().GetRoomType() * UICyroZoRoot.GetInstance().GetRoomType());
        }

        #region coins/JackPots

        /// <summary>
        /// 獲得目前所有得分獎項的單個ID
        /// </summary>
        /// <returns></returns>
        internal int[] resgetWinCoinId()
        {
            // A copy of the coin cell indices collected since the last spin started.
            return _coinWinIndex.ToArray();
        }

        /// <summary>
        /// 跳掉轉輪動畫
        /// </summary>
        internal void MySkipScrollAni()
        {
            // Entry point for the same skip that the button triggers.
            SkipScrollAni();
        }

        /// <summary>
        /// 停止動畫並清除中獎顯示
        /// </summary>
        /// <returns></returns>
        internal void MyScrollEnd()
        {
            // Stops everything first, then resets the board to its idle look.
            MyStopAni();
            MyUseScrollWinBoxHide();
        }

        /// <summary>
        /// 停止動畫效果
        /// </summary>
        internal void MyStopAni()
        {
            // Stops the spin sounds, both coroutines, the tracked tweens and any tweens under this
            // object's name, and clears the score texts. The coroutine fields keep their old
            // references.
            Singleton<SoundManager>.GetInstance().StopSound(SFXFiveDragon.FIVEDRAGON_WHIRL_START);
            Singleton<SoundManager>.GetInstance().StopSound(SFXFiveDragon.FIVEDRAGON_WHIRL_END);
            Singleton<SoundManager>.GetInstance().StopSound(SFXFiveDragon.WHIRL_START_FREE);
            Singleton<SoundManager>.GetInstance().StopSound(SFXFiveDragon.WHIRL_END_FREE);
            Singleton<SoundManager>.GetInstance().stopHarmonyAudio();

            if (_doForWinCor != null) { StopCoroutine(_doForWinCor); }
            if (_doForLineCor != null) { StopCoroutine(_doForLineCor); }

            for (int i = 0; i < m_WinValueText.Length; i++)
            {
                m_WinValueText[i].text = string.Empty;
            }

            // Killing a tween also ends its chain, because later stages are created in OnComplete.
            _curTweenerList.ForEach(p => p.Kill());
            _curTweenerList.Clear();

            DOTween.Kill(gameObject.name);
        }

        /// <summary>
        /// 各轉軸快速轉動一次後停在結果
        /// </summary>
        internal void MyShowScrollWin()
        {
            // Stops anything running, then stops the reels timeClip apart with MyJumpToRoll; only
            // the fifth reel calls SetSymbolArragement.
            MyStopAni();
            MyJumpToRoll(m_ScrollOne, 0 * timeClip, null);
            MyJumpToRoll(m_ScrollTwo, 1 * timeClip, null);
            MyJumpToRoll(m_ScrollThree, 2 * timeClip, null);
            MyJumpToRoll(m_ScrollFour, 3 * timeClip, null);
            MyJumpToRoll(m_ScrollFive, 4 * timeClip, SetSymbolArragement);
        }

        /// <summary>
        /// 結束中獎演出並通知結果
        /// </summary>
        private void MyEndWinLineShow()
        {
            // Hides the skip button, returns the status to None, then reports the wins.
            if (m_SkipButton)
            {
                m_SkipButton.gameObject.SetActive(false);
            }

            _enCurWhirlStatus = enScrollStatus.None;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }

            if (onScrollWinEvent != null)
            {
                // The first argument passes the total win and the second the round win.
                onScrollWinEvent(_lCurTotalWin, _lCurRoundWin);
            }
        }

        /// <summary>
        /// 更新資料
        /// </summary>
        /// <param name="cPayLineData"></param>
        /// <param name="lTotalWin"></param>
        internal void MySetPayLineInfo(PayLineData[] cPayLineData, long lTotalWin, long lRoundWin)
        {
            // Stores this round's lines and totals for the win presentation and onScrollWinEvent;
            // they stay until the next call.
            _curWinPayLineInfo = cPayLineData;
            _lCurTotalWin = lTotalWin;
            _lCurRoundWin = lRoundWin;
        }

        /// <summary>
        /// 跳過轉盤的轉動動畫，並直接顯示中獎分數
        /// </summary>
        private void SkipScrollAni()
        {
            // Ends everything, starts the endless score cycle of MyShowWinScore, and closes the
            // round at once.
            MyScrollEnd();

            bool[,] mbWinMask = new bool[5, 3];
            // Runs _cubeFlickerTimes passes (3 by default), so onPlayLianhuaEvent(true) fires once
            // per pass for each line with a Wild and a multiplier above 1. mbWinMask marks each of
            // the line's cells at [reel, 2 − row].
            for (int iTimes = 0; iTimes < _cubeFlickerTimes; iTimes++)
            {
                for (int i = 0; i < _curWinPayLineInfo.Length
                    && 0 < _curWinPayLineInfo[i].iLineNum && _curWinPayLineInfo[i].iLineNum < OgUtils.PowerHexMap.Length
                    && i < oj.bvd; i++)
                {
                    int[] lineInfo = OgUtils.PowerHexMap[_curWinPayLineInfo[i].iLineNum];
                    for (int j = 0; j < lineInfo.Length; j++)
                    {
                        mbWinMask[j, 2 - lineInfo[j]] = true;
                    }

                    if (_curWinPayLineInfo[i].WildCnt > 0 && _curWinPayLineInfo[i].SelectMultiplier > 1 && onPlayLianhuaEvent != null)
                    {
                        onPlayLianhuaEvent.Invoke(true);
                    }
                }
            }

            // The score cycle keeps running after MyEndWinLineShow; the next MyStopAni ends it
            // through _doForWinCor.
            _doForWinCor = StartCoroutine(MyShowWinScore());
            MyEndWinLineShow();
            if (m_SkipButton)
            {
                m_SkipButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 確認是否有掉入符號動畫 設置為變數供其他部分找到動畫
        /// </summary>
        /// <returns></returns>
        internal int[] rescheck_coin_motion()
        {
            // Finds the cell of the third consecutive Scatter from reel one, on the first Scatter
            // line that has one, as [reel, row index]; otherwise the result is [−1, −1].
            _coinHavePS = new int[] { -1, -1 };

            try
            {
                if (_curWinPayLineInfo != null)
                {
                    string sScatter = _sScatter;
                    for (int i = 0; i < _curWinPayLineInfo.Length; i++)
                    {
                        if (_curWinPayLineInfo[i].WinSymbol.Equals((sScatter)))
                        {
                            int[] lineInfo = OgUtils.PowerHexMap[_curWinPayLineInfo[i].iLineNum];
                            int SymbolWinNumber = 0;
                            for (int j = 0; j < lineInfo.Length; j++)
                            {
                                int mapIndex_x = j;
                                // Row 1 on reel 2 gives [2, 1], since 2 − 1 = 1.
                                int mapIndex_y = 2 - lineInfo[j];
                                if (_curWinSymbol[mapIndex_x, mapIndex_y].Equals((sScatter)))
                                {
                                    SymbolWinNumber++;
                                    if (SymbolWinNumber == 3)
                                    {
                                        _coinHavePS[0] = mapIndex_x;
                                        _coinHavePS[1] = mapIndex_y;
                                        // Setting i to the length ends the outer loop after this
                                        // break.
                                        i = _curWinPayLineInfo.Length;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A non-Scatter cell ends the count for this line.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("find coin ps for jackpot error ! " + e.Message);
                // Any error resets the result to [−1, −1].
                _coinHavePS = new int[] { -1, -1 };
            }

            return _coinHavePS;
        }

        /// <summary>
        /// 從中間三個轉軸隨機找出一個 Scatter 的位置
        /// </summary>
        /// <returns></returns>
        internal int[] MyFindMidCoin()
        {
            // Collects the Scatter cells on reels 1 to 3, in every row, and picks one uniformly.
            // Random.Range with int arguments excludes the maximum, so every index from 0 to Count
            // − 1 can be picked.
            _coinHavePS = new int[] { -1, -1 };

            try
            {
                string sScatter = _sScatter;
                List<int[]> mCoinIndex = new List<int[]>();
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (_curWinSymbol[i, j].Equals(sScatter))
                        {
                            mCoinIndex.Add(new int[] { i, j });
                        }
                    }
                }

                if (mCoinIndex.Count > 0)
                {
                    int iSelect = UnityEngine.Random.Range(0, mCoinIndex.Count);
                    _coinHavePS = mCoinIndex[iSelect];
                }
            }
            catch (Exception e)
            {
                Debug.Log("find mid three coin error ! " + e.Message);
                _coinHavePS = new int[] { -1, -1 };
            }

            return _coinHavePS;
        }
        #endregion coins/JackPots

        /// <summary>
        /// 滾輪的轉軸狀態
        /// </summary>
        internal enum enScrollStatus
        {
            /// <summary>
            /// The cycle is None → Scrolling (MyUseAniWhirlMain) → ScrollEnd (each reel's bounce) →
            /// Settlement (SetSymbolArragement) → None (MyEndWinLineShow).
            /// </summary>
            None,
            Scrolling,
            ScrollEnd,
            Settlement,
        }

        /// <summary>
        /// 中獎演出的種類，數值越大優先度越高
        /// </summary>
        private enum enPlayScrollAni
        {
            /// <summary>
            /// The declaration order is the ranking that Mathf.Max uses in MyPlayScrollWinAni, so
            /// reordering these values changes which sound plays.
            /// </summary>
            None,
            Flicker,
            Frame,
            Coin,
            Dragon,
        }

        /// <summary>
        /// 圖誌在各場景使用的圖片名稱
        /// </summary>
        private struct SymbolIconItem
        {
            /// <summary>
            /// Sprite names for one symbol for each game state and dragon color, plus its hex code,
            /// read from columns 1 to 8 of its data row.
            /// </summary>
            internal string mMainReel;
            internal string mBonusReel;
            internal string mWolfExtra;
            internal string mWolfRed;
            internal string mTigerExtra;
            internal string mTigerBlue;
            internal string mTigerYellow;
            internal string mHexSymbolCode;
        }

        /// <summary>
        /// 圖誌在各轉軸剩餘可出現的數量
        /// </summary>
        private struct SymbolPoolData
        {
            /// <summary>
            /// Arrays of five per-reel counts. The struct copy returned by the dictionary shares
            /// these arrays, which is why spending counts through it sticks.
            /// </summary>
            internal int[] mMainReelCount;
            internal int[] mFreeReelCount;
        }
    }
}

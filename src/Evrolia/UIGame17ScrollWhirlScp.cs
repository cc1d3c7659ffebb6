/*
 * Runs the five-reel spinning display of a slot game. It uses Unity ScrollRects animated with
 * DOTween, plus the win presentation that follows a spin. MyStart must run first, because it
 * builds the symbol dictionaries, the random generator and the tween list that every later call
 * uses. A spin starts with iih: PrepareReels refills each reel strip with random filler symbols
 * limited by per-reel pools, then each reel is staggered by timeClip and runs raise, looped roll,
 * drop and rebound tweens. Results arrive through iii and iij; when the first reel finishes
 * rolling, all five reels switch to the result sprites, and the fifth reel's callback starts
 * settlement (red-bag fly, flicker, looping line display, then FinishSettlement). Every running
 * tween is tracked in _curTweenerList so iik can kill a spin mid-way, while iim/bgan run a
 * shortened spin and ShowResultNow jumps straight to the result.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//******* This is for UI,All UI should <UI> at begin of Name

namespace Evrolia
{
    /// <summary>
    /// Over one spin the status field moves from None to Scrolling (iih), ScrollEnd (each
    /// DropReel), Settlement (last reel stopped) and back to None (FinishSettlement). Most internal
    /// entry points come in pairs, such as iif/bgac or iih/bgai, where one name calls or repeats
    /// the other.
    /// </summary>
    sealed class UIGame17ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Raised with Scrolling when iih starts a spin, Settlement when the fifth reel stops, and
        /// None from FinishSettlement. The ScrollEnd value set in DropReel is never reported
        /// through it.
        /// </summary>
        internal e onScrollStatusChangeEvent;
        /// <summary>
        /// Invoked only by FinishSettlement, which passes _lCurTotalWin as both arguments.
        /// </summary>
        internal f onScrollWinEvent;
        /// <summary>
        /// Play small game red bag fly animation
        /// </summary>
        internal g onRedBagFlyEvent;
        /// <summary>
        /// Raised from PlaySymbolAnimation only for a scatter cell in columns 1 to 3 whose
        /// animation the onPlayScrollAniEvent handler accepted; it receives that cell's column and
        /// row.
        /// </summary>
        internal h onPlayRechargedEvent;
        /// <summary>
        /// Receives the flat cell index 3 * col + row and an icon type. Its bool result decides
        /// whether the static sprite under the animation is hidden. When no handler is attached,
        /// PlaySymbolAnimation returns WinAniType.None at once.
        /// </summary>
        internal i onPlayScrollAniEvent;
        /// <summary>
        /// Called with true only for the spin-start sound in iih. The reel-one drop sound and the
        /// win sounds pass false.
        /// </summary>
        internal j onPlaySound;
        /// <summary>
        /// Called with false when a red bag landed and again in PlayWinAnimation before the line
        /// loop; ShowResultNow calls it with true.
        /// </summary>
        internal Action<bool> onPlayLianhuaEvent;
        /// <summary>
        /// Raised once in PlayWinAnimation, after the flicker passes end and just before ResetReels
        /// restores the cells.
        /// </summary>
        internal Action onStopFrameAniEvent;
        internal Action onScatterWinEvent;
        /// <summary>
        /// LoopWinLines calls it with the line's SelectMultiplier and the character 'x' while a
        /// line with wilds and a multiplier above 1 is on screen.
        /// </summary>
        internal Action<int, char> onSetLianhuaValueEvent;
        [SerializeField]
        Sprite m_CubeDefaultBgIcon;
        [SerializeField]
        Sprite m_CubeIconBgIcon;
        /// <summary>
        /// Registered by sprite asset name into _scrollIconDic in MyStart, so names must be unique
        /// (Dictionary.Add throws on a repeat). GetSymbolSprite can only return sprites listed
        /// here.
        /// </summary>
        [SerializeField]
        Sprite[] m_BothScrollIcon;
        /// <summary>
        /// The five reels are handled as columns 0 to 4 throughout. Each content holds
        /// UIGame17ScrollWhirlItem children, and its last three active items are the visible result
        /// cells, top to bottom.
        /// </summary>
        [SerializeField]
        ScrollRect m_ScrollOne;
        [SerializeField]
        ScrollRect m_ScrollTwo;
        [SerializeField]
        ScrollRect m_ScrollThree;
        [SerializeField]
        ScrollRect m_ScrollFour;
        [SerializeField]
        ScrollRect m_ScrollFive;
        /// <summary>
        /// Indexed by the first entry of a pay-line pattern, so each entry belongs to one row of
        /// column one; MyStart writes indices 0 to 2, so at least three are needed.
        /// </summary>
        [SerializeField]
        Text[] m_WinValueText;
        [SerializeField]
        Button m_SkipButton;
        /// <summary>
        /// Segments are addressed as column * 3 + pattern value, so column four uses indices 12 to
        /// 14, as the final SetWinLine in ijg shows.
        /// </summary>
        [SerializeField]
        UIGame17WinLineItem[] m_WinLineItem;

        UIGame17ScrollWhirlScp.a _enCurWhirlStatus;
        /// <summary>
        /// Keyed by the symbol shorthand from entry 0 of each FetchDragonReelSignInfo result. It
        /// also gates GetSymbolSprite and ijo, which return null or an empty string for unknown
        /// keys.
        /// </summary>
        Dictionary<string, SymbolToIconData> _symbolToIconDataDic;
        /// <summary>
        /// Maps sprite asset name to sprite. SymbolToIconData stores names, and this dictionary
        /// turns them into sprites.
        /// </summary>
        Dictionary<string, Sprite> _scrollIconDic;
        /// <summary>
        /// symbolname = [maincount,freecount]
        /// </summary>
        Dictionary<string, SymbolPoolData> _symbolPoolDataDic;
        /// <summary>
        /// FillReel draws indices in [0, GetDragonReelSignAmount()), so this array must be at least
        /// that long.
        /// </summary>
        string[] _symbolSortName;
        /// <summary>
        /// Used for filler generation and the opening random layout. iiq picks its coin with
        /// UnityEngine.Random instead.
        /// </summary>
        System.Random _rdmNum;
        /// <summary>
        /// Row r of this grid matches pattern value 2 - r in OgUtils.PowerHexMap, so pattern value
        /// 2 is grid row 0, the top cell.
        /// </summary>
        string[,] _curWinSymbol;//[5][3]
        /// <summary>
        /// Set by iij/bgak before the reels stop. OnLastReelStopped reads it to choose between
        /// finishing at once and running PlayWinAnimation.
        /// </summary>
        Dragons5Proto.PayLineData[] _curWinPayLineInfo;
        long _lCurTotalWin;
        bool _bIsHaveRedBag;

        /// <summary>
        /// Holds {column, row} of a chosen scatter, or {-1, -1} when none was found. iiq and iip
        /// assign a fresh array before filling it, so arrays returned earlier keep their values.
        /// </summary>
        private int[] _coinHavePS = new int[] { -1, -1 };

        /// <summary>
        /// raise0→raise1 is the normalized range of the raise stage, and roll0→roll1 is the range
        /// each roll loop covers. raise0, raise1 and roll0 default to 0.
        /// </summary>
        public float raise0, raise1, roll0, roll1 = 1f, down0 = 1f, down1 = 1.1f;
        /// <summary>
        /// Added to the content's anchored y for the drop; the rebound tween then returns to the
        /// starting y.
        /// </summary>
        public float downAxisY = -120f;
        /// <summary>
        /// timeRaise defaults to 0, so unless set in the inspector the raise stage in RollReel has
        /// zero duration.
        /// </summary>
        public float timeRaise, timeRoll = 2.5f, timeDown = 0.18f, timeRebound = 0.32f;//每列时间段(快速滚动,减速滚动,回弹,颤抖)
        /// <summary>
        /// Overwritten every frame by Update with the five reels' normalized positions.
        /// </summary>
        public float v1, v2, v3, v4, v5;
        public float timeClip = 0.5f;
        /// <summary>
        /// The number of segments a reel's roll time is split into. For example, with timeRoll 2.5
        /// and no delay, each loop lasts 2.5 / 3 ≈ 0.83 s.
        /// </summary>
        public int quanshu = 3;

        /// <summary>
        /// Every spin tween is added when created and removed in its own OnComplete, so the list
        /// holds only live tweens for iik to kill.
        /// </summary>
        List<Tweener> _curTweenerList;

        /// <summary>
        /// Time budget for one reel in RollReel. With the defaults, iih's catch-up cap is 6 + 5 ×
        /// 0.4 = 8 seconds.
        /// </summary>
        public float _eachWhirlTime = 6;
        /// <summary>
        /// Read only when iih computes the upper clamp for elapsed time.
        /// </summary>
        public float _eachDelayTime = 0.4f;

        float _cubeFlickerTime = 0.02f;//Column will fade in/fade out time
        float _cubeFlickerTimeDelay = 0.16f;//Each symbol show delay time
        int _cubeFlickerTimes = 3;//will fade in/fade out times

        string _coinSymbolStr = string.Empty;
        int _coinSymbolCount;

        /// <summary>
        /// Holds PlayWinAnimation, or the LoopWinLines started by ShowResultNow. _doForLineCor
        /// holds the LoopWinLines started from PlayWinAnimation. iik stops both.
        /// </summary>
        private Coroutine _doForWinCor;
        private Coroutine _doForLineCor;

        internal UIGame17ScrollWhirlScp.a iif()
        {
            return _enCurWhirlStatus;
        }

        internal UIGame17ScrollWhirlScp.a bgac()
        {
            return _enCurWhirlStatus;
        }

        /// <summary>
        /// Returns the array produced by the last iiq or iip call, or the initial {-1, -1}.
        /// </summary>
        internal int[] iig()
        {
            return _coinHavePS;
        }

        internal int[] bgad()
        {
            return _coinHavePS;
        }

        /// <summary>
        /// Must be called before the fifth reel stops, because OnLastReelStopped and the win
        /// coroutines read these fields.
        /// </summary>
        internal void iij(Dragons5Proto.PayLineData[] payLines, long totalWin)
        {
            _curWinPayLineInfo = payLines;
            _lCurTotalWin = totalWin;
        }

        internal void bgak(Dragons5Proto.PayLineData[] payLines, long totalWin)
        {
            _curWinPayLineInfo = payLines;
            _lCurTotalWin = totalWin;
        }

        internal void iin()
        {
        }

        internal void bgao()
        {
        }

        internal void iio()
        {
            ShowResultNow();
        }

        internal void bgap()
        {
            ShowResultNow();
        }

        /// <summary>
        /// Stops the spin sounds, both coroutines and every tracked tween, but leaves the status
        /// and sprites as they are. iil and iim rely on this before they reset or restart the
        /// reels.
        /// </summary>
        internal void iik()
        {
            Singleton<SoundManager>.GetInstance().StopSound((Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_WHIRL_START)));
            Singleton<SoundManager>.GetInstance().StopSound((Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_WHIRL_END)));
            Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
            if (_doForWinCor != null)
            {
                StopCoroutine(_doForWinCor);
            }
            if (_doForLineCor != null)
            {
                StopCoroutine(_doForLineCor);
            }
            // DOTween's Kill does not complete tweens by default, so their OnComplete chains,
            // including the onFinish callbacks that lead to settlement, do not run.
            _curTweenerList.ForEach(tweener => tweener.Kill());
            _curTweenerList.Clear();
            //最后杀死所有DoTween动画！
            DOTween.Kill(this.gameObject.name);
        }

        internal void bgal()
        {
            iik();
        }

        /// <summary>
        /// ShowResultNow calls this to clear any running spin and restore cell scale, result items,
        /// positions, value texts and line segments.
        /// </summary>
        internal void iil()
        {
            iik();
            ResetReels();
        }

        internal void bgam()
        {
            iik();
            ResetReels();
        }

        //For double get value from symbol
        internal string ijo(string symbol)
        {
            // Returns the symbolValue for a known shorthand, otherwise an empty string; unknown
            // symbols never throw.
            string symbolName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                symbolName = _symbolToIconDataDic[symbol].symbolValue;
            }
            return symbolName;
        }

        internal string bgbp(string symbol)
        {
            string symbolName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                symbolName = _symbolToIconDataDic[symbol].symbolValue;
            }
            return symbolName;
        }

        /// <summary>
        /// startTime is compared with UIGame17Root's current time so a client that joins late can
        /// shorten each reel's animation to what is left of the shared spin.
        /// </summary>
        internal void iih(long startTime)
        {
            _enCurWhirlStatus = UIGame17ScrollWhirlScp.a.Scrolling;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            PrepareReels();
            long nowTime = UIGame17Root.idm().bfun();
            // The difference is used directly against second-based durations. It is clamped to [0,
            // maxTime]: a negative gap plays the full spin, and a gap of 20 becomes 8 with the
            // defaults.
            float passTime = nowTime - startTime;
            float maxTime = _eachWhirlTime + 5f * _eachDelayTime;
            passTime = Mathf.Clamp(passTime, 0f, maxTime);
            if (onPlaySound != null)
            {
                onPlaySound(SFXFiveDragon.FIVEDRAGON_WHIRL_START, true);
            }
            // Each reel's delay is its index times timeClip, and RollReel adds that delay to its
            // roll time, so reels stop left to right. With timeClip 0.5, reel five rolls 2 s
            // longer than reel one. Only the fifth callback leads to settlement.
            _coinSymbolCount = 0;
            RollReel(m_ScrollOne, passTime, 0f * timeClip, OnReelOneStopped);
            RollReel(m_ScrollTwo, passTime, 1f * timeClip, OnReelTwoStopped);
            RollReel(m_ScrollThree, passTime, 2f * timeClip, OnReelThreeStopped);
            RollReel(m_ScrollFour, passTime, 3f * timeClip, OnReelFourStopped);
            RollReel(m_ScrollFive, passTime, 4f * timeClip, OnLastReelStopped);
        }

        internal void bgai(long startTime)
        {
            iih(startTime);
        }

        /// <summary>
        /// Stores the 5×3 result grid and the red-bag flag for settlement. The same symbols are
        /// also written to each strip's first three items, and every scroll is reset to the bottom.
        /// </summary>
        internal void iii(string[,] symbols, bool haveRedBag)
        {
            int col = 0;
            int row = 0;
            _curWinSymbol = symbols;
            _bIsHaveRedBag = haveRedBag;
            // Arguments are evaluated left to right, so col++ in the third argument increments
            // only after all three rows of that column are read.
            SetReelTopSprites(m_ScrollOne, GetSymbolSprite(symbols[col, row]), GetSymbolSprite(symbols[col, row + 1]), GetSymbolSprite(symbols[col++, row + 2]));
            SetReelTopSprites(m_ScrollTwo, GetSymbolSprite(symbols[col, row]), GetSymbolSprite(symbols[col, row + 1]), GetSymbolSprite(symbols[col++, row + 2]));
            SetReelTopSprites(m_ScrollThree, GetSymbolSprite(symbols[col, row]), GetSymbolSprite(symbols[col, row + 1]), GetSymbolSprite(symbols[col++, row + 2]));
            SetReelTopSprites(m_ScrollFour, GetSymbolSprite(symbols[col, row]), GetSymbolSprite(symbols[col, row + 1]), GetSymbolSprite(symbols[col++, row + 2]));
            SetReelTopSprites(m_ScrollFive, GetSymbolSprite(symbols[col, row]), GetSymbolSprite(symbols[col, row + 1]), GetSymbolSprite(symbols[col++, row + 2]));
        }

        internal void bgaj(string[,] symbols, bool haveRedBag)
        {
            iii(symbols, haveRedBag);
        }

        /// <summary>
        /// A shortened spin with no PrepareReels and no Scrolling status. Each reel rolls only for
        /// its stagger delay and then drops, so reel one (delay 0) drops at once. Only reel five
        /// gets OnLastReelStopped.
        /// </summary>
        internal void iim()
        {
            iik();
            QuickRollReel(m_ScrollOne, 0f * timeClip, null);
            QuickRollReel(m_ScrollTwo, 1f * timeClip, null);
            QuickRollReel(m_ScrollThree, 2f * timeClip, null);
            QuickRollReel(m_ScrollFour, 3f * timeClip, null);
            QuickRollReel(m_ScrollFive, 4f * timeClip, OnLastReelStopped);
        }

        internal void bgan()
        {
            iik();
            QuickRollReel(m_ScrollOne, 0f * timeClip, null);
            QuickRollReel(m_ScrollTwo, 1f * timeClip, null);
            QuickRollReel(m_ScrollThree, 2f * timeClip, null);
            QuickRollReel(m_ScrollFour, 3f * timeClip, null);
            QuickRollReel(m_ScrollFive, 4f * timeClip, OnLastReelStopped);
        }

        //For random join new item and auto calculate
        void LoadSymbolPool()
        {
            // Rebuilt on each spin because FillReel subtracts from these counts. A symbol repeated
            // in the pool table makes Add throw.
            _symbolPoolDataDic.Clear();
            FenbeNex.Dragon_SymbolPoolItem[] arrayGet = Singleton<LocManager>.GetInstance().GetDragonSymbolPool();
            if (arrayGet != null)
            {
                for (int i = 0; i < arrayGet.Length; i++)
                {
                    SymbolPoolData spd = new SymbolPoolData();
                    // FillReel indexes these arrays with (int)reelKey, so each reel key must cast
                    // to 0 to 4.
                    spd.mainReelCounts = new int[5] { arrayGet[i].mMainReel1, arrayGet[i].mMainReel2, arrayGet[i].mMainReel3, arrayGet[i].mMainReel4, arrayGet[i].mMainReel5 };
                    spd.freeReelCounts = new int[5] { arrayGet[i].mFreeReel1, arrayGet[i].mFreeReel2, arrayGet[i].mFreeReel3, arrayGet[i].mFreeReel4, arrayGet[i].mFreeReel5 };
                    _symbolPoolDataDic.Add(arrayGet[i].mSymbol, spd);
                }
            }
            else
            {
                Debug.LogError("Get symbol pool error !!!!!");
            }
        }

        /// <summary>
        /// Runs at the start of every full spin: fresh pools, fresh filler on all five strips, then
        /// a reset of scale, result items, texts and positions.
        /// </summary>
        void PrepareReels()
        {
            LoadSymbolPool();
            FillReel(m_ScrollOne, DragonReel.KEY_REEL1);
            FillReel(m_ScrollTwo, DragonReel.KEY_REEL2);
            FillReel(m_ScrollThree, DragonReel.KEY_REEL3);
            FillReel(m_ScrollFour, DragonReel.KEY_REEL4);
            FillReel(m_ScrollFive, DragonReel.KEY_REEL5);
            ResetReels();
        }

        /// <summary>
        /// Builds one reel's filler strip. It draws a filler length from weighted probabilities,
        /// grows the strip by cloning if needed, and fills the middle items with pool-limited
        /// random symbols. The first three and last three items are left alone, and unused items
        /// are switched off.
        /// </summary>
        void FillReel(ScrollRect scroll, DragonReel reelKey)
        {
            FenbeNex.Dragon_ReelProbabilityItem probability = Singleton<LocManager>.GetInstance().GetDragonReelProbability(reelKey);
            if (probability == null)
            {
                return;
            }
            UIGame17ScrollWhirlItem[] itemArray = scroll.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>(true);
            if (itemArray == null)
            {
                Debug.LogError("get reel child error !!!!!!!!! " + scroll.name);
                return;
            }
            // A weighted draw from cumulative percentage limits. For example, probabilities 0.5,
            // 0.3, 0.2 give limits 50, 80 and 100, so a roll of 65 selects mFakeSymbol1. A roll at
            // or past limit2 repeats the draw.
            int itemCount = -1;
            while (itemCount == -1)
            {
                int rdmValue = _rdmNum.Next(0, 100);
                float limit0 = probability.mProbability0 * 100f;
                float limit1 = (probability.mProbability0 + probability.mProbability1) * 100f;
                float limit2 = (probability.mProbability0 + probability.mProbability1 + probability.mProbability2) * 100f;
                if (0 <= rdmValue && rdmValue < limit0)
                {
                    itemCount = probability.mFakeSymbol0;
                }
                else if (limit0 <= rdmValue && rdmValue < limit1)
                {
                    itemCount = probability.mFakeSymbol1;
                }
                else if (limit1 <= rdmValue && rdmValue < limit2)
                {
                    itemCount = probability.mFakeSymbol2;
                }
                else
                {
                    itemCount = -1;
                }
            }
            // Six is added for the three leading items and the three trailing result items around
            // the filler.
            itemCount += 6;
            // Clones copy item 0 and move to sibling index 4, so the strip's last children, the
            // result cells, stay last in the hierarchy.
            if (itemCount > itemArray.Length)
            {
                UIGame17ScrollWhirlItem[] newArray = new UIGame17ScrollWhirlItem[itemCount];
                itemArray.CopyTo(newArray, 0);
                for (int i = itemArray.Length; i < itemCount; i++)
                {
                    GameObject template = newArray[0].gameObject;
                    GameObject clone = UnityEngine.Object.Instantiate(template, template.transform.parent);
                    clone.transform.localScale = Vector3.one;
                    clone.transform.rotation = Quaternion.Euler(Vector3.zero);
                    clone.transform.SetSiblingIndex(4);
                    newArray[i] = clone.GetComponent<UIGame17ScrollWhirlItem>();
                }
                itemArray = newArray.Clone() as UIGame17ScrollWhirlItem[];
            }
            // The three trailing items are removed from the range, so filling covers indices 3 to
            // itemCount - 1. For example, a filler length of 10 gives 16 and then 13, so items 3
            // to 12 are filled.
            itemCount -= 3;
            for (int i = 3; i < itemCount; i++)
            {
                itemArray[i].gameObject.SetActive(true);
                string symbolName = string.Empty;
                int poolCount = -1;
                int usedCount = 0;
                // Redraws while this item would repeat the previous item's sprite. symbolName
                // starts empty, so at least one draw always happens.
                while (itemArray[i].sprite == itemArray[i - 1].sprite || string.IsNullOrEmpty(symbolName))
                {
                    poolCount = -1;
                    // Draws until the chosen symbol has a positive remaining count for this reel
                    // in the current game state. The common game uses mainReelCounts and the small
                    // game uses freeReelCounts.
                    while (poolCount <= 0)
                    {
                        int symbolIndex = _rdmNum.Next(0, Singleton<LocManager>.GetInstance().GetDragonReelSignAmount());
                        symbolName = _symbolSortName[symbolIndex];
                        if (_symbolPoolDataDic.ContainsKey(symbolName))
                        {
                            if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_CommonGame)
                            {
                                poolCount = _symbolPoolDataDic[symbolName].mainReelCounts[(int)reelKey];
                            }
                            else if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_SmallGame)
                            {
                                poolCount = _symbolPoolDataDic[symbolName].freeReelCounts[(int)reelKey];
                            }
                            else
                            {
                                poolCount = -1;
                            }
                        }
                        else
                        {
                            poolCount = -1;
                        }
                    }
                    // usedCount starts at 1 for the single item just placed; a run below may raise
                    // it to 2 or 3.
                    itemArray[i].sprite = GetSymbolSprite(symbolName);
                    usedCount = 1;
                    if (itemArray[i].sprite == null)
                    {
                        Debug.Log(mr.bed(5, "Will show symbol is " + symbolName));
                    }
                }
                // One roll is tested against both run chances, three first. A run also needs room
                // left in the filler and enough pool count. For example, with chances 0.1 and 0.3
                // and a roll of 20, a pair is placed when the pool has at least 2.
                int sameRdm = _rdmNum.Next(0, 100);
                if (itemCount - i >= 3 && sameRdm < probability.mThreeSameSymbol * 100f && poolCount >= 3)
                {
                    itemArray[i + 1].sprite = itemArray[i].sprite;
                    itemArray[i + 2].sprite = itemArray[i].sprite;
                    // Skips past the copied items so the for loop's i++ lands on the next unfilled
                    // item.
                    i += 2;
                    usedCount = 3;
                }
                else if (itemCount - i >= 2 && sameRdm < probability.mTwoSameSymbol * 100f && poolCount >= 2)
                {
                    itemArray[i + 1].sprite = itemArray[i].sprite;
                    i++;
                    usedCount = 2;
                }
                // The pool is charged for every copy placed, so each symbol appears on a reel at
                // most as often as its pool count allows per spin.
                if (_symbolPoolDataDic.ContainsKey(symbolName))
                {
                    if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_CommonGame)
                    {
                        _symbolPoolDataDic[symbolName].mainReelCounts[(int)reelKey] -= usedCount;
                    }
                    else if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        _symbolPoolDataDic[symbolName].freeReelCounts[(int)reelKey] -= usedCount;
                    }
                }
            }
            // Switches off leftover items from a longer earlier strip, between the end of the
            // filler and the three result items.
            for (int i = itemCount; i < itemArray.Length - 3; i++)
            {
                itemArray[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns reels to the bottom with reset result items whenever the object is re-enabled.
        /// </summary>
        private void OnEnable()
        {
            ResetReels();
        }

        private void Update()
        {
            v1 = m_ScrollOne.verticalNormalizedPosition;
            v2 = m_ScrollTwo.verticalNormalizedPosition; v3 = m_ScrollThree.verticalNormalizedPosition;
            v4 = m_ScrollFour.verticalNormalizedPosition; v5 = m_ScrollFive.verticalNormalizedPosition;
        }

        /// <summary>
        /// Marks the status ScrollEnd without raising an event. It pushes the content down by
        /// downAxisY over downTime, tweens back to the starting y, then snaps the scroll to the
        /// bottom and calls onFinish, which is how each reel's stop callback is reached.
        /// </summary>
        void DropReel(ScrollRect scroll, float downTime, float remainTime, TweenCallback onFinish = null)
        {
            if (scroll == m_ScrollOne)
            {
                if (downTime >= 0)
                {
                    if (onPlaySound != null)
                    {
                        onPlaySound(SFXFiveDragon.FIVEDRAGON_WHIRL_END, false);
                    }
                }
            }
            _enCurWhirlStatus = a.ScrollEnd;

            float startY = scroll.content.anchoredPosition.y;
            float downY = startY + downAxisY;
            Tweener downTween = null;
            downTween = scroll.content.DOAnchorPosY(downY, downTime).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                // remainTime is what is left of the spin after the drop. For example, with
                // QuickRollReel's 0.5 it becomes 0.32, so the rebound takes the full 0.32 s. With
                // 0.3 it becomes 0.12, giving 0.32 - 0.12 = 0.2 s. With anything at or below 0.18
                // the rebound takes 0.
                remainTime -= timeDown;
                float reboundTime = remainTime < timeRebound ? timeRebound - remainTime : timeRebound;
                reboundTime = remainTime <= 0 ? 0 : reboundTime;
                // Each finished tween is removed before the next one starts, so iik never touches
                // a dead tween.
                if (_curTweenerList.Contains(downTween))
                {
                    _curTweenerList.Remove(downTween);
                }
                Tweener reboundTween = null;
                reboundTween = scroll.content.DOAnchorPosY(startY, reboundTime).SetEase(Ease.OutCubic).OnComplete(() =>
                {
                    // The position is snapped back so the next spin and the result sprite writes
                    // start from a known state.
                    scroll.verticalNormalizedPosition = 0;
                    scroll.content.anchoredPosition = Vector2.zero;
                    if (_curTweenerList.Contains(reboundTween))
                    {
                        _curTweenerList.Remove(reboundTween);
                    }
                    if (onFinish != null)
                    {
                        onFinish();
                    }
                });
                _curTweenerList.Add(reboundTween);
            });
            _curTweenerList.Add(downTween);
        }

        /// <summary>
        /// The rise time is multiplied by 0, so the rise always completes at once. The roll then
        /// lasts at most one loop and no longer than the reel's delay, followed by a full drop and
        /// rebound.
        /// </summary>
        void QuickRollReel(ScrollRect scroll, float delay, TweenCallback onFinish = null)
        {
            // For example, reel three with delay 1.0 gets loopTime (2.5 + 1.0) / 3 ≈ 1.17. Its
            // rollTime of 1.0 is shorter, so the single loop lasts 1.0 s.
            float loopTime = (timeRoll + delay) / quanshu;
            float startPos = scroll.verticalNormalizedPosition;
            float riseTime = (1f - startPos) * loopTime * 0f;
            Tweener riseTween = null;
            riseTween = DOTween.To((value) =>
            {
                scroll.verticalNormalizedPosition = value;
            }, startPos, roll1, riseTime).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (_curTweenerList.Contains(riseTween))
                {
                    _curTweenerList.Remove(riseTween);
                }
                riseTween = null;
                float rollTime = delay - riseTime;
                rollTime = rollTime <= 0 ? 0 : rollTime;
                int loops = 1;
                if (rollTime < loopTime)
                {
                    loopTime = rollTime;
                }
                Tweener rollTween = null;
                rollTween = DOTween.To((value) =>
                {
                    scroll.verticalNormalizedPosition = value;
                }, roll0, roll1, loopTime).SetEase(Ease.Linear).SetLoops(loops).OnComplete(() =>
                {
                    if (_curTweenerList.Contains(rollTween))
                    {
                        _curTweenerList.Remove(rollTween);
                    }
                    rollTween = null;
                    // ShowResultSymbols writes all five reels' result cells at once, so every reel
                    // shows its final symbols as soon as reel one finishes rolling.
                    scroll.verticalNormalizedPosition = 0;
                    if (scroll == m_ScrollOne)
                    {
                        ShowResultSymbols();
                    }
                    float downTime = timeDown;
                    // The remaining time passed is timeDown + timeRebound, so DropReel plays both
                    // stages at full length.
                    DropReel(scroll, downTime, timeDown + timeRebound, onFinish);
                });
                _curTweenerList.Add(rollTween);
            });
            _curTweenerList.Add(riseTween);
        }

        /// <summary>
        /// Must run before any spin call: it creates the RNG, both symbol dictionaries, the sprite
        /// dictionary and the tween list, and shows a random starting layout.
        /// </summary>
        internal void MyStart()
        {
            if (m_SkipButton != null)
            {
                m_SkipButton.gameObject.SetActive(false);
                m_SkipButton = null;
            }
            _enCurWhirlStatus = UIGame17ScrollWhirlScp.a.None;
            // The first four bytes of a new GUID seed the RNG, so separate instances produce
            // different filler sequences.
            int guid = BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(guid);
            _symbolSortName = Singleton<LocManager>.GetInstance().GetDragonReelSignShorthand();

            _symbolToIconDataDic = new Dictionary<string, SymbolToIconData>();
            _symbolPoolDataDic = new Dictionary<string, SymbolPoolData>();

            _scrollIconDic = new Dictionary<string, Sprite>();
            // 花 飞禽 走兽 红包 乌龟 宝物 wild

            _curTweenerList = new System.Collections.Generic.List<Tweener>();


            //*** add other symbol
            DragonType _indexHeader = DragonType.KEY_Phoenix;
            // Reads dataCount consecutive DragonType values starting at KEY_Phoenix. Entry 0 is
            // the key, entries 1 to 7 are icon names and entry 8 is the value. An entry that
            // throws is logged and skipped, so that symbol then has no icon.
            int dataCount = Singleton<LocManager>.GetInstance().GetDragonReelSignAmount();
            for (int i = 0; i < dataCount; i++)
            {
                try
                {
                    SymbolToIconData std = new SymbolToIconData();
                    var _dataGet = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo((DragonType)(_indexHeader + i));
                    std.normalIcon = _dataGet[1];
                    std.turnoverIcon = _dataGet[2];
                    std.freeIcon1 = _dataGet[3];
                    std.freeIcon2 = _dataGet[4];
                    std.freeIcon3 = _dataGet[5];
                    std.freeIcon4 = _dataGet[6];
                    std.freeIcon5 = _dataGet[7];
                    std.symbolValue = _dataGet[8];
                    _symbolToIconDataDic.Add(_dataGet[0], std);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Load data error. " + i + " " + ex.Message);
                }
            }

            //可用于将scrollicon转换为图标资源
            for (int i = 0; i < m_BothScrollIcon.Length; i++)
            {
                _scrollIconDic.Add(m_BothScrollIcon[i].name, m_BothScrollIcon[i]);
            }
            m_WinValueText[0].text = string.Empty;
            m_WinValueText[1].text = string.Empty;
            m_WinValueText[2].text = string.Empty;

            // Three random symbols per reel, written to the result cells so the reels show a
            // layout before any server result exists.
            int[] indexArray = new int[15];
            for (int i = 0; i < 15; i++)
            {
                indexArray[i] = _rdmNum.Next(0, _symbolSortName.Length);
            }
            SetReelResultSprites(m_ScrollOne, GetSymbolSprite(_symbolSortName[indexArray[0]]), GetSymbolSprite(_symbolSortName[indexArray[1]]), GetSymbolSprite(_symbolSortName[indexArray[2]]));
            SetReelResultSprites(m_ScrollTwo, GetSymbolSprite(_symbolSortName[indexArray[3]]), GetSymbolSprite(_symbolSortName[indexArray[4]]), GetSymbolSprite(_symbolSortName[indexArray[5]]));
            SetReelResultSprites(m_ScrollThree, GetSymbolSprite(_symbolSortName[indexArray[6]]), GetSymbolSprite(_symbolSortName[indexArray[7]]), GetSymbolSprite(_symbolSortName[indexArray[8]]));
            SetReelResultSprites(m_ScrollFour, GetSymbolSprite(_symbolSortName[indexArray[9]]), GetSymbolSprite(_symbolSortName[indexArray[10]]), GetSymbolSprite(_symbolSortName[indexArray[11]]));
            SetReelResultSprites(m_ScrollFive, GetSymbolSprite(_symbolSortName[indexArray[12]]), GetSymbolSprite(_symbolSortName[indexArray[13]]), GetSymbolSprite(_symbolSortName[indexArray[14]]));

            if (m_SkipButton)
            {
                m_SkipButton.onClick.AddListener(ShowResultNow);
                m_SkipButton.gameObject.SetActive(false);
            }

            _coinSymbolStr = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Scatter)[0];
        }

        internal void bgae()
        {
            MyStart();
        }

        private void OnDestroy()
        {
            if (m_SkipButton)
            {
                m_SkipButton.onClick.RemoveAllListeners();

            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Plays one reel's full spin in three chained tweens: raise, looped roll, then DropReel.
        /// leftTime carries the remaining time budget from stage to stage, so a late join shortens
        /// or skips stages.
        /// </summary>
        void RollReel(ScrollRect scroll, float passTime, float delay, TweenCallback onFinish = null)
        {
            Tweener raiseTween = null;
            // overTime is how far past this reel's stagger point the client already is. A positive
            // value shortens the remaining time to at most _eachWhirlTime.
            float overTime = passTime - delay;
            float rollDelay = delay;
            float leftTime = 0;//滚动时间点

            if (overTime > 0)
            {
                // For example, passTime 3 and delay 1 give overTime 2 and leftTime 4. passTime 8
                // with delay 0 leaves 0, so every later stage gets zero time.
                leftTime = Mathf.Clamp(_eachWhirlTime - overTime, 0, _eachWhirlTime);
            }
            else
            {
                leftTime = _eachWhirlTime;
            }

            // A stage gets 0 when no time is left. With the default timeRaise of 0 the raise stage
            // always lasts 0.
            var stageTime = leftTime < timeRaise ? timeRaise - leftTime : timeRaise;
            stageTime = leftTime <= 0 ? 0 : stageTime;
            raiseTween = DOTween.To((value) =>
            {
                scroll.verticalNormalizedPosition = value;
            }, raise0, raise1, stageTime).SetEase(Ease.InOutCubic).OnComplete(() =>
            {
                if (_curTweenerList.Contains(raiseTween))
                {
                    _curTweenerList.Remove(raiseTween);
                }
                leftTime = leftTime - timeRaise;
                //正式转的时间
                var rollTime = timeRoll + rollDelay;
                //每一段高度需要滚动的时间
                var loopTime = rollTime / quanshu;
                //剩余的时间
                stageTime = leftTime < rollTime ? rollTime - leftTime : rollTime;
                stageTime = leftTime <= 0 ? 0 : stageTime;

                // stageTime is set to rollTime when enough time remains, otherwise to rollTime -
                // leftTime, and to 0 once leftTime reaches 0. For example, rollTime 2.5 with
                // leftTime 1.0 gives 1.5 / 0.83 ≈ 1.8, rounded up to 2 loops.
                var loops = Mathf.CeilToInt(stageTime / loopTime);
                scroll.verticalNormalizedPosition = raise1;
                Tweener rollTween = null;
                rollTween = DOTween.To((value) =>
                {
                    scroll.verticalNormalizedPosition = value;
                }, roll0, roll1, loopTime).SetEase(Ease.Linear).SetLoops(loops).OnComplete(() =>
                {
                    if (_curTweenerList.Contains(rollTween))
                    {
                        _curTweenerList.Remove(rollTween);
                    }
                    // Subtracts the roll budget and sizes the drop with the same rule, using
                    // timeDown. The leftover goes to DropReel, which uses it to size the rebound.
                    leftTime = leftTime - rollTime;
                    stageTime = leftTime < timeDown ? timeDown - leftTime : timeDown;
                    stageTime = leftTime <= 0 ? 0 : stageTime;
                    if (scroll == m_ScrollOne)
                    {
                        // Only reel one stops the looping start sound and switches every reel to
                        // the result sprites.
                        Singleton<SoundManager>.GetInstance().StopSound((Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_WHIRL_START)));
                        ShowResultSymbols();
                    }
                    scroll.verticalNormalizedPosition = 0;
                    DropReel(scroll, stageTime, leftTime, onFinish);
                });
                _curTweenerList.Add(rollTween);
            });
            _curTweenerList.Add(raiseTween);
        }

        /// <summary>
        /// Scans only columns 1 to 3 for the scatter symbol and picks one match at random with
        /// UnityEngine.Random. If there is no match, or an exception occurs such as no result grid
        /// yet, it returns {-1, -1}.
        /// </summary>
        internal int[] iiq()
        {
            _coinHavePS = new int[] { -1, -1 };
            try
            {
                var _coinSymbolNameStr = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Scatter)[0];
                List<int[]> _findCoinPSList = new List<int[]>();
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (_curWinSymbol[i, j].Equals(_coinSymbolNameStr))
                        {
                            int[] indexData = new int[2];
                            indexData[0] = i;
                            indexData[1] = j;
                            _findCoinPSList.Add(indexData);
                        }
                    }
                }
                if (_findCoinPSList.Count > 0)
                {
                    var _rdmCoin = UnityEngine.Random.Range(0, _findCoinPSList.Count);
                    _coinHavePS = _findCoinPSList[_rdmCoin];
                }
            }
            catch (Exception ex)
            {
                Debug.Log("find mid three coin error ! " + ex.Message);
                _coinHavePS = new int[] { -1, -1 };
            }

            return _coinHavePS;
        }

        internal int[] bgar()
        {
            return iiq();
        }

        /// <summary>
        /// Finds, on the first scatter pay line that has one, the cell holding the third
        /// consecutive scatter from column 0. For example, pattern [1,1,1,1,1] maps to grid row 1;
        /// scatters in columns 0 to 2 give {2, 1}.
        /// </summary>
        internal int[] iip()
        {
            _coinHavePS = new int[] { -1, -1 };
            try
            {
                if (_curWinPayLineInfo != null)
                {
                    var _coinSymbolNameStr = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Scatter)[0];
                    for (int lineIndex = 0; lineIndex < _curWinPayLineInfo.Length; lineIndex++)
                    {
                        if (_curWinPayLineInfo[lineIndex].WinSymbol.Equals(_coinSymbolNameStr))
                        {
                            int[] lineIndexArray = OgUtils.PowerHexMap[_curWinPayLineInfo[lineIndex].iLineNum];
                            int coinResultCol = 0;
                            for (int col = 0; col < lineIndexArray.Length; col++)
                            {
                                int _getWinSymbolColumnIndex = col;
                                // Pattern values count from the bottom, so 2 - value turns them
                                // into grid rows.
                                int _getWinSymbolRowIndex = 2 - lineIndexArray[col];
                                if (_curWinSymbol[_getWinSymbolColumnIndex, _getWinSymbolRowIndex].Equals(_coinSymbolNameStr))
                                {
                                    coinResultCol++;
                                    if (coinResultCol == 3)
                                    {
                                        _coinHavePS[0] = _getWinSymbolColumnIndex;
                                        _coinHavePS[1] = _getWinSymbolRowIndex;
                                        // Setting lineIndex past the end together with break
                                        // leaves both loops after the first hit.
                                        lineIndex = _curWinPayLineInfo.Length;
                                        break;
                                    }
                                }
                                else
                                {
                                    // The run must start at column 0 and stay unbroken; the first
                                    // non-scatter cell ends the check for this line.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Log("find coin ps for jackpot error ! " + ex.Message);
                _coinHavePS = new int[] { -1, -1 };
            }
            return _coinHavePS;
        }

        internal int[] bgaq()
        {
            return iip();
        }

        void OnReelOneStopped()
        {
            OnReelStopped(0);
        }

        void OnReelTwoStopped()
        {
            OnReelStopped(1);
        }

        void OnReelThreeStopped()
        {
            OnReelStopped(2);
        }

        void OnReelFourStopped()
        {
            OnReelStopped(3);
        }

        void OnReelStopped(int reelIndex)
        {
        }

        /// <summary>
        /// Ends a spin. A missing result grid returns without any status change. Otherwise status
        /// goes to Settlement, the red-bag steps run if flagged, and settlement either finishes at
        /// once (no pay lines) or continues in PlayWinAnimation.
        /// </summary>
        void OnLastReelStopped()
        {
            if (_curWinSymbol == null) return;
            _enCurWhirlStatus = UIGame17ScrollWhirlScp.a.Settlement;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            OnReelStopped(4);
            if (_bIsHaveRedBag)
            {
                if (onPlayLianhuaEvent != null)
                {
                    onPlayLianhuaEvent(false);
                }
                PlayRedBagFly();
            }
            if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
            {
                FinishSettlement();
            }
            else
            {
                _doForWinCor = StartCoroutine(PlayWinAnimation());
            }
        }

        /// <summary>
        /// Gathers {col, row} for red-envelope cells in columns 0 and 4 only and passes them to
        /// onRedBagFlyEvent; the array may be empty.
        /// </summary>
        void PlayRedBagFly()
        {
            //获取红包符号出现的列数和个数
            string redenvelopeSymbolNameStr = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_RedEnvelope)[0];
            List<int[]> _redenvelopePSList = new List<int[]>();
            for (int col = 0; col < 5; col++)
            {
                if (col == 0 || col == 4)
                {
                    for (int row = 0; row < 3; row++)
                    {
                        // Calling Equals on the known symbol name means a null grid cell compares
                        // false instead of throwing.
                        if (redenvelopeSymbolNameStr.Equals(_curWinSymbol[col, row]))
                        {
                            _redenvelopePSList.Add(new int[2] { col, row });
                        }
                    }
                }
            }
            if (onRedBagFlyEvent != null)
            {
                onRedBagFlyEvent(_redenvelopePSList.ToArray());
            }
        }

        /// <summary>
        /// Plays the win presentation: symbol animations and one win sound, three flicker passes
        /// over the lit cells, an optional multiplier pause, and the looping line display. After
        /// winLineCount seconds it finishes settlement while the line loop keeps running.
        /// </summary>
        IEnumerator PlayWinAnimation()
        {
            if (_bIsHaveRedBag)
            {
                // A red bag delays everything by 0.5 s so the fly animation from OnLastReelStopped
                // starts first.
                yield return new WaitForSeconds(0.5f);
            }
            // The number of animated lines is capped at oj.bvd. WinSymbolIndex uses one row per
            // line and one cell per column, and -1 marks a cell that is not lit.
            int winLineCount = Mathf.Min(_curWinPayLineInfo.Length, oj.bvd);
            //保存中奖的组位置信息
            int[,] WinSymbolIndex = new int[winLineCount, 5];


            var wildSymbolName = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Wild)[0];
            //定义动画ID,在执行前杀死同名DoTween动画
            var _whirlTweenID = this.gameObject.name;
            // Any sequence with this id from an earlier spin is killed before a new one is created
            // under the same id, the id iik also kills.
            DOTween.Kill(_whirlTweenID);

            //新建动画序列
            Sequence _whirlSequence = DOTween.Sequence();
            _whirlSequence.SetId(_whirlTweenID);

            WinAniType _newMainScatterWinLine = WinAniType.None;
            // The loop header stops at the first line whose iLineNum is out of PowerHexMap's
            // range, so later lines are not processed.
            for (int i = 0; i < winLineCount && 0 < _curWinPayLineInfo[i].iLineNum && _curWinPayLineInfo[i].iLineNum < OgUtils.PowerHexMap.Length; i++)
            {
                int[] lineIndexArray = OgUtils.PowerHexMap[_curWinPayLineInfo[i].iLineNum];
                // Stays true only while cells from column 0 keep matching the win symbol or wild.
                // After the first miss every later cell is marked -1, so only the leading run
                // lights up.
                bool _isWildStart = true;
                for (int j = 0; j < lineIndexArray.Length; j++)
                {
                    try
                    {
                        var _getPSIndex = 2 - lineIndexArray[j];
                        if (_curWinSymbol[j, _getPSIndex].Equals(_curWinPayLineInfo[i].WinSymbol) ||
                            _curWinSymbol[j, _getPSIndex].Equals(wildSymbolName))
                        {
                            if (_isWildStart)
                            {
                                WinSymbolIndex[i, j] = lineIndexArray[j];
                                // WinAniType's declaration order acts as priority. Max keeps the
                                // strongest animation seen across all lines, and PlayWinSound
                                // plays just that one sound.
                                _newMainScatterWinLine = (WinAniType)Mathf.Max((int)_newMainScatterWinLine, (int)PlaySymbolAnimation(j, _getPSIndex));
                            }
                            else
                            {
                                WinSymbolIndex[i, j] = -1;
                            }
                        }
                        else
                        {
                            WinSymbolIndex[i, j] = -1;
                            _isWildStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Log("!!!!!! Error at will play ani !!!!!!!" + j + ex.Message);
                    }
                }
            }

            PlayWinSound(_newMainScatterWinLine);

            ScrollRect[] reels = { m_ScrollOne, m_ScrollTwo, m_ScrollThree, m_ScrollFour, m_ScrollFive };
            //帧动画闪烁
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                for (int j = 0; j < winLineCount; j++)
                {
                    for (int col = 0; col < reels.Length; col++)
                    {
                        if (WinSymbolIndex[j, col] != -1)
                        {
                            // The stored pattern value is used as the index, and SetSymbolScale
                            // counts it from the end of the reel's children.
                            SetSymbolScale(reels[col], WinSymbolIndex[j, col], Vector2.zero);
                        }
                    }
                    yield return new WaitForSeconds(_cubeFlickerTimeDelay); //每个方块延迟
                    for (int col = 0; col < reels.Length; col++)
                    {
                        if (WinSymbolIndex[j, col] != -1)
                        {
                            SetSymbolScale(reels[col], WinSymbolIndex[j, col], Vector2.one);
                        }
                    }
                    yield return new WaitForSeconds(_cubeFlickerTimeDelay);
                }
            }

            if (onStopFrameAniEvent != null)
            {
                onStopFrameAniEvent();
            }
            //把方块恢复原样
            ResetReels();

            //联花
            bool haveMoreLian = false;
            if (_curWinPayLineInfo.Length > 0)
            {
                foreach (var item in _curWinPayLineInfo)
                {
                    // A line with wilds and a multiplier above 1 triggers
                    // onPlayLianhuaEvent(false) and a wait of CyroZo.CyroZoConst.waitTimeToWin
                    // before lines loop.
                    if (item.WildCnt > 0 && item.SelectMultiplier > 1)
                    {
                        haveMoreLian = true;
                        break;
                    }
                }
            }

            if (haveMoreLian)
            {
                if (onPlayLianhuaEvent != null)
                {
                    onPlayLianhuaEvent(false);
                }
                yield return new WaitForSeconds(CyroZo.CyroZoConst.waitTimeToWin);
            }

            _doForLineCor = StartCoroutine(LoopWinLines());

            // One second per animated line passes before FinishSettlement; LoopWinLines keeps
            // cycling after that until iik stops it.
            yield return new WaitForSeconds(winLineCount);
            FinishSettlement();
        }

        /// <summary>
        /// Cycles the win lines until stopped. Each pass shows each eligible line's value text,
        /// path and multiplier, then clears them. It ends on its own only when a pass shows no
        /// line, such as an empty list or an out-of-range first line.
        /// </summary>
        IEnumerator LoopWinLines()
        {
            while (true)
            {
                int colorIndex = 0;
                bool isLineShown = false;
                // Line colors rotate through oj.bwx. Each line is shown for 0.7 seconds, followed
                // by a 0.3-second gap.
                for (int i = 0; i < _curWinPayLineInfo.Length && (0 < _curWinPayLineInfo[i].iLineNum && _curWinPayLineInfo[i].iLineNum < OgUtils.PowerHexMap.Length) && i < oj.bvd; i++)
                {
                    isLineShown = true;
                    //判断位置&判断显示时的颜色
                    int[] lineIndexArray = OgUtils.PowerHexMap[_curWinPayLineInfo[i].iLineNum];
                    Color lineColor = oj.bwx[colorIndex];
                    // The value text sits in column one's row of the line, and it is shown only
                    // when that row index falls within m_WinValueText.
                    if (_curWinPayLineInfo[i] != null && m_WinValueText != null && 0 <= lineIndexArray[0] && lineIndexArray[0] < m_WinValueText.Length)
                    {
                        m_WinValueText[lineIndexArray[0]].gameObject.SetActive(true);
                        m_WinValueText[lineIndexArray[0]].text = CoinFormat.Grouped(_curWinPayLineInfo[i].winScore);
                        ijg(_curWinPayLineInfo[i], lineColor);
                        if (_curWinPayLineInfo[i].WildCnt > 0 && _curWinPayLineInfo[i].SelectMultiplier > 1)
                        {
                            if (onSetLianhuaValueEvent != null)
                            {
                                onSetLianhuaValueEvent(_curWinPayLineInfo[i].SelectMultiplier, 'x');
                            }
                        }
                    }
                    yield return new WaitForSeconds(0.7f);
                    m_WinValueText[lineIndexArray[0]].text = string.Empty;
                    ClearWinLines();
                    // colorIndex resets to 0 at the start of each pass, so every pass uses the
                    // same colors in the same order.
                    colorIndex = (colorIndex + 1) >= oj.bwx.Length ? 0 : colorIndex + 1;
                    yield return new WaitForSeconds(0.3f);
                }
                if (!isLineShown)
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// Skips the animation: it stops everything, resets, and writes the result sprites at once.
        /// It then calls onPlayLianhuaEvent(true) for each qualifying line in every flicker pass,
        /// so up to three times per line. Finally it starts the line loop and finishes settlement
        /// right away.
        /// </summary>
        void ShowResultNow()
        {
            iil();
            ShowResultSymbols();
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                for (int lineIndex = 0; lineIndex < _curWinPayLineInfo.Length && (0 < _curWinPayLineInfo[lineIndex].iLineNum && _curWinPayLineInfo[lineIndex].iLineNum < OgUtils.PowerHexMap.Length && lineIndex < oj.bvd); lineIndex++)
                {
                    if (_curWinPayLineInfo[lineIndex].WildCnt > 0 && _curWinPayLineInfo[lineIndex].SelectMultiplier > 1)
                    {
                        if (onPlayLianhuaEvent != null)
                        {
                            onPlayLianhuaEvent(true);
                        }
                    }
                }
            }
            // This LoopWinLines is stored in _doForWinCor, so iik still stops it.
            _doForWinCor = StartCoroutine(LoopWinLines());
            FinishSettlement();
            if (m_SkipButton)
            {
                m_SkipButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Starts the cell's animation through onPlayScrollAniEvent according to its symbol, and
        /// hides the static sprite when the handler accepts. It returns the animation class used to
        /// choose the win sound.
        /// </summary>
        private WinAniType PlaySymbolAnimation(int col, int row)
        {
            WinAniType aniType = WinAniType.None;
            if (onPlayScrollAniEvent == null)
            {
                return aniType;
            }
            // For example, column 2, row 1 gives index 7.
            var indexPoxy = 3 * col + row;
            if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Phoenix)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Bird))
                {
                    HideSpecialSymbol(col, row);
                    aniType = WinAniType.Frame;
                }
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Fish)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Fish))
                {
                    HideSpecialSymbol(col, row);
                    aniType = WinAniType.Frame;
                }
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Kirin)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Lion))
                {
                    HideSpecialSymbol(col, row);
                    aniType = WinAniType.Frame;
                }
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_RedEnvelope)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.RedBag))
                {
                    HideSpecialSymbol(col, row);
                }
                // Red envelopes report Flicker even when the handler rejects the animation; the
                // other symbols report their type only on acceptance.
                aniType = WinAniType.Flicker;
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Turtle)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Tortoise))
                {
                    HideSpecialSymbol(col, row);
                    aniType = WinAniType.Frame;
                }
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Scatter)[0]))
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Coin))
                {
                    HideSpecialSymbol(col, row);
                    if (0 < col && col < 4)
                    {
                        if (onPlayRechargedEvent != null)
                        {
                            onPlayRechargedEvent(col, row);
                        }
                    }
                    aniType = WinAniType.Coin;
                }
            }
            else if (_curWinSymbol[col, row].Equals(Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Wild)[0]))//Dragon&Wild
            {
                if (onPlayScrollAniEvent(indexPoxy, UIGame17FrameAnimation.IconType.Dragon))
                {
                    HideSpecialSymbol(col, row);
                    // A wild reports Dragon only during the small game; otherwise it counts as
                    // None for the win sound.
                    if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        aniType = WinAniType.Dragon;
                    }
                    else
                    {
                        aniType = WinAniType.None;
                    }
                }
            }
            return aniType;
        }

        /// <summary>
        /// Maps the strongest animation class to one sound and passes false to onPlaySound.
        /// </summary>
        private void PlayWinSound(WinAniType aniType)
        {
            SFXFiveDragon sound = SFXFiveDragon.FIVEDRAGON_NONE;
            switch (aniType)
            {
                case WinAniType.None:
                case WinAniType.Flicker:
                    sound = SFXFiveDragon.FIVEDRAGON_WIN_LINE;
                    break;
                case WinAniType.Frame:
                    sound = SFXFiveDragon.FIVEDRAGON_WIN_MEDIUM;
                    break;
                case WinAniType.Dragon:
                    sound = SFXFiveDragon.FIVEDRAGON_WIN_WILD_FREEGAME;
                    break;
                case WinAniType.Coin:
                    sound = SFXFiveDragon.FIVEDRAGON_SCATTER_HAVE;
                    break;
                default:
                    break;
            }
            if (onPlaySound != null)
            {
                onPlaySound(sound, false);
            }
        }

        /// <summary>
        /// index counts from the end of the children, so index 0 is the last child. With 20
        /// children, index 2 scales child 17's first child. An index at or past the child count is
        /// ignored.
        /// </summary>
        void SetSymbolScale(ScrollRect scroll, int index, Vector2 scale)
        {
            if (scroll == null || index >= scroll.content.childCount) return;
            int childIndex = scroll.content.childCount - index - 1;
            scroll.content.GetChild(childIndex).GetChild(0).localScale = scale;
        }

        /// <summary>
        /// Draws one pay line. It resets every segment, starts at column 0's cell, and then joins
        /// each next column while its cell holds the win symbol or wild. It ends the line with the
        /// line number at the last matching cell, or at column four's segment if all match. Any
        /// exception, such as an out-of-range line number, is logged.
        /// </summary>
        internal void ijg(Dragons5Proto.PayLineData payLine, Color lineColor)
        {
            try
            {
                if (m_WinLineItem != null)
                {
                    for (int itemIndex = 0; itemIndex < m_WinLineItem.Length; itemIndex++)
                    {
                        m_WinLineItem[itemIndex].ResetLine();
                    }
                }
                int[] lineIndexArray = OgUtils.PowerHexMap[payLine.iLineNum];
                bool firstIsWild = true;
                m_WinLineItem[lineIndexArray[0]].SetWinLine(lineColor, UIGame17WinLineItem.EnWinLineType.LongLine, UIGame17WinLineItem.WinNumType.LeftMid, -1);
                UIGame17WinLineItem.WinNumType prevTargetLeftRightDir = UIGame17WinLineItem.WinNumType.None;
                UIGame17WinLineItem.EnWinLineType curTargetShowLongPS = UIGame17WinLineItem.EnWinLineType.None;
                UIGame17WinLineItem.EnWinLineType prevTargetShowLongPS = UIGame17WinLineItem.EnWinLineType.None;
                for (int col = 1; col < lineIndexArray.Length; col++)
                {
                    int curColColIndex = col * 3 + lineIndexArray[col];
                    int prevColIndex = (col - 1) * 3 + lineIndexArray[col - 1];
                    // Adjacent pattern values differ by -2 to 2. The difference is offset into
                    // WinNumType as 3 + diff for the incoming side and 8 - diff for the outgoing
                    // side of the previous cell.
                    int curLeftRightPs = lineIndexArray[col] - lineIndexArray[col - 1];
                    prevTargetLeftRightDir = (UIGame17WinLineItem.WinNumType)(3 + curLeftRightPs);
                    bool isCurEquals = false;
                    if (firstIsWild)
                    {
                        isCurEquals = _curWinSymbol[col, 2 - lineIndexArray[col]].Equals(payLine.WinSymbol);
                        var wildName = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Wild)[0];
                        if (_curWinSymbol[col, 2 - lineIndexArray[col]].Equals(wildName))
                        {
                            isCurEquals = true;
                        }
                        firstIsWild = isCurEquals;
                    }
                    else
                    {
                        isCurEquals = false;
                    }
                    if (isCurEquals)
                    {
                        curTargetShowLongPS = UIGame17WinLineItem.EnWinLineType.LongLine;
                        m_WinLineItem[curColColIndex].SetWinLine(lineColor, curTargetShowLongPS, prevTargetLeftRightDir, -1);
                        prevTargetShowLongPS = m_WinLineItem[prevColIndex].GetWinLineType();
                        // The previous cell keeps its current line type, gets the outgoing
                        // direction, and has CloseSortLines called on it.
                        m_WinLineItem[prevColIndex].SetWinLine(lineColor, prevTargetShowLongPS, (UIGame17WinLineItem.WinNumType)(8 - curLeftRightPs), -1);
                        m_WinLineItem[prevColIndex].CloseSortLines();
                    }
                    else
                    {
                        // The first non-matching column ends the line on the previous cell and
                        // returns, so later columns are never drawn.
                        m_WinLineItem[prevColIndex].SetWinLine(lineColor, curTargetShowLongPS, UIGame17WinLineItem.WinNumType.RightMid, payLine.iLineNum);
                        return;
                    }
                }
                m_WinLineItem[lineIndexArray[4] + 12].SetWinLine(lineColor, curTargetShowLongPS, UIGame17WinLineItem.WinNumType.RightMid, payLine.iLineNum);
            }
            catch (Exception ex)
            {
                Debug.Log("Show win line error !!" + ex.Message);
            }
        }

        internal void bgbh(Dragons5Proto.PayLineData payLine, Color lineColor)
        {
            ijg(payLine, lineColor);
        }

        //For show overall symbol icon
        Sprite GetSymbolSprite(string symbol)
        {
            // Null or empty symbols return null at once. The icon name is then chosen from the
            // game state and looked up in _scrollIconDic; a failed lookup is logged and returns
            // null.
            if (string.IsNullOrEmpty(symbol)) { return null; }
            string _spriteName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                switch (UIGame17Root.idm().CurGameStatus)
                {
                    case GameState.enGameState_Init:
                    case GameState.enGameState_In_CommonGame:
                        _spriteName = _symbolToIconDataDic[symbol].normalIcon;
                        break;
                    case GameState.enGameState_In_SmallGame:
                        // In the small game, the icon set is chosen by matching the current value
                        // against the five entries of oj.bvb.
                        if (UIGame17Root.idm().bfui().Equals(oj.bvb[0]))
                        {
                            _spriteName = _symbolToIconDataDic[symbol].freeIcon1;
                        }
                        else if (UIGame17Root.idm().bfui().Equals(oj.bvb[1]))
                        {
                            _spriteName = _symbolToIconDataDic[symbol].freeIcon2;
                        }
                        else if (UIGame17Root.idm().bfui().Equals(oj.bvb[2]))
                        {
                            _spriteName = _symbolToIconDataDic[symbol].freeIcon3;
                        }
                        else if (UIGame17Root.idm().bfui().Equals(oj.bvb[3]))
                        {
                            _spriteName = _symbolToIconDataDic[symbol].freeIcon4;
                        }
                        else if (UIGame17Root.idm().bfui().Equals(oj.bvb[4]))
                        {
                            _spriteName = _symbolToIconDataDic[symbol].freeIcon5;
                        }
                        else
                        {
                            Debug.LogError("load dragon symbol icon error !!!!");
                        }
                        break;
                    case GameState.enGameState_In_TURNOVER_DRAGON:
                        _spriteName = _symbolToIconDataDic[symbol].turnoverIcon;
                        break;
                    default:
                        Debug.LogError("error to load get symbol icon at unuseful scene !!!!");
                        break;
                }
            }
            // An unknown symbol, a game state not listed, or a small-game value matching no entry
            // all leave _spriteName unset before this lookup.
            if (_scrollIconDic.ContainsKey(_spriteName))
            {
                return _scrollIconDic[_spriteName];
            }
            Debug.Log("sptname " + _spriteName + " is null!!!!!!!!!" + symbol);
            return null;
        }

        /// <summary>
        /// Writes every column of the result grid into its reel's last three active items, with row
        /// 0 on top. An exception is logged with the column reached.
        /// </summary>
        void ShowResultSymbols()
        {
            if (_curWinSymbol == null) return;

            int col = 0;
            int row = 0;
            try
            {
                SetReelResultSprites(m_ScrollOne, GetSymbolSprite(_curWinSymbol[col, row])
                , GetSymbolSprite(_curWinSymbol[col, row + 1])
                , GetSymbolSprite(_curWinSymbol[col++, row + 2]), false);
                SetReelResultSprites(m_ScrollTwo, GetSymbolSprite(_curWinSymbol[col, row])
                , GetSymbolSprite(_curWinSymbol[col, row + 1])
                , GetSymbolSprite(_curWinSymbol[col++, row + 2]), false);
                SetReelResultSprites(m_ScrollThree, GetSymbolSprite(_curWinSymbol[col, row])
                , GetSymbolSprite(_curWinSymbol[col, row + 1])
                , GetSymbolSprite(_curWinSymbol[col++, row + 2]), false);
                SetReelResultSprites(m_ScrollFour, GetSymbolSprite(_curWinSymbol[col, row])
                , GetSymbolSprite(_curWinSymbol[col, row + 1])
                , GetSymbolSprite(_curWinSymbol[col++, row + 2]), false);
                SetReelResultSprites(m_ScrollFive, GetSymbolSprite(_curWinSymbol[col, row])
                , GetSymbolSprite(_curWinSymbol[col, row + 1])
                , GetSymbolSprite(_curWinSymbol[col++, row + 2]), false);
            }
            catch (Exception ex)
            {
                Debug.Log(col.ToString() + "  " + ex.Message);
            }
        }

        /// <summary>
        /// GetComponentsInChildren is called without including inactive objects, so the last three
        /// active items receive the sprites. It also resets the scroll to the bottom.
        /// </summary>
        void SetReelResultSprites(ScrollRect scroll, Sprite first, Sprite second, Sprite third, bool flag = false)
        {
            int i = 0;
            try
            {
                UIGame17ScrollWhirlItem[] _itemArray = scroll.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                i = _itemArray.Length;
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;

                _itemArray[i - 3].sprite = first;
                _itemArray[i - 2].sprite = second;
                _itemArray[i - 1].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(mr.bed(4, ex.Message + " " + i + " " + scroll.name));
            }
        }

        /// <summary>
        /// Writes the first three active items of the strip and resets the scroll to the bottom.
        /// </summary>
        void SetReelTopSprites(ScrollRect scroll, Sprite first, Sprite second, Sprite third, bool flag = false)
        {
            int i = 0;
            try
            {
                UIGame17ScrollWhirlItem[] _itemArray = scroll.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;

                _itemArray[0].sprite = first;
                _itemArray[1].sprite = second;
                _itemArray[2].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(mr.bed(4, ex.Message + " " + i + " " + scroll.name));
            }
        }

        /// <summary>
        /// Maps a column to its reel and hides the sprite of the result cell for that row. A column
        /// outside 0 to 4 leaves the target null, and the resulting exception is logged.
        /// </summary>
        void HideSpecialSymbol(int col, int row)
        {
            try
            {
                ScrollRect _target = null;
                switch (col)
                {
                    case 0: _target = m_ScrollOne; break;
                    case 1: _target = m_ScrollTwo; break;
                    case 2: _target = m_ScrollThree; break;
                    case 3: _target = m_ScrollFour; break;
                    case 4: _target = m_ScrollFive; break;
                    default:
                        break;
                }

                UIGame17ScrollWhirlItem[] _itemArray = _target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                // Uses the same row mapping as ShowResultSymbols: Length - 3 + row.
                _itemArray[_itemArray.Length - 3 + row].JustHideSprite();
            }
            catch (Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }

        /// <summary>
        /// Clears the value texts, restores the scale of each reel's first three content children,
        /// resets the last three active items, returns each scroll to the bottom, and clears all
        /// line segments.
        /// </summary>
        void ResetReels()
        {
            if (m_WinValueText != null)
            {
                for (int i = 0; i < m_WinValueText.Length; i++)
                {
                    m_WinValueText[i].text = string.Empty;
                }
            }
            ScrollRect[] reels = { m_ScrollOne, m_ScrollTwo, m_ScrollThree, m_ScrollFour, m_ScrollFive };
            for (int r = 0; r < reels.Length; r++)
            {
                ScrollRect reel = reels[r];
                if (reel != null)
                {
                    reel.content.GetChild(0).localScale = Vector3.one;
                    reel.content.GetChild(1).localScale = Vector3.one;
                    reel.content.GetChild(2).localScale = Vector3.one;
                    UIGame17ScrollWhirlItem[] _itemArray = reel.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                    if (_itemArray != null)
                    {
                        _itemArray[_itemArray.Length - 1].ResetItem();
                        _itemArray[_itemArray.Length - 2].ResetItem();
                        _itemArray[_itemArray.Length - 3].ResetItem();
                    }
                    reel.verticalNormalizedPosition = 0;
                    reel.content.anchoredPosition = Vector2.zero;
                }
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
        /// Only the line segments are reset; value texts and cells are left as they are.
        /// </summary>
        private void ClearWinLines()
        {
            if (m_WinLineItem != null)
            {
                for (int i = 0; i < m_WinLineItem.Length; i++)
                {
                    m_WinLineItem[i].ResetLine();
                }
            }
        }

        /// <summary>
        /// Ends settlement: hides the skip button if one exists, sets status to None, and reports
        /// the stored total win.
        /// </summary>
        private void FinishSettlement()
        {
            if (m_SkipButton)
            {
                m_SkipButton.gameObject.SetActive(false);
            }
            _enCurWhirlStatus = UIGame17ScrollWhirlScp.a.None;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            if (onScrollWinEvent != null)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        /// <summary>
        /// Whirl status in the order a spin passes through it.
        /// </summary>
        internal enum a
        {
            None = 0,
            Scrolling,
            ScrollEnd,
            Settlement
        }

        /// <summary>
        /// The numeric order is the priority used by Mathf.Max in PlayWinAnimation.
        /// </summary>
        private enum WinAniType
        {
            None = 0,
            Flicker,
            Frame,
            Coin,
            Dragon
        }

        /// <summary>
        /// Filled from FetchDragonReelSignInfo entries 1 to 8. GetSymbolSprite picks one icon name
        /// by game state.
        /// </summary>
        struct SymbolToIconData
        {
            internal string normalIcon;
            internal string turnoverIcon;
            internal string freeIcon1;
            internal string freeIcon2;
            internal string freeIcon3;
            internal string freeIcon4;
            internal string freeIcon5;
            internal string symbolValue;
        }

        /// <summary>
        /// The struct holds array references, so reading it from the dictionary copies only the
        /// references. FillReel's in-place decrements therefore change the stored counts.
        /// </summary>
        struct SymbolPoolData
        {
            internal int[] mainReelCounts;
            internal int[] freeReelCounts;
        }

        internal delegate void e(UIGame17ScrollWhirlScp.a status);
        /// <summary>
        /// FinishSettlement passes the same total for both arguments.
        /// </summary>
        internal delegate void f(long winValue, long totalValue);
        /// <summary>
        /// Each inner array is {column, row} of a red envelope in column 0 or 4.
        /// </summary>
        internal delegate void g(int[][] positions);
        internal delegate void h(int column, int row);
        /// <summary>
        /// Returning true tells PlaySymbolAnimation the animation started, so it hides the static
        /// sprite and, for scatters and wilds, reports the stronger win type.
        /// </summary>
        internal delegate bool i(int index, UIGame17FrameAnimation.IconType aniType);
        internal delegate void j(SFXFiveDragon sound, bool playFlag = false);
    }
}

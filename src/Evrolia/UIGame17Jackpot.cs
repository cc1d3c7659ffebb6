/*
 * Runs a board of up to twelve cards, where each card's face sprite comes from m_JackpotSpts by
 * its value. Each card's Button Animator switches between face-down and turned through the
 * BackDefalut and StartTurn bools, and per-card lights and selection particles mark unopened and
 * matching cards. SetJackpotValues or LoadJackpotValues deals a round, and OnCardClicked asks
 * UIGame17Root.idm().ifv whether the next turn may be taken. TurnCard, FlipCard, ShowOpenedCard
 * and RestoreOpenedCard reveal a card and record its value in _positionWithOpen, whose matches
 * drive _positionWithSelectShow and the particles. SetWinType or PrepareWin locks clicks and fills
 * the win panel, then ShowWinResult or ShowWishResult highlights the cards holding the winning
 * value, and ShowWin or OpenWinPanel shows the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Evrolia
{
    internal sealed class UIGame17Jackpot : MonoBehaviour
    {
        [SerializeField]
        private UIWhirlScp m_whirlScp = null;
        /// <summary>
        /// Face sprites indexed by card value, and also by win type for the win icon; every value
        /// passed to the dealing and turning methods must be a valid index here.
        /// </summary>
        [SerializeField] UnityEngine.Sprite[] m_JackpotSpts;
        /// <summary>
        /// Card face images, one per position; their index lines up with m_JackpotBtn, m_LightAni
        /// and m_SelectPS.
        /// </summary>
        [SerializeField] UnityEngine.UI.Image[] m_JackpotImgs;
        /// <summary>
        /// Card buttons, each with an Animator driven by the BackDefalut and StartTurn bools; each
        /// click listener passes its button's own index.
        /// </summary>
        [SerializeField] UnityEngine.UI.Button[] m_JackpotBtn;
        //寻宝时选中的particles,用于显示选中时的特效,图集动播放
        [SerializeField]
        UnityEngine.ParticleSystem[] m_SelectPS;
        /// <summary>
        /// Per-card light animations, played on face-down cards and stopped once a card opens or a
        /// click is accepted. Loops index this array both by button count and by the 12 state
        /// slots, so it needs that many entries.
        /// </summary>
        [SerializeField]
        UISpriteAnimation[] m_LightAni;
        [Header("win")]
        [SerializeField] UnityEngine.UI.Image m_WinTitleTextImg;
        [SerializeField] UnityEngine.UI.Image m_WinLeftIconImg;
        [SerializeField] RectTransform m_WinValueBkgImgTF;
        [SerializeField] Text m_WinValueText;
        [SerializeField] GameObject m_WinRoot;
        [SerializeField] Sprite[] m_WinTitleTextSpt;
        /// <summary>
        /// Set to the dealt values by SetJackpotValues or LoadJackpotValues and cleared by the
        /// resets.
        /// </summary>
        private int[] _curJackpotValue;
        /// <summary>
        /// Turns taken this round, held between 0 and 12; a click asks for turn number count plus
        /// one.
        /// </summary>
        private int _iCurHaveBeenTurnedCard;
        //保存玩家已经选中的定位,用于取消选中上一次选中时的特效
        private int[] _positionWithOpen = new int[12];
        /// <summary>
        /// Winning card value stored by SetWinType or PrepareWin, -1 while none; the result methods
        /// highlight slots whose stored value equals it.
        /// </summary>
        private int _iWillWinDragon = -1;
        private Coroutine _curShowWinCor;
        /// <summary>
        /// Handle of the pending delayed particle coroutine, kept so a newer turn or a reset can
        /// stop it before it fires.
        /// </summary>
        private Coroutine _curShowSelectCor;
        //保存玩家已经选中并选中显示的定位,用于以后需要的检查
        private bool[] _positionWithSelectShow = new bool[12];
        /// <summary>
        /// True once a win type is chosen, and clicks are ignored while it holds; turning a card
        /// clears it.
        /// </summary>
        private bool _bCurIsWinAndCanNotClick;
        /// <summary>
        /// Seconds the particle coroutine waits so the turn animation can play first.
        /// </summary>
        private float _WAITE_CARD_TURN_TIME_ = 1;
        private string _TURN_ANIMATION_NAME_ = "DragonsTurnCard";

        /// <summary>
        /// Returns the state to a fresh round. StopAllEffects runs first, while the coroutine
        /// handles are still set, so pending coroutines are stopped before their handles are
        /// dropped; Animators and sprites are left as they are.
        /// </summary>
        internal void ResetGame()
        {
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;    //心愿中奖dragon类型
            _curShowWinCor = null;
            _curShowSelectCor = null;
        }

        private void ClearPending()
        {
        }
        
        /// <summary>
        /// Deactivates every selection particle object, and needs each m_SelectPS entry to be
        /// non-null.
        /// </summary>
        private void HideAllSelectEffects()
        {
            //清理选中时的特效
            if (m_SelectPS != null)
            {                
                for (int i = 0;i< m_SelectPS.Length; ++i)
                {
                    m_SelectPS[i].gameObject.SetActive(false);
                }
            }
        }
        private void Update()
        {
        }
        //点击按钮,翻牌动画,并发送协议
        internal void TurnCard(int index, int turnCount, int value)
        {
            // Nothing happens unless both arrays exist and index is a valid button index; value
            // must also index m_JackpotSpts.
            if (m_JackpotImgs == null ||
                m_JackpotBtn == null)
            {
                return;
            }
            if (index < 0 || index >= m_JackpotBtn.Length)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            // A turn reopens clicking even if a win type had locked it.
            _bCurIsWinAndCanNotClick = false;
            //播放翻牌声音
            Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN));
            // The turn sound is stopped before it plays, so each turn starts it afresh.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN));
            //播放定位时  选中卡牌的特效出现的特效
            RefreshSelectEffects();
            m_JackpotImgs[index].sprite = m_JackpotSpts[value];
            // BackDefalut false with StartTurn true moves the Animator into the turned state.
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("StartTurn", true);
            //打开相应位置已打开
            if (_positionWithOpen[index] != value)
            {
                // Reached only when the stored value changes, so repeating the same turn for an
                // open card does not rescan or restart the delay.
                _positionWithOpen[index] = value;
                // The scan ends at once if m_SelectPS is null, which also skips the light updates.
                // Any other slot holding the same value flags both slots; e.g. slot 2 holds 3 and
                // slot 7 turns to 3, so slots 2 and 7 are flagged. Opened slots lose their light
                // and face-down slots get it back.
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; ++i)
                {
                    if (i != index)
                    {
                        if (_positionWithOpen[i] == value)
                        {
                            _positionWithSelectShow[index] = true;
                            _positionWithSelectShow[i] = true;
                        }
                    }
                    //进行了翻牌过程特效,不进行选中
                    if (_positionWithOpen[i] != 0)
                    {
                        StopLight(i);
                    }
                    else
                    {
                        PlayLight(i);
                    }
                }

                // Flags become particles after _WAITE_CARD_TURN_TIME_ seconds, and the handle lets
                // the next turn or a reset cancel that.
                _curShowSelectCor = StartCoroutine(WaitAndShowSelectEffects());
            }
        }
        /// <summary>
        /// 显示心愿游戏结果
        /// </summary>
        internal void ShowWinResult()
        {
            // Clears lights and particles, then flags only the slots whose value equals the
            // winning value and shows them after the usual delay. With no win type set the target
            // is -1, which no stored value can equal, since every stored value has indexed
            // m_JackpotSpts.
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            for (int i = 0; _positionWithOpen != null && i < _positionWithOpen.Length; ++i)
            {
                if (_positionWithOpen[i] == _iWillWinDragon)
                {
                    _positionWithSelectShow[i] = true;
                }
            }

            _curShowSelectCor = StartCoroutine(WaitAndShowSelectEffects());
        }

        private void OnDestroy()
        {
            // Drops every click listener on the buttons, including the index lambdas added in
            // MyStart or AddCardListeners.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].onClick.RemoveAllListeners();
                }
            }
        }

        internal void MyStart()
        {
            // Each call adds one more listener per button, and they are only removed together by
            // RemoveAllListeners.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    // Copying i into temp gives each lambda its own index; capturing the loop
                    // variable directly would leave every button reporting the final value of i.
                    var temp = i;
                    m_JackpotBtn[i].onClick.AddListener(() => { OnCardClicked(temp); });
                }
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            // Starts the turn count from zero for the new wiring.
            _iCurHaveBeenTurnedCard = 0;

        }
        private void HandleCardClick(int index)
        {
            // Same checks and counting as OnCardClicked.
            if (m_JackpotImgs == null ||
                index < 0 || index >= m_JackpotImgs.Length ||
                _bCurIsWinAndCanNotClick ||
                _positionWithOpen[index] != 0)
            {
                return;
            }
            if (UIGame17Root.idm().ifv(_iCurHaveBeenTurnedCard + 1, index))
            {
                _iCurHaveBeenTurnedCard++;
                // The clamp holds the count at 12, so an accepted click at 12 leaves it at 12.
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                //停止所有粒子动画
                for (int i = 0; i < m_LightAni.Length; ++i)
                {
                    StopLight(i);
                }
            }
        }
        private void OnCardClicked(int index)
        {
            // Rejects the click if the arrays are missing, the index is out of range, a win has
            // locked clicks, or the card is already open.
            if (m_JackpotImgs == null ||
                index < 0 || index >= m_JackpotImgs.Length ||
                _bCurIsWinAndCanNotClick ||
                _positionWithOpen[index] != 0)
            {
                return;
            }
            // UIGame17Root.idm().ifv receives the turn number this click would be and the card
            // index. Only when it returns true is the count advanced and every light stopped; the
            // face and _positionWithOpen stay unchanged here.
            if (UIGame17Root.idm().ifv(_iCurHaveBeenTurnedCard + 1, index))
            {
                _iCurHaveBeenTurnedCard++;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                //停止所有粒子动画
                for (int i = 0; i < m_LightAni.Length; ++i)
                {
                    StopLight(i);
                }
            }
        }
        //界面显示已经打开的牌
        internal void RestoreOpenedCard(int index, int turnCount, int value)
        {
            // Shows an already opened card at once, with no sound or delay. The face, Animator and
            // light are set right away, and matching particles are activated directly instead of
            // being flagged.
            if (m_JackpotImgs == null ||
                m_JackpotBtn == null)
            {
                return;
            }
            if (index < 0 || index >= m_JackpotBtn.Length)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            m_JackpotImgs[index].sprite = m_JackpotSpts[value];
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("StartTurn", true);
            // The opened card's light is stopped even when its value was already recorded.
            StopLight(index);
            //已经布置特效过的,不再布置
            if (_positionWithOpen[index] != value)
            {
                // A turnCount of -1 means add one to the count, and any other value replaces it;
                // e.g. count 4 with -1 gives 5, while turnCount 15 is clamped to 12 on the next
                // line.
                _iCurHaveBeenTurnedCard = (turnCount == -1) ? (_iCurHaveBeenTurnedCard += 1) : turnCount;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                _positionWithOpen[index] = value;
                // m_SelectPS needs an entry for each of the 12 slots, since both i and index read
                // it.
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; ++i)
                {
                    if (i != index)
                    {
                        if (_positionWithOpen[i] == value)
                        {
                            // Particles start only if not already active, so a card that matches
                            // several others is not restarted each time.
                            if (!m_SelectPS[i].gameObject.activeSelf)
                            {
                                m_SelectPS[i].gameObject.SetActive(true);
                                m_SelectPS[i].Play();
                            }
                            if (!m_SelectPS[index].gameObject.activeSelf)
                            {
                                m_SelectPS[index].gameObject.SetActive(true);
                                m_SelectPS[index].Play();
                            }
                        }
                    }
                }
            }
        }
        internal void AddCardListeners()
        {
            // Same wiring as MyStart: one index-capturing listener per button, and the turn count
            // set to zero.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    var temp = i;
                    m_JackpotBtn[i].onClick.AddListener(() => { OnCardClicked(temp); });
                }
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            _iCurHaveBeenTurnedCard = 0;
        }
        private void OnEnable()
        {
        }
        private void RestartSelectEffects()
        {
            // Cancels the pending delayed display, then shows the current flags at once.
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            ShowSelectEffects();
        }

        private void CancelPending()
        {
        }
        internal void ShowOpenedCard(int index, int turnCount, int value)
        {
            // Same steps as RestoreOpenedCard: immediate face, Animator and particles, with the
            // count taken from turnCount or raised by one when it is -1.
            if (m_JackpotImgs == null ||
                m_JackpotBtn == null)
            {
                return;
            }
            if (index < 0 || index >= m_JackpotBtn.Length)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            m_JackpotImgs[index].sprite = m_JackpotSpts[value];
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("StartTurn", true);
            StopLight(index);
            //打开相应位置已打开
            if (_positionWithOpen[index] != value)
            {
                _iCurHaveBeenTurnedCard = (turnCount == -1) ? (_iCurHaveBeenTurnedCard += 1) : turnCount;
                // Keeps the count within 0 to 12 whatever turnCount was passed.
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                _positionWithOpen[index] = value;
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; ++i)
                {
                    if (i != index)
                    {
                        if (_positionWithOpen[i] == value)
                        {
                            if (!m_SelectPS[i].gameObject.activeSelf)
                            {
                                m_SelectPS[i].gameObject.SetActive(true);
                                m_SelectPS[i].Play();
                            }
                            if (!m_SelectPS[index].gameObject.activeSelf)
                            {
                                m_SelectPS[index].gameObject.SetActive(true);
                                m_SelectPS[index].Play();
                            }
                        }
                    }
                }
            }
        }

        private void PlayLight(int index)
        {
            // Starts the light animation, then activates its object if hidden; only index 0 is
            // logged.
            m_LightAni[index].Play_FromAToBToBTransform(true);
            if (!m_LightAni[index].gameObject.activeSelf)
            {
                m_LightAni[index].gameObject.SetActive(true);
            }
            if (index == 0)
            {
                Debug.Log("---play light " + index + gameObject.name);
            }
        }
        private void HideSelectEffects()
        {
            // Deactivates every selection particle; StopAllEffects and ClearAllEffects both end
            // with this.
            if (m_SelectPS != null)
            {
                //清理选中时的特效
                for (int i = 0; i < m_SelectPS.Length; ++i)
                {
                    m_SelectPS[i].gameObject.SetActive(false);
                }
            }
        }
        internal void InitGame()
        {
            // Same reset as ResetGame: effects stop while the handles are still set, then every
            // slot reads face-down and the lock and win value are cleared.
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;    //心愿中奖dragon类型
            _curShowWinCor = null;
            _curShowSelectCor = null;
        }
        internal void SetJackpotValues(int[] values)
        {
            // Deals a round, and returns with nothing changed when the images, sprites or values
            // are missing.
            if (m_JackpotImgs == null ||
                m_JackpotSpts == null)
            {
                return;
            }
            if (values == null)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            // Every slot reads face-down again, so all cards accept clicks.
            _positionWithOpen = new int[12];
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    // Every button restarts its light, so m_LightAni needs an entry per button.
                    PlayLight(i);

                }
            }
            _curJackpotValue = values;
            //点击按钮之后显示数值对应的值
            for (int i = 0; i < m_JackpotImgs.Length; i++)
            {
                if (i < values.Length)
                {
                    // Images beyond values.Length keep their old sprite; e.g. 10 values with 12
                    // images leaves images 10 and 11 unchanged.
                    m_JackpotImgs[i].sprite = m_JackpotSpts[values[i]];
                }
            }
            _iCurHaveBeenTurnedCard = 0;
        }
        private void RefreshSelectEffects()
        {
            // Stops the pending delayed display and shows the flagged particles now; TurnCard and
            // FlipCard call this before replacing the handle.
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            ShowSelectEffects();
        }
        private void StartLight(int index)
        {
            // Same steps as PlayLight.
            m_LightAni[index].Play_FromAToBToBTransform(true);
            if (!m_LightAni[index].gameObject.activeSelf)
            {
                m_LightAni[index].gameObject.SetActive(true);
            }
            if (index == 0)
            {
                Debug.Log("---play light " + index + gameObject.name);
            }
        }
        internal void LoadJackpotValues(int[] values)
        {
            // Same dealing steps as SetJackpotValues: clear state, face every card down with its
            // light on, and assign each image the sprite for its value.
            if (m_JackpotImgs == null ||
                m_JackpotSpts == null)
            {
                return;
            }
            if (values == null)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    PlayLight(i);

                }
            }
            _curJackpotValue = values;
            //点击按钮之后显示数值对应的值
            for (int i = 0; i < m_JackpotImgs.Length; i++)
            {
                if (i < values.Length)
                {
                    m_JackpotImgs[i].sprite = m_JackpotSpts[values[i]];
                }
            }
            _iCurHaveBeenTurnedCard = 0;
        }
        internal void ResetAllCards()
        {
            // Turns every card face-down in its Animator and restarts its light, but keeps
            // _positionWithOpen. Opened slots still reject clicks until SetJackpotValues,
            // LoadJackpotValues, InitGame or ResetGame clears it.
            StopAllEffects();
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    PlayLight(i);
                }
            }
        }
        internal void ResetCards()
        {
            // Same steps as ResetAllCards.
            StopAllEffects();
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    PlayLight(i);
                }
            }
        }
        internal void ClearAllEffects()
        {
            // Same steps as StopAllEffects.
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            for (int i = 0; i < m_LightAni.Length; ++i)
            {
                StopLight(i);
            }
            HideSelectEffects();
        }
        internal void SetWinType(int winType)
        {
            // Negative types are ignored.
            if (winType < 0)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            // From here clicks are refused until a turn method clears the lock.
            _bCurIsWinAndCanNotClick = true;
            if (m_WinTitleTextImg != null &&
                m_WinTitleTextSpt != null &&
                winType < m_WinTitleTextSpt.Length)
            {
                // winType indexes both the title sprites and the card face sprites, so a win type
                // matches a card value; each sprite is set only when the type is in range of its
                // array.
                m_WinTitleTextImg.sprite = m_WinTitleTextSpt[winType];
            }
            if (m_WinLeftIconImg != null &&
                m_JackpotSpts != null &&
                winType < m_JackpotSpts.Length)
            {
                m_WinLeftIconImg.sprite = m_JackpotSpts[winType];
            }
            // Stored even when it is out of range of both arrays; the result methods compare
            // stored card values against it.
            _iWillWinDragon = winType;
        }
        private void RemoveCardListeners()
        {
            // Clears every listener on each button, not just the index lambdas.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].onClick.RemoveAllListeners();
                }
            }
        }
        /// <summary>
        /// 显示心愿游戏结果
        /// </summary>
        internal void ShowWishResult()
        {
            // Same steps as ShowWinResult.
            StopAllEffects();
            _positionWithSelectShow = new bool[12];
            for (int i = 0; _positionWithOpen != null && i < _positionWithOpen.Length; ++i)
            {
                if (_positionWithOpen[i] == _iWillWinDragon)
                {
                    _positionWithSelectShow[i] = true;
                }
            }

            _curShowSelectCor = StartCoroutine(WaitAndShowSelectEffects());
        }

        internal void ShowWin()
        {
            // Only shows the panel, whose sprites come from SetWinType or PrepareWin.
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(true);
            }
        }

        internal void RefreshCardStates()
        {
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    // A stored 0 means face-down and anything else means turned; _positionWithOpen
                    // needs an entry for each button.
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", _positionWithOpen[i] == 0);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", (_positionWithOpen[i] == 0) ? false : true);

                }
            }
        }

        internal void PrepareWin(int winType)
        {
            // Same steps as SetWinType: ignore negatives, hide the panel, lock clicks, set the
            // in-range sprites and store the winning value.
            if (winType < 0)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            _bCurIsWinAndCanNotClick = true;
            if (m_WinTitleTextImg != null &&
                m_WinTitleTextSpt != null &&
                winType < m_WinTitleTextSpt.Length)
            {
                m_WinTitleTextImg.sprite = m_WinTitleTextSpt[winType];
            }
            if (m_WinLeftIconImg != null &&
                m_JackpotSpts != null &&
                winType < m_JackpotSpts.Length)
            {
                m_WinLeftIconImg.sprite = m_JackpotSpts[winType];
            }
            _iWillWinDragon = winType;
        }
        internal void StopAllEffects()
        {
            // Stops both coroutines, every light and every selection particle; the light loop runs
            // over all of m_LightAni, so that array must be set.
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            for (int i = 0; i < m_LightAni.Length; ++i)
            {
                StopLight(i);
            }
            HideSelectEffects();
        }

        internal void UpdateCardStates()
        {
            // Same resync as RefreshCardStates.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; ++i)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", _positionWithOpen[i] == 0);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", (_positionWithOpen[i] == 0) ? false : true);

                }
            }
        }
        private void StopLight(int index)
        {
            // Stops the animation, then deactivates its object if active; only index 0 is logged.
            m_LightAni[index].Stop();
            if (m_LightAni[index].gameObject.activeSelf)
            {
                m_LightAni[index].gameObject.SetActive(false);
            }
            if (index == 0)
            {
                Debug.Log("---stop light " + index + gameObject.name);
            }
        }
        private void HaltLight(int index)
        {
            // Same steps as StopLight.
            m_LightAni[index].Stop();
            if (m_LightAni[index].gameObject.activeSelf)
            {
                m_LightAni[index].gameObject.SetActive(false);
            }
            if (index == 0)
            {
                Debug.Log("---stop light " + index + gameObject.name);
            }
        }
        private IEnumerator WaitAndShowSelectEffects()
        {
            // If the coroutine is stopped during this wait, nothing is shown.
            yield return new WaitForSeconds(_WAITE_CARD_TURN_TIME_);
            ShowSelectEffects();
        }
        private void ShowSelectEffects()
        {
            // Activates and plays each flagged slot's particle that is not already active, and
            // leaves running ones alone; m_SelectPS needs an entry for every flag.
            if (_positionWithSelectShow != null)
            {
                for (int i = 0; i < _positionWithSelectShow.Length; ++i)
                {
                    if (_positionWithSelectShow[i] &&
                        !m_SelectPS[i].gameObject.activeSelf)
                    {
                        m_SelectPS[i].gameObject.SetActive(true);
                        m_SelectPS[i].Play();

                    }
                }
            }

        }


        private IEnumerator DelayShowSelectEffects()
        {
            // Same wait-then-show as WaitAndShowSelectEffects.
            yield return new WaitForSeconds(_WAITE_CARD_TURN_TIME_);
            ShowSelectEffects();
        }
        private void DisplaySelectEffects()
        {
            // Same steps as ShowSelectEffects.
            if (_positionWithSelectShow != null)
            {
                for (int i = 0; i < _positionWithSelectShow.Length; ++i)
                {
                    if (_positionWithSelectShow[i] &&
                        !m_SelectPS[i].gameObject.activeSelf)
                    {
                        m_SelectPS[i].gameObject.SetActive(true);
                        m_SelectPS[i].Play();
                    }
                }
            }
        }
        internal void FlipCard(int index, int turnCount, int value)
        {
            // Same sequence as TurnCard: sound, the old flags shown at once, the new face and
            // Animator state, match flagging and light update, then the delayed particle display.
            if (m_JackpotImgs == null ||
                m_JackpotBtn == null)
            {
                return;
            }
            if (index < 0 || index >= m_JackpotBtn.Length)
            {
                return;
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            _bCurIsWinAndCanNotClick = false;
            //播放翻牌声音
            Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN));
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_TURN));
            //播放定位时  选中卡牌的特效出现的特效
            RefreshSelectEffects();
            m_JackpotImgs[index].sprite = m_JackpotSpts[value];
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[index].GetComponent<Animator>().SetBool("StartTurn", true);
            //打开相应位置已打开
            if (_positionWithOpen[index] != value)
            {
                _positionWithOpen[index] = value;
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; ++i)
                {
                    if (i != index)
                    {
                        if (_positionWithOpen[i] == value)
                        {
                            _positionWithSelectShow[index] = true;
                            _positionWithSelectShow[i] = true;
                        }
                    }
                    //进行了翻牌过程特效,不进行选中
                    if (_positionWithOpen[i] != 0)
                    {
                        StopLight(i);
                    }
                    else
                    {
                        PlayLight(i);
                    }
                }

                _curShowSelectCor = StartCoroutine(WaitAndShowSelectEffects());
            }
        }
        internal void OpenWinPanel()
        {
            // Same as ShowWin.
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(true);
            }
        }
    }
}

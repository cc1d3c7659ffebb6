/*
 * Drives one game screen's HUD in two parallel layouts, horizontal and vertical. Nearly every
 * field has a V-suffixed twin, and each method writes both, so either layout shows the same state.
 * The host calls Init once to wire the buttons, and the clicks come back out through the
 * onBackEvent and onBet… actions. RefreshUI and the setters redraw state as it changes. The
 * IEnumerator methods are coroutines the host must start; they store their tweens in _aniTwLst so
 * StopAllTween can cut them short. Levels arrive 1-based and are turned into list indices by
 * subtracting one.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Lorvivio;
using GameState = Evrolia.GameState;
namespace Game21
{
    internal class UIGame21ForUI : MonoBehaviour
    {
        /// <summary>
        /// The hide colour is white with zero alpha, so hiding a level fades its background images
        /// to transparent instead of deactivating them; ShowP, HideP and TweenColorP all switch
        /// between these two colours.
        /// </summary>
        [Header("Resource")]
        [SerializeField] Color m_BGShowCol = Color.white;
        [SerializeField] Color m_BGHideCol = new Color(1,1,1,0);

        /// <summary>
        /// Groups one level's background images with its root, sprite and light objects; it is
        /// Serializable so the lists below can be filled in the inspector. ShowP only recolours and
        /// ShowPWithNoTween only activates and resets transforms, which is why RefreshUI calls
        /// SetLevelIndex before ShowP.
        /// </summary>
        [Serializable]
        public class ImageShowForLevel
        {
            public List<Image> m_BgImg = null;
            public GameObject m_LevelRootGo = null;
            public GameObject m_LevelSpriteGo = null;
            public GameObject m_LevelLightGo = null;
            public void ShowP(Color show)
            {
                m_BgImg.ForEach((a) => a.color = show);
            }
            /// <summary>
            /// The light is scaled to zero so it stays invisible until LvlUpLevelWithTween grows
            /// it, and the sprite goes back to scale one to undo the zero scale that
            /// LvlUpLevelWithTween leaves at its end.
            /// </summary>
            public void ShowPWithNoTween()
            {
                if (m_LevelRootGo != null)
                    m_LevelRootGo.gameObject.SetActive(true);

                if (m_LevelSpriteGo != null)
                {
                    m_LevelSpriteGo.SetActive(true);

                    m_LevelSpriteGo.transform.localScale = Vector3.one;
                }
                if (m_LevelLightGo != null)
                {
                    m_LevelLightGo.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    m_LevelLightGo.transform.localScale = Vector3.zero;
                }
            }
            /// <summary>
            /// Recolours the images first, then deactivates the root; a null root is skipped but
            /// the image list itself is used without a check.
            /// </summary>
            public void HideP(Color hide)
            {
                m_BgImg.ForEach((a) => a.color = hide);

                if (m_LevelRootGo != null)
                    m_LevelRootGo.gameObject.SetActive(false);
            }
            /// <summary>
            /// Each image is set to the start colour right away, so the fade begins from a known
            /// colour whatever the image showed before. One tweener is returned per image, in the
            /// order of m_BgImg, each lasting GameConfig.CamAnimTime, the same time
            /// LvlChangeLevelWithTween waits.
            /// </summary>
            public Tweener[] TweenColorP(Color start, Color end)
            {
                Tweener[] ret = new Tweener[m_BgImg.Count];

                for (int i = 0; i < m_BgImg.Count; i++)
                {
                    m_BgImg[i].color = start;

                    ret[i] = m_BgImg[i].DOColor(end, GameConfig.CamAnimTime);
                }
                return ret;
            }
        }
        /// <summary>
        /// Indexed by level minus one. Loops index the V list with the horizontal list's count, so
        /// the V list needs at least as many entries. The small-game state reads index
        /// GameConfig.CURR_MAX_LEVEL, so both lists need more than CURR_MAX_LEVEL entries.
        /// </summary>
        [SerializeField] List<ImageShowForLevel> m_ImageForLevel = new List<ImageShowForLevel>();
        [SerializeField] List<ImageShowForLevel> m_ImageForLevelV = new List<ImageShowForLevel>();


        [Header("Horizontal")]
        [SerializeField] UISpriteAnimation m_LevelEliminateAni = null;
        [SerializeField] UISpriteAnimation m_FreeTriggerAni = null;
        [SerializeField] GameObject[] m_RootForPlayerMode = null;
        [SerializeField] GameObject[] m_RootForViewMode = null;
        [SerializeField] GameObject m_RootForFreeTrigger = null;
        [SerializeField] GameObject m_RootForFreeGame = null;
        [SerializeField] GameObject m_RootForFreeGameWin = null;
        [SerializeField] GameObject m_BetMenuRoot = null;
        [SerializeField] GameObject m_BetMenuButtonPrefab = null;
        [SerializeField] GameObject m_BetMenuButtonGo = null;
        [SerializeField] Text m_PeriodeIdText = null;
        [SerializeField] Text m_RoomIdText = null;
        [SerializeField] Text m_WinText = null;
        [SerializeField] Text m_LevelInfoText = null;
        [SerializeField] Text m_BetText = null;
        [SerializeField] UIGame18ImageNumberText m_FreeTriggerText = null;
        [SerializeField] UIGame18ImageNumberText m_FreeMultiText = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameCurText = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameTotalText = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameWinText = null;
        [SerializeField] Button m_BackBtn = null;
        [SerializeField] Button m_MusicBtn = null;
        [SerializeField] Button m_RuleBtn = null;
        [SerializeField] Button m_BetMenuRootBtn = null;
        [SerializeField] Button m_BetReduceBtn = null;
        [SerializeField] Button m_BetRaiseBtn = null;
        [SerializeField] RectTransform m_FreeTriggerMoveRt = null;
        [SerializeField] RectTransform m_FreeTriggerGrayRt = null;
        [SerializeField] RectTransform m_FreeWinScaleRootRt= null;
        [SerializeField] RectTransform m_FreeMulitTextLightRt = null;
        /// <summary>
        /// Hold the buttons created by RefreshBetContent; DeleteOldBetBtns and OnDestroy set them
        /// to null, and RefreshBetContent allocates them again.
        /// </summary>
        Button[] _BetMenuButtons = new Button[0];
        Button[] _BetMenuButtonsV = new Button[0];

        [Space(10)]
        [Header("Vertical")]
        [SerializeField] UISpriteAnimation m_LevelEliminateAniV = null;
        [SerializeField] UISpriteAnimation m_FreeTriggerAniV = null;
        [SerializeField] GameObject[] m_RootForPlayerModeV = null;
        [SerializeField] GameObject[] m_RootForViewModeV = null;
        [SerializeField] GameObject m_RootForFreeTriggerV = null;
        [SerializeField] GameObject m_RootForFreeGameV = null;
        [SerializeField] GameObject m_RootForFreeGameWinV = null;
        [SerializeField] GameObject m_BetMenuRootV = null;
        [SerializeField] GameObject m_BetMenuButtonPrefabV = null;
        [SerializeField] GameObject m_BetMenuButtonGoV = null;
        [SerializeField] Text m_PeriodeIdTextV = null;
        [SerializeField] Text m_RoomIdTextV = null;
        [SerializeField] Text m_WinTextV = null;
        [SerializeField] Text m_LevelInfoTextV = null;
        [SerializeField] Text m_BetTextV = null;
        [SerializeField] UIGame18ImageNumberText m_FreeTriggerTextV = null;
        [SerializeField] UIGame18ImageNumberText m_FreeMultiTextV = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameCurTextV = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameTotalTextV = null;
        [SerializeField] UIGame18ImageNumberText m_FreeGameWinTextV = null;
        [SerializeField] Button m_BackBtnV = null;
        [SerializeField] Button m_MusicBtnV = null;
        [SerializeField] Button m_RuleBtnV = null;
        [SerializeField] Button m_BetMenuRootBtnV = null;
        [SerializeField] Button m_BetReduceBtnV = null;
        [SerializeField] Button m_BetRaiseBtnV = null;
        [SerializeField] RectTransform m_FreeTriggerMoveRtV = null;
        [SerializeField] RectTransform m_FreeTriggerGrayRtV = null;
        [SerializeField] RectTransform m_FreeWinScaleRootRtV = null;
        [SerializeField] RectTransform m_FreeMulitTextLightRtV = null;

        /// <summary>
        /// The host subscribes to these. Each is invoked only after a null check, so a click with
        /// no subscriber does nothing.
        /// </summary>
        internal Action onBackEvent = null;
        /// <summary>
        /// Receives the button's position in the array given to RefreshBetContent, not the bet
        /// amount.
        /// </summary>
        internal Action<int> onBetChangeByMenuEvent = null;
        /// <summary>
        /// Receives -1 from the reduce buttons and +1 from the raise buttons.
        /// </summary>
        internal Action<int> onBetChangeBySideBtnEvent = null;

        /// <summary>
        /// The two endless rotations of the free-game multiplier light, one per layout. RefreshUI
        /// kills them before anything else can restart them.
        /// </summary>
        private Tweener[] _freeMultiLightTw = new Tweener[2];

        /// <summary>
        /// Tweens started by the coroutines are collected here so StopAllTween can kill them early.
        /// When a coroutine finishes its wait it only clears the list, because by then the tweens
        /// have run their full time.
        /// </summary>
        private List<Tweener> _aniTwLst = new List<Tweener>();
        /// <summary>
        /// The running count-up of the win text; its OnKill callback resets this field to null.
        /// </summary>
        private Tweener _winTextTw = null;

        /// <summary>
        /// Scale the level light and sprite grow to during a level-up pulse.
        /// </summary>
        private Vector3 _lightMaxBig = new Vector3(1.2f,1.2f,1.2f);
        /// <summary>
        /// Anchored position and scale that the free-trigger marker moves to, wherever it started.
        /// </summary>
        private Vector2 _freemoveEndPst = new Vector2(3, 52);
        private Vector3 _freemoveEndScale = new Vector3(2.5f,2.5f,2.5f);

        /// <summary>
        /// Durations in seconds for the free-trigger move and the free-win count-up.
        /// </summary>
        private float _freeMoveTime = 1;
        private float _freeWinTextJumpTime = 2;
        #region UIEvent
        void BackBtnEvent()
        {
            if (onBackEvent != null)
                onBackEvent();
        }
        /// <summary>
        /// Asks GameUIHelper for the current setting and flips it. When muting it passes true to
        /// ChangeMuteButtonImage, which shows child 1 of the music buttons, so child 1 is visible
        /// exactly while music is off; Init follows the same rule.
        /// </summary>
        void MutebtnOnClicked()
        {
            if (GameUIHelper.IsMusicEnabled())
            {
                GameUIHelper.SetMusicMuted(true);

                //change sound image 
                ChangeMuteButtonImage(true);
            }
            else
            {
                GameUIHelper.SetMusicMuted(false);

                //change image to mute
                ChangeMuteButtonImage(false);
            }
        }
        void Side_BetLessBtnClicked()
        {
            OnSideBetBtn(-1);
        }
        void Side_BetAddBtnClicked()
        {
            OnSideBetBtn(1);
        }
        /// <summary>
        /// Plays the button click sound, then hands PageManager.vp and the game id's enum name to
        /// PageManager.baw.
        /// </summary>
        void RuleBtn()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_BUTTON_CLICL));
            PageManager.baw(PageManager.vp, GameDefine.GameId.BirdsParty.ToString());
        }
        /// <summary>
        /// The horizontal menu's active state decides for both layouts, and both are set to its
        /// opposite, so the two menus end up in step even if they were not before.
        /// </summary>
        void BetMenuBtnAction()
        {
            bool show = m_BetMenuRoot.activeSelf;

            m_BetMenuRoot.SetActive(!show);
            m_BetMenuRootV.SetActive(!show);
        }
        void OnBetBtn(int menuIndex)
        {
            if (onBetChangeByMenuEvent != null)
                onBetChangeByMenuEvent(menuIndex);
        }
        void OnSideBetBtn(int step)
        {
            if (onBetChangeBySideBtnEvent != null)
                onBetChangeBySideBtnEvent(step);
        }
        #endregion
        #region public

        /// <summary>
        /// Order matters. Every level is hidden and the free-game roots and light tweens are
        /// cleared. SetLevelIndex then reactivates the current level's root that HideP just turned
        /// off, and the switch recolours and enables parts for the new state. For example, in
        /// common play with newLvl 3, index 2 is shown and recoloured. In the small game, the
        /// background at index CURR_MAX_LEVEL is coloured instead, while level newLvl keeps its
        /// root active but its images stay transparent. Any other state ends with everything hidden
        /// except that root.
        /// </summary>
        internal void RefreshUI(GameState newState, int newLvl)
        {
            //clean all image and info 
            m_ImageForLevel.ForEach((a) => a.HideP(m_BGHideCol));
            m_ImageForLevelV.ForEach((a) => a.HideP(m_BGHideCol));

            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);
            m_RootForFreeGame.SetActive(false);
            m_RootForFreeGameV.SetActive(false);

            // Killing before a possible restart keeps repeated small-game refreshes from stacking
            // rotations, and nulling lets the next refresh skip tweens that are already gone.
            if (_freeMultiLightTw[0] != null)
            {
                _freeMultiLightTw[0].Kill();
                _freeMultiLightTw[0] = null;
            }

            if (_freeMultiLightTw[1] != null)
            {
                _freeMultiLightTw[1].Kill();
                _freeMultiLightTw[1] = null;
            }

            SetLevelIndex(newLvl);

            switch (newState)
            {
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    m_ImageForLevel[newLvl - 1].ShowP(m_BGShowCol);
                    m_ImageForLevelV[newLvl - 1].ShowP(m_BGShowCol);

                    SetBetOperateEnabled(true);
                    break;
                case GameState.enGameState_In_SmallGame:
                    {
                        m_ImageForLevel[GameConfig.CURR_MAX_LEVEL].ShowP(m_BGShowCol);
                        m_ImageForLevelV[GameConfig.CURR_MAX_LEVEL].ShowP(m_BGShowCol);

                        SetBetOperateEnabled(false);

                        m_RootForFreeGame.SetActive(true);
                        m_RootForFreeGameV.SetActive(true);

                        // The light rotation is reset to zero first, so each call starts from the
                        // same angle. With SetLoops(-1) and DOTween's default restart looping, the
                        // light turns 0 to 180 degrees linearly in 3 seconds, snaps back and
                        // repeats until RefreshUI kills it.
                        Vector3 toAng = new Vector3(0, 0, 180);
                        m_FreeMulitTextLightRt.localRotation = Quaternion.Euler(Vector3.zero);
                        m_FreeMulitTextLightRtV.localRotation = Quaternion.Euler(Vector3.zero);

                        _freeMultiLightTw[0] = m_FreeMulitTextLightRt.DORotate(toAng, 3f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1);
                        _freeMultiLightTw[1] = m_FreeMulitTextLightRtV.DORotate(toAng, 3f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Turns the 1-based level into an index. For example, newLvl 1 shows index 0 and hides the
        /// rest. A level of 0 or above the list count matches no index, so every level is hidden.
        /// </summary>
        internal void SetLevelIndex(int newLvl)
        {
            newLvl -= 1;

            for (int i = 0; i < m_ImageForLevel.Count; i++)
            {
                if (i == newLvl)
                {
                    m_ImageForLevel[i].ShowPWithNoTween();
                    m_ImageForLevelV[i].ShowPWithNoTween();
                }
                else
                {
                    m_ImageForLevel[i].HideP(m_BGHideCol);
                    m_ImageForLevelV[i].HideP(m_BGHideCol);
                }
            }
        }
        internal void SetPeriodeId(long id)
        {
            m_PeriodeIdText.text = "Periode: " + id;
            m_PeriodeIdTextV.text = m_PeriodeIdText.text;
        }
        internal void SetRoomId(string id)
        {
            m_RoomIdText.text = "Room: " + id;
            m_RoomIdTextV.text = m_RoomIdText.text;
        }
        /// <summary>
        /// Writes the text as "WIN " plus the grouped amount. SetTotalBetWithTween depends on this
        /// exact four-character prefix when it reads the number back.
        /// </summary>
        internal void SetTotalBet(long bet)
        {
            m_WinText.text = "WIN " + CoinFormat.Grouped(bet);
            m_WinTextV.text = m_WinText.text;
        }
        /// <summary>
        /// Reads the value currently shown back out of the text instead of keeping it in a field.
        /// For example, "WIN 1,250" loses its first four characters to give "1,250", then its
        /// commas to give "1250", and parses to 1250. If parsing fails, TryParse leaves current at
        /// 0. The tween then runs as a float from current to bet over GameConfig.WinTextTweenTime,
        /// passing each value through oj.bhsx into SetTotalBet. A previous count-up is killed first
        /// so two tweens never write the text at once.
        /// </summary>
        internal void SetTotalBetWithTween(long bet)
        {
            if (_winTextTw != null)
                _winTextTw.Kill();

            StringBuilder sb = new StringBuilder(m_WinText.text);
            sb.Remove(0, 4);
            sb.Replace(",", string.Empty);

            long current = 0;
            long.TryParse(sb.ToString(), out current);

            _winTextTw = DOTween.To((value) => SetTotalBet(oj.bhsx(value)), (float)current, (float)bet, GameConfig.WinTextTweenTime).OnKill(() => _winTextTw = null);
        }
        /// <summary>
        /// Shows progress as, for example, "3 / 10" in both layouts.
        /// </summary>
        internal void RefreshLevelInfo(int newLvl, int levelMax)
        {
            string content = String.Format("{0} / {1}", newLvl, levelMax);
            m_LevelInfoText.text = content;
            m_LevelInfoTextV.text = content;
        }
        /// <summary>
        /// Old buttons are removed first, so a null or empty array, or a missing prefab, leaves
        /// both menus with no bet buttons.
        /// </summary>
        internal void RefreshBetContent(int[] betContent)
        {
            DeleteOldBetBtns();

            if (betContent == null || betContent.Length == 0)
                return;

            if (m_BetMenuButtonPrefab == null)
                return;

            _BetMenuButtons = new Button[betContent.Length];
            _BetMenuButtonsV = new Button[betContent.Length];

            // Walks the amounts from last to first. Each button asks for sibling position Length
            // minus index: with three amounts, index 2 asks for 1, index 1 for 2 and index 0 for
            // 3.
            for (int i = betContent.Length - 1; i >= 0; i--)
            {
                // The loop variable is copied so each click lambda captures its own index; the
                // lambdas would otherwise share i.
                int index = i;

                GameObject go = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                go.name = index.ToString();
                go.SetActive(true);
                go.transform.localScale = Vector3.one;

                go.transform.SetSiblingIndex(betContent.Length - index);

                Button btn = go.GetComponent<Button>();
                // An instance without a Button is destroyed and skipped, which leaves its slot in
                // _BetMenuButtons null.
                if (btn == null)
                {
                    Destroy(go);
                    continue;
                }
                btn.onClick.AddListener(() => { OnBetBtn(index); });
                btn.GetComponentInChildren<Text>().text = betContent[i].ToString();

                _BetMenuButtons[i] = btn;

                // A vertical copy is made only when m_BetMenuButtonPrefabV is assigned; it is
                // parented under m_BetMenuRootV and labelled and wired the same way.
                if (m_BetMenuButtonPrefabV != null)
                {
                    go = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRootV.transform);
                    go.name = index.ToString();
                    go.SetActive(true);
                    go.transform.localScale = Vector3.one;

                    go.transform.SetSiblingIndex(betContent.Length - index);

                    btn = go.GetComponent<Button>();
                    if (btn == null)
                    {
                        Destroy(btn);
                        continue;
                    }
                    btn.onClick.AddListener(() => { OnBetBtn(index); });
                    btn.GetComponentInChildren<Text>().text = betContent[i].ToString();

                    _BetMenuButtonsV[i] = btn;
                }
            }
        }
        /// <summary>
        /// Unity's Destroy takes effect after the current frame's update. When RefreshBetContent
        /// calls this and then creates new buttons, the old objects are therefore still children
        /// while the new ones get their sibling positions.
        /// </summary>
        void DeleteOldBetBtns()
        {
            // Finds the old buttons again in both menus' hierarchies, including inactive ones, so
            // buttons under m_BetMenuRoot and m_BetMenuRootV are destroyed here.
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>(true);
            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; i++)
                {
                    // Objects that are the horizontal or vertical prefab itself are skipped, so a
                    // prefab kept as a child of a menu survives clearing.
                    if (_BetMenuButtons[i].gameObject == m_BetMenuButtonPrefab || _BetMenuButtons[i].gameObject == m_BetMenuButtonPrefabV)
                        continue;
                    Destroy(_BetMenuButtons[i].gameObject);
                }
            }
            _BetMenuButtonsV = m_BetMenuRootV.GetComponentsInChildren<Button>(true);
            if (_BetMenuButtonsV != null)
            {
                for (int i = 0; i < _BetMenuButtonsV.Length; i++)
                {
                    if (_BetMenuButtonsV[i].gameObject == m_BetMenuButtonPrefab || _BetMenuButtonsV[i].gameObject == m_BetMenuButtonPrefabV)
                        continue;
                    Destroy(_BetMenuButtonsV[i].gameObject);
                }
            }
            _BetMenuButtonsV = null;
            _BetMenuButtons = null;
        }
        internal void SetFreeMultiContent(int value)
        {
            m_FreeMultiText.text = value.ToString();
            m_FreeMultiTextV.text = value.ToString();
        }
        /// <summary>
        /// For example, 2 and 10 put "2" in the current text and "10" in the total text of both
        /// layouts.
        /// </summary>
        internal void SetFreeGameContent(int current_value, int total_value)
        {
            m_FreeGameCurText.text = current_value.ToString();
            m_FreeGameCurTextV.text = m_FreeGameCurText.text;
            m_FreeGameTotalText.text = total_value.ToString();
            m_FreeGameTotalTextV.text = m_FreeGameTotalText.text;
        }
        internal void SetCurrentBet(float bet)
        {
            m_BetText.text = bet.ToString();
            m_BetTextV.text = m_BetText.text;
        }
        internal void HideBetMenu()
        {
            m_BetMenuRoot.gameObject.SetActive(false);
            m_BetMenuRootV.gameObject.SetActive(false);
        }
        /// <summary>
        /// Coroutine; levels are 1-based. Going from level 2 to 3, for example, fades index 1 from
        /// shown to hidden and index 2 from hidden to shown, in both layouts at the same time. It
        /// then waits the tween length and clears the list.
        /// </summary>
        internal System.Collections.IEnumerator LvlChangeLevelWithTween(int oldValue, int newValue)
        {
            oldValue -= 1;
            newValue -= 1;

            _aniTwLst.AddRange(m_ImageForLevel[oldValue].TweenColorP(m_BGShowCol, m_BGHideCol));
            _aniTwLst.AddRange(m_ImageForLevelV[oldValue].TweenColorP(m_BGShowCol, m_BGHideCol));
            _aniTwLst.AddRange(m_ImageForLevel[newValue].TweenColorP(m_BGHideCol, m_BGShowCol));
            _aniTwLst.AddRange(m_ImageForLevelV[newValue].TweenColorP(m_BGHideCol, m_BGShowCol));

            yield return new WaitForSeconds(GameConfig.CamAnimTime);

            _aniTwLst.Clear();
        }
        /// <summary>
        /// Coroutine. At the start the light begins a rotation lasting the whole tweenTime, while
        /// light and sprite grow over the half time. It then waits the half time, holds for the
        /// longest time, shrinks both to zero while the elimination animation plays, and waits
        /// whatever is left. For example, tweenTime 3, half 0.5 and longest 1 give waits of 0.5, 1
        /// and 1.5. The level's light and sprite objects must be assigned, because they are used
        /// without a check.
        /// </summary>
        internal System.Collections.IEnumerator LvlUpLevelWithTween(int newValue, float tweenTime)
        {
            newValue -= 1;

            _aniTwLst.Add(m_ImageForLevel[newValue].m_LevelLightGo.transform.DOLocalRotate(new Vector3(0, 0, 180), tweenTime, RotateMode.Fast));
            _aniTwLst.Add(m_ImageForLevelV[newValue].m_LevelLightGo.transform.DOLocalRotate(new Vector3(0, 0, 180), tweenTime, RotateMode.Fast));
            _aniTwLst.Add(m_ImageForLevel[newValue].m_LevelLightGo.transform.DOScale(_lightMaxBig, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevelV[newValue].m_LevelLightGo.transform.DOScale(_lightMaxBig, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevel[newValue].m_LevelSpriteGo.transform.DOScale(_lightMaxBig, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevelV[newValue].m_LevelSpriteGo.transform.DOScale(_lightMaxBig, GameConfig.LevelLightCommonScaleASTweenTimeHalf));

            float waitTime = tweenTime;

            waitTime -= GameConfig.LevelLightCommonScaleASTweenTimeHalf;
            yield return new WaitForSeconds(GameConfig.LevelLightCommonScaleASTweenTimeHalf);

            waitTime -= GameConfig.LevelLightLongestScaleASTweenTime;
            yield return new WaitForSeconds(GameConfig.LevelLightLongestScaleASTweenTime);

            _aniTwLst.Add(m_ImageForLevel[newValue].m_LevelLightGo.transform.DOScale(Vector3.zero, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevelV[newValue].m_LevelLightGo.transform.DOScale(Vector3.zero, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevel[newValue].m_LevelSpriteGo.transform.DOScale(Vector3.zero, GameConfig.LevelLightCommonScaleASTweenTimeHalf));
            _aniTwLst.Add(m_ImageForLevelV[newValue].m_LevelSpriteGo.transform.DOScale(Vector3.zero, GameConfig.LevelLightCommonScaleASTweenTimeHalf));

            m_LevelEliminateAni.gameObject.SetActive(true);
            m_LevelEliminateAniV.gameObject.SetActive(true);
            m_LevelEliminateAni.Play_FromAToBToBTransform(true);
            m_LevelEliminateAniV.Play_FromAToBToBTransform(true);
            yield return new WaitForSeconds(waitTime);

            m_LevelEliminateAni.Stop();
            m_LevelEliminateAniV.Stop();
            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);
        }
        /// <summary>
        /// Kills the collected tweens and the win count-up, then hides the elimination animation
        /// and the free-trigger and free-win roots. Running coroutines are not stopped and continue
        /// after their current wait. The multiplier-light rotations are left to RefreshUI.
        /// </summary>
        internal void StopAllTween()
        {
            _aniTwLst.ForEach((a) => { a.Kill(); });
            _aniTwLst.Clear();

            if (_winTextTw != null)
            {
                _winTextTw.Kill();
                _winTextTw = null;
            }

            m_LevelEliminateAni.Stop();
            m_LevelEliminateAniV.Stop();
            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);

            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);

            m_RootForFreeGameWin.SetActive(false);
            m_RootForFreeGameWinV.SetActive(false);
        }
        /// <summary>
        /// Coroutine lasting about four seconds. The horizontal marker and grey copy are placed at
        /// start and the vertical ones at end, and both markers then fly to the same anchored
        /// position while growing. After the move each marker is hidden, the trigger animation
        /// plays and the free count appears; that count is also copied into the multiplier texts.
        /// After three more seconds the trigger roots are hidden.
        /// </summary>
        internal System.Collections.IEnumerator BonusGameTriggerAni(int bonusGameFreeCount, Vector3 start, Vector3 end)
        {
            m_RootForFreeTrigger.SetActive(true);
            m_RootForFreeTriggerV.SetActive(true);

            m_FreeTriggerGrayRt.position = start;
            m_FreeTriggerGrayRt.gameObject.SetActive(true);
            m_FreeTriggerGrayRtV.position = end;
            m_FreeTriggerGrayRtV.gameObject.SetActive(true);

            m_FreeTriggerMoveRt.position = start;
            m_FreeTriggerMoveRt.localScale = Vector3.one;
            m_FreeTriggerMoveRt.gameObject.SetActive(true);
            m_FreeTriggerMoveRtV.position = end;
            m_FreeTriggerMoveRtV.localScale = Vector3.one;
            m_FreeTriggerMoveRtV.gameObject.SetActive(true);

            m_FreeTriggerAni.gameObject.SetActive(false);
            m_FreeTriggerAniV.gameObject.SetActive(false);
            m_FreeTriggerText.gameObject.SetActive(false);
            m_FreeTriggerTextV.gameObject.SetActive(false);

            _aniTwLst.Add(m_FreeTriggerMoveRt.DOAnchorPos(_freemoveEndPst,_freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRt.DOScale(_freemoveEndScale, _freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRtV.DOAnchorPos(_freemoveEndPst, _freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRtV.DOScale(_freemoveEndScale, _freeMoveTime));

            yield return new WaitForSeconds(_freeMoveTime);

            m_FreeTriggerMoveRt.gameObject.SetActive(false);
            m_FreeTriggerMoveRtV.gameObject.SetActive(false);

            m_FreeTriggerAni.gameObject.SetActive(true);
            m_FreeTriggerAni.Play_FromAToBToBTransform(true);
            m_FreeTriggerAniV.gameObject.SetActive(true);
            m_FreeTriggerAniV.Play_FromAToBToBTransform(true);

            m_FreeTriggerText.text = bonusGameFreeCount.ToString();
            m_FreeTriggerTextV.text = m_FreeTriggerText.text;
            m_FreeTriggerText.gameObject.SetActive(true);
            m_FreeTriggerTextV.gameObject.SetActive(true);
            m_FreeMultiText.text = m_FreeTriggerText.text;
            m_FreeMultiTextV.text = m_FreeTriggerText.text;

            yield return new WaitForSeconds(3f);
            _aniTwLst.Clear();

            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);
        }
        /// <summary>
        /// Coroutine lasting about six seconds. StopAllTween runs first and hides the free-win
        /// roots, which are reactivated straight away. The panel scales from zero to one over a
        /// second. Each win text is then reset to "0" and tweened by oj.bhss from 0 to end over the
        /// jump time. The panel stays up for three seconds and is then hidden.
        /// </summary>
        internal System.Collections.IEnumerator TotalWinWithTween(long end)
        {
            StopAllTween();
            m_RootForFreeGameWin.SetActive(true);
            m_RootForFreeGameWinV.SetActive(true);

            m_FreeGameWinText.gameObject.SetActive(false);
            m_FreeGameWinTextV.gameObject.SetActive(false);
            m_FreeWinScaleRootRt.localScale = Vector3.zero;
            m_FreeWinScaleRootRtV.localScale = Vector3.zero;

            _aniTwLst.Add(m_FreeWinScaleRootRt.DOScale(Vector3.one, 1));
            _aniTwLst.Add(m_FreeWinScaleRootRtV.DOScale(Vector3.one, 1));
            yield return new WaitForSeconds(1);

            m_FreeGameWinText.gameObject.SetActive(true);
            m_FreeGameWinTextV.gameObject.SetActive(true);
            m_FreeGameWinText.text = "0";
            m_FreeGameWinTextV.text = "0";
            _aniTwLst.Add(oj.bhss(m_FreeGameWinText, 0, end,_freeWinTextJumpTime));
            _aniTwLst.Add(oj.bhss(m_FreeGameWinTextV, 0, end, _freeWinTextJumpTime));
            yield return new WaitForSeconds(_freeWinTextJumpTime);

            _aniTwLst.Clear();

            yield return new WaitForSeconds(3);
            m_RootForFreeGameWin.SetActive(false);
            m_RootForFreeGameWinV.SetActive(false);
        }
        /// <summary>
        /// true shows the player-mode roots, the bet menu button and the side bet buttons, and
        /// hides the view-mode roots; false does the reverse. The V arrays are indexed with the
        /// horizontal lengths, so they must be at least as long. The menu root button's
        /// interactable state is left to SetBetOperateEnabled.
        /// </summary>
        internal void SetCamOperateOnAllShow(bool state)
        {
            for (int i = 0; i < m_RootForPlayerMode.Length; i++)
            {
                m_RootForPlayerMode[i].SetActive(state);
                m_RootForPlayerModeV[i].SetActive(state);
            }
            for (int i = 0; i < m_RootForViewMode.Length; i++)
            {
                m_RootForViewMode[i].SetActive(!state);
                m_RootForViewModeV[i].SetActive(!state);
            }

            m_BetMenuButtonGo.SetActive(state);
            m_BetMenuButtonGoV.SetActive(state);

            m_BetReduceBtn.interactable = state;
            m_BetReduceBtnV.interactable = state;
            m_BetRaiseBtn.interactable = state;
            m_BetRaiseBtnV.interactable = state;
        }
        #endregion
        #region private

        /// <summary>
        /// If a music button has fewer than two children, GetChild throws. The catch logs the error
        /// so the click handler does not fail, but when the horizontal line throws, the vertical
        /// line is not reached.
        /// </summary>
        void ChangeMuteButtonImage(bool needSound)
        {
            try
            {
                m_MusicBtn.transform.GetChild(1).gameObject.SetActive(needSound);
                m_MusicBtnV.transform.GetChild(1).gameObject.SetActive(needSound);
            }
            catch (Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }
        /// <summary>
        /// Disabling also closes any open bet menu in both layouts; enabling does not reopen it.
        /// </summary>
        void SetBetOperateEnabled(bool state)
        {
            m_BetMenuRootBtn.interactable = state;
            m_BetMenuRootBtnV.interactable = state;

            if (!state)
            {
                m_BetMenuRoot.SetActive(false);
                m_BetMenuRootV.SetActive(false);
            }

            m_BetReduceBtn.interactable = state;
            m_BetReduceBtnV.interactable = state;
            m_BetRaiseBtn.interactable = state;
            m_BetRaiseBtnV.interactable = state;
        }
        #endregion

        /// <summary>
        /// Removes the listeners Init added: the back, music and rule handlers by name, and all
        /// listeners from the side bet and menu root buttons.
        /// </summary>
        void OnDestroy()
        {
            m_BackBtn.onClick.RemoveListener(BackBtnEvent);
            m_BackBtnV.onClick.RemoveListener(BackBtnEvent);
            m_MusicBtn.onClick.RemoveListener(MutebtnOnClicked);
            m_MusicBtnV.onClick.RemoveListener(MutebtnOnClicked);
            m_RuleBtn.onClick.RemoveListener(RuleBtn);
            m_RuleBtnV.onClick.RemoveListener(RuleBtn);

            _BetMenuButtons = null;
            _BetMenuButtonsV = null;

            m_BetReduceBtn.onClick.RemoveAllListeners();
            m_BetReduceBtnV.onClick.RemoveAllListeners();
            m_BetRaiseBtn.onClick.RemoveAllListeners();
            m_BetRaiseBtnV.onClick.RemoveAllListeners();
            m_BetMenuRootBtn.onClick.RemoveAllListeners();
            m_BetMenuRootBtnV.onClick.RemoveAllListeners();
        }

        #region kernel
        /// <summary>
        /// Must run before the buttons respond; calling it again adds every listener a second time,
        /// so each click would fire twice. SetTotalBet(0) puts "WIN 0" in place, the format
        /// SetTotalBetWithTween later parses, and the mute image is matched to the current music
        /// setting.
        /// </summary>
        internal void Init()
        {
            SetTotalBet(0);
            ChangeMuteButtonImage(!GameUIHelper.IsMusicEnabled());

            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);

            m_BackBtn.onClick.AddListener(BackBtnEvent);
            m_BackBtnV.onClick.AddListener(BackBtnEvent);
            m_MusicBtn.onClick.AddListener(MutebtnOnClicked);
            m_MusicBtnV.onClick.AddListener(MutebtnOnClicked);
            m_RuleBtn.onClick.AddListener(RuleBtn);
            m_RuleBtnV.onClick.AddListener(RuleBtn);
            m_BetReduceBtn.onClick.AddListener(Side_BetLessBtnClicked);
            m_BetReduceBtnV.onClick.AddListener(Side_BetLessBtnClicked);
            m_BetRaiseBtn.onClick.AddListener(Side_BetAddBtnClicked);
            m_BetRaiseBtnV.onClick.AddListener(Side_BetAddBtnClicked);
            m_BetMenuRootBtn.onClick.AddListener(BetMenuBtnAction);
            m_BetMenuRootBtnV.onClick.AddListener(BetMenuBtnAction);
        }
        #endregion
    }
}

/*
 * Drives a game's control bar in two layouts at once, horizontal and vertical, where each control
 * is an H and V pair that is switched together. MyStart must run after the serialized references
 * are set: it wires the click listeners and builds the auto-play count items, and OnDestroy
 * detaches the listeners again. Most clicks play the click sound and forward to the UICyroZoRoot
 * singleton, usually gated by its IsReadyToSpin, IsIdleForInput or GetIsMyPlayNow checks. State
 * comes back in through SetSpin, RefreshBetMenuText and the Show methods, which set icons, texts
 * and interactability. The open or closed state of the menu, bet list and auto list is read from
 * the H objects alone, so the V objects follow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
    internal sealed class UICyroZoButton : MonoBehaviour
    {
        /// <summary>
        /// Optional reference: MyStart and ShowBankButton check it for null before use, so it may
        /// be left unassigned.
        /// </summary>
        [SerializeField]
        Button m_RefreshButton;
        // Menu - Horizontal
        [Header("Menu - H")]
        [SerializeField]
        GameObject m_MenuRootGoH = null;
        [SerializeField]
        GameObject m_MenuBtnMaskGoH = null;
        [SerializeField]
        Button m_MenuBtnH = null;
        [SerializeField]
        Button m_LeaveButtonH = null;
        [SerializeField]
        Button m_MusicButtonH = null;
        [SerializeField]
        Button m_BankButtonH = null;
        [SerializeField]
        Button m_RuleBtnH = null;

        // Menu - Vertical
        [Header("Menu - V")]
        [SerializeField]
        GameObject m_MenuRootGoV = null;
        [SerializeField]
        GameObject m_MenuBtnMaskGoV = null;
        [SerializeField]
        Button m_MenuBtnV = null;
        [SerializeField]
        Button m_LeaveButtonV = null;
        [SerializeField]
        Button m_MusicButtonV = null;
        [SerializeField]
        Button m_BankButtonV = null;
        [SerializeField]
        Button m_RuleBtnV = null;

        // 判斷按鈕顯示隱藏
        [Header("Gamble")]
        [SerializeField]
        Button m_GambleButtonH = null;
        [SerializeField]
        Button m_GambleButtonV = null;

        // 下注 - Horizontal
        [Header("Bet - H")]
        [SerializeField]
        Button m_BetAddButtonH;
        [SerializeField]
        Button m_BetCutButtonH;
        [SerializeField]
        Button m_BetMenuButtonH;
        [SerializeField]
        GameObject m_BetMenuRootH;
        [SerializeField]
        GameObject m_BetMenuButtonPrefabH;

        // 下注 - Vertical
        [Header("Bet - V")]
        [SerializeField]
        Button m_BetAddButtonV;
        [SerializeField]
        Button m_BetCutButtonV;

        Button[] _BetMenuButtonsH;           // 下注 - Horizontal - 存取 下注選項 物件快取
        Button[] _BetMenuButtonsV;           // 下注 - Vertical - 存取 下注選項 物件快取

        // 自動遊戲 - Horizontal
        [Header("Auto - H")]
        [SerializeField]
        Button m_AutoButtonH;
        [SerializeField]
        Text m_AutoTimesTxtH;              // 自動遊玩次數
        [SerializeField]
        GameObject m_AutoSelectRootGoH;
        [SerializeField]
        GameObject m_AutoSelectItemPrefabH;

        // 自動遊戲 - Vertical
        [Header("Auto - V")]
        [SerializeField]
        Button m_AutoButtonV;
        [SerializeField]
        Text m_AutoTimesTxtV;              // 自動遊玩次數
        [SerializeField]
        GameObject m_AutoSelectRootGoV;
        [SerializeField]
        GameObject m_AutoSelectItemPrefabV;

        [Header("Trubo")]
        [SerializeField]
        Button m_TurboH;
        [SerializeField]
        Button m_TurboV;

        [Header("Spin")]
        [SerializeField]
        List<GameObject> m_SpinImgGoLstH = new List<GameObject>();  // 旋轉按鈕的 image物件 - Horizontal
        [SerializeField]
        List<GameObject> m_SpinImgGoLstV = new List<GameObject>();  // 旋轉按鈕的 image物件 - Vertical

        [SerializeField]
        Button m_SpinButtonH;
        [SerializeField]
        Button m_SpinButtonV;

        [Header("Free")]
        [SerializeField]
        Button m_FreeGameButtonH;
        [SerializeField]
        Button m_FreeGameButtonV;

        [Header("Special")]
        [SerializeField]
        Button m_SpecialForSkipAniButtonH;
        [SerializeField]
        Button m_SpecialForSkipAniButtonV;

        // 選單
        DG.Tweening.Tweener[] _menuTw = new DG.Tweening.Tweener[2];
        /// <summary>
        /// The show and hide targets for the menu tweens differ only in y, which is 0 when hidden.
        /// Slot 0 of _menuTw serves the H menu and slot 1 the V menu.
        /// </summary>
        Vector3 _menuShow = new Vector3(1, 1, 1);
        Vector3 _menuHide = new Vector3(1, 0, 1);

        // 自動玩法 star
        int[] _spinCnt = new int[] { 999, 500, 200, 100, 50 }; // 自動 rotet 次數選項

        /// <summary>
        /// Used as the label instead of a number when an entry of _spinCnt is -1; that item's
        /// listener then passes -1 on to onAutoSelectClick.
        /// </summary>
        string _spinInfinity = "∞";    // 無限大

        /// <summary>
        /// Item i is labelled from _spinCnt[i]. RefreshAutoSelectV only adds items to these lists
        /// and never removes them.
        /// </summary>
        List<GameObject> _autoSelectItemCacheH = new List<GameObject>();    // 自動 rotet 次數選擇的物件快取
        List<GameObject> _autoSelectItemCacheV = new List<GameObject>();    // 垂直時 自動 rotet 次數選擇的物件快取

        /// <summary>
        /// Slot 0 holds the H icon tween and slot 1 the V icon tween. SetSpain kills and clears
        /// both before it may start new ones, so at most one such tween per layout runs.
        /// </summary>
        Tweener[] _spinTurnTW = new Tweener[2]; // 主要按鈕旋轉的 tween  

        /// <summary>
        /// When this is null, OnAutoClick only plays the click sound. A false result toggles the
        /// count panels, and a true result calls StopAuto and hides the count display.
        /// </summary>
        internal System.Func<bool> onAutoClickCheck;   // 自動玩檢測
        internal System.Action onTurboClick;    // 快速玩
        /// <summary>
        /// Receives the count of the clicked item, taken from _spinCnt, after both count panels
        /// have closed.
        /// </summary>
        internal System.Action<int> onAutoSelectClick;   // 自動玩次數選擇 event

        /// <summary>
        /// Method-group listeners are removed one at a time, which matches only that method on this
        /// instance. The other buttons use RemoveAllListeners, which clears every runtime listener
        /// on them, including any added outside this class. Listeners on the instantiated bet and
        /// auto items are not touched here.
        /// </summary>
        void OnDestroy()
        {
            m_MenuBtnH.onClick.RemoveListener(OnMenuClick);
            m_MenuBtnV.onClick.RemoveListener(OnMenuClick);
            m_LeaveButtonH.onClick.RemoveListener(OnLeaveClick);
            m_LeaveButtonV.onClick.RemoveListener(OnLeaveClick);
            m_MusicButtonH.onClick.RemoveListener(OnMusicClick);
            m_MusicButtonV.onClick.RemoveListener(OnMusicClick);
            m_BankButtonH.onClick.RemoveListener(OnBankClick);
            m_BankButtonV.onClick.RemoveListener(OnBankClick);
            m_RuleBtnH.onClick.RemoveListener(OnRuleClick);
            m_RuleBtnV.onClick.RemoveListener(OnRuleClick);
            m_GambleButtonH.onClick.RemoveListener(OnGambleClick);
            m_GambleButtonV.onClick.RemoveListener(OnGambleClick);

            m_BetAddButtonH.onClick.RemoveAllListeners();
            m_BetAddButtonV.onClick.RemoveAllListeners();
            m_BetCutButtonH.onClick.RemoveAllListeners();
            m_BetCutButtonV.onClick.RemoveAllListeners();
            m_BetMenuButtonH.onClick.RemoveAllListeners();
            m_TurboH.onClick.RemoveAllListeners();
            m_TurboV.onClick.RemoveAllListeners();
            m_SpinButtonH.onClick.RemoveAllListeners();
            m_SpinButtonV.onClick.RemoveAllListeners();
            m_SpecialForSkipAniButtonH.onClick.RemoveAllListeners();
            m_SpecialForSkipAniButtonV.onClick.RemoveAllListeners();
            m_FreeGameButtonH.onClick.RemoveAllListeners();
            m_FreeGameButtonV.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Calling this more than once adds every listener again, so one click would then run its
        /// handler several times. Menu roots and masks start inactive, so the first OnMenuClick
        /// sees the menu as closed and opens it.
        /// </summary>
        internal void MyStart() // 使用 variables 需要在unity edit 設定後
        {
            m_MenuRootGoH.SetActive(false);
            m_MenuRootGoV.SetActive(false);
            m_MenuBtnMaskGoH.SetActive(false);
            m_MenuBtnMaskGoV.SetActive(false);
            m_MenuBtnH.onClick.AddListener(OnMenuClick);
            m_MenuBtnV.onClick.AddListener(OnMenuClick);
            m_LeaveButtonH.onClick.AddListener(OnLeaveClick);
            m_LeaveButtonV.onClick.AddListener(OnLeaveClick);
            // The icon is set from the current music state before any click: when background music
            // is not playing, the muted icon shows.
            SetSoundImage(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
            m_MusicButtonH.onClick.AddListener(OnMusicClick);
            m_MusicButtonV.onClick.AddListener(OnMusicClick);
            RefreshBankButton();
            m_BankButtonH.onClick.AddListener(OnBankClick);
            m_BankButtonV.onClick.AddListener(OnBankClick);
            m_RuleBtnH.onClick.AddListener(OnRuleClick);
            m_RuleBtnV.onClick.AddListener(OnRuleClick);

            m_GambleButtonH.onClick.AddListener(OnGambleClick);
            m_GambleButtonV.onClick.AddListener(OnGambleClick);

            m_BetAddButtonH.onClick.AddListener(OnBetAddClick);
            m_BetAddButtonV.onClick.AddListener(OnBetAddClickV);
            m_BetCutButtonH.onClick.AddListener(OnBetCutClick);
            m_BetCutButtonV.onClick.AddListener(OnBetCutClickV);
            m_BetMenuButtonH.onClick.AddListener(OnBetMenuClick);
            InitAutoSelectPartH();

            m_AutoButtonH.onClick.AddListener(OnAutoClick);
            m_AutoButtonV.onClick.AddListener(OnAutoClick);
            m_TurboH.onClick.AddListener(OnTurboClick);
            m_TurboV.onClick.AddListener(OnTurboClick);


            m_SpinButtonH.onClick.AddListener(OnSpinClick);
            m_SpinButtonV.onClick.AddListener(OnSpinClick);
            m_FreeGameButtonH.onClick.AddListener(OnFreeGameClick);
            m_FreeGameButtonV.onClick.AddListener(OnFreeGameClick);
            m_SpecialForSkipAniButtonH.onClick.AddListener(OnSpecialForSkipAniClick);
            m_SpecialForSkipAniButtonV.onClick.AddListener(OnSpecialForSkipAniClick);

            // The refresh button is optional, so its listener is only added when it is assigned.
            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefreshClick);
            }
        }

        /// <summary>
        /// The H mask's active flag is the menu's open state: when it is inactive the menu opens,
        /// and when it is active the menu closes.
        /// </summary>
        void OnMenuClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            OnShowMenu(!m_MenuBtnMaskGoH.activeSelf);
        }

        void OnLeaveClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            OnShowMenu(false);
            UICyroZoRoot.GetInstance().OnLeaveButtonClick();
        }

        /// <summary>
        /// Unlike the other handlers, this plays no click sound. Pausing shows the off icon and
        /// resuming shows the on icon.
        /// </summary>
        void OnMusicClick()
        {
            if (Singleton<SoundManager>.GetInstance().IsBgPlaying())
            {
                Singleton<SoundManager>.GetInstance().SetPause();
                SetSoundImage(true);
            }
            else
            {
                Singleton<SoundManager>.GetInstance().SetResume();
                SetSoundImage(false);
            }
        }

        void OnBankClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            OnShowMenu(false);
            DragonNewUtility.OpenBankPage(true);
        }

        void OnRuleClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            OnShowMenu(false);
            UICyroZoRoot.GetInstance().ShowRulePage();
        }

        /// <summary>
        /// The click does nothing unless GetIsMyPlayNow is true, and an ignored click plays no
        /// sound.
        /// </summary>
        void OnGambleClick()
        {
            if (UICyroZoRoot.GetInstance().GetIsMyPlayNow())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
                UICyroZoRoot.GetInstance().ShowGambleGame();
            }
        }

        #region select bet star

        // 下注選項表單
        void OnBetMenuClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            OnShowBetSelect(false);
        }

        // 關閉下注選項表單
        internal void HideBetSelect()
        {
            OnShowBetSelect(true);
        }

        /// <summary>
        /// The parameter named visible forces the list closed when true and toggles it when false.
        /// Opening is refused while IsReadyToSpin is false. Once open, only the button whose name
        /// equals the current bet's text shows img_on. Example: a list built from 250 names a
        /// button "25", so a GetBetCount of 25 highlights it; both values must be in the same unit
        /// for any button to match.
        /// </summary>
        void OnShowBetSelect(bool visible = false)
        {
            if (m_BetMenuRootH.activeSelf || visible)
            {
                m_BetMenuRootH.SetActive(false);
            }
            else
            {
                if (!UICyroZoRoot.GetInstance().IsReadyToSpin())
                    return;

                m_BetMenuRootH.SetActive(true);

                string selectBet = SetBetString(UICyroZoRoot.GetInstance().GetBetCount());

                // RefreshBetMenuText must have filled _BetMenuButtonsH before the list is first
                // opened, since this loop reads the array and each of its buttons.
                for (int i = 0; i < _BetMenuButtonsH.Length; i++)
                {
                    _BetMenuButtonsH[i].transform.Find("img_on").gameObject.SetActive(_BetMenuButtonsH[i].gameObject.name == selectBet);
                }
            }
        }

        // 加號按鈕 - 按下下一個下注選項
        void OnBetAddClick()
        {
            OnBetChange(1);
        }

        // 減號按鈕 - 按下前一個下注選項
        void OnBetCutClick()
        {
            OnBetChange(-1);
        }

        void OnBetAddClickV()
        {
            OnBetChange(1);
        }

        void OnBetCutClickV()
        {
            OnBetChange(-1);
        }

        // 增減下注金額
        void OnBetChange(int val)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            UICyroZoRoot.GetInstance().StepBet(val);
        }

        // 點下注選項的選擇
        void OnBetSelect(int index)
        {
            UICyroZoRoot.GetInstance().ChangeBetByIndex(index);
        }

        // 刷新下注按紐 text
        internal void RefreshBetMenuText(int[] betArr)
        {
            if (betArr == null || betArr.Length == 0)
                return;

            if (m_BetMenuButtonPrefabH == null || m_BetMenuRootH == null)
                return;

            // The caches grow to fit a longer bet list and never shrink. The V cache is only sized
            // here and never filled in this class.
            if (_BetMenuButtonsH == null || _BetMenuButtonsH.Length < betArr.Length)
                Array.Resize(ref _BetMenuButtonsH, betArr.Length);
            if (_BetMenuButtonsV == null || _BetMenuButtonsV.Length < betArr.Length)
                Array.Resize(ref _BetMenuButtonsV, betArr.Length);

            for (int rev = betArr.Length - 1; rev >= 0; rev--)
            {
                // The label is the bet divided by 10, then truncated. Both 250 and 255 give "25",
                // so two bets less than ten apart can share a label and a button name.
                string name = SetBetString(betArr[rev] / 10f);

                // A slot that is still null, whether never built or left null by a failed
                // instantiation, gets a new button here. A failed slot is therefore tried again on
                // the next refresh.
                if (_BetMenuButtonsH[rev] != null)
                {
                    _BetMenuButtonsH[rev].GetComponentInChildren<Text>().text = name;
                    continue;
                }

                _BetMenuButtonsH[rev] = InstBetMenuButton(m_BetMenuButtonPrefabH, m_BetMenuRootH, betArr.Length - rev, rev, name);
            }

            // Slots beyond the current list length were left by an earlier, longer list. They are
            // hidden rather than destroyed, and a later longer list reuses them through the
            // text-update path.
            for (int i = betArr.Length; i < _BetMenuButtonsH.Length; i++)
            {
                _BetMenuButtonsH[i].gameObject.SetActive(false);
                if (_BetMenuButtonsV[i] != null)
                    _BetMenuButtonsV[i].gameObject.SetActive(false);
            }
        }

        // 選擇下注選項 部分
        Button InstBetMenuButton(GameObject prefab, GameObject root, int tIndex, int index, string name)
        {
            GameObject go = null;

            try
            {
                go = UnityEngine.Object.Instantiate<GameObject>(prefab, root.transform);
                go.name = name;
                go.SetActive(true);
                go.transform.localScale = Vector3.one;
                go.transform.SetSiblingIndex(tIndex);

                Button btn = go.GetComponent<Button>();
                btn.onClick.AddListener(() => OnBetSelect(index));
                btn.GetComponentInChildren<Text>().text = name;

                return btn;
            }
            catch (Exception x)
            {
                Debug.LogError("error : " + x.Message);

                if (go != null)
                    UnityEngine.Object.Destroy(go);
            }

            return null;
        }

        // 下注金額顯示文字
        string SetBetString(float bet)
        {
            return ((int)bet).ToString();
        }

        internal void EnableBetButtons()
        {
            SetBetInteractable(true);
        }

        internal void DisableBetButtons()
        {
            SetBetInteractable(false);
        }

        /// <summary>
        /// The bet menu button exists only in the H layout, so it is the only control here without
        /// a V partner.
        /// </summary>
        void SetBetInteractable(bool interactable)
        {
            m_BetMenuButtonH.interactable = interactable;
            m_BetCutButtonH.interactable = interactable;
            m_BetCutButtonV.interactable = interactable;
            m_BetAddButtonH.interactable = interactable;
            m_BetAddButtonV.interactable = interactable;
        }

        #endregion

        #region auto

        /// <summary>
        /// A true val closes both panels. A false val toggles both according to the H panel's state
        /// alone, so the V panel follows the H panel even if the two have drifted apart.
        /// </summary>
        internal void OpenAutoSelectV(bool val = false)
        {
            if (m_AutoSelectRootGoH.activeSelf || val)
            {
                m_AutoSelectRootGoH.SetActive(false);
                m_AutoSelectRootGoV.SetActive(false);
            }
            else
            {
                m_AutoSelectRootGoH.SetActive(true);
                m_AutoSelectRootGoV.SetActive(true);
            }
        }

        /// <summary>
        /// Nothing happens, not even the click sound, while IsReadyToSpin is false.
        /// </summary>
        void OnAutoClick()
        {
            if (!UICyroZoRoot.GetInstance().IsReadyToSpin())
                return;

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);

            if (onAutoClickCheck != null)
            {
                if (!onAutoClickCheck.Invoke())
                {
                    OpenAutoSelectV();

                    return;
                }

                UICyroZoRoot.GetInstance().StopAuto();
                SetAuto(false); // 關閉自動次數顯示
            }
        }

        // 點自動選項 event
        void OnAutoSelectClick(int cnt)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            m_AutoSelectRootGoH.SetActive(false);
            m_AutoSelectRootGoV.SetActive(false);

            if (onAutoSelectClick != null)
                onAutoSelectClick.Invoke(cnt);
        }

        // 初始化自動玩法次數選擇
        void InitAutoSelectPartH()
        {
            RefreshAutoSelectV(m_AutoSelectItemPrefabH, m_AutoSelectRootGoH, _autoSelectItemCacheH);
            RefreshAutoSelectV(m_AutoSelectItemPrefabV, m_AutoSelectRootGoV, _autoSelectItemCacheV);
        }

        // 刷新 自動玩法次數選擇 
        void RefreshAutoSelectV(GameObject itemPrefab, GameObject itemRoot, List<GameObject> itemCache)
        {
            if (itemRoot == null)
            {
                return;
            }

            itemRoot.SetActive(false);

            if (_spinCnt.Length == itemCache.Count)
            {
                return;
            }

            if (_spinCnt.Length > itemCache.Count)
            {
                if (itemPrefab == null)
                {
                    return;
                }

                int c = _spinCnt.Length - itemCache.Count;
                GameObject go = null;

                for (int i = 0; i < c; i++)
                {
                    go = GameObject.Instantiate(itemPrefab, itemRoot.transform) as GameObject;
                    go.transform.localScale = Vector3.one;
                    go.transform.SetAsLastSibling();

                    itemCache.Add(go);
                }
            }

            for (int i = 0; i < _spinCnt.Length; i++)
            {
                int cnt = _spinCnt[i];
                itemCache[i].transform.GetComponentInChildren<Text>().text = cnt == -1 ? _spinInfinity : cnt.ToString();
                itemCache[i].transform.GetComponent<Button>().onClick.AddListener(() => OnAutoSelectClick(cnt));
                itemCache[i].SetActive(true);
            }
        }

        void SetAutoInteractable(bool interactable)
        {
            m_AutoButtonH.interactable = interactable;
            m_AutoButtonV.interactable = interactable;
        }
        #endregion

        /// <summary>
        /// There is no gate and no sound here; whether a spin starts is left to UICyroZoRoot.
        /// SetSpain disables this button's component while spinning is not allowed.
        /// </summary>
        void OnSpinClick()
        {
            UICyroZoRoot.GetInstance().OnSpinButtonClick();
        }

        /// <summary>
        /// This is gated by IsIdleForInput, not IsReadyToSpin. When onTurboClick is null, only the
        /// sound plays.
        /// </summary>
        void OnTurboClick()
        {
            if (!UICyroZoRoot.GetInstance().IsIdleForInput())
                return;

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            if (onTurboClick != null)
                onTurboClick();
        }

        // 快速玩 按鈕顏色
        void SetTurboColor(bool isTurbo)
        {
            Color color = isTurbo ? Color.white : new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5f);
            m_TurboH.GetComponent<Image>().color = color;
            m_TurboV.GetComponent<Image>().color = color;
        }

        void SetTurboInteractable(bool interactable)
        {
            m_TurboH.interactable = interactable;
            m_TurboV.interactable = interactable;
        }

        /// <summary>
        /// Asks the root to fetch the balance. This is only reachable when m_RefreshButton was
        /// assigned.
        /// </summary>
        void OnRefreshClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            UICyroZoRoot.GetInstance().GetBalance();
        }

        void OnFreeGameClick()
        {
            if (UICyroZoRoot.GetInstance().GetIsMyPlayNow())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
                UICyroZoRoot.GetInstance().FreeGameTrigger();
            }
        }

        /// <summary>
        /// This makes the same root call as OnSpinClick, but only when GetIsMyPlayNow is true, and
        /// it plays the click sound. SetSpain enables these buttons with the same isCanSpin flag as
        /// the spin buttons.
        /// </summary>
        void OnSpecialForSkipAniClick()
        {
            if (UICyroZoRoot.GetInstance().GetIsMyPlayNow())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
                UICyroZoRoot.GetInstance().OnSpinButtonClick();
            }
        }

        #region UI star

        /// <summary>
        /// The H mask's active flag is the current state, so asking for the state already shown
        /// returns early and does not restart the tweens. Each slot's running tween is killed
        /// before a new one starts, so two tweens never drive the same transform. OnComplete clears
        /// the slot, so a finished tween is not killed later.
        /// </summary>
        void OnShowMenu(bool visible)
        {
            if (visible)
            {
                if (m_MenuBtnMaskGoH.activeSelf)
                    return;

                m_MenuBtnMaskGoH.SetActive(true);
                m_MenuBtnMaskGoV.SetActive(true);
                m_MenuRootGoH.SetActive(true);
                m_MenuRootGoV.SetActive(true);

                if (_menuTw[0] != null)
                    _menuTw[0].Kill();

                RectTransform targetH = m_MenuRootGoH.transform as RectTransform; // 水平時選項位置
                _menuTw[0] = OgUtils.SpinAndPopUp(targetH, _menuHide, _menuShow, 0.1f).OnComplete(() => _menuTw[0] = null);

                if (_menuTw[1] != null)
                    _menuTw[1].Kill();

                RectTransform targetV = m_MenuRootGoV.transform as RectTransform; // 垂直時選項位置

                _menuTw[1] = OgUtils.SpinAndPopUp(targetV, _menuHide, _menuShow, 0.1f).OnComplete(() => _menuTw[1] = null);
            }
            else
            {
                // On hide, only the masks go inactive; the roots stay active. What remains visible
                // after closing depends on the tween from _menuShow to _menuHide.
                if (!m_MenuBtnMaskGoH.activeSelf)
                    return;

                m_MenuBtnMaskGoH.SetActive(false);
                m_MenuBtnMaskGoV.SetActive(false);

                if (_menuTw[0] != null)
                    _menuTw[0].Kill();

                RectTransform targetH = m_MenuRootGoH.transform as RectTransform;
                _menuTw[0] = OgUtils.SpinAndPopUp(targetH, _menuShow, _menuHide, 0.1f).OnComplete(() => _menuTw[0] = null);

                if (_menuTw[1] != null)
                    _menuTw[1].Kill();

                RectTransform targetV = m_MenuRootGoV.transform as RectTransform;

                _menuTw[1] = OgUtils.SpinAndPopUp(targetV, _menuShow, _menuHide, 0.1f).OnComplete(() => _menuTw[1] = null);
            }
        }

        // 設定 旋轉、自動、快速 按鈕狀態
        internal void SetSpin(bool canSpin, bool isSpinning, bool isTurbo, bool isAuto, int autoCount, bool isRotate = false)
        {
            SetSpain(canSpin, isSpinning, isTurbo, isAuto, autoCount, isRotate);
            SetAuto(isAuto, autoCount);
            SetAutoInteractable(isAuto | !isSpinning);
            SetTurboColor(isTurbo);
            SetTurboInteractable(!isSpinning);
        }

        // 自動玩 顯示次數
        void SetAuto(bool visible, int autoCost = -1)
        {
            try
            {
                m_AutoButtonH.transform.Find("img_auto_on").gameObject.SetActive(visible);
                m_AutoButtonV.transform.Find("img_auto_on").gameObject.SetActive(visible);

                m_AutoTimesTxtH.gameObject.SetActive(visible);
                m_AutoTimesTxtH.text = autoCost.ToString();

                m_AutoTimesTxtV.gameObject.SetActive(visible);
                m_AutoTimesTxtV.text = autoCost.ToString();

            }
            catch (Exception ex)
            {
                Debug.LogError("set auto button error! " + ex.Message);
            }
        }

        // 旋轉按鈕 圖示與可點擊狀態
        void SetSpain(bool isCanSpin, bool isSpining, bool isTurbo, bool isAuto, int autoCost, bool isRotate)
        {
            try
            {
                for (int i = 0; i < _spinTurnTW.Length; i++)
                {
                    if (_spinTurnTW[i] != null)
                    {
                        _spinTurnTW[i].Kill(true);
                        _spinTurnTW[i] = null;
                    }
                }

                m_SpinImgGoLstH.ForEach(a => a.SetActive(false));
                m_SpinImgGoLstV.ForEach(a => a.SetActive(false));
                int spinBtnIndex = 0;

                // Turbo and auto take precedence over isCanSpin: with canSpin false and turbo on,
                // index 2 is picked, not 0. Index 0 is used only when neither turbo nor auto is
                // set and spinning is not allowed.
                if (isTurbo && isAuto)
                {
                    spinBtnIndex = 4;
                }
                else if (isTurbo)
                {
                    spinBtnIndex = 2;
                }
                else if (isAuto)
                {
                    spinBtnIndex = 3;
                }
                else if(!isCanSpin)
                {
                    spinBtnIndex = 0;
                }
                else
                {
                    spinBtnIndex = 1;
                }


                // 水平時按鈕 圖示
                m_SpinImgGoLstH[spinBtnIndex].SetActive(true);
                m_SpinImgGoLstH[spinBtnIndex].transform.Find("icon_spin").gameObject.SetActive(!isSpining);
                m_SpinImgGoLstH[spinBtnIndex].transform.Find("icon_stop").gameObject.SetActive(isSpining);

                // 垂直時按鈕 圖示
                m_SpinImgGoLstV[spinBtnIndex].SetActive(true);
                m_SpinImgGoLstV[spinBtnIndex].transform.Find("icon_spin").gameObject.SetActive(!isSpining);
                m_SpinImgGoLstV[spinBtnIndex].transform.Find("icon_stop").gameObject.SetActive(isSpining);

                // 可點擊判定
                m_SpinButtonH.enabled = isCanSpin;
                m_SpinButtonV.enabled = isCanSpin;

                m_SpecialForSkipAniButtonH.enabled = isCanSpin;
                m_SpecialForSkipAniButtonV.enabled = isCanSpin;

                // The icon tweens start only when both isRotate and isAuto are set. They are
                // stored so that the next SetSpain call kills them first.
                if (isRotate && isAuto)
                {
                    _spinTurnTW[0] = oj.bhsv(m_SpinImgGoLstH[spinBtnIndex].transform.Find("icon_stop") as RectTransform, null);
                    _spinTurnTW[1] = oj.bhsv(m_SpinImgGoLstV[spinBtnIndex].transform.Find("icon_stop") as RectTransform, null);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("set spain button error! " + ex.Message);
            }

        }

        /// <summary>
        /// A true isMute shows ic_off and hides ic_on on both buttons. A missing child throws,
        /// which is logged, and the remaining swaps are skipped.
        /// </summary>
        internal void SetSoundImage(bool isMute)
        {
            try
            {
                m_MusicButtonH.transform.Find("ic_on").gameObject.SetActive(!isMute);
                m_MusicButtonH.transform.Find("ic_off").gameObject.SetActive(isMute);
                m_MusicButtonV.transform.Find("ic_on").gameObject.SetActive(!isMute);
                m_MusicButtonV.transform.Find("ic_off").gameObject.SetActive(isMute);
            }
            catch (Exception ex)
            {
                Debug.LogError("change mute button image error ." + ex.Message);
            }
        }

        void RefreshBankButton()
        {
            // 有權限 且 是 非試玩
            m_BankButtonH.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());
            // 非試玩
            m_BankButtonH.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());

            m_BankButtonV.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());
            m_BankButtonV.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());
        }

        /// <summary>
        /// When it is assigned, the refresh button is shown and hidden together with the bank
        /// buttons.
        /// </summary>
        internal void ShowBankButton(bool visible)
        {
            m_BankButtonH.gameObject.SetActive(visible);
            m_BankButtonV.gameObject.SetActive(visible);

            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(visible);
            }
        }

        /// <summary>
        /// Only the H layout has a bet menu button, so there is no V counterpart to switch.
        /// </summary>
        internal void ShowBetMenu(bool v)
        {
            m_BetMenuButtonH.gameObject.SetActive(v);
        }

        /// <summary>
        /// When a root instance exists and IsGambleOpen is false, the request is overridden and
        /// both buttons are hidden. With no root instance, isShow is used as given.
        /// </summary>
        internal void ShowGambleButton(bool isShow)
        {
            if (UICyroZoRoot.GetInstance() != null && !UICyroZoRoot.GetInstance().IsGambleOpen)
            {
                isShow = false;
            }

            m_GambleButtonH.gameObject.SetActive(isShow);
            m_GambleButtonV.gameObject.SetActive(isShow);
        }

        #endregion
    }
}

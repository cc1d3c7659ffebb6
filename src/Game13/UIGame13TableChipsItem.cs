/*
 * Drives a betting table whose slots exist twice, as a horizontal and a vertical set of buttons,
 * text roots and light roots matched by index, so each update writes the same slot in both sets.
 * Init wires each button to forward clicks to onTableClickEvent and attaches a
 * UIGame13TableChipsPress whose press and exit callbacks show and hide a blue overlay cloned from
 * m_ImageBlueGo. Bet updates pass a range check and then reach SetSlotDisplay, which asks the
 * parent UIGame13TableChips for the chip sprite and writes grouped amounts into three text fields.
 * Highlights run looping DOTween scale and alpha pulses kept in one shared list, and IsCanClick
 * gates both clicks and press overlays. Many internal methods are one-line aliases forwarding to
 * these paths.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace Game13
{
    internal class UIGame13TableChipsItem : MonoBehaviour
    {
        /// <summary>
        /// The loops size themselves by one H array and index every other per-slot array, H and V,
        /// with the same i, so all these arrays must be at least as long as the one being iterated.
        /// </summary>
        [SerializeField] Button[] m_TableButtonH;
        [SerializeField] Button[] m_TableButtonV;
        [SerializeField] GameObject[] m_TableTextRootH;
        [SerializeField] GameObject[] m_TableTextRootV;
        [SerializeField] GameObject[] m_TableLightRootH;
        [SerializeField] GameObject[] m_TableLightRootV;
        /// <summary>
        /// Template cloned by LightTableChips into a light root the first time that root is
        /// pressed; later presses reuse the clone found by name.
        /// </summary>
        [SerializeField] GameObject m_ImageBlueGo;

        /// <summary>
        /// Both names are looked up with Transform.Find, which searches only the direct children of
        /// a light root.
        /// </summary>
        private readonly string IMAGE_BLUE_NAME = "Image_Blue";
        private readonly string IMAGE_YELLOW_NAME = "Image";

        /// <summary>
        /// Holds the pending bet from SetWillBetChips, never negative.
        /// </summary>
        long CurWillBetChipsCount;

        public delegate void ChipClickedHandler(int number);
        /// <summary>
        /// Called with the slot index by TableAreaOnClick; nothing fires when it is null or
        /// IsCanClick is false.
        /// </summary>
        public ChipClickedHandler onTableClickEvent;

        /// <summary>
        /// Shared by all slots: SetHighlight appends two looping tweens per highlighted root and
        /// kills the whole list whenever any root is switched off. Only the off branch creates the
        /// list, so an off call has to run before the first highlight.
        /// </summary>
        List<DG.Tweening.Tweener> ShanShuoTweener;

        private bool IsCanClick = true;

        /// <summary>
        /// Keeps onClick listeners to one registration, since AddListener stacks and a second Init
        /// would otherwise fire TableAreaOnClick twice per click.
        /// </summary>
        private bool m_ClickListenersAdded = false;

        /// <summary>
        /// Wires the buttons, then blanks every slot in the H range, making the chip image
        /// transparent and emptying all three texts in both orientations; calling it again, as
        /// RefreshButtons does, adds no listeners.
        /// </summary>
        internal void Init() { InitButtons(); for (int i = 0; i < m_TableButtonH.Length; i++) { SetSlotDisplay(i, false, 0, 0, 0); } }

        internal void RefreshButtons() { Init(); }

        /// <summary>
        /// Disables only the Image component of each blue overlay and leaves its GameObject active;
        /// slots never pressed have no overlay and pass the null check untouched.
        /// </summary>
        internal void ResetBlueImages() { for (int i = 0; i < m_TableLightRootH.Length; i++) { SetBlueImageEnabled(i, false, null); } }

        internal void SetChipsGroupInteractable() { ResetBlueImages(); }

        /// <summary>
        /// GetComponentsInChildren includes child 0's own RectTransform at index 0, so index 1 is
        /// the first RectTransform below it in hierarchy order.
        /// </summary>
        internal RectTransform GetChildZeroRectCopy() { return transform.GetChild(0).GetComponentsInChildren<RectTransform>()[1]; }

        internal RectTransform GetTableBetTrans() { return GetChildZeroRectCopy(); }

        internal RectTransform GetChildOneRect() { return transform.GetChild(1).GetComponentsInChildren<RectTransform>()[1]; }

        internal RectTransform GetTableBetTransV() { return GetChildOneRect(); }

        /// <summary>
        /// Non-positive amounts are stored as 0, e.g. -5 gives 0 while 300 stays 300.
        /// </summary>
        internal void SetWillBetChips(long WillBetChipsCount) { if (WillBetChipsCount > 0) { CurWillBetChipsCount = WillBetChipsCount; } else { CurWillBetChipsCount = 0; } }

        internal void SetPendingBet(long WillBetChipsCount) { SetWillBetChips(WillBetChipsCount); }

        /// <summary>
        /// Indices of 52 and above are logged and dropped; negative ones pass here and are dropped
        /// quietly by ApplyBet.
        /// </summary>
        internal void BetWithRangeCheck(int number, long curbet, long curAddbet, long AddType, bool IsMyBet)
        {
            if (number >= 52) { Debug.LogError("one bet out of range"); return; }
            ApplyBet(number, curbet, curAddbet, AddType, IsMyBet);
        }

        internal void SetChipsGroupCurSelect(int number, long curbet, long curAddbet, long AddType, bool IsMyBet) { BetWithRangeCheck(number, curbet, curAddbet, AddType, IsMyBet); }

        internal void ClearHighlightTweens() { for (int i = 0; i < m_TableTextRootH.Length; i++) { SetHighlight(m_TableLightRootH[i], false); SetHighlight(m_TableLightRootV[i], false); } }

        internal void ChangeBackFinish() { ClearHighlightTweens(); }

        private enum BetStatus
        {
            Overall,
            Uncomfirmed,
            Comfirmed
        }

        /// <summary>
        /// Gates TableAreaOnClick and ChipsPressHandle; ChipsExitHandle ignores it, so overlays can
        /// still be hidden while clicks are blocked.
        /// </summary>
        internal void SetCanClick(bool aaa) { IsCanClick = aaa; }

        internal void BtnMaxBetClick(bool aaa) { SetCanClick(aaa); }

        private void ApplyBet(int number, long curbet, long curAddbet, long AddType, bool IsMyBet)
        {
            // A negative index means no slot; the upper bound is checked by the caller and again
            // inside SetSlotDisplay.
            if (number < 0) { return; }
            SetSlotDisplay(number, true, curbet, curAddbet, AddType, IsMyBet);
            SetSlotDisplay(number, true, curbet, curAddbet, AddType, IsMyBet);
        }

        /// <summary>
        /// Stops pulses and hides the yellow images on every slot, then deactivates the whole blue
        /// overlay GameObject instead of only disabling its Image; LightTableChips reactivates it
        /// on the next press.
        /// </summary>
        internal void ResetAllHighlights()
        {
            for (int i = 0; i < m_TableTextRootH.Length; i++)
            {
                SetHighlight(m_TableLightRootH[i], false);
                SetHighlight(m_TableLightRootV[i], false);
                RectTransform child_image_1 = m_TableLightRootH[i].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (child_image_1 != null) { child_image_1.gameObject.SetActive(false); }

                RectTransform child_image_2 = m_TableLightRootV[i].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (child_image_2 != null) { child_image_2.gameObject.SetActive(false); }
            }
        }

        internal void InitStartPosition() { ResetAllHighlights(); }

        /// <summary>
        /// Same bounds as BetWithRangeCheck: 52 and above logs an error, negative returns silently.
        /// </summary>
        internal void SetHighlightAt(int number, bool isHightLight)
        {
            if (number >= 52) { Debug.LogError("one bet out of range"); return; }
            if (number < 0) { return; }
            SetHighlight(m_TableLightRootH[number], isHightLight);
            SetHighlight(m_TableLightRootV[number], isHightLight);
        }

        internal void SetChipsGroupCurSelect(int number, bool isHightLight) { SetHighlightAt(number, isHightLight); }

        /// <summary>
        /// Slots whose H button is unassigned are skipped; the rest are blanked as in Init.
        /// </summary>
        internal void ResetBetVisualsAlt()
        {
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                if (m_TableButtonH[i] == null) { continue; }
                SetSlotDisplay(i, false, 0, 0, 0);
            }
        }

        internal void DestroyFlyChips() { ResetBetVisualsAlt(); }

        private void SetBlueImageEnabled(int number, bool isEnabled, Sprite sprite)
        {
            // The overlay exists only after a first press, so the null checks cover slots never
            // pressed.
            Transform blueTransform = m_TableLightRootH[number].transform.Find(IMAGE_BLUE_NAME);
            if (blueTransform != null) { blueTransform.GetComponent<Image>().enabled = isEnabled; }

            blueTransform = m_TableLightRootV[number].transform.Find(IMAGE_BLUE_NAME);
            if (blueTransform != null) { blueTransform.GetComponent<Image>().enabled = isEnabled; }
        }

        //部分初始化
        private void InitButtons()
        {
            UIGame13TableChipsPress TableBetPress = null;
            // Read before the flag is set so only the first call adds onClick listeners, while the
            // press callbacks below are plain field assignments that are rebound on every call
            // without stacking.
            bool addClickListeners = !m_ClickListenersAdded;
            m_ClickListenersAdded = true;

            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                // Per-iteration copy so each lambda captures its own slot index rather than the
                // shared loop variable.
                int index = i;
                if (addClickListeners) { m_TableButtonH[i].onClick.AddListener(() => { TableAreaOnClick(index); }); }
                // Reuses a press component already on the button and adds one only when none is
                // found.
                TableBetPress = m_TableButtonH[i].GetComponent<UIGame13TableChipsPress>();
                if (TableBetPress == null)
                {
                    TableBetPress = m_TableButtonH[i].gameObject.AddComponent<UIGame13TableChipsPress>();
                }
                TableBetPress.SetChipIndex(index);
                TableBetPress.SetSelected(false);
                TableBetPress.onTableChipsPress = new UIGame13TableChipsPress.PressCallback(ChipsPressHandle);
                TableBetPress.onTableChipsExit = new UIGame13TableChipsPress.PressCallback(ChipsExitHandle);
            }
            for (int i = 0; i < m_TableButtonV.Length; i++)
            {
                int index = i;
                if (addClickListeners) { m_TableButtonV[i].onClick.AddListener(() => { TableAreaOnClick(index); }); }
                TableBetPress = m_TableButtonV[i].GetComponent<UIGame13TableChipsPress>();
                if (TableBetPress == null)
                {
                    TableBetPress = m_TableButtonV[i].gameObject.AddComponent<UIGame13TableChipsPress>();
                }
                TableBetPress.SetChipIndex(index);
                // V buttons get SetSelected(true) and H buttons false, but both report the same
                // slot index to the shared handlers.
                TableBetPress.SetSelected(true);
                TableBetPress.onTableChipsPress = new UIGame13TableChipsPress.PressCallback(ChipsPressHandle);
                TableBetPress.onTableChipsExit = new UIGame13TableChipsPress.PressCallback(ChipsExitHandle);
            }
        }

        private void ChipsPressHandle(int number)
        {
            if (!IsCanClick) { return; }
            // Index errors from either light array are caught and logged instead of propagating
            // into the input callback.
            try
            {
                GameObject PressRoot = m_TableLightRootH[number];
                GameObject PressRootV = m_TableLightRootV[number];
                LightTableChips(PressRoot);
                LightTableChips(PressRootV);
            }
            catch (Exception e)
            {
                Debug.LogError("number press error " + e.Message);
            }
        }

        private void ChipsExitHandle(int number)
        {
            try
            {
                // Hides the overlay by disabling its Image only; the GameObject stays active, so
                // the next press just re-enables it.
                RectTransform child_Transform = m_TableLightRootH[number].transform.Find("Image_Blue") as RectTransform;
                if (child_Transform != null) { child_Transform.GetComponent<Image>().enabled = false; }

                child_Transform = m_TableLightRootV[number].transform.Find("Image_Blue") as RectTransform;
                if (child_Transform != null) { child_Transform.GetComponent<Image>().enabled = false; }
            }
            catch (Exception e)
            {
                Debug.LogError("number up error " + e.Message);
            }
        }
        private void TableAreaOnClick(int number)
        {
            if (!IsCanClick) { return; }
            if (onTableClickEvent != null)
            {
                onTableClickEvent(number);
            }
        }
        /// <summary>
        /// 高亮压注区域
        /// </summary>
        private void LightTableChips(GameObject IMAGE_YELLOW)
        {
            // The yellow child must exist: its position, rotation and size are copied so the blue
            // overlay sits exactly over it.
            RectTransform YELLOW_TransForm = IMAGE_YELLOW.transform.Find(IMAGE_YELLOW_NAME) as RectTransform;

            RectTransform BlueLightTransForm = IMAGE_YELLOW.transform.Find(IMAGE_BLUE_NAME) as RectTransform;
            // The clone is renamed to IMAGE_BLUE_NAME so later Find calls, resets and exit
            // handling locate it instead of creating another copy.
            if (BlueLightTransForm == null)
            {
                GameObject BlueGo = GameObject.Instantiate(m_ImageBlueGo, IMAGE_YELLOW.transform);
                BlueGo.name = IMAGE_BLUE_NAME;
                BlueLightTransForm = BlueGo.GetComponent<RectTransform>();
            }

            BlueLightTransForm.position = YELLOW_TransForm.position;
            BlueLightTransForm.rotation = YELLOW_TransForm.rotation;
            BlueLightTransForm.sizeDelta = YELLOW_TransForm.sizeDelta;
            // Both switches are set because ResetAllHighlights deactivates the GameObject while
            // ResetBlueImages and ChipsExitHandle disable only the Image.
            BlueLightTransForm.gameObject.SetActive(true);
            BlueLightTransForm.GetComponent<Image>().enabled = true;

        }
        /// <summary>
        /// 赔率按钮回弹
        /// </summary>
        internal void SetButtonsShrink(bool is_double_stack)
        {
            // Index 1 skips the button's own Image; the Y scale becomes 0.8 for a double stack and
            // 1 otherwise, X stays 1, and V is read at each H index.
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                m_TableButtonH[i].GetComponentsInChildren<Image>()[1].rectTransform.localScale = new Vector2(1, is_double_stack ? 0.8f : 1f);
                m_TableButtonV[i].GetComponentsInChildren<Image>()[1].rectTransform.localScale = new Vector2(1, is_double_stack ? 0.8f : 1f);
            }
        }

        internal void SetChipsGroupClickState(bool is_double_stack) { SetButtonsShrink(is_double_stack); }

        private void SetSlotDisplay(int number, bool isHasNumber, long curbet = 0, long curAddbet = 0, long AddType = 0, bool IsMyBet = false)
        {

            // Out-of-range indices return silently; this upper bound comes from the H buttons, not
            // the fixed 52 used by the callers.
            if (number < 0 || number >= m_TableButtonH.Length) { return; }
            // A slot is drawn only when requested and at least one of the three values is nonzero;
            // isHasNumber true with all zeros falls through to the blanking branch.
            if (isHasNumber && (curbet != 0 || curAddbet != 0 || AddType != 0))
            {
                long cacheCurAddbet = curAddbet;
                long cacheAddType = AddType;
                // The pair -1, -1 with a positive base bet keeps the current chip sprite and color
                // and only updates the texts.
                if (curAddbet == -1 && AddType == -1 && curbet > 0)
                {

                }
                else
                {
                    Image img = m_TableButtonH[number].GetComponentsInChildren<Image>()[1];
                    img.color = new Color(1, 1, 1, 1);
                    // The parent UIGame13TableChips picks the sprite from add amount, type and
                    // owner flag and also receives the image; opaque white undoes the alpha 0 set
                    // when blanking.
                    img.sprite = GetComponentInParent<UIGame13TableChips>().GetChipSpriteByBet(cacheCurAddbet, cacheAddType, img, IsMyBet);

                    img = m_TableButtonV[number].GetComponentsInChildren<Image>()[1];
                    img.color = new Color(1, 1, 1, 1);
                    img.sprite = GetComponentInParent<UIGame13TableChips>().GetChipSpriteByBet(cacheCurAddbet, cacheAddType, img, IsMyBet);
                }

                // Each text follows one rule: positive shows the grouped amount, zero clears it,
                // negative keeps the old text. E.g. curbet 1500, curAddbet -1, AddType 0 writes
                // grouped 1500 to text 0, keeps text 1 and empties text 2.
                if (curbet > 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[0].text = CoinFormat.Grouped(curbet); m_TableTextRootV[number].GetComponentsInChildren<Text>()[0].text = CoinFormat.Grouped(curbet); }
                else if (curbet == 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[0].text = string.Empty; m_TableTextRootV[number].GetComponentsInChildren<Text>()[0].text = string.Empty; }

                if (curAddbet > 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[1].text = CoinFormat.Grouped(curAddbet); m_TableTextRootV[number].GetComponentsInChildren<Text>()[1].text = CoinFormat.Grouped(curAddbet); }
                else if (curAddbet == 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[1].text = string.Empty; m_TableTextRootV[number].GetComponentsInChildren<Text>()[1].text = string.Empty; }

                if (AddType > 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(AddType); m_TableTextRootV[number].GetComponentsInChildren<Text>()[2].text = CoinFormat.Grouped(AddType); }
                else if (AddType == 0) { m_TableTextRootH[number].GetComponentsInChildren<Text>()[2].text = string.Empty; m_TableTextRootV[number].GetComponentsInChildren<Text>()[2].text = string.Empty; }

            }
            else
            {
                // Blanking keeps the chip image enabled but fully transparent and empties all
                // three texts in both orientations.
                m_TableButtonH[number].GetComponentsInChildren<Image>()[1].color = new Color(1, 1, 1, 0);
                m_TableTextRootH[number].GetComponentsInChildren<Text>()[0].text = string.Empty;
                m_TableTextRootH[number].GetComponentsInChildren<Text>()[1].text = string.Empty;
                m_TableTextRootH[number].GetComponentsInChildren<Text>()[2].text = string.Empty;

                m_TableButtonV[number].GetComponentsInChildren<Image>()[1].color = new Color(1, 1, 1, 0);
                m_TableTextRootV[number].GetComponentsInChildren<Text>()[0].text = string.Empty;
                m_TableTextRootV[number].GetComponentsInChildren<Text>()[1].text = string.Empty;
                m_TableTextRootV[number].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }
        }

        private void SetHighlight(GameObject HightLight, bool isHightLight)
        {
            try
            {
                Transform TableLight_Tra = HightLight.transform;
                Transform YellowTransform = HightLight.transform.Find("Image");
                if (!isHightLight)
                {
                    // Switching any root off kills every tween in the shared list, including
                    // pulses on other slots, before hiding this root's own image and its yellow
                    // child.
                    if (ShanShuoTweener == null) { ShanShuoTweener = new List<DG.Tweening.Tweener>(); }
                    else { for (int i = 0; i < ShanShuoTweener.Count; i++) { DG.Tweening.Tween curTween = ShanShuoTweener[i]; curTween.Kill(); } ShanShuoTweener.Clear(); }

                    if (TableLight_Tra != null) { TableLight_Tra.GetComponent<Image>().enabled = false; }
                    if (YellowTransform != null) { YellowTransform.GetComponent<Image>().enabled = false; }
                }
                else
                {
                    // Both the root and its yellow child must exist; otherwise the error is logged
                    // and no pulse starts.
                    if (TableLight_Tra == null || YellowTransform == null) { Debug.LogError("have error at hight light"); return; }

                    TableLight_Tra.GetComponent<Image>().enabled = true;
                    TableLight_Tra.localScale = Vector3.one;

                    YellowTransform.GetComponent<Image>().enabled = true;
                    YellowTransform.localScale = new Vector3(0.9f, 0.9f, 1);
                    // The pulse starts at 0.9 scale and restarts toward 1 on each loop, lasting
                    // Obsato.UIGame7Config.TweenShanShuoTime per cycle.
                    ShanShuoTweener.Add(YellowTransform.transform.DOScale(new Vector3(1, 1, 1), Obsato.UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint));
                    // The alpha tween runs from the image's current alpha to 1 on each loop, with
                    // the same duration and easing as the scale pulse.
                    ShanShuoTweener.Add(DOTween.ToAlpha(() => YellowTransform.GetComponent<Image>().color, x => YellowTransform.GetComponent<Image>().color = x, 1f, Obsato.UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint));
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a missing Image component, is logged rather than thrown,
                // so callers looping over slots carry on with the rest.
                Debug.LogError("报错了 ,, " + e.Message);
            }
        }
    }
}

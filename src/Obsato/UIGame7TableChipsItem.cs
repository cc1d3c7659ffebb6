/*
 * Keeps one betting table that is drawn twice, in a horizontal and a vertical layout, and applies
 * each update to the button pair at the same index in both. A bet spot is either a number cell,
 * addressed by a 0-based index, or an external bet, addressed by an enExternalType value that sits
 * past Begin. Init must run first: it wires click listeners and press/exit components, then blanks
 * every spot. Clicks reach the public events only while SetBetStatus has enabled betting. A press
 * lights the spot with a blue overlay, and an external press also lights every number cell that
 * bet covers. SetOneBetCount and SetHighLightImage write chip amounts and a pulsing highlight
 * through one shared index space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System;

namespace Obsato
{
    public class UIGame7TableChipsItem : MonoBehaviour
    {
        /// <summary>
        /// Number-cell buttons of the horizontal layout. Element i is the same cell as element i of
        /// the vertical array and of both number ForLighting arrays. The loops that walk these
        /// number arrays do no null checks.
        /// </summary>
        [SerializeField]
        private Button[] mTableNumberChipsBtnHorizontal;
        [SerializeField]
        private Button[] mTableNumberChipsBtnVertical;
        /// <summary>
        /// External-bet buttons. Slot i stands for the enExternalType value Begin + 1 + i. Slots
        /// may be null, and every loop over the external arrays checks for that.
        /// </summary>
        [SerializeField]
        private Button[] mTableExternalBtnHorizontal;
        [SerializeField]
        private Button[] mTableExternalBtnVertical;

        /// <summary>
        /// Overlay targets, parallel to the button arrays. Their Image receives the blue press
        /// sprite, and the highlight copies are created beneath them.
        /// </summary>
        [SerializeField]
        private Transform[] mTableNumberChipsBtnHorizontalForLighting;
        [SerializeField]
        private Transform[] mTableNumberChipsBtnVerticalForLighting;
        [SerializeField]
        private Transform[] mTableExternalBtnHorizontalForLighting;
        [SerializeField]
        private Transform[] mTableExternalBtnVerticalForLighting;
        /// <summary>
        /// The order matches the order in which GetComponentsInChildren returns a button's three
        /// Text children, so these values index that array directly.
        /// </summary>
        private enum enTableTextType
        {
            Overall,
            Uncomfirmed,
            Comfirmed,
        }
        public delegate void OnClickDelegate(int index);
        /// <summary>
        /// Gates clicks and presses. It stays false until SetBetStatus(true), and the exit handlers
        /// ignore it so a lit overlay can still be cleared.
        /// </summary>
        private bool IsCanClick;
        /// <summary>
        /// SetCurWillBetChipsCount keeps this at zero or above.
        /// </summary>
        private long CurWillBetChipsCount;
        /// <summary>
        /// Scale and alpha tweens of the pulse that SetHighLightImageShow created most recently.
        /// </summary>
        private Tweener ShanShuoTweener1;
        private Tweener ShanShuoTweener2;
        /// <summary>
        /// Receives the enExternalType value of the clicked external button, as an int.
        /// </summary>
        public OnClickDelegate onExternClickEvent;
        /// <summary>
        /// Receives the 1-based number of the clicked number cell.
        /// </summary>
        public OnClickDelegate onNumberClickEvent;
        /// <summary>
        /// Press callback of the external buttons' press components. It converts the array slot to
        /// its enExternalType value before lighting, e.g. slot 0 becomes Begin + 1.
        /// </summary>
        private void HandleExternalButtonPress(int btnIndex)
        {
            btnIndex += (int)enExternalType.Begin + 1;
            if (!IsCanClick)
            {
                return;
            }
            try
            {
                // false selects the external branch of SetBlueImageShow, which also lights every
                // number cell that bet covers.
                SetBlueImageShow(btnIndex, false, true);
            }
            catch (Exception ex)
            {
				Debug.LogError("external press error "+ex.Message);
            }
        }

        void Start()
        {

        }
        /// <summary>
        /// Writes chip amounts onto one spot. A negative amount leaves its text unchanged, zero
        /// empties it and a positive one shows UIGame7Config.GetKg of it. A closed spot, or all
        /// three amounts zero, hides the chip image and empties all three texts.
        /// </summary>
        private void ChangeButtonImage(Button buttonBtn, bool isOpen, long TotalKg = 0,long TextKg1=0,long TextKg2=0, bool IsUseBlackImg = false)
        {
            // Init passes every external slot, null ones included, so a null button returns here.
            if (buttonBtn == null)
            {
                return;
            }
            if (isOpen == true && (TotalKg != 0 || TextKg1 != 0||TextKg2!=0))
            {
                long TempTextKg1 = TextKg1;
                long TempTextKg2 = TextKg2;
                // When both detail amounts are -1 and the total is positive, the current chip
                // sprite stays. For example (500, -1, -1) rewrites only the Overall text and
                // leaves the other two texts as they were.
                if (TextKg1 == -1 && TextKg2 == -1 && TotalKg > 0)
                {

                }
                else
                {
                    buttonBtn.transform.Find("Image").GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    // The parent UIGame7TableChips picks the chip sprite from the two detail
                    // amounts, and receives the second Image found under the button.
                    buttonBtn.transform.Find("Image").GetComponent<Image>().sprite = GetComponentInParent<UIGame7TableChips>().GetChipsImg(TempTextKg1, TempTextKg2, buttonBtn.GetComponentsInChildren<Image>()[1],IsUseBlackImg);
                }


                if (TotalKg > 0)
                {
                    // The Text index follows enTableTextType: 0 is Overall, 1 Uncomfirmed, 2
                    // Comfirmed.
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text = UIGame7Config.GetKg(TotalKg);
                }
                else if (TotalKg == 0)
                {
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text = string.Empty;
                }
                if (TextKg1 > 0)
                {
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text = UIGame7Config.GetKg(TextKg1);
                }
                else if (TextKg1 == 0)
                {
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text = string.Empty;
                }
                if (TextKg2 > 0)
                {
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text = UIGame7Config.GetKg(TextKg2);
                }
                else if (TextKg2 == 0)
                {
                    buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text = string.Empty;

                }
            }
            else
            {
                // Alpha 0 hides the chip image but leaves its sprite in place.
                buttonBtn.transform.Find("Image").GetComponent<Image>().color = new Color(1, 1, 1, 0);
                buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Overall].text = string.Empty;
                buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Uncomfirmed].text = string.Empty;
              
                buttonBtn.GetComponentsInChildren<Text>()[(int)enTableTextType.Comfirmed].text = string.Empty;
                
            }
        }
        /// <summary>
        /// This handler is not gated by IsCanClick, so the overlay and the covered number cells
        /// clear even after betting closes. It uses the same slot-to-type shift as the press
        /// handler.
        /// </summary>
        private void HandleExternalButtonExit(int btnIndex)
        {
            btnIndex += (int)enExternalType.Begin + 1;
            try
            {
                SetBlueImageShow(btnIndex, false, false);
            }
            catch (Exception ex)
            {
				Debug.LogError("number up error "+ex.Message);
            }
        }
        /// <summary>
        /// Clears the number cell's overlay in both layouts. Like the external exit, it ignores
        /// IsCanClick.
        /// </summary>
        private void HandleNumberButtonExit(int index)
        {
            try
            {
                SetBlueImageShow(index, true, false);
            }
            catch (Exception ex)
            {
				Debug.LogError("number up error "+ex.Message);
            }
        }
        /// <summary>
        /// Public entry for one spot's amounts, using the combined index space of SetButtonShow.
        /// Values at End or above are logged and dropped, and negatives are dropped silently
        /// further down. The amounts reach ChangeButtonImage in this order, so IUKg fills Overall,
        /// TheKg fills Uncomfirmed and IKg fills Comfirmed.
        /// </summary>
        public void SetOneBetCount(int Index, long IUKg, long TheKg, long IKg, bool useBlackImg)
        {
            if (Index >= (int)enExternalType.End)
            {
                Debug.LogError("one bet out of range");
                return;
            }
            SetButtonShow(Index, IUKg, TheKg, IKg, useBlackImg);
        }
        /// <summary>
        /// Resets the blue press overlay in both layouts, on every number cell and on each external
        /// slot that has a button.
        /// </summary>
        public void RemoveAllBlueImg()
        {

            for (int i = 0; i < mTableNumberChipsBtnHorizontalForLighting.Length; i++)
            {
                SetNumberButtonShow(i, false, null);
            }
         
                for (int i = 0; i < mTableExternalBtnHorizontalForLighting.Length; i++)
                {
                // The loop bound comes from the lighting array while the null check reads the
                // button array, so the two arrays must be the same length.
                if (mTableExternalBtnHorizontal[i] == null)
                    continue;
                // SetExternButtonShow takes an enExternalType value, so the slot is shifted up
                // here and shifted back down inside it.
                SetExternButtonShow((int)enExternalType.Begin + i + 1, false, null);
            }
           
        }

        /// <summary>
        /// Shows or clears the blue overlay on one external spot in both layouts. scoreIndex is an
        /// enExternalType value and is first turned back into the array slot.
        /// </summary>
        private void SetExternButtonShow(int scoreIndex, bool isShow, Sprite blueSprite)
        {
           
            scoreIndex -= (int)enExternalType.Begin + 1;
            mTableExternalBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().sprite = isShow ? blueSprite : null;
            // A cleared overlay drops its sprite and keeps alpha 2 of 255 instead of 0.
            mTableExternalBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().color = isShow ? new Color32(255, 255, 255, 255) : new Color32(255, 255, 255, 2);
            mTableExternalBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().type = Image.Type.Sliced;

            mTableExternalBtnVerticalForLighting[scoreIndex].GetComponent<Image>().sprite = isShow ? blueSprite : null;
            mTableExternalBtnVerticalForLighting[scoreIndex].GetComponent<Image>().color = isShow ? new Color32(255, 255, 255, 255) : new Color32(255, 255, 255, 2);
            mTableExternalBtnVerticalForLighting[scoreIndex].GetComponent<Image>().type = Image.Type.Sliced;
        }


        /// <summary>
        /// GetComponentsInChildren puts the searched object itself at position 0, so [1] is the
        /// first RectTransform below the first child.
        /// </summary>
        public RectTransform GetHorizontalRect()
        {
            //横版 外围
            return transform.GetChild(0).GetComponentsInChildren<RectTransform>()[1];
        }
        /// <summary>
        /// Click handler for number cells in both layouts. Both layouts' listeners pass the same
        /// 0-based index.
        /// </summary>
        private void HandleNumberButtonClick(int index)
        {
            if (!IsCanClick)
            {
                return;
            }
            index += 1;//外部需要取得编号是从1开始
            if (onNumberClickEvent != null)
            {
                onNumberClickEvent(index);
            }
        }
        public RectTransform GetVerticalRect()
        {
            //竖版 外围
            return transform.GetChild(1).GetComponentsInChildren<RectTransform>()[1];
        }
        /// <summary>
        /// Converts the array slot to its enExternalType value, e.g. slot 2 becomes Begin + 3, and
        /// raises that value as the click event.
        /// </summary>
        private void HandleExternalButtonClick(int btnIndex, bool IsVertical = true)
        {
            if (!IsCanClick)
            {
                return;
            }
            var useIndex = GetExternalTypeFromIndex(btnIndex);
            if (onExternClickEvent != null)
            {
                onExternClickEvent((int)useIndex);
            }
        }
        public void SetBetStatus(bool Status)
        {
            IsCanClick = Status;
        }
        /// <summary>
        /// Zero or negative counts are stored as 0.
        /// </summary>
        public void SetCurWillBetChipsCount(long nowChipCount)
        {
            if (nowChipCount > 0)
            {
                CurWillBetChipsCount = nowChipCount;
            }
            else
            {
                CurWillBetChipsCount = 0;
            }
        }
        /// <summary>
        /// Squashes the chip image of each horizontal-layout spot to 80% height when IsChange is
        /// true, and restores full height otherwise. The vertical layout is not touched.
        /// </summary>
        public void Set3DSpecialTransform(bool IsChange)
        {
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                mTableNumberChipsBtnHorizontal[i].transform.Find("Image").GetComponent<Image>().rectTransform.localScale = new Vector2(1, IsChange ? 0.8f : 1f);
            }
            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                if(mTableExternalBtnHorizontal[i]!=null)
                mTableExternalBtnHorizontal[i].transform.Find("Image").GetComponent<Image>().rectTransform.localScale = new Vector2(1, IsChange ? 0.8f : 1f);
            }
        }
        void OnEnable()
        {

        }
        /// <summary>
        /// One int covers both kinds of spot. Below the number-button count it is a number-cell
        /// index. Otherwise it must lie strictly between Begin and End and is read as an
        /// enExternalType value, and any other value changes nothing. Both layouts get the same
        /// amounts.
        /// </summary>
        private void SetButtonShow(int index, long IfUKg, long TheUKg, long totalKg, bool IsUseBlackImg)
        {
            if (index < 0)
            {
                return;
            }
            if (index < mTableNumberChipsBtnHorizontal.Length)
            {
                ChangeButtonImage(mTableNumberChipsBtnVertical[index], true, IfUKg, TheUKg, totalKg, IsUseBlackImg);

                ChangeButtonImage(mTableNumberChipsBtnHorizontal[index], true, IfUKg, TheUKg, totalKg, IsUseBlackImg);

            }
            else if ((int)enExternalType.Begin < index && index < (int)enExternalType.End)
            {
                // Converts the type back to its array slot, the inverse of
                // GetExternalTypeFromIndex.
                var btnIndex = GetIndexFromExternalType((enExternalType)index);

                ChangeButtonImage(mTableExternalBtnHorizontal[btnIndex], true, IfUKg, TheUKg, totalKg, IsUseBlackImg);

                ChangeButtonImage(mTableExternalBtnVertical[btnIndex], true, IfUKg, TheUKg, totalKg, IsUseBlackImg);

            }
        }

        /// <summary>
        /// For all four arrays, skipping null entries, fades the second Image under each button to
        /// alpha 0 and empties its first three Text children. Sprites are not changed.
        /// </summary>
        public void ClearAllBet()
        {
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                if (mTableNumberChipsBtnHorizontal[i] == null)
                    continue;
                mTableNumberChipsBtnHorizontal[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 0);
                mTableNumberChipsBtnHorizontal[i].GetComponentsInChildren<Text>()[0].text = string.Empty;
                mTableNumberChipsBtnHorizontal[i].GetComponentsInChildren<Text>()[1].text = string.Empty;
                mTableNumberChipsBtnHorizontal[i].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }
            for (int i = 0; i < mTableNumberChipsBtnVertical.Length; i++)
            {
                if (mTableNumberChipsBtnVertical[i] == null)
                    continue;
                mTableNumberChipsBtnVertical[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 0);
                mTableNumberChipsBtnVertical[i].GetComponentsInChildren<Text>()[0].text = string.Empty;
                mTableNumberChipsBtnVertical[i].GetComponentsInChildren<Text>()[1].text = string.Empty;
                mTableNumberChipsBtnVertical[i].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }
            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                if (mTableExternalBtnHorizontal[i] == null)
                    continue;
                mTableExternalBtnHorizontal[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 0);
                mTableExternalBtnHorizontal[i].GetComponentsInChildren<Text>()[0].text = string.Empty;
                mTableExternalBtnHorizontal[i].GetComponentsInChildren<Text>()[1].text = string.Empty;
                mTableExternalBtnHorizontal[i].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }
            for (int i = 0; i < mTableExternalBtnVertical.Length; i++)
            {
                if (mTableExternalBtnVertical[i] == null)
                    continue;
                mTableExternalBtnVertical[i].GetComponentsInChildren<Image>()[1].color = new Color32(255, 255, 255, 0);
                mTableExternalBtnVertical[i].GetComponentsInChildren<Text>()[0].text = string.Empty;
                mTableExternalBtnVertical[i].GetComponentsInChildren<Text>()[1].text = string.Empty;
                mTableExternalBtnVertical[i].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }

        }

        /// <summary>
        /// Press callback for number cells. It lights only that cell, in both layouts.
        /// </summary>
        private void HandleNumberButtonPress(int btnIndex)
        {
            if (!IsCanClick)
            {
                return;
            }
            try
            {
                SetBlueImageShow(btnIndex, true, true);
            }
            catch (Exception ex)
            {
			    Debug.LogError("number press error "+ex.Message);
            }
        }

        /// <summary>
        /// Adds or removes a two-part highlight under one lighting cell. The parts are a static
        /// copy of png named Neibu and a pulsing copy of png's first child named ShanShuo. Both are
        /// found by name, so showing a cell that is already shown creates nothing and leaves its
        /// pulse running. Any exception is logged instead of thrown.
        /// </summary>
        private void SetHighLightImageShow(RectTransform Parent, GameObject png, bool IsShow)
        {
            try
            {
                var imgShanShuo = Parent.Find("ShanShuo");
                var imgNeiBu = Parent.Find("Neibu");
                if (!IsShow)
                {
                    // The two tweeners are fields, not per cell, so hiding any cell kills whichever
                    // pulse was started last; DOKill below stops this cell's own pulse.
                    if (ShanShuoTweener1 != null)
                        ShanShuoTweener1.Kill();
                    ShanShuoTweener1 = null;
                    if (ShanShuoTweener2 != null)
                        ShanShuoTweener2.Kill();
                    ShanShuoTweener2 = null;
                    //隐藏
                    if (imgNeiBu != null)
                    {
                        // Removing the children lets the next show call build fresh copies.
                        Destroy(imgNeiBu.gameObject);
                    }

                    if (imgShanShuo != null)
                    {
                        imgShanShuo.DOKill();
                        Destroy(imgShanShuo.gameObject);
                    }
                }
                else
                {
                    if (png == null)
                    {
                        return;
                    }
                    //显示高亮
                    if (imgNeiBu == null)
                    {
                        // SetParent keeps the world position, so local position, size, pivot,
                        // rotation and scale are reset afterwards to make the copy fill the cell.
                        var newRect = Instantiate(png).GetComponent<RectTransform>();
                        newRect.SetParent(Parent);
                        newRect.localPosition = Vector2.zero;
                        newRect.sizeDelta = Parent.sizeDelta;
                        newRect.pivot = new Vector2(0.5f, 0.5f);
                        newRect.rotation = new Quaternion(0, 0, 0, 0);
                        newRect.localScale = new Vector3(1, 1, 1);
                        // Placed first among siblings so the copy sits beneath the cell's other
                        // children.
                        newRect.SetSiblingIndex(0);
                        newRect.name = "Neibu";
                        newRect.gameObject.SetActive(true);
                        // The copy's first child is the pulse part, which gets its own copy below,
                        // so it is removed from this one.
                        Destroy(newRect.GetChild(0).gameObject);
                    }
                    if (imgShanShuo == null)
                    {
                        // Copy of png's first child, set slightly smaller than the cell (98% wide,
                        // 92% high) so the scale tween has room to grow it.
                        var newRect = Instantiate(png.transform.GetChild(0).gameObject).GetComponent<RectTransform>();
                        newRect.SetParent(Parent);
                        newRect.localPosition = Vector2.zero;
                        newRect.sizeDelta = Parent.sizeDelta;
                        newRect.pivot = new Vector2(0.5f, 0.5f);
                        newRect.rotation = new Quaternion(0, 0, 0, 0);
                        newRect.localScale = new Vector3(0.98f, 0.92f, 1);
                        // This runs after Neibu was placed, so ShanShuo ends up at index 0 and
                        // Neibu at index 1, and the pulse draws behind the static copy.
                        newRect.SetSiblingIndex(0);
                        newRect.name = "ShanShuo";
                        newRect.gameObject.SetActive(true);
                        imgShanShuo = newRect;
                        // Starts fully transparent; the alpha tween below raises it to 1 on each
                        // loop.
                        imgShanShuo.GetComponent<Image>().color = new Color32(255, 255, 255, 0);

                        // SetLoops(-1) repeats forever. Each loop restarts from the start value,
                        // so the cell pulses until a hide call kills it; the alpha tween has no
                        // target, so its id is the copy, which DOKill finds.
                        ShanShuoTweener1 = imgShanShuo.transform.DOScale(new Vector3(1f, 1.02f, 1f), UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint);
                        ShanShuoTweener2 = DOTween.ToAlpha(
                        () =>
                        {
                            return imgShanShuo.GetComponent<Image>().color;
                        },
                        x =>
                        {
                            imgShanShuo.GetComponent<Image>().color = x;
                        },
                        1, UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint).SetId(imgShanShuo.transform);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("报错了 ,, " + ex.Message);
            }
        }

        /// <summary>
        /// Public entry for the highlight, using the same combined index space as SetButtonShow. A
        /// value below the number-button count is a number cell; otherwise it is an enExternalType
        /// value between Begin and End. Values at End or above are logged and negatives are
        /// ignored.
        /// </summary>
        public void SetHighLightImage(GameObject png, int index, bool IsShow)
        {
            if (index >= (int)enExternalType.End)
            {
                Debug.LogError("one bet out of range");
                return;
            }
            if (index < 0)
            {
                return;
            }
            if (index < mTableNumberChipsBtnHorizontal.Length)
            {
                SetHighLightImageShow(mTableNumberChipsBtnVerticalForLighting[index].GetComponent<RectTransform>(), png, IsShow);
                SetHighLightImageShow(mTableNumberChipsBtnHorizontalForLighting[index].GetComponent<RectTransform>(), png, IsShow);

            }
            else if ((int)enExternalType.Begin < index && index < (int)enExternalType.End)
            {
                var btnIndex = GetIndexFromExternalType((enExternalType)index);
                // The external pair is resolved from the type value and shown in both layouts,
                // horizontal first.
                SetHighLightImageShow(mTableExternalBtnHorizontalForLighting[btnIndex].GetComponent<RectTransform>(), png, IsShow);
                SetHighLightImageShow(mTableExternalBtnVerticalForLighting[btnIndex].GetComponent<RectTransform>(), png, IsShow);
            }
        }
        /// <summary>
        /// Hides the highlight in both layouts, on every number cell and on each external slot
        /// whose horizontal button exists. Passing null for png is fine because the hide path never
        /// reads it.
        /// </summary>
        public void RemoveAllHighLight()
        {
            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
                if (i < mTableNumberChipsBtnHorizontal.Length)
                {
                    SetHighLightImageShow(mTableNumberChipsBtnVerticalForLighting[i].GetComponent<RectTransform>(), null, false);

                    SetHighLightImageShow(mTableNumberChipsBtnHorizontalForLighting[i].GetComponent<RectTransform>(), null, false);

                }
            }
            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                if (mTableExternalBtnHorizontal[i] == null)
                    continue;
                SetHighLightImageShow(mTableExternalBtnHorizontalForLighting[i].GetComponent<RectTransform>(), null, false);
                SetHighLightImageShow(mTableExternalBtnVerticalForLighting[i].GetComponent<RectTransform>(), null, false);
            }

        }
        /// <summary>
        /// Detaches what AddClickListener attached: the onClick listeners and the press components,
        /// which are destroyed. Number buttons must be non-null here, while null external slots are
        /// skipped.
        /// </summary>
        private void RemoveCliclListener()
        {
            UIGame7TableChipsPress pressObj = null;
            foreach (var item in mTableNumberChipsBtnHorizontal)
            {
                item.onClick.RemoveAllListeners();
                pressObj = item.GetComponent<UIGame7TableChipsPress>();
                if (pressObj != null)
                {
                    Destroy(pressObj);
                }
            }
            foreach (var item in mTableNumberChipsBtnVertical)
            {
                item.onClick.RemoveAllListeners();
                pressObj = item.GetComponent<UIGame7TableChipsPress>();
                if (pressObj != null)
                {
                    Destroy(pressObj);
                }
            }
            foreach (var item in mTableExternalBtnHorizontal)
            {
                if (item != null)
                {
                    item.onClick.RemoveAllListeners();
                    pressObj = item.GetComponent<UIGame7TableChipsPress>();
                    if (pressObj != null)
                    {
                        Destroy(pressObj);
                    }
                }

            }
            foreach (var item in mTableExternalBtnVertical)
            {
                if (item != null)
                {
                    item.onClick.RemoveAllListeners();
                    pressObj = item.GetComponent<UIGame7TableChipsPress>();
                    if (pressObj != null)
                    {
                        Destroy(pressObj);
                    }
                }
            }
            pressObj = null;
        }

        private int GetIndexFromExternalType(enExternalType scoreIndex)
        {
            return (int)scoreIndex - (int)enExternalType.Begin - 1;
        }
        /// <summary>
        /// Listeners are removed before the arrays are set to null, because RemoveCliclListener
        /// walks those arrays.
        /// </summary>
        private void OnDestroy()
        {
            RemoveCliclListener();
            mTableNumberChipsBtnHorizontal = null;
            mTableNumberChipsBtnVertical = null;
            mTableExternalBtnHorizontal = null;
            mTableExternalBtnVertical = null;

            mTableNumberChipsBtnHorizontalForLighting = null;
            mTableNumberChipsBtnVerticalForLighting = null;
            mTableExternalBtnHorizontalForLighting = null;
            mTableExternalBtnVerticalForLighting = null;
            onExternClickEvent = null;
            onNumberClickEvent = null;
            ShanShuoTweener1 = null;
            ShanShuoTweener2 = null;

        }

        /// <summary>
        /// Number-cell counterpart of SetExternButtonShow; it takes the 0-based cell index
        /// directly.
        /// </summary>
        private void SetNumberButtonShow(int scoreIndex, bool isShow, Sprite redSprite)
        {
            mTableNumberChipsBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().sprite = isShow ? redSprite : null;
            mTableNumberChipsBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().color = isShow ? new Color32(255, 255, 255, 255) : new Color32(255, 255, 255, 2);
            mTableNumberChipsBtnHorizontalForLighting[scoreIndex].GetComponent<Image>().type = Image.Type.Sliced;

            mTableNumberChipsBtnVerticalForLighting[scoreIndex].GetComponent<Image>().sprite = isShow ? redSprite : null;
            mTableNumberChipsBtnVerticalForLighting[scoreIndex].GetComponent<Image>().color = isShow ? new Color32(255, 255, 255, 255) : new Color32(255, 255, 255, 2);
            mTableNumberChipsBtnVerticalForLighting[scoreIndex].GetComponent<Image>().type = Image.Type.Sliced;
        }
        /// <summary>
        /// For each button, hooks onClick and reuses or adds a UIGame7TableChipsPress that reports
        /// the slot index on press and exit. Chips_Val is true on external buttons and
        /// Combination_Val is true on vertical ones. AddListener appends, so a second call makes
        /// every click raise its event twice.
        /// </summary>
        private void AddClickListener()
        {
            UIGame7TableChipsPress pressObj = null;

            for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
            {
				// Each iteration captures its own copy, because a lambda capturing the for-loop
				// variable itself would see the variable's last value.
				int index = i;
                mTableNumberChipsBtnHorizontal[index].onClick.AddListener(() => HandleNumberButtonClick(index));

				pressObj = mTableNumberChipsBtnHorizontal[index].GetComponent<UIGame7TableChipsPress>();

				if (pressObj == null)
				{
                    pressObj = mTableNumberChipsBtnHorizontal[index].gameObject.AddComponent<UIGame7TableChipsPress>();
				}
				pressObj.TableIndex = index;
                pressObj.Chips_Val = false;
                pressObj.Combination_Val = false;
                pressObj.onTableChipsPress = HandleNumberButtonPress;
                pressObj.onTableChipsExit = HandleNumberButtonExit;
            }

            for (int i = 0; i < mTableNumberChipsBtnVertical.Length; i++)
            {
				int index = i;
                mTableNumberChipsBtnVertical[index].onClick.AddListener(() =>HandleNumberButtonClick(index));

				pressObj = mTableNumberChipsBtnVertical[index].GetComponent<UIGame7TableChipsPress>();
				if (pressObj == null)
				{
                    pressObj = mTableNumberChipsBtnVertical[index].gameObject.AddComponent<UIGame7TableChipsPress>();
				}
				pressObj.TableIndex = index;
                pressObj.Chips_Val = false;
                pressObj.Combination_Val = true;
                pressObj.onTableChipsPress = HandleNumberButtonPress;
                pressObj.onTableChipsExit = HandleNumberButtonExit;
            }


            for (int i = 0; i < mTableExternalBtnHorizontal.Length; i++)
            {
                int index= i;
                if (mTableExternalBtnHorizontal[index] == null)
                    continue;
                mTableExternalBtnHorizontal[index].onClick.AddListener(()=> HandleExternalButtonClick(index,false));

                pressObj = mTableExternalBtnHorizontal[index].GetComponent<UIGame7TableChipsPress>();
                if (pressObj == null)
                {
                    pressObj = mTableExternalBtnHorizontal[index].gameObject.AddComponent<UIGame7TableChipsPress>();
                }
                // TableIndex is the raw slot; the external press and exit handlers shift it into
                // an enExternalType value.
                pressObj.TableIndex = index;
                pressObj.Chips_Val = true;
                pressObj.Combination_Val = false;
                pressObj.onTableChipsPress = HandleExternalButtonPress;
                pressObj.onTableChipsExit = HandleExternalButtonExit;
            }

            for (int i = 0; i < mTableExternalBtnVertical.Length; i++)
            {
                int index = i;
                if (mTableExternalBtnVertical[index] == null)
                    continue;
                mTableExternalBtnVertical[index].onClick.AddListener(() => HandleExternalButtonClick(index));
                
                pressObj = mTableExternalBtnVertical[index].GetComponent<UIGame7TableChipsPress>();
                if (pressObj == null)
                {
                    pressObj = mTableExternalBtnVertical[index].gameObject.AddComponent<UIGame7TableChipsPress>();
                }
                pressObj.TableIndex = index;
                pressObj.Chips_Val = true;
                pressObj.Combination_Val = true;
                pressObj.onTableChipsPress = HandleExternalButtonPress;
                pressObj.onTableChipsExit = HandleExternalButtonExit;
            }
            pressObj = null;
        }
		/// <summary>
		/// Must run before the table is used. It wires input, then blanks every spot through the
		/// closed path of ChangeButtonImage.
		/// </summary>
		public void Init()
		{
            AddClickListener();
			foreach (var item in mTableNumberChipsBtnHorizontal)
			{
				ChangeButtonImage(item, false);
			}
			foreach (var item in mTableNumberChipsBtnVertical)
			{
				ChangeButtonImage(item, false);
			}
			foreach (var item in mTableExternalBtnHorizontal)
			{
				ChangeButtonImage(item, false);
			}
			foreach (var item in mTableExternalBtnVertical)
			{
				ChangeButtonImage(item, false);
			}
		}
        /// <summary>
        /// Lights or clears the blue overlay. When isExternalOrNumber is true, scoreIndex is a
        /// 0-based number cell. When it is false, scoreIndex is an enExternalType value: the
        /// external spot is set first, then every number cell that bet covers, so one press shows
        /// the whole bet. The sprite comes from the parent UIGame7TableChips.
        /// </summary>
        private void SetBlueImageShow(int scoreIndex, bool isExternalOrNumber, bool isShow)
        {
            var blueSprite = GetComponentInParent<UIGame7TableChips>().GetBlueSprite();
            if (isExternalOrNumber)
            {
                SetNumberButtonShow(scoreIndex, isShow, blueSprite);
            }
            else
            {
                SetExternButtonShow(scoreIndex, isShow, blueSprite);
                // The Begin and End cases, and any unlisted value, light no number cells.
                switch ((enExternalType)scoreIndex)
                {
                    case enExternalType.Begin:
                        break;
                    case enExternalType.Red:
                        //判断一下
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            // GetNumberColor receives the 1-based number, so index i stands for
                            // number i + 1.
                            var numcol = UIGame7Config.GetNumberColor(UIGame7Root.Instance.CurTableType, i + 1);
                            if (numcol == Color.red)
                            {
                                SetNumberButtonShow(i, isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.Black:
                        for (int i = 0; i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            var numcol = UIGame7Config.GetNumberColor(UIGame7Root.Instance.CurTableType, i + 1);
                            if (numcol == Color.black)
                            {
                                SetNumberButtonShow(i, isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.Small:
                        // GetTableMidNum sets the split: Small covers indices 0 to mid - 1, and
                        // Big runs from mid to the last cell.
                        for (int i = 0; i < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); i++)
                        {
                            SetNumberButtonShow(i, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Big:
                        for (int i = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); i < mTableNumberChipsBtnHorizontal.Length; i++)
                        {
                            SetNumberButtonShow(i, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Even:
                        for (int scoreButtonIndex = 0; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            // Parity is taken on the 0-based index and flips on T50. Outside T50
                            // the odd indices are picked, e.g. index 1, which listeners receive as
                            // 2. On T50 the even indices are picked.
                            if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.Odd:
                        for (int scoreButtonIndex = 0; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {               
                            // Mirror of Even: outside T50 the even indices are picked (index 0,
                            // received as 1), and on T50 the odd ones.
                            if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.TwoToOne1:
                        for (int scoreButtonIndex = 0; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            // Worked case: index 3 gives 4, and 4 % 3 == 1, so that cell belongs
                            // to this line.
                            int col1 = scoreButtonIndex + 1;
                            if (col1 % 3 == 1)//第一行，顺序（1、4、7、10、13、16、19、22、25、28、31、34）、1对3的倍数余数1的。
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.TwoToOne2:
                        for (int scoreButtonIndex = 0; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            int col2 = scoreButtonIndex + 1;
                            if (col2 % 3 == 2)//第二行，顺序（2、5、8、11、14、17、20、23、26、29、32、35）、1对3的倍数余数2的。
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.TwoToOne3:
                        for (int scoreButtonIndex = 0; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            int col3 = scoreButtonIndex + 1;
                            if (col3 % 3 == 0)//第三行，顺序（3、6、9、12、15、18、21、24、27、30、33、36）、1对3的倍数。
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.BigEven:
                        // Starts at mid + 1, while BigOdd starts at mid. Outside T50 the odd
                        // indices are picked and on T50 the even ones. For example, with mid at 18
                        // outside T50, the loop starts at 19, which is already odd.
                        for (int scoreButtonIndex = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType) + 1; scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.BigOdd:
                        // Starts at mid. Outside T50 the even indices are picked, and on T50 the
                        // odd ones.
                        for (int scoreButtonIndex = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); scoreButtonIndex < mTableNumberChipsBtnHorizontal.Length; scoreButtonIndex++)
                        {
                            if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.SmallEven:
                        // Covers indices below mid. It picks by the same rule as Even: odd indices
                        // outside T50, even ones on T50.
                        for (int scoreButtonIndex = 0; scoreButtonIndex < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); scoreButtonIndex++)
                        {
                            if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;
                    case enExternalType.SmallOdd:
                        // Covers indices below mid using Odd's parity rule.
                        for (int scoreButtonIndex = 0; scoreButtonIndex < UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType); scoreButtonIndex++)
                        {
                            if (scoreButtonIndex % 2 != 0 && UIGame7Root.Instance.CurTableType == enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                            else if (scoreButtonIndex % 2 == 0 && UIGame7Root.Instance.CurTableType != enTableType.T50)
                            {
                                SetNumberButtonShow(scoreButtonIndex,isShow, blueSprite);
                            }
                        }
                        break;

                    case enExternalType.Head0:
                        // The Head cases use fixed blocks of ten indices, 0–9 through 40–49. They
                        // are not bounded by the number-button count, so they expect at least 50
                        // number cells.
                        for (int scoreButtonIndex = 0; scoreButtonIndex <= 9; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Head1:
                        for (int scoreButtonIndex = 10; scoreButtonIndex <= 19; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Head2:
                        for (int scoreButtonIndex = 20; scoreButtonIndex <= 29; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Head3:
                        for (int scoreButtonIndex = 30; scoreButtonIndex <= 39; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.Head4:
                        for (int scoreButtonIndex = 40; scoreButtonIndex <= 49; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.FirstTwelve:
                        // The twelves are fixed blocks of twelve indices: 0–11, 12–23 and 24–35.
                        for (int scoreButtonIndex = 0; scoreButtonIndex < 12; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.SecondTwelve:
                        for (int scoreButtonIndex = 12; scoreButtonIndex < 24; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.ThirdTwelve:
                        for (int scoreButtonIndex = 24; scoreButtonIndex < 36; scoreButtonIndex++)
                        {
                            SetNumberButtonShow(scoreButtonIndex, isShow, blueSprite);
                        }
                        break;
                    case enExternalType.End:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps an external array slot to its enExternalType value: slot i becomes Begin + 1 + i,
        /// the inverse of GetIndexFromExternalType.
        /// </summary>
        private enExternalType GetExternalTypeFromIndex(int btnIndex)
        {
            return (enExternalType)(btnIndex + 1 + (int)enExternalType.Begin);
        }
    }
}

/*
 * Drives a chip-betting table view by forwarding selection, max-bet, fly-chip and reset calls to
 * one chips item. It moves the horizontal and vertical table layers between a default layout and
 * an enlarged layout, and picks a chip sprite from a bet total. Init or OnSetChipsPosObj must run
 * first, because they assign CurTableChipsItem, which the other methods dereference without a
 * check. Clicks on the item come back through OnTableClick and go on to UIGame13Root.MySendBet.
 * Tween handles sit in four three-slot arrays so that a new layout change can kill the running
 * tweens before it starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Game13
{
    public class UIGame13TableChips : MonoBehaviour
    {
        /// <summary>
        /// Serialized chips item that Init and OnSetChipsPosObj copy into CurTableChipsItem.
        /// </summary>
        [SerializeField]    UIGame13TableChipsItem mTableChipsItem;
        /// <summary>
        /// The image and text layers of each orientation (H and V) get the same target and share
        /// one tween array.
        /// </summary>
        [SerializeField]    RectTransform mTableImgH;
        [SerializeField]    RectTransform mTableImgV;
        [SerializeField]    RectTransform mTableTextH;
        [SerializeField]    RectTransform mTableTextV;

        /// <summary>
        /// Slot 0 is returned for a zero total or when ChipValues is null. The last slot is
        /// returned when the total is below the smallest chip value or when CurChipValue matches no
        /// checked value. The slots in between are chosen by value band.
        /// </summary>
        [SerializeField]    Sprite[]       mChipsSprite;
        [SerializeField]    Sprite         mErrorBetSprite;

        /// <summary>
        /// Stays null until Init or OnSetChipsPosObj runs.
        /// </summary>
        UIGame13TableChipsItem CurTableChipsItem;

        /// <summary>
        /// Passes false to BtnMaxBetClick; CloseTouch does the same, while OpenTouch and
        /// OnSetChipsParent pass true.
        /// </summary>
        public void SetMaxBetChangeClick()
        {
            CurTableChipsItem.BtnMaxBetClick(false);
        }

        public void ChangeOnePostionChips(int index, long curChips, long score, long maxBet, bool isError = false)
        {
            CurTableChipsItem.SetChipsGroupCurSelect(index, curChips, score, maxBet, isError);
        }

        public void CloseTouch()
        {
            CurTableChipsItem.BtnMaxBetClick(false);
        }

        /// <summary>
        /// Uses the two-argument SetChipsGroupCurSelect overload, as RefreshScore does.
        /// </summary>
        public void ShanShuoOnebutton(int index)
        {
            CurTableChipsItem.SetChipsGroupCurSelect(index, true);
        }

        /// <summary>
        /// Moves the horizontal and vertical tables to the enlarged layout (isMax) or back to the
        /// origin at unit scale. With needAnim it tweens over Obsato.UIGame7Config.TweenTime; otherwise
        /// it snaps at once.
        /// </summary>
        public void SetTableLocked(bool isMax, bool needAnim)
        {
            // Old tweens are stopped first so they cannot keep driving the same transforms against
            // the new targets.
            DOTween_Kill();

            Vector2 targetPosH = isMax ? Obsato.UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 targetPosV = isMax ? Obsato.UIGame7Config.Table3DPositionV : Vector2.zero;
            // Only the horizontal layer gets a rotation; the vertical calls below pass a zero
            // rotation.
            Vector2 targetRotH = isMax ? Obsato.UIGame7Config.Table3DRotationH : Vector2.zero;

            Vector3 targetScaleH = isMax ? Obsato.UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 targetScaleV = isMax ? Obsato.UIGame7Config.Table3DScaleV : Vector3.one;

            OnDoTransform(mTableImgH, targetPosH, targetRotH, targetScaleH, TableTweenersH, needAnim);
            // The text call overwrites the image's handles in TableTweenersH, so DOTween_Kill
            // reaches the image's tweens through DOKill on mTableImgH.
            OnDoTransform(mTableTextH, targetPosH, targetRotH, targetScaleH, TableTweenersH, needAnim);
            // The item's bet transform uses its own array, so its handles are not overwritten by
            // the table layers.
            OnDoTransform(CurTableChipsItem.GetTableBetTrans(), targetPosH, targetRotH, targetScaleH, TableChipsTweenersH, needAnim);

            OnDoTransform(mTableImgV, targetPosV, Vector3.zero, targetScaleV, TableTweenersV, needAnim);
            OnDoTransform(mTableTextV, targetPosV, Vector3.zero, targetScaleV, TableTweenersV, needAnim);
            OnDoTransform(CurTableChipsItem.GetTableBetTransV(), targetPosV, Vector3.zero, targetScaleV, TableChipsTweenersV, needAnim);

            // The chip group's click state follows the chosen layout.
            CurTableChipsItem.SetChipsGroupClickState(isMax);
        }

        /// <summary>
        /// Example with ChipValues {10, 50, 100, 500}. A total of 60 matches band ik=1 (50 ≤ 60
        /// &lt; 100), giving slot 1. A total of 700 matches no band and falls to Length-2 = 2. A
        /// total of 5 is below 10 and gets the last slot. A band result is returned only if
        /// CurChipValue equals one of ChipValues[0..2].
        /// </summary>
        public Sprite GetChipSpriteByBet(long curChips, long score, Image image, bool cac = false)
        {
            // With cac set, the error sprite is returned before any other check.
            if (cac)
            {
                return mErrorBetSprite;
            }

            int curBetIndex = 0;
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (image.sprite == mChipsSprite[i])
                {
                    curBetIndex = i;
                    break;
                }
            }

            int zhuangJine = -1;
            if (UIGame13Root.GetInstance().ChipValues == null)
            {
                return mChipsSprite[0];
            }
            // A value of -1 in either argument counts as zero.
            curChips = (curChips == -1) ? 0 : curChips;
            score = (score == -1) ? 0 : score;

            long angCoinCount = curChips + score;

            if (angCoinCount == 0)
            {
                return mChipsSprite[0];
            }

            // Reading ChipValues[0] requires a non-empty array.
            if (angCoinCount < UIGame13Root.GetInstance().ChipValues[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            bool noSel = true;
            if (UIGame13Root.GetInstance().ChipValues != null)
            {
                // The loop stops at Length-2, so ik+1 stays in range. The highest band therefore
                // ends at ChipValues[Length-2], and the last entry is never compared.
                for (int ik = 0; ik < UIGame13Root.GetInstance().ChipValues.Length - 2; ik++)
                {
                    if (UIGame13Root.GetInstance().ChipValues[ik] <= angCoinCount && angCoinCount < UIGame13Root.GetInstance().ChipValues[ik + 1])
                    {
                        zhuangJine = ik;
                    }

                    if (UIGame13Root.GetInstance().CurChipValue == UIGame13Root.GetInstance().ChipValues[ik])
                    {
                        noSel = false;
                    }
                }
                // Totals at or above ChipValues[Length-2] map to index Length-2.
                zhuangJine = (zhuangJine == -1) ? UIGame13Root.GetInstance().ChipValues.Length - 2 : zhuangJine;

                // Together with the loop, this matches CurChipValue against entries 0 through
                // Length-2 only.
                if (UIGame13Root.GetInstance().CurChipValue == UIGame13Root.GetInstance().ChipValues[UIGame13Root.GetInstance().ChipValues.Length - 2])
                {
                    noSel = false;
                }
            }
        
            if (noSel)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            // mChipsSprite needs at least Length-1 entries of ChipValues for this index to be
            // valid.
            return mChipsSprite[zhuangJine];
        }

        public void FishAllChips()
        {
            CurTableChipsItem.DestroyFlyChips();
        }

        public void OpenTouch()
        {
            CurTableChipsItem.BtnMaxBetClick(true);
        }

        /// <summary>
        /// Does the same steps as SetTableLocked, from its own code.
        /// </summary>
        public void OnSetMaxBetChange(bool isMax, bool needAnim)
        {
            DOTween_Kill();

            Vector2 targetPosH = isMax ? Obsato.UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 targetPosV = isMax ? Obsato.UIGame7Config.Table3DPositionV : Vector2.zero;
            Vector2 targetRotH = isMax ? Obsato.UIGame7Config.Table3DRotationH : Vector2.zero;

            Vector3 targetScaleH = isMax ? Obsato.UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 targetScaleV = isMax ? Obsato.UIGame7Config.Table3DScaleV : Vector3.one;

            OnDoTransform(mTableImgH, targetPosH, targetRotH, targetScaleH, TableTweenersH, needAnim);
            OnDoTransform(mTableTextH, targetPosH, targetRotH, targetScaleH, TableTweenersH, needAnim);
            OnDoTransform(CurTableChipsItem.GetTableBetTrans(), targetPosH, targetRotH, targetScaleH, TableChipsTweenersH, needAnim);

            OnDoTransform(mTableImgV, targetPosV, Vector3.zero, targetScaleV, TableTweenersV, needAnim);
            OnDoTransform(mTableTextV, targetPosV, Vector3.zero, targetScaleV, TableTweenersV, needAnim);
            OnDoTransform(CurTableChipsItem.GetTableBetTransV(), targetPosV, Vector3.zero, targetScaleV, TableChipsTweenersV, needAnim);

            CurTableChipsItem.SetChipsGroupClickState(isMax);
        }

        public void ClearwinTypeMat()
        {
            CurTableChipsItem.InitStartPosition();
        }

        public void RefreshScore(int index)
        {
            CurTableChipsItem.SetChipsGroupCurSelect(index, true);
        }

        /// <summary>
        /// Stops every stored tween handle. DOKill on each image transform also catches tweens
        /// whose handles were overwritten in the shared arrays.
        /// </summary>
        void DOTween_Kill()
        {
            TableTweenersH[0].Kill();
            TableTweenersH[1].Kill();
            TableTweenersH[2].Kill();
            mTableImgH.DOKill();

            TableTweenersV[0].Kill();
            TableTweenersV[1].Kill();
            TableTweenersV[2].Kill();
            mTableImgV.DOKill();

            TableChipsTweenersH[0].Kill();
            TableChipsTweenersH[1].Kill();
            TableChipsTweenersH[2].Kill();

            TableChipsTweenersV[0].Kill();
            TableChipsTweenersV[1].Kill();
            TableChipsTweenersV[2].Kill();
        }

        public void OnSetChipsParent()
        {
            CurTableChipsItem.BtnMaxBetClick(true);
        }

        public void SetChangeBackFinish()
        {
            CurTableChipsItem.ChangeBackFinish();
        }

        /// <summary>
        /// Uses the same steps as GetChipSpriteByBet, so a change to the band rules must be made in
        /// both methods to keep the sprites consistent.
        /// </summary>
        public Sprite GetChipsSpriteByCoin(long curChips, long score, Image image, bool cac = false)
        {
            if (cac)
            {
                return mErrorBetSprite;
            }

            int curBetIndex = 0;
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if ( image.sprite == mChipsSprite[i])
                {
                    curBetIndex = i;
                    break;
                }
            }

            int zhuangJine = -1;

            if (UIGame13Root.GetInstance().ChipValues == null)
            {
                return mChipsSprite[0];
            }
            curChips = (curChips == -1) ? 0 : curChips;
            score = (score == -1) ? 0 : score;

            long angCoinCount = curChips + score;

            if (angCoinCount == 0)
            {
                return mChipsSprite[0];
            }

            if (angCoinCount < UIGame13Root.GetInstance().ChipValues[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            bool noSel = true;
            if (UIGame13Root.GetInstance().ChipValues != null)
            {
                for (int ik = 0; ik < UIGame13Root.GetInstance().ChipValues.Length - 2; ik++)
                {
                    if (UIGame13Root.GetInstance().ChipValues[ik] <= angCoinCount && angCoinCount < UIGame13Root.GetInstance().ChipValues[ik + 1])
                    {
                        zhuangJine = ik;
                    }

                    if (UIGame13Root.GetInstance().CurChipValue == UIGame13Root.GetInstance().ChipValues[ik])
                    {
                        noSel = false;
                    }
                }
                zhuangJine = (zhuangJine == -1) ? UIGame13Root.GetInstance().ChipValues.Length - 2 : zhuangJine;

                if (UIGame13Root.GetInstance().CurChipValue == UIGame13Root.GetInstance().ChipValues[UIGame13Root.GetInstance().ChipValues.Length - 2])
                {
                    noSel = false;
                }
            }

            if (noSel)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            return mChipsSprite[zhuangJine];
        }

        public void OnDestroyFlyChips()
        {
            CurTableChipsItem.DestroyFlyChips();
        }

        /// <summary>
        /// Sets the item's scale to one and activates it before its own Init. It then wires the
        /// click callback and makes the chip group interactable.
        /// </summary>
        public void Init()
        {
            CurTableChipsItem = mTableChipsItem;
            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                CurTableChipsItem.gameObject.SetActive(true);

                CurTableChipsItem.Init();
                // Assignment replaces any earlier handler instead of adding one, so calling Init
                // again does not double the bets sent.
                CurTableChipsItem.onTableClickEvent = OnTableClick;
                CurTableChipsItem.SetChipsGroupInteractable();
            }
        }

        public void OnRecoverStart()
        {
            CurTableChipsItem.InitStartPosition();
        }

        public void OnSetChipsPosObj()
        {
            // Performs the same setup as Init.
            CurTableChipsItem = mTableChipsItem;
            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                CurTableChipsItem.gameObject.SetActive(true);

                CurTableChipsItem.Init();
                CurTableChipsItem.onTableClickEvent = OnTableClick;
                CurTableChipsItem.SetChipsGroupInteractable();
            }
        }

        /// <summary>
        /// When animated, fills slots 0, 1 and 2 of tweeners with the move, rotate and scale
        /// tweens, each lasting TweenTime. Otherwise it sets the transform at once. A Vector2
        /// position or rotation widens with z = 0.
        /// </summary>
        void OnDoTransform(RectTransform rect, Vector2 targetPos, Vector3 targetRot, Vector3 targetScale, Tweener[] tweeners, bool needAnim)
        {
            if (needAnim)
            {
                tweeners[0] = rect.DOLocalMove(targetPos, Obsato.UIGame7Config.TweenTime);
                tweeners[1] = rect.DOLocalRotate(targetRot, Obsato.UIGame7Config.TweenTime);
                tweeners[2] = rect.DOScale(targetScale, Obsato.UIGame7Config.TweenTime);
            }
            else
            {
                rect.localPosition = targetPos;
                // Rotation is given as Euler angles, matching what DOLocalRotate takes in the
                // animated path.
                rect.localRotation = Quaternion.Euler(targetRot.x, targetRot.y, targetRot.z);
                rect.localScale = targetScale;
            }
        }

        /// <summary>
        /// Each array holds move, rotate and scale tweens in slots 0, 1 and 2, as filled by
        /// OnDoTransform.
        /// </summary>
        Tweener[] TableTweenersH = new Tweener[3];
        Tweener[] TableTweenersV = new Tweener[3];
        Tweener[] TableChipsTweenersH = new Tweener[3];
        Tweener[] TableChipsTweenersV = new Tweener[3];

        /// <summary>
        /// A negative index is logged and dropped; any other index goes to UIGame13Root as a bet.
        /// </summary>
        void OnTableClick(int index)
        {
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
                return;
            }

            UIGame13Root.GetInstance().MySendBet(index);
        }

        public void OnCancelBetResult(int index, long curChips, long score, long maxBet, bool isError = false)
        {
            CurTableChipsItem.SetChipsGroupCurSelect(index, curChips, score, maxBet, isError);
        }

        /// <summary>
        /// Same call as SetChangeBackFinish.
        /// </summary>
        public void OnSetChangeBackFinish()
        {
            CurTableChipsItem.ChangeBackFinish();
        }
    }
}

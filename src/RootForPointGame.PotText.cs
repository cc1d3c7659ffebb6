/*
 * Drives animated number displays and a timed shuffle sequence for a point game. A hand-written
 * coroutine state machine rolls a balance from the owner's mCurJumpValue to mToJumpValue, digit by
 * digit like an odometer. It pushes each step's digits to the owner and waits mJumpTime seconds
 * between steps. Helper classes format a float or final amount into a Text label and read or write
 * a label's anchored position. A second state machine plays a Spine shuffle animation with timed
 * sounds. Each enumerator clears its owner handle field (mJumpCor or xipaiCoroutine) only when it
 * runs to its normal end.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

public partial class RootForPointGame : MonoBehaviour
{
    /// <summary>
    /// Signature of the callback PotTextUpdater invokes after ShowAmount or DisplayAmount writes
    /// its label.
    /// </summary>
    public delegate void ChangeCallback();

    public delegate void PointTextChangedDelegate(long value);

    /// <summary>
    /// The two face states take 0 and 1, so each point card's value is its point count plus one,
    /// for example Card_Point_Three is 4 and Card_Point_Six is 7.
    /// </summary>
    public enum CardValue
    {
        Card_Back = 0,
        Card_Front = 1,
        Card_Point_One = 2,
        Card_Point_Two = 3,
        Card_Point_Three = 4,
        Card_Point_Four = 5,
        Card_Point_Five = 6,
        Card_Point_Six = 7
    }

    /// <summary>
    /// Rolls the balance from mCurJumpValue to mToJumpValue, one step every mJumpTime seconds.
    /// </summary>
    private IEnumerator UpdateBlance()
    {
        // The enumerator starts at state 0 and reads the owner's start and target values on its
        // first MoveNext, not here, so values set between this call and the first step are used.
        return new PotJumpEnumerator(0) { owner = this };
    }

    private sealed partial class PotJumpEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal RootForPointGame owner;
        private int state;
        private object current;
        private bool disposed;
        private long currentValue;
        private char[] targetDigits;
        private char[] startDigits;
        private char[] digits;
        /// <summary>
        /// Per-digit progress: 0 while the digit still spins from its start, 1 once it has rolled
        /// back round to its start digit, 2 once it is locked on its target digit and no longer
        /// changes.
        /// </summary>
        private int[] matchStates;
        /// <summary>
        /// Count of locked digits; the run ends when it reaches the digit count, and in mJumpTemp
        /// mode it is also the index of the only digit allowed to change state.
        /// </summary>
        private int matchCount;

        [System.Diagnostics.DebuggerHiddenAttribute]
        public PotJumpEnumerator(int state)
        {
            this.state = state;
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        public bool MoveNext()
        {
            int previousState = this.state;
            // Setting -1 first means any call after the run ends, or after Dispose, reaches the
            // return false branch.
            this.state = -1;

            if (previousState == 0)
            {
                this.currentValue = this.owner.mCurJumpValue;
                // Both strings share one width of at least nine; for example cur 1200 and target
                // 1500 give start "000001200" and target "000001500".
                int width = Math.Max(9, Math.Max(this.owner.mToJumpValue.ToString().Length, this.owner.mCurJumpValue.ToString().Length));
                this.targetDigits = this.owner.mToJumpValue.ToString().PadLeft(width, '0').ToCharArray();
                this.startDigits = this.owner.mCurJumpValue.ToString().PadLeft(width, '0').ToCharArray();
                this.matchCount = 0;
                this.matchStates = new int[this.targetDigits.Length];

                // Leading digits equal in both strings lock at once and the scan stops at the
                // first difference, so in the example indices 0 to 4 lock and matchCount is 5.
                // When the start value is 0 nothing is pre-locked and every digit spins, leading
                // zeros included.
                for (int i = 0; i < this.matchStates.Length && this.currentValue != 0L; i++)
                {
                    if (this.targetDigits[i] == this.startDigits[i])
                    {
                        this.matchStates[i] = 2;
                        this.matchCount++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else if (previousState != 1)
            {
                return false;
            }

            // Also taken on the first step when start and target are equal and non-zero, ending
            // with no display update and no wait.
            if (this.matchCount >= this.targetDigits.Length)
            {
                this.owner.mCurJumpValue = this.owner.mToJumpValue;
                this.owner.mJumpCor = null;
                return false;
            }

            // Rebuilt each step from currentValue at the same width, so indices line up with
            // targetDigits and startDigits.
            this.digits = this.currentValue.ToString().PadLeft(this.targetDigits.Length, '0').ToCharArray();

            // Sequential mode: all unlocked digits still spin, but only the digit at index
            // matchCount may change state; because matchCount grows inside the loop, the next
            // digit can also lock in the same pass.
            if (this.owner.mJumpTemp)
            {
                for (int i = 0; i < this.digits.Length; i++)
                {
                    if (this.matchStates[i] != 2)
                    {
                        // Each unlocked digit gains one per step, and '9' wraps to '0'; any
                        // character below '0' is also reset to '0'.
                        this.digits[i]++;

                        if (this.digits[i] > '9' || this.digits[i] < '0')
                        {
                            this.digits[i] = '0';
                        }
                    }

                    if (i == this.matchCount)
                    {
                        if (this.digits[i] == this.startDigits[i] && this.matchStates[i] == 0)
                        {
                            this.matchStates[i] = 1;
                        }

                        if (this.digits[i] == this.targetDigits[i] && this.matchStates[i] == 1)
                        {
                            this.matchStates[i] = 2;
                            this.matchCount++;
                        }
                    }
                }
            }
            else
            {
                // Parallel mode: every digit follows the same rules on its own, so each locks as
                // soon as its own cycle allows.
                for (int i = 0; i < this.digits.Length; i++)
                {
                    if (this.matchStates[i] != 2)
                    {
                        this.digits[i]++;

                        if (this.digits[i] > '9' || this.digits[i] < '0')
                        {
                            this.digits[i] = '0';
                        }
                    }

                    // A digit must first come round to its start digit, then reach its target, so
                    // it turns fully at least once. With start '3' and target '5', it is back at
                    // '3' on step 10 and locks at '5' on step 12. A digit whose start and target
                    // match locks on step 10.
                    if (this.digits[i] == this.startDigits[i] && this.matchStates[i] == 0)
                    {
                        this.matchStates[i] = 1;
                    }

                    if (this.digits[i] == this.targetDigits[i] && this.matchStates[i] == 1)
                    {
                        this.matchStates[i] = 2;
                        this.matchCount++;
                    }
                }
            }

            // The owner receives the raw digit characters for this step, leading zeros included.
            this.owner.SetMyChipsCount(this.digits, true);
            // This value is the base for the next step.
            this.currentValue = long.Parse(new string(this.digits));
            // mJumpTime is read anew on every step, so changing it affects the remaining steps.
            this.current = new WaitForSeconds(this.owner.mJumpTime);

            if (!this.disposed)
            {
                // After Dispose the state stays -1, so the next MoveNext returns false without
                // clearing mJumpCor.
                this.state = 1;
            }

            return true;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            this.disposed = true;
            this.state = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // A finished run cannot be restarted; a new one comes from UpdateBlance.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Both read methods return, and both write methods set, the anchoredPosition of target's
    /// RectTransform, so target must be assigned before any call.
    /// </summary>
    private sealed class TextPositionHolder
    {
        internal Text target;

        internal Vector2 ReadAnchoredPosition()
        {
            return target.rectTransform.anchoredPosition;
        }

        internal void ApplyPosition(Vector2 position)
        {
            target.rectTransform.anchoredPosition = position;
        }

        internal Vector2 ReadPosition()
        {
            return target.rectTransform.anchoredPosition;
        }

        internal void WriteAnchoredPosition(Vector2 position)
        {
            target.rectTransform.anchoredPosition = position;
        }
    }

    private sealed class PotTextUpdater
    {
        internal bool padToNineDigits;
        internal bool useSeparators;
        internal Text label;
        internal ChangeCallback callback;
        internal long finalValue;
        internal RootForPointGame owner;

        /// <summary>
        /// Floors the amount, then caps it at 999999999; amounts below zero are not clamped.
        /// Nine-digit padding wins when both flags are set, and with neither flag the plain number
        /// is shown; for example 1234.7 with padding gives "000001234". A float holds every whole
        /// number exactly only up to 16777216, so larger amounts may land on a nearby value. The
        /// callback runs after the label is written.
        /// </summary>
        internal void ShowAmount(float amount)
        {
            long floored = (long)Mathf.Floor(amount);
            long clamped = floored;

            if (clamped > 999999999L)
            {
                clamped = 999999999L;
            }

            string text = clamped.ToString();

            if (this.padToNineDigits)
            {
                text = text.PadLeft(9, '0');
            }
            else if (this.useSeparators)
            {
                text = CoinFormat.Grouped(clamped);
            }

            this.label.text = text;

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Performs the same steps as ShowAmount with the same result.
        /// </summary>
        internal void DisplayAmount(float amount)
        {
            long floored = (long)Mathf.Floor(amount);
            long clamped = floored;

            if (clamped > 999999999L)
            {
                clamped = 999999999L;
            }

            string text = clamped.ToString();

            if (this.padToNineDigits)
            {
                text = text.PadLeft(9, '0');
            }
            else if (this.useSeparators)
            {
                text = CoinFormat.Grouped(clamped);
            }

            this.label.text = text;

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Clears the owner's mTablePotChange, then writes finalValue using the same format choice
        /// as ShowAmount. It applies no nine-digit cap and invokes no callback, so a value above
        /// 999999999 shows in full.
        /// </summary>
        internal void RefreshPotText()
        {
            this.owner.mTablePotChange = null;

            if (this.padToNineDigits)
            {
                this.label.text = this.finalValue.ToString().PadLeft(9, '0');
            }
            else if (this.useSeparators)
            {
                this.label.text = CoinFormat.Grouped(this.finalValue);
            }
            else
            {
                this.label.text = this.finalValue.ToString();
            }
        }

        /// <summary>
        /// Performs the same steps as RefreshPotText.
        /// </summary>
        internal void RefreshPotTextCopy()
        {
            this.owner.mTablePotChange = null;

            if (this.padToNineDigits)
            {
                this.label.text = this.finalValue.ToString().PadLeft(9, '0');
            }
            else if (this.useSeparators)
            {
                this.label.text = CoinFormat.Grouped(this.finalValue);
            }
            else
            {
                this.label.text = this.finalValue.ToString();
            }
        }
    }

    private sealed class PotLabelRefresher
    {
        internal Text potLabel;
        internal RootForPointGame owner;

        /// <summary>
        /// Both methods hand potLabel to the owner's onk.
        /// </summary>
        internal void RefreshPotLabel()
        {
            this.owner.onk(potLabel);
        }

        internal void RefreshPotLabelCopy()
        {
            this.owner.onk(potLabel);
        }
    }

    /// <summary>
    /// With no constructor, state starts at 0. Each MoveNext runs one case and then advances by
    /// one. The timeline is a 4 s delay, then "xipai" plays once on track 0 with a shuffle sound at
    /// 4.0 s. Further sounds follow at 4.6, 5.2 and 5.6 s, and the run ends at 6.0 s.
    /// </summary>
    private sealed class ShuffleAnimationEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal Spine.AnimationState animationState;
        internal RootForPointGame owner;
        internal object current;
        internal bool disposed;
        internal int state;

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        public bool MoveNext()
        {
            int previousState = this.state;
            this.state = -1;

            switch (previousState)
            {
                case 0:
                    this.current = new WaitForSeconds(4f);
                    break;
                case 1:
                    this.owner.mGame4CutdownRoot.SetActive(true);
                    // The AnimationState is kept in a field; this step needs a SkeletonAnimation
                    // component on mGame4CutdownRoot.
                    this.animationState = this.owner.mGame4CutdownRoot.GetComponent<SkeletonAnimation>().AnimationState;
                    this.animationState.SetAnimation(0, "xipai", false);
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
                    this.current = new WaitForSeconds(0.6f);
                    break;
                case 2:
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
                    this.current = new WaitForSeconds(0.6f);
                    break;
                case 3:
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
                    this.current = new WaitForSeconds(0.4f);
                    break;
                case 4:
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
                    this.current = new WaitForSeconds(0.4f);
                    break;
                case 5:
                    // Only this normal end clears xipaiCoroutine; after Dispose the state is -1
                    // and the default branch returns without clearing it.
                    this.owner.xipaiCoroutine = null;
                    return false;
                default:
                    return false;
            }

            if (!this.disposed)
            {
                this.state = previousState + 1;
            }

            return true;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            this.disposed = true;
            this.state = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}

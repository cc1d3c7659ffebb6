/*
 * Drives an odometer-style jackpot counter. JumpTo stores the target and restarts a coroutine
 * that, every mJumpTime seconds, advances each unsettled digit by one and passes the digits to
 * ShowDigits. ShowDigits slides each changed digit out and a new one in using two parallel Text
 * rows, then swaps them. Tweens from MoveText go into a shared list and are forced to finish
 * before the next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game4
{
	internal sealed class UIGame4Jackpot : MonoBehaviour
	{
		public float mAllJumpTime = 1.3f;

		public float mJumpTime = 0.1f;

		public float mJumpDelay = 0.02f;

		[SerializeField]
		private List<Text> mCenterText;

		[SerializeField]
		private List<Text> mOtherText;

		/// <summary>
		/// Tweens still running from the previous step; ShowDigits completes and clears them before
		/// laying out the next one.
		/// </summary>
		private List<Tweener> mJumpTweenerLst = new List<Tweener>();

		/// <summary>
		/// When true, digits settle strictly left to right; when false, each digit settles on its
		/// own.
		/// </summary>
		public bool mJumpTemp = true;

		public int mStopChar = 5;

		public long mCurJumpValue;

		public long mToJumpValue;

		private int mJumpSpeed;

		private Coroutine mJumpCor;

		private Tween MoveText(Text target, float y, float delay)
		{
			Tweener tweener = DOTween.To(() => target.rectTransform.anchoredPosition, delegate(Vector2 setter)
			{
				target.rectTransform.anchoredPosition = setter;
			}, new Vector2(target.rectTransform.anchoredPosition.x, y), this.mJumpTime);
			this.mJumpTweenerLst.Add(tweener);
			return tweener;
		}

		/// <summary>
		/// Each digit's state is 0 until it cycles back to its start digit, then 1, then 2 once it
		/// reaches its target and stops. Because a digit is incremented before the check, it must
		/// make a full turn first: start 3 and target 5 settle after 12 steps, and equal start and
		/// target after 10.
		/// </summary>
		private IEnumerator JumpRoutine()
		{
			long current = this.mCurJumpValue;
			// At least nine digits are shown, and both numbers are zero-padded to the same width.
			int width = Math.Max(9, Math.Max(this.mToJumpValue.ToString().Length, this.mCurJumpValue.ToString().Length));
			char[] target = this.mToJumpValue.ToString().PadLeft(width, '0').ToCharArray();
			char[] start = this.mCurJumpValue.ToString().PadLeft(width, '0').ToCharArray();
			int doneCount = 0;
			int[] states = new int[target.Length];
			// Leading digits that already match are frozen at once, except when the start value is
			// zero.
			for (int i = 0; i < states.Length && current != 0L; i++)
			{
				if (target[i] != start[i])
				{
					break;
				}
				states[i] = 2;
				doneCount++;
			}
			while (doneCount < target.Length)
			{
				char[] digits = current.ToString().PadLeft(width, '0').ToCharArray();
				if (this.mJumpTemp)
				{
					for (int j = 0; j < digits.Length; j++)
					{
						if (states[j] != 2)
						{
							digits[j]++;
							if (digits[j] > '9' || digits[j] < '0')
							{
								digits[j] = '0';
							}
						}
						// Only the digit at doneCount may change state, and because doneCount
						// grows inside the loop, the next digit can settle in the same pass.
						if (j == doneCount)
						{
							if (digits[j] == start[j] && states[j] == 0)
							{
								states[j] = 1;
							}
							if (digits[j] == target[j] && states[j] == 1)
							{
								states[j] = 2;
								doneCount++;
							}
						}
					}
				}
				else
				{
					for (int k = 0; k < digits.Length; k++)
					{
						if (states[k] != 2)
						{
							digits[k]++;
							if (digits[k] > '9' || digits[k] < '0')
							{
								digits[k] = '0';
							}
						}
						if (digits[k] == start[k] && states[k] == 0)
						{
							states[k] = 1;
						}
						if (digits[k] == target[k] && states[k] == 1)
						{
							states[k] = 2;
							doneCount++;
						}
					}
				}
				this.ShowDigits(digits, true);
				// Frozen digits are never incremented, so reparsing keeps them while the rest
				// spin.
				current = long.Parse(new string(digits));
				yield return new WaitForSeconds(this.mJumpTime);
			}
			this.mCurJumpValue = this.mToJumpValue;
			this.mJumpCor = null;
		}

		internal void JumpTo(long value)
		{
			this.mToJumpValue = value;
			long num = this.mToJumpValue - this.mCurJumpValue;
			this.mJumpSpeed = ((num <= 0L) ? -1 : 1);
			if (this.mJumpCor != null)
			{
				base.StopCoroutine(this.mJumpCor);
			}
			this.mJumpCor = base.StartCoroutine(this.JumpRoutine());
			// StartCoroutine has already run the routine up to its first wait, so the routine read
			// the old value before this line.
			this.mCurJumpValue = value;
		}

		private void ShowDigits(char[] digits, bool animate)
		{
			char[] array = new char[digits.Length];
			digits.CopyTo(array, 0);
			// Reversed so index 0 is the rightmost digit; Text slots past the digit count show 0.
			Array.Reverse(array);
			string text = new string(array);
			if (!animate)
			{
				for (int i = 0; i < this.mCenterText.Count; i++)
				{
					if (i < text.Length)
					{
						this.mCenterText[i].text = text[i] + string.Empty;
					}
					else
					{
						this.mCenterText[i].text = "0";
					}
				}
			}
			else
			{
				while (this.mJumpTweenerLst.Count > 0)
				{
					this.mJumpTweenerLst[0].Complete();
					this.mJumpTweenerLst.RemoveAt(0);
				}
				// When counting up, each incoming digit starts one text height above; otherwise it
				// starts one below. It slides to 0 while the old digit moves the other way, then
				// the two are swapped so mCenterText holds the visible row. mOtherText needs at
				// least as many entries as mCenterText.
				float y = this.mCenterText[0].rectTransform.sizeDelta.y;
				for (int j = 0; j < this.mCenterText.Count; j++)
				{
					if (j < text.Length)
					{
						this.mOtherText[j].text = text[j] + string.Empty;
					}
					else
					{
						this.mOtherText[j].text = "0";
					}
					this.mCenterText[j].rectTransform.anchoredPosition = new Vector2(this.mCenterText[j].rectTransform.anchoredPosition.x, 0f);
					this.mOtherText[j].rectTransform.anchoredPosition = new Vector2(this.mCenterText[j].rectTransform.anchoredPosition.x, (float)((this.mJumpSpeed > 0) ? 1 : -1) * y);
					if (this.mCenterText[j].text != this.mOtherText[j].text)
					{
						this.MoveText(this.mCenterText[j], (float)((this.mJumpSpeed <= 0) ? 1 : -1) * y, this.mJumpDelay * (float)j);
						this.MoveText(this.mOtherText[j], 0f, this.mJumpDelay * (float)j);
						Text value = this.mCenterText[j];
						this.mCenterText[j] = this.mOtherText[j];
						this.mOtherText[j] = value;
					}
				}
			}
		}
	}
}

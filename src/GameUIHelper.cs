/*
 * Static helpers for the game UI: DOTween number, score, scale and rotation tweens, mute flags
 * kept in PlayerPrefs, opening a bank page, re-sorting particle renderers above a canvas, and
 * number formatting. Most helpers have a twin with an identical body, often one written as an
 * extension method and one as a plain static method, so a change to one usually belongs in both.
 * Each tween keeps its target, and for spins the completion callback, in a small private state
 * object captured by the tween lambdas. Tween durations come from the readonly fields near the
 * end. Mute setters write 1 or 0 and then notify SoundManager, while the enabled checks treat a
 * missing or zero value as enabled.
 */
using System;
using DG.Tweening;
using Lorvivio;
using UnityEngine;
using UnityEngine.UI;

internal static class GameUIHelper
{
	/// <summary>
	/// Reads the key that SetSoundMuted and ApplySoundMuted write. A missing key defaults to 0, so
	/// sound counts as enabled until a mute is stored. Any stored value of 1 or more counts as
	/// disabled.
	/// </summary>
	internal static bool IsSoundEnabled()
	{
		int stored = PlayerPrefs.GetInt(mr.wt, 0);
		return stored <= 0;
	}

	/// <summary>
	/// The getter returns the fixed startValue, which is where DOTween starts the long tween. The
	/// setter writes each step as a plain decimal string, with no grouping. For example, 0 to 500
	/// over 2 seconds shows 250 at the halfway point with linear easing. The caller owns the
	/// returned Tweener and can kill it or add callbacks.
	/// </summary>
	internal static Tweener TweenImageNumber(this UIGame18ImageNumberText text, long from, long to, float duration)
	{
		GameUIHelper.ImageNumberTweenState state = new GameUIHelper.ImageNumberTweenState();
		state.startValue = from;
		state.target = text;
		return DOTween.To(() => state.startValue, delegate(long x)
		{
			state.target.text = x.ToString();
		}, to, duration);
	}

	/// <summary>
	/// Tweens a float from `from` to `to` over TotalWinTweenDuration, which is 2 seconds. Each
	/// frame the value is floored to a whole number before CoinFormat.Grouped formats it.
	/// </summary>
	internal static Tweener TweenTotalWin(this Text text, long from, long to)
	{
		GameUIHelper.TotalWinTweenState state = new GameUIHelper.TotalWinTweenState();
		state.target = text;
		return DOTween.To(delegate(float x)
		{
			state.target.text = CoinFormat.Grouped((long)Mathf.Floor(x));
			try
			{
				// Resizes the sibling "image_text_bkg" to fit the new text, 100 units wider than
				// the text's preferred width and exactly as tall. For example, a preferred width
				// of 240 gives a background 340 wide.
				state.target.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(state.target.preferredWidth + 100f, state.target.preferredHeight);
			}
			catch (Exception ex)
			{
				// If the parent or the "image_text_bkg" child is missing, the chain throws. The
				// error is logged on every update, and the text has already changed by then.
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}, (float)from, (float)to, GameUIHelper.TotalWinTweenDuration);
	}

	internal static void OpenBankPage(bool show)
	{
		// Uses the vertical bank page whenever the app identifier differs from NORMAL_APP_LIVE_ID,
		// or when running as a Windows player. Otherwise it uses UIBankGartaroPage. If the page
		// object or its component is missing, nothing happens.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = PageManager.bax(PageManager.baf(), false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(show, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject gameObject2 = PageManager.bax(PageManager.bae(), false);
			if (gameObject2 != null)
			{
				UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(show, true, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Rotates the rect about Z from 0 to -360 degrees over SpinDuration, which is one clockwise
	/// turn in Unity's 2D view. The OnComplete handler puts the rotation back to 0 and then runs
	/// onComplete. That handler runs only when the tween finishes, not when it is killed early.
	/// </summary>
	internal static Tweener SpinOnce(this RectTransform rect, Action onComplete = null)
	{
		GameUIHelper.RotationTweenState state = new GameUIHelper.RotationTweenState();
		state.target = rect;
		state.onComplete = onComplete;
		return DOTween.To(delegate(float x)
		{
			state.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, x));
		}, 0f, -360f, GameUIHelper.SpinDuration).OnComplete(delegate
		{
			// Resetting to 0 after reaching -360 looks the same on screen, but it leaves a clean
			// rotation for the next spin.
			state.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (state.onComplete != null)
			{
				state.onComplete();
			}
		});
	}

	/// <summary>
	/// Same behaviour as SpinOnce, called as a plain static method instead of an extension.
	/// </summary>
	internal static Tweener SpinRectOnce(RectTransform rect, Action onComplete = null)
	{
		GameUIHelper.RotationTweenState state = new GameUIHelper.RotationTweenState();
		state.target = rect;
		state.onComplete = onComplete;
		return DOTween.To(delegate(float x)
		{
			state.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, x));
		}, 0f, -360f, GameUIHelper.SpinDuration).OnComplete(delegate
		{
			state.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (state.onComplete != null)
			{
				state.onComplete();
			}
		});
	}

	internal static Tweener PunchScaleText(Text text, float scale)
	{
		// With a loop count of 1 the yoyo never plays back. The text scales uniformly to `scale`
		// over ScaleTweenDuration and stays at that size.
		Tweener result = text.transform.DOScale(scale, GameUIHelper.ScaleTweenDuration).SetLoops(1, LoopType.Yoyo);
		return result;
	}

	/// <summary>
	/// Shifts the child renderers' sorting orders so they draw just above the canvas and keep their
	/// spacing from each other. Element 0 is not changed; it is the particle object's own Renderer
	/// if it has one. Nothing happens with a null canvas or with fewer than two renderers.
	/// </summary>
	internal static void SortParticlesAbove(this ParticleSystem particles, Canvas canvas)
	{
		if (canvas != null)
		{
			Renderer[] componentsInChildren = particles.GetComponentsInChildren<Renderer>(true);
			if (componentsInChildren != null && componentsInChildren.Length > 1)
			{
				int sortingOrder = canvas.sortingOrder;
				int sortingOrder2 = componentsInChildren[1].sortingOrder;
				for (int i = 1; i < componentsInChildren.Length; i++)
				{
					// Element 1 becomes canvas order + 1, and the others keep their offset from
					// it. For example, canvas 10 with renderers at 3 and 5 gives 11 and 13.
					componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - sortingOrder2 + sortingOrder + 1;
				}
			}
		}
	}

	internal static long DoubleToLong(double value)
	{
		long result = 0L;
		// The explicit cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2. In an
		// unchecked context, NaN or out-of-range values give an unspecified result.
		result = (long)value;
		return result;
	}

	internal static void SetMusicMuted(bool muted)
	{
		// Stores 1 for muted and 0 for unmuted, which IsMusicEnabled and CheckMusicEnabled read
		// back.
		int value = muted ? 1 : 0;
		PlayerPrefs.SetInt(mr.wu, value);
		// Tells SoundManager to re-read the background mute state so the change takes effect at
		// once.
		Singleton<SoundManager>.GetInstance().refreshBgMute();
	}

	internal static void SetSoundMuted(bool muted)
	{
		int value = muted ? 1 : 0;
		PlayerPrefs.SetInt(mr.wt, value);
		// stopHarmonyAudio is called after every write, whether the new state is muted or not.
		Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
	}

	/// <summary>
	/// Same tween as TweenImageNumber, called as a plain static method.
	/// </summary>
	internal static Tweener TweenImageNumberText(UIGame18ImageNumberText text, long from, long to, float duration)
	{
		GameUIHelper.ImageNumberTweenState state = new GameUIHelper.ImageNumberTweenState();
		state.startValue = from;
		state.target = text;
		return DOTween.To(() => state.startValue, delegate(long x)
		{
			state.target.text = x.ToString();
		}, to, duration);
	}

	/// <summary>
	/// Same page choice and null checks as OpenBankPage.
	/// </summary>
	internal static void ShowBankPage(bool show)
	{
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = PageManager.bax(PageManager.baf(), false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(show, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject gameObject2 = PageManager.bax(PageManager.bae(), false);
			if (gameObject2 != null)
			{
				UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(show, true, string.Empty);
				}
			}
		}
	}

	internal static void ApplyMusicMuted(bool muted)
	{
		int value = muted ? 1 : 0;
		PlayerPrefs.SetInt(mr.wu, value);
		Singleton<SoundManager>.GetInstance().refreshBgMute();
	}

	internal static long ToLong(this double value)
	{
		long result = 0L;
		result = (long)value;
		return result;
	}

	/// <summary>
	/// "N2" formats with group separators and two decimals in the current culture. For example,
	/// 1234.5 gives "1,234.50" under en-US.
	/// </summary>
	internal static string ToTwoDecimalString(this float value)
	{
		return value.ToString("N2");
	}

	/// <summary>
	/// Runs for ScoreTweenDuration (0.25 s), or for LongScoreTweenDuration (3 s) when slow is true.
	/// Each step is floored and formatted with CoinFormat.Grouped. Unlike the total-win tweens, it
	/// does not resize any background.
	/// </summary>
	internal static Tweener TweenScoreText(Text text, long from, long to, bool slow = false)
	{
		GameUIHelper.NumberTextTweenState state = new GameUIHelper.NumberTextTweenState();
		state.target = text;
		float num = (!slow) ? GameUIHelper.ScoreTweenDuration : GameUIHelper.LongScoreTweenDuration;
		return DOTween.To(delegate(float x)
		{
			state.target.text = CoinFormat.Grouped((long)Mathf.Floor(x));
		}, (float)from, (float)to, num);
	}

	internal static void ApplySoundMuted(bool muted)
	{
		int value = muted ? 1 : 0;
		PlayerPrefs.SetInt(mr.wt, value);
		Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
	}

	internal static bool CheckSoundEnabled()
	{
		int stored = PlayerPrefs.GetInt(mr.wt, 0);
		return stored <= 0;
	}

	/// <summary>
	/// Same tween and background resizing as TweenTotalWin, called as a plain static method.
	/// </summary>
	internal static Tweener TweenTotalWinText(Text text, long from, long to)
	{
		GameUIHelper.TotalWinTweenState state = new GameUIHelper.TotalWinTweenState();
		state.target = text;
		return DOTween.To(delegate(float x)
		{
			state.target.text = CoinFormat.Grouped((long)Mathf.Floor(x));
			try
			{
				state.target.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(state.target.preferredWidth + 100f, state.target.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}, (float)from, (float)to, GameUIHelper.TotalWinTweenDuration);
	}

	internal static string FloatToTwoDecimalString(float value)
	{
		return value.ToString("N2");
	}

	internal static string ToTwoDecimalString(this double value)
	{
		return value.ToString("N2");
	}

	internal static string DoubleToTwoDecimalString(double value)
	{
		return value.ToString("N2");
	}

	/// <summary>
	/// Same re-sorting as SortParticlesAbove, called as a plain static method.
	/// </summary>
	internal static void SortParticleRenderers(ParticleSystem particles, Canvas canvas)
	{
		if (canvas != null)
		{
			Renderer[] componentsInChildren = particles.GetComponentsInChildren<Renderer>(true);
			if (componentsInChildren != null && componentsInChildren.Length > 1)
			{
				int sortingOrder = canvas.sortingOrder;
				int sortingOrder2 = componentsInChildren[1].sortingOrder;
				for (int i = 1; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - sortingOrder2 + sortingOrder + 1;
				}
			}
		}
	}

	/// <summary>
	/// Reads the key written by SetMusicMuted and ApplyMusicMuted. A missing key or 0 means
	/// enabled.
	/// </summary>
	internal static bool IsMusicEnabled()
	{
		int stored = PlayerPrefs.GetInt(mr.wu, 0);
		return stored <= 0;
	}

	internal static bool CheckMusicEnabled()
	{
		int stored = PlayerPrefs.GetInt(mr.wu, 0);
		return stored <= 0;
	}

	/// <summary>
	/// Extension form of TweenScoreText with the same durations and formatting.
	/// </summary>
	internal static Tweener TweenScore(this Text text, long from, long to, bool slow = false)
	{
		GameUIHelper.NumberTextTweenState state = new GameUIHelper.NumberTextTweenState();
		state.target = text;
		float num = (!slow) ? GameUIHelper.ScoreTweenDuration : GameUIHelper.LongScoreTweenDuration;
		return DOTween.To(delegate(float x)
		{
			state.target.text = CoinFormat.Grouped((long)Mathf.Floor(x));
		}, (float)from, (float)to, num);
	}

	internal static Tweener PunchScale(this Text text, float scale)
	{
		Tweener result = text.transform.DOScale(scale, GameUIHelper.ScaleTweenDuration).SetLoops(1, LoopType.Yoyo);
		return result;
	}

	internal static readonly float FloatSetting01 = 10f;

	internal static readonly int IntSetting01 = 100;

	internal static readonly string[] ColorNames = new string[]
	{
		"White",
		"Red",
		"Black",
		"Blue",
		"Yellow"
	};

	internal static readonly float FloatSetting02 = 2f;

	internal static readonly int IntSetting02 = 5000;

	internal static readonly int IntSetting03 = 10;

	internal static readonly float FloatSetting03 = 8f;

	internal static readonly float FloatSetting04 = 1.5f;

	internal static readonly float FloatSetting05 = 4f;

	internal static readonly float FloatSetting06 = 1f;

	internal static readonly float FloatSetting07 = 1.5f;

	internal static readonly float FloatSetting08 = 0.5f;

	internal static readonly float FloatSetting09 = 2f;

	internal static readonly float FloatSetting10 = 1.5f;

	internal static readonly int IntSetting04 = 5;

	internal static readonly float FloatSetting11 = 3f;

	internal static readonly float FloatSetting12 = 0.1f;

	internal static readonly float FloatSetting13 = 1.5f;

	internal static readonly float FloatSetting14 = 0.5f;

	internal static readonly float FloatSetting15 = 0.3f;

	internal static readonly float FloatSetting16 = 0.5f;

	internal static readonly int IntSetting05 = 10;

	internal static readonly float FloatSetting17 = 1f;

	internal static readonly float FloatSetting18 = 3f;

	internal static readonly float FloatSetting19 = 0.2f;

	internal static readonly float FloatSetting20 = 0.2f;

	internal static readonly float FloatSetting21 = 6.5f;

	internal static readonly float FloatSetting22 = 0.3f;

	internal static readonly float FloatSetting23 = 0.05f;

	internal static readonly float FloatSetting24 = 0.6f;

	/// <summary>
	/// Length in seconds of one full turn in SpinOnce and SpinRectOnce.
	/// </summary>
	internal static readonly float SpinDuration = 1f;

	internal static readonly float FloatSetting25 = 1f;

	internal static readonly float FloatSetting26 = 3f;

	internal static readonly float FloatSetting27 = 20f;

	internal static readonly float FloatSetting28 = 1f;

	internal static readonly float FloatSetting29 = 2f;

	internal static readonly float FloatSetting30 = 5f;

	internal static readonly float FloatSetting31 = 1f;

	internal static readonly float FloatSetting32 = 0.5f;

	internal static readonly float FloatSetting33 = 2f;

	internal static readonly float FloatSetting34 = 2f;

	internal static readonly float FloatSetting35 = 0.5f;

	internal static readonly float FloatSetting36 = 8f;

	internal static readonly float[] FloatCurve01 = new float[]
	{
		0f,
		60f,
		75f,
		60f,
		0f
	};

	internal static readonly float[] FloatCurve02 = new float[]
	{
		0f,
		120f,
		150f,
		120f,
		0f
	};

	internal static readonly float FloatSetting37 = 3f;

	internal static readonly float FloatSetting38 = 1f;

	internal static readonly float FloatSetting39 = 0.7f;

	internal static readonly float FloatSetting40 = 600f;

	internal static readonly float FloatSetting41 = 2f;

	internal static readonly float FloatSetting42 = 4f;

	/// <summary>
	/// Default duration of TweenScore and TweenScoreText.
	/// </summary>
	internal static readonly float ScoreTweenDuration = 0.25f;

	/// <summary>
	/// Used instead of ScoreTweenDuration when a score tween is called with slow set to true.
	/// </summary>
	internal static readonly float LongScoreTweenDuration = 3f;

	/// <summary>
	/// Duration of both total-win tweens, TweenTotalWin and TweenTotalWinText.
	/// </summary>
	internal static readonly float TotalWinTweenDuration = 2f;

	/// <summary>
	/// Duration of the scale tween in PunchScale and PunchScaleText.
	/// </summary>
	internal static readonly float ScaleTweenDuration = 1f;

	internal static readonly float FloatSetting43 = 0.9f;

	internal static readonly float FloatSetting44 = 1.5f;

	internal static readonly float FloatSetting45 = 1.5f;

	internal static readonly float FloatSetting46 = 3f;

	internal static readonly Color[] HighlightColors = new Color[]
	{
		new Color(1f, 0f, 1f),
		new Color(1f, 0.5f, 1f),
		new Color(1f, 1f, 0f),
		new Color(1f, 1f, 0.5f),
		new Color(0f, 0.5f, 1f),
		new Color(0f, 1f, 1f),
		new Color(0f, 1f, 0f),
		new Color(0f, 1f, 0.5f),
		new Color(1f, 0.5f, 0.5f)
	};

	/// <summary>
	/// Holds the Text that a score tween writes to. Both methods floor the value and format it the
	/// same way as the tween lambdas in TweenScore.
	/// </summary>
	private sealed class NumberTextTweenState
	{
		internal void UpdateText(float value)
		{
			long num = (long)Mathf.Floor(value);
			this.target.text = CoinFormat.Grouped(num);
		}

		internal void RefreshText(float value)
		{
			long num = (long)Mathf.Floor(value);
			this.target.text = CoinFormat.Grouped(num);
		}

		internal Text target;
	}

	/// <summary>
	/// Holds the start value and the target for an image-number tween. Both readers return
	/// startValue, and both writers set the target's text to the plain decimal string.
	/// </summary>
	private sealed class ImageNumberTweenState
	{
		internal long GetValue()
		{
			return this.startValue;
		}

		internal void WriteValue(long value)
		{
			this.target.text = value.ToString();
		}

		internal long ReadValue()
		{
			return this.startValue;
		}

		internal void SetValue(long value)
		{
			this.target.text = value.ToString();
		}

		internal long startValue;

		internal UIGame18ImageNumberText target;
	}

	/// <summary>
	/// Holds the Text for a total-win tween. Both methods repeat the lambda body: floor, format,
	/// then resize "image_text_bkg", logging on failure.
	/// </summary>
	private sealed class TotalWinTweenState
	{
		internal void RefreshText(float value)
		{
			long num = (long)Mathf.Floor(value);
			this.target.text = CoinFormat.Grouped(num);
			try
			{
				this.target.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(this.target.preferredWidth + 100f, this.target.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}

		internal void UpdateText(float value)
		{
			long num = (long)Mathf.Floor(value);
			this.target.text = CoinFormat.Grouped(num);
			try
			{
				this.target.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(this.target.preferredWidth + 100f, this.target.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}

		internal Text target;
	}

	/// <summary>
	/// Holds the rect and the optional callback for a spin. Finish and Complete both reset Z
	/// rotation to 0 before running the callback, and Rotate and ApplyRotation both set the Z angle
	/// directly.
	/// </summary>
	private sealed class RotationTweenState
	{
		internal void Finish()
		{
			this.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (this.onComplete != null)
			{
				this.onComplete();
			}
		}

		internal void Complete()
		{
			this.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (this.onComplete != null)
			{
				this.onComplete();
			}
		}

		internal void Rotate(float angle)
		{
			this.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
		}

		internal void ApplyRotation(float angle)
		{
			this.target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
		}

		internal RectTransform target;

		internal Action onComplete;
	}
}

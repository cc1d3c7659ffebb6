/*
 * Static helpers and constants for slot-game UI. One pair of methods opens a bank page, choosing
 * the page by app identifier and platform. Other helpers build DOTween tweens that count numbers
 * into text, spin a RectTransform or change the scale of a Text. Another shifts the sorting orders
 * of particle renderers so they draw above a Canvas, and small formatters turn numbers into "N2"
 * text or truncate doubles to long. Most helpers come as an extension method and a plain static
 * method with the same body. All fields are static readonly, so nothing here changes after type
 * initialization.
 */
using System;
using DG.Tweening;
using Lorvivio;
using UnityEngine;
using UnityEngine.UI;

internal static class oj
{
	/// <summary>
	/// Of the fields below, this class reads only bvt, bwp, bwq, bwr and bws, each as a tween
	/// duration in seconds.
	/// </summary>
	internal static readonly float bva = 10f;

	internal static readonly int cbz = 100;

	/// <summary>
	/// Five names, so any index into this array must stay in the range 0 to 4.
	/// </summary>
	internal static readonly string[] bvb = new string[5]
	{
		"White",
		"Red",
		"Black",
		"Blue",
		"Yellow"
	};

	internal static readonly float bvc = 2f;

	internal static readonly int cca = 10000;

	internal static readonly int ccb = 50;

	internal static readonly float ccc = 8f;

	internal static readonly float ccd = 1.5f;

	internal static readonly float cce = 4f;

	internal static readonly float ccf = 1f;

	internal static readonly float ccg = 1.5f;

	internal static readonly float cch = 0.5f;

	internal static readonly float cci = 3f;

	internal static readonly float ccj = 1.5f;

	internal static readonly int bvd = 5;

	internal static readonly float bve = 3f;

	internal static readonly float bvf = 0.1f;

	internal static readonly float bvg = 1.5f;

	internal static readonly float bvh = 0.5f;

	internal static readonly float bvi = 0.3f;

	internal static readonly float bvj = 0.5f;

	internal static readonly int bvk = 10;

	internal static readonly float bvl = 1f;

	internal static readonly float bvm = 3f;

	internal static readonly float bvn = 0.2f;

	internal static readonly float bvo = 0.2f;

	internal static readonly float bvp = 6.5f;

	internal static readonly float bvq = 0.3f;

	internal static readonly float bvr = 0.05f;

	internal static readonly float bvs = 0.6f;

	internal static readonly float bvt = 1f;

	internal static readonly float bvu = 1f;

	internal static readonly float bvv = 1f;

	internal static readonly float bvw = 20f;

	internal static readonly float bvx = 1f;

	internal static readonly float bvy = 2f;

	internal static readonly float bvz = 5f;

	internal static readonly float bwb = 1f;

	internal static readonly float bwc = 0.5f;

	internal static readonly float bwd = 2f;

	internal static readonly float bwe = 2f;

	internal static readonly float bwf = 0.5f;

	internal static readonly float bwg = 8f;

	/// <summary>
	/// Five values that mirror each other around index 2.
	/// </summary>
	internal static readonly float[] bwh = new float[5] { 0f, 60f, 75f, 60f, 0f };

	internal static readonly float[] bwi = new float[5] { 0f, 120f, 150f, 120f, 0f };

	internal static readonly float bwj = 3f;

	internal static readonly float bwk = 1f;

	internal static readonly float bwl = 0.7f;

	internal static readonly float bwm = 600f;

	internal static readonly float bwn = 2f;

	internal static readonly float bwo = 4f;

	internal static readonly float bwp = 0.25f;

	internal static readonly float bwq = 3f;

	internal static readonly float bwr = 2f;

	internal static readonly float bws = 1f;

	internal static readonly float bwt = 0.9f;

	internal static readonly float bwu = 1.5f;

	internal static readonly float bwv = 1.5f;

	internal static readonly float bww = 3f;

	/// <summary>
	/// The Color(r, g, b) constructor sets alpha to 1, so all nine colors are fully opaque.
	/// </summary>
	internal static readonly Color[] bwx = new Color[9]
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

	internal static void OpenBankPage(bool isBuyPage)
	{
		// The vertical bank page opens for any build other than the live app id, and for every
		// Windows player. Only the live app on other platforms gets the UIBankGartaroPage.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// If the page object or its component is missing, the method does nothing and reports
			// no error.
			GameObject gameObject = PageManager.bax(PageManager.baf(), false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(isBuyPage, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject bankObject = PageManager.bax(PageManager.bae(), false);
			if (bankObject != null)
			{
				UIBankGartaroPage bankPage = bankObject.GetComponent<UIBankGartaroPage>();
				if (bankPage != null)
				{
					bankPage.OpenBankPage(isBuyPage, true, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// A double cast to long truncates toward zero: 3.9 gives 3 and -3.9 gives -3. NaN or
	/// out-of-range values give an unspecified result in unchecked code.
	/// </summary>
	internal static long bhsx(double value)
	{
		long result = 0L;
		result = (long)value;
		return result;
	}

	/// <summary>
	/// The getter always returns s, so the tween starts from s and moves toward e. Unlike the Text
	/// counters, the digits written here are not grouped.
	/// </summary>
	internal static Tweener jsz(this UIGame18ImageNumberText target, long s, long e, float du)
	{
		DOGetter<long> getter = () => s;
		DOSetter<long> setter = delegate(long x)
		{
			target.text = x.ToString();
		};
		long endValue = e;
		return DOTween.To(getter, setter, endValue, du);
	}

	/// <summary>
	/// Turns the target once about z, from 0 to -360 degrees, over bvt seconds.
	/// </summary>
	internal static Tweener jtc(this RectTransform target, Action buy = null)
	{
		DOSetter<float> setter = delegate(float val)
		{
			target.localRotation = Quaternion.Euler(0f, 0f, val);
		};
		TweenCallback callback = delegate
		{
			// Snaps the rotation back to exactly 0 before calling buy. If the tween is killed
			// before it finishes, DOTween does not run this callback, so buy is skipped.
			target.localRotation = Quaternion.Euler(0f, 0f, 0f);
			if (buy != null)
			{
				buy();
			}
		};
		return DOTween.To(setter, 0f, -360f, bvt).OnComplete(callback);
	}

	/// <summary>
	/// force chooses bwq (3 s) over bwp (0.25 s) as the count duration.
	/// </summary>
	internal static Tweener bhsr(Text target, long s, long e, bool force = false)
	{
		DOSetter<float> setter = delegate(float val)
		{
			// DOTween interpolates a float, so each step is floored first. For example, 999.6
			// shows as 999. Because s and e pass through float, values above 2^24 lose precision.
			long amount = (long)Mathf.Floor(val);
			target.text = CoinFormat.Grouped(amount);
		};
		float duration = ((!force) ? bwp : bwq);
		return DOTween.To(setter, s, e, duration);
	}

	/// <summary>
	/// "N2" follows the current culture. Under en-US, 1234.5 becomes "1,234.50".
	/// </summary>
	internal static string bhta(float value)
	{
		return value.ToString("N2");
	}

	internal static void jte(this ParticleSystem target, Canvas parent)
	{
		if (parent == null)
		{
			return;
		}
		int parentOrder = 0;
		int baseOrder;
		// The search includes inactive objects and puts the target's own renderer first when it
		// has one.
		Renderer[] componentsInChildren = ((Component)target).GetComponentsInChildren<Renderer>(true);
		// Changes happen only when there are at least two renderers, and element 0 is never
		// changed.
		if (componentsInChildren != null && componentsInChildren.Length > 1)
		{
			parentOrder = parent.sortingOrder;
			baseOrder = componentsInChildren[1].sortingOrder;
			for (int i = 1; i < componentsInChildren.Length; i++)
			{
				// Element 1 becomes parentOrder + 1 and the others keep their spacing. For
				// example, orders 5, 6 and 8 under a canvas at 10 become 11, 12 and 14.
				componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - baseOrder + parentOrder + 1;
			}
		}
	}

	/// <summary>
	/// Takes the same path as OpenBankPage.
	/// </summary>
	internal static void bhsw(bool isBuyPage)
	{
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = PageManager.bax(PageManager.baf(), false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(isBuyPage, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject bankObject = PageManager.bax(PageManager.bae(), false);
			if (bankObject != null)
			{
				UIBankGartaroPage bankPage = bankObject.GetComponent<UIBankGartaroPage>();
				if (bankPage != null)
				{
					bankPage.OpenBankPage(isBuyPage, true, string.Empty);
				}
			}
		}
	}

	internal static string jtg(this float value)
	{
		return value.ToString("N2");
	}

	internal static string jtf(this double value)
	{
		return value.ToString("N2");
	}

	/// <summary>
	/// Counts s to e over bwr seconds in grouped digits, like bhsr.
	/// </summary>
	internal static Tweener jta(this Text target, long s, long e)
	{
		DOSetter<float> setter = delegate(float val)
		{
			long amount = (long)Mathf.Floor(val);
			target.text = CoinFormat.Grouped(amount);
			try
			{
				((Component)((Component)target).transform.parent.Find("image_text_bkg")).GetComponent<RectTransform>().sizeDelta = new Vector2(target.preferredWidth + 100f, target.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError((object)("Can't find free game total win text parent. " + ex.Message));
			}
		};
		return DOTween.To(setter, s, e, bwr);
	}

	/// <summary>
	/// Static form of jsz with the same behavior.
	/// </summary>
	internal static Tweener bhss(UIGame18ImageNumberText target, long s, long e, float du)
	{
		DOGetter<long> getter = () => s;
		DOSetter<long> setter = delegate(long x)
		{
			target.text = x.ToString();
		};
		long endValue = e;
		return DOTween.To(getter, setter, endValue, du);
	}

	/// <summary>
	/// Seconds a win counter made with DOTweenNumber takes to count up.
	/// </summary>
	internal static readonly float NumberTweenTime = 1f;

	/// <summary>
	/// Counts target from s to e in du seconds, in grouped digits.
	/// </summary>
	internal static Tweener DOTweenNumber(Text target, long s, long e, float du)
	{
		DOSetter<float> setter = delegate(float val)
		{
			target.text = CoinFormat.Grouped((long)Mathf.Floor(val));
		};
		// s and e become floats here, so the same flooring and precision limits as bhsr apply.
		return DOTween.To(setter, s, e, du);
	}

	/// <summary>
	/// Same body as jta, including the background resize and the per-update error log.
	/// </summary>
	internal static Tweener bhst(Text target, long s, long e)
	{
		DOSetter<float> setter = delegate(float val)
		{
			long amount = (long)Mathf.Floor(val);
			target.text = CoinFormat.Grouped(amount);
			try
			{
				((Component)((Component)target).transform.parent.Find("image_text_bkg")).GetComponent<RectTransform>().sizeDelta = new Vector2(target.preferredWidth + 100f, target.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError((object)("Can't find free game total win text parent. " + ex.Message));
			}
		};
		return DOTween.To(setter, s, e, bwr);
	}

	/// <summary>
	/// Extension form of bhsr.
	/// </summary>
	internal static Tweener jsy(this Text target, long s, long e, bool force = false)
	{
		DOSetter<float> setter = delegate(float val)
		{
			long amount = (long)Mathf.Floor(val);
			target.text = CoinFormat.Grouped(amount);
		};
		float duration = ((!force) ? bwp : bwq);
		return DOTween.To(setter, s, e, duration);
	}

	/// <summary>
	/// Static form of jtc. buy runs only after the turn completes and the rotation is reset to 0.
	/// </summary>
	internal static Tweener bhsv(RectTransform target, Action buy = null)
	{
		DOSetter<float> setter = delegate(float val)
		{
			target.localRotation = Quaternion.Euler(0f, 0f, val);
		};
		TweenCallback callback = delegate
		{
			target.localRotation = Quaternion.Euler(0f, 0f, 0f);
			if (buy != null)
			{
				buy();
			}
		};
		return DOTween.To(setter, 0f, -360f, bvt).OnComplete(callback);
	}

	internal static Tweener bhsu(Text target, float s)
	{
		// A loop count of 1 plays the tween once, so the text ends at scale s after bws seconds.
		return ShortcutExtensions.DOScale(((Component)target).transform, s, bws).SetLoops(1, LoopType.Yoyo);
	}

	internal static Tweener jtb(this Text target, float s)
	{
		return ShortcutExtensions.DOScale(((Component)target).transform, s, bws).SetLoops(1, LoopType.Yoyo);
	}

	/// <summary>
	/// Static form of jte. A null parent returns before any renderer is read.
	/// </summary>
	internal static void bhsy(ParticleSystem target, Canvas parent)
	{
		if (parent == null)
		{
			return;
		}
		int parentOrder = 0;
		int baseOrder;
		Renderer[] componentsInChildren = ((Component)target).GetComponentsInChildren<Renderer>(true);
		if (componentsInChildren != null && componentsInChildren.Length > 1)
		{
			parentOrder = parent.sortingOrder;
			baseOrder = componentsInChildren[1].sortingOrder;
			for (int i = 1; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - baseOrder + parentOrder + 1;
			}
		}
	}

	/// <summary>
	/// Same culture-dependent "N2" formatting as bhta.
	/// </summary>
	internal static string bhsz(double value)
	{
		return value.ToString("N2");
	}

	/// <summary>
	/// Extension form of bhsx, with the same truncation toward zero.
	/// </summary>
	internal static long jtd(this double value)
	{
		long result = 0L;
		result = (long)value;
		return result;
	}
}

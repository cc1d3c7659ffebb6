/*
 * Holds the game's tuning constants and a set of small helpers that read them. The helpers do four
 * things: truncate doubles to longs, open one of two bank page components, drive DOTween scale,
 * rotation and number-count animations on UI elements, and shift particle renderer sorting orders
 * above a canvas. Most helpers come in pairs with identical bodies, one written as an extension
 * method and one as a plain static call. The class keeps no state besides these readonly fields.
 * Each animation helper returns its tweener, so the caller can chain settings onto it or kill it.
 */
using System;
using DG.Tweening;
using Evrolia;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Clase utilitaria con métodos de extensión usados por el juego (Evrolia)
internal static class OgUtils
{
    #region Campos estáticos (constantes del juego)
    /// <summary>
    /// Holds 31 rows of five entries each; index 3 is created as new int[5], so it holds five
    /// zeros. The array is only a readonly reference, so any code in the assembly can still change
    /// the rows and their entries.
    /// </summary>
    internal static readonly int[][] PowerHexMap = new int[][]
    {
        new int[] { 7, 7, 7, 7, 7 }, new int[] { 1, 1, 1, 1, 1 }, new int[] { 2, 2, 2, 2, 2 }, new int[5],
        new int[] { 2, 1, 0, 1, 2 }, new int[] { 0, 1, 2, 1, 0 }, new int[] { 2, 2, 1, 0, 0 }, new int[] { 0, 0, 1, 2, 2 },
        new int[] { 1, 2, 1, 0, 1 }, new int[] { 1, 0, 1, 2, 1 }, new int[] { 2, 1, 1, 1, 0 }, new int[] { 0, 1, 1, 1, 2 },
        new int[] { 1, 2, 2, 1, 0 }, new int[] { 1, 0, 0, 1, 2 }, new int[] { 1, 1, 2, 1, 0 }, new int[] { 1, 1, 0, 1, 2 },
        new int[] { 2, 2, 1, 0, 1 }, new int[] { 0, 0, 1, 2, 1 }, new int[] { 1, 2, 1, 0, 0 }, new int[] { 1, 0, 1, 2, 2 },
        new int[] { 2, 2, 2, 1, 0 }, new int[] { 0, 0, 0, 1, 2 }, new int[] { 2, 1, 0, 0, 0 }, new int[] { 0, 1, 2, 2, 2 },
        new int[] { 2, 1, 2, 1, 2 }, new int[] { 0, 1, 0, 1, 0 }, new int[] { 2, 1, 1, 1, 2 }, new int[] { 0, 1, 1, 1, 0 },
        new int[] { 1, 2, 2, 2, 1 }, new int[] { 1, 0, 0, 0, 1 }, new int[] { 2, 1, 2, 1, 0 }
    };
    internal static readonly float PowerHexRadius = 10f;
    /// <summary>
    /// Has five entries; code that indexes it by a ball value must keep that value within 0 to 4.
    /// </summary>
    internal static readonly string[] BallColors = new string[] { "White", "Red", "Black", "Blue", "Yellow" };
    internal static readonly float ClockSpawnInterval = 2f;
    internal static readonly int ClockMaxCount = 5;
    internal static readonly float ClockDespawnTime = 3f;
    internal static readonly float ClockMoveSpeed = 0.1f;
    internal static readonly float ClockMoveRange = 1.5f;
    internal static readonly float BombBallFadeTime = 0.5f;
    internal static readonly float EndBallScaleSpeed = 0.3f;
    internal static readonly float EndBallShootDelay = 0.5f;
    internal static readonly int BallScorePoints = 10;
    internal static readonly float MenuY = 1f;
    internal static readonly float MenuWidth = 3f;
    internal static readonly float MenuDuration = 0.2f;
    internal static readonly float MenuFadeDuration = 0.2f;
    internal static readonly float MenuOffset = 6.5f;
    internal static readonly float MenuScaleDuration = 0.3f;
    internal static readonly float ShakeAmplitude = 0.05f;
    internal static readonly float ShakeDuration = 0.6f;
    internal static readonly int ShakeVibrato = 10;
    internal static readonly float BallColorChangeDelay = 0.25f;
    internal static readonly float BallColorChangeDuration = 1f;
    internal static readonly float BallFlashDuration = 1f;
    internal static readonly float BallFlashSpeed = 20f;
    internal static readonly float BombBallScaleDuration = 1f;
    internal static readonly float BombBallExplodeDelay = 2f;
    internal static readonly float BombBallShakeAmount = 3f;
    internal static readonly float BombBallWaitDelay = 0.5f;
    internal static readonly float BombBallFlashTime = 1f;
    internal static readonly float BombBallFlashInterval = 0.5f;
    internal static readonly float BombBallRemoveDelay = 2f;
    internal static readonly float BombBallShakeDuration = 2f;
    internal static readonly float BombBallShakeStrength = 0.5f;
    internal static readonly float BombBallShakeVibrato = 4f;
    /// <summary>
    /// Five entries that are symmetric around the middle, with zero at both ends.
    /// </summary>
    internal static readonly float[] BombRadiusMultipliers = new float[] { 0f, 60f, 75f, 60f, 0f };
    /// <summary>
    /// Each entry is exactly twice the matching entry of BombRadiusMultipliers (120 = 2 × 60, 150 =
    /// 2 × 75), so changing one table without the other breaks that ratio.
    /// </summary>
    internal static readonly float[] AttackRadiusMultipliers = new float[] { 0f, 120f, 150f, 120f, 0f };
    internal static readonly float BombBallWaitForScreenShakeMax = 3f;
    /// <summary>
    /// Has six entries. The first has alpha 0, so it draws fully transparent, and entries 3 and 5
    /// hold the same color.
    /// </summary>
    internal static readonly Color[] ParticleColors = new Color[]
    {
        new Color(1f, 1f, 1f, 0f),
        new Color(1f, 0.89411765f, 0.17254902f, 1f),
        new Color(0.8627451f, 0.17254902f, 1f, 1f),
        new Color(0.17254902f, 0.7882353f, 1f, 1f),
        new Color(0.5254902f, 1f, 0.17254902f, 1f),
        new Color(0.17254902f, 0.7882353f, 1f, 1f)
    };
    internal static readonly float ActionCooldown = 1f;
    internal static readonly float ActionScale = 0.7f;
    internal static readonly float SoundQuotaLimit = 600f;
    internal static readonly float BombFlashDuration = 2f;
    internal static readonly float BombFlashInterval = 4f;
    internal static readonly float BombWait2ForParticle = 0.25f;
    internal static readonly float BombWaitScreenShake = 3f;
    internal static readonly float ResultCountDuration = 2f;
    internal static readonly float ScorePopDuration = 1f;
    internal static readonly float BombFlashEffectDuration = 0.9f;
    internal static readonly float BombLight2Delay = 1.5f;
    internal static readonly float BombLight3Delay = 1.5f;
    internal static readonly float BombLight1Duration = 3f;
    /// <summary>
    /// Has five entries, the same count as BallColors, though the code here never pairs the two
    /// arrays.
    /// </summary>
    internal static readonly Color[] BombFlashColors = new Color[]
    {
        new Color(0f, 1f, 1f, 1f),
        new Color(0.6666667f, 1f, 0.08627451f, 1f),
        new Color(0.8745098f, 0.36078432f, 0.101960786f, 1f),
        new Color(1f, 0.105882354f, 0.101960786f, 1f),
        new Color(1f, 0.8901961f, 0.11764706f, 1f)
    };
    #endregion

    #region Conversión double a long (usada por el juego)
    /// <summary>
    /// Truncates toward zero rather than rounding: 2.9 gives 2 and -2.9 gives -2. The cast is
    /// unchecked, so callers must pass a finite value within long's range to get a defined result.
    /// </summary>
    internal static long ToInt64FromDouble(this double value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }

    /// <summary>
    /// Gives the same result as ToInt64FromDouble, but as a plain static call rather than an
    /// extension.
    /// </summary>
    internal static long ConvertDoubleToLong(double value)
    {
        long result = 0L;
        result = (long)value;
        return result;
    }
    #endregion

    #region Apertura de cuenta bancaria (LoginManager)
    /// <summary>
    /// Only the live app identifier on a non-Windows player gets the UIBankGartaroPage. Any other
    /// identifier, and every Windows player build, gets the vertical bank page. If the object or
    /// its component is not found, nothing opens and no error is raised.
    /// </summary>
    internal static void OpenBankPage(bool showLogin)
    {
        // Both conditions must hold to reach the other page: the identifier must equal the live id
        // and the player must not be Windows. Failing either one sends the call to the vertical
        // page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject go = PageManager.bax(PageManager.baf(), false);
            if (go != null)
            {
                UIBankPageForVertical comp = go.GetComponent<UIBankPageForVertical>();
                if (comp != null)
                {
                    // showLogin is passed through unchanged; the other three arguments are fixed
                    // for every call from this helper.
                    comp.OpenBankPage(showLogin, true, string.Empty, false);
                }
            }
            return;
        }

        GameObject go2 = PageManager.bax(PageManager.bae(), false);
        if (go2 != null)
        {
            UIBankGartaroPage comp2 = go2.GetComponent<UIBankGartaroPage>();
            if (comp2 != null)
            {
                comp2.OpenBankPage(showLogin, true, string.Empty);
            }
        }
    }

    /// <summary>
    /// Takes exactly the same branches and makes the same calls as OpenBankPage, so both helpers
    /// open the same page with the same arguments.
    /// </summary>
    internal static void OpenAccountPage(bool showLogin)
    {
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject go = PageManager.bax(PageManager.baf(), false);
            if (go != null)
            {
                UIBankPageForVertical comp = go.GetComponent<UIBankPageForVertical>();
                if (comp != null)
                {
                    comp.OpenBankPage(showLogin, true, string.Empty, false);
                }
            }
            return;
        }

        GameObject go2 = PageManager.bax(PageManager.bae(), false);
        if (go2 != null)
        {
            UIBankGartaroPage comp2 = go2.GetComponent<UIBankGartaroPage>();
            if (comp2 != null)
            {
                comp2.OpenBankPage(showLogin, true, string.Empty);
            }
        }
    }
    #endregion

    #region Animaciones DOTween
    // Escala desde un tamaño inicial hasta uno final (pop-up)
    internal static Tweener PopUpWithSpin(this RectTransform target, Vector3 startScale, Vector3 endScale, float duration)
    {
        // Setting the start scale first makes each run begin from startScale, whatever scale the
        // target had before. The helper only scales; it applies no rotation.
        target.localScale = startScale;
        return target.DOScale(endScale, duration);
    }

    internal static Tweener SpinAndPopUp(RectTransform target, Vector3 startScale, Vector3 endScale, float duration)
    {
        target.localScale = startScale;
        return target.DOScale(endScale, duration);
    }

    // Gira 90° y vuelve a la rotación original
    internal static Tweener CloseLoginWindow(this RectTransform target, Action onComplete = null)
    {
        Action action = onComplete;
        // Rotates to 90° over BallColorChangeDelay (0.25 s), and the two Yoyo loops bring it back,
        // so the whole tween lasts 0.5 s before onComplete runs.
        return target.DORotateQuaternion(Quaternion.Euler(new Vector3(0f, 0f, 90f)), BallColorChangeDelay).SetLoops(2, LoopType.Yoyo).OnComplete(delegate
        {
            // Resets rotation to zero, not to the rotation the target had before, so a target that
            // started at another angle ends at zero.
            target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            if (action != null) action();
        });
    }

    internal static Tweener CloseLoginWindowAlt(RectTransform target, Action onComplete = null)
    {
        Action action = onComplete;
        // Works the same as CloseLoginWindow, including the reset to zero rotation, but is called
        // without extension syntax.
        return target.DORotateQuaternion(Quaternion.Euler(new Vector3(0f, 0f, 90f)), BallColorChangeDelay).SetLoops(2, LoopType.Yoyo).OnComplete(delegate
        {
            target.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            if (action != null) action();
        });
    }

    // Latido del marcador (score)
    internal static Tweener ScorePopAnimation(this Text uiText, float scale)
    {
        // With a loop count of 1 the tween plays once, so the text grows to scale over
        // ScorePopDuration (1 s) and stays there; the Yoyo type has no second loop to bring it
        // back.
        Tweener result = uiText.transform.DOScale(scale, ScorePopDuration).SetLoops(1, LoopType.Yoyo);
        return result;
    }

    internal static Tweener ScoreBeatAnimation(Text uiText, float scale)
    {
        // Same tween as ScorePopAnimation; the text ends at scale and is not returned.
        Tweener result = uiText.transform.DOScale(scale, ScorePopDuration).SetLoops(1, LoopType.Yoyo);
        return result;
    }

    // Contador numérico de puntos (estilo Evrolia)
    internal static Tweener CountUpGameScore(this UIGame17ImageNumberText uiText, long startValue, long endValue, float duration)
    {
        // The getter returns the captured startValue, so the count always begins there, not at the
        // value the text shows now. For example, 0 to 500 over 2 s writes growing whole numbers
        // until the tween ends at 500.
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            // Writes plain ToString output with no digit grouping, unlike the win-score counters
            // below.
            uiText.text = value.ToString();
        }, endValue, duration);
        return result;
    }

    internal static Tweener SimpleCountUpGameScore(UIGame17ImageNumberText uiText, long startValue, long endValue, float duration)
    {
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            uiText.text = value.ToString();
        }, endValue, duration);
        return result;
    }

    // Contador numérico de bonus (usa CoinFormat.Grouped)
    internal static Tweener CountUpWinScore(this Text uiText, long startValue, long endValue, bool isBonus = false)
    {
        // Picks a bonus count of BombWaitScreenShake (3 s) and a normal count of
        // BombWait2ForParticle (0.25 s). So counting 0 to 1000 takes twelve times longer when
        // isBonus is true.
        float duration = isBonus ? BombWaitScreenShake : BombWait2ForParticle;
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            // CoinFormat.Grouped formats each intermediate value, so the text shows the same number format
            // during the count and at its end.
            uiText.text = CoinFormat.Grouped(value);
        }, endValue, duration);
        return result;
    }

    internal static Tweener CountUpBonus(Text uiText, long startValue, long endValue, bool isBonus = false)
    {
        // Same durations as CountUpWinScore: 3 s for a bonus, 0.25 s otherwise.
        float duration = isBonus ? BombWaitScreenShake : BombWait2ForParticle;
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            uiText.text = CoinFormat.Grouped(value);
        }, endValue, duration);
        return result;
    }

    // Contador con formateador de números (CoinFormat.Grouped)
    internal static Tweener CycleCountUpWinScore(this Text uiText, long startValue, long endValue)
    {
        // Unlike CountUpWinScore, the duration is always ResultCountDuration (2 s), however far
        // apart the start and end values are.
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            uiText.text = CoinFormat.Grouped(value);
        }, endValue, ResultCountDuration);
        return result;
    }

    /// <summary>
    /// Same as CycleCountUpWinScore: a grouped count that always lasts 2 s.
    /// </summary>
    internal static Tweener TweenWinScore(Text uiText, long startValue, long endValue)
    {
        Tweener result = DOTween.To(() => startValue, delegate(long value)
        {
            uiText.text = CoinFormat.Grouped(value);
        }, endValue, ResultCountDuration);
        return result;
    }
    #endregion

    #region Efectos de partículas
    /// <summary>
    /// Moves the effect's renderers above the canvas while keeping their spacing relative to
    /// renderers[1]. For example, with canvas order 5 and renderers[1] at 2, a renderer at 4
    /// becomes 4 - 2 + 5 + 1 = 8, and renderers[1] itself becomes 6. renderers[0], the effect's
    /// own, keeps its order; with fewer than two renderers nothing changes.
    /// </summary>
    internal static void SetParticleSystemOrder(this ParticleSystem effect, Canvas targetCanvas)
    {
        // A null canvas leaves every order unchanged, and so does an effect with fewer than two
        // renderers.
        if (targetCanvas != null)
        {
            // Passing true includes inactive child renderers, so hidden parts of the effect are
            // moved as well and keep their spacing when they are shown.
            Renderer[] renderers = effect.GetComponentsInChildren<Renderer>(true);
            if (renderers != null && renderers.Length > 1)
            {
                int canvasOrder = targetCanvas.sortingOrder;
                int firstRendererOrder = renderers[1].sortingOrder;
                for (int i = 1; i < renderers.Length; i++)
                {
                    // firstRendererOrder is read once before the loop. Changing renderers[1] in
                    // the first pass therefore does not change the offset used for the other
                    // renderers.
                    renderers[i].sortingOrder = renderers[i].sortingOrder - firstRendererOrder + canvasOrder + 1;
                }
            }
        }
    }

    /// <summary>
    /// Same shift as SetParticleSystemOrder, as a plain static call. With canvas order 10 and
    /// renderers[1] at 0, a renderer at 3 ends at 3 - 0 + 10 + 1 = 14.
    /// </summary>
    internal static void ApplyParticleSorting(ParticleSystem effect, Canvas targetCanvas)
    {
        if (targetCanvas != null)
        {
            Renderer[] renderers = effect.GetComponentsInChildren<Renderer>(true);
            if (renderers != null && renderers.Length > 1)
            {
                int canvasOrder = targetCanvas.sortingOrder;
                int firstRendererOrder = renderers[1].sortingOrder;
                for (int i = 1; i < renderers.Length; i++)
                {
                    renderers[i].sortingOrder = renderers[i].sortingOrder - firstRendererOrder + canvasOrder + 1;
                }
            }
        }
    }
    #endregion
}

/*
 * Animates Text and transform values with DOTween, opens one of two bank pages, and rebases
 * particle renderer sorting orders onto a Canvas. The count tweens run a 0-to-1 progress value and
 * map it onto a start-to-end range of longs, formatted by CoinFormat.Grouped on every update.
 * Durations come from the constants in the other part of this partial class, so changing those
 * changes these animations. Several methods only forward to another helper with the same
 * arguments. The tweeners are returned to the caller, who can chain or kill them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

internal static partial class WheelConstants
{
    internal static DG.Tweening.Tweener CountToChangeTextOfFreeGameTotalWin(UnityEngine.UI.Text obj, long start, long end)
    {
        // Counts progress from 0 to 1 as a float and maps it onto the range from start to end in
        // double precision, so the last value shown is exactly end.
        var tweener = DG.Tweening.DOTween.To(v=> {
            // For example, start 100, end 350, v 0.5 gives 100 + floor(250 × 0.5) = 225.
            long num = start + (long)System.Math.Floor((end - start) * (double)v);

            obj.text = CoinFormat.Grouped(num);


            // Each update resizes the sibling "image_text_bkg" to the text's preferred width plus
            // 100 and its preferred height, so the background follows the growing number; if the
            // parent or that child is missing, the null access throws, the error is logged and the
            // count goes on, logging again on every update.
            try
            {
                GameObject bkg = obj.transform.parent.Find("image_text_bkg").gameObject;

                RectTransform bkg_rect = bkg.GetComponent<RectTransform>();

                bkg_rect.sizeDelta = new Vector2(obj.preferredWidth + (100), obj.preferredHeight);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogError("Can't find free game total win text parent. " + e.Message);
            }
        }, 0f, 1f, BIG_WIN_DURATION);
        return tweener;
    }

    /// <summary>
    /// When the app identifier differs from LoginManager.NORMAL_APP_LIVE_ID, or the app runs as a
    /// Windows player, the page comes from PageManager.bax(PageManager.baf(), false) and is driven
    /// as UIBankPageForVertical; otherwise it comes from PageManager.bae() and is driven as
    /// UIBankGartaroPage. A null page or a missing component makes the call do nothing, and both
    /// branches pass a together with true.
    /// </summary>
    internal static void OpenBankPage(bool a)
    {
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject bankBtn = PageManager.bax(PageManager.baf(), false);
            if (bankBtn != null)
            {
                UIBankPageForVertical bankclass = bankBtn.GetComponent<UIBankPageForVertical>();
                if (bankclass != null)
                {
                    bankclass.OpenBankPage(a, true);
                }
            }
        }
        else
        {
            GameObject bankBtn = PageManager.bax(PageManager.bae(), false);
            if (bankBtn != null)
            {
                UIBankGartaroPage bankclass = bankBtn.GetComponent<UIBankGartaroPage>();
                if (bankclass != null)
                {
                    bankclass.OpenBankPage(a, true);
                }
            }
        }
        
    }

    internal static void OpenBank(bool a)
    {
        OpenBankPage(a);
    }

    /// <summary>
    /// The cast truncates toward zero rather than flooring, so 2.7 gives 2 but -2.5 gives -2, not
    /// -3.
    /// </summary>
    internal static long FloorToLongValue(double v)
    {
        long num = 0;
        num = (long)v;
        return num;
    }

    /// <summary>
    /// Same mapping as the free-game count, without resizing a background; isSkip true runs over
    /// USE_CHIP_TO_BUY_DURATION (3 s), otherwise over USER_TOUCH_RESET_TIMESCALE_INTERVAL (0.25 s).
    /// </summary>
    internal static DG.Tweening.Tweener CountToChangeText(this UnityEngine.UI.Text obj, long start, long end, bool isSkip = false)
    {
        var tweener = DG.Tweening.DOTween.To(v => {
            long num = start + (long)System.Math.Floor((end - start) * (double)v);
            
            obj.text = CoinFormat.Grouped(num);

        }, 0f, 1f, isSkip ? USE_CHIP_TO_BUY_DURATION : USER_TOUCH_RESET_TIMESCALE_INTERVAL);
        return tweener;
    }


    /// <summary>
    /// Goes through the free-game total count, so it also resizes the background and lasts
    /// BIG_WIN_DURATION.
    /// </summary>
    internal static DG.Tweening.Tweener BetCountToChangeText(this UnityEngine.UI.Text obj, long start, long end)
    {
        return CountToChangeTextOfFreeGameTotalWin(obj, start, end);
    }

    /// <summary>
    /// Scales the transform uniformly to total over BIG_WIN_SHINE_SPEED; with a single loop the
    /// yoyo never plays back, so the tween ends at the target scale.
    /// </summary>
    internal static DG.Tweening.Tweener CountToChange(this UnityEngine.UI.Text obj, float total)
    {
        return obj.transform.DOScale(total, BIG_WIN_SHINE_SPEED).SetLoops(1, DG.Tweening.LoopType.Yoyo);
    }

    internal static DG.Tweening.Tweener ScaleToChange(UnityEngine.UI.Text obj, float total)
    {
        return obj.CountToChange(total);
    }

    internal static DG.Tweening.Tweener CountToChangeTextOfFreeGameRemainRound(UnityEngine.UI.Text obj, long start, long end, bool isSkip = false)
    {
        return obj.CountToChangeText(start, end, isSkip);
    }

    /// <summary>
    /// Only when source is given and more than one renderer is found, inactive ones included: the
    /// second renderer's order becomes the canvas order plus 1, and every later renderer keeps its
    /// offset from it. The first renderer found is left as it is. Example: canvas 10, renderers [x,
    /// 5, 7, 4] become [x, 11, 13, 10].
    /// </summary>
    internal static void Reset_ParticleSystem_Canvas_Sort_Layer(this UnityEngine.ParticleSystem a, UnityEngine.Canvas source)
    {
        if (source != null)
        {
            Renderer[] _destination = a.GetComponentsInChildren<Renderer>(true);

            if (_destination != null && _destination.Length > 1)
            {
                int valSourceSortingOrder = source.sortingOrder;
                // Read before the loop because the first pass overwrites _destination[1]; reading
                // it inside the loop would shift every later renderer by the wrong amount.
                int valCurrSortingOrder = _destination[1].sortingOrder;

                for (int i = 1; i < _destination.Length; ++i)
                {
                    _destination[i].sortingOrder = _destination[i].sortingOrder - valCurrSortingOrder + valSourceSortingOrder + 1;
                }
            }
        }
    }

    /// <summary>
    /// Turns the z angle from 0 to -360 over AUTOPAGE_PRIZE_FLY_UP_INTERVAL_LOW (1 s). On
    /// completion it resets the rotation to zero and then calls ca if given.
    /// </summary>
    internal static DG.Tweening.Tweener Rotate(this RectTransform a, System.Action ca = null)
    {
        float _val = 0;
        UnityEngine.RectTransform target = a;

        var tweener = DG.Tweening.DOTween.To(v => {
            _val = v;
            target.localRotation = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, 0, _val));
        }, 0f, -360f, AUTOPAGE_PRIZE_FLY_UP_INTERVAL_LOW);

        return tweener.OnComplete(() => {
            target.localRotation = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, 0, 0));
            if (ca != null)
            {
                ca();
            }
        });
    }

    internal static DG.Tweening.Tweener RotateTransform(RectTransform a, System.Action ca = null)
    {
        return a.Rotate(ca);
    }

    /// <summary>
    /// Same rebasing as the extension form above, callable without extension syntax.
    /// </summary>
    internal static void Reset_ParticleSystem_Sort_Layer(UnityEngine.ParticleSystem a, UnityEngine.Canvas source)
    {
        if (source != null)
        {
            Renderer[] _destination = a.GetComponentsInChildren<Renderer>(true);

            if (_destination != null && _destination.Length > 1)
            {
                int valSourceSortingOrder = source.sortingOrder;
                int valCurrSortingOrder = _destination[1].sortingOrder;

                for (int i = 1; i < _destination.Length; ++i)
                {
                    _destination[i].sortingOrder = _destination[i].sortingOrder - valCurrSortingOrder + valSourceSortingOrder + 1;
                }
            }
        }
    }



    /// <summary>
    /// Truncates toward zero like FloorToLongValue, so -1.5 gives -1.
    /// </summary>
    internal static long FloorToLong(this double a)
    {
        long num = 0;
        num = (long)a;
        return num;
    }
}

/*
 * Static helpers for the game's UI. DOTween count-ups write floored amounts as grouped coin text,
 * and rotation and scale tweens are returned to the caller. A sound on/off flag is read and
 * written as an integer in PlayerPrefs under mr.wu, and each write triggers a background-mute
 * refresh. Bank pages are opened, particle renderers are re-sorted above a canvas, and values are
 * formatted to two decimals or truncated to long. Most helpers exist twice, once as an extension
 * method and once as a plain static method with the same body.
 */
using System ;
using System . Collections ;
using System . Collections . Generic ;
using DG . Tweening ;
using UnityEngine ;
using UnityEngine . UI ;

internal static class UIEffectUtils {
    /// <summary>
    /// Tuning values are kept as static readonly fields. Only the durations and colour tables below
    /// are read by methods in this class.
    /// </summary>
    internal static readonly float FloatSetting01 = 10f ;
    internal static readonly int IntSetting01 = 100 ;
    /// <summary>
    /// Five colour names held as plain strings; nothing in this class reads them.
    /// </summary>
    internal static readonly string [ ] ColorNames = { "White" , "Red" , "Black" , "Blue" , "Yellow" } ;
    internal static readonly float FloatSetting02 = 2f ;
    internal static readonly int IntSetting02 = 5000 ;
    internal static readonly int IntSetting03 = 10 ;
    internal static readonly float FloatSetting03 = 8f ;
    internal static readonly float FloatSetting04 = 1.5f ;
    internal static readonly float FloatSetting05 = 4f ;
    internal static readonly float FloatSetting06 = 1f ;
    internal static readonly float FloatSetting07 = 1.5f ;
    internal static readonly float FloatSetting08 = 0.5f ;
    internal static readonly float FloatSetting09 = 2f ;
    internal static readonly float FloatSetting10 = 1.5f ;
    internal static readonly int IntSetting04 = 5 ;
    internal static readonly float FloatSetting11 = 3f ;
    internal static readonly float FloatSetting12 = 0.1f ;
    internal static readonly float FloatSetting13 = 1.5f ;
    internal static readonly float FloatSetting14 = 0.5f ;
    internal static readonly float FloatSetting15 = 0.3f ;
    internal static readonly float FloatSetting16 = 0.5f ;
    internal static readonly int IntSetting05 = 10 ;
    internal static readonly float FloatSetting17 = 1f ;
    internal static readonly float FloatSetting18 = 3f ;
    internal static readonly float FloatSetting19 = 0.2f ;
    internal static readonly float FloatSetting20 = 0.2f ;
    internal static readonly float FloatSetting21 = 6.5f ;
    internal static readonly float FloatSetting22 = 0.3f ;
    internal static readonly float FloatSetting23 = 0.05f ;
    internal static readonly float FloatSetting24 = 0.6f ;
    /// <summary>
    /// Length in seconds of one full turn in DOSpin and Spin.
    /// </summary>
    internal static readonly float SpinDuration = 1f ;
    internal static readonly float FloatSetting25 = 1f ;
    internal static readonly float FloatSetting26 = 1f ;
    internal static readonly float FloatSetting27 = 20f ;
    internal static readonly float FloatSetting28 = 1f ;
    internal static readonly float FloatSetting29 = 2f ;
    internal static readonly float FloatSetting30 = 5f ;
    internal static readonly float FloatSetting31 = 1f ;
    internal static readonly float FloatSetting32 = 0.5f ;
    internal static readonly float FloatSetting33 = 2f ;
    internal static readonly float FloatSetting34 = 2f ;
    internal static readonly float FloatSetting35 = 0.5f ;
    internal static readonly float FloatSetting36 = 8f ;
    /// <summary>
    /// A five-point symmetric sequence that starts and ends at 0 with its peak in the middle. The
    /// large curve doubles each point of the small one.
    /// </summary>
    internal static readonly float [ ] AngleCurveSmall = { 0.0f , 60f , 75f , 60f , 0.0f } ;
    internal static readonly float [ ] AngleCurveLarge = { 0.0f , 120f , 150f , 120f , 0.0f } ;
    internal static readonly float FloatSetting37 = 3f ;
    internal static readonly float FloatSetting38 = 1f ;
    internal static readonly float FloatSetting39 = 0.7f ;
    internal static readonly float FloatSetting40 = 600f ;
    internal static readonly float FloatSetting41 = 2f ;
    internal static readonly float FloatSetting42 = 4f ;
    /// <summary>
    /// Durations in seconds for DOCountAmount and CountAmount: the short one is the default, and
    /// the long one is used when slow is true.
    /// </summary>
    internal static readonly float ShortCountDuration = 0.25f ;
    internal static readonly float LongCountDuration = 3f ;
    internal static readonly float FreeGameWinCountDuration = 2f ;
    internal static readonly float PunchScaleDuration = 1f ;
    internal static readonly float FloatSetting43 = 0.9f ;
    internal static readonly float FloatSetting44 = 1.5f ;
    internal static readonly float FloatSetting45 = 1.5f ;
    internal static readonly float FloatSetting46 = 3f ;
    /// <summary>
    /// Nine RGB colours; the three-argument Color constructor leaves alpha at 1.
    /// </summary>
    internal static readonly Color [ ] HighlightColors = { new Color ( 1f , 0 , 1f ) , new Color ( 1f , 0.5f , 1f ) , new Color ( 1f , 1f , 0 ) , new Color ( 1f , 1f , 0.5f ) , new Color ( 0 , 0.5f , 1f ) , new Color ( 0 , 1f , 1f ) , new Color ( 0 , 1f , 0 ) , new Color ( 0 , 1f , 0.5f ) , new Color ( 1f , 0.5f , 0.5f ) } ;

    /// <summary>
    /// Counts from one amount to another over FreeGameWinCountDuration (2 s). On each update it
    /// rewrites the text and resizes a sibling background to fit it.
    /// </summary>
    internal static Tweener DOCountFreeGameWin ( this Text text , long from , long to ) {
        Tweener tweener = DOTween . To ( delegate ( float value ) {
            // The tween runs on float, so a value such as 749.6 shows as 749. A float holds whole
            // numbers exactly only up to 16,777,216.
            long amount = ( long ) Mathf . Floor ( value ) ;
            text . text = CoinFormat . Grouped ( amount ) ;
            try {
                // The background width follows the text plus 100. For example, a preferredWidth of
                // 240 gives a sizeDelta of (340, preferredHeight).
                text . transform . parent . Find ( "image_text_bkg" ) . GetComponent < RectTransform > ( ) . sizeDelta = new Vector2 ( text . preferredWidth + 100f , text . preferredHeight ) ;
            } catch ( Exception ex ) {
                // A missing parent or image_text_bkg child throws here and is logged on every
                // update. The text was already set above, so the count still shows.
                Debug . LogError ( "Can't find free game total win text parent. " + ex . Message ) ;
            }
        } , ( float ) from , ( float ) to , FreeGameWinCountDuration ) ;
        return tweener ;
    }

    /// <summary>
    /// Tweens the text transform to a uniform scale over PunchScaleDuration (1 s) with one loop of
    /// Yoyo type.
    /// </summary>
    internal static Tweener PunchScale ( Text text , float scale ) {
        return text . transform . DOScale ( scale , PunchScaleDuration ) . SetLoops ( 1 , LoopType . Yoyo ) ;
    }

    /// <summary>
    /// Tweens a long directly, with no float conversion. The getter always returns the captured
    /// start value, and each step writes value.ToString() with no digit grouping.
    /// </summary>
    internal static Tweener DOCountNumber ( this Lorvivio . UIGame18ImageNumberText numberText , long from , long to , float duration ) {
        return DOTween . To ( ( ) => from , delegate ( long value ) {
            numberText . text = value . ToString ( ) ;
        } , to , duration ) ;
    }

    /// <summary>
    /// Same body as DOCountNumber, callable without extension syntax.
    /// </summary>
    internal static Tweener CountNumber ( Lorvivio . UIGame18ImageNumberText numberText , long from , long to , float duration ) {
        return DOTween . To ( ( ) => from , delegate ( long value ) {
            numberText . text = value . ToString ( ) ;
        } , to , duration ) ;
    }

    /// <summary>
    /// An absent key reads as 0, so sound counts as off until SetSoundPref(true) stores 1. Any
    /// stored value of 0 or below means off.
    /// </summary>
    internal static bool IsSoundPrefOff ( ) {
        int stored = PlayerPrefs . GetInt ( mr . wu , 0 ) ;
        return ( stored <= 0 ) ;
    }

    /// <summary>
    /// The vertical bank page is used when the app identifier is not NORMAL_APP_LIVE_ID, or on a
    /// Windows player whatever the identifier. All other builds use the Gartaro page.
    /// </summary>
    internal static void OpenBankPage ( bool open ) {
        if ( Application . identifier != LoginManager . NORMAL_APP_LIVE_ID || Application . platform == RuntimePlatform . WindowsPlayer ) {
            GameObject pageObject = PageManager . bax ( PageManager . baf ( ) , false ) ;
            // If the page object or its component is missing, the method returns without opening
            // anything.
            if ( pageObject != null ) {
                UIBankPageForVertical page = pageObject . GetComponent < UIBankPageForVertical > ( ) ;
                if ( page != null ) {
                    page . OpenBankPage ( open , true , string . Empty , false ) ;
                }
            }
        }
        else {
            GameObject gartaroObject = PageManager . bax ( PageManager . bae ( ) , false ) ;
            if ( gartaroObject != null ) {
                UIBankGartaroPage gartaroPage = gartaroObject . GetComponent < UIBankGartaroPage > ( ) ;
                if ( gartaroPage != null ) {
                    gartaroPage . OpenBankPage ( open , true , string . Empty ) ;
                }
            }
        }
    }

    /// <summary>
    /// Raises every child renderer except index 0 above the canvas and keeps their spacing.
    /// GetComponentsInChildren(true) also includes inactive children. Nothing changes when the
    /// canvas is null or there are fewer than two renderers.
    /// </summary>
    internal static void SortParticlesAboveCanvas ( ParticleSystem particles , Canvas canvas ) {
        if ( canvas != null ) {
            Renderer [ ] renderers = particles . GetComponentsInChildren < Renderer > ( true ) ;
            if ( renderers != null && renderers . Length > 1 ) {
                int canvasOrder = canvas . sortingOrder ;
                // Index 1 sets the baseline. With a canvas order of 10 and renderer orders [0, 3,
                // 5, 4], the result is [0, 11, 13, 12].
                int baseOrder = renderers [ 1 ] . sortingOrder ;
                for ( int i = 1 ;
                i < renderers . Length ;
                i ++ ) {
                    renderers [ i ] . sortingOrder = renderers [ i ] . sortingOrder - baseOrder + canvasOrder + 1 ;
                }
            }
        }
    }

    /// <summary>
    /// Stores 1 for on and 0 for off.
    /// </summary>
    internal static void SetSoundPref ( bool on ) {
        int stored = on ? 1 : 0 ;
        PlayerPrefs . SetInt ( mr . wu , stored ) ;
        // The mute refresh comes after the write, so SoundManager sees the new value.
        SoundManager . GetInstance ( ) . refreshBgMute ( ) ;
    }

    /// <summary>
    /// Counts a Text from one amount to another, showing grouped coin values. The count takes
    /// ShortCountDuration (0.25 s) or, when slow is true, LongCountDuration (3 s).
    /// </summary>
    internal static Tweener DOCountAmount ( this Text text , long from , long to , bool slow = false ) {
        float duration = slow ? LongCountDuration : ShortCountDuration ;
        Tweener tweener = DOTween . To ( delegate ( float value ) {
            long amount = ( long ) Mathf . Floor ( value ) ;
            text . text = CoinFormat . Grouped ( amount ) ;
        } , ( float ) from , ( float ) to , duration ) ;
        return tweener ;
    }

    /// <summary>
    /// Same body as SetSoundPref.
    /// </summary>
    internal static void SaveSoundPref ( bool on ) {
        int stored = on ? 1 : 0 ;
        PlayerPrefs . SetInt ( mr . wu , stored ) ;
        SoundManager . GetInstance ( ) . refreshBgMute ( ) ;
    }

    /// <summary>
    /// Extension form of PunchScale with the same body.
    /// </summary>
    internal static Tweener DOPunchScale ( this Text text , float scale ) {
        return text . transform . DOScale ( scale , PunchScaleDuration ) . SetLoops ( 1 , LoopType . Yoyo ) ;
    }

    /// <summary>
    /// "N2" rounds to two decimals and adds group separators from the current culture; for example,
    /// 1234.567 gives "1,234.57" under en-US.
    /// </summary>
    internal static string FormatTwoDecimals ( float value ) {
        return value . ToString ( "N2" ) ;
    }

    /// <summary>
    /// Turns the rect one full turn about Z, from 0 to -360, over SpinDuration. A negative Z angle
    /// runs clockwise on screen.
    /// </summary>
    internal static Tweener DOSpin ( this RectTransform rect , Action onComplete = null ) {
        Tweener tweener = DOTween . To ( delegate ( float angle ) {
            rect . localRotation = Quaternion . Euler ( new Vector3 ( 0.0f , 0.0f , angle ) ) ;
        } , 0.0f , -360f , SpinDuration ) . OnComplete ( delegate {
            // Sets the rotation back to exactly zero before the callback runs. A tween killed
            // before it finishes skips this block and the callback.
            rect . localRotation = Quaternion . Euler ( new Vector3 ( 0.0f , 0.0f , 0.0f ) ) ;
            if ( onComplete != null ) {
                onComplete ( ) ;
            }
        } ) ;
        return tweener ;
    }

    /// <summary>
    /// Same as DOSpin without extension syntax.
    /// </summary>
    internal static Tweener Spin ( RectTransform rect , Action onComplete = null ) {
        return DOTween . To ( delegate ( float angle ) {
            rect . localRotation = Quaternion . Euler ( new Vector3 ( 0.0f , 0.0f , angle ) ) ;
        } , 0.0f , -360f , SpinDuration ) . OnComplete ( delegate {
            rect . localRotation = Quaternion . Euler ( new Vector3 ( 0.0f , 0.0f , 0.0f ) ) ;
            if ( onComplete != null ) {
                onComplete ( ) ;
            }
        } ) ;
    }

    /// <summary>
    /// Same as DOCountFreeGameWin without extension syntax, including the background resize and its
    /// error log.
    /// </summary>
    internal static Tweener CountFreeGameWin ( Text text , long from , long to ) {
        Tweener tweener = DOTween . To ( delegate ( float value ) {
            long amount = ( long ) Mathf . Floor ( value ) ;
            text . text = CoinFormat . Grouped ( amount ) ;
            try {
                text . transform . parent . Find ( "image_text_bkg" ) . GetComponent < RectTransform > ( ) . sizeDelta = new Vector2 ( text . preferredWidth + 100f , text . preferredHeight ) ;
            } catch ( Exception ex ) {
                Debug . LogError ( "Can't find free game total win text parent. " + ex . Message ) ;
            }
        } , ( float ) from , ( float ) to , FreeGameWinCountDuration ) ;
        return tweener ;
    }

    /// <summary>
    /// Double overload of FormatTwoDecimals, using the same culture-based "N2" format.
    /// </summary>
    internal static string FormatTwoDecimals ( double value ) {
        return value . ToString ( "N2" ) ;
    }

    /// <summary>
    /// Same check as IsSoundPrefOff: a missing or non-positive value counts as disabled.
    /// </summary>
    internal static bool IsSoundPrefDisabled ( ) {
        int stored = PlayerPrefs . GetInt ( mr . wu , 0 ) ;
        return ( stored <= 0 ) ;
    }

    /// <summary>
    /// Extension form of the double "N2" formatting.
    /// </summary>
    internal static string ToTwoDecimals ( this double value ) {
        return value . ToString ( "N2" ) ;
    }

    internal static string ToTwoDecimals ( this float value ) {
        return value . ToString ( "N2" ) ;
    }

    /// <summary>
    /// Extension form of SortParticlesAboveCanvas with the same index-1 baseline.
    /// </summary>
    internal static void SetSortingAbove ( this ParticleSystem particles , Canvas canvas ) {
        if ( canvas != null ) {
            Renderer [ ] renderers = particles . GetComponentsInChildren < Renderer > ( true ) ;
            if ( renderers != null && renderers . Length > 1 ) {
                int canvasOrder = canvas . sortingOrder ;
                int baseOrder = renderers [ 1 ] . sortingOrder ;
                for ( int i = 1 ;
                i < renderers . Length ;
                i ++ ) {
                    renderers [ i ] . sortingOrder = renderers [ i ] . sortingOrder - baseOrder + canvasOrder + 1 ;
                }
            }
        }
    }

    /// <summary>
    /// Same branch and null checks as OpenBankPage.
    /// </summary>
    internal static void ShowBankPage ( bool open ) {
        if ( Application . identifier != LoginManager . NORMAL_APP_LIVE_ID || Application . platform == RuntimePlatform . WindowsPlayer ) {
            GameObject pageObject = PageManager . bax ( PageManager . baf ( ) , false ) ;
            if ( pageObject != null ) {
                UIBankPageForVertical page = pageObject . GetComponent < UIBankPageForVertical > ( ) ;
                if ( page != null ) {
                    page . OpenBankPage ( open , true , string . Empty , false ) ;
                }
            }
        }
        else {
            GameObject gartaroObject = PageManager . bax ( PageManager . bae ( ) , false ) ;
            if ( gartaroObject != null ) {
                UIBankGartaroPage gartaroPage = gartaroObject . GetComponent < UIBankGartaroPage > ( ) ;
                if ( gartaroPage != null ) {
                    gartaroPage . OpenBankPage ( open , true , string . Empty ) ;
                }
            }
        }
    }

    /// <summary>
    /// Same as DOCountAmount without extension syntax.
    /// </summary>
    internal static Tweener CountAmount ( Text text , long from , long to , bool slow = false ) {
        float duration = slow ? LongCountDuration : ShortCountDuration ;
        Tweener tweener = DOTween . To ( delegate ( float value ) {
            long amount = ( long ) Mathf . Floor ( value ) ;
            text . text = CoinFormat . Grouped ( amount ) ;
        } , ( float ) from , ( float ) to , duration ) ;
        return tweener ;
    }

    /// <summary>
    /// The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
    /// </summary>
    internal static long TruncateToLong ( double value ) {
        long result = 0 ;
        result = ( long ) value ;
        return result ;
    }

    /// <summary>
    /// Extension form of TruncateToLong.
    /// </summary>
    internal static long ToLong ( this double value ) {
        long result = 0 ;
        result = ( long ) value ;
        return result ;
    }
}

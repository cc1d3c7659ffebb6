/*
 * Drives the decorative animations of a slot-machine frame: per-cell scrolling sprite animations
 * with optional tinted light overlays, paired fire animations, two win particle systems, and coin
 * or ingot sequences run through coroutines and DOTween tweeners. Callers start single effects
 * through the internal Play, Update and HighLight methods and tear everything down with Stop. Stop
 * halts the tracked coroutines, kills the tweeners without completing them, and hides the scroll,
 * light, fire and particle objects. Coroutine and tweener handles are kept in fields so that a
 * restart or Stop can cancel a run already in progress.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Game19
{
    internal sealed class UIGame19FrameAnimation : MonoBehaviour
    {
        /// <summary>
        /// Coin kinds; None is 0 and the coloured kinds and TV follow from 1.
        /// </summary>
        internal enum AniCoinType
        {
            None = 0,
            Golden = 1,
            Green = 2,
            Blue = 3,
            Purple = 4,
            TV = 5
        }

        /// <summary>
        /// Chooses which frame set, background sprite, tint, position and frame rate PlayScrollAni
        /// applies to a cell; Fire has no case there, so passing it makes that method return false.
        /// </summary>
        internal enum AniSpeceType
        {
            GoldnFish = 0,
            GreenFish = 1,
            BlueFish = 2,
            PurpleFish = 3,
            Television = 4,
            MoveText = 5,
            Fire = 6
        }

        /// <summary>
        /// One sprite animation per cell, indexed by the index argument of PlayScrollAni; each
        /// one's parent holds the background Image and is shown or hidden with the cell.
        /// </summary>
        [Header("Scroll")]
        [SerializeField]
        private UISpriteAnimation[] m_ScrollAni;

        /// <summary>
        /// Light overlays matched to m_ScrollAni by index; entries may be null and are checked
        /// before use.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_ScrollLightAni;

        [SerializeField]
        private Sprite[] m_GoldnFish;

        [SerializeField]
        private Sprite[] m_GreenFish;

        [SerializeField]
        private Sprite[] m_BlueFish;

        [SerializeField]
        private Sprite[] m_PurpleFish;

        [SerializeField]
        private Sprite[] m_Television;

        [SerializeField]
        private Sprite[] m_MoveText;

        /// <summary>
        /// Background sprites picked by index in PlayScrollAni: 0 for MoveText, 1 to 4 for the four
        /// fish, 5 for Television.
        /// </summary>
        [SerializeField]
        private Sprite[] m_FrameBGSpt;

        /// <summary>
        /// Overlay tints; PlayScrollAni reads indices 0 to 4 and refuses to run with fewer than
        /// five entries.
        /// </summary>
        [SerializeField]
        private Color[] m_FramgBgCol;

        /// <summary>
        /// Fire animations stored in pairs: entries 2k and 2k+1 form one level, and the even
        /// entry's parent is the object that gets shown or hidden.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_FireAni;

        [Header("Win particle")]
        [SerializeField]
        private ParticleSystem m_WinJinbiPS;

        [SerializeField]
        private ParticleSystem m_WinYanhuaPS;

        /// <summary>
        /// The anchored offsets below are applied together with the bottom-centre pivot, so they
        /// place the bottom edge of the animation within its parent.
        /// </summary>
        private Vector2 _fishAnchorPostion = new Vector2(0f, -77f);

        private Vector2 _wildAnchorPostion = new Vector2(0f, -134f);

        private Vector2 _posAnchorPostion = new Vector2(0f, -82f);

        private Vector2 _bothAnchorPivot = new Vector2(0.5f, 0f);

        /// <summary>
        /// Handle of the ingot coroutine; PlayIngostRoutine clears it when it ends.
        /// </summary>
        private Coroutine _curAniCor;

        /// <summary>
        /// Free-game handles are cancelled both by Stop and at the start of PlayFreeGameWin, so
        /// only one free-game run is active at a time.
        /// </summary>
        private Coroutine _freeGameAniCor;

        private Tweener _freegameCoinMoveTw;

        private Tweener _freegameCoinTurnTw;

        private Tweener _freegameIngostTw;

        private Tweener _freegameBBMoveTw;
        
        private Tweener _freegameBBScaleTw;
        
        private Tweener _freegameBBTurnTw;

        /// <summary>
        /// Recharge handles; in the code shown, only Stop reads or clears them.
        /// </summary>
        private Coroutine _rechargeAniCor;

        private Tweener _rechargeCoinMoveTw;

        private Tweener _rechargeIngostTw;

        /// <summary>
        /// Returns the frame to an idle state; it is safe to call repeatedly because every handle
        /// is checked before it is used.
        /// </summary>
        internal void Stop()
        {
            if (_curAniCor != null)
                StopCoroutine(_curAniCor);
            if (m_ScrollAni != null)
            {
                for(int i = 0; i < m_ScrollAni.Length; ++i)
                {
                    if (m_ScrollAni[i].IsPlaying)
                        m_ScrollAni[i].Stop();
                    // Hiding the parent also hides the cell's background Image, not only the
                    // animation.
                    m_ScrollAni[i].transform.parent.gameObject.SetActive(false);
                }
            }
            if (m_ScrollLightAni != null)
            {
                for (int i = 0; i < m_ScrollLightAni.Length; ++i)
                {
                    if (m_ScrollLightAni[i]!= null)
                    {
                        if (m_ScrollLightAni[i].IsPlaying)
                            m_ScrollLightAni[i].Stop();
                        m_ScrollLightAni[i].gameObject.SetActive(false);
                    }
                }
            }

            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
                
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
                
            if (_freeGameAniCor != null)
            {
                StopCoroutine(_freeGameAniCor);
                _freeGameAniCor = null;
            }
            if (_freegameCoinMoveTw != null)
            {
                // Kill(false) removes the tween where it stands instead of jumping it to its end
                // values, and the field is then cleared so that later checks skip it.
                _freegameCoinMoveTw.Kill(false);
                _freegameCoinMoveTw = null;
            }
            if (_freegameCoinTurnTw != null)
            {
                _freegameCoinTurnTw.Kill(false);
                _freegameCoinTurnTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill(false);
                _freegameIngostTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill(false);
                _freegameIngostTw = null;
            }
            if (_freegameBBMoveTw != null)
            {
                _freegameBBMoveTw.Kill(false);
                _freegameBBMoveTw = null;
            }
            if (_freegameBBScaleTw != null)
            {
                _freegameBBScaleTw.Kill(false);
                _freegameBBScaleTw = null;
            }
            if (_freegameBBTurnTw != null)
            {
                _freegameBBTurnTw.Kill(false);
                _freegameBBTurnTw = null;
            }

            if (_rechargeAniCor != null)
            {
                StopCoroutine(_rechargeAniCor);
                _rechargeAniCor = null;
            }
            if (_rechargeCoinMoveTw != null)
            {
                _rechargeCoinMoveTw.Kill(false);
                _rechargeCoinMoveTw = null;
            }
            if (_rechargeIngostTw != null)
            {
                _rechargeIngostTw.Kill(false);
                _rechargeIngostTw = null;
            }

            if (m_FireAni != null)
            {
                // Visits both entries of every fire pair but toggles only the even entry's parent,
                // because one parent holds the whole pair.
                for(int i = 0; i < m_FireAni.Length; ++i)
                {
                    if (i % 2 == 0)
                        m_FireAni[i].transform.parent.gameObject.SetActive(false);
                    m_FireAni[i].Stop();
                }
            }
            Debug.Log("Stop over");
        }

        /// <summary>
        /// Starts the looping animation for one cell and returns true only when a frame set was
        /// chosen; an out-of-range index or an unsupported type returns false. An unsupported type
        /// also hides the cell.
        /// </summary>
        internal bool PlayScrollAni(int index, AniSpeceType type)
        {
            if (m_ScrollAni == null)
                return false;
            if (m_ScrollLightAni == null)
                return false;

            if (m_FrameBGSpt == null || m_FrameBGSpt.Length == 0)
                return false;

            // The switch below reads tint indices up to 4, so at least five entries are required.
            if (m_FramgBgCol == null || m_FramgBgCol.Length < 5)
                return false;

            if (0 <= index && index < m_ScrollAni.Length)
            {
                m_ScrollAni[index].transform.parent.gameObject.SetActive(true);

                var rt = m_ScrollAni[index].GetComponent<RectTransform>();
                // A bottom-centre pivot makes the anchoredPosition chosen in the switch measure
                // from the animation's bottom edge.
                rt.pivot = _bothAnchorPivot;

                Sprite[] framesSptArr = null;
                Color framesAlpha = m_FramgBgCol[0];
                bool needAlpha = false;
                Sprite framesSprite = null;
                // The fish cases keep this default of 50 frames per second; Television lowers it
                // to 15 and MoveText to 30.
                int framesFPS = 50;
                switch (type)
                {
                    // For the four fish cases, type value n uses background sprite n+1 and tint
                    // n+1. For example, BlueFish (2) uses sprite 3 and tint 3, and each fish case
                    // turns the light overlay on.
                    case AniSpeceType.GoldnFish:
                        framesSptArr = m_GoldnFish;
                        framesSprite = m_FrameBGSpt[1];
                        framesAlpha = m_FramgBgCol[1];
                        rt.anchoredPosition = _fishAnchorPostion;
                        needAlpha = true;
                        break;
                    case AniSpeceType.GreenFish:
                        framesSptArr = m_GreenFish;
                        framesSprite = m_FrameBGSpt[2];
                        framesAlpha = m_FramgBgCol[2];
                        rt.anchoredPosition = _fishAnchorPostion;
                        needAlpha = true;
                        break;
                    case AniSpeceType.BlueFish:
                        framesSptArr = m_BlueFish;
                        framesSprite = m_FrameBGSpt[3];
                        framesAlpha = m_FramgBgCol[3];
                        rt.anchoredPosition = _fishAnchorPostion;
                        needAlpha = true;
                        break;
                    case AniSpeceType.PurpleFish:
                        framesSptArr = m_PurpleFish;
                        framesSprite = m_FrameBGSpt[4];
                        framesAlpha = m_FramgBgCol[4];
                        rt.anchoredPosition = _fishAnchorPostion;
                        needAlpha = true;
                        break;
                    case AniSpeceType.Television:
                        framesSptArr = m_Television;
                        framesSprite = m_FrameBGSpt[5];
                        framesAlpha = m_FramgBgCol[0];
                        rt.anchoredPosition = _posAnchorPostion;
                        needAlpha = false;
                        framesFPS = 15;
                        break;
                    case AniSpeceType.MoveText:
                        framesSptArr = m_MoveText;
                        framesSprite = m_FrameBGSpt[0];
                        framesAlpha = m_FramgBgCol[0];
                        rt.anchoredPosition = _wildAnchorPostion;
                        needAlpha = false;
                        framesFPS = 30;
                        break;
                    // Fire and any other value leave framesSptArr null, which leads to the false
                    // branch further down.
                    default:
                        break;
                }
                Image img = m_ScrollAni[index].transform.parent.GetComponent<Image>();
                if (img != null)
                {
                    // The Image is turned off when no background sprite was chosen; SetNativeSize
                    // then resizes it to the chosen sprite.
                    img.enabled = framesSprite != null;
                    img.sprite = framesSprite;
                    img.SetNativeSize();
                }

                // The overlay is shown and tinted only for the fish types; every other type stops
                // and hides any overlay left over from an earlier call on this cell.
                if (m_ScrollLightAni != null && m_ScrollLightAni.Length > index && m_ScrollLightAni[index] != null)
                {
                    if (needAlpha)
                    {
                        m_ScrollLightAni[index].gameObject.SetActive(true);
                        m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
                        m_ScrollLightAni[index].SetImageColor(framesAlpha);
                    }
                    else
                    {
                        m_ScrollLightAni[index].Stop();
                        m_ScrollLightAni[index].gameObject.SetActive(false);
                    }
                }

                if (framesSptArr != null)
                {
                    // A new list replaces the frames from the previous call, so changing the type
                    // never mixes the old and new frame sets.
                    m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[index].FPS = framesFPS;
                    for (int i = 0; i < framesSptArr.Length; ++i)
                    {
                        m_ScrollAni[index].SpriteFrames.Add(framesSptArr[i]);
                    }
                    m_ScrollAni[index].Play_FromAToBToBTransform(true);
                    // Loop is set after Play is called, which makes the started animation repeat.
                    m_ScrollAni[index].Loop = true;
                    return true;
                }
                else
                {
                    // With no frame set, the cell's parent is hidden again after being shown
                    // above.
                    m_ScrollAni[index].transform.parent.gameObject.SetActive(false);
                    return false;
                }
            }
            return false;
        }

        private void PlayIngostAni(UISpriteAnimation ingostAni, ParticleSystem ParticleSystemJinbi, System.Action callFunc)
        {
            // Storing the handle lets Stop end the sequence; starting a new one overwrites the
            // handle without stopping a run that is already going.
            _curAniCor = StartCoroutine(PlayIngostRoutine(ingostAni, ParticleSystemJinbi, callFunc));
        }

        /// <summary>
        /// Plays the ingot animation, waits, plays the flying particles, waits again and runs the
        /// callback, then waits for the particles to finish before hiding them. The callback runs
        /// once in every path.
        /// </summary>
        private IEnumerator PlayIngostRoutine(UISpriteAnimation aniSpt, ParticleSystem FlyPs, System.Action act)
        {
            if (aniSpt != null)
            {
                aniSpt.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);

                if (FlyPs != null)
                {
                    FlyPs.gameObject.SetActive(true);
                    FlyPs.Play();
                    yield return new WaitForSeconds(oj.bwu);

                    if (act != null)
                    {
                        act();
                        // Clearing act stops the final check at the end of the routine from
                        // calling the callback a second time.
                        act = null;
                    }

                    while (FlyPs.isPlaying)
                        yield return null;

                    FlyPs.gameObject.SetActive(false);
                }
            }

            // When aniSpt or FlyPs is null, the callback skips the middle step and runs here at
            // the end, after the first wait if aniSpt was set.
            _curAniCor = null;
            if (act != null)
                act();
        }

        /// <summary>
        /// Accepts rows 0 to 5 and columns 0 to 3 and silently ignores anything else. Any earlier
        /// free-game run is cancelled before the new coroutine starts.
        /// </summary>
        internal void PlayFreeGameWin(int row, int col)
        {
            if (row < 0 || row > 5)
                return;
            if (col < 0 || col > 3)
                return;

            if (_freeGameAniCor != null)
            {
                StopCoroutine(_freeGameAniCor);
                _freeGameAniCor = null;
            }
            if (_freegameCoinMoveTw != null)
            {
                _freegameCoinMoveTw.Kill(false);
                _freegameCoinMoveTw = null;
            }
            if (_freegameCoinTurnTw != null)
            {
                _freegameCoinTurnTw.Kill(false);
                _freegameCoinTurnTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill(false);
                _freegameIngostTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill(false);
                _freegameIngostTw = null;
            }
            if (_freegameBBMoveTw != null)
            {
                _freegameBBMoveTw.Kill(false);
                _freegameBBMoveTw = null;
            }
            if (_freegameBBScaleTw != null)
            {
                _freegameBBScaleTw.Kill(false);
                _freegameBBScaleTw = null;
            }
            if (_freegameBBTurnTw != null)
            {
                _freegameBBTurnTw.Kill(false);
                _freegameBBTurnTw = null;
            }
            // The coroutine is started inside a try block so that an exception thrown while
            // starting it is logged instead of being passed to the caller.
            try
            {
                _freeGameAniCor = StartCoroutine(FreeGameFlyRoutine(row, col));
            }
            catch (System.Exception ex)
            {
                Debug.Log("Play free game win error!!!! " + ex.Message);
            }
        }

        /// <summary>
        /// Waits only for a delay; row and col are not read.
        /// </summary>
        private IEnumerator FreeGameFlyRoutine(int row, int col)
        {
            yield return new WaitForSeconds(oj.bvf);
        }

        /// <summary>
        /// Activates the object before calling Play, since a particle system on an inactive object
        /// does not emit.
        /// </summary>
        internal void PlayWinJinbi()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }

        internal void PlayWinYanhua()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.gameObject.SetActive(true);
                m_WinYanhuaPS.Play();
            }
        }

        /// <summary>
        /// Counterpart of PlayWinJinbi: stops emission and hides the object, the same way Stop
        /// treats this system.
        /// </summary>
        internal void StopWinJinbi()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        internal void StopWinYanhua()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Maps a level of 1 to 4 onto the fire pair starting at index (count-1)*2. For example,
        /// count 3 plays entries 4 and 5 and shows entry 4's parent. Any other count does nothing
        /// and returns false.
        /// </summary>
        internal bool UpdateFire(int count)
        {
            bool result = false;
            count = count - 1;
            if (0 <= count && count <= 3 && m_FireAni != null)
            {
                m_FireAni[count * 2].transform.parent.gameObject.SetActive(true);
                m_FireAni[count * 2].Play_FromAToBToBTransform(true);
                m_FireAni[count * 2 + 1].Play_FromAToBToBTransform(true);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Takes the same steps as UpdateFire: the same range check, the same pair indices and the
        /// same return value.
        /// </summary>
        internal bool HighLightFire(int count)
        {
            bool result = false;
            count = count - 1;
            if (0 <= count && count <= 3 && m_FireAni != null)
            {
                m_FireAni[count * 2].transform.parent.gameObject.SetActive(true);
                m_FireAni[count * 2].Play_FromAToBToBTransform(true);
                m_FireAni[count * 2 + 1].Play_FromAToBToBTransform(true);
                result = true;
            }
            return result;
        }
    }
}

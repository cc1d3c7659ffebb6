/*
 * Plays the sprite-frame animations, tinted light overlays, background frames and two win particle
 * systems that belong to a row of frame slots. The scroll methods configure one slot by index:
 * they pick a ScrollType's frames, background sprite, tint, anchor and frame rate, then start the
 * slot's looping animation. Other methods show or stop the particle systems and the free-trigger
 * light frames, or run short coroutines tracked in shared handle fields. StopAll and ResetAll stop
 * every tracked coroutine, kill every DOTween tweener, stop all animations and particles, and hide
 * their objects, so they return the component to an idle state from any point.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
    /// <summary>
    /// The scroll methods read m_FrameBGSpt at indices 0 to 5 and m_FramgBgCol at indices 0 to 4,
    /// so both arrays must be filled that far in the inspector for every ScrollType to work.
    /// </summary>
    internal sealed class UIGame18FrameAnimation : MonoBehaviour
    {
        /// <summary>
        /// One animation per slot index; each element's parent object carries the frame background
        /// Image and is what gets shown or hidden. StopAll and ResetAll dereference every entry
        /// without a null check, so entries must not be null.
        /// </summary>
        [Header("Scroll"), SerializeField]
        private UISpriteAnimation[] m_ScrollAni;

        /// <summary>
        /// Parallel to m_ScrollAni by index; if it is shorter, slots past its end simply get no
        /// light overlay.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_ScrollLightAni;

        /// <summary>
        /// Frames copied into a slot's animation when ScrollType.GoldnFish is requested.
        /// </summary>
        [SerializeField]
        private Sprite[] m_GoldnFish;

        [SerializeField]
        private Sprite[] m_GreenFish;

        [SerializeField]
        private Sprite[] m_BlueFish;

        [SerializeField]
        private Sprite[] m_PurpleFish;

        /// <summary>
        /// Frames for ScrollType.Television, played at 15 fps instead of the default 50.
        /// </summary>
        [SerializeField]
        private Sprite[] m_Television;

        /// <summary>
        /// Frames for ScrollType.MoveText, played at 30 fps.
        /// </summary>
        [SerializeField]
        private Sprite[] m_MoveText;

        /// <summary>
        /// Background sprite per slot: index 0 for MoveText, 1 to 4 for the four fish types, 5 for
        /// Television.
        /// </summary>
        [SerializeField]
        private Sprite[] m_FrameBGSpt;

        /// <summary>
        /// Tint for the light overlay: index 0 is the default, indices 1 to 4 match the four fish
        /// types. The scroll methods refuse to run with fewer than five entries.
        /// </summary>
        [SerializeField]
        private Color[] m_FramgBgCol;

        /// <summary>
        /// Activated and played by PlayCoins and ShowCoins; stopped and hidden by StopCoins,
        /// HideCoins, StopAll and ResetAll.
        /// </summary>
        [Header("Win particle"), SerializeField]
        private ParticleSystem m_WinJinbiPS;

        /// <summary>
        /// Activated and played by PlayFireworks and ShowFireworks; stopped and hidden by
        /// StopFireworks, HideFireworks, StopAll and ResetAll.
        /// </summary>
        [SerializeField]
        private ParticleSystem m_WinYanhuaPS;

        /// <summary>
        /// Element 0 plays m_Light0, element 1 plays m_Light1, and every element from index 2 up
        /// shares m_Light2.
        /// </summary>
        [Header("Free Game Trigger"), SerializeField]
        private UISpriteAnimation[] m_FreeTriggerLightFrameAni;

        [SerializeField]
        private List<Sprite> m_Light0;

        [SerializeField]
        private List<Sprite> m_Light1;

        [SerializeField]
        private List<Sprite> m_Light2;

        /// <summary>
        /// Handle of the running particle routine. The routine sets it back to null itself once it
        /// finishes normally.
        /// </summary>
        private Coroutine _curAniCor;

        /// <summary>
        /// Set by PlayFreeGameWin and StartFreeGameWin; those methods stop and clear any earlier
        /// routine before starting a new one, so at most one is tracked.
        /// </summary>
        private Coroutine _freeGameAniCor;

        /// <summary>
        /// These tweener handles are killed with Kill(false) and then nulled, so a tween stops
        /// where it is without jumping to its end values.
        /// </summary>
        private Tweener _freegameCoinMoveTw;

        private Tweener _freegameCoinTurnTw;

        private Tweener _freegameIngostTw;

        private Tweener _freegameBBMoveTw;

        private Tweener _freegameBBScaleTw;

        private Tweener _freegameBBTurnTw;

        /// <summary>
        /// Within this class these recharge handles are read only by StopAll and ResetAll, which
        /// stop or kill them and clear the fields.
        /// </summary>
        private Coroutine _rechargeAniCor;

        private Tweener _rechargeCoinMoveTw;

        private Tweener _rechargeIngostTw;

        /// <summary>
        /// Anchored position used by all four fish scroll types.
        /// </summary>
        private Vector2 _fishAnchorPostion = new Vector2(0f, -77f);

        /// <summary>
        /// Anchored position used by ScrollType.MoveText.
        /// </summary>
        private Vector2 _wildAnchorPostion = new Vector2(0f, -134f);

        /// <summary>
        /// Anchored position used by ScrollType.Television.
        /// </summary>
        private Vector2 _posAnchorPostion = new Vector2(0f, -82f);

        /// <summary>
        /// Bottom-centre pivot, so the anchored positions above place the bottom edge of the
        /// animation.
        /// </summary>
        private Vector2 _bothAnchorPivot = new Vector2(0.5f, 0f);

        /// <summary>
        /// Plays the animation, waits oj.bwt seconds, then, if there is a particle system, plays it
        /// and waits oj.bwu seconds more before invoking onComplete. It then waits for the particle
        /// to stop and hides it. If animation is null, onComplete runs on the first step with no
        /// wait. If particle is null, it runs right after the first delay.
        /// </summary>
        private IEnumerator AnimationWithParticleRoutine(UISpriteAnimation animation, ParticleSystem particle, Action onComplete)
        {
            if (animation != null)
            {
                animation.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);

                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                    particle.Play();

                    yield return new WaitForSeconds(oj.bwu);
                    if (onComplete != null)
                    {
                        onComplete();
                        // The local is nulled so the check at the end of the routine does not
                        // invoke the callback a second time.
                        onComplete = null;
                    }
                    // Polled once per frame; a looping particle system keeps this routine alive
                    // until something else stops it.
                    while (particle.isPlaying)
                    {
                        yield return null;
                    }
                    particle.gameObject.SetActive(false);
                }
            }
            // Cleared before the trailing callback, so a callback that starts a new particle
            // routine keeps its fresh handle in _curAniCor.
            this._curAniCor = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Configures and starts the scroll animation for one slot. It returns true only when the
        /// chosen type has a non-null frame array and the animation was started. It returns false,
        /// changing nothing, if any required array is missing or the index is out of range. For
        /// example, index 2 with BlueFish uses background sprite 3, tint 3, position (0, -77), a
        /// visible light overlay and 50 fps.
        /// </summary>
        internal bool PlayScrollAnimation(int index, UIGame18FrameAnimation.ScrollType type)
        {
            if (this.m_ScrollAni == null)
            {
                return false;
            }
            if (this.m_ScrollLightAni == null)
            {
                return false;
            }
            if (this.m_FrameBGSpt == null || this.m_FrameBGSpt.Length == 0)
            {
                return false;
            }
            // At least five colours are needed because the switch reads indices 0 to 4.
            if (this.m_FramgBgCol == null || this.m_FramgBgCol.Length < 5)
            {
                return false;
            }
            if (0 <= index && index < this.m_ScrollAni.Length)
            {
                // The parent is activated before configuring so the Image and the animation are
                // live when played; it is hidden again below if no frames are found.
                this.m_ScrollAni[index].transform.parent.gameObject.SetActive(true);
                RectTransform component = this.m_ScrollAni[index].GetComponent<RectTransform>();
                component.pivot = this._bothAnchorPivot;
                Sprite[] array = null;
                // Default tint, kept for Television, MoveText and any value the switch does not
                // handle.
                Color white = this.m_FramgBgCol[0];
                bool flag = false;
                Sprite sprite = null;
                // Default of 50 fps applies to the four fish types; Television and MoveText
                // override it.
                int _scrollAniFps = 50;
                // The background index is the enum value plus one for GoldnFish through
                // Television, and MoveText wraps to index 0. An unhandled value leaves the frames
                // and the sprite null.
                switch (type)
                {
                    case UIGame18FrameAnimation.ScrollType.GoldnFish:
                        array = this.m_GoldnFish;
                        sprite = this.m_FrameBGSpt[1];
                        white = this.m_FramgBgCol[1];
                        component.anchoredPosition = this._fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.GreenFish:
                        array = this.m_GreenFish;
                        sprite = this.m_FrameBGSpt[2];
                        white = this.m_FramgBgCol[2];
                        component.anchoredPosition = this._fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.BlueFish:
                        array = this.m_BlueFish;
                        sprite = this.m_FrameBGSpt[3];
                        white = this.m_FramgBgCol[3];
                        component.anchoredPosition = this._fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.PurpleFish:
                        array = this.m_PurpleFish;
                        sprite = this.m_FrameBGSpt[4];
                        white = this.m_FramgBgCol[4];
                        component.anchoredPosition = this._fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.Television:
                        array = this.m_Television;
                        sprite = this.m_FrameBGSpt[5];
                        white = this.m_FramgBgCol[0];
                        component.anchoredPosition = this._posAnchorPostion;
                        flag = false;
                        _scrollAniFps = 15;
                        break;
                    case UIGame18FrameAnimation.ScrollType.MoveText:
                        array = this.m_MoveText;
                        sprite = this.m_FrameBGSpt[0];
                        white = this.m_FramgBgCol[0];
                        component.anchoredPosition = this._wildAnchorPostion;
                        flag = false;
                        _scrollAniFps = 30;
                        break;
                }
                // The parent Image shows the frame background. It is disabled when no sprite was
                // chosen, and SetNativeSize resizes it to the new sprite.
                Image component2 = this.m_ScrollAni[index].transform.parent.GetComponent<Image>();
                if (component2 != null)
                {
                    component2.enabled = (sprite != null);
                    component2.sprite = sprite;
                    component2.SetNativeSize();
                }
                // Fish types turn the light overlay on and tint it; the other types stop it and
                // hide its object.
                if (this.m_ScrollLightAni != null && this.m_ScrollLightAni.Length > index)
                {
                    if (flag)
                    {
                        this.m_ScrollLightAni[index].gameObject.SetActive(true);
                        this.m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
                        this.m_ScrollLightAni[index].SetImageColor(white);
                    }
                    else
                    {
                        this.m_ScrollLightAni[index].Stop();
                        this.m_ScrollLightAni[index].gameObject.SetActive(false);
                    }
                }
                if (array != null)
                {
                    // A new list is built on each call so frames from the previously played type
                    // do not remain in the animation.
                    this.m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    this.m_ScrollAni[index].FPS = _scrollAniFps;
                    for (int i = 0; i < array.Length; i++)
                    {
                        this.m_ScrollAni[index].SpriteFrames.Add(array[i]);
                    }
                    this.m_ScrollAni[index].Play_FromAToBToBTransform(true);
                    // Loop is set after starting, so the scroll repeats until stopped by StopAll
                    // or ResetAll.
                    this.m_ScrollAni[index].Loop = true;
                    return true;
                }
                // No frames for this type: the whole slot, background included, is hidden and the
                // call reports failure.
                this.m_ScrollAni[index].transform.parent.gameObject.SetActive(false);
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Stops and hides m_WinYanhuaPS; same effect as HideFireworks.
        /// </summary>
        internal void StopFireworks()
        {
            if (this.m_WinYanhuaPS != null)
            {
                this.m_WinYanhuaPS.Stop();
                this.m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Activates the object before playing so the animation runs, and applies the frames, fps
        /// and loop flag before Play. A null animation is ignored.
        /// </summary>
        private void PlayLightFrame(UISpriteAnimation animation, List<Sprite> frames, int fps, bool loop = true)
        {
            if (animation != null)
            {
                animation.gameObject.SetActive(true);
                animation.SpriteFrames = frames;
                animation.FPS = fps;
                animation.Loop = loop;
                animation.Play_FromAToBToBTransform(true);
            }
        }

        /// <summary>
        /// Every element is dereferenced, so null entries in m_FreeTriggerLightFrameAni are not
        /// allowed here.
        /// </summary>
        internal void StopFreeTriggerLights()
        {
            if (this.m_FreeTriggerLightFrameAni != null)
            {
                for (int i = 0; i < this.m_FreeTriggerLightFrameAni.Length; i++)
                {
                    this.m_FreeTriggerLightFrameAni[i].Stop();
                    this.m_FreeTriggerLightFrameAni[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Same configuration and return rules as PlayScrollAnimation. For example, MoveText at
        /// index 0 gives background sprite 0, tint 0, position (0, -134), no light overlay and 30
        /// fps. It returns true when m_MoveText is set, or hides slot 0 and returns false when it
        /// is null.
        /// </summary>
        internal bool ShowScrollAnimation(int index, UIGame18FrameAnimation.ScrollType type)
        {
            if (m_ScrollAni == null)
            {
                return false;
            }
            if (m_ScrollLightAni == null)
            {
                return false;
            }
            if (m_FrameBGSpt == null || m_FrameBGSpt.Length == 0)
            {
                return false;
            }
            if (m_FramgBgCol == null || m_FramgBgCol.Length < 5)
            {
                return false;
            }
            if (0 <= index && index < m_ScrollAni.Length)
            {
                m_ScrollAni[index].transform.parent.gameObject.SetActive(true);
                RectTransform rectTransform = m_ScrollAni[index].GetComponent<RectTransform>();
                rectTransform.pivot = _bothAnchorPivot;
                Sprite[] sprites = null;
                Color color = m_FramgBgCol[0];
                bool flag = false;
                Sprite sprite = null;
                int scrollAniFps = 50;
                // Each case sets frames, background, tint and position together; changing one
                // mapping means keeping all of them aligned with m_FrameBGSpt and m_FramgBgCol.
                switch (type)
                {
                    case UIGame18FrameAnimation.ScrollType.GoldnFish:
                        sprites = m_GoldnFish;
                        sprite = m_FrameBGSpt[1];
                        color = m_FramgBgCol[1];
                        rectTransform.anchoredPosition = _fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.GreenFish:
                        sprites = m_GreenFish;
                        sprite = m_FrameBGSpt[2];
                        color = m_FramgBgCol[2];
                        rectTransform.anchoredPosition = _fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.BlueFish:
                        sprites = m_BlueFish;
                        sprite = m_FrameBGSpt[3];
                        color = m_FramgBgCol[3];
                        rectTransform.anchoredPosition = _fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.PurpleFish:
                        sprites = m_PurpleFish;
                        sprite = m_FrameBGSpt[4];
                        color = m_FramgBgCol[4];
                        rectTransform.anchoredPosition = _fishAnchorPostion;
                        flag = true;
                        break;
                    case UIGame18FrameAnimation.ScrollType.Television:
                        sprites = m_Television;
                        sprite = m_FrameBGSpt[5];
                        color = m_FramgBgCol[0];
                        rectTransform.anchoredPosition = _posAnchorPostion;
                        flag = false;
                        scrollAniFps = 15;
                        break;
                    case UIGame18FrameAnimation.ScrollType.MoveText:
                        sprites = m_MoveText;
                        sprite = m_FrameBGSpt[0];
                        color = m_FramgBgCol[0];
                        rectTransform.anchoredPosition = _wildAnchorPostion;
                        flag = false;
                        scrollAniFps = 30;
                        break;
                }
                Image component = m_ScrollAni[index].transform.parent.GetComponent<Image>();
                if ((component != null))
                {
                    component.enabled = (sprite != null);
                    component.sprite = sprite;
                    component.SetNativeSize();
                }
                // The length check lets m_ScrollLightAni have fewer slots than m_ScrollAni.
                if (m_ScrollLightAni != null && m_ScrollLightAni.Length > index)
                {
                    if (flag)
                    {
                        m_ScrollLightAni[index].gameObject.SetActive(true);
                        m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
                        m_ScrollLightAni[index].SetImageColor(color);
                    }
                    else
                    {
                        m_ScrollLightAni[index].Stop();
                        m_ScrollLightAni[index].gameObject.SetActive(false);
                    }
                }
                // The frame list is rebuilt before FPS and Play so the new frame rate applies to
                // the new frames.
                if ((sprites != null))
                {
                    m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[index].FPS = scrollAniFps;
                    for (int i = 0; (i < sprites.Length); i++)
                    {
                        m_ScrollAni[index].SpriteFrames.Add(sprites[i]);
                    }
                    m_ScrollAni[index].Play_FromAToBToBTransform(true);
                    m_ScrollAni[index].Loop = true;
                    return true;
                }
                m_ScrollAni[index].transform.parent.gameObject.SetActive(false);
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Waits oj.bvf seconds and then ends.
        /// </summary>
        private IEnumerator FreeGameWinRoutine(int reelIndex, int rowIndex)
        {
            yield return new WaitForSeconds(oj.bvf);
        }

        /// <summary>
        /// Starts PlayWithParticleRoutine and stores its handle in _curAniCor. It does not stop an
        /// earlier routine, so StopAll and ResetAll can reach only the one whose handle was stored
        /// last.
        /// </summary>
        private void PlayWithParticle(UISpriteAnimation animation, ParticleSystem particle, Action onComplete)
        {
            this._curAniCor = base.StartCoroutine(this.PlayWithParticleRoutine(animation, particle, onComplete));
        }

        /// <summary>
        /// The object is activated before Play so the particle system has an active object to emit
        /// from.
        /// </summary>
        internal void ShowFireworks()
        {
            if ((m_WinYanhuaPS != null))
            {
                m_WinYanhuaPS.gameObject.SetActive(true);
                m_WinYanhuaPS.Play();
            }
        }

        internal void HideFireworks()
        {
            if ((m_WinYanhuaPS != null))
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs the teardown in a fixed order: free-trigger lights, the particle routine, slot
        /// animations and their parents, light overlays, both particle systems, then the free-game
        /// and recharge coroutines and tweeners. Each handle is checked for null first, so calling
        /// it twice in a row is harmless.
        /// </summary>
        internal void StopAll()
        {
            this.HideFreeTriggerLights();
            if (this._curAniCor != null)
            {
                base.StopCoroutine(this._curAniCor);
            }
            if (this.m_ScrollAni != null)
            {
                for (int i = 0; i < this.m_ScrollAni.Length; i++)
                {
                    // Stop is called only when the animation is playing, but the parent is hidden
                    // in every case.
                    if (this.m_ScrollAni[i].IsPlaying)
                    {
                        this.m_ScrollAni[i].Stop();
                    }
                    this.m_ScrollAni[i].transform.parent.gameObject.SetActive(false);
                }
            }
            if (this.m_ScrollLightAni != null)
            {
                for (int i = 0; i < this.m_ScrollLightAni.Length; i++)
                {
                    // Light overlay entries may be null here, unlike the m_ScrollAni entries
                    // above.
                    if (this.m_ScrollLightAni[i] != null)
                    {
                        if (this.m_ScrollLightAni[i].IsPlaying)
                        {
                            this.m_ScrollLightAni[i].Stop();
                        }
                        this.m_ScrollLightAni[i].gameObject.SetActive(false);
                    }
                }
            }
            if (this.m_WinJinbiPS != null)
            {
                this.m_WinJinbiPS.Stop();
                this.m_WinJinbiPS.gameObject.SetActive(false);
            }
            if (this.m_WinYanhuaPS != null)
            {
                this.m_WinYanhuaPS.Stop();
                this.m_WinYanhuaPS.gameObject.SetActive(false);
            }
            if (this._freeGameAniCor != null)
            {
                base.StopCoroutine(this._freeGameAniCor);
                this._freeGameAniCor = null;
            }
            // Kill(false) stops each tween in place without completing it, and nulling the field
            // lets the next start see a clean state.
            if (this._freegameCoinMoveTw != null)
            {
                this._freegameCoinMoveTw.Kill(false);
                this._freegameCoinMoveTw = null;
            }
            if (this._freegameCoinTurnTw != null)
            {
                this._freegameCoinTurnTw.Kill(false);
                this._freegameCoinTurnTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameBBMoveTw != null)
            {
                this._freegameBBMoveTw.Kill(false);
                this._freegameBBMoveTw = null;
            }
            if (this._freegameBBScaleTw != null)
            {
                this._freegameBBScaleTw.Kill(false);
                this._freegameBBScaleTw = null;
            }
            if (this._freegameBBTurnTw != null)
            {
                this._freegameBBTurnTw.Kill(false);
                this._freegameBBTurnTw = null;
            }
            if (this._rechargeAniCor != null)
            {
                base.StopCoroutine(this._rechargeAniCor);
                this._rechargeAniCor = null;
            }
            if (this._rechargeCoinMoveTw != null)
            {
                this._rechargeCoinMoveTw.Kill(false);
                this._rechargeCoinMoveTw = null;
            }
            if (this._rechargeIngostTw != null)
            {
                this._rechargeIngostTw.Kill(false);
                this._rechargeIngostTw = null;
            }
        }

        /// <summary>
        /// Same effect as ShowCoins: activates m_WinJinbiPS and starts it.
        /// </summary>
        internal void PlayCoins()
        {
            if (this.m_WinJinbiPS != null)
            {
                this.m_WinJinbiPS.gameObject.SetActive(true);
                this.m_WinJinbiPS.Play();
            }
        }

        internal void PlayFireworks()
        {
            if (this.m_WinYanhuaPS != null)
            {
                this.m_WinYanhuaPS.gameObject.SetActive(true);
                this.m_WinYanhuaPS.Play();
            }
        }

        /// <summary>
        /// Waits oj.bvf seconds and then ends; PlayFreeGameWin and StartFreeGameWin run it and
        /// track it in _freeGameAniCor.
        /// </summary>
        private IEnumerator WaitFreeGameWin(int reelIndex, int rowIndex)
        {
            yield return new WaitForSeconds(oj.bvf);
        }

        internal void HideCoins()
        {
            if ((m_WinJinbiPS != null))
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        internal void ShowCoins()
        {
            if ((m_WinJinbiPS != null))
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }

        /// <summary>
        /// Accepts reelIndex 0 to 5 and rowIndex 0 to 3 inclusive. Outside those ranges it returns
        /// at once without touching the current routine; for example, reelIndex 6 leaves any
        /// running free-game routine going. Otherwise it clears the previous routine and tweeners
        /// before starting a new one.
        /// </summary>
        internal void PlayFreeGameWin(int reelIndex, int rowIndex)
        {
            if (reelIndex < 0 || reelIndex > 5)
            {
                return;
            }
            if (rowIndex < 0 || rowIndex > 3)
            {
                return;
            }
            if (this._freeGameAniCor != null)
            {
                base.StopCoroutine(this._freeGameAniCor);
                this._freeGameAniCor = null;
            }
            if (this._freegameCoinMoveTw != null)
            {
                this._freegameCoinMoveTw.Kill(false);
                this._freegameCoinMoveTw = null;
            }
            if (this._freegameCoinTurnTw != null)
            {
                this._freegameCoinTurnTw.Kill(false);
                this._freegameCoinTurnTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameBBMoveTw != null)
            {
                this._freegameBBMoveTw.Kill(false);
                this._freegameBBMoveTw = null;
            }
            if (this._freegameBBScaleTw != null)
            {
                this._freegameBBScaleTw.Kill(false);
                this._freegameBBScaleTw = null;
            }
            if (this._freegameBBTurnTw != null)
            {
                this._freegameBBTurnTw.Kill(false);
                this._freegameBBTurnTw = null;
            }
            // An exception while starting the coroutine is logged with Debug.Log and not rethrown,
            // leaving _freeGameAniCor null.
            try
            {
                this._freeGameAniCor = base.StartCoroutine(this.WaitFreeGameWin(reelIndex, rowIndex));
            }
            catch (Exception e)
            {
                Debug.Log("Play free game win error!!!! " + e.Message);
            }
        }

        /// <summary>
        /// Starts all free-trigger lights looping at 12 fps. Indices 0 and 1 are read directly, so
        /// an array with fewer than two entries throws IndexOutOfRangeException. With five entries,
        /// entries 2, 3 and 4 all play m_Light2.
        /// </summary>
        internal void PlayFreeTriggerLights()
        {
            int num = 12;
            if (this.m_FreeTriggerLightFrameAni != null)
            {
                this.PlayLightFrame(this.m_FreeTriggerLightFrameAni[0], this.m_Light0, num, true);
                this.PlayLightFrame(this.m_FreeTriggerLightFrameAni[1], this.m_Light1, num, true);
                for (int i = 2; i < this.m_FreeTriggerLightFrameAni.Length; i++)
                {
                    this.PlayLightFrame(this.m_FreeTriggerLightFrameAni[i], this.m_Light2, num, true);
                }
            }
        }

        /// <summary>
        /// Same steps as PlayLightFrame: activate, assign frames, fps and loop, then play.
        /// </summary>
        private void StartLightFrame(UISpriteAnimation animation, List<Sprite> frames, int fps, bool loop = true)
        {
            if (animation != null)
            {
                animation.gameObject.SetActive(true);
                animation.SpriteFrames = frames;
                animation.FPS = fps;
                animation.Loop = loop;
                animation.Play_FromAToBToBTransform(true);
            }
        }

        /// <summary>
        /// Performs the same teardown as StopAll, step for step and in the same order, leaving
        /// every slot, light, particle system, coroutine handle and tweener handle idle.
        /// </summary>
        internal void ResetAll()
        {
            this.HideFreeTriggerLights();
            if (this._curAniCor != null)
            {
                base.StopCoroutine(this._curAniCor);
            }
            if (this.m_ScrollAni != null)
            {
                for (int i = 0; i < this.m_ScrollAni.Length; i++)
                {
                    if (this.m_ScrollAni[i].IsPlaying)
                    {
                        this.m_ScrollAni[i].Stop();
                    }
                    this.m_ScrollAni[i].transform.parent.gameObject.SetActive(false);
                }
            }
            if (this.m_ScrollLightAni != null)
            {
                for (int i = 0; i < this.m_ScrollLightAni.Length; i++)
                {
                    if (this.m_ScrollLightAni[i] != null)
                    {
                        if (this.m_ScrollLightAni[i].IsPlaying)
                        {
                            this.m_ScrollLightAni[i].Stop();
                        }
                        this.m_ScrollLightAni[i].gameObject.SetActive(false);
                    }
                }
            }
            if (this.m_WinJinbiPS != null)
            {
                this.m_WinJinbiPS.Stop();
                this.m_WinJinbiPS.gameObject.SetActive(false);
            }
            if (this.m_WinYanhuaPS != null)
            {
                this.m_WinYanhuaPS.Stop();
                this.m_WinYanhuaPS.gameObject.SetActive(false);
            }
            if (this._freeGameAniCor != null)
            {
                base.StopCoroutine(this._freeGameAniCor);
                this._freeGameAniCor = null;
            }
            if (this._freegameCoinMoveTw != null)
            {
                this._freegameCoinMoveTw.Kill(false);
                this._freegameCoinMoveTw = null;
            }
            if (this._freegameCoinTurnTw != null)
            {
                this._freegameCoinTurnTw.Kill(false);
                this._freegameCoinTurnTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameBBMoveTw != null)
            {
                this._freegameBBMoveTw.Kill(false);
                this._freegameBBMoveTw = null;
            }
            if (this._freegameBBScaleTw != null)
            {
                this._freegameBBScaleTw.Kill(false);
                this._freegameBBScaleTw = null;
            }
            if (this._freegameBBTurnTw != null)
            {
                this._freegameBBTurnTw.Kill(false);
                this._freegameBBTurnTw = null;
            }
            if (this._rechargeAniCor != null)
            {
                base.StopCoroutine(this._rechargeAniCor);
                this._rechargeAniCor = null;
            }
            if (this._rechargeCoinMoveTw != null)
            {
                this._rechargeCoinMoveTw.Kill(false);
                this._rechargeCoinMoveTw = null;
            }
            if (this._rechargeIngostTw != null)
            {
                this._rechargeIngostTw.Kill(false);
                this._rechargeIngostTw = null;
            }
        }

        /// <summary>
        /// Same as PlayFreeTriggerLights; the lights loop until HideFreeTriggerLights or
        /// StopFreeTriggerLights hides them.
        /// </summary>
        internal void ShowFreeTriggerLights()
        {
            int num = 12;
            if ((m_FreeTriggerLightFrameAni != null))
            {
                PlayLightFrame(m_FreeTriggerLightFrameAni[0], m_Light0, num, true);
                PlayLightFrame(m_FreeTriggerLightFrameAni[1], m_Light1, num, true);
                for (int i = 2; (i < m_FreeTriggerLightFrameAni.Length); i++)
                {
                    PlayLightFrame(m_FreeTriggerLightFrameAni[i], m_Light2, num, true);
                }
            }
        }

        /// <summary>
        /// Same range checks and restart behaviour as PlayFreeGameWin. For example, reelIndex 5 and
        /// rowIndex 3 are accepted, while rowIndex 4 returns without stopping anything.
        /// </summary>
        internal void StartFreeGameWin(int reelIndex, int rowIndex)
        {
            if (reelIndex < 0 || reelIndex > 5)
            {
                return;
            }
            if (rowIndex < 0 || rowIndex > 3)
            {
                return;
            }
            if (this._freeGameAniCor != null)
            {
                base.StopCoroutine(this._freeGameAniCor);
                this._freeGameAniCor = null;
            }
            if (this._freegameCoinMoveTw != null)
            {
                this._freegameCoinMoveTw.Kill(false);
                this._freegameCoinMoveTw = null;
            }
            if (this._freegameCoinTurnTw != null)
            {
                this._freegameCoinTurnTw.Kill(false);
                this._freegameCoinTurnTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameIngostTw != null)
            {
                this._freegameIngostTw.Kill(false);
                this._freegameIngostTw = null;
            }
            if (this._freegameBBMoveTw != null)
            {
                this._freegameBBMoveTw.Kill(false);
                this._freegameBBMoveTw = null;
            }
            if (this._freegameBBScaleTw != null)
            {
                this._freegameBBScaleTw.Kill(false);
                this._freegameBBScaleTw = null;
            }
            if (this._freegameBBTurnTw != null)
            {
                this._freegameBBTurnTw.Kill(false);
                this._freegameBBTurnTw = null;
            }
            try
            {
                this._freeGameAniCor = base.StartCoroutine(this.WaitFreeGameWin(reelIndex, rowIndex));
            }
            catch (Exception e)
            {
                Debug.Log("Play free game win error!!!! " + e.Message);
            }
        }

        /// <summary>
        /// Same as PlayWithParticle: starts PlayWithParticleRoutine and overwrites _curAniCor with
        /// the new handle.
        /// </summary>
        private void StartWithParticle(UISpriteAnimation animation, ParticleSystem particle, Action onComplete)
        {
            this._curAniCor = base.StartCoroutine(this.PlayWithParticleRoutine(animation, particle, onComplete));
        }

        /// <summary>
        /// Same effect as HideCoins.
        /// </summary>
        internal void StopCoins()
        {
            if (this.m_WinJinbiPS != null)
            {
                this.m_WinJinbiPS.Stop();
                this.m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Called first by StopAll and ResetAll. Each entry is stopped and hidden, so entries must
        /// not be null.
        /// </summary>
        internal void HideFreeTriggerLights()
        {
            if ((m_FreeTriggerLightFrameAni != null))
            {
                for (int i = 0; (i < m_FreeTriggerLightFrameAni.Length); i++)
                {
                    m_FreeTriggerLightFrameAni[i].Stop();
                    m_FreeTriggerLightFrameAni[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence as AnimationWithParticleRoutine. Trace with both arguments
        /// set: animation starts, oj.bwt seconds pass, the particle is shown and played, oj.bwu
        /// seconds pass, and onComplete fires once. The routine then waits until the particle
        /// stops, hides it, clears _curAniCor and skips the already-used callback.
        /// </summary>
        private IEnumerator PlayWithParticleRoutine(UISpriteAnimation animation, ParticleSystem particle, Action onComplete)
        {
            if (animation != null)
            {
                animation.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);
                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                    particle.Play();
                    yield return new WaitForSeconds(oj.bwu);
                    if (onComplete != null)
                    {
                        onComplete();
                        onComplete = null;
                    }
                    while (particle.isPlaying)
                    {
                        yield return null;
                    }
                    particle.gameObject.SetActive(false);
                }
            }
            this._curAniCor = null;
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// Selects the frames, background index, tint, anchor and fps in the scroll methods.
        /// GoldnFish through Television use background index value + 1; MoveText uses index 0.
        /// </summary>
        internal enum ScrollType
        {
            GoldnFish = 0,

            GreenFish = 1,

            BlueFish = 2,

            PurpleFish = 3,

            Television = 4,

            MoveText = 5
        }

        /// <summary>
        /// Its numbering matches the m_FrameBGSpt indices chosen by the scroll switch: None is 0,
        /// the four colours are 1 to 4 and TV is 5.
        /// </summary>
        internal enum FrameType
        {
            None = 0,

            Golden = 1,

            Green = 2,

            Blue = 3,

            Purple = 4,

            TV = 5
        }
    }
}

/*
 * Drives the in-frame animations of a UI panel: it picks a sprite set, a background sprite, a
 * light tint, a position and a frame rate for one frame slot, then starts that slot's
 * UISpriteAnimation looping. PlayFrameAni and ShowFrameAni both do this setup, and the serialized
 * arrays are read by slot index or by fixed positions. Two particle systems, coin rain and
 * fireworks, are shown and hidden on demand. Coroutine and DOTween handles held in fields let
 * PlayFreeGameWin, ShowFreeGameWin, StopAllAni and ClearAllAni cancel whatever is running before
 * starting anything new or clearing the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace Game20
{
    /// <summary>
    /// show sprite animation in ui panel
    /// </summary>
    internal sealed class UIGame20FrameAnimation : MonoBehaviour
    {
        #region
        /// <summary>
        /// Chooses what a frame slot shows; each value maps in the switch to one sprite array, one
        /// background slot, one colour slot, an anchored position, whether the light plays, and a
        /// frame rate.
        /// </summary>
        internal enum FrameAniType
        {
            GoldnFish, 
            GreenFish, 
            BlueFish, 
            PurpleFish, 
            Television, 
            MoveText, 
        }
        /// <summary>
        /// Its values 0 to 5 coincide numerically with the m_FrameBGSpt indices the switch reads,
        /// with None at 0 for the MoveText background.
        /// </summary>
        internal enum FrameBgType
        {
            None = 0, 
            Golden,
            Green, 
            Blue, 
            Purple, 
            TV, 
        }
        #endregion

        #region Scroll
        [Header("Scroll")]
        [SerializeField]
        private UISpriteAnimation[] m_ScrollAni;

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
        /// Background sprites by fixed position: 0 for MoveText, 1 to 4 for the four fish types, 5
        /// for Television, so the Television case needs at least six entries.
        /// </summary>
        [SerializeField]
        private Sprite[] m_FrameBGSpt;
        /// <summary>
        /// Light tints by fixed position: 0 is the default and the non-light cases, 1 to 4 tint the
        /// fish lights; the setup methods return false when fewer than five entries are set.
        /// </summary>
        [SerializeField]
        private Color[] m_FramgBgCol;

        /// <summary>
        /// Anchored positions for the frame animation: fish types use (0, -77), MoveText uses (0,
        /// -134) and Television uses (0, -82).
        /// </summary>
        private Vector2 _fishAnchorPostion = new Vector2(0, -77);
        private Vector2 _wildAnchorPostion = new Vector2(0, -134);
        private Vector2 _posAnchorPostion = new Vector2(0, -82);
        /// <summary>
        /// Bottom-centre pivot, set before the anchored position so each offset measures to the
        /// sprite's bottom edge.
        /// </summary>
        private Vector2 _bothAnchorPivot = new Vector2(0.5f, 0f);

        /// <summary>
        /// 播放框内动画
        /// </summary>
        internal bool PlayFrameAni(int index, FrameAniType type)
        {
            // Returns true only when a sprite set was chosen and the slot's animation was started.
            // Any missing array or too few colours returns false before any object is touched.
            if (m_ScrollAni == null)        return false;
            if (m_ScrollLightAni == null)   return false;
            if (m_FrameBGSpt == null || m_FrameBGSpt.Length == 0)   return false;
            if (m_FramgBgCol == null || m_FramgBgCol.Length < 5)    return false;
            // An index outside m_ScrollAni returns false with no change, so a bad slot number
            // leaves the panel as it was.
            if (index >= 0 && index < m_ScrollAni.Length)
            {
                // The parent is activated first because StopAllAni and ClearAllAni deactivate it,
                // and the later GetComponent and Play calls act on it.
                m_ScrollAni[index].transform.parent.gameObject.SetActive(true);

                RectTransform rect = m_ScrollAni[index].GetComponent<RectTransform>();
                rect.pivot = _bothAnchorPivot;
                Sprite[] aniSpriteArr = null;
                // Defaults that remain if the type matches no case: no sprites, no background,
                // colour 0, no light.
                Color col = m_FramgBgCol[0];
                bool startLight = false;
                Sprite bgSpt = null;
                // Fish types keep 50 fps; Television drops to 15 and MoveText to 30.
                int fps = 50;
                // Example: index 2 with BlueFish uses m_BlueFish, background m_FrameBGSpt[3], tint
                // m_FramgBgCol[3], position (0, -77), the light on, and 50 fps.
                switch (type)
                {
                    case FrameAniType.GoldnFish:
                        aniSpriteArr = m_GoldnFish;
                        bgSpt = m_FrameBGSpt[1];
                        col = m_FramgBgCol[1];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.GreenFish:
                        aniSpriteArr = m_GreenFish;
                        bgSpt = m_FrameBGSpt[2];
                        col = m_FramgBgCol[2];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.BlueFish:
                        aniSpriteArr = m_BlueFish;
                        bgSpt = m_FrameBGSpt[3];
                        col = m_FramgBgCol[3];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.PurpleFish:
                        aniSpriteArr = m_PurpleFish;
                        bgSpt = m_FrameBGSpt[4];
                        col = m_FramgBgCol[4];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.Television:
                        aniSpriteArr = m_Television;
                        bgSpt = m_FrameBGSpt[5];
                        col = m_FramgBgCol[0];
                        rect.anchoredPosition = _posAnchorPostion;
                        startLight = false;
                        fps = 15;
                        break;
                    case FrameAniType.MoveText:
                        aniSpriteArr = m_MoveText;
                        bgSpt = m_FrameBGSpt[0];
                        col = m_FramgBgCol[0];
                        rect.anchoredPosition = _wildAnchorPostion;
                        startLight = false;
                        fps = 30;
                        break;
                    default:
                        break;
                }

                // With a null background sprite the Image is disabled rather than showing a blank;
                // SetNativeSize resizes the Image to the chosen sprite.
                Image bgImage = m_ScrollAni[index].transform.parent.GetComponent<Image>();
                if (bgImage != null)
                {
                    bgImage.enabled = bgSpt != null;
                    bgImage.sprite = bgSpt;
                    bgImage.SetNativeSize();
                }

                // The light is handled only when the light array covers this index; otherwise the
                // slot animates without one.
                if (m_ScrollLightAni != null && m_ScrollLightAni.Length > index)
                {
                    if (startLight)
                    {
                        m_ScrollLightAni[index].gameObject.SetActive(true);
                        // The tint is applied right after the light starts, so every play picks up
                        // the colour for the current type.
                        m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
                        m_ScrollLightAni[index].SetImageColor(col);
                    }
                    else
                    {
                        // Non-light types stop and hide any light left running from an earlier
                        // fish type in the same slot.
                        m_ScrollLightAni[index].Stop();
                        m_ScrollLightAni[index].gameObject.SetActive(false);
                    }
                }

                if (aniSpriteArr != null)
                {
                    // A fresh list replaces the old frames, so switching type in a slot never
                    // mixes sprites from the previous set.
                    m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[index].FPS = fps;
                    for (int i = 0; i < aniSpriteArr.Length; ++i)
                    {
                        m_ScrollAni[index].SpriteFrames.Add(aniSpriteArr[i]);
                    }
                    // Playback starts and Loop is then set to true, so the set repeats until a
                    // stop method runs.
                    m_ScrollAni[index].Play_FromAToBToBTransform(true);
                    m_ScrollAni[index].Loop = true;

                    return true;
                }
                else
                {
                    // With no sprite set, as for a value that matches no case, the slot's parent
                    // is hidden again and the call reports false.
                    m_ScrollAni[index].transform.parent.gameObject.SetActive(false);
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region Win particle
        /// <summary>
        /// Coin rain particles, shown and hidden by the coin rain methods and stopped by StopAllAni
        /// and ClearAllAni.
        /// </summary>
        [Header("Win particle")]
        [SerializeField]
        private ParticleSystem m_WinJinbiPS;

        /// <summary>
        /// Fireworks particles, handled by the fireworks methods and the stop methods.
        /// </summary>
        [SerializeField]
        private ParticleSystem m_WinYanhuaPS;

        #endregion

        /// <summary>
        /// Handle of the running jump coroutine; the jump routine clears it when it ends, and the
        /// stop methods stop it.
        /// </summary>
        private Coroutine _curAniCor;
        /// <summary>
        /// Free game coroutine and tween handles; PlayFreeGameWin, ShowFreeGameWin and the stop
        /// methods kill each one that is set and reset it to null.
        /// </summary>
        private Coroutine _freeGameAniCor;
        private Tweener _freegameCoinMoveTw;
        private Tweener _freegameCoinTurnTw;
        private Tweener _freegameIngostTw;
        private Tweener _freegameBBMoveTw;
        private Tweener _freegameBBScaleTw;
        private Tweener _freegameBBTurnTw;

        /// <summary>
        /// Recharge coroutine and tween handles, cleared only by StopAllAni and ClearAllAni.
        /// </summary>
        private Coroutine _rechargeAniCor;
        private Tweener _rechargeCoinMoveTw;
        private Tweener _rechargeIngostTw;

        /// <summary>
        /// 播放框内跳跃动画
        /// </summary>
        private void PlayJumpAni(UISpriteAnimation spriteAni, ParticleSystem particle, System.Action onFinish)
        {
            // Starts JumpAniRoutine and keeps its handle in _curAniCor so the stop methods can end
            // it early.
            _curAniCor = StartCoroutine(JumpAniRoutine(spriteAni, particle, onFinish));
        }

        /// <summary>
        /// 播放框内跳跃动画
        /// </summary>
        private IEnumerator JumpAniCor(UISpriteAnimation spriteAni, ParticleSystem particle, System.Action onFinish)
        {
            // Follows the same steps as JumpAniRoutine: play the sprite, wait, burst the particle,
            // call onFinish once, then hide the particle.
            if (spriteAni != null)
            {
                spriteAni.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);
                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                    particle.Play();
                    yield return new WaitForSeconds(oj.bwu);
                    if (onFinish != null)
                    {
                        onFinish();
                        onFinish = null;
                    }
                    while (particle.isPlaying)
                    {
                        yield return null;
                    }
                    particle.gameObject.SetActive(false);
                }
            }
            _curAniCor = null;
            if (onFinish != null)    onFinish();
        }

        /// <summary>
        /// The GameObject is activated before Play, since a particle system on an inactive object
        /// does not emit.
        /// </summary>
        internal void PlayFireworks()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.gameObject.SetActive(true);
                m_WinYanhuaPS.Play();
            }
        }

        /// <summary>
        /// Stops emission and then deactivates the object, so the effect vanishes at once.
        /// </summary>
        internal void StopFireworks()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Does the same stop-then-deactivate steps as StopFireworks.
        /// </summary>
        internal void HideFireworks()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 播放框内跳跃动画
        /// </summary>
        private IEnumerator JumpAniRoutine(UISpriteAnimation spriteAni, ParticleSystem particle, System.Action onFinish)
        {
            // With no sprite animation the routine skips straight to the end, and onFinish runs
            // before StartCoroutine returns because no yield comes first.
            if (spriteAni != null)
            {
                spriteAni.Play_FromAToBToBTransform(true);
                // The particle starts only after the delay held in oj.bwt, which sequences it
                // behind the sprite jump.
                yield return new WaitForSeconds(oj.bwt);
                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                    particle.Play();
                    // onFinish fires after the oj.bwu delay, while the particle is still playing,
                    // so the caller can continue without waiting for the whole effect.
                    yield return new WaitForSeconds(oj.bwu);
                    if (onFinish != null)
                    {
                        onFinish();
                        // Clearing the local delegate prevents the final call at the end of the
                        // routine from invoking it a second time.
                        onFinish = null;
                    }
                    // Polls once per frame until the particle stops, then hides it.
                    while (particle.isPlaying)
                    {
                        yield return null;
                    }
                    particle.gameObject.SetActive(false);
                }
            }
            // The handle is cleared first; onFinish runs here only on paths where it was not
            // called earlier, such as when no particle was given.
            _curAniCor = null;
            if (onFinish != null)  onFinish();
        }

        internal void PlayFreeGameWin(int winType, int winLevel)
        {
            // Accepts winType 0 to 5 and winLevel 0 to 3; anything outside those ranges returns
            // quietly with nothing stopped.
            if (winType < 0 || winType > 5) return;
            if (winLevel < 0 || winLevel > 3) return;
            // Any earlier free game coroutine is stopped, so only one runs at a time.
            if (_freeGameAniCor != null)
            {
                StopCoroutine(_freeGameAniCor);
                _freeGameAniCor = null;
            }
            // Kill(false) ends each tween without jumping to its end value, leaving targets where
            // they are; nulling the field keeps later checks from touching a dead tween.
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
            // An exception raised while starting the coroutine is logged with its message and not
            // rethrown, so the caller continues.
            try
            {
                _freeGameAniCor = StartCoroutine(FreeGameWinCor(winType, winLevel));
            }
            catch (System.Exception ex)
            {
                Debug.Log("Play free game win error!!!! " + ex.Message);
            }
        }

        private IEnumerator FreeGameWinCor(int winType, int winLevel)
        {
            // Waits for the delay held in oj.bvf and then ends; the arguments are not read in this
            // body.
            yield return new WaitForSeconds(oj.bvf);
        }

        /// <summary>
        /// 播放框内跳跃动画
        /// </summary>
        private void StartJumpAni(UISpriteAnimation spriteAni, ParticleSystem particle, System.Action onFinish)
        {
            // Starts JumpAniRoutine and stores the handle in _curAniCor, the same way PlayJumpAni
            // does.
            _curAniCor = StartCoroutine(JumpAniRoutine(spriteAni, particle, onFinish));
        }

        private IEnumerator FreeGameWinRoutine(int winType, int winLevel)
        {
            // Waits for the oj.bvf delay and then ends.
            yield return new WaitForSeconds(oj.bvf);
        }

        /// <summary>
        /// 播放框内动画
        /// </summary>
        internal bool ShowFrameAni(int index, FrameAniType type)
        {
            // Sets up and starts a frame slot in the same way as PlayFrameAni, with the same
            // guards, slot mappings and return values.
            if (m_ScrollAni == null)        return false;
            if (m_ScrollLightAni == null)   return false;
            if (m_FrameBGSpt == null || m_FrameBGSpt.Length == 0)   return false;
            if (m_FramgBgCol == null || m_FramgBgCol.Length < 5)    return false;
            if (index >= 0 && index < m_ScrollAni.Length)
            {
                m_ScrollAni[index].transform.parent.gameObject.SetActive(true);

                RectTransform rect = m_ScrollAni[index].GetComponent<RectTransform>();
                rect.pivot = _bothAnchorPivot;
                Sprite[] aniSpriteArr = null;
                Color col = m_FramgBgCol[0];
                bool startLight = false;
                Sprite bgSpt = null;
                int fps = 50;
                // Example: MoveText uses m_MoveText, background m_FrameBGSpt[0], colour 0,
                // position (0, -134), no light, and 30 fps.
                switch (type)
                {
                    case FrameAniType.GoldnFish:
                        aniSpriteArr = m_GoldnFish;
                        bgSpt = m_FrameBGSpt[1];
                        col = m_FramgBgCol[1];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.GreenFish:
                        aniSpriteArr = m_GreenFish;
                        bgSpt = m_FrameBGSpt[2];
                        col = m_FramgBgCol[2];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.BlueFish:
                        aniSpriteArr = m_BlueFish;
                        bgSpt = m_FrameBGSpt[3];
                        col = m_FramgBgCol[3];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.PurpleFish:
                        aniSpriteArr = m_PurpleFish;
                        bgSpt = m_FrameBGSpt[4];
                        col = m_FramgBgCol[4];
                        rect.anchoredPosition = _fishAnchorPostion;
                        startLight = true;
                        break;
                    case FrameAniType.Television:
                        aniSpriteArr = m_Television;
                        bgSpt = m_FrameBGSpt[5];
                        col = m_FramgBgCol[0];
                        rect.anchoredPosition = _posAnchorPostion;
                        startLight = false;
                        fps = 15;
                        break;
                    case FrameAniType.MoveText:
                        aniSpriteArr = m_MoveText;
                        bgSpt = m_FrameBGSpt[0];
                        col = m_FramgBgCol[0];
                        rect.anchoredPosition = _wildAnchorPostion;
                        startLight = false;
                        fps = 30;
                        break;
                    default:
                        break;
                }

                Image bgImage = m_ScrollAni[index].transform.parent.GetComponent<Image>();
                if (bgImage != null)
                {
                    bgImage.enabled = bgSpt != null;
                    bgImage.sprite = bgSpt;
                    bgImage.SetNativeSize();
                }

                if (m_ScrollLightAni != null && m_ScrollLightAni.Length > index)
                {
                    if (startLight)
                    {
                        m_ScrollLightAni[index].gameObject.SetActive(true);
                        m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
                        m_ScrollLightAni[index].SetImageColor(col);
                    }
                    else
                    {
                        m_ScrollLightAni[index].Stop();
                        m_ScrollLightAni[index].gameObject.SetActive(false);
                    }
                }

                if (aniSpriteArr != null)
                {
                    m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[index].FPS = fps;
                    for (int i = 0; i < aniSpriteArr.Length; ++i)
                    {
                        m_ScrollAni[index].SpriteFrames.Add(aniSpriteArr[i]);
                    }
                    m_ScrollAni[index].Play_FromAToBToBTransform(true);
                    m_ScrollAni[index].Loop = true;

                    return true;
                }
                else
                {
                    m_ScrollAni[index].transform.parent.gameObject.SetActive(false);
                    return false;
                }
            }
            return false;
        }

        internal void StopAllAni()
        {
            // Tears down everything the panel can run: the jump coroutine, all frame and light
            // animations, both particle systems, the free game coroutine and tweens, and the
            // recharge coroutine and tweens.
            if (_curAniCor != null)
            {
                StopCoroutine(_curAniCor);
            }
            if (m_ScrollAni != null)
            {
                for (int i = 0; i < m_ScrollAni.Length; ++i)
                {
                    // Each m_ScrollAni entry is dereferenced without a null check, so every slot
                    // must be assigned; its parent is hidden even when it was not playing.
                    if (m_ScrollAni[i].IsPlaying)
                    {
                        m_ScrollAni[i].Stop();
                    }
                    m_ScrollAni[i].transform.parent.gameObject.SetActive(false);
                }
            }
            if (m_ScrollLightAni != null)
            {
                for (int i = 0; i < m_ScrollLightAni.Length; ++i)
                {
                    // Light entries may be null and are skipped.
                    if (m_ScrollLightAni[i] != null)
                    {
                        if (m_ScrollLightAni[i].IsPlaying)
                        {
                            m_ScrollLightAni[i].Stop();
                        }
                        m_ScrollLightAni[i].gameObject.SetActive(false);
                    }
                }
            }
            // Both particle systems are stopped and deactivated, matching StopCoinRain and
            // StopFireworks.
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
            // Free game handles are killed with Kill(false) and nulled, the same as at the start
            // of PlayFreeGameWin.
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
            // Recharge handles are cleared only here and in ClearAllAni.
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
            // Logs once the whole teardown has finished.
            Debug.Log("Stop over");
        }

        internal void ClearAllAni()
        {
            // Runs the same full teardown as StopAllAni, covering the jump coroutine, the frames,
            // the lights, both particle systems, and the free game and recharge handles.
            if (_curAniCor != null)
            {
                StopCoroutine(_curAniCor);
            }
            if (m_ScrollAni != null)
            {
                for (int i = 0; i < m_ScrollAni.Length; ++i)
                {
                    if (m_ScrollAni[i].IsPlaying)
                    {
                        m_ScrollAni[i].Stop();
                    }
                    m_ScrollAni[i].transform.parent.gameObject.SetActive(false);
                }
            }
            if (m_ScrollLightAni != null)
            {
                for (int i = 0; i < m_ScrollLightAni.Length; ++i)
                {
                    if (m_ScrollLightAni[i] != null)
                    {
                        if (m_ScrollLightAni[i].IsPlaying)
                        {
                            m_ScrollLightAni[i].Stop();
                        }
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
            Debug.Log("Stop over");
        }

        internal void ShowFreeGameWin(int winType, int winLevel)
        {
            // Same range checks, cancellation and guarded coroutine start as PlayFreeGameWin:
            // winType 0 to 5 and winLevel 0 to 3.
            if (winType < 0 || winType > 5) return;
            if (winLevel < 0 || winLevel > 3) return;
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
            try
            {
                _freeGameAniCor = StartCoroutine(FreeGameWinCor(winType, winLevel));
            }
            catch (System.Exception ex)
            {
                Debug.Log("Play free game win error!!!! " + ex.Message);
            }
        }
        
        internal void StopCoinRain()
        {
            // Stops the coin rain and deactivates it; does nothing if no particle system is
            // assigned.
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        internal void ShowCoinRain()
        {
            // Activates the coin rain object before playing it, so emission can begin.
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }

        internal void HideCoinRain()
        {
            // Does the same stop-then-deactivate steps as StopCoinRain.
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        internal void ShowFireworks()
        {
            // Activates and plays the fireworks, the same as PlayFireworks.
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.gameObject.SetActive(true);
                m_WinYanhuaPS.Play();
            }
        }
        
        internal void PlayCoinRain()
        {
            // Activates and plays the coin rain, the same as ShowCoinRain.
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }
    }
}

/*
 * Plays the effects of a five-dragon slot view. These are sprite-frame animations per reel cell
 * chosen by icon type, 3D coin animators, tinted highlight overlays, win particle systems, and
 * DOTween flights of coins and a bag run inside coroutines. Reel cells are addressed by the flat
 * index column * 3 + row in m_ScrollAni, m_Coin3DAni and the flight sequences, while ingot objects
 * use the column alone. Each sequence stores its coroutine and tweeners in fields, so a new call
 * or StopAll can stop and kill them before anything restarts. StopAll also hides the effect
 * objects and puts every ingot back to its rest rotation and oj.bwh scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
    internal sealed class UIGame17FrameAnimation : MonoBehaviour
    {
        #region Field
        /// <summary>
        /// One animation per reel cell, at index column * 3 + row. Its parent holds the Image used
        /// as the cell background, and that parent's active state shows or hides the whole cell.
        /// </summary>
        [Header("Scroll")]
        [SerializeField]
        private UISpriteAnimation[] m_ScrollAni;

        /// <summary>
        /// Highlight overlays, tinted through an Image on the same object. Play and stop requests
        /// outside the array's range are ignored.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_ScrollLightAni;
        
        /// <summary>
        /// Each of these frame arrays is copied in order into a cell's frame list when the matching
        /// icon type is played.
        /// </summary>
        [SerializeField]
        private Sprite[] m_BirdAniSpts;
        
        [SerializeField]
        private Sprite[] m_LionAniSpts;
        
        [SerializeField]
        private Sprite[] m_TortoiseSpt;
        
        [SerializeField]
        private Sprite[] m_FishAniSpst;
        
        [SerializeField]
        private Sprite[] m_RedBagAnSpt;
        
        /// <summary>
        /// Background sprites indexed by icon branch: 0 dragon, 1 bird, 2 lion, 3 fish and 4
        /// tortoise, so at least five entries are read.
        /// </summary>
        [SerializeField]
        private Sprite[] m_SlotBgicSpt;
        
        /// <summary>
        /// Coin animators indexed by column * 3 + row. Their positions are the start points of the
        /// free-game and recharge coin flights.
        /// </summary>
        [SerializeField]
        private Animator[] m_Coin3DAni;
        
        /// <summary>
        /// The dragon frame sets are chosen by comparing UIGame17Root.idm().bfui() with the entries
        /// of oj.bvb.
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonIconWhiteSpt;
        
        [SerializeField]
        private Sprite[] m_DragonIconRedSpt;
        
        [SerializeField]
        private Sprite[] m_DragonIconBlackSpt;
        
        [SerializeField]
        private Sprite[] m_DragonIconBlueSpt;
        
        [SerializeField]
        private Sprite[] m_DragonIconYellowSpt;

        /// <summary>
        /// One object reused by every recharge flight. FlyCoinCor reads the TrailRenderer from the
        /// object itself, not from its children.
        /// </summary>
        [SerializeField]
        private GameObject m_CoinRechargeGo;
        
        /// <summary>
        /// One flying object per entry of the positions array in PlayRedEnvelopeFly, matched by
        /// entry order and not by cell.
        /// </summary>
        [SerializeField]
        private GameObject[] m_CoinRedEnvelopeGo;

        [Header("Win particle")]
        [SerializeField]
        private ParticleSystem m_WinJinbiPS;
        
        [SerializeField]
        private ParticleSystem m_WinYanhuaPS;

        /// <summary>
        /// One ingot per column. The rest pose is rotation (-110, 0, 0) with scale oj.bwh[column];
        /// during a free-game win the scale is oj.bwi[column].
        /// </summary>
        [Header("Free game")]
        [SerializeField]
        private GameObject[] m_IngostGO;

        [SerializeField]
        private GameObject m_Fly3DCoinGO;

        [SerializeField]
        private GameObject m_BigBagGO;

        /// <summary>
        /// Per-column particle systems. The free-game sequence checks the column against this
        /// array's own length before it plays one.
        /// </summary>
        [SerializeField]
        private ParticleSystem[] m_FreegameIngostPS;

        [SerializeField]
        private UISpriteAnimation m_LianhuaAni;

        /// <summary>
        /// Target of the red-envelope flights. Its z is replaced by the start cell's z so each
        /// flight stays in that plane.
        /// </summary>
        [SerializeField]
        private Transform m_RedBagFlyToHeadTF;

        /// <summary>
        /// Move tweens of red-envelope flights still in progress. FlyCoinCor adds each tween when
        /// it starts and removes it once its wait has passed.
        /// </summary>
        private List<Tweener> _redEnvelopeMoveTw = new List<Tweener>();

        #endregion

        #region Public
        internal enum LightColor
        {
            yellow = 0,
            blue,
            green,
            teal,
            purple,
        }
        #endregion

        #region Internal
        /// <summary>
        /// PlayIconAnimation switches on these values. Coin goes to the 3D animator instead of the
        /// sprite frames.
        /// </summary>
        internal enum IconType
        {
            Bird = 0,

            Lion = 1,

            Tortoise = 2,

            Fish = 3,

            RedBag = 4,

            /// <summary>
            /// 龙
            /// </summary>
            Dragon = 5,

            /// <summary>
            /// 设置为金币
            /// </summary>
            Coin = 6,
        }

        /// <summary>
        /// Per-icon anchored positions. Each is applied with the bottom-centre pivot below, so it
        /// places the icon's bottom edge. The dragon value is a Vector3 with z = 0, and its z is
        /// dropped when it is assigned to anchoredPosition.
        /// </summary>
        private Vector2 _birdAnchorPostion = new Vector2(0, -100);
        private Vector2 _fishAnchorPostion = new Vector2(17, -77);
        private Vector3 _dragonAnchorPostion = new Vector2(-3, -82);
        private Vector2 _otherAnchorPostion = new Vector2(0, -77);
        private Vector2 _bothAnchorPivot = new Vector2(0.5f, 0);

        /// <summary>
        /// Returns true when looping frames start, and always for Coin, even if the coin index is
        /// out of range. Returns false, after hiding the cell again, for RedBag or an unmatched
        /// dragon string; it also returns false for an unknown type or an invalid index.
        /// </summary>
        internal bool PlayIconAnimation(int index, IconType type)
        {
            if (m_ScrollAni == null)
            {
                return false;
            }
            if (type == IconType.Coin)
            {
                PlayCoin3DAnimation(index);
                return true;
            }
            if (0 <= index && index < m_ScrollAni.Length)
            {
                m_ScrollAni[index].transform.parent.gameObject.SetActive(true);
                RectTransform rt = m_ScrollAni[index].GetComponent<RectTransform>();
                rt.pivot = _bothAnchorPivot;
                Sprite[] sprites = null;
                Sprite bgImage = null;
                // Default frame rate. Only the dragon branch lowers it, to 20.
                int fps = 40;
                switch (type)
                {
                    case IconType.Bird:
                        sprites = m_BirdAniSpts;
                        bgImage = m_SlotBgicSpt[1];
                        rt.anchoredPosition = _birdAnchorPostion;
                        break;
                    case IconType.Lion:
                        sprites = m_LionAniSpts;
                        bgImage = m_SlotBgicSpt[2];
                        rt.anchoredPosition = _otherAnchorPostion;
                        break;
                    case IconType.Tortoise:
                        sprites = m_TortoiseSpt;
                        bgImage = m_SlotBgicSpt[4];
                        rt.anchoredPosition = _otherAnchorPostion;
                        break;
                    case IconType.Fish:
                        sprites = m_FishAniSpst;
                        bgImage = m_SlotBgicSpt[3];
                        rt.anchoredPosition = _fishAnchorPostion;
                        break;
                    case IconType.RedBag:
                        sprites = null;
                        bgImage = null;
                        break;
                    case IconType.Dragon:
                        // A null or empty string uses the yellow set. Otherwise oj.bvb[0] to
                        // oj.bvb[4] are tried in order and the first culture-aware equal match
                        // wins. With no match, both the frames and the background stay null.
                        if (string.IsNullOrEmpty(UIGame17Root.idm().bfui()))
                        {
                            sprites = m_DragonIconYellowSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else if (String.Compare(UIGame17Root.idm().bfui(), oj.bvb[0]) == 0)
                        {
                            sprites = m_DragonIconWhiteSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else if (String.Compare(UIGame17Root.idm().bfui(), oj.bvb[1]) == 0)
                        {
                            sprites = m_DragonIconRedSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else if (String.Compare(UIGame17Root.idm().bfui(), oj.bvb[2]) == 0)
                        {
                            sprites = m_DragonIconBlackSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else if (String.Compare(UIGame17Root.idm().bfui(), oj.bvb[3]) == 0)
                        {
                            sprites = m_DragonIconBlueSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else if (String.Compare(UIGame17Root.idm().bfui(), oj.bvb[4]) == 0)
                        {
                            sprites = m_DragonIconYellowSpt;
                            bgImage = m_SlotBgicSpt[0];
                            rt.anchoredPosition = _dragonAnchorPostion;
                        }
                        else
                        {
                            sprites = null;
                            bgImage = null;
                        }
                        fps = 20;
                        break;
                    default:
                        return false;
                }
                // Assigned even when null, so a RedBag cell has its background cleared before the
                // parent is hidden.
                m_ScrollAni[index].transform.parent.GetComponent<Image>().sprite = bgImage;
                if (sprites != null)
                {
                    // A fresh list each call keeps the previous icon's frames from piling up in
                    // the same cell.
                    m_ScrollAni[index].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[index].FPS = fps;
                    for (int i = 0; i < sprites.Length; i++)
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
            return false;
        }


        /// <summary>
        /// Plays the animation and waits oj.bwt, then plays the particle system and waits oj.bwu
        /// before it calls the callback. Clearing the callback after that call stops the last block
        /// from calling it twice. If ani or ps is null, the callback runs only at the end and
        /// without the particle wait.
        /// </summary>
        IEnumerator PlayAniAndParticleCor(UISpriteAnimation ani, ParticleSystem ps, Action callback)
        {
            if (ani != null)
            {
                ani.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);

                if (ps != null)
                {
                    ps.gameObject.SetActive(true);
                    ps.Play();
                    yield return new WaitForSeconds(oj.bwu);
                    if (callback != null)
                    {
                        callback();
                        callback = null;
                    }
                    // A looping system keeps this loop waiting until something stops the system or
                    // the coroutine.
                    while (ps.isPlaying)
                    {
                        yield return null;
                    }
                    ps.gameObject.SetActive(false);
                }
            }
            // The handle is cleared before the last callback runs, so the callback may start a new
            // sequence.
            this._curAniCor = null;
            if (callback != null)
            {
                callback();
            }
        }

        Coroutine _curAniCor;


        /// <summary>
        /// Turns off the animator first, then deactivates its object.
        /// </summary>
        private void HideCoin3D()
        {
            if (m_Coin3DAni != null)
            {
                for (int i = 0; i < m_Coin3DAni.Length; i++)
                {
                    if (m_Coin3DAni[i].enabled)
                    {
                        m_Coin3DAni[i].enabled = false;
                    }
                    m_Coin3DAni[i].gameObject.SetActive(false);
                }
            }
        }
        internal void StopWinFireworks()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.Stop();
                m_WinYanhuaPS.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Restarts the state on layer 1 at normalized time 0, so a repeated call plays again from
        /// the beginning. Invalid indices are ignored.
        /// </summary>
        internal void PlayCoin3DAnimation(int index)
        {
            if (m_Coin3DAni != null && 0 <= index && index < m_Coin3DAni.Length)
            {
                m_Coin3DAni[index].gameObject.SetActive(true);
                m_Coin3DAni[index].enabled = true;
                m_Coin3DAni[index].Play("Coin3DRotation", 1, 0);
            }
        }


        /// <summary>
        /// Free-game timeline for one cell. The coin flies from the 3D coin at column * 3 + row to
        /// the column's ingot. The ingot grows and spins and its particles play, then a bag rises
        /// from the ingot, turns once, shrinks away, and the ingot returns to its rest scale. For
        /// column 2 and row 1 the coin starts at m_Coin3DAni[7] and ingot 2 is used.
        /// </summary>
        IEnumerator FreeGameWinCor(int column, int row)
        {
            int x = column;
            m_Fly3DCoinGO.transform.position = m_Coin3DAni[x * 3 + row].transform.position;
            m_Fly3DCoinGO.transform.rotation = m_Coin3DAni[x * 3 + row].transform.rotation;
            // The trail stays off during the first wait, so the jump to the start cell is not
            // drawn as a streak.
            m_Fly3DCoinGO.GetComponentInChildren<TrailRenderer>().enabled = false;
            yield return new WaitForSeconds(oj.bvf);
            m_Fly3DCoinGO.GetComponentInChildren<TrailRenderer>().enabled = true;
            m_Fly3DCoinGO.gameObject.SetActive(true);
            Vector3 worldPos = m_IngostGO[x].transform.position;
            _freegameCoinMoveTw = m_Fly3DCoinGO.transform.DOMove(worldPos, oj.bvg).OnComplete(() =>
            {
                m_Fly3DCoinGO.gameObject.SetActive(false);
                _freegameCoinMoveTw = null;
            });
            // Spins the coin about x from -90 to 270 degrees, five times. OnComplete clears the
            // handle only after all loops end.
            _freegameCoinTurnTw = DOTween.To(angle => m_Fly3DCoinGO.transform.rotation = Quaternion.Euler(new Vector3(angle, 0, 0)), -90, 270, oj.bvh).OnComplete(() => _freegameCoinTurnTw = null).SetLoops(5);
            yield return new WaitForSeconds(oj.bvg);
            // Waits only the coin's move time. The enlarged ingot then spins about z for oj.bvk
            // loops, and the particles start after the first loop while it keeps turning.
            m_IngostGO[x].transform.localScale = Vector3.one * oj.bwi[x];
            _freegameIngostTw = DOTween.To(angle => m_IngostGO[x].transform.rotation = Quaternion.Euler(new Vector3(-110, 0, angle)), 0, 360, oj.bvi).OnComplete(() =>
            {
                m_IngostGO[x].transform.rotation = Quaternion.Euler(new Vector3(-110, 0, 0));
                _freegameIngostTw = null;
            }).SetLoops(oj.bvk);
            yield return new WaitForSeconds(oj.bvi);
            if (x < m_FreegameIngostPS.Length && m_FreegameIngostPS[x] != null)
            {
                m_FreegameIngostPS[x].gameObject.SetActive(true);
                m_FreegameIngostPS[x].Play();
            }
            yield return new WaitForSeconds(oj.bvo);
            // The bag starts at the ingot at zero scale. It moves to the fixed world point (0, 1,
            // 27) with an InBack ease over oj.bvl and reaches full size within the first fifth of
            // that time.
            m_BigBagGO.transform.position = m_IngostGO[x].transform.position;
            m_BigBagGO.transform.rotation = Quaternion.Euler(new Vector3(-11, 0, 0));
            m_BigBagGO.transform.localScale = Vector3.zero;
            m_BigBagGO.SetActive(true);
            Vector3 bigbagwordpos = new Vector3(0, 1, 27);
            _freegameBBMoveTw = m_BigBagGO.transform.DOMove(bigbagwordpos, oj.bvl).SetEase(Ease.InBack).OnComplete(() =>
            {
                m_BigBagGO.transform.position = bigbagwordpos;
                _freegameBBMoveTw = null;
            });
            _freegameBBScaleTw = m_BigBagGO.transform.DOScale(1, oj.bvl / 5f).OnComplete(() =>
            {
                m_BigBagGO.transform.localScale = Vector3.one;
                _freegameBBScaleTw = null;
            });
            // Holds the bag in place for oj.bvj after it arrives, then turns it a full 360 degrees
            // about y.
            yield return new WaitForSeconds(oj.bvl);
            yield return new WaitForSeconds(oj.bvj);
            _freegameBBTurnTw = DOTween.To(angle => m_BigBagGO.transform.rotation = Quaternion.Euler(new Vector3(-11, angle, 0)), 0, 360, oj.bvm).OnComplete(() =>
            {
                m_BigBagGO.transform.rotation = Quaternion.Euler(new Vector3(-11, 0, 0));
                _freegameBBTurnTw = null;
            });
            yield return new WaitForSeconds(oj.bvm);
            _freegameBBScaleTw = m_BigBagGO.transform.DOScale(0, oj.bvn).OnComplete(() =>
            {
                m_BigBagGO.transform.localScale = Vector3.zero;
                m_BigBagGO.SetActive(false);
                _freegameBBScaleTw = null;
            });
            yield return new WaitForSeconds(oj.bvn);
            // Restores the ingot's rest scale and clears the handle. The particle system started
            // above is left to finish on its own.
            m_IngostGO[x].transform.localScale = Vector3.one * oj.bwh[x];
            _freeGameAniCor = null;
        }

        /// <summary>
        /// Hides the object, turns off its trail and places it at the start. After waits of oj.bvr
        /// and oj.bvq it moves to endPos over oj.bvs. The tween goes into the recharge field or the
        /// red-envelope list, so cancel paths can kill it.
        /// </summary>
        IEnumerator FlyCoinCor(GameObject coin, Vector3 startPos, Vector3 endPos, bool isRecharge, Action callback)
        {
            coin.gameObject.SetActive(false);
            coin.GetComponent<TrailRenderer>().enabled = false;
            coin.transform.position = startPos;
            yield return new WaitForSeconds(oj.bvr);
            coin.gameObject.SetActive(true);
            coin.GetComponent<TrailRenderer>().enabled = true;
            yield return new WaitForSeconds(oj.bvq);
            var _reMoveTw = coin.transform.DOMove(endPos, oj.bvs);
            if (isRecharge)
            {
                _rechargeCoinMoveTw = _reMoveTw;
            }
            else
            {
                _redEnvelopeMoveTw.Add(_reMoveTw);
            }
            // Waits the tween's own duration instead of using OnComplete. Killing it afterwards
            // removes it from DOTween even if it has not quite finished.
            yield return new WaitForSeconds(oj.bvs);
            coin.SetActive(false);
            DOTween.Kill(_reMoveTw);
           
            if (isRecharge)
            {
                
            }
            else
            {
                _redEnvelopeMoveTw.Remove(_reMoveTw);
            }
            _reMoveTw = null;
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Passed as the recharge callback, so a finished flight leaves no handle for the next call
        /// to stop.
        /// </summary>
        private void OnRechargeCoinFinished()
        {
            _rechargeAniCor = null;
        }
        
        /// <summary>
        /// One slot per entry of the last positions array. Each slot is nulled by its own flight's
        /// callback.
        /// </summary>
        Coroutine[] _redEnvelopeAniCor;
        /// <summary>
        /// Each free-game tween field is nulled in its OnComplete or when it is killed, so a
        /// non-null field marks a tween that may still be running.
        /// </summary>
        Tweener _freegameCoinMoveTw, _freegameCoinTurnTw, _freegameIngostTw, _freegameBBMoveTw, _freegameBBScaleTw, _freegameBBTurnTw, _rechargeIngostTw;
        Coroutine _freeGameAniCor;
        Coroutine _rechargeAniCor;
        Tweener _rechargeCoinMoveTw;

        /// <summary>
        /// Stops and kills the previous recharge flight before it checks the arguments, so an
        /// out-of-range call still cancels a running flight. Valid cells are columns 0 to 4 and
        /// rows 0 to 2. Column 4 with row 2 starts at m_Coin3DAni[14] and ends at ingot 4.
        /// </summary>
        internal void PlayRechargeCoin(int column, int row)
        {
            if (_rechargeAniCor != null)
            {
                StopCoroutine(_rechargeAniCor);
            }
            if (_rechargeCoinMoveTw != null)
            {
                _rechargeCoinMoveTw.Kill();
            }
            if (_rechargeIngostTw != null)
            {
                DOTween.Kill(_rechargeIngostTw);
            }
            if (column < 0 || column > 4 || row < 0 || row > 2)
            {
                return;
            }
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_FLOCK));
            Vector3 startpos = m_Coin3DAni[column * 3 + row].transform.position;
            Vector3 endpos = m_IngostGO[column].transform.position;
            _rechargeAniCor = StartCoroutine(FlyCoinCor(m_CoinRechargeGo, startpos, endpos, true, OnRechargeCoinFinished));
        }
        /// <summary>
        /// Shows and plays the overlay and sets its tint each call. A repeated call restarts it
        /// with the new color.
        /// </summary>
        internal void PlayScrollLight(int index, Color color)
        {
            if (m_ScrollLightAni == null)
            {
                return;
            }
            if (index < 0 || m_ScrollLightAni.Length <= index)
            {
                return;
            }
            m_ScrollLightAni[index].gameObject.SetActive(true);
            m_ScrollLightAni[index].Play_FromAToBToBTransform(true);
            m_ScrollLightAni[index].transform.GetComponent<Image>().color = color;
        }
        internal void StopWinCoins()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Cancels every sequence this class tracks: coroutines are stopped, tweens killed and
        /// their handles nulled. It then hides the particle, coin, bag and cell objects.
        /// m_LianhuaAni is not touched here.
        /// </summary>
        internal void StopAll()
        {
            if (_curAniCor != null)
            {
                StopCoroutine(_curAniCor);
            }
            if (m_ScrollAni != null)
            {
                for (int i = 0; i < m_ScrollAni.Length; i++)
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
                for (int i = 0; i < m_ScrollLightAni.Length; i++)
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
                _freegameCoinMoveTw.Kill();
                _freegameCoinMoveTw = null;
            }
            if (_freegameCoinTurnTw != null)
            {
                _freegameCoinTurnTw.Kill();
                _freegameCoinTurnTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill();
                _freegameIngostTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill();
                _freegameIngostTw = null;
            }
            if (_freegameBBMoveTw != null)
            {
                _freegameBBMoveTw.Kill();
                _freegameBBMoveTw = null;
            }
            if (_freegameBBScaleTw != null)
            {
                _freegameBBScaleTw.Kill();
                _freegameBBScaleTw = null;
            }
            if (_freegameBBTurnTw != null)
            {
                _freegameBBTurnTw.Kill();
                _freegameBBTurnTw = null;
            }
            if (m_FreegameIngostPS != null)
            {
                for (int i = 0; i < m_FreegameIngostPS.Length; i++)
                {
                    if (m_FreegameIngostPS[i] != null)
                    {
                        m_FreegameIngostPS[i].Stop();
                        m_FreegameIngostPS[i].gameObject.SetActive(false);
                    }
                }
            }
            if (m_BigBagGO != null)
            {
                m_BigBagGO.SetActive(false);
            }
            if (m_Fly3DCoinGO != null)
            {
                m_Fly3DCoinGO.SetActive(false);
            }
            if (_rechargeAniCor != null)
            {
                StopCoroutine(_rechargeAniCor);
                _rechargeAniCor = null;
            }
            if (_redEnvelopeAniCor != null)
            {
                for (int i = 0; i < _redEnvelopeAniCor.Length; i++)
                {
                    if (_redEnvelopeAniCor[i] != null)
                        StopCoroutine(_redEnvelopeAniCor[i]);
                }
                _redEnvelopeAniCor = null;
            }
            if (_rechargeCoinMoveTw != null)
            {
                _rechargeCoinMoveTw.Kill();
                _rechargeCoinMoveTw = null;
            }
            if (_redEnvelopeMoveTw != null)
            {
                for (int i = 0; i < _redEnvelopeMoveTw.Count; i++)
                {
                    if (_redEnvelopeMoveTw[i] != null)
                    {
                        _redEnvelopeMoveTw[i].Kill();
                    }
                }
                _redEnvelopeMoveTw.Clear();
            }
            if (_rechargeIngostTw != null)
            {
                DOTween.Kill(_rechargeIngostTw);
                _rechargeIngostTw = null;
            }
            if(m_CoinRechargeGo)
                m_CoinRechargeGo.gameObject.SetActive(false);
            if (m_CoinRedEnvelopeGo != null)
            {
                for (int i = 0; i < m_CoinRedEnvelopeGo.Length; i++)
                {
                    m_CoinRedEnvelopeGo[i].gameObject.SetActive(false);
                }
            }
            HideCoin3D();
            // oj.bwh is indexed with the same i, so it needs at least as many entries as
            // m_IngostGO.
            if (m_IngostGO != null)
            {
                for (int i = 0; i < m_IngostGO.Length; i++)
                {
                    if (m_IngostGO[i] != null)
                    {
                        m_IngostGO[i].transform.rotation = Quaternion.Euler(new Vector3(-110, 0, 0));
                        m_IngostGO[i].transform.localScale = Vector3.one * oj.bwh[i];
                    }
                }
            }
        }
        internal void PlayWinFireworks()
        {
            if (m_WinYanhuaPS != null)
            {
                m_WinYanhuaPS.gameObject.SetActive(true);
                m_WinYanhuaPS.Play();
            }
        }


        /// <summary>
        /// Does not stop an earlier sequence. The field then refers only to the newest coroutine.
        /// </summary>
        void PlayAniAndParticle(UISpriteAnimation ani, ParticleSystem ps, Action callback)
        {
            _curAniCor = StartCoroutine(PlayAniAndParticleCor(ani, ps, callback));
        }
        internal void StopScrollLight(int index)
        {
            if (m_ScrollLightAni == null)
            {
                return;
            }
            if (index < 0 || m_ScrollLightAni.Length <= index)
            {
                return;
            }
            if (m_ScrollLightAni[index].IsPlaying)
            {
                m_ScrollLightAni[index].Stop();
            }
            m_ScrollLightAni[index].gameObject.SetActive(false);
        }
        /// <summary>
        /// Accepts columns 0 to 5 and rows 0 to 3. It tears down any running free-game sequence,
        /// puts every ingot back to its rest pose, and then starts the timeline. For column 1 and
        /// row 2 the coin starts at m_Coin3DAni[5]. Any exception raised while starting the
        /// coroutine is logged instead of thrown.
        /// </summary>
        internal void PlayFreeGameWin(int column, int row)
        {
            if (column < 0 || column > 5)
            {
                return;
            }
            if (row < 0 || row > 3)
            {
                return;
            }
            if (_freeGameAniCor != null)
            {
                StopCoroutine(_freeGameAniCor);
                _freeGameAniCor = null;
            }
            if (_freegameCoinMoveTw != null)
            {
                _freegameCoinMoveTw.Kill();
                _freegameCoinMoveTw = null;
            }
            if (_freegameCoinTurnTw != null)
            {
                _freegameCoinTurnTw.Kill();
                _freegameCoinTurnTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill();
                _freegameIngostTw = null;
            }
            if (_freegameIngostTw != null)
            {
                _freegameIngostTw.Kill();
                _freegameIngostTw = null;
            }
            if (_freegameBBMoveTw != null)
            {
                _freegameBBMoveTw.Kill();
                _freegameBBMoveTw = null;
            }
            if (_freegameBBScaleTw != null)
            {
                _freegameBBScaleTw.Kill();
                _freegameBBScaleTw = null;
            }
            if (_freegameBBTurnTw != null)
            {
                _freegameBBTurnTw.Kill();
                _freegameBBTurnTw = null;
            }
            if (m_FreegameIngostPS != null)
            {
                for (int i = 0; i < m_FreegameIngostPS.Length; i++)
                {
                    if (m_FreegameIngostPS[i] != null)
                    {
                        m_FreegameIngostPS[i].Stop();
                        m_FreegameIngostPS[i].gameObject.SetActive(false);
                    }
                }
            }
            if (m_BigBagGO != null)
            {
                m_BigBagGO.SetActive(false);
            }
            if (m_Fly3DCoinGO != null)
            {
                m_Fly3DCoinGO.SetActive(false);
            }
            if (m_BigBagGO != null)
            {
                m_BigBagGO.SetActive(false);
            }
            if (m_Fly3DCoinGO != null)
            {
                m_Fly3DCoinGO.SetActive(false);
            }
            if (m_IngostGO != null)
            {
                for (int i = 0; i < m_IngostGO.Length; i++)
                {
                    if (m_IngostGO[i] != null)
                    {
                        m_IngostGO[i].transform.rotation = Quaternion.Euler(new Vector3(-110, 0, 0));
                        m_IngostGO[i].transform.localScale = Vector3.one * oj.bwh[i];
                    }
                }
            }

            try
            {
                _freeGameAniCor = StartCoroutine(FreeGameWinCor(column, row));
            }
            catch (Exception e)
            {
                Debug.Log("Play free game win error!!!! " + e.Message);
            }
        }
        /// <summary>
        /// Stopping leaves the object active. Starting sets 60 FPS, then activates and plays it.
        /// </summary>
        internal void PlayLianhua(bool stop = false)
        {
            if (m_LianhuaAni != null)
            {
                if (stop)
                {
                    m_LianhuaAni.Stop();
                }
                else
                {
                    m_LianhuaAni.FPS = 60;
                    m_LianhuaAni.gameObject.SetActive(true);
                    m_LianhuaAni.Play_FromAToBToBTransform(true);
                }
            }
        }
        /// <summary>
        /// Each entry of positions is {column, row}. Previous flights are cancelled first, and a
        /// null array starts nothing. For {{1, 2}, {3, 0}}, flights start from the parents of cells
        /// 5 and 9 and use coin objects 0 and 1.
        /// </summary>
        internal void PlayRedEnvelopeFly(int[][] positions)
        {
            if (_redEnvelopeAniCor != null)
            {
                for (int i = 0; i < _redEnvelopeAniCor.Length; i++)
                {
                    if (_redEnvelopeAniCor[i] != null)
                        StopCoroutine(_redEnvelopeAniCor[i]);
                }
                _redEnvelopeAniCor = null;
            }
            if (_redEnvelopeMoveTw != null)
            {
                for (int i = 0; i < _redEnvelopeMoveTw.Count; i++)
                {
                    if (_redEnvelopeMoveTw[i] != null)
                    {
                        _redEnvelopeMoveTw[i].Kill();
                    }
                }
                _redEnvelopeMoveTw.Clear();
            }
            if (_rechargeIngostTw != null)
            {
                DOTween.Kill(_rechargeIngostTw);
            }

            if (positions != null)
            {
                _redEnvelopeAniCor = new Coroutine[positions.Length];
                for (int i = 0; i < positions.Length; i++)
                {
                    // An entry that throws here, for example a short inner array or more entries
                    // than coin objects, is skipped, and the later entries still start.
                    try
                    {
                        // The copied index lets each callback clear its own slot instead of the
                        // loop's final value.
                        int index = i;
                        Vector3 startpos = m_ScrollAni[positions[index][0] * 3 + positions[index][1]].transform.parent.position;
                        Vector3 endpos =m_RedBagFlyToHeadTF.position;
                        endpos.z = startpos.z;
                        _redEnvelopeAniCor[index] = StartCoroutine(FlyCoinCor(m_CoinRedEnvelopeGo[index], startpos, endpos, false, () =>
                        {
                            _redEnvelopeAniCor[index] = null;
                        }));
                    }
                    catch (Exception) { }
                }
            }
        }
        internal void PlayWinCoins()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }

        #endregion
    }
}

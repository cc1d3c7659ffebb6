/*
 * Drives the frame, light, particle and tween animations of a slot-reel grid whose cells sit in
 * m_ScrollAni, indexed as column * 3 + row. PlayAni_ScrollAni fills one cell with a frame set and
 * background chosen by symbol type. Other calls toggle cell lights, win particles and a lotus
 * animation. Three fly sequences each run as a coroutine that starts DOTween tweens and keeps
 * their handles in fields: a recharge coin flies to an ingot, red envelopes fly to a head target,
 * and in free games a 3D coin flies to an ingot that then plays. Each starter stops its own
 * earlier coroutine and kills its earlier tweens before it begins. EndTween stops every coroutine
 * and tween kept here and hides the cells, lights and fly objects, so it can reset the board
 * between spins.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace CyroZo
{
    /// <summary>
    /// Five dragon game frame animation
    /// </summary>
    internal sealed class UICyroZoFrameAnimation : MonoBehaviour
    {
        //Scroll symbol animation type
        internal enum AniType
        {
            Bird = 0,
            Lion = 1,
            Tortoise = 2,
            Fish = 3,
            RedBag = 4,
            Dragon = 5,
            Coin = 6,
        }

        //Light color type
        internal enum ColorType
        {
            yellow = 0,
            blue = 1,
            green = 2,
            teal = 3,
            purple = 4,
            coin = 5,
        }

        [Header("Scroll")]
        [SerializeField]
        UISpriteAnimationPro[] m_ScrollAni;
        [SerializeField]
        UISpriteAnimation[] m_ScrollLightAni;
        [SerializeField]
        Sprite[] m_BirdAniSpts;
        [SerializeField]
        Sprite[] m_LionAniSpts;
        [SerializeField]
        Sprite[] m_TortoiseSpt;
        [SerializeField]
        Sprite[] m_FishAniSpst;
        [SerializeField]
        Sprite[] m_RedBagAnSpt;
        [SerializeField]
        Sprite[] m_SlotBgicSpt;
        [SerializeField]
        Sprite[] m_CoinTurnSpt;
        [SerializeField]
        Sprite[] m_DragonIconWildSpt;
        [SerializeField]
        Sprite[] m_DragonIconWhiteSpt;
        [SerializeField]
        Sprite[] m_DragonIconRedSpt;
        [SerializeField]
        Sprite[] m_DragonIconBlackSpt;
        [SerializeField]
        Sprite[] m_DragonIconBlueSpt;
        [SerializeField]
        Sprite[] m_DragonIconYellowSpt;
        [SerializeField]
        GameObject m_CoinRechargeGo;
        [SerializeField]
        GameObject[] m_CoinRedEnvelopeGo;

        [Header("Coin special")]
        [SerializeField]
        GameObject m_CoinSpecialMaskGo;

        [Header("Win particle")]
        [SerializeField]
        ParticleSystem m_WinJinbiPS;

        [Header("Free game")]
        [SerializeField]
        UISpriteAnimation[] m_IngostGO;
        [SerializeField]
        GameObject m_Fly3DCoinGO;
        [SerializeField]
        GameObject m_BigBagGO;
        [SerializeField]
        ParticleSystem[] m_FreegameIngostPS;
        [SerializeField]
        UISpriteAnimation m_LianhuaAni;
        [SerializeField]
        Transform m_RedBagFlyToHeadTF;

        //Current animation cor
        Coroutine _curAniCor;

        Vector2 _birdAnchorPostion = Vector2.zero;
        Vector2 _fishAnchorPostion = Vector2.zero;
        Vector3 _dragonAnchorPostion = Vector2.zero;
        Vector2 _otherAnchorPostion = Vector2.zero;
        Vector2 _bothAnchorPivot = Vector2.zero;

        //End all tween
        internal void EndTween()
        {
            // Stopping this coroutine also stops any completion callback that _PlayAni_Spriteani
            // has not yet invoked.
            if (_curAniCor != null) StopCoroutine(_curAniCor);

            if (m_ScrollAni != null)
            {
                for (int i = 0; i < m_ScrollAni.Length; i++)
                {
                    if (m_ScrollAni[i].IsPlaying)
                    {
                        m_ScrollAni[i].Stop();
                    }
                    // Hiding the parent hides both the background Image and the frames;
                    // PlayAni_ScrollAni turns it on again.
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


            if (_freeGameAniCor != null)
            {
                StopCoroutine(_freeGameAniCor);
                _freeGameAniCor = null;
            }

            if (_freegameCoinMoveTw != null)
            {
                // Kill(false) stops the tween without completing it, so OnComplete handlers such
                // as the one that hides the free-game coin and clears its field do not run; that
                // is why each field is set to null here by hand.
                _freegameCoinMoveTw.Kill(false);
                _freegameCoinMoveTw = null;
            }

            if (_freegameCoinTurnTw != null)
            {
                _freegameCoinTurnTw.Kill(false);
                _freegameCoinTurnTw = null;
            }

            if (_freegameCoinScaleTw != null)
            {
                _freegameCoinScaleTw.Kill(false);
                _freegameCoinScaleTw = null;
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
                    {
                        StopCoroutine(_redEnvelopeAniCor[i]);
                    }
                }
                // Dropping the array lets PlayAni_RedEnvelopeAction build a fresh one sized to its
                // next input.
                _redEnvelopeAniCor = null;
            }
            if (_rechargeCoinMoveTw != null)
            {
                _rechargeCoinMoveTw.Kill(false);
                _rechargeCoinMoveTw = null;
            }
            if (_redEnvelopeMoveTw != null)
            {
                for (int i = 0; i < _redEnvelopeMoveTw.Count; i++)
                {
                    if (_redEnvelopeMoveTw[i] != null)
                    {
                        _redEnvelopeMoveTw[i].Kill(false);
                    }
                }
                // The list is cleared rather than replaced, because _CoinFlyAni adds to and
                // removes from this same instance.
                _redEnvelopeMoveTw.Clear();
            }
            if (_rechargeIngostTw != null)
            {
                _rechargeIngostTw.Kill(false);
                _rechargeIngostTw = null;
            }
            if (m_CoinRechargeGo)
            {
                m_CoinRechargeGo.gameObject.SetActive(false);
            }

            if (m_CoinRedEnvelopeGo != null)
            {
                for (int i = 0; i < m_CoinRedEnvelopeGo.Length; i++)
                {
                    m_CoinRedEnvelopeGo[i].gameObject.SetActive(false);
                }
            }

            if (m_IngostGO != null)
            {
                for (int i = 0; i < m_IngostGO.Length; i++)
                {
                    if (m_IngostGO[i] != null)
                    {
                        m_IngostGO[i].Stop();
                    }
                }
            }

            // The mask is the one PlayAni_CoinSpecial shows.
            m_CoinSpecialMaskGo.SetActive(false);
        }

        //Finish recharge animation
        private void _Finish_RechargeAnimation()
        {
            // Passed to _CoinFlyAni as the recharge callback, so once the flight ends the field no
            // longer refers to a finished coroutine.
            _rechargeAniCor = null;
        }

        #region Scroll
        //Play scroll symbol animation
        internal bool PlayAni_ScrollAni(int slot, AniType type)
        {
            // Returns true only when the cell was found, frames were loaded and playback started;
            // on every false return after the range check passes, the cell except the default case
            // ends up hidden.
            if (m_ScrollAni == null)
            {
                return false;
            }

            if (0 <= slot && slot < m_ScrollAni.Length)
            {
                // The cell is shown before the symbol is resolved and hidden again at the end if
                // no frames were found.
                m_ScrollAni[slot].transform.parent.gameObject.SetActive(true);
                Sprite[] frames = null;
                Sprite bgSprite = null;
                // Default rate 40 fps; coins drop to 10 and dragons to 20, and only dragons with a
                // known color play back and forth.
                int fps = 40;
                bool yoyo = false;
                // Enum values outside the listed symbols fall to the default case and return
                // false.
                switch (type)
                {
                    case AniType.Bird:
                        frames = m_BirdAniSpts;
                        bgSprite = m_SlotBgicSpt[2];
                        break;
                    case AniType.Lion:
                        frames = m_LionAniSpts;
                        bgSprite = m_SlotBgicSpt[2];
                        break;
                    case AniType.Tortoise:
                        frames = m_TortoiseSpt;
                        bgSprite = m_SlotBgicSpt[4];
                        break;
                    case AniType.Fish:
                        frames = m_FishAniSpst;
                        bgSprite = m_SlotBgicSpt[3];
                        break;
                    case AniType.RedBag:
                        frames = m_RedBagAnSpt;
                        bgSprite = m_SlotBgicSpt[3];
                        break;
                    case AniType.Coin:
                        frames = m_CoinTurnSpt;
                        bgSprite = m_SlotBgicSpt[2];
                        fps = 10;
                        break;
                    case AniType.Dragon:
                        // The dragon color comes from the root UI; a null or empty color plays the
                        // wild dragon frames.
                        string dragonColor = UICyroZoRoot.GetInstance().GetDragonColor();
                        if (string.IsNullOrEmpty(dragonColor))
                        {
                            frames = m_DragonIconWildSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else if (dragonColor.CompareTo(oj.bvb[0]) == 0)
                        {
                            frames = m_DragonIconWhiteSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else if (dragonColor.CompareTo(oj.bvb[1]) == 0)
                        {
                            frames = m_DragonIconRedSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else if (dragonColor.CompareTo(oj.bvb[2]) == 0)
                        {
                            frames = m_DragonIconBlackSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else if (dragonColor.CompareTo(oj.bvb[3]) == 0)
                        {
                            frames = m_DragonIconBlueSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else if (dragonColor.CompareTo(oj.bvb[4]) == 0)
                        {
                            frames = m_DragonIconYellowSpt;
                            bgSprite = m_SlotBgicSpt[0];
                            yoyo = true;
                        }
                        else
                        {
                            // An unmatched color leaves frames null, which makes the cell hide and
                            // the method return false below.
                            frames = null;
                            bgSprite = null;
                        }
                        fps = 20;
                        break;
                    default:
                        return false;
                }

                // The background is set even when it is null, just before the cell is hidden.
                m_ScrollAni[slot].transform.parent.GetComponent<Image>().sprite = bgSprite;
                if (frames != null && frames.Length > 0)
                {
                    // A new list replaces the previous symbol's frames instead of appending to
                    // them.
                    m_ScrollAni[slot].SpriteFrames = new List<Sprite>();
                    m_ScrollAni[slot].FPS = fps;
                    for (int i = 0; i < frames.Length; i++)
                    {
                        m_ScrollAni[slot].SpriteFrames.Add(frames[i]);
                    }
                    m_ScrollAni[slot].Play_FromAToBToBTransform(true);
                    m_ScrollAni[slot].Loop = true;
                    m_ScrollAni[slot].Yoyo = yoyo;
                    return true;
                }
                m_ScrollAni[slot].transform.parent.gameObject.SetActive(false);
                return false;
            }
            return false;
        }

        //Play special coin animation
        internal void PlayAni_CoinSpecial(int[] slots)
        {
            // The mask is shown once, then each slot plays the coin symbol at 10 fps; slots
            // outside m_ScrollAni are skipped by the range check in PlayAni_ScrollAni.
            m_CoinSpecialMaskGo.SetActive(true);
            for (int i = 0; i < slots.Length; i++)
            {
                PlayAni_ScrollAni(slots[i], AniType.Coin);
            }
        }

        //Start spriteAni coroutine
        private void _StartAni_Spriteani(UISpriteAnimation spriteAni, ParticleSystem ps, System.Action completedFunc)
        {
            // Stored in _curAniCor so EndTween can stop the sequence.
            _curAniCor = StartCoroutine(_PlayAni_Spriteani(spriteAni, ps, completedFunc));
        }

        //Enumerator spriteAni
        private IEnumerator _PlayAni_Spriteani(UISpriteAnimation spriteAni, ParticleSystem ps, System.Action completedFunc)
        {
            // completedFunc runs at most once. With both animator and particles it fires oj.bwu
            // after the particles start, while they still play, and is then cleared so the last
            // line skips it. Without particles it fires at the end, after the oj.bwt wait. With a
            // null animator it fires at once.
            if (spriteAni != null)
            {
                spriteAni.Play_FromAToBToBTransform(true);
                yield return new WaitForSeconds(oj.bwt);

                if (ps != null)
                {
                    ps.gameObject.SetActive(true);
                    ps.Play();
                    yield return new WaitForSeconds(oj.bwu);
                    if (completedFunc != null)
                    {
                        completedFunc();
                        completedFunc = null;
                    }
                    // Waits frame by frame until the particle system stops by itself, then hides
                    // it.
                    while (ps.isPlaying)
                    {
                        yield return null;
                    }
                    ps.gameObject.SetActive(false);
                }
            }
            _curAniCor = null;
            if (completedFunc != null) completedFunc();
        }

        //ani light
        internal void PlayAni_ScrollLightAni(int slot, Color color)
        {
            if (m_ScrollLightAni == null)
            {
                return;
            }

            // Slots outside the light array are ignored with no effect.
            if (slot < 0 || m_ScrollLightAni.Length <= slot)
            {
                //Play ani fail
                return;
            }
            m_ScrollLightAni[slot].gameObject.SetActive(true);
            m_ScrollLightAni[slot].Play_FromAToBToBTransform(true);
            // The color is applied after playback starts; the animator's frames are tinted by this
            // Image color.
            m_ScrollLightAni[slot].transform.GetComponent<Image>().color = color;
        }

        //Stop light ani
        internal void StopAni_ScrollLightAni(int slot)
        {
            if (m_ScrollLightAni == null)
            {
                return;
            }

            if (slot < 0 || m_ScrollLightAni.Length <= slot)
            {
                //Play ani fail
                return;
            }

            if (m_ScrollLightAni[slot].IsPlaying)
            {
                m_ScrollLightAni[slot].Stop();
            }
            m_ScrollLightAni[slot].gameObject.SetActive(false);
        }

        //Play win effect
        internal void PlayAni_WinJinbi()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.gameObject.SetActive(true);
                m_WinJinbiPS.Play();
            }
        }

        //End win effect
        internal void EndAni_WinJinbi()
        {
            if (m_WinJinbiPS != null)
            {
                m_WinJinbiPS.Stop();
                m_WinJinbiPS.gameObject.SetActive(false);
            }
        }

        //Play or end lotus animation
        internal void PlayAni_Lianhua(bool isEnd = false)
        {
            if (m_LianhuaAni != null)
            {
                // Ending only stops playback; the object keeps its active state, while starting
                // always activates it at 60 fps.
                if (isEnd)
                {
                    m_LianhuaAni.Stop();
                }
                else
                {
                    m_LianhuaAni.FPS = 60f;
                    m_LianhuaAni.gameObject.SetActive(true);
                    m_LianhuaAni.Play_FromAToBToBTransform(true);
                }
            }
        }
        #endregion

        #region Recharge
        #region Recharge to status light animation
        //Play ani for recharge.
        internal void PlayAni_StatusLightAniForRecharge(int type_x, int type_y)
        {
            // The previous recharge flight is cancelled before the range check, so even rejected
            // coordinates stop a running flight.
            if (_rechargeAniCor != null)
            {
                StopCoroutine(_rechargeAniCor);
            }

            if (_rechargeCoinMoveTw != null)
            {
                _rechargeCoinMoveTw.Kill(false);
            }

            if (_rechargeIngostTw != null)
            {
                _rechargeIngostTw.Kill(false);
            }

            // Accepts five columns (0 to 4) and three rows (0 to 2), matching the column * 3 + row
            // layout of cells 0 to 14.
            if (type_x < 0 || type_x > 4 || type_y < 0 || type_y > 2)
            {
                return;
            }

            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_FLOCK);

            // Example: type_x 2, type_y 1 gives cell 2 * 3 + 1 = 7. Both ends move 150 units along
            // -z so the coin is drawn in front of the cells.
            Vector3 startV = m_ScrollAni[type_x * 3 + type_y].transform.position + new Vector3(0, 0, -150f);
            // The coin ends at the ingot of the same column.
            Vector3 endV = m_IngostGO[type_x].transform.position + new Vector3(0, 0, -150f);
            _rechargeAniCor = StartCoroutine(_CoinFlyAni(m_CoinRechargeGo, startV, endV, true, _Finish_RechargeAnimation));
        }
        #endregion

        #region Recharge to others bag animation
        //Recharge ani cor
        Coroutine _rechargeAniCor;

        //Red envelop ani cor
        Coroutine[] _redEnvelopeAniCor = null;


        //Recharge coin move tween
        Tweener _rechargeCoinMoveTw;

        //Red envelop move tween list.
        List<Tweener> _redEnvelopeMoveTw = new List<Tweener>();

        //Recharge ingot tween
        Tweener _rechargeIngostTw;
        #endregion

        //End red envelop ani
        internal void EndAni_RedEnvelopeAnimation()
        {
        }

        internal void OnAniReset()
        {
        }

        //Coin fly animation
        private IEnumerator _CoinFlyAni(GameObject coinGo, Vector3 startV, Vector3 endV, bool isRecharge, System.Action callback)
        {
            // The trail is off while the coin jumps to its start point, so no streak is drawn from
            // its old position; the coin needs a TrailRenderer on its own object.
            coinGo.gameObject.SetActive(false);
            coinGo.GetComponent<TrailRenderer>().enabled = false;
            coinGo.transform.position = startV;
            // Sequence: hidden for oj.bvr, shown with trail for oj.bvq, then moved over oj.bvs.
            yield return new WaitForSeconds(oj.bvr);

            coinGo.gameObject.SetActive(true);
            coinGo.GetComponent<TrailRenderer>().enabled = true;
            yield return new WaitForSeconds(oj.bvq);

            // The handle is stored before the wait so EndTween or a restart can kill the coin
            // mid-flight.
            Tweener moveTw = coinGo.transform.DOMove(endV, oj.bvs, false);
            if (isRecharge)
            {
                _rechargeCoinMoveTw = moveTw;
            }
            else
            {
                _redEnvelopeMoveTw.Add(moveTw);
            }
            // The wait equals the tween duration, so the coin is hidden on arrival and the kill
            // only removes a tween that is already done.
            yield return new WaitForSeconds(oj.bvs);

            coinGo.SetActive(false);
            moveTw.Kill(false);
            if (!isRecharge)
            {
                _redEnvelopeMoveTw.Remove(moveTw);
            }
            // The callback runs only when the flight completes; a stopped coroutine never reaches
            // it.
            if (callback != null) callback();
        }

        //Play red envelope Animation
        internal void PlayAni_RedEnvelopeAction(int[][] fTypes)
        {
            // Earlier envelope flights are stopped and their tweens killed before new ones start,
            // so no coin keeps flying from a previous call.
            if (_redEnvelopeAniCor != null)
            {
                for (int i = 0; i < _redEnvelopeAniCor.Length; i++)
                {
                    if (_redEnvelopeAniCor[i] != null)
                    {
                        StopCoroutine(_redEnvelopeAniCor[i]);
                    }
                }
                _redEnvelopeAniCor = null;
            }

            if (_redEnvelopeMoveTw != null)
            {
                for (int i = 0; i < _redEnvelopeMoveTw.Count; i++)
                {
                    if (_redEnvelopeMoveTw[i] != null)
                    {
                        _redEnvelopeMoveTw[i].Kill(false);
                    }
                }
                _redEnvelopeMoveTw.Clear();
            }

            if (_rechargeIngostTw != null)
            {
                _rechargeIngostTw.Kill(false);
            }

            // A null input only cancels; each entry is a [column, row] pair.
            if (fTypes != null)
            {
                _redEnvelopeAniCor = new Coroutine[fTypes.Length];
                for (int i = 0; i < fTypes.Length; i++)
                {
                    try
                    {
                        // A copy of i is captured so each callback clears its own array element,
                        // not the last value of the loop counter.
                        int index = i;
                        // Example: pair [1, 2] starts at the parent of cell 1 * 3 + 2 = 5.
                        var startV = m_ScrollAni[fTypes[index][0] * 3 + fTypes[index][1]].transform.parent.position;
                        var endV = m_RedBagFlyToHeadTF.position;
                        // The end point keeps the start depth, so the envelope moves only in the
                        // plane it starts in.
                        endV.z = startV.z;
                        _redEnvelopeAniCor[index] = StartCoroutine(_CoinFlyAni(m_CoinRedEnvelopeGo[index], startV, endV, false, () =>
                        {
                            _redEnvelopeAniCor[index] = null;
                        }));
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }
        #endregion

        #region Free game Animation
        //Free game cor
        Coroutine _freeGameAniCor;

        //Free game move tween
        Tweener _freegameCoinMoveTw;

        //Free game turn tween
        Tweener _freegameCoinTurnTw;

        //Free game scale tween
        Tweener _freegameCoinScaleTw;

        Tweener _freegameIngostTw;

        Tweener _freegameBBMoveTw;
        Tweener _freegameBBScaleTw;
        Tweener _freegameBBTurnTw;

        //Free game ingost
        internal void PlayAni_FreeGame(int x, int y)
        {
            // Only x from 0 to 5 and y from 0 to 3 go on; other values return before anything is
            // reset.
            if (x < 0 || x > 5)
            {
                return;
            }
            if (y < 0 || y > 3)
            {
                return;
            }

            // Everything a previous free-game run may still hold is torn down, as in EndTween, so
            // the new coin starts from a clean state.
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

            if (_freegameCoinScaleTw != null)
            {
                _freegameCoinScaleTw.Kill(false);
                _freegameCoinScaleTw = null;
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
                        m_IngostGO[i].Stop();
                    }
                }
            }

            try
            {
                _freeGameAniCor = StartCoroutine(_CoinsFlyToIngotAni(x, y));
            }
            catch (System.Exception ex)
            {
                // Start errors are logged instead of thrown to the caller.
                Debug.Log("Play free game win error!!!! " + ex.Message);
            }
        }

        //Coin flies to the ingot, then the ingot plays
        private IEnumerator _CoinsFlyToIngotAni(int x, int y)
        {
            // The coin starts at cell x * 3 + y, moved 150 units along -z to draw in front of the
            // reels.
            m_Fly3DCoinGO.transform.position = m_ScrollAni[x * 3 + y].transform.position + new Vector3(0f, 0f, -150f);
            m_Fly3DCoinGO.transform.rotation = m_ScrollAni[x + y].transform.rotation;
            // The trail is off during the jump to the start point and turned on only once the coin
            // is shown.
            m_Fly3DCoinGO.GetComponentInChildren<TrailRenderer>().enabled = false;
            yield return new WaitForSeconds(oj.bvf);

            m_Fly3DCoinGO.GetComponentInChildren<TrailRenderer>().enabled = true;
            m_Fly3DCoinGO.gameObject.SetActive(true);
            Vector3 endV = m_IngostGO[x].transform.position + new Vector3(0f, 0f, -150f);
            // The move ends at column x's ingot; on completion the coin hides and the field is
            // cleared.
            _freegameCoinMoveTw = m_Fly3DCoinGO.transform.DOMove(endV, oj.bvg, false).OnComplete(() =>
            {
                m_Fly3DCoinGO.gameObject.SetActive(false);
                _freegameCoinMoveTw = null;
            });
            // Each loop spins the coin from -90 to 270 degrees about X, one full turn, lasting
            // oj.bvh; with SetLoops(5) OnComplete fires after the fifth turn.
            _freegameCoinTurnTw = DOTween.To(angle =>
            {
                m_Fly3DCoinGO.transform.rotation = Quaternion.Euler(new Vector3(angle, 0f, 0f));
            }, -90f, 270f, oj.bvh).OnComplete(() =>
            {
                _freegameCoinTurnTw = null;
            }).SetLoops(5);
            // The scale is reset to 1 each run, then shrinks to 0.3 over oj.bvg, the same time as
            // the move, so the shrink ends on arrival.
            m_Fly3DCoinGO.transform.localScale = new Vector3(1f, 1f, 1f);
            _freegameCoinScaleTw = m_Fly3DCoinGO.transform.DOScale(0.3f, oj.bvg);
            // Waits out the flight before the ingot reacts.
            yield return new WaitForSeconds(oj.bvg);

            m_IngostGO[x].FPS = 60f;
            m_IngostGO[x].Play_FromAToBToBTransform(true);
            // The ingot plays for the sum of these six waits before it is stopped.
            yield return new WaitForSeconds(oj.bvi);
            yield return new WaitForSeconds(oj.bvo);
            yield return new WaitForSeconds(oj.bvl);
            yield return new WaitForSeconds(oj.bvj);
            yield return new WaitForSeconds(oj.bvm);
            yield return new WaitForSeconds(oj.bvn);

            m_IngostGO[x].Stop();
            // Cleared only when the sequence finishes, so a later PlayAni_FreeGame or EndTween
            // sees no running coroutine.
            _freeGameAniCor = null;
        }

        //End ingost particle.
        void _EndAni_IngosPS(int index)
        {
            // Returns early for a null array or an index outside it.
            if (m_IngostGO == null)
            {
                return;
            }

            if (index < 0 || m_IngostGO.Length <= index)
            {
                //Play ani fail
                return;
            }
        }
        #endregion
    }
}

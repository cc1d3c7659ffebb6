/*
 * Drives a seven-slot poker hand in Unity, where each slot has a face image, a mask image laid
 * over it, and a parent node that can be hidden. Init makes a fresh card record, stops any reveal
 * animation, and passes the server cards to GetPokerFromServer. That method fills the sprites
 * through SetHandCard and then masks or reveals slots according to how many cards arrived.
 * ShowCardAni2 deals cards one at a time as a coroutine. ShowHandCard and ShowLastThreeCard
 * uncover masked slots instantly or through the coroutine held in mCardAniCor. mCurHandCard
 * records the shown card values by slot so SelectWinCard can highlight the winning ones, and it is
 * created only in Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6Poker : MonoBehaviour
    {
        /// <summary>
        /// Parallel to mPokerMaskImg by slot index; loops run to mPokerHandImg.Length and index the
        /// mask array too, so it must be at least as long, and the fixed reveal orders address
        /// slots up to 6.
        /// </summary>
        [SerializeField] private Image[] mPokerHandImg;
        [SerializeField] private Image[] mPokerMaskImg;
        [SerializeField] private Image[] mPokerGrayImg;
        [SerializeField] private Image mLogoImg;
        [SerializeField] private Image mWinImg;
        [SerializeField] private Image mFulImg;
        [SerializeField] private Sprite mDefaultPokerImg;
        /// <summary>
        /// Picks how card values become sprites: CARD uses UIGame6Root.GetPokerSprite, the other
        /// type uses the sport-mode lookup with an optional colored overlay.
        /// </summary>
        [SerializeField] private UIGame6Root.PokerType mCurGameType;
        
        /// <summary>
        /// tween动画类
        /// </summary>
        private List<Animator> mTweenLst;
        
        /// <summary>
        /// 动画协程
        /// </summary>
        private Coroutine mCardAniCor;
        
        /// <summary>
        /// 当前的牌
        /// </summary>
        private List<int> mCurHandCard;
        
        // 是否是三张牌时候隐藏最后两张
        private bool mIsShouldHideThreeCard = true;
        
        // 手牌中的牌变灰的颜色
        Color colorCardGray = new Color(125f/255,125f/255,125f/255);
        
        /// <summary>
        /// Turns on the mask, set to the default back sprite, plus the face and slot node for every
        /// recorded card; does nothing while mCurHandCard is null.
        /// </summary>
        private void SetCardMask()
        {
            if (mCurHandCard != null)
            {
                for (int i = 0; i < mCurHandCard.Count; i++)
                {
                    mPokerMaskImg[i].gameObject.SetActive(true);
                    mPokerMaskImg[i].sprite = mDefaultPokerImg;
                    mPokerHandImg[i].gameObject.gameObject.SetActive(true);
                    mPokerHandImg[i].gameObject.transform.parent.gameObject.SetActive(true);
                }
            }
        }
        
        /// <summary>
        /// 盖住指定的牌
        /// </summary>
        private void HideHandCard(params int[] cardIndex)
        {
            // Every index must lie inside the mask array; GetPokerFromServer passes values from 0
            // to 6.
            for (int i = 0; i < cardIndex.Length; i++)
            {
                mPokerMaskImg[cardIndex[i]].gameObject.SetActive(true);
            }
        }
        
        /// <summary>
        /// Stops the running reveal coroutine so it cannot touch images after the object goes away,
        /// then drops the held references.
        /// </summary>
        private void OnDestroy()
        {
            mPokerHandImg = null;
            mDefaultPokerImg = null;
            mCurHandCard = null;
            mWinImg = null;
            mFulImg = null;
            if (mTweenLst != null)
            {
                mTweenLst.Clear();
                mTweenLst = null;
            }

            if (mCardAniCor != null)
            {
                StopCoroutine(mCardAniCor);
                mCardAniCor = null;
            }
        }

        /// <summary>
        /// 展示赢的牌
        /// </summary>
        public void ShowWinImg()
        {
            mWinImg.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// 展示葫芦
        /// </summary>
        public void ShowFulWin()
        {
            mFulImg.gameObject.SetActive(true);
        }

        /// <summary>
        /// 展示Logo
        /// </summary>
        public void ShowLogo(bool isShow)
        {
            // Showing the logo clears the hand: SetHandCard(null) leaves its counter at 0, so
            // every slot node is hidden. The win and full-house images are hidden whether or not
            // the logo is shown.
            mLogoImg.gameObject.SetActive(isShow);
            if (isShow)
            {   
                // 展示logo 清理手牌
                SetHandCard(null);
            }

            mWinImg.gameObject.SetActive(false);
            mFulImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// 动画展示牌
        /// </summary>
        /// <param name="cardIndex">展示哪些牌</param>
        IEnumerator ENShowHandCard(params int[] cardIndex)
        {
            // For each index, finds the child whose name is that number (for example "3") and
            // plays its "Card3" state from the start at double speed. It then waits, and leaves
            // the face shown and unmasked.
            Animator animator;
            for (int i = 0; i < cardIndex.Length; ++i)
            {
                // 通过名字获取动画，动画的名字与card资源一致
                animator = this.transform.Find(cardIndex[i] + string.Empty).GetComponent<Animator>();
                animator.enabled = true;
                animator.SetBool("HideCard", false);
                animator.Play("Card" + cardIndex[i], 0, 0);
                animator.speed = 2;
                // 加个tweenLst,管理下
                mTweenLst.Add(animator);
                
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARD_FLIPPING));
                
                // Scaled game time; each card in the list adds 0.6 s, so three cards take 1.8 s.
                yield return new WaitForSeconds(.6f);

                // 隐藏发牌动画
                animator.enabled = false;
                // The animator has just been disabled, so the face and mask are set back to zero
                // rotation by hand and the card lies flat whatever pose the flip left.
                mPokerHandImg[cardIndex[i]].gameObject.transform.localEulerAngles = Vector3.zero;
                mPokerMaskImg[cardIndex[i]].gameObject.transform.localEulerAngles = Vector3.zero;
                mPokerMaskImg[cardIndex[i]].gameObject.SetActive(false);
                mPokerHandImg[cardIndex[i]].gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 设置手牌展示哪些牌
        /// </summary>
        /// <param name="pokerIndex">对应牌的参数</param>
        public void SetHandCard(int[] pokerIndex)
        {
            // 特殊处理下，将所有牌都设置为白色
            SetAllCardWhite();
            
            // Declared outside the fill loop so the hide loop below starts right after the last
            // filled slot. With 5 cards i ends at 5 and slots 5 and 6 are hidden; with null it
            // stays 0 and every slot is hidden.
            int i = 0;
            if (pokerIndex != null)
            {
                for (i = 0; i < pokerIndex.Length; i++)
                {
                    // 手牌采用轮询的方式，如果牌数量较多，关闭没下标的节点
                    mPokerHandImg[i].transform.parent.gameObject.SetActive(true);

                    // Any type other than CARD takes the sport-mode branch, while ShowCardAni2
                    // checks for SPROT explicitly.
                    if (mCurGameType == UIGame6Root.PokerType.CARD)
                    {   
                        // DFD图集常规显示
                        Sprite sprite = UIGame6Root.GetPokerSprite(pokerIndex[i]);
                        // If no sprite is found the slot keeps whatever sprite it showed before.
                        if (sprite != null) mPokerHandImg[i].sprite = sprite;
                    }
                    else
                    {   
                        Sprite normalSprite, colorSprite;
                        Color color;
                        var waterData = UIGame6Root.GetInstance();
                        waterData.GetSportModeImage(pokerIndex[i], out normalSprite, out colorSprite, out color);

                        if (normalSprite != null)
                        {
                            // sprot图集特殊处理
                            mPokerHandImg[i].sprite = normalSprite;
                            // GetComponentsInChildren includes the face image itself first, so
                            // index 1 is the first Image below it, used as the colored overlay;
                            // the length check skips slots without one.
                            if (mPokerHandImg[i].GetComponentsInChildren<Image>().Length >= 2)
                            {
                                if (colorSprite != null)
                                {
                                    mPokerHandImg[i].GetComponentsInChildren<Image>()[1].enabled = true;
                                    mPokerHandImg[i].GetComponentsInChildren<Image>()[1].sprite = colorSprite;
                                    mPokerHandImg[i].GetComponentsInChildren<Image>()[1].color = color;
                                }
                                else
                                {
                                    mPokerHandImg[i].GetComponentsInChildren<Image>()[1].enabled = false;    
                                }   
                            }
                        }
                    }

                }

                // Replaces the record with a copy of the new values in slot order, which
                // SelectWinCard and ShowCardAni2 rely on. A null input leaves the old record in
                // place.
                mCurHandCard.Clear();
                for (int j = 0; j < pokerIndex.Length; j++)
                {
                    mCurHandCard.Add(pokerIndex[j]);
                }
            }

            // 轮询隐藏后置为false
            for (int j = i; j < mPokerHandImg.Length; j++)
            {
                mPokerHandImg[j].transform.parent.gameObject.SetActive(false);

                // Among the hidden slots, masks are cleared only on odd indices and slot 5. With 3
                // cards, j runs 3 to 6: masks 3 and 5 go off, and masks 4 and 6 keep their state.
                if (j % 2 != 0 || j == 5)
                {
                    mPokerMaskImg[j].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 从服务器获取要发的牌
        /// </summary>
        public void GetPokerFromServer(int[] serverPoker, bool isShow = true)
        {
            // The card count picks the layout. With 3, all masks go on and slots 0 and 2 are
            // revealed. With 5, 0 and 2 open at once, 1 and 3 stay covered, and 4 is revealed.
            // With 6, 0, 2 and 4 open and 5 is revealed. With 7, 0, 2, 4 and 5 open and other
            // masks keep their state. Any other count covers all seven.
            ShowLogo(false);
            SetHandCard(serverPoker);
            if (serverPoker != null)
            {
                if (serverPoker.Length == 3)
                {
                    HideHandCard(0, 1, 2, 3, 4, 5, 6);
                    // Each ShowHandCard call first stops the coroutine of the previous one, so in
                    // one layout only the last call can animate; the earlier ones pass false and
                    // finish instantly.
                    ShowHandCard(isShow, 0, 2);
                }
                else if (serverPoker.Length == 5)
                {
                    ShowHandCard(false, 0, 2);
                    HideHandCard(1, 3, 4, 5, 6);
                    ShowHandCard(isShow, 4);
                }
                else if (serverPoker.Length == 6)
                {
                    ShowHandCard(false, 0, 2, 4);
                    HideHandCard(1, 3, 5, 6);
                    ShowHandCard(isShow, 5);
                }
                else if (serverPoker.Length == 7)
                {
                    ShowHandCard(false, 0, 2, 4, 5);
                }
                else
                {
                    HideHandCard(0, 1, 2, 3, 4, 5, 6);
                }
            }
        }
        
        /// <summary>
        /// 动画展示牌
        /// </summary>
        /// <param name="pokers">要发的牌</param>
        public IEnumerator ShowCardAni2(int[] pokers, float speed = 1, Action action = null)
        {
            // Deals cards one per step, pausing 1/speed seconds each (speed 2 gives 0.5 s). Slots
            // 1 and 3 stay masked as face-down cards, and slots past pokers.Length are hidden.
            ShowLogo(false);

            SetAllCardWhite();

            for (int i = 0; i < mPokerHandImg.Length; i++)
            {
                if (i == 1 || i == 3)
                {
                    mPokerMaskImg[i].gameObject.SetActive(true);
                }
                else
                {
                    mPokerMaskImg[i].gameObject.SetActive(false);
                }
            }

            for (int i = pokers.Length; i < mPokerHandImg.Length; i++)
            {
                mPokerHandImg[i].transform.parent.gameObject.SetActive(false);
            }
            
            // Slots already in the record are not dealt again. With 3 recorded and 5 given, only
            // slots 3 and 4 animate, giving two pauses.
            int hadDealCount = mCurHandCard.Count;

            for (int i = hadDealCount; i < pokers.Length; i++)
            {
                mPokerHandImg[i].transform.parent.gameObject.SetActive(true);
                // A value of 0 is dealt face down: the slot is masked, the deal sound plays, and
                // the loop moves on after the usual pause.
                if (pokers[i] == 0)
                {
                    mPokerMaskImg[i].gameObject.SetActive(true);
                    SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARD_DEALER));
                    yield return new WaitForSeconds(1f / speed);
                    continue;
                }

                if (mCurGameType == UIGame6Root.PokerType.CARD)
                {
                    Sprite sprite = UIGame6Root.GetPokerSprite(pokers[i]);
                    // A missing sprite skips this reveal and its sound, but the pause below still
                    // runs, so timing stays the same.
                    if (sprite != null)
                    {
                        mPokerHandImg[i].sprite = sprite;
                        mPokerHandImg[i].gameObject.SetActive(true);
                        if (i == 1 || i == 3)
                        {
                            mPokerMaskImg[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            mPokerMaskImg[i].gameObject.SetActive(false);
                        }
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARD_DEALER));
                    }
                }
                else if (mCurGameType == UIGame6Root.PokerType.SPROT)
                {
                    Sprite normalSprite, colorSprite;
                    Color color;
                    var waterData = UIGame6Root.GetInstance();
                    waterData.GetSportModeImage(pokers[i], out normalSprite, out colorSprite, out color);

                    if (normalSprite != null)
                    {
                        // sprot图集特殊处理
                        mPokerHandImg[i].sprite = normalSprite;
                        mPokerHandImg[i].gameObject.SetActive(true);
                        if (mPokerHandImg[i].GetComponentsInChildren<Image>().Length >= 2)
                        {
                            if (colorSprite != null)
                            {
                                mPokerHandImg[i].GetComponentsInChildren<Image>()[1].enabled = true;
                                mPokerHandImg[i].GetComponentsInChildren<Image>()[1].sprite = colorSprite;
                                mPokerHandImg[i].GetComponentsInChildren<Image>()[1].color = color;
                            }
                            else
                            {
                                mPokerHandImg[i].GetComponentsInChildren<Image>()[1].enabled = false;    
                            }   
                        }
                        if (i == 1 || i == 3)
                        {
                            mPokerMaskImg[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            mPokerMaskImg[i].gameObject.SetActive(false);
                        }
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARD_DEALER));
                    }
                }
 
                yield return new WaitForSeconds(1f / speed);
            }

            // The record is only updated after every card is dealt; a coroutine stopped midway
            // leaves the old record, so a later deal starts from the old count.
            mCurHandCard.Clear();
            for (int j = 0; j < pokers.Length; j++)
            {
                mCurHandCard.Add(pokers[j]);
            }
            
            // Runs once, after all pauses, so callers can chain the next step to the end of the
            // deal.
            if (action != null)
            {
                action.Invoke();
            }
            action = null;

        }
        
        /// <summary>
        /// 初始化牌
        /// </summary>
        private void InitCardRoatate()
        {
            // Puts every face and mask back to zero rotation, undoing any pose a stopped flip
            // animation left behind.
            for (int i = 0; i < mPokerHandImg.Length; i++)
            {
                mPokerHandImg[i].transform.localEulerAngles = Vector3.zero;
                mPokerMaskImg[i].transform.localEulerAngles = Vector3.zero;
            }
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        public void StopCardAnimator()
        {
            // Cancels the pending reveal first so it cannot unmask slots after this reset.
            if (mCardAniCor != null)
            {
                StopCoroutine(mCardAniCor);
                mCardAniCor = null;
            }
            for (int i = 0; i < mPokerHandImg.Length; i++)
            {
                // Disables the Animator on each slot node, where present, so it stops writing
                // rotation before the rotations are reset below.
                Animator ani = mPokerHandImg[i].transform.parent.GetComponent<Animator>();
                if (ani != null)
                {
                    ani.enabled = false;
                }
            }
            InitCardRoatate();
        }

        /// <summary>
        /// 所有牌置为白色
        /// </summary>
        public void SetAllCardWhite()
        {
            // Undoes the gray that SelectWinCard applies; only the face images are recolored.
            for (int i = 0; i < mPokerHandImg.Length; i++)
            {
                mPokerHandImg[i].color = Color.white;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(int[] poker = null, bool isShow = false)
        {
            // A fresh record means ShowCardAni2 deals from slot 0 again after Init.
            mCurHandCard = new List<int>();
            // 停止动画
            StopCardAnimator();
            // 发牌
            GetPokerFromServer(poker, isShow);
            // 设置牌为白色
            SetAllCardWhite();
        }

        private void Start()
        {

        }

        /// <summary>
        /// 将牌选中的动画
        /// </summary>
        /// <param name="poker"></param>
        /// <returns></returns>
        public IEnumerator SelectWinCard(int[] poker)
        {
            // Waits the configured delay, then grays every slot and turns white each slot whose
            // recorded value matches a winning card. If the server sends more winners than
            // recorded cards, it only logs an error and colors stay unchanged.
            yield return new WaitForSeconds(UIGame6Config.TWEEN_SELECT_WITE_TIME);
            if (poker.Length > mCurHandCard.Count)
            {
                Debug.LogError("error win card from server");
            }
            else
            {
                // 将所有牌变灰
                for (int i = 0; i < mPokerHandImg.Length; i++)
                {
                    mPokerHandImg[i].color = colorCardGray;
                }
                
                // 将选中的牌变白
                for (int i = 0; i < poker.Length; i++)
                {
                    // IndexOf returns the first match, so a repeated value lights only one slot,
                    // and values not in the hand are skipped.
                    int index = mCurHandCard.IndexOf(poker[i]);
                    if (index != -1)
                    {
                        mPokerHandImg[index].color = Color.white;
                    }
                }
            }
        }

        /// <summary>
        /// 展示最后三张牌
        /// </summary>
        public void ShowLastThreeCard(bool needTween = true)
        {
            // 停止动画
            StopCardAnimator();
            // Animated mode uncovers slot 6, then 1, then 3, one configured interval apart;
            // instant mode uncovers all seven slots at once.
            if (needTween)
            {
                mCardAniCor = StartCoroutine(ENShowLastCard());
            }
            else
            {
                for (int i = 0; i < mPokerHandImg.Length; i++)
                {
                    mPokerMaskImg[i].gameObject.SetActive(false);
                    mPokerHandImg[i].gameObject.SetActive(true);
                }    
            }
        }
        
        /// <summary>
        /// 动画展示牌
        /// </summary>
        IEnumerator ENShowLastCard()
        {
            // 展示最后第7张牌
            mPokerHandImg[6].gameObject.SetActive(true);
            mPokerMaskImg[6].gameObject.SetActive(false);

            yield return new WaitForSeconds(UIGame6Config.TWEEN_SHOWCARD_TIME);
            
            mPokerHandImg[1].gameObject.SetActive(true);
            mPokerMaskImg[1].gameObject.SetActive(false);
            
            yield return new WaitForSeconds(UIGame6Config.TWEEN_SHOWCARD_TIME);

            mPokerHandImg[3].gameObject.SetActive(true);
            mPokerMaskImg[3].gameObject.SetActive(false);
            // Cleared at the end so StopCardAnimator does not try to stop a coroutine that has
            // already finished.
            mCardAniCor = null;
        }
        
        /// <summary>
        /// Stops any running reveal and makes sure mTweenLst exists before ENShowHandCard adds
        /// animators to it; without the tween flag, the listed slots are uncovered at once.
        /// </summary>
        public void ShowHandCard(bool needTween = true, params int[] cardIndex)
        {
            // 停止动画
            StopCardAnimator();
            mTweenLst = mTweenLst ?? new List<Animator>();
            if (needTween)
            {
                mCardAniCor = StartCoroutine(ENShowHandCard(cardIndex));
            }
            else
            {
                for (int i = 0; i < cardIndex.Length; ++i)
                {
                    mPokerMaskImg[cardIndex[i]].gameObject.SetActive(false);
                    mPokerHandImg[cardIndex[i]].gameObject.SetActive(true);
                }   
            }
        }
        
        /// <summary>
        /// 展示牌，第2和第4张时盖住最后一张
        /// </summary>
        public void ShowPokerAni(int[] pokers)
        {
            // Fills the hand and then shows the newest card's face. With 2 or 4 cards that card
            // sits in slot 1 or 3 and is masked; with any other count it is left uncovered, for
            // example slot 4 with 5 cards.
            ShowLogo(false);
            SetHandCard(pokers);
            if (pokers != null && pokers.Length != 0)
            {
                mPokerHandImg[pokers.Length - 1].gameObject.SetActive(true);
                if (pokers.Length == 2 || pokers.Length == 4)
                {
                    mPokerMaskImg[pokers.Length - 1].gameObject.SetActive(true);
                }
                else
                {
                    mPokerMaskImg[pokers.Length - 1].gameObject.SetActive(false);
                }
            }
        }
    }
}

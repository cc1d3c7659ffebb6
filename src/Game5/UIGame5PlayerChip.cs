/*
 * Drives one seat's bet-chip display: a stack image, a value text, one action tag per JetType and
 * a few flying chip sprites moved with DOTween. UpdateModeByType records each action and adds it
 * to the turn total. It then either flies the chips from their rest spots onto the stack or
 * updates at once, and UpChipsPanelSize and UpdateModeImg resize the panel and show the tag and
 * value. AddChips and UpdateSettlement move chips between this stack and the pot or award label,
 * while HideLocal and Init reset the display. Running tweens are kept in mTweeners or
 * mChipsImgTween so KillAll can stop them before a new animation, and Init with its default
 * argument must run once first to record the chips' rest positions.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5PlayerChip : MonoBehaviour
    {
        /// <summary>
        /// One action tag per JetType value, indexed by (int)type, so the array must cover every
        /// type passed to ShowModeByType or UpdateModeImg.
        /// </summary>
        [SerializeField] GameObject[] mTypeArray;
        [SerializeField] Text mValueText;
        [SerializeField] Transform mTableChipRootTrans;
        [SerializeField] Image mPlayerChipRootImage;

        /// <summary>
        /// fly(Vector3, ...) reads mChipsOriginPostion with the same index, so there can be at most
        /// three chips, and at least one, because the last chip is always read.
        /// </summary>
        [SerializeField] GameObject[] mFlyingChips;
        [SerializeField] Transform chipsFivePosition;
        [SerializeField] Transform chipsSevenPosition;
        [SerializeField] Transform mChipsAniFather;
        [SerializeField] UIGame5Root mGameRoot;

        int textInt = -1;
        /// <summary>
        /// Indexed by (int)JetType like mTypeArray, so the six entries must follow the order of the JetType
        /// values.
        /// </summary>
        Color[] mTypeColor = new Color[] {
             new Color(29 / 255.0f,199 / 255.0f,189 / 255.0f,1),
             new Color(250 / 255.0f,195 / 255.0f,48 / 255.0f,1),
             new Color(29 / 255.0f,199 / 255.0f,189 / 255.0f,1),
             new Color(255 / 255.0f,71 / 255.0f,71 / 255.0f,1),
             new Color(29 / 255.0f,199 / 255.0f,189 / 255.0f,1),
             new Color(250 / 255.0f,195 / 255.0f,48 / 255.0f,1)
        };
        /// <summary>
        /// Rest anchored positions of the flying chips, filled by Init(true). A zero first entry
        /// counts as not yet recorded, and until then flights that use origins send chips to zero
        /// positions.
        /// </summary>
        Vector3[] mChipsOriginPostion = new Vector3[3] {
             new Vector3(), new Vector3(), new Vector3()
        };
        Tween chipTween;
        /// <summary>
        /// Action and amount from the latest UpdateModeByType. AddChips reads them to decide
        /// whether a stack exists to send to the pot.
        /// </summary>
        JetType mChipType;
        long mChipCount;
        List<Tweener> mTweeners = new List<Tweener>();
        const int mFlyingChipsCount = 3;
        /// <summary>
        /// World position of the stack image, recorded on the first AddChips. Vector3.zero means
        /// not recorded, and KillAll puts the image back here only once it is set.
        /// </summary>
        Vector3 mCachePos = Vector3.zero;
        [SerializeField] int mTweenCount;
        /// <summary>
        /// Chips bet this turn, summed by UpdateModeByType and cleared by HideLocal and Init.
        /// UpdateSettlement flies this amount as one cloned chip.
        /// </summary>
        [SerializeField] long curTurnChips;
        /// <summary>
        /// 加筹码位置初始
        /// </summary>
        /// <param name="chipsCount"></param>
        public void UpPosition(int chipsCount)
        {//大小盲用5个筹码的位置，执行任意动作需要会归位筹码位置
            gameObject.SetActive(true);
            // Snaps the panel to the 5-seat or 7-seat anchor and copies that anchor's pivot. A
            // missing anchor hides the panel, and any other count only logs, leaving the panel
            // active where it was.
            switch (chipsCount)
            {
                case 5: //5个
                    if (chipsFivePosition == null)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    transform.position = chipsFivePosition.position;
                    GetComponent<RectTransform>().pivot = (chipsFivePosition as RectTransform).pivot;
                    break;
                case 7: //7个
                    if (chipsSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    transform.position = chipsSevenPosition.position;
                    GetComponent<RectTransform>().pivot = (chipsSevenPosition as RectTransform).pivot;
                    break;
                default:
                    Debug.LogError("error player postion count :" + chipsCount);
                    break;
            }
        }

        /// <summary>
        /// 发牌隐藏本人筹码
        /// </summary>
        public void HideLocal()
        {
            KillAll();

            // Collapses the whole panel, not just the image. AddChips treats this (1,0,1) scale as
            // no stack and returns unless autoUpdate is set, and UpdateModeByType restores scale
            // 1.
            transform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";

            curTurnChips = 0;
        }

        private void OnDestroy()
        {
            mTypeArray = null;
            mValueText = null;
            mTableChipRootTrans = null;
            mPlayerChipRootImage = null;
            chipTween = null;
            mFlyingChips = null;
            chipsFivePosition = null;
            chipsSevenPosition = null;
            mChipsOriginPostion = null;
            mTweeners = null;
            mGameRoot = null;
            mChipsAniFather = null;
        }
        /// <summary>
        /// Sets the chip's sprite from the grade UIGame5Root gives for the amount, then eases it to
        /// target over time seconds and hides it before the callback. The tweener goes into
        /// mTweeners, and when KillAll kills it neither the hide nor the callback runs.
        /// </summary>
        void fly(GameObject obj, long chips, Vector3 target, float time, ChipTween call)
        {
            var chips_bak = obj;
            var down_call = call;
            int priory = UIGame5Root.GetInstance().GetChipsGrade(chips);
            chips_bak.GetComponent<Image>().sprite = UIGame5Root.GetInstance().GetGameChipImg(priory);
            chips_bak.SetActive(true);
            mTweeners.Add(chips_bak.transform.DOMove(target, time).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                chips_bak.SetActive(false);
                if (down_call != null) down_call();
            }));
        }
        /// <summary>
        /// 加筹码
        /// </summary>
        public void AddChips(bool autoUpdate = false, long chips = 0, ChipTween call = null, bool hideSmallChipsCount = true)
        {
            float ani_time = 0.6f;

            // With the panel collapsed by HideLocal, only an autoUpdate call goes on.
            if (transform.localScale == new Vector3(1, 0, 1) && !autoUpdate)
            {//实在找不到筹码了
                return;
            }
            // Init(false) clears tags, text and tweens without recording chip origins. mChipType
            // and mChipCount keep the last action.
            Init(false);

            if (mCachePos == Vector3.zero)
            {//记录
                mCachePos = mPlayerChipRootImage.transform.position;
            }
            // When autoUpdate and hideSmallChipsCount are both false, a check, a fold of zero
            // chips or an all-in leaves the stack alone. Otherwise a normal call sends the stack
            // to the pot, and autoUpdate brings chips out of the pot.
            if ((mChipType == JetType.CHECK || ((mChipCount == 0 && mChipType == JetType.FOLD) || mChipType == JetType.ALLIN)) && (!autoUpdate && !hideSmallChipsCount))
            {//当玩家操作为过牌或弃牌或allin都没有筹码总数时，不执行赢了曾筹码
            }
            else if (!autoUpdate)//正常显示筹码添加动画
            {//赢时， 当操作为check时或hide wins时
             //赢账转账时需要得到接收筹码账户的位置信息
             //当桌面筹码数增加的时候 用到的筹码位置的是下注后的位置，而在给筹码的时候赢账筹码的速度大于flyingChips移动速度
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    // Chips start on the stack image. With isDirect false, the fly below leaves
                    // them there and aims every chip at the pot.
                    mFlyingChips[i].transform.position = mPlayerChipRootImage.transform.position;
                }
                Vector3 targetPostion = Vector3.zero;
                // The pot label's parent is the target. Without mGameRoot the singleton supplies
                // the label.
                if (mGameRoot != null)
                {
                    targetPostion = mGameRoot.GetAllinChipsText(false).transform.parent.position;
                }
                else
                {
                    targetPostion = UIGame5Root.GetInstance().GetAllinChipsText(false).transform.parent.position;
                }
                // The amount only picks the sprite grade, and 0 means use the last bet. HideLocal
                // runs once, from the last chip's callback.
                fly(targetPostion, autoUpdate, chips == 0 ? mChipCount : chips, () =>
                {
                    HideLocal();
                }, false, ani_time);
            }
            else//自动更新筹码
            {
                Text t = null;
                if (mGameRoot != null)
                {
                    t = mGameRoot.GetAllinChipsText(false);
                }
                else
                {
                    t = UIGame5Root.GetInstance().GetAllinChipsText(false);
                }
                // With no pot label nothing flies and call is never invoked.
                if (t != null)
                {
                    chips = chips > 0 ? 0 : chips;
                    // autoUpdate is passed as isDirect, so each chip starts at the pot label and
                    // lands on its recorded rest spot. After the last one lands, call runs, and if
                    // hideSmallChipsCount is false the value text goes through
                    // GameCurChangeNumFunc with UpChipsPanelSize.
                    fly(t.transform.parent.position, autoUpdate, chips, () =>
                    {
                        if (call != null) call();
                        if (!hideSmallChipsCount)
                        {
                            UIGame5Root.GetInstance().GameCurChangeNumFunc(0, mValueText, false, true, UpChipsPanelSize, 0.5f);
                        }
                    }, false, ani_time);
                }
            }
        }
        void Start()
        {

        }

        private void OnEnable()
        {
            mValueText.text = "0";
        }

        /// <summary>
        /// an controls the one-time recording of rest positions. AddChips calls Init(false) only to
        /// reset the display.
        /// </summary>
        public void Init(bool an = true)
        {
            KillAll();

            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }

            (mPlayerChipRootImage.rectTransform).localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";

            curTurnChips = 0;

            // Runs while the first origin is still zero, so a chip whose rest spot really is zero
            // is recorded again on each Init(true). These anchored positions are what fly uses for
            // updateOriPos and isDirect.
            if (mChipsOriginPostion[0] == new Vector3(0, 0, 0) && an)
            {
                if (mChipsAniFather == null)
                {
                    mChipsAniFather = transform.root.Find("Canvas/PlayerRoot/ChipAniFather");
                }
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    if (mFlyingChips[i] != null)
                    {
                        mChipsOriginPostion[i] = (mFlyingChips[i].transform as RectTransform).anchoredPosition;
                        mFlyingChips[i].transform.name = transform.parent.parent.name;
                    }
                }
            }
        }
        /// <summary>
        /// Parameterless completion callback. fly hands it only to the last chip, so it runs once
        /// per flight.
        /// </summary>
        public delegate void ChipTween();
        /// <summary>
        /// By default every chip aims at source from where it stands, and updateOriPos first puts
        /// the chips on their rest spots, giving a rest-to-source flight. isDirect swaps the ends:
        /// each chip's rest spot in world space becomes its target, and the chip is placed on
        /// source.
        /// </summary>
        void fly(Vector3 source, bool isDirect, long chips, ChipTween call = null, bool updateOriPos = false, float time = 0.6f)
        {
            Vector3[] targetPos = new Vector3[mFlyingChips.Length];
            for (int i = 0; i < mFlyingChips.Length; i++)
            {
                targetPos[i] = source;
                if (updateOriPos)
                {
                    (mFlyingChips[i].transform as RectTransform).anchoredPosition = mChipsOriginPostion[i];
                }
            }
            if (isDirect)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    RectTransform rectTrans = mFlyingChips[i].transform as RectTransform;
                    rectTrans.anchoredPosition = mChipsOriginPostion[i];
                    // The anchored position is set first, so position then reads the rest spot in
                    // world space.
                    targetPos[i] = rectTrans.position;
                    mFlyingChips[i].transform.position = source;
                }
            }
            // All chips share one duration, so the last chip's callback marks the end of the whole
            // flight.
            int j = 0;
            for (; j < mFlyingChips.Length - 1; j++)
            {
                fly(mFlyingChips[j], chips, targetPos[j], time, null);
            }
            fly(mFlyingChips[j], chips, targetPos[j], time, call);
        }
        /// <summary>
        /// 显示玩家其他人筹码操作
        /// </summary>
        /// <param name="type"></param>
        public void ShowModeByType(JetType type)
        {//非本人操作
            // Indexes by the enum value, so mTypeArray must hold one tag per JetType value in enum
            // order.
            mTypeArray[(int)type].gameObject.SetActive(true);
            // Restores the image height that Init, HideChipsImg or WarnStartUp collapse.
            mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            // The tag shows, but the chip image is kept almost invisible for other players'
            // actions, as HideLocal does, so a later bet's alpha of 1 shows it again.
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
        }
        /// <summary>
        /// 动画显示筹码变化
        /// </summary>
        /// <param name="type"></param>
        /// <param name="chips"></param>
        public void UpdateModeByType(JetType type, long chips, bool fast = false)
        {
            // Records the action for AddChips and adds the amount to the turn total before any
            // animation.
            mChipType = type;
            mChipCount = chips;
            curTurnChips += chips;
            KillAll();
            // Undoes HideLocal's collapse of the panel.
            transform.localScale = new Vector3(1, 1, 1);
            // fast skips every tween: text, panel size and tag are set at once, and the image is
            // shown at full height.
            if (fast)
            {
                mValueText.text = CoinFormat.Kmb2(chips);
                UpChipsPanelSize();
                UpdateModeImg(type, chips, true);
            }
            else
            {
                // Only a nonzero bet that is neither fold nor check animates. The chips are reset
                // to their rest spots and fly to this panel, and the text and tag change when the
                // last one lands.
                if (mChipType != JetType.FOLD && mChipType != JetType.CHECK && chips != 0)//不是弃牌或check
                {//添加筹码移动动画
                    fly(transform.position, false, chips, () =>
                   {
                       mValueText.text = CoinFormat.Kmb2(chips);
                       UpChipsPanelSize();
                       UpdateModeImg(type, chips, false);
                   }, true);
                }
                else
                {
                    mValueText.text = CoinFormat.Kmb2(chips);
                    UpChipsPanelSize();
                    UpdateModeImg(type, chips, false);
                }
            }
        }

        /// <summary>
        /// Long values widen both boxes and short ones get fixed sizes, with heights left as they
        /// are. For a preferredWidth of 80 the text gets 125 and the panel 124; for 50 they get 66
        /// and 100.
        /// </summary>
        void UpChipsPanelSize()
        {
            if (mValueText.preferredWidth > 66f)
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2((44f + mValueText.preferredWidth + 1), mValueText.GetComponent<RectTransform>().sizeDelta.y);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + mValueText.preferredWidth, transform.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66f, mValueText.GetComponent<RectTransform>().sizeDelta.y);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, transform.GetComponent<RectTransform>().sizeDelta.y);
            }
        }
        /// <summary>
        /// 结算筹码更新
        /// </summary>
        /// <param name="count"></param>
        /// <param name="handle"></param>
        void UpdateSettlement(long count, bool handle = false)//结算粗码优化
        {
            // The turn's bet flies as one cloned chip to the award label, while the regular chips
            // fly from their rest spots to the same label. When they land, GameCurChangeNumFunc
            // receives count and the label.
            Text awardText;
            KillAll();
            awardText = mValueText;
            if (curTurnChips != 0)
            {
                GameObject tempFW = GameObject.Instantiate(mFlyingChips[0]);
                tempFW.transform.position = mFlyingChips[0].transform.position;
                // Assigning parent keeps the world position, so the position copied above still
                // holds.
                tempFW.transform.parent = mFlyingChips[0].transform.parent;
                //首先将他已经下注的筹码移动到下注panel中去
                fly(tempFW, curTurnChips, awardText.transform.parent.position, 0.6f, ()=>
                {
                    mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
                    Destroy(tempFW);
                });
            }
            fly(awardText.transform.parent.position, false, count, () =>
            {
                UIGame5Root.GetInstance().GameCurChangeNumFunc(count, awardText, false, true);
            }, true);
        }

        /// <summary>
        /// 下注筹码停放的位置改变
        /// </summary>
        /// <param name="chipsCount"></param>
        public void SetBetChipGameObjectPos(int chipsCount)
        {
            // Same placement rules as UpPosition: a missing anchor hides the panel, and an unknown
            // count only logs.
            gameObject.SetActive(true);
            switch (chipsCount)
            {
                case 5: //5个
                    if (chipsFivePosition == null)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    transform.position = chipsFivePosition.position;
                    GetComponent<RectTransform>().pivot = (chipsFivePosition as RectTransform).pivot;
                    break;
                case 7: //7个
                    if (chipsSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    transform.position = chipsSevenPosition.position;
                    GetComponent<RectTransform>().pivot = (chipsSevenPosition as RectTransform).pivot;
                    break;
                default:
                    Debug.LogError("error player postion count :" + chipsCount);
                    break;
            }
        }
        public void WarnStartUp()
        {
            Debug.LogError("StartUp:" + mValueText.gameObject.activeSelf);
            // Acts only while the value text is shown. It collapses the image and shows entry 3 of
            // mTypeArray with text colour 3, so both arrays need at least four entries, and the
            // text stays visible.
            if (mValueText.gameObject.activeSelf)
            {
                for (int i = 0; i < mTypeArray.Length; i++)
                {
                    mTypeArray[i].gameObject.SetActive(false);
                }

                mPlayerChipRootImage.transform.localScale = new Vector3(1, 0, 1);
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
                mTypeArray[3].gameObject.SetActive(true);
                mValueText.color = mTypeColor[3];
            }
        }

        /// <summary>
        /// Unlike KillAll, this stops the grow tween without forcing full height, then collapses
        /// the image.
        /// </summary>
        public void HideChipsImg()
        {
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
        }

        void KillAll()
        {
            // chipTween is killed only when set, and the image returns to mCachePos only if that
            // was recorded.
            if (chipTween != null)
            {
                chipTween.Kill();
                if (mCachePos != Vector3.zero)
                {
                    mPlayerChipRootImage.transform.position = mCachePos;
                }
            }
            // Flying chips are hidden only when there were tweeners to kill. A killed tweener
            // never runs its OnComplete, so pending callbacks such as HideLocal or text updates
            // are dropped.
            if (mTweeners.Count != 0)
            {
                for (int i = 0; i < mTweeners.Count; i++)
                {
                    if (mTweeners[i] != null)
                    {
                        mTweeners[i].Kill();
                    }
                }
                mTweeners.Clear();
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].SetActive(false);
                }
            }
            // mChipsImgTween is never cleared, so after the first grow every KillAll sets the
            // image to full height. Init collapses it again right after.
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill();
                mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
        }

        /// <summary>
        /// Y-scale grow tween of the stack image, made by UpdateModeImg.
        /// </summary>
        Tween mChipsImgTween;
        void UpdateModeImg(JetType type, long chip, bool fast = false)
        {
            // A blind of zero chips returns before any tag changes, leaving the current tags and
            // text as they are.
            if (type == JetType.BIG_BLIND || type == JetType.MIN_BLIND)//盲注的时候筹码为0显示到界面让下注
            {
                if (chip == 0)
                {
                    return;
                }
            }
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }

            mTypeArray[(int)type].gameObject.SetActive(true);
            // A zero amount hides the text. Otherwise the text colour comes from mTypeColor at the
            // type's index.
            if (chip == 0)
            {
                mValueText.gameObject.SetActive(false);
            }
            else
            {
                mValueText.color = mTypeColor[(int)type];
                mValueText.gameObject.SetActive(true);
            }
            // The tag's x follows the panel width that UpChipsPanelSize set just before: at width
            // 100 it is -25 with no value and -50 beside a value. A zero amount leaves the image
            // almost transparent, and a nonzero one makes it opaque.
            if (chip == 0)
            {
                Vector2 position = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                position.x = -1 * this.transform.GetComponent<RectTransform>().sizeDelta.x / 4;
                mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = position;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            }
            else
            {
                Vector2 position = mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition;
                position.x = -1 * this.transform.GetComponent<RectTransform>().sizeDelta.x / 2;
                mTypeArray[(int)type].GetComponent<RectTransform>().anchoredPosition = position;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1);
            }

            if (fast)
            {
                mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                // Grows the image to height 1 over 0.4 seconds from its current scale, which Init
                // and HideChipsImg leave at 0.
                mChipsImgTween = mPlayerChipRootImage.rectTransform.DOScaleY(1, 0.4f);
            }
        }
    }
}

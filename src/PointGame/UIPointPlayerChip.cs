/*
 * A Unity UI widget for one seat's bet: a type badge, a value text and a backing image that opens
 * by scaling, plus flying chip images moved with DOTween. The public DoPlayerToTableChip overload
 * records the bet, adds it to curTurnChips, stops running tweens, then either shows the result at
 * once or flies the chips into this widget and, when the last one lands, shows the badge and
 * counts the text up. DoChipsToTable later flies chips from the backing image to an idle table
 * text and collapses the widget. CancelTween is the shared reset every entry point runs first. The
 * flying chips' start positions are recorded only by Init with its default argument, and replays
 * from those positions rely on it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointPlayerChip : MonoBehaviour
    {

        /// <summary>
        /// When assigned, DoChipsImage writes the type name here, hides the value text and skips
        /// the badge, colour and layout steps.
        /// </summary>
        [SerializeField] Text m_ChipsFor3DText;
        /// <summary>
        /// One badge per bet type, indexed by (int)JetType, so it needs an entry for every type
        /// value passed in.
        /// </summary>
        [SerializeField] GameObject[] mTypeArray;
        [SerializeField] Text mValueText;

        [SerializeField] Transform mTableChipRootTrans;
        /// <summary>
        /// Hidden state is y-scale 0 with alpha 1/255; shown state is scale 1 with alpha 1. Its
        /// world position is where DoChipsToTable launches chips.
        /// </summary>
        [SerializeField] Image mPlayerChipRootImage;
        /// <summary>
        /// FlyingChips launches every element and indexes mChipsOriginPostion with the same index,
        /// so it needs at least one element and no more than three.
        /// </summary>
        [SerializeField] GameObject[] mFlyingChips;

        /// <summary>
        /// Layout anchors for five-seat and seven-seat tables, read by InitChipHead. Their pivots
        /// are read through a RectTransform cast.
        /// </summary>
        [SerializeField] Transform chipsFivePosition;
        [SerializeField] Transform chipsSevenPosition;
        [SerializeField] Transform mChipsAniFather;

        [SerializeField] RootForPointGame mGameRoot;
        private Tween chipTween;

        /// <summary>
        /// Indexed by (int)JetType in DoChipsImage and InitCachePos, so it needs an entry for
        /// every type value used. Six entries cover values 0 to 5.
        /// </summary>
        private Color[] mTypeColor = {new Color(29 / 255f, 199 / 255f, 189 / 255f),
                                      new Color(250 / 255f, 195 / 255f, 48 / 255f),
                                      new Color(29 / 255f, 199 / 255f, 189 / 255f),
                                      new Color(1, 71 / 255f, 71 / 255f),
                                      new Color(29 / 255f, 199 / 255f, 189 / 255f),
                                      new Color(250 / 255f, 195 / 255f, 48 / 255f)};


        /// <summary>
        /// Anchored start positions of the flying chips, captured by Init. A zero first entry is
        /// treated as not yet captured.
        /// </summary>
        private Vector3[] mChipsOriginPostion = new Vector3[3];
        private const int mFlyingChipsCount = 3;

        /// <summary>
        /// Every chip flight tween is added here so CancelTween can kill them all and then clear
        /// the list.
        /// </summary>
        private List<Tweener> mTweeners = new List<Tweener>();
        int textInt = -1;
        /// <summary>
        /// Zero means not yet captured. The first DoChipsToTable call stores the backing image
        /// position here, and CancelTween restores it when chipTween is set.
        /// </summary>
        Vector3 mCachePos = Vector3.zero;
        /// <summary>
        /// The last bet passed to DoPlayerToTableChip. DoChipsToTable reads these values to decide
        /// whether to fly and which value to show.
        /// </summary>
        JetType mChipType;
        long mChipCount;

        [SerializeField]
        int mTweenCount;

        /// <summary>
        /// Running total of the bets this turn. For example, bets of 100 and then 200 give 300.
        /// HideChip and Init reset it to 0.
        /// </summary>
        [SerializeField]
        long curTurnChips;

        /// <summary>
        /// The y-scale tween that opens the backing image. Once set it is never cleared, so every
        /// later CancelTween call forces the image scale to 1.
        /// </summary>
        Tween mChipsImgTween;

        /// <summary>
        /// Passed down to the last flying chip only and run after its move ends.
        /// </summary>
        public delegate void FlyingChipComplate();

        public struct EsBetShowUIPara
        {
        }


        /** 初始化筹码头像位置 **/
        public void InitChipHead(int playerPosCount)
        {
            gameObject.SetActive(true);
            switch (playerPosCount)
            {
                case 5:
                    if(chipsFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = chipsFivePosition.position;
                        GetComponent<RectTransform>().pivot = (chipsFivePosition as RectTransform).pivot;
                    }
                    break;

                case 7:
                    if (chipsSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = chipsSevenPosition.position;
                        GetComponent<RectTransform>().pivot = (chipsSevenPosition as RectTransform).pivot;
                    }
                    break;

                default:
                    Debug.LogError("error player postion count :" + playerPosCount);
                    break;
            }

        }



        /// <summary>
        /// Acts only when the value text is visible. It collapses the backing image, hides all
        /// badges except entry 3, and colours the text with colour entry 3.
        /// </summary>
        public void InitCachePos()
        {
            Debug.LogError("StartUp:" + mValueText.gameObject.activeSelf);
            if (mValueText.gameObject.activeSelf)
            {
                for (int i = 0; i < mTypeArray.Length; i++)
                {
                    mTypeArray[i].gameObject.SetActive(false);
                }
                mPlayerChipRootImage.transform.localScale = new Vector3(1, 0, 1);
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1/255f);
                mTypeArray[3].gameObject.SetActive(true);
                mValueText.color = mTypeColor[3];
            }
        }

        /** 设置筹码的值 **/
        void SetChipsValue()
        {
            if (mValueText.preferredWidth > 66)
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth + 1f, mValueText.GetComponent<RectTransform>().sizeDelta.y);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + mValueText.preferredWidth, transform.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66, mValueText.GetComponent<RectTransform>().sizeDelta.y);
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100, transform.GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        /// <summary>
        /// Flies one clone carrying curTurnChips to the value text's parent; when it lands, the
        /// clone opens the backing image and is destroyed. At the same time all flying chips
        /// restart from their saved positions and count the text up to chipCount.
        /// </summary>
        private void DoPlayerToTableChip(long chipCount , bool isFrontAll = false)
        {
            CancelTween();

            Text valueText = mValueText;

            if(curTurnChips != 0)
            {
                var tempObj = Instantiate(mFlyingChips[0]);
                tempObj.transform.position = mFlyingChips[0].transform.position;
                // Assigning transform.parent keeps the world position, so the clone stays where
                // the original chip is.
                tempObj.transform.parent = mFlyingChips[0].transform.parent;
                DoChipsFlying(tempObj, curTurnChips, valueText.transform.parent.position, 0.6f, () =>
                {
                    mPlayerChipRootImage.transform.localScale = new Vector3(1,1,1);
                    Destroy(tempObj);
                });
            }

            FlyingChips(valueText.transform.parent.position, false, chipCount, () =>
                {
                    RootForPointGame.GetInstance().TweenNumberText(chipCount, valueText, false, true);
                }, true);
        }

        /// <summary>
        /// Kill(false) stops the open tween where it is without completing it, so the scale is then
        /// set to collapsed explicitly.
        /// </summary>
        public void ResetChipShake()
        {
            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill(false);
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
        }

        /** Start **/
        private void Start()
        {
        }
        /** 筹码飞行动画 **/
        void DoChipsFlying(GameObject flyObj, long valueFlyNumber, Vector3 dropPosition, float dotweenTime, FlyingChipComplate tempCallback)
        {
            // The sprite comes from the value's chip level. The object is hidden when the move
            // ends. Killing the tween with Kill(false) skips OnComplete, which is why CancelTween
            // hides the chips itself.
            var flyImage = flyObj.GetComponent<UnityEngine.UI.Image>();
            long value = valueFlyNumber;
            int index = RootForPointGame.GetInstance().GetChipsLevel(value);
            flyImage.sprite = RootForPointGame.GetInstance().GetChipImageByLevel(index);
            flyObj.SetActive(true);
            
            var tweeTemp = flyObj.transform.DOMove(dropPosition, dotweenTime).SetEase(Ease.OutQuad);
            tweeTemp.OnComplete(() =>
                {
                    flyObj.SetActive(false);
                    if (tempCallback != null)
                    {
                        tempCallback();
                    }
                });

            mTweeners.Add(tweeTemp);
        }

        private void OnEnable()
        {
            mValueText.text = "0";
        }

        /// <summary>
        /// A zero value for BIG_BLIND or type 0 returns without touching the display. The badge
        /// offset uses the widget width that the last SetChipsValue call set. In the flying path
        /// that width still comes from the previous value, because SetChipsValue runs only after
        /// the count-up.
        /// </summary>
        void DoChipsImage(JetType playType, long value, bool isFrontAll = false)
        {
            if (playType == JetType.BIG_BLIND || (int)playType == 0)
            {
                if (value == 0)
                {
                    return;
                }
            }
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            if (m_ChipsFor3DText != null)
            {
                m_ChipsFor3DText.text = playType.ToString();
                mValueText.gameObject.SetActive(false);
                return;
            }
            mTypeArray[((int)playType)].gameObject.SetActive(true);
            if (value == 0)
            {
                mValueText.gameObject.SetActive(false);
            }
            else
            {
                mValueText.color = mTypeColor[((int)playType)];
                mValueText.gameObject.SetActive(true);
            }

            // For a widget width of 100, a zero value puts the badge at x = -25 and leaves the
            // image nearly transparent; any other value puts it at -50 and makes the image opaque.
            if (value == 0)
            {
                var point1 = mTypeArray[((int)playType)].GetComponent<RectTransform>().anchoredPosition;
                point1.x = -1f * transform.GetComponent<RectTransform>().sizeDelta.x / 4;
                mTypeArray[((int)playType)].GetComponent<RectTransform>().anchoredPosition = point1;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            }
            else
            {
                var point1 = mTypeArray[((int)playType)].GetComponent<RectTransform>().anchoredPosition;
                point1.x = -1f * transform.GetComponent<RectTransform>().sizeDelta.x / 2;
                mTypeArray[((int)playType)].GetComponent<RectTransform>().anchoredPosition = point1;
                mPlayerChipRootImage.color = new Color(1, 1, 1, 1);
            }

            // The open tween is stored so CancelTween and ResetChipShake can stop it.
            if (isFrontAll)
            {
                mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                mChipsImgTween = mPlayerChipRootImage.rectTransform.DOScaleY(1, 0.4f);
            }
        }


        /** 筹码飞行 **/
        void FlyingChips(Vector3 toNumVec, bool isNoValueDwell,long jettonValue, FlyingChipComplate flyingChipsComplate = null , bool isSettingPosition = false , float totalTime = 0.6f)
        {
            Vector3[] destination = new Vector3[mFlyingChips.Length];
            for (int i = 0; i < mFlyingChips.Length; i++)
            {
                destination[i] = toNumVec;
                if (isSettingPosition)
                {
                    (mFlyingChips[i].transform as RectTransform).anchoredPosition = mChipsOriginPostion[i];
                }
            }
            if (isNoValueDwell)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    RectTransform recttray = mFlyingChips[i].transform as RectTransform;
                    recttray.anchoredPosition = mChipsOriginPostion[i];
                    destination[i] = recttray.position;
                    mFlyingChips[i].transform.position = toNumVec;
                }
            }
            // j is declared outside the loop so that after it ends, j indexes the last chip, which
            // alone gets the callback.
            int j = 0;
            for (; j < mFlyingChips.Length-1; j++)
            {
                DoChipsFlying(mFlyingChips[j], jettonValue, destination[j], totalTime, null);
            }
            DoChipsFlying(mFlyingChips[j], jettonValue, destination[j], totalTime, flyingChipsComplate);
        }

        /// <summary>
        /// Shows the badge over a full-scale backing image but disables that Image component. Other
        /// badges are not hidden.
        /// </summary>
        public void UpChip(JetType type)
        {
            mTypeArray[((int)type)].gameObject.SetActive(true);
            mPlayerChipRootImage.transform.localScale = new Vector3(1, 1, 1);
            mPlayerChipRootImage.enabled = false;
        }

        /// <summary>
        /// With isFrontAll, the text, size and badge are set at once. Otherwise a non-zero bet that
        /// is not FOLD or CHECK flies chips from their saved positions to this widget, then shows
        /// the badge and counts the text up to chipCount over 0.5s before resizing. Any other bet
        /// is shown at once.
        /// </summary>
        public void DoPlayerToTableChip(JetType type, long chipCount, bool isFrontAll = false)
        {
            mChipType = type;
            mChipCount = chipCount;

            // The total is added before CancelTween runs, so an interrupted animation still counts
            // toward the turn total.
            curTurnChips = curTurnChips + chipCount;
            CancelTween();
            if (isFrontAll)
            {
                mValueText.text = CoinFormat.Grouped(chipCount);
                SetChipsValue();
                DoChipsImage(type, chipCount, true);

            }
            else
            {
                if (mChipType != JetType.FOLD && mChipType != JetType.CHECK && chipCount != 0 )
                {
                    FlyingChips(transform.position, false,chipCount, ()=>
                    {
                        DoChipsImage(type, chipCount, false);
                        RootForPointGame.GetInstance().TweenNumberText(chipCount, mValueText, false, true, ()=>
                        {
                            SetChipsValue();
                        }, 0.5f);
                    }, true);
                }
                else
                {
                    mValueText.text = CoinFormat.Grouped(chipCount);
                    SetChipsValue();
                    DoChipsImage(type, chipCount, false);
                }
            }

        }

        /** 筹码飞向桌面 **/
        public void DoChipsToTable(bool isFrontAll = false, long chipValue = 0, FlyingChipComplate flyingChipsComplate = null, bool isSkipChipView = true)
        {
            // Returns early when the widget itself was collapsed by HideChip, unless isFrontAll is
            // set. Init(false) clears the display without recapturing the start positions.
            float totalTime = 0.6f;
            if (transform.localScale == new Vector3(1, 0, 1) && !isFrontAll)
            {
                return;
            }
            Init(false);
            if (mCachePos == Vector3.zero)
            {
                mCachePos = mPlayerChipRootImage.transform.position;
            }
            // && binds tighter than ||, so this returns for CHECK, for a zero-count FOLD, or for
            // ALLIN, but only when isSkipChipView is false. With the default true it never
            // returns.
            if ((mChipType == JetType.CHECK || (mChipCount == 0 && mChipType == JetType.FOLD || mChipType == JetType.ALLIN)) && !isFrontAll && !isSkipChipView)
            {
                return;
            }
            // Chips start on the backing image and fly to the idle table text's parent, taken from
            // mGameRoot when set and otherwise from the singleton. A chipValue of 0 falls back to
            // mChipCount. When they land, the callback runs and then HideChip.
            if (!isFrontAll)
            {
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].transform.position = mPlayerChipRootImage.transform.position;
                }
                Vector3 toPosition = Vector3.zero;
                if (mGameRoot != null)
                {
                    toPosition = mGameRoot.GetIdleChipsText(false).transform.parent.position;
                }
                else
                {
                    toPosition = RootForPointGame.GetInstance().GetIdleChipsText(false).transform.parent.position;
                }
                FlyingChips(toPosition, isFrontAll, chipValue == 0 ? mChipCount : chipValue, () =>
                {
                    if (flyingChipsComplate != null)
                    {
                        flyingChipsComplate();
                    }
                    HideChip();
                    if (!isSkipChipView)
                    {
                        RootForPointGame.GetInstance().TweenNumberText(0, mValueText, false, true, () =>
                        {
                            SetChipsValue();
                        }, 0.5f);
                    }
                }, false, totalTime);
            }
            else
            {
                // isFrontAll is true here, so FlyingChips reverses the path: chips start at the
                // table text and return to their saved positions. HideChip is not called. If no
                // table text is found, nothing flies and the callback never runs.
                Text tableText = null;
                if (mGameRoot != null)
                {
                    tableText = mGameRoot.GetIdleChipsText(false);
                }
                else
                {
                    tableText = RootForPointGame.GetInstance().GetIdleChipsText(false);
                }
                if (tableText != null)
                {
                    // Positive values become 0, so for example 500 flies with the sprite for level
                    // 0.
                    chipValue = chipValue > 0 ? 0 : chipValue;
                    FlyingChips(tableText.transform.parent.position, isFrontAll, chipValue, () =>
                    {
                        if (flyingChipsComplate != null)
                        {
                            flyingChipsComplate();
                        }
                        if (!isSkipChipView)
                        {
                            RootForPointGame.GetInstance().TweenNumberText(0, mValueText, false, true, () =>
                            {
                                SetChipsValue();
                            }, 0.5f);
                        }
                    }, false, totalTime);
                }
            }
        }

        /// <summary>
        /// Collapses the widget transform, which is the scale DoChipsToTable checks, and clears the
        /// text and the turn total.
        /// </summary>
        public void HideChip()
        {
            CancelTween();
            transform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            curTurnChips = 0;
        }

        /// <summary>
        /// Resets the display and turn total. With isInitParent set and no positions captured yet,
        /// it records each flying chip's anchored start position and renames the chip after this
        /// widget's grandparent, so the widget needs a parent and a grandparent.
        /// </summary>
        public void Init(bool isInitParent = true)
        {

            CancelTween();
            for (int i = 0; i < mTypeArray.Length; i++)
            {
                mTypeArray[i].gameObject.SetActive(false);
            }
            mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 0, 1);
            mPlayerChipRootImage.color = new Color(1, 1, 1, 1 / 255f);
            mValueText.gameObject.SetActive(false);
            mValueText.text = "0";
            curTurnChips = 0;
            if (mChipsOriginPostion[0] == new Vector3(0, 0, 0) && isInitParent)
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
        /// Drops references on destroy. Most methods dereference these fields, so nothing should
        /// call into the component afterwards.
        /// </summary>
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
        /// Kill(false) skips OnComplete, so pending completion callbacks, including HideChip, do
        /// not run. Flying chips are hidden here only when tweens were pending. Init calls this
        /// before collapsing the image, so the scale-to-1 step here is then overridden.
        /// </summary>
        void CancelTween()
        {
            if (chipTween != null)
            {
                chipTween.Kill(false);
                if (mCachePos != Vector3.zero)
                {
                    mPlayerChipRootImage.transform.position = mCachePos;
                }
            }
            if (mTweeners.Count != 0)
            {
                for (int i = 0; i < mTweeners.Count; i++)
                {
                    if (mTweeners[i] != null)
                    {
                        mTweeners[i].Kill(false);
                    }
                }
                mTweeners.Clear();
                for (int i = 0; i < mFlyingChips.Length; i++)
                {
                    mFlyingChips[i].SetActive(false);
                }

            }

            if (mChipsImgTween != null)
            {
                mChipsImgTween.Kill(false);
                mPlayerChipRootImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

}

using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;
namespace Obsato
{
    /// <summary>
    /// Holds UI elements that each have a landscape anchor and a portrait anchor. It moves them
    /// between the two layouts in one of two ways: instantly through InitWhirl or InitWhirl1, or
    /// animated with DOTween through SwitchWhirl, ChangeWhirl or the test button.
    /// </summary>
    public class UIGame7WhirlManager : MonoBehaviour
    {
        /// <summary>
        /// Each entry pairs a target with two anchor RectTransforms and two sprites, with slot 0
        /// for HorizontalScreen and slot 1 for the other layout. InitWhirl and InitWhirl1 write
        /// into entries 2 and 11, so the list needs at least twelve entries before they are called.
        /// </summary>
        [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
        [SerializeField]
        List<TFData> mTargetWhirl = new List<TFData>()
        {
            new TFData()
        };
        [SerializeField]
        Button mTextButton;
        /// <summary>
        /// Indexed by the enTableType value cast to int. Entry t becomes the landscape sprite of
        /// element 2 and entry t+1 the portrait sprite of element 11, so table type 3 needs at
        /// least five sprites.
        /// </summary>
        [SerializeField]
        Sprite[] mTableImg;
        /// <summary>
        /// Tweens started by the latest DoWhirl call, kept so StopAllTween can finish them before a
        /// new layout animation starts.
        /// </summary>
        List<Tweener> TweenerLst = new List<Tweener>();
        /// <summary>
        /// Layout currently shown or being animated to; until set it holds the enum's default
        /// value.
        /// </summary>
        enPositionType CurSceneStaus;
        /// <summary>
        /// Seconds used by every move, scale and rotate tween in DoWhirl.
        /// </summary>
        float WhirlTime = 0.5F;
        public enPositionType GetCurScenceStatus()
        {
            return this.CurSceneStaus;
        }
        /// <summary>
        /// Only a real change of layout starts an animation; asking for the current layout returns
        /// false and leaves running tweens alone.
        /// </summary>
        public bool SwitchWhirl(enPositionType status)
        {
            if (status != CurSceneStaus)
            {
                CurSceneStaus = status;
                DoWhirl();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Behaves exactly like SwitchWhirl.
        /// </summary>
        public bool ChangeWhirl(enPositionType status)//切换场景
        {
            if (status != CurSceneStaus)
            {
                CurSceneStaus = status;
                DoWhirl();
                return true;
            }
            else
                return false;    
        }
        /// <summary>
        /// Removes the listener added in Start so the button stops calling TestClick on this
        /// destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            if (mTextButton)
            {
                mTextButton.onClick.RemoveListener(TestClick);
            }
            mTextButton = null;

            mTableImg = null;
            mTargetWhirl = null;
            if (TweenerLst != null)
                TweenerLst = null;
        }
        void Start()
        {
            if (mTextButton)
            {
                mTextButton.onClick.AddListener(TestClick);
            }
        }

        /// <summary>
        /// Kill(true) completes each tween before killing it, so each target jumps to the end of
        /// its unfinished motion before the list is cleared for the next run.
        /// </summary>
        void StopAllTween()
        {
            if (TweenerLst != null)
            {
                for (int i = 0; i < TweenerLst.Count; i++)
                {
                    if (TweenerLst[i] != null)
                    {
                        TweenerLst[i].Kill(true);
                    }
                }
                TweenerLst.Clear();
            }
        }
        /// <summary>
        /// Flips the layout and animates: HorizontalScreen becomes VerticalScreen, and any other
        /// value becomes HorizontalScreen.
        /// </summary>
        void TestClick()
        {
            CurSceneStaus = CurSceneStaus == enPositionType.HorizontalScreen
                ? enPositionType.VerticalScreen
                : enPositionType.HorizontalScreen;

            DoWhirl();
        }
        void DoWhirl(float duration = -1)
        {
            duration = duration == -1 ? WhirlTime : duration;
            // Finishing the previous tweens first keeps two tween sets from driving the same
            // transform at once.
            StopAllTween();
            // Maps the layout to the array slot: 0 for HorizontalScreen, 1 for anything else.
            int nIndex = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    // A fresh copy of i per iteration, captured by the completion callbacks so
                    // each one addresses its own entry.
                    int indexForTween = i;
                    // With an anchor set, position (snapped to whole units), localScale and world
                    // rotation tween toward it over WhirlTime. Each completion callback then
                    // copies the anchor's exact value.
                    if (mTargetWhirl[i].hengShuTf[nIndex])
                    {
                        // 使用DoTween 来实现运动
                        TweenerLst.Add(mTargetWhirl[i].TargetTf
                            .DOMove(mTargetWhirl[i].hengShuTf[nIndex].position, WhirlTime, true)
                            .OnComplete(() =>
                            {
                                mTargetWhirl[indexForTween].TargetTf.position = mTargetWhirl[indexForTween].hengShuTf[nIndex].position;
                            }));
                        // DoTween 来实现放大
                        TweenerLst.Add(mTargetWhirl[i].TargetTf
                            .DOScale(mTargetWhirl[i].hengShuTf[nIndex].localScale, WhirlTime)
                            .OnComplete(() =>
                            {
                                mTargetWhirl[indexForTween].TargetTf.localScale = mTargetWhirl[indexForTween].hengShuTf[nIndex].localScale;
                            }));
                        // Dotween 来实现旋转
                        TweenerLst.Add(mTargetWhirl[i].TargetTf
                            .DORotate(mTargetWhirl[i].hengShuTf[nIndex].eulerAngles, WhirlTime)
                            .OnComplete(() =>
                            {
                                mTargetWhirl[indexForTween].TargetTf.eulerAngles = mTargetWhirl[indexForTween].hengShuTf[nIndex].eulerAngles;
                            }));
                        // sizeDelta is not tweened; it jumps to the anchor's size as soon as the
                        // animation starts.
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[nIndex].sizeDelta;
                    }
                    else //如果不指定关键位置的话，那么只进行放大缩小操作
                    {
                        // Without an anchor for this layout, the scale is set to (1, 0, 0) at
                        // once, with no tween.
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1f, 0f);
                    }
                    // A null sprite slot keeps whatever sprite the first Image found on the target
                    // or its children already shows.
                    if (mTargetWhirl[i].hengShuImg[nIndex] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite =
                         mTargetWhirl[i].hengShuImg[nIndex];
                    }
                }
            }
        }
        /// <summary>
        /// Picks the table sprites, then applies the chosen layout instantly, copying the same
        /// anchor values that DoWhirl animates.
        /// </summary>
        public void InitWhirl(enTableType mTa, enPositionType mS)//初始化
        {
            // For table type value t, element 2 shows mTableImg[t] in landscape and element 11
            // shows mTableImg[t+1] in portrait.
            mTargetWhirl[2].hengShuImg[0] = mTableImg[(int)mTa];
            mTargetWhirl[11].hengShuImg[1] = mTableImg[(int)mTa + 1];
            CurSceneStaus = mS;
            int nIndex = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    int indexForTween = i;
                    if (mTargetWhirl[i].hengShuTf[nIndex])
                    {
                        mTargetWhirl[indexForTween].TargetTf.position = mTargetWhirl[indexForTween].hengShuTf[nIndex].position;

                        mTargetWhirl[indexForTween].TargetTf.localScale = mTargetWhirl[indexForTween].hengShuTf[nIndex].localScale;

                        mTargetWhirl[indexForTween].TargetTf.eulerAngles = mTargetWhirl[indexForTween].hengShuTf[nIndex].eulerAngles;
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[nIndex].sizeDelta;

                    }
                    else //如果不指定关键位置的话，那么只进行放大缩小操作
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1f, 0f);
                    }
                    if (mTargetWhirl[i].hengShuImg[nIndex] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite =
                         mTargetWhirl[i].hengShuImg[nIndex];
                    }
                }
            }
        }
        /// <summary>
        /// Performs the same steps as InitWhirl.
        /// </summary>
        public void InitWhirl1(enTableType tableType, enPositionType sceneStatus)//初始化——横竖切换
        {
            mTargetWhirl[2].hengShuImg[0] = mTableImg[(int)tableType];
            mTargetWhirl[11].hengShuImg[1] = mTableImg[(int)tableType + 1];
            CurSceneStaus = sceneStatus;
            int nIndex = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    int indexForTween = i;
                    if (mTargetWhirl[i].hengShuTf[nIndex])
                    {
                        mTargetWhirl[indexForTween].TargetTf.position = mTargetWhirl[indexForTween].hengShuTf[nIndex].position;

                        mTargetWhirl[indexForTween].TargetTf.localScale = mTargetWhirl[indexForTween].hengShuTf[nIndex].localScale;

                        mTargetWhirl[indexForTween].TargetTf.eulerAngles = mTargetWhirl[indexForTween].hengShuTf[nIndex].eulerAngles;
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[nIndex].sizeDelta;

                    }
                    else //如果不指定关键位置的话，那么只进行放大缩小操作
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1f, 0f);
                    }
                    if (mTargetWhirl[i].hengShuImg[nIndex] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite =
                         mTargetWhirl[i].hengShuImg[nIndex];
                    }
                }
            }
        }
        /// <summary>
        /// Returns the same value as GetCurScenceStatus.
        /// </summary>
        public enPositionType GetCurSceneStatus()
        {
            return CurSceneStaus;
        }
    }

    /// <summary>
    /// Serializable so Unity shows and saves these entries in the inspector list.
    /// </summary>
    [System.Serializable]
    public class TFData
    {
        [Tooltip("将被控制选择的对象")]
        public RectTransform TargetTf;
        /// <summary>
        /// Anchors whose position, localScale, eulerAngles and sizeDelta the target copies; a null
        /// slot selects the (1, 0, 0) scale branch instead.
        /// </summary>
        [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
        public RectTransform[] hengShuTf = new RectTransform[2];
        /// <summary>
        /// A null slot leaves the target's current sprite unchanged for that layout.
        /// </summary>
        [Tooltip("旋转对象显示的图片")]
        public Sprite[] hengShuImg = new Sprite[2];
    }
}

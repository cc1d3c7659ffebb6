/*
 * Moves a set of UI elements between a landscape and a portrait layout. Each TFData pairs a target
 * RectTransform with one template transform and one sprite per orientation. The current
 * orientation lives in CurSceneStaus. The button and ChangeSceneAndRotate switch it and animate
 * the targets with DOTween, while ChangeStatus and ChangeStatusTar copy the templates onto the
 * targets at once. Every switch first finishes and clears the tweens still stored in TweenerLst.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static Game6.UIGame6PositionChange;

namespace Game13
{
    /// <summary>
    /// 游戏三的屏幕旋转管理
    /// </summary>
    public class UIGame13WhirlManager : MonoBehaviour
    {
        /// <summary>
        /// 将要旋转的对象和它对应的位置存在这里面
        /// </summary>
        [Tooltip("将要旋转的对象和它对应的位置存在这里面")][SerializeField]
        private List<TFData> mTargetWhirl = new List<TFData>() { new TFData() };

        /// <summary>
        /// 旋转方式切换的按钮
        /// </summary>
        [SerializeField]
        private Button mTextButton;

        /// <summary>
        /// 动画Tween的队列
        /// </summary>
        private List<Tweener> TweenerLst = new List<Tweener>();
        /// <summary>
        /// 当前横竖屏状态字段
        /// </summary>
        private enPositionType CurSceneStaus;

        /// <summary>
        /// 旋转时间
        /// </summary>
        private float WhirlTime = 0.5f;

        /// <summary>
        /// 改变横竖屏
        /// </summary>
        private void ChangeTranStaus()
        {
            // HorizontalScreen becomes VerticalScreen, and any other value becomes
            // HorizontalScreen. WhirlAction(-1) then animates the targets toward the new layout.
            CurSceneStaus = CurSceneStaus == enPositionType.HorizontalScreen ? enPositionType.VerticalScreen : enPositionType.HorizontalScreen;
            WhirlAction(-1);
        }

        /// <summary>
        /// 获取横竖屏状态
        /// </summary>
        /// <returns></returns>
        public enPositionType GetSceneStaus()
        {
            return CurSceneStaus;
        }

        /// <summary>
        /// 销毁
        /// </summary>
        private void DestoryTween()
        {
            if (TweenerLst!=null)
            {
                for (int i = 0; i < TweenerLst.Count; i++)
                {
                    if (TweenerLst[i]!=null)
                    {
                        // Passing true completes the tween before killing it. The target jumps to
                        // its end value and OnComplete runs, rather than the target stopping part
                        // of the way.
                        TweenerLst[i].Kill(true);
                    }
                }
                TweenerLst.Clear();
            }
        }

        void OnDestroy()
        {
            // This uses Unity's bool conversion, so a button that is already destroyed counts as
            // false and is skipped.
            if (mTextButton)
            {
                mTextButton.onClick.RemoveListener(ChangeTranStaus);
            }
            mTextButton = null;
            mTargetWhirl = null;
            // Because DestoryTween checks TweenerLst for null, a later call does no tween work
            // once it has been cleared here.
            TweenerLst = null;
        }

        /// <summary>
        /// 当场景发生变化 更改状态到状态的对应位置
        /// </summary>
        /// <param name="status">状态枚举</param>
        public void ChangeStatusTar(enPositionType status)
        {
            // Sets the state and applies the template at once with no animation; running tweens
            // are completed and killed first.
            DestoryTween();
            CurSceneStaus = status;
            // Any state other than HorizontalScreen maps to index 1. For example, VerticalScreen
            // reads hengShuTf[1] and hengShuImg[1].
            int index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    int tt=i;
                    // If no template is set for this orientation, the target is hidden instead of
                    // being moved.
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        mTargetWhirl[tt].TargetTf.position = mTargetWhirl[tt].hengShuTf[index].position;
                        mTargetWhirl[tt].TargetTf.localScale = mTargetWhirl[tt].hengShuTf[index].localScale;
                        mTargetWhirl[tt].TargetTf.eulerAngles = mTargetWhirl[tt].hengShuTf[index].eulerAngles;
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        // Vector3(1, 0) gives a scale of (1, 0, 0). This flattens the target to
                        // zero height, so it does not show in this orientation.
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        // GetComponentInChildren returns the first Image on the target or beneath
                        // it. If there is none, the result is null and setting sprite throws.
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }

                }
            }
        }
        void Start()
        {
            if (mTextButton)
            {
                mTextButton.onClick.AddListener(ChangeTranStaus);
            }
        }
        /// <summary>
        /// Returns true only when the state changed and an animation started. Asking for the
        /// current state changes nothing and returns false.
        /// </summary>
        public bool ChangeSceneAndRotate(enPositionType status)
        {
            if (status!=CurSceneStaus)
            {
                CurSceneStaus = status;
                WhirlAction(-1f);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 旋转动作
        /// </summary>
        /// <param name="time"></param>
        private void WhirlAction(float time=-1f)
        {
            // A value of -1 selects the default WhirlTime of 0.5 seconds.
            time = time == -1f ? WhirlTime : time;
            DestoryTween();

            int index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;

            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    // tt is a per-iteration copy, so each OnComplete lambda refers to its own
                    // entry rather than to the shared loop variable.
                    int tt = i;
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // With snapping set to true, DOMove rounds positions to whole units while
                        // it runs. OnComplete then writes the template's exact position.
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[index].position, WhirlTime, true).OnComplete(() =>
                          {
                              mTargetWhirl[tt].TargetTf.position = mTargetWhirl[tt].hengShuTf[index].position;
                          }));
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[index].localScale, WhirlTime).OnComplete(() =>
                          {
                              mTargetWhirl[tt].TargetTf.localScale = mTargetWhirl[tt].hengShuTf[index].localScale;
                          }));
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[index].eulerAngles, WhirlTime).OnComplete(() =>
                          {
                              mTargetWhirl[tt].TargetTf.eulerAngles = mTargetWhirl[tt].hengShuTf[index].eulerAngles;
                          }));
                        // sizeDelta is not tweened. It is set immediately, so the size jumps at
                        // the start while position, scale and rotation animate.
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }

            }

        }
        /// <summary>
        /// Applies the new state with no animation and returns nothing, unlike
        /// ChangeSceneAndRotate.
        /// </summary>
        public void ChangeStatus(enPositionType status)
        {
            // Applies the template at once, like ChangeStatusTar; running tweens are completed and
            // killed first.
            DestoryTween();
            CurSceneStaus = status;
            int index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    int tt = i;
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        mTargetWhirl[tt].TargetTf.position = mTargetWhirl[tt].hengShuTf[index].position;
                        mTargetWhirl[tt].TargetTf.localScale = mTargetWhirl[tt].hengShuTf[index].localScale;
                        mTargetWhirl[tt].TargetTf.eulerAngles = mTargetWhirl[tt].hengShuTf[index].eulerAngles;
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }

                }
            }
        }
    }

    /// <summary>
    /// 旋转对象的数据
    /// </summary>
    [System.Serializable]
    public class TFData
    {
        /// <summary>
        /// 将被控制选择的对象
        /// </summary>
        [Tooltip("将被控制选择的对象")]
        public RectTransform TargetTf;

        /// <summary>
        /// 数组存值顺序为：【0】横屏 【1】竖屏
        /// </summary>
        [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
        public RectTransform[] hengShuTf = new RectTransform[2];
        /// <summary>
        /// 旋转对象显示的图片
        /// </summary>
        [Tooltip("旋转对象显示的图片")]
        public Sprite[] hengShuImg = new Sprite[2];


    }
}

/*
 * Moves a set of UI RectTransforms between two layouts, one per screen orientation, either
 * animated with DOTween or instantly. Each TFData entry pairs a target with one anchor transform
 * and one optional sprite per orientation; slot 0 is used for HorizontalScreen and slot 1 for
 * every other status. The toggle button, SetScreenStatus and JumpToScreenStatus all write the
 * shared CurSceneStaus first and then apply that layout. The animated path stores its tweens in
 * TweenerLst and kills them at the start of the next switch, so a new switch begins from the
 * previous end pose.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;

[System.Serializable]
public class TFData
{
    [Tooltip("将被控制选择的对象")]
    public RectTransform TargetTf;
    [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
    public RectTransform[] hengShuTf = new RectTransform[2];
    [Tooltip("旋转对象显示的图片")]
    public Sprite[] hengShuImg=new Sprite[2];
}
public class UIGameWhirlManager : MonoBehaviour {
    [SerializeField]
    private Button mTextButton;

    [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
    [SerializeField]
    private List<TFData> mTargetWhirl = new List<TFData> {new TFData() };
    /// <summary>
    /// Starts at the enum's default value until a switch or jump sets it.
    /// </summary>
    private enPositionType CurSceneStaus;//屏幕状态
    /// <summary>
    /// Holds the move, scale and rotate tweens of the latest animated switch, three per entry that
    /// has an anchor.
    /// </summary>
    private List<Tweener> TweenerLst = new List<Tweener>();
    [SerializeField]
    private float WhirlTime = 0.5f;

    private void OnDestroy()
    {
        if (mTextButton)
            mTextButton.onClick.RemoveListener(ButtonSmGame);

        mTextButton = null;
        mTargetWhirl = null;
        TweenerLst = null;
    }
    void ButtonHengShuWhirl(float time=-1)
    {
        time = time == -1 ? WhirlTime : time;

        // Kill(true) completes each running tween before killing it, so its OnComplete snap runs
        // and the target reaches the old layout before new tweens start.
        mDone_OnComplete();
        // A status of HorizontalScreen gives slot 0 and any other status gives slot 1, so with two
        // tracked targets a vertical switch reads hengShuTf[1] of each.
        int whichIndex = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
          
        for (int i=0;i< mTargetWhirl.Count;i++)
        {
            if (mTargetWhirl[i].TargetTf)
            {
                // The delegates below capture this per-iteration copy; capturing the loop variable
                // i would give all of them its final value, Count.
                int index = i;

                if (mTargetWhirl[i].hengShuTf[whichIndex])
                {
                    if (mTargetWhirl[i].TargetTf.gameObject.name== "ButtonStUp")
                        Debug.Log("ButtonSmGameMoveTo:ButtonStUp:" + CurSceneStaus + ":" + mTargetWhirl[i].TargetTf.position + ":" + mTargetWhirl[index].hengShuTf[whichIndex].position);

                    if (mTargetWhirl[i].TargetTf.gameObject.name == "ButtonSmGame")
                        Debug.Log("ButtonSmGameMoveTo:" + CurSceneStaus + ":" + mTargetWhirl[i].TargetTf.position + ":" + mTargetWhirl[index].hengShuTf[whichIndex].position);

                    // DOMove tweens the world position with snapping on, so intermediate values
                    // are rounded to whole numbers; the completion callback sets the exact anchor
                    // position.
                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[whichIndex].position, WhirlTime, true).OnComplete(
                    delegate
                    {
                        mTargetWhirl[index].TargetTf.position = mTargetWhirl[index].hengShuTf[whichIndex].position;

                        if (mTargetWhirl[index].TargetTf.gameObject.name == "ButtonStUp")
                            Debug.Log("ButtonSmGameMoveTo:Final:ButtonStUp:" + CurSceneStaus + ":" + mTargetWhirl[index].TargetTf.position + ":" + mTargetWhirl[index].hengShuTf[whichIndex].position);

                        if (mTargetWhirl[index].TargetTf.gameObject.name == "ButtonSmGame")
                            Debug.Log("ButtonSmGameMoveTo:Final:" + CurSceneStaus + ":" + mTargetWhirl[index].TargetTf.position + ":" + mTargetWhirl[index].hengShuTf[whichIndex].position);
                    }));

                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[whichIndex].localScale, WhirlTime).OnComplete(
                        delegate
                        {
                            mTargetWhirl[index].TargetTf.localScale = mTargetWhirl[index].hengShuTf[whichIndex].localScale;
                        }));

                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[whichIndex].eulerAngles, WhirlTime).OnComplete(
                    delegate
                    {
                        mTargetWhirl[index].TargetTf.eulerAngles = mTargetWhirl[index].hengShuTf[whichIndex].eulerAngles;
                    }));
                    // sizeDelta is not tweened; it jumps to the anchor's size at the start of the
                    // animation.
                    mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[index].hengShuTf[whichIndex].sizeDelta;
                }
                else
                {
                    // With no anchor for this orientation the target is not animated and is placed
                    // at this fixed local position at once.
                    mTargetWhirl[i].TargetTf.localPosition = new Vector3(10000, 1, 1);
                }

                // The sprite swap runs whether or not an anchor exists, and it affects the first
                // Image found on the target or its children.
                if (mTargetWhirl[index].hengShuImg[whichIndex] != null)
                {
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[index].hengShuImg[whichIndex];
                }
            }
        }
    }
    public enPositionType GetScreenStatus()
    {
        return CurSceneStaus;
    }
    private void ButtonSmGame()
    {
        // Flips between the two orientations; any status other than HorizontalScreen becomes
        // HorizontalScreen.
        CurSceneStaus = CurSceneStaus == enPositionType.HorizontalScreen ? enPositionType.VerticalScreen : enPositionType.HorizontalScreen;
        ButtonHengShuWhirl();
    }
    void mDone_OnComplete()
    {
        // The null check matters because OnDestroy sets TweenerLst to null.
        if (TweenerLst != null)
        {
            for (int i = 0; i < TweenerLst.Count; i++)
            {
                if (TweenerLst[i] != null)
                    TweenerLst[i].Kill(true);
            }
            TweenerLst.Clear();
        }
    }
    void Start () {
        if (mTextButton)
            mTextButton.onClick.AddListener(ButtonSmGame);
    }
    /// <summary>
    /// Applies the layout for status at once with no tweens. It runs even when status equals the
    /// current one, and it leaves tweens already in TweenerLst running.
    /// </summary>
    public void JumpToScreenStatus(enPositionType status)
    {
        CurSceneStaus = status;
        int whichIndex = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
        for (int i = 0; i < mTargetWhirl.Count; i++)
        {
            if (mTargetWhirl[i].TargetTf)
            {
                int index = i;
                if (mTargetWhirl[i].hengShuTf[whichIndex])
                {
                    mTargetWhirl[index].TargetTf.position = mTargetWhirl[index].hengShuTf[whichIndex].position;
                    mTargetWhirl[index].TargetTf.localScale = mTargetWhirl[index].hengShuTf[whichIndex].localScale;
                    mTargetWhirl[index].TargetTf.eulerAngles = mTargetWhirl[index].hengShuTf[whichIndex].eulerAngles;
                    mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[index].hengShuTf[whichIndex].sizeDelta;
                }
                else
                {
                    mTargetWhirl[i].TargetTf.localPosition = new Vector3(10000, 1, 1);
                }
                if (mTargetWhirl[index].hengShuImg[whichIndex] != null)
                {
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[index].hengShuImg[whichIndex];
                }
            }
        }
    }

    /// <summary>
    /// 开始转屏
    /// </summary>
    public bool SetScreenStatus(enPositionType status)
    {
        // Only a real change starts an animation; the return value tells the caller whether one
        // began.
        if (status != CurSceneStaus)
        {
            CurSceneStaus = status;
            ButtonHengShuWhirl();
            return true;

        }
        return false;
    }
}

/*
 * Animates the attached Image through SpriteFrames. Update builds up Time.deltaTime and steps
 * mCurAnimationIndex once more than 1/FPS seconds have passed. At either end Yoyo is checked
 * before Loop: Yoyo bounces indefinitely, Loop wraps around, and otherwise playback stops.
 * SetSprite shows each frame, can resize it to native size and reports the index to curDelegete.
 * The control methods only set the index and flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 播放图集动画
/// </summary>
[RequireComponent(typeof(Image))]
public class UISpriteAnimationPro : MonoBehaviour
{

    //UI的Image
    Image ms_Image;
    //当前下标
    int mCurAnimationIndex;
    //播放时间
    float mPlayTime;
    //图片集
    public List<Sprite> SpriteFrames;
    /// <summary>
    /// 是否正在播放
    /// </summary>
    public bool IsPlaying;

    /// <summary>
    /// 5 gives one step every 0.2 s; 0 makes the interval infinite, so nothing advances.
    /// </summary>
    public float FPS = 5;
    /// <summary>
    /// 是否自动第一次播放
    /// </summary>
    public bool AutoPlay;
    /// <summary>
    /// 真值: 从前播放　假值,从后播放
    /// </summary>
    public bool Foward = true;
    /// <summary>
    /// 是否循环播放
    /// </summary>
    public bool Loop;
    /// <summary>
    /// 往返播放
    /// </summary>
    public bool Yoyo;

    public delegate void UIAnimationHandle(int index);
    ///<summary>
    ///当前委托
    ///</summary>
    public UIAnimationHandle curDelegete;

    //从前往后播放
    public void Play()
    {
        // Keeps the current index and timer and leaves Yoyo and Loop unchanged.
        IsPlaying = true;
        Foward = true;
    }

    public void PlayForward()
    {
        IsPlaying = true;
        Foward = true;
    }

    //从后往前播放 
    public void Play_FromBackward()
    {
        IsPlaying = true;
        Foward = false;
    }
    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Pause()
    {
        // Only clears the flag; the index and timer stay for Resume.
        IsPlaying = false;
    }
    public void StopPlaying()
    {
        IsPlaying = false;
    }
    void Awake()
    {
        ms_Image = GetComponent<Image>();
    }
    void CacheImage()
    {
        ms_Image = GetComponent<Image>();
    }
    // Use this for initialization
    void Start()
    {
        // When AutoPlay is false, a Play made before Start is cancelled here; the Play_ methods
        // set AutoPlay, so their playback survives.
        if (AutoPlay)
        {
            Play();
        }
        else
        {
            IsPlaying = false;
        }
    }
    void ApplyAutoPlay()
    {
        if (AutoPlay)
        {
            Play();
        }
        else
        {
            IsPlaying = false;
        }
    }

    /// <summary>
    /// 更新当前图片
    /// </summary>
    /// <param name="index"></param>
    void SetSprite(int index)
    {
        // Fetches the image for calls that come before Awake.
        if (ms_Image == null)
        {
            ms_Image = GetComponent<Image>();
        }
        // An index outside 0..Count-1 throws, including -1 from ShowLastFrame on an empty list.
        ms_Image.sprite = SpriteFrames[index];
        if (isSetNative)
        {
            ms_Image.SetNativeSize();
        }
        if (curDelegete != null)
        {
            curDelegete(index);
        }
    }
    void ShowSprite(int index)
    {
        SetSprite(index);
    }
    /// <summary>
    /// 图片帧数
    /// </summary>
    /// <returns></returns>
    public int FLPSMaxCap()
    {
        return SpriteFrames.Count;
    }
    public int GetFrameCount()
    {
        return SpriteFrames.Count;
    }
    void Update()
    {
        if (!IsPlaying)
            return;
        // Returning before the timer keeps time from building up on an empty list.
        if (FLPSMaxCap() == 0)
            return;
        mPlayTime += Time.deltaTime;
        // Strictly greater than the interval. The timer resets to 0, so leftover time is lost and
        // one long frame gives at most one step.
        if (mPlayTime > 1.0f / FPS)
        {
            mPlayTime = 0f;
            //AudioPlay
            if (mCurAnimationIndex == mAddVolueIndex)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(mAddVolueKey);
            }
            if (Foward)
            {
                mCurAnimationIndex++;
            }
            else
            {
                mCurAnimationIndex--;
            }
            //正向结束
            if (mCurAnimationIndex >= FLPSMaxCap())
            {
                if (Yoyo)
                {
                    // Example with 4 frames: 0,1,2,3 then back to 2,1,0, then 1 forward again.
                    // Direction is set outright, not toggled.
                    mCurAnimationIndex = FLPSMaxCap() - 2;
                    Foward = false;
                }
                else
                {
                    if (Loop)
                    {
                        // Without Yoyo, looping returns to frame 0.
                        mCurAnimationIndex = 0; //循环
                    }
                    else
                    {
                        // Stops with the last frame shown and the index left at Count, so Play
                        // alone will not restart.
                        IsPlaying = false;//否则
                        return;
                    }
                }
            }
            else if (mCurAnimationIndex < 0)//反向结束
            {
                if (Yoyo)
                {
                    // Bounces off frame 0 to frame 1, going forward.
                    mCurAnimationIndex = 1;
                    Foward = true;
                }
                else
                {
                    if (Loop)
                    {
                        // Backward looping wraps to the last frame.
                        mCurAnimationIndex = FLPSMaxCap() - 1; //循环
                    }
                    else
                    {
                        IsPlaying = false;//否则
                        return;
                    }
                }
            }
            SetSprite(mCurAnimationIndex);
        }
    }
    void UpdateFrame()
    {
        // Runs one more tick, subject to IsPlaying and the timer.
        Update();
    }
    /// <summary>
    /// 设置图片颜色
    /// </summary>
    /// <param name="w">颜色</param>
    public void setPictureColor(Color w)
    {
        // Has no effect until ms_Image is cached.
        if (ms_Image != null)
        {
            ms_Image.color = w;
        }
    }
    public void SetImageColor(Color color)
    {
        if (ms_Image != null)
        {
            ms_Image.color = color;
        }
    }
    /// <summary>
	/// Stops the animation (resets to default).
	/// </summary>
	public void Stop()
    {
        // Rewinds to frame 0 and shows it, so a later Resume starts from the beginning.
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        IsPlaying = false;

    }
    //从第一帧重新播放
    public void ReStop()
    {
        // Shows frame 0 and plays forward; Yoyo and Loop keep their values.
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        Play();
    }
    //强制显示第一帧
    public void ShowFirstFrame()
    {
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        IsPlaying = false;
    }
    //强制显示最后一帧
    public void ShowLastFrame()
    {
        // Shows the final frame and halts.
        mCurAnimationIndex = SpriteFrames.Count - 1;
        SetSprite(mCurAnimationIndex);
        IsPlaying = false;
    }
    /// <summary>
    ///从后往前播放
    /// </summary>
    public void PlayOnce_FromBackward()
    {
        // Moves toward frame 0; Yoyo or Loop can keep it running past that frame.
        IsPlaying = true;
        Foward = false;
    }
    //从第一帧再次播放
    public void RePlayOnce()
    {
        //强制回到第一帧
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        Play();
    }
    /// <summary>
    ///设置播放动画中最后一帧
    /// </summary>
    public void SetLastFrame()
    {
        mCurAnimationIndex = SpriteFrames.Count - 1;
        SetSprite(mCurAnimationIndex);
        IsPlaying = false;
    }
    //继续播放
    public void Resume()
    {
        // Continues from the current index with the kept timer, so the first step may come early.
        if (!IsPlaying)
        {
            IsPlaying = true;
        }
    }
    public void ResumePlay()
    {
        if (!IsPlaying)
        {
            IsPlaying = true;
        }
    }
    /// <summary>
    /// Defaults to true and is overwritten by each Play_ method's argument for all later frames.
    /// </summary>
    private bool isSetNative = true;
    /// <summary>
    /// 播放到指定帧时播放声音
    /// </summary>
    /// <param name="index">帧数</param>
    /// <param name="key">声音key</param>
    private int mAddVolueIndex = -1;
    private string mAddVolueKey = string.Empty;
    /// <summary>
    /// Holds one frame/sound pair; calling it again replaces that pair.
    /// </summary>
    public void SetAudio(int index, string key)
    {
        mAddVolueIndex = index;
        mAddVolueKey = key;
    }
    public void SetFrameAudio(int index, string key)
    {
        mAddVolueIndex = index;
        mAddVolueKey = key;
    }
	#region 功能欢迎光临修改
    /// <summary>
    /// 从第一帧开始从前往后播放
    /// </summary>
    /// <param name="isSetNative">真值,设置原始大小</param>
    public void Play_FromAToBToBTransform(bool isSetNative = true)
    {
        // Resets to frame 0 and sets AutoPlay so Start will not cancel it; Yoyo and Loop still
        // decide what happens at the end.
        this.isSetNative = isSetNative;
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
    }
    /// <summary>
    /// 从第一帧开始从前往后播放
    /// </summary>
    /// <param name="isSetNative">If set to <c>true</c> is set native.</param>
    public void PlayOnce_FromAToBTransform(bool isSetNative = true)
    {
        // Sets the same state as Play_FromAToBToBTransform; the end behaviour still depends on
        // Yoyo and Loop.
        this.isSetNative = isSetNative;
        mCurAnimationIndex = 0;
        SetSprite(mCurAnimationIndex);
        IsPlaying = true;
        Foward = true;
        AutoPlay = true;
    }
    #endregion
}

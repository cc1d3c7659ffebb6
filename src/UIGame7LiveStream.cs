/*
 * Runs a live video panel in which a UMP media player on the same object plays a stream into its
 * RawImage. The panel's buttons start, stop or restart playback, and a waiting texture stands in
 * for the picture whenever playback is requested. Update watches the player state and that texture
 * flag to toggle the "live not started" info, and it hides the sliding control bar once its
 * timeout passes. The bar moves by DOTween, with only one tween alive at a time. MyStart must run
 * before any handler, because it fetches the player and image and wires the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

/// <summary>
/// Makes sure the GetComponent call for the player in MyStart finds one. The RawImage is not
/// required, so it has to be added separately.
/// </summary>
[RequireComponent(typeof(UMP.UniversalMediaPlayer))]
public class UIGame7LiveStream : MonoBehaviour
{
    [SerializeField] GameObject m_LiveOffInfoGo;
    [SerializeField] GameObject m_NetTipsRootGo;
    [SerializeField] Button m_VedioPlayButton;
    [SerializeField] Button m_VedioRefreshButton;
    [SerializeField] Button m_LiveStreamButtom;
    [SerializeField] RectTransform m_MoveVideoRoot;
    [SerializeField] Texture2D m_WaiteTexture;

    UMP.UniversalMediaPlayer m_UMPPlayer;
    RawImage m_RawImage;
    /// <summary>
    /// True while the waiting texture is shown. Update treats this like playing and keeps the
    /// live-off info hidden.
    /// </summary>
    bool IsShowWaiteTexture;
    /// <summary>
    /// Real-time deadline after which Update hides the control bar.
    /// </summary>
    float CurButtonShowTime;
    bool IsVedioButtonShow;
    readonly float VedioButtonShowTime = 10;
    /// <summary>
    /// Local Y of the hidden bar; 0 is the shown position.
    /// </summary>
    readonly float VideoButtonHideY = -50;

    float ShowTweenTime = 0.3f;              //移动视频窗口的动画时间
    float WaitTipsShowTime = 3;              //等待提示出现的时间
    bool IsShowLiveOffText = true;          //是否显示直播未开始的文本
    Tweener VideoButtonTweener;             //视频控制button的tween控制器
    Coroutine ShowNetTipsCor;               //显示视频提示协程

    internal void MyStart()
    {
        m_UMPPlayer = GetComponent<UMP.UniversalMediaPlayer>();
        m_RawImage = GetComponent<RawImage>();

        m_VedioPlayButton.transform.parent.localPosition = new Vector2(0, VideoButtonHideY);

        m_VedioPlayButton.onClick.AddListener(OnVideoPlayClick);
        m_VedioRefreshButton.onClick.AddListener(OnVideoRefreshClick);
        m_LiveStreamButtom.onClick.AddListener(OnLiveStreamClick);

        m_NetTipsRootGo.SetActive(false);

        //default
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }

    private void OnDestroy()
    {
        m_VedioPlayButton.onClick.RemoveAllListeners();
        m_VedioRefreshButton.onClick.RemoveAllListeners();
        m_LiveStreamButtom.onClick.RemoveAllListeners();

        if (m_UMPPlayer != null)
            m_UMPPlayer.Stop();

        m_UMPPlayer = null;
        m_VedioPlayButton = null;
        m_VedioRefreshButton = null;
        m_LiveStreamButtom = null;

        if (ShowNetTipsCor != null)
            StopCoroutine(ShowNetTipsCor);
        ShowNetTipsCor = null;
    }

    //控制buttom窗口的显示
    private void Update()
    {
        // Uses unscaled real time, so the timeout ignores Time.timeScale. For example, a bar
        // opened at 100 s hides on the first frame after 110 s.
        if (IsVedioButtonShow && CurButtonShowTime < Time.realtimeSinceStartup)
        {
            IsVedioButtonShow = false;
            DoMoveVideoWindow(VideoButtonHideY);
        }

        if (m_UMPPlayer != null && m_LiveOffInfoGo != null)
        {
            // IsShowLiveOffText caches the info object's state, so SetActive runs only on a
            // change. The info reappears only when the player is stopped and the waiting texture
            // has been cleared, as after the stop branch of the play button or a pause.
            if ((m_UMPPlayer.IsPlaying && IsShowLiveOffText) || (IsShowLiveOffText && IsShowWaiteTexture))//播放状态
            {
                m_LiveOffInfoGo.SetActive(false);
                IsShowLiveOffText = false;
            }
            else if (!m_UMPPlayer.IsPlaying && !IsShowLiveOffText && !IsShowWaiteTexture)
            {
                m_LiveOffInfoGo.SetActive(true);
                IsShowLiveOffText = true;
            }
        }
    }

    //刷新video
    private void OnVideoRefreshClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

        ShowNetTips();

        // Stop followed by Play restarts the stream on the current path.
        m_UMPPlayer.Stop();
        m_UMPPlayer.Play();

        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }


    //点击播放按钮
    private void OnVideoPlayClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

        if (m_UMPPlayer.IsPlaying)
        {
            m_UMPPlayer.Stop(false);
            // Clearing the texture and the flag lets Update show the live-off info on the next
            // frame.
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
        else
        {
            ShowNetTips();

            m_UMPPlayer.Play();

            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }

    private void OnLiveStreamClick()
    {
        if (IsVedioButtonShow)
        {
            DoMoveVideoWindow(VideoButtonHideY);
            IsVedioButtonShow = false;
        }
        else
        {
            // Opening the bar sets a fresh 10 s deadline; closing it ignores the deadline.
            DoMoveVideoWindow(0.0f);
            IsVedioButtonShow = true;
            CurButtonShowTime = Time.realtimeSinceStartup + VedioButtonShowTime;
        }
    }

    private void DoMoveVideoWindow(float a)
    {
        if (VideoButtonTweener != null)
        {
            // Kills any running tween so two moves never compete. With false, the killed tween's
            // OnComplete snap does not run.
            VideoButtonTweener.Kill(false);
            VideoButtonTweener = null;
        }
        VideoButtonTweener = m_MoveVideoRoot.DOLocalMoveY(a, ShowTweenTime, false).OnComplete(delegate ()
        {
            // Snaps to the exact target at the end of the tween.
            m_MoveVideoRoot.localPosition = new Vector2(0f, a);
        });
    }

    void OnApplicationPause(bool pause)//(被别的窗口覆盖时，游戏直接pause，所以需要根据情况相应修改video的显示)
    {
        // Only the pause case is handled here; resuming is done by OnApplicationFocus.
        if (pause)
        {//程序进入暂停状态
            m_UMPPlayer.Stop();
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            // Playback restarts on every focus gain, even if the user had stopped it.
            m_UMPPlayer.Play();
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
    }

    internal void ChangeVideoPath(string a, bool b)
    {
        // Reopens only when the new path differs, so passing the current URL does not interrupt
        // playback.
        if (m_UMPPlayer.GetPath().CompareTo(a) != 0)
        {
            m_UMPPlayer.SetPath(a);
            m_UMPPlayer.OpenPath(a, b);
        }
    }

    private void ShowNetTips()
    {
        // Restarting the coroutine keeps the tips up for a full 3 s after the latest click.
        if (ShowNetTipsCor != null)
            StopCoroutine(ShowNetTipsCor);
        ShowNetTipsCor = StartCoroutine(ShowNetTipsCoroutine());
    }

    //显示直播链接的提示
    private IEnumerator ShowNetTipsCoroutine()
    {
        m_NetTipsRootGo.SetActive(true);
        yield return new WaitForSeconds(WaitTipsShowTime);
        m_NetTipsRootGo.SetActive(false);
        // Clears the handle so a later ShowNetTips does not try to stop a finished coroutine.
        ShowNetTipsCor = null;
    }
}

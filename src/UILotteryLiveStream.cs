/*
 * Drives a live-stream panel around the UniversalMediaPlayer on the same object. MyStart caches
 * the player and RawImage, parks the control strip at its hidden offset and wires three buttons:
 * play toggles playback, refresh restarts it, and the stream button slides the controls in or out.
 * Each start of playback shows a waiting texture and a network tips panel for three seconds, run
 * through one coroutine handle that is stopped before it is restarted. Update hides the controls
 * again after ten seconds and shows the live-off info only while the player is idle and no waiting
 * texture is flagged. MyStart must run before the focus, pause and button handlers, because they
 * use the cached player and RawImage directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UMP;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UniversalMediaPlayer))]
public class UILotteryLiveStream : MonoBehaviour
{
    /// <summary>
    /// Shown by Update while the player is not playing and no waiting texture is flagged.
    /// </summary>
    [SerializeField]
    private GameObject m_LiveOffInfoGo;

    [SerializeField]
    private GameObject m_NetTipsRootGo;

    [SerializeField]
    private Button m_VedioPlayButton;

    [SerializeField]
    private Button m_VedioRefreshButton;

    [SerializeField]
    private Button m_LiveStreamButtom;

    /// <summary>
    /// Slid along local X by SetVedioButton: 0 shows the controls and VideoButtonHideX hides them.
    /// </summary>
    [SerializeField]
    private RectTransform m_MoveVideoRoot;

    [SerializeField]
    private Texture2D m_WaiteTexture;

    private UniversalMediaPlayer m_UMPPlayer;

    private RawImage m_RawImage;

    /// <summary>
    /// Set true by every call that starts playback and cleared by every stop or pause; while it is
    /// true, Update keeps the live-off info hidden even if the player is not yet playing.
    /// </summary>
    private bool IsShowWaiteTexture = false;

    /// <summary>
    /// Records what Update last did to m_LiveOffInfoGo, so SetActive is called only when the state
    /// changes.
    /// </summary>
    private bool IsShowLiveOffText = true;

    private readonly float VedioButtonShowTime = 10.0f;

    private readonly float VideoButtonHideX = 60.0f;

    /// <summary>
    /// A real-time deadline; if the controls are shown at 100 s, the first Update after 110 s hides
    /// them.
    /// </summary>
    private float CurButtonShowTime = 0.0f;
    private bool IsVedioButtonShow = false;

    /// <summary>
    /// Kept so that a new slide can kill the one still running instead of both tweening the same
    /// root.
    /// </summary>
    private Tweener VideoButtonTweener = null;

    private float ShowTweenTime = 0.3f;

    private float WaitTipsShowTime = 3.0f;
    private Coroutine ShowNetTipsCor = null;

    void OnApplicationFocus(bool focus)
    {
        // Playback restarts on regaining focus because OnApplicationPause stops the player when
        // the app is paused, unless the user had stopped it (the RawImage is then disabled).
        if (focus && m_RawImage.enabled)
        {
            m_UMPPlayer.Play();
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
	}

	private void Update()
	{
        if (IsVedioButtonShow)
        {
            // realtimeSinceStartup is used, so a changed Time.timeScale does not stretch the ten
            // seconds.
            if (CurButtonShowTime < Time.realtimeSinceStartup)
            {
                IsVedioButtonShow = false;
                SetVedioButton(VideoButtonHideX);
            }
        }

        if (m_UMPPlayer != null && m_LiveOffInfoGo != null)
        {
            // Hides the info when playback has begun or a waiting texture is up. For example,
            // right after Play the player may not be playing yet, but IsShowWaiteTexture is true,
            // so the info is hidden at once.
            if ((m_UMPPlayer.IsPlaying && IsShowLiveOffText) || (IsShowLiveOffText && IsShowWaiteTexture))
            {
                m_LiveOffInfoGo.SetActive(false);
                IsShowLiveOffText = false;
            }
            else if (!m_UMPPlayer.IsPlaying && !IsShowLiveOffText && !IsShowWaiteTexture)
            {
                m_LiveOffInfoGo.SetActive(true);
                IsShowLiveOffText = true;
            }

            if (IsShowLiveOffText)
            {
                // Runs on every frame while the live-off info is showing.
                IsOpenIconDrawShow();
            }
        }
    }

    private void OnDestroy()
    {
        m_VedioPlayButton.onClick.RemoveAllListeners();
        m_VedioRefreshButton.onClick.RemoveAllListeners();
        m_LiveStreamButtom.onClick.RemoveAllListeners();
        if (m_UMPPlayer != null)
        {
            m_UMPPlayer.Stop();
        }

        m_UMPPlayer = null;
        m_VedioPlayButton = null;
        m_VedioRefreshButton = null;
        m_LiveStreamButtom = null;
        // The tips coroutine would otherwise keep a handle on this destroyed object and try to
        // toggle m_NetTipsRootGo later.
        if (ShowNetTipsCor != null)
        {
            StopCoroutine(ShowNetTipsCor);
        }

        ShowNetTipsCor = null;
    }

    internal void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Clearing the texture and flag lets Update show the live-off info while paused; the
            // RawImage stays enabled, so OnApplicationFocus restarts playback.
            m_UMPPlayer.Stop();
            m_RawImage.texture = null;
            IsShowWaiteTexture = false;
        }
    }

    /// <summary>
    /// 展示网络提示信息
    /// </summary>
    /// <returns>The net tips.</returns>
    private IEnumerator ShowNetTips()
    {
        m_NetTipsRootGo.SetActive(true);
        yield return new WaitForSeconds(WaitTipsShowTime);
        m_NetTipsRootGo.SetActive(false);
        // Clears the handle, so later callers do not stop a coroutine that has already finished.
        ShowNetTipsCor = null;
    }

    // 打开重绘层显示控制
    private void IsOpenIconDrawShow()
    {
        if (UIGame8Root.GetInstance() != null)
        {
            UIGame8Root.GetInstance().RefreshTimePg();
        }
    }

    //设置视频控件
    private void ShowStopVedioButton()
    {
        // A user stop also disables the RawImage, which keeps OnApplicationFocus from restarting
        // playback.
        if (m_UMPPlayer.IsPlaying)
        {
            m_UMPPlayer.Stop();
            //直播流接口则为空防止闪现
            m_RawImage.texture = null;
            m_RawImage.enabled = false;
            IsShowWaiteTexture = false;
        }
        else
        {
            if (ShowNetTipsCor != null)
            {
                StopCoroutine(ShowNetTipsCor);
            }
            ShowNetTipsCor = StartCoroutine(ShowNetTips());
            m_UMPPlayer.Play();
            m_RawImage.enabled = true;
            m_RawImage.texture = m_WaiteTexture;
            IsShowWaiteTexture = true;
        }
	}

    internal void SetYoutubeLive(string id, bool auto)
    {
        // A matching id does nothing, so repeated calls with the same stream do not restart
        // playback.
        if (m_UMPPlayer.Path.CompareTo(id) != 0)
        {
            m_UMPPlayer.SetVideoPath(id, auto);
            RefreshVideoButtom();
        }
    }

    // 刷新开播视频
    private void RefreshVideoButtom()
    {
        if (ShowNetTipsCor != null)
        {
            StopCoroutine(ShowNetTipsCor);
        }

        ShowNetTipsCor = StartCoroutine(ShowNetTips());
        // Stop before Play forces a restart even if the player is already running.
        m_UMPPlayer.Stop();
        m_RawImage.enabled = true;
        m_UMPPlayer.Play();
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }

    /// <summary>
    /// Behaves the same as SetYoutubeLive.
    /// </summary>
    internal void SetYoutubeLiveStream(string id, bool auto)
	{
		if (m_UMPPlayer.Path.CompareTo(id) != 0)
		{
			m_UMPPlayer.SetVideoPath(id, auto);
            RefreshVideoButtom();
        }
	}

    internal void MyStart()
    {
        m_UMPPlayer = GetComponent<UniversalMediaPlayer>();
        m_RawImage = GetComponent<RawImage>();
        // Matches IsVedioButtonShow starting false, so the first stream-button press slides the
        // controls in.
        m_VedioPlayButton.transform.parent.localPosition = new Vector2(VideoButtonHideX, 0);

        m_VedioPlayButton.onClick.AddListener(ShowStopVedioButton);
        m_VedioRefreshButton.onClick.AddListener(RefreshVideoButtom);
        m_LiveStreamButtom.onClick.AddListener(ShowHideVedioButton);
        m_NetTipsRootGo.SetActive(false);
        m_RawImage.texture = m_WaiteTexture;
        IsShowWaiteTexture = true;
    }

    /// <summary>
    /// 设置视频显示
    /// </summary>
    /// <param name="showX">Show x.</param>
    private void SetVedioButton(float showX)
    {
        if (VideoButtonTweener != null)
        {
            VideoButtonTweener.Kill();
            VideoButtonTweener = null;
        }

        VideoButtonTweener = m_MoveVideoRoot.DOLocalMoveX(showX, ShowTweenTime).OnComplete(delegate ()
        {
            // Snaps to the exact target with Y at 0 after the tween has finished.
            m_MoveVideoRoot.localPosition = new Vector2(showX, 0);
        });
    }

    private void ShowHideVedioButton()
    {
        if (IsVedioButtonShow)
        {
            SetVedioButton(VideoButtonHideX);
            IsVedioButtonShow = false;
        }
        else
        {
            SetVedioButton(0);
            IsVedioButtonShow = true;
            // Each show resets the deadline to ten seconds from now.
            CurButtonShowTime = Time.realtimeSinceStartup + VedioButtonShowTime;
        }
    }
}

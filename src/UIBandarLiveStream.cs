/*
 * Runs a live video panel on a UniversalMediaPlayer and a RawImage on the same object. MyStart or
 * InitPlayer caches both components and wires the play, refresh and toggle buttons. Every Play
 * call shows a waiting texture and sets a wait flag. Each frame, Update uses that flag and the
 * player's IsPlaying state to show or hide an off-air notice, and it slides the video buttons back
 * out after ten seconds of real time. Pausing the app stops playback, and regaining focus plays
 * again.
 */
using System.Collections;
using DG.Tweening;
using UMP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only the player is required here, but RawImage is also fetched from this object with
/// GetComponent.
/// </summary>
[RequireComponent(typeof(UniversalMediaPlayer))]
public class UIBandarLiveStream : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject m_LiveOffInfoGo;

    [UnityEngine.SerializeField]
    private GameObject m_NetTipsRootGo;

    [UnityEngine.SerializeField]
    private Button m_VedioPlayButton;

    [UnityEngine.SerializeField]
    private Button m_VedioRefreshButton;

    [UnityEngine.SerializeField]
    private Button m_LiveStreamButtom;

    [UnityEngine.SerializeField]
    private RectTransform m_MoveVideoRoot;

    [UnityEngine.SerializeField]
    private Texture2D m_WaiteTexture;

    private UniversalMediaPlayer m_UMPPlayer;

    private RawImage m_RawImage;

    /// <summary>
    /// Set on every Play call and cleared when playback is stopped by the play button or by a
    /// pause; while it is true, Update keeps the off notice hidden.
    /// </summary>
    private bool IsShowWaiteTexture;

    /// <summary>
    /// Deadline on the realtimeSinceStartup clock, so the hide timer keeps running even when
    /// timeScale is 0.
    /// </summary>
    private float CurButtonShowTime;

    private bool IsVedioButtonShow;

    private Tweener VideoButtonTweener;

    private Coroutine ShowNetTipsCor;

    private readonly float VedioButtonShowTime = 10f;

    /// <summary>
    /// A local x of 60 is the hidden position for the buttons, and 0 is the shown one.
    /// </summary>
    private readonly float VideoButtonHideX = 60f;

    private float ShowTweenTime = 0.3f;

    private float WaitTipsShowTime = 3f;

    /// <summary>
    /// Starts true, so the first Update after setup, with the wait flag set, hides the notice once.
    /// </summary>
    private bool IsShowLiveOffText = true;

    /// <summary>
    /// Stop and then Play restarts the stream; restoring the wait texture and flag keeps the off
    /// notice hidden during the restart.
    /// </summary>
    private void OnRefreshButtonClick()
    {
        this.ShowNetTips();
        this.m_UMPPlayer.Stop();
        this.m_RawImage.enabled = true;
        this.m_UMPPlayer.Play();
        this.m_RawImage.texture = this.m_WaiteTexture;
        this.IsShowWaiteTexture = true;
    }

    /// <summary>
    /// Does the same setup as InitPlayer, and each call adds every button handler again, so calling
    /// both, or either one twice, runs a handler twice per click.
    /// </summary>
    internal void MyStart()
    {
        this.m_UMPPlayer = this.GetComponent<UniversalMediaPlayer>();
        this.m_RawImage = this.GetComponent<RawImage>();
        this.m_VedioPlayButton.transform.parent.localPosition = new Vector2(this.VideoButtonHideX, 0f);
        this.m_VedioPlayButton.onClick.AddListener(this.OnPlayButtonClick);
        this.m_VedioRefreshButton.onClick.AddListener(this.OnRefreshButtonClick);
        this.m_LiveStreamButtom.onClick.AddListener(this.OnLiveStreamButtonClick);
        this.m_NetTipsRootGo.SetActive(false);
        this.m_RawImage.texture = this.m_WaiteTexture;
        this.IsShowWaiteTexture = true;
    }

    private void Update()
    {
        // Example: a toggle click at realtime 100 sets the deadline to 110, and the first frame
        // after 110 slides the buttons out.
        if (this.IsVedioButtonShow && this.CurButtonShowTime < Time.realtimeSinceStartup)
        {
            this.IsVedioButtonShow = false;
            this.MoveVideoButtons(this.VideoButtonHideX);
        }

        if (this.m_UMPPlayer != null && this.m_LiveOffInfoGo != null)
        {
            // The off notice hides when IsPlaying is true, or while the wait texture is up. It
            // reappears only when IsPlaying is false and the wait texture has been cleared.
            // IsShowLiveOffText stops SetActive from being called every frame.
            if (this.m_UMPPlayer.IsPlaying && this.IsShowLiveOffText || this.IsShowLiveOffText && this.IsShowWaiteTexture)
            {
                this.m_LiveOffInfoGo.SetActive(false);
                this.IsShowLiveOffText = false;
            }
            else if (!this.m_UMPPlayer.IsPlaying && !this.IsShowLiveOffText && !this.IsShowWaiteTexture)
            {
                this.m_LiveOffInfoGo.SetActive(true);
                this.IsShowLiveOffText = true;
            }

            // The root is notified every frame while the notice flag is set, not only when the
            // flag changes.
            if (this.IsShowLiveOffText)
            {
                this.NotifyRootLiveOff();
            }
        }
    }

    /// <summary>
    /// Uses m_UMPPlayer and m_RawImage with no null check, so setup must have run before focus
    /// events arrive.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            this.m_UMPPlayer.Play();
            this.m_RawImage.texture = this.m_WaiteTexture;
            this.IsShowWaiteTexture = true;
        }
    }

    private void ShowNetTips()
    {
        // Stopping the earlier run restarts the three-second timer, so an older run cannot hide
        // the panel early.
        if (this.ShowNetTipsCor != null)
        {
            this.StopCoroutine(this.ShowNetTipsCor);
        }

        this.ShowNetTipsCor = this.StartCoroutine(this.ShowNetTipsRoutine());
    }

    private void NotifyRootLiveOff()
    {
        // Skipped when GetInstance() returns null.
        if (UIGame8Root.GetInstance() != null)
        {
            UIGame8Root.GetInstance().RefreshTimePg();
        }
    }

    private IEnumerator ShowNetTipsRoutine()
    {
        this.m_NetTipsRootGo.SetActive(true);
        yield return new WaitForSeconds(this.WaitTipsShowTime);
        this.m_NetTipsRootGo.SetActive(false);
        // Clearing the handle stops ShowNetTips and OnDestroy from later stopping a coroutine that
        // has already finished.
        this.ShowNetTipsCor = null;
    }

    private void MoveVideoButtons(float targetX)
    {
        // Killing the running tween keeps two moves from fighting over the x position.
        if (this.VideoButtonTweener != null)
        {
            TweenExtensions.Kill(this.VideoButtonTweener);
            VideoButtonTweener = null;
        }

        this.VideoButtonTweener =
            TweenSettingsExtensions.OnComplete(
                ShortcutExtensions.DOLocalMoveX(this.m_MoveVideoRoot, targetX, this.ShowTweenTime), delegate
                {
                    // At the end of the tween the root is snapped to the exact target x, and y is
                    // reset to 0.
                    this.m_MoveVideoRoot.localPosition = new Vector2(targetX, 0f);
                });
    }

    internal void SetVideoPath(string path, bool flag)
    {
        // SetVideoPath is only called when the path differs from Path, so passing the current path again
        // does nothing.
        if (this.m_UMPPlayer.Path.CompareTo(path) != 0)
        {
            this.m_UMPPlayer.SetVideoPath(path, flag);
        }
    }

    private void OnLiveStreamButtonClick()
    {
        // The click toggles the buttons: if they are shown it hides them at once, otherwise it
        // shows them and starts the ten-second deadline.
        if (this.IsVedioButtonShow)
        {
            this.MoveVideoButtons(this.VideoButtonHideX);
            this.IsVedioButtonShow = false;
            return;
        }

        this.MoveVideoButtons(0f);
        this.IsVedioButtonShow = true;
        this.CurButtonShowTime = Time.realtimeSinceStartup + this.VedioButtonShowTime;
    }

    private void OnPlayButtonClick()
    {
        // Stopping clears and disables the RawImage and clears the wait flag, so the next Update
        // can show the off notice.
        if (this.m_UMPPlayer.IsPlaying)
        {
            this.m_UMPPlayer.Stop();
            this.m_RawImage.texture = null;
            this.m_RawImage.enabled = false;
            this.IsShowWaiteTexture = false;
            return;
        }

        // Starting playback shows the net tips and restores the wait texture.
        this.ShowNetTips();
        this.m_UMPPlayer.Play();
        this.m_RawImage.enabled = true;
        this.m_RawImage.texture = this.m_WaiteTexture;
        this.IsShowWaiteTexture = true;
    }

    internal void InitPlayer()
    {
        this.m_UMPPlayer = this.GetComponent<UniversalMediaPlayer>();
        this.m_RawImage = this.GetComponent<RawImage>();
        this.m_VedioPlayButton.transform.parent.localPosition = new Vector2(this.VideoButtonHideX, 0f);
        this.m_VedioPlayButton.onClick.AddListener(this.OnPlayButtonClick);
        this.m_VedioRefreshButton.onClick.AddListener(this.OnRefreshButtonClick);
        this.m_LiveStreamButtom.onClick.AddListener(this.OnLiveStreamButtonClick);
        this.m_NetTipsRootGo.SetActive(false);
        this.m_RawImage.texture = this.m_WaiteTexture;
        this.IsShowWaiteTexture = true;
    }

    private void OnDestroy()
    {
        this.m_VedioPlayButton.onClick.RemoveAllListeners();
        this.m_VedioRefreshButton.onClick.RemoveAllListeners();
        this.m_LiveStreamButtom.onClick.RemoveAllListeners();
        if (this.m_UMPPlayer != null)
        {
            this.m_UMPPlayer.Stop();
        }

        this.m_UMPPlayer = null;
        this.m_VedioPlayButton = null;
        this.m_VedioRefreshButton = null;
        this.m_LiveStreamButtom = null;
        if (this.ShowNetTipsCor != null)
        {
            this.StopCoroutine(this.ShowNetTipsCor);
        }

        this.ShowNetTipsCor = null;
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            // Unlike a stop from the play button, this leaves the RawImage enabled; with the wait
            // flag cleared, Update will show the off notice.
            this.m_UMPPlayer.Stop();
            this.m_RawImage.texture = null;
            this.IsShowWaiteTexture = false;
        }
    }

    internal void ChangeVideoPath(string path, bool flag)
    {
        // Same check as SetVideoPath: the path is passed on only when it differs from the current
        // one.
        if (this.m_UMPPlayer.Path.CompareTo(path) != 0)
        {
            this.m_UMPPlayer.SetVideoPath(path, flag);
        }
    }
}

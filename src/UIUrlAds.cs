/*
 * Shows an ad image downloaded from a URL and hides a loading circle once the download finishes.
 * The close button and the background mask both close the page through PageManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIUrlAds : MonoBehaviour
{
    [SerializeField]
    private RawImage mShowImg;

    [SerializeField]
    private Button mCloseBtn;

    [SerializeField]
    private Button mCloseMask;

    [SerializeField]
    private GameObject mCircle;

    private float mClosePageTime;

    private float mCanCloseTime;

    public void ShowAds(string url)
    {
        // Real-time deadlines 3 and 2 seconds after the call; for example, a call at 10.0 gives
        // 13.0 and 12.0.
        this.mClosePageTime = Time.realtimeSinceStartup + 3f;
        this.mCanCloseTime = Time.realtimeSinceStartup + 2f;
        StartCoroutine(LoadImage(url));
    }

    private void Start()
    {
        this.mCloseBtn.onClick.AddListener(CloseAds);
        this.mCloseMask.onClick.AddListener(CloseAds);
    }

    private void CloseAds()
    {
        PageManager.bas(PageManager.sy);
    }

    private void Update()
    {
    }

    private IEnumerator LoadImage(string url)
    {
        var www = new WWW(url);
        yield return www;
        // Assigned whether or not the request failed, and the circle is hidden either way.
        this.mShowImg.texture = www.texture;
        this.mCircle.gameObject.SetActive(false);
    }
}

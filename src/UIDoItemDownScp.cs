/*
 * Drives one game entry's download badge through three states: already downloaded, needs download,
 * and downloading. Init resolves the entry's game value, picks the state from GameManager's
 * downloaded names and the local initiator flag, and applies the view. OnClick in the
 * needs-download state opens an OK/Cancel box; OK flags this entry, switches to the progress view
 * and runs the caller's callback, after which DoItemStartDown takes progress updates.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

sealed partial class UIDoItemDownScp : MonoBehaviour
{
    enum EM_ITEM_STATUS
    {
        HavenDownload = 0,      //  已经下载
        NeedDownload,           //  需要下载
        StartDownload,          //  已开始下载
    }

    [SerializeField]
    private EM_ITEM_STATUS _enCurItemStatus = EM_ITEM_STATUS.NeedDownload;          //  当前状态

    [SerializeField]
    private mr.a m_EnGameName;
    [SerializeField]
    private GameObject m_DownloadUIRootGo;
    [SerializeField]
    private GameObject m_DownloadNeedRootGo;       //  点击下载所提示的界面
    [SerializeField]
    private GameObject m_DownLoadingRootGo;       //  开始下载时显示的界面
    [SerializeField]
    private Image m_DownloadProgressImg;
    [SerializeField]
    private Text m_DownloadProgressText;
    [SerializeField]
    private ParticleSystem m_ItemDefaultPS;

    /// <summary>
    /// HavenDownload hides the whole download UI and plays the idle particle effect; the other two
    /// show the download UI with either the prompt root or the progress root. The status field is
    /// written last, even for a value with no case.
    /// </summary>
    void SetViewStatus( EM_ITEM_STATUS argStatus)
    {
        switch (argStatus)
        {
            case EM_ITEM_STATUS.HavenDownload:
                if (m_DownloadUIRootGo != null)
                {
                    m_DownloadUIRootGo.SetActive(false);
                }
                if (m_ItemDefaultPS != null)
                {


                    m_ItemDefaultPS.gameObject.SetActive(true);
                    m_ItemDefaultPS.Play();
                }
                break;
            case EM_ITEM_STATUS.NeedDownload:
                if (m_DownloadUIRootGo != null)
                {
                    m_DownloadUIRootGo.SetActive(true);
                }
                if (m_DownloadNeedRootGo != null)
                {
                    m_DownloadNeedRootGo.SetActive(true);
                }
                if (m_DownLoadingRootGo != null)
                {
                    m_DownLoadingRootGo.SetActive(false);
                }

                if (m_ItemDefaultPS != null)
                {
                    m_ItemDefaultPS.gameObject.SetActive(false);
                }

                break;
            case EM_ITEM_STATUS.StartDownload:
                if (m_DownloadUIRootGo != null)
                {
                    m_DownloadUIRootGo.SetActive(true);
                }
                if (m_DownloadNeedRootGo != null)
                {
                    m_DownloadNeedRootGo.SetActive(false);
                }
                if (m_DownLoadingRootGo != null)
                {
                    m_DownLoadingRootGo.SetActive(true);
                }
                // Entering the downloading view always restarts the bar at 0%.
                SetProgress(0);

                if (m_ItemDefaultPS != null)
                {
                    m_ItemDefaultPS.gameObject.SetActive(false);
                }
                break;
        }

        _enCurItemStatus = argStatus;
    }

    void SetProgress(float fValue)
    {
        // Out-of-range input is clamped and the label rounds up, so 0.423 shows "43%" and 1.5
        // shows "100%".
        fValue = Mathf.Clamp01(fValue);

        if(m_DownloadProgressImg != null)
        {
            m_DownloadProgressImg.fillAmount = fValue;
        }

        if (m_DownloadProgressText != null)
        {
            m_DownloadProgressText.text = Mathf.CeilToInt(fValue * 100).ToString() + "%";
        }
    }

    internal void Init()
    {
        _enCurItemStatus = EM_ITEM_STATUS.NeedDownload;
        // Zero means the value was not set in the Inspector, so it is taken from the object's
        // name.
        if (0 == m_EnGameName)
        {
            int enGameName = 1019;
            // TryParse writes 0 on failure, replacing the 1019 default, so a non-numeric name ends
            // up as End; a name such as "1005", between 1 and 1018, is accepted.
            int.TryParse(gameObject.name, out enGameName);
            if ((int)m_EnGameName < enGameName && enGameName < 1019)
            {
                m_EnGameName = (mr.a)enGameName;
            }
            else
            {
                m_EnGameName = mr.a.End;
            }
        }
        // End marks an entry that could not be resolved; it is logged and given the needs-download
        // status.
        if (mr.a.End == m_EnGameName)
        {
            if (m_DownloadUIRootGo != null)
            {
                m_DownloadUIRootGo.SetActive(false);
            }
            Debug.LogError("Init download item error. Item name is " + gameObject.name);
            SetViewStatus(_enCurItemStatus);
            return;
        }

        if (IsDownload()) //  判断当前下载
        {
            _enCurItemStatus = EM_ITEM_STATUS.HavenDownload;
        }

        // Checked after IsDownload, so an entry flagged as initiator shows the downloading view
        // even if its name is already listed.
        if (IsDownloading())
        {
            _enCurItemStatus = EM_ITEM_STATUS.StartDownload;
        }
       
        SetViewStatus(_enCurItemStatus);
    }

    /// <summary>
    /// True once this item's download was confirmed; the client has no downloader that ends it.
    /// </summary>
    bool IsDownloading()
    {
        return _bIsDownloadInitiator;
    }

    bool IsDownload()
    {
        // Downloaded means the object's name appears in GameManager.GameNames; the comparison is
        // exact and case-sensitive.
        string[] downloadArry = Singleton<GameManager>.GetInstance().GameNames;
        foreach (string t_Name in downloadArry)
        {
            if (t_Name.Equals(gameObject.name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 允许点击进入下载资源
    /// </summary>
    /// <returns>item 在自动下载状态返回真</returns>
    internal bool AllowAutoDown()
    {
        switch (_enCurItemStatus)
        {
            case EM_ITEM_STATUS.NeedDownload:
            case EM_ITEM_STATUS.StartDownload:
                return true;
            default:
                break;
        }

        return false;
    }

    
    /// <summary>
    /// Returns false only for HavenDownload. In NeedDownload it returns true even when no message
    /// box page is available, in which case the callback is not stored.
    /// </summary>
    internal bool OnClick(string hintInfo, Action downStartCallback)
    {
        switch (_enCurItemStatus)
        {
            case EM_ITEM_STATUS.HavenDownload:
                break;

            case EM_ITEM_STATUS.NeedDownload:
                GameObject tempMessageGo = PageManager.bax(PageManager.zt(), false);
                if (tempMessageGo != null)
                {
                    UIMessageBoxPage tempMessageBoxPage = tempMessageGo.GetComponent<UIMessageBoxPage>();
                    // Held until the box answers; a second click before then replaces it.
                    _tryDownloadCallback = downStartCallback;
                    tempMessageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_TITLE),
                        hintInfo,
                        OnCallbackType);
                }
                return true;

            case EM_ITEM_STATUS.StartDownload:
                return true;

            default:
                break;
        }
        return false;
    }
    private Action _tryDownloadCallback;

    /// <summary>
    /// Set only by an OK answer and never cleared here; IsDownloading reads it during Init.
    /// </summary>
    bool _bIsDownloadInitiator = false;     // 是否是下载的发起者

    /// <summary>
    /// The download prompt's answer: OK marks this item as the one downloading, shows the download
    /// view and runs the caller's start callback; Cancel leaves the item as it is.
    /// </summary>
    private void OnCallbackType(MessageBoxResult result)
    {
        if (result == MessageBoxResult.OK)
        {
            _bIsDownloadInitiator = true;
            DoItemStartDown(0);
            if (_tryDownloadCallback != null)
            {
                _tryDownloadCallback();
            }
        }
        // Cleared on either answer so a stored callback runs at most once.
        _tryDownloadCallback = null;
    }
    
    /// <summary>
    /// 设置下载显示
    /// </summary>
    /// <param name="fProgress"></param>
    internal void DoItemStartDown(float fProgress)
    {
        // Progress updates after the first skip the view switch, which would otherwise reset the
        // bar to 0 and toggle the roots on every call.
        if (_enCurItemStatus != EM_ITEM_STATUS.StartDownload)
        {
            SetViewStatus(EM_ITEM_STATUS.StartDownload);
        }
        SetProgress(fProgress);
    }
}

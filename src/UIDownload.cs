/*
 * Drives a loading screen that either force-downloads and installs a new Android package or
 * fetches the sub-game bundle list, then moves on to login. Start picks the path from
 * LoginManager.IsUpdateForce, and both paths run as coroutines that end in GameLoadEvent, the
 * install hand-off or the update prompt. Progress goes through _setProcess, which updates
 * horizontal and vertical bars and texts together. CurGameIndex and GameCount are shared state:
 * they map per-step progress onto the whole bar and decide when loading is finished. Errors open
 * an OK/Cancel box; OK retries the forced update and Cancel quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 下载进度界面
/// </summary>
internal sealed partial class UIDownload : MonoBehaviour
{
    /// <summary>
    /// Two sets of widgets, horizontal and vertical, are kept in step. Any of them may be left
    /// unassigned, since every use is null-checked.
    /// </summary>
    [HeaderAttribute("Horizontal")]
    [SerializeField] Image mDownloadImage;
    [SerializeField] Text mDownloadText;
    [SerializeField] Text mDownloadingInfoText;
    [SpaceAttribute(10)]
    [HeaderAttribute("Vertical")]
    [SerializeField] Image mDownloadImageV;
    [SerializeField] Text mDownloadTextV;
    [SerializeField] Text mDownloadingInfoTextV;

    /// <summary>
    /// GameCount is the number of load steps and CurGameIndex is the 1-based current step. Start
    /// resets them to 1 and 0 on the non-forced path, so the first successful GameLoadEvent already
    /// counts as finished.
    /// </summary>
    int GameCount = 2;
    int CurGameIndex = 0;
    bool IsLoading = false;
    bool IsOneLoad = false;
    ProgressLogic DownloadProgress;


    /// <summary>
    /// Full-size sizeDelta of each bar, captured in Start. Bars that are not Filled get their width
    /// scaled from these values.
    /// </summary>
    Vector2 _progressSizeDeltaSRT = Vector2.zero;
    Vector2 _progressSizeDeltaSRTV = Vector2.zero;

    /// <summary>
    /// 百分比
    /// </summary>
    void _setProcess(float per)
    {
        // Filled images use fillAmount. Other images shrink in width from the stored full size, so
        // per should stay in 0..1. For example, per 0.4 on a 300-wide bar gives a width of 120.
        if (mDownloadImage != null)
        {
            if (mDownloadImage.type == UnityEngine.UI.Image.Type.Filled)
                mDownloadImage.fillAmount = per;
            else
                mDownloadImage.rectTransform.sizeDelta = new Vector2(_progressSizeDeltaSRT.x * per, _progressSizeDeltaSRT.y);
        }

        if (mDownloadImageV != null)
        {
            if (mDownloadImageV.type == UnityEngine.UI.Image.Type.Filled)
                mDownloadImageV.fillAmount = per;
            else
                mDownloadImageV.rectTransform.sizeDelta = new Vector2(_progressSizeDeltaSRTV.x * per, _progressSizeDeltaSRTV.y);
        }

        // The percentage is truncated, not rounded: 0.756 shows "75%".
        if (mDownloadText != null)
            mDownloadText.text = ((int)(per * 100)) + "%";

        if (mDownloadTextV != null)
            mDownloadTextV.text = ((int)(per * 100)) + "%";
    }

    void OnDestroy()
    {
        mDownloadImage = null;
        mDownloadImageV = null;
        mDownloadText = null;
        mDownloadTextV = null;
    }

    /// <summary>
    /// Maps one step's progress into the overall bar. With GameCount 2 and CurGameIndex 2, per 0.5
    /// becomes 0.5*0.5 + 1/2 = 0.75. Logging is limited to every 30th frame.
    /// </summary>
    internal void GameLoadProgress(float per)
    {
        if (Time.frameCount % 30 == 0)
            Debug.Log("process is " + per);

        per = per * (1f / GameCount) + (CurGameIndex - 1f) / GameCount;

        if (Time.frameCount % 30 == 0)
            Debug.Log("process with calc is " + per + " " + GameCount + " " + CurGameIndex);

        _setProcess(per);
    }

    void Start()
    {
        // The full bar sizes must be read before _setProcess(0). Otherwise a non-filled bar would
        // already be zero-width and every later width would stay 0.
        if (mDownloadImage != null)
        {
            _progressSizeDeltaSRT = mDownloadImage.rectTransform.sizeDelta;
        }

        if (mDownloadImageV != null)
        {
            _progressSizeDeltaSRTV = mDownloadImageV.rectTransform.sizeDelta;
        }
        Debug.Log("down load page ");
        _setProcess(0);
        if(LoginManager.GetInstance().IsUpdateForce)
        StartCoroutine(CoForceUpdateVersion());
        else
        {
            CurGameIndex = 1;
            GameCount = 0;
            GameRes.Init();
            StartCoroutine(CoChecking());
        }
    }

    /// <summary>
    /// Quits whichever button is pressed, so an install failure always ends the app.
    /// </summary>
    static void OnDownloadErrorConfirm(MessageBoxResult type)
    {
        Application.Quit();
    }

    void DownloadNewVersion()
    {
        // Must be the same path that CoForceUpdateVersion writes the downloaded bytes to.
        string curPath = Application.persistentDataPath + "/newVersion.apk";
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject applicationContext = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            string packageName = applicationContext.Call<string>("getPackageName");
            string toptoken = packageName + ".fileprovider";

            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            string actionView = intentClass.GetStatic<string>("ACTION_VIEW");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", actionView);
            int FLAG_ACTIVITY_NEW_TASK = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            int FLAG_GRANT_READ_URI_PERMISSION = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");

            AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", curPath);

            AndroidJavaObject uriObject = null;

            AndroidJavaClass versionClass = new AndroidJavaClass("android.os.Build$VERSION");
            int apiLevel = versionClass.GetStatic<int>("SDK_INT");
            Debug.Log("sdk value is " + apiLevel);
            // 判断系统是否为7.0
            if (apiLevel >= 24)
            {
                AndroidJavaClass fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");
                uriObject = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", applicationContext, toptoken, fileObject);
                intent.Call<AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
                intent.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
                intent.Call<AndroidJavaObject>("addFlags", FLAG_GRANT_READ_URI_PERMISSION);
                Debug.Log("运行的大于24");
            }
            else
            {
                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
                intent.Call<AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
                intent.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
                intent.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
                intent.Call<AndroidJavaObject>("setDataAndType", uriObject, "application/vnd.android.package-archive");
                Debug.Log("运行的小于24");
            }
            // Once the installer is launched, the app quits so that the package can replace it.
            applicationContext.Call("startActivity", intent);

            Application.Quit();

        }
        catch (Exception e)
        {
            // Any Java bridge failure is shown to the user with the exception text. Confirming
            // quits.
            GameObject go = PageManager.bax(PageManager.zt(), false);
            if (go)
            {
                UIMessageBoxPage page = go.GetComponent<UIMessageBoxPage>();
                page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "DOWNLOAD ERROR", e.Message, OnDownloadErrorConfirm);
            }
        }
    }

    void NewVersionCheckComfirm(MessageBoxResult type)
    {
        // The message box page is closed before acting, so a retry does not leave it on screen.
        PageManager.bas(PageManager.zt());
        switch(type)
        {
            case  MessageBoxResult.OK:
            {
                // OK retries the whole forced download from the start.
                StartCoroutine(CoForceUpdateVersion());
                break;
            }
            case MessageBoxResult.CANCEL:
            {
                Application.Quit();
                break;
            }
        }
    }

    /// <summary>
    /// 监听游戏加载
    /// </summary>
    internal void GameLoadEvent(bool isSuccess, string errMsg)
    {
       
        Debug.Log("game load finish : " + isSuccess);
        // Set on every result, success or failure.
        IsOneLoad = true;
        if (isSuccess)
        {
            ++CurGameIndex;
            Debug.Log("CurGameIndex is " + CurGameIndex);
            // Finishing clears DownloadProgress. Otherwise the next step's target is set to 1, if
            // a progress object exists.
            if (CurGameIndex > GameCount)//已下载的资源数大于等于需要下载的资源数
            {
                DownloadProgress = null;
                StartCoroutine(CoDownloadFinish());
            }
            else
            {
                if (DownloadProgress != null)
                    DownloadProgress.TargetValue = 1;
            }
        }
        else
        {
            Debug.Log("OnAssetBundleInitFinish Failed : " + errMsg);
            // Any load failure falls back to the update prompt, whose OK starts the forced update.
            _openMessageBox();
        }
    }
    List<string> s_gameNameFormZipLst;

    /// <summary>
    /// 检查子游戏资源: assetbundle_url of the config serves the sub-game bundle list; an empty url means
    /// the games ship with the client, so the check succeeds at once.
    /// </summary>
    IEnumerator CoChecking()
    {
        IsLoading = true;
        JosnConfigData config = GameManager.GetInstance().JsonConfig;
        // A missing config or an empty assetbundle_url succeeds after one frame, without any
        // request.
        if (config == null || string.IsNullOrEmpty(config.assetbundle_url))
        {
            yield return null;
            GameLoadEvent(true, string.Empty);
            yield break;
        }
        WWW www = new WWW(config.assetbundle_url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            GameLoadEvent(false, www.error);
            yield break;
        }
        // The parsed list is stored on GameManager for later loading. A failed request never
        // overwrites it.
        GameManager.GetInstance().AssetBundleConfig = JsonUtility.FromJson<AssetBundleJson>(www.text);
        GameLoadEvent(true, string.Empty);
    }

    /// <summary>
    /// 强制更新: downloads the new package from the login's download url to newVersion.apk and installs it.
    /// </summary>
    IEnumerator CoForceUpdateVersion()
    {
        IsLoading = true;
        // Progress only jumps from 0 to 1 here; WWW progress is not reported while waiting.
        _setProcess(0);
        WWW www = new WWW(LoginManager.GetInstance().GameDownloadUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("download new version failed : " + www.error);
            _openMessageBox();
            yield break;
        }
        // The whole response is held in memory and written in one call, replacing any earlier file
        // at that path.
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/newVersion.apk", www.bytes);
        _setProcess(1);
        DownloadNewVersion();
    }

    /// <summary>
    /// Asks whether to update: OK downloads the new version, CANCEL quits (NewVersionCheckComfirm).
    /// </summary>
    void _openMessageBox()
    {
        GameObject go = PageManager.bax(PageManager.zt(), false);
        if (go)
        {
            UIMessageBoxPage page = go.GetComponent<UIMessageBoxPage>();
            page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_VERSION_IS_OLD),
                NewVersionCheckComfirm);
        }
    }

    /// <summary>
    /// Short waits let the bar visibly reach 100% before fight resources are initialised. The state
    /// then changes to CStateLogin, which ends this screen's flow.
    /// </summary>
    IEnumerator CoDownloadFinish()
    {
        Debug.Log("进入结束处理");
        yield return new WaitForSeconds(0.1f);
        _setProcess(1);
        IsLoading = false;
        Boot.GetInstance().InitFightRes();
        yield return new WaitForSeconds(0.5f);
        StateMachine.ChangeState("CStateLogin", false);
    }
}

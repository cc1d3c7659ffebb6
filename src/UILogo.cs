/*
 * Loads the startup JSON config, stores it on GameManager and switches the state machine to the
 * download state, but only when it parses with at least one IP entry. Start picks the source. When
 * ConstDefine.NGameStage is set, LoadFileData fetches ConstDefine.NGameHTTPAddress as a coroutine;
 * otherwise the text asset at ConstDefine.NGameDataFilePath is read from Resources. Both paths end
 * in HandleConfigData, which is the only place the config is accepted; failures are logged and
 * leave the state unchanged. The serializable classes describe the JSON shapes read with
 * JsonUtility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class IPData
{
    [SerializeField]
    public string ip;
    [SerializeField]
    public int port;
}

/// <summary>
///  本地或Java下来的配置文件
/// </summary>
[System.Serializable]
public class JosnConfigData
{
    [SerializeField]
    public string version;
    [SerializeField]
    public string build_mode;
    [SerializeField]
    public string manifest_url;
    [SerializeField]
    public string asserts_url;
    [SerializeField]
    public string assetbundle_url;
    /// <summary>
    /// HandleConfigData rejects a config whose list has no entries.
    /// </summary>
    [SerializeField]
    public List<IPData> ip_data;
    /// <summary>
    /// Picks the 3-D point game client for Domino (game 5), as skin 11 does; off when absent.
    /// </summary>
    [SerializeField]
    public bool point_game;
    /// <summary>
    /// Picks the new Five Dragons client (CyroZo) for game 17 (GameDefine.IsNewFiveDragonOpen); off when absent.
    /// </summary>
    [SerializeField]
    public bool five_dragon_new;
}

/// <summary>
/// 子游戏模块 AssetBudnle 配置列表
/// </summary>
[System.Serializable]
public class AssetBundleJson
{
    public AssetBundleJsonBody[] GameList;
}

/// <summary>
/// AssetBudnle 数据体
/// </summary>
[System.Serializable]
public class AssetBundleJsonBody
{
    [SerializeField]
    public string game_id;
    [SerializeField]
    public string version;
    [SerializeField]
    public bool dowload_limit;
    [SerializeField]
    public string manifest_url;
    [SerializeField]
    public string asserts_url;
}

public class UILogo : MonoBehaviour
{
    private void HandleConfigData(string wwwDatas)
    {
        if (wwwDatas != null && wwwDatas.Length > 0)
        {
            JosnConfigData tempvestData = JsonUtility.FromJson<JosnConfigData>(wwwDatas);
            if (tempvestData != null && tempvestData.ip_data.Count > 0)
            {
                GameManager.GetInstance().JsonConfig = tempvestData;
                // The flag is ORed in, so a false point_game never clears IsSkin11 once it is
                // already true.
                LoginManager.IsSkin11 = LoginManager.IsSkin11 || tempvestData.point_game;
                // Only a valid config moves on to the download state.
                StateMachine.ChangeState("CStateDownload", false);
            }
            else Debug.LogError(" JosnConfigData parse error !!! ");
        }
        else
        {
            Debug.LogError(" postData.text is null !!! ");
        } 
    }

    private IEnumerator LoadFileData(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        // A finished request with an error is only logged; the text is handed on only when error
        // is null.
        if (www != null && www.isDone)
        {
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else
            {
                HandleConfigData(www.text);
            }
        }
        else
        {
            Debug.LogError(" postData is null !!! ");
        }
    }

    void Start()
    {
        if (ConstDefine.NGameStage)
        {
            // Seconds since the Unix epoch, with both sides in local time. Appending it as a query
            // makes each request URL different, so an earlier cached response is not matched.
            double timeStamp = (DateTime.Now - new DateTime(1970, 1, 1).ToLocalTime()).TotalSeconds;
            string tempUrl = ConstDefine.NGameHTTPAddress + "?time=" + timeStamp;
            StartCoroutine(LoadFileData(tempUrl));
        }
        else
        {
            string tempFilePath = ConstDefine.NGameDataFilePath;
            TextAsset tempText = Resources.Load(tempFilePath) as TextAsset;
            // A missing asset is logged as a plain message rather than an error, and nothing else
            // happens.
            if (tempText != null)
            {
                HandleConfigData(tempText.text);
            }
            else
                Debug.Log(" Local data is null !!! ");
        }
    }

    private void OnDestroy()
    {
    }
}

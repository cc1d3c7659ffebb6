/*
 * Starts the login screen: it passes both music clips to LoginManager and plays looping lobby
 * music when the stored preference is zero. It then takes the first IP entry from the JSON config,
 * sets a test-mode label and starts a connection. If the config or its IP list is missing or
 * empty, nothing is shown and no connection starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILogin : MonoBehaviour
{
    [SerializeField]
    private Text showTestWord;
    [SerializeField]
    private AudioClip mLobbyBGMClip;
    [SerializeField]
    private AudioClip mGameBGMClip;
    private void TestIP()
    {
        JosnConfigData jcd = GameManager.GetInstance().JsonConfig;
        if (jcd != null)
        {
            List<IPData> ipDatas = jcd.ip_data;
            if (ipDatas != null && ipDatas.Count > 0)
            {
                // Only the first entry is used.
                IPData ipData = ipDatas[0];

                if (ipData.ip != null && ipData.ip != string.Empty)
                {
                    showTestWord.text = "Test Mode";
                }
                else
                {
                    showTestWord.text = string.Empty;
                }
                PageManager.bas(PageManager.zt());
                // This uses the same null-or-empty test as the label above, so an empty label goes
                // with NetWorkManager.Connect and "Test Mode" goes with Boot.BeginConnect.
                if (ipData.ip == null || ipData.ip == string.Empty)
                {
                    NetWorkManager.Connect(ipData.ip, ipData.port);
                }
                else
                {
                    Boot.GetInstance().BeginConnect(ipData.ip, ipData.port);
                }
            }
        }
    }

    private void Start()
    {
        LoginManager.GetInstance().SetAudioClips(mLobbyBGMClip, mGameBGMClip);
        // Zero (music on), also the default when the preference is unset, starts the lobby music.
        var a = PlayerPrefs.GetInt(mr.wu, 0);
        if (a == 0)
        {
            SoundManager.GetInstance().playLoopBackgroundingEffectSound(mt.LobbyBgm, false);
        }
        TestIP();
    }
}

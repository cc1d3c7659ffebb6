/*
 * Holds two logo objects, and on Awake returns early for the live app id on platforms other than
 * the Windows player.
 */
using UnityEngine;
public class LogoChange : MonoBehaviour
{
    public GameObject GlxLogo;
    public GameObject mOldLogo;
    void Awake()
        {

        // Both conditions must hold for the early return: a Windows player build with the live id
        // goes on past this check.
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID &&
        Application.platform != RuntimePlatform.WindowsPlayer)
        {
            return;
        }
    }
}

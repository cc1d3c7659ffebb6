/*
 * Plays lobby broadcast messages as scrolling text in a horizontal and a vertical layout at once.
 * Update polls the pending queue every tenth frame. The private Play dequeues one message, keeps
 * it only if it targets the lobby or the current game, applies per-game filters and passes it to
 * the public Play, which starts one tween per layout. bPlaying stops dequeuing while a banner
 * runs; tween completion clears it and tries the next message, hiding that root when none plays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// 横幅通告
/// </summary>
public class UIBroadcastForVertical : MonoBehaviour
{
    /// <summary>
    /// Compared with message prefixes; when left at "-1", Start replaces it with the active scene's
    /// name.
    /// </summary>
    public string mCurGameId = "-1";
    [SerializeField]
    private GameObject m_ShowRootH;
    [SerializeField]
    private GameObject m_ShowRootV;
    [SerializeField]
    private Text m_ValueTextH;
    [SerializeField]
    private Text m_ValueTextV;

    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="str"></param>
    public void Play(string str)
    {
        // Text before the first '^' is the banner; for game "6" the second segment goes to
        // PlayCrazySound.
        var str2 = str.Split('^');

        if (mCurGameId.CompareTo("6") == 0 && str2.Length >= 2)
        {
            if (UIGame6Root.GetInstance() != null)
            {
                UIGame6Root.GetInstance().PlayCrazySound(str2[1]);
            }
        }

        // Running scrolls are stopped so new text replaces the current banner.
        if (_showHTw != null)
            _showHTw.Kill();
        if (_showVTw != null)
            _showVTw.Kill();

        _showHTw = PlayWord(m_ValueTextH, m_ShowRootH, str2[0]);
        _showVTw = PlayWord(m_ValueTextV, m_ShowRootV, str2[0]);
    }

    private bool bPlaying = false;

    private Tweener _showHTw;
    private Tweener _showVTw;
    /// <summary>
    /// 播放矩形文字飘动
    /// </summary>
    /// <param name="valueText"></param>
    /// <param name="showObj"></param>
    /// <param name="str"></param>
    /// <returns></returns>
    private Tweener PlayWord(Text valueText,GameObject showObj, string str)
    {
        if (valueText == null || showObj == null)
        {
            return null;
        }
        showObj.SetActive(true);

        valueText.text = str;
        // Parent width and travel length come from the horizontal text for both layouts; only the
        // end position uses each text's own width.
        float fParentW = m_ValueTextH.transform.parent.GetComponent<RectTransform>().rect.width;
        float fDistance = 100.0f;

        float allWndW = m_ValueTextH.preferredWidth + fParentW + fDistance;
        // Used as the tween duration in seconds, at 60 units per second: parent 600 and text 400
        // wide give 1100, about 18.3 s, from x = 650 to x = -450.
        float speed = allWndW / 60;
        var tPosLx = fParentW + fDistance / 2;
        var tPosRx = -(valueText.preferredWidth + fDistance / 2);
        Vector3 pos = valueText.rectTransform.anchoredPosition;
        pos.x = tPosLx;
        valueText.rectTransform.anchoredPosition = pos;
        // Three linear passes run before OnComplete; each layout's tween has its own callback.
        return valueText.rectTransform.DOAnchorPosX(tPosRx, speed).SetEase(Ease.Linear).SetLoops(3).OnComplete(() =>
        {
            bPlaying = false;
            if (!Play())
            {
                showObj.SetActive(false);
            }
        });
    }
    public void OnBroadcast(string str)
    {
    }
    private void Update()
    {
        if (Time.frameCount % 10 == 0)
        {
            Play();
        }
    }
    private void OnDestroy()
    {
        m_ValueTextH = null;
        m_ValueTextV = null;
    }
    private void Start()
    {
        if (mCurGameId == "-1")
        {
            mCurGameId = SceneManager.GetActiveScene().name;
        }
    }
    /// <summary>
    /// 播放
    /// </summary>
    /// <returns></returns>
    private bool Play()
    {
       
        // While a banner plays nothing is dequeued, so messages wait rather than being skipped.
        if (Singleton<LobbyManager>.GetInstance().GetPendingMessages().Count > 0 && !bPlaying)
        {
            var tempStr = Singleton<LobbyManager>.GetInstance().GetPendingMessages().Dequeue();

            if (string.IsNullOrEmpty(tempStr))
                return false;

            // 0 推送到大厅
            // 1 推送到牛牛 ... 以此类推
            var tPLayID = tempStr.Length >= mCurGameId.Length ? tempStr.Substring(0, mCurGameId.Length) : null;
            // With id "17": "17Win" becomes "Win", "0Hi" becomes "Hi", and "5Hi" is dropped after
            // being dequeued.
            if (tempStr[0] != '0' && (tPLayID != mCurGameId))
            {
                tempStr = null;
                return false;
            }
            // The id prefix is stripped: the single '0' for lobby messages, otherwise the current
            // id's length.
            tempStr = tempStr.Remove(0, tempStr[0] == '0' ? 1 : mCurGameId.Length);

            // A message rejected here is already dequeued and is discarded.
            if (!OtherObsato(ref tempStr))
                return false;
            if (!OtherEvrolia(ref tempStr))
                return false;

            bPlaying = true;
            Play(tempStr);

            return true;
        }
        return false;
    }
    /// <summary>
    /// Game "7" only: "24", "36" and "50" pass only at the matching table type, "00" passes at any
    /// table, and other prefixes are rejected; kept text loses the two characters, so "36Jackpot"
    /// at T36 becomes "Jackpot".
    /// </summary>
    bool OtherObsato(ref String strValue)
    {
        bool bVv = true;
        if (mCurGameId.Equals("7"))
        {
            if (strValue.StartsWith("24"))
            {
                if (Obsato.UIGame7Root.Instance.CurTableType != Obsato.enTableType.T24)
                {
                    strValue = null;
                    bVv = false;
                }
            }
            else if (strValue.StartsWith("36"))
            {
                if (Obsato.UIGame7Root.Instance.CurTableType != Obsato.enTableType.T36)
                {
                    strValue = null;
                    bVv = false;
                }
            }
            else if (strValue.StartsWith("50"))
            {
                if (Obsato.UIGame7Root.Instance.CurTableType != Obsato.enTableType.T50)
                {
                    strValue = null;
                    bVv = false;
                }
            }
            else if (strValue.StartsWith("00"))
            {
                bVv = true;
            }
            else
            {
                strValue = null;
                bVv = false;
            }

            if (strValue != null)
                strValue = strValue.Remove(0, 2);
        }

        return bVv;
    }
    /// <summary>
    /// Only for game "17". Text before the first '`' is passed to PlayGambleWinSound and the rest becomes
    /// the banner text. This filter never rejects a message.
    /// </summary>
    bool OtherEvrolia(ref String strValue)
    {
        bool bVv = true;
        if (mCurGameId.Equals("17"))
        {
            var tSendLst = strValue.Split('`');
            if (tSendLst.Length > 1)
            {
                if (Evrolia.UIGame17Root.instance != null)
                {
                    Evrolia.UIGame17Root.instance.PlayGambleWinSound(tSendLst[0]);
                }
                // Only the segment between the first and second '`' is kept.
                strValue = tSendLst[1];
            }
            else
            {
                strValue = tSendLst[0];
            }

        }

        return bVv;
    }
}

/*
 * Shows network latency as a signal icon. When enabled, it reads GameManager's IP/port info, takes
 * the first IP, starts a Unity Ping to it and runs the OnPing coroutine. After each wait of
 * mCurFlashingRate seconds the coroutine checks whether the ping has finished. If it has, it
 * stores the round-trip time in mCurPing, maps that time through GetFlashRateIndex to a slot in
 * mSpriteArray, shows the sprite on mNetImage and replaces the finished Ping with a new one to the
 * same address. If the config or its IP list is null or empty, no ping starts and the icon keeps
 * its current sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ClientProto;

public class UINetPing : MonoBehaviour
{
    private bool mIsPing = true;
    //当前刷新频率
    private int mCurFlashingRate = 1;
    [SerializeField]
    private Sprite[] mSpriteArray;
    [SerializeField]
    private Image mNetImage;
    private Ping mPing;
    /// <summary>
    /// 当前延迟ip
    /// </summary>
    public int mCurPing = 0;
    public string mCurIp = string.Empty;
    #region 界面显示
    //延迟层级
    int mLevel1 = 110;
    int mLevel2 = 220;
    int mLevel3 = 330;
    int mLevel4 = 460;
    #endregion
    void OnDisable()
    {
    }

    public void FlashingNet(int ping)
    {
        int curSpriteIndex = GetFlashRateIndex(ping);
        // Example: a ping of 400 is above every band, so mSpriteArray[1] is shown.
        mNetImage.sprite = mSpriteArray[curSpriteIndex];
    }

    /// <summary>
    /// 开始网络检测
    /// </summary>
    void StartCheckNetWork()
    {
        // Follows the same start-up path as OnEnable, so calling it while enabled creates another
        // Ping and another polling coroutine.
        JosnConfigData mQueryVersionRsp = GameManager.GetInstance().GetIPPortInfo();
        if (mQueryVersionRsp != null)
        {
            List<IPData> mIpLists = mQueryVersionRsp.ip_data;
            if (mIpLists != null && mIpLists.Count > 0)
            {
                IPData iPData = mIpLists[0];
                mCurIp = iPData.ip;
                mPing = new Ping(iPData.ip);
                StartCoroutine(OnPing());
            }
        }
    }
    #region 新增接口
    public void FlashingNetNew(int ping)
    {
        int curSpriteIndex = GetFlashRateIndex(ping);
        mNetImage.sprite = mSpriteArray[curSpriteIndex];
    }

    protected void OnDestroy()
    {
        // After this, a FlashingNet call would dereference a null mNetImage.
        mSpriteArray = null;
        mNetImage = null;
    }

    void ReleaseReferences()
    {
        mSpriteArray = null;
        mNetImage = null;
    }

    void OnHide()
    {
    }

    void Update()
    {
    }
    /// <summary>
    /// 获得级别
    /// </summary>
    int GetFlashRateIndex(int delay)
    {
        // Example: a delay of 150 fails this test and passes the next one (150 <= 220), so the
        // result is 3.
        if (delay <= mLevel1)
        {
            return 4;
        }
        else if (delay <= mLevel2 && delay > mLevel1)
        {
            return 3;
        }
        else if (delay <= mLevel3 && delay > mLevel2)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }
    void OnEnable()
    {
        // Runs on every enable. Only the first entry of ip_data is pinged, and its address is kept
        // in mCurIp so the coroutine can re-ping it.
        JosnConfigData mQueryVersionRsp = GameManager.GetInstance().GetIPPortInfo();
        if (mQueryVersionRsp != null)
        {
            List<IPData> mIpLists = mQueryVersionRsp.ip_data;
            if (mIpLists != null && mIpLists.Count > 0)
            {
                IPData iPData = mIpLists[0];
                mCurIp = iPData.ip;
                mPing = new Ping(iPData.ip);
                StartCoroutine(OnPing());
            }
        }
    }
    /// <summary>
    /// 获得级别
    /// </summary>
    int GetFlashRateLevel(int delay)
    {
        if (delay <= mLevel1)
        {
            return 4;
        }
        else if (delay <= mLevel2 && delay > mLevel1)
        {
            return 3;
        }
        else if (delay <= mLevel3 && delay > mLevel2)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }

    void OnShow()
    {
    }

    IEnumerator OnPing()
    {
        // Nothing in this class sets mIsPing to false, so the loop runs until the coroutine is
        // stopped or the object is deactivated or destroyed.
        while (mIsPing)
        {
            // The result is read only after each wait, so at the default rate of 1 it is checked
            // once per second; a ping that is still running is checked again on the next round.
            yield return new WaitForSeconds(mCurFlashingRate);
            if (mPing.isDone == true)
            {
                mCurPing = mPing.time;
                FlashingNet(mPing.time);
                // The finished Ping is released before the next one to mCurIp is created, so each
                // loop keeps a single Ping alive.
                mPing.DestroyPing();
                mPing = new Ping(mCurIp);
            }
        }
    }

    IEnumerator PingLoop()
    {
        // Returns a fresh OnPing enumerator; it does nothing until it is passed to StartCoroutine.
        return OnPing();
    }
    #endregion

}

/*
 * Detects a silent server. Start and ReceiveServerMsg store Time.time, and Update checks each
 * frame whether more than 3 seconds have passed. When they have, it logs an error and shows
 * LocManager text 83 through GameManager.ShowMessage as a tip. It keeps doing so every frame until
 * ReceiveServerMsg refreshes the time.
 */
using UnityEngine;

public class UINetworkPage : MonoBehaviour {
    /// <summary>
    /// 网络请求的时间
    /// </summary>
    float mNetRequestTime;
    void OnEnable () {
	
	}
	void OnDestroy () {
		
	}
	// Update is called once per frame
	void Update () {
        // Example: with the last message at 5.0 s, the tip first appears on a frame after 8.0 s.
        if (Time.time- mNetRequestTime>3)
        {
            Debug.LogError("abc");
            GameManager.ShowMessage(Singleton<LocManager>.GetInstance().GetText((LocKey)83), GameManager.MessageType.enType_Tip);
        }
        
    }
    public void Clear() {
    }
    #region 新增接口
    protected void OnDisable()
    {
    }
    void ReceiveServerMsg()
    {
        mNetRequestTime = Time.time;
    }
    void OnPageShow()
    {
    }
    void OnPageHide()
    {
    }
    void OnPageReset()
    {
    }
    void CheckTimeout()
    {
        // Performs the same timeout test as Update so it can be run on demand.
        if (Time.time - mNetRequestTime > 3)
        {
            Debug.LogError("abc");
            GameManager.ShowMessage(Singleton<LocManager>.GetInstance().GetText((LocKey)83), GameManager.MessageType.enType_Tip);
        }
    }
    #endregion
    void Start()
    {
        mNetRequestTime = Time.time;
    }
    public void Refresh() {
    }
}

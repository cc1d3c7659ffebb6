/*
 * Drives a download progress display and an Android self-update, and also holds standalone
 * integer, string, array, matrix and linked-list routines that never touch the UI state. Start
 * records the full widths of the two bar images before calling SetProgress, which scales the bars
 * by those widths and writes percentage and status text to each paired field. Choosing OK in the
 * update message box starts the DownloadNewVersion coroutine. It fetches the package, writes it to
 * persistentDataPath/newVersion.apk and calls InstallApk, which hands that same path to the
 * Android installer and quits. An install failure shows an error box whose close handler also
 * quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIDownloadTest : MonoBehaviour
{
    [SerializeField]
    private Image mDownloadImage;
    [SerializeField]
    private Image mDownloadImageV;
    [SerializeField]
    private Text mDownloadText;
    [SerializeField]
    private Text mDownloadTextV;
    [SerializeField]
    private Text mDownloadingInfoText;
    [SerializeField]
    private Text mDownloadingInfoTextV;

    private int CurGameIndex;
    /// <summary>
    /// Full widths of the bars at 100%, captured once in Start; SetProgress multiplies them by the
    /// progress value for Sliced images.
    /// </summary>
    private float m_fProgressWidth;
    private float m_fProgressWidthV;
    private ProgressLogic DownloadProgress;
    private List<string> s_gameNameFormZipLst;
    private int GameCount = 2;

    /// <summary>
    /// Multiplies two decimal digit strings by long multiplication into a digit array of length
    /// a.Length+b.Length. Null or empty input gives an empty string. Example "12"*"34": the row for
    /// 4 gives [0,0,4,8], the row for 3 adds 6 at index 2 (4+6=10, leaving 0 and carrying 1) and
    /// 3+1=4 at index 1, so the array is [0,4,0,8] and the result is "408".
    /// </summary>
    public string MultiplyStrings(string a, string b)
    {
        if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
        {
            return string.Empty;
        }

        // The swap makes a the longer operand, so the inner loop runs over the longer string.
        if (a.Length < b.Length)
        {
            var tmp = a;
            a = b;
            b = tmp;
        }

        var array = new int[b.Length + a.Length];
        var carr = 0;
        var tmpRes = 0;
        
        for (var i = b.Length - 1; i > -1 ; i--)
        {
            var v = b[i] - '0';

            carr = 0;

            for (var j = a.Length - 1; j > -1 ; j--)
            {

                tmpRes = (a[j] - '0') * v + carr;

                carr = tmpRes / 10;
                tmpRes %= 10;

                // The digit of a[j]*b[i] belongs at index j+i+1; an overflow past 9 in that slot
                // joins the carry for the next column to the left.
                array[j + i + 1] += tmpRes;

                if (array[j + i + 1] > 9)
                {
                    carr += array[j + i + 1] / 10;
                    array[j + i + 1] = array[j + i + 1] % 10;
                }
            }

            if (carr != 0)
            {
                // Whatever carry remains after the row goes into the slot just left of it, index
                // i.
                array[i] += carr;
            }
        }

        var res = string.Empty;
        for (var i = 0; i < array.Length; i++)
        {
            // Skips leading zeros but always keeps the last digit, so "0"*"5" yields "0" rather
            // than an empty string.
            if (array[i] == 0 && res == string.Empty && (i + 1 != array.Length))
            {
                continue;
            }
            res += array[i].ToString();
        }

        return res;
    }

    /// <summary>
    /// Singly linked list node used by PrintList and RotateRight.
    /// </summary>
    public class ListNode
    {
        public int val;

        public ListNode next;

        public ListNode(int val)
        {
            this.val = val;
        }

        ~ListNode()
        {
            next = null;
        }
    }
        
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("down load page ");

        if (mDownloadImage != null)
        {
            // Widths must be read before the first SetProgress call; otherwise they stay 0 and a
            // Sliced bar would be resized to zero width.
            m_fProgressWidth = mDownloadImage.rectTransform.sizeDelta.x;
        }

        if(mDownloadImageV != null)
        {
            m_fProgressWidthV = mDownloadImageV.rectTransform.sizeDelta.x;
        }

        SetProgress(0.55f, true);
        
        Test();
    }

    /// <summary>
    /// Ignores both arguments and returns 0.
    /// </summary>
    public int Calculate(int a, int b)
    {
        var varA = 0;
        
        return varA;
    }

    private void SetProgress(float p, bool dl)
    {
        // Clamping to 0..1 keeps the bar within its recorded width and the text within 0%..100%.
        p = Mathf.Clamp01(p);
        if (mDownloadImage != null)
        {
            if (mDownloadImage.type == Image.Type.Sliced)
            {
                // Sliced bars shrink their width; Filled bars use fillAmount; other image types
                // are left unchanged.
                mDownloadImage.rectTransform.sizeDelta = new Vector2(m_fProgressWidth * p, mDownloadImage.rectTransform.sizeDelta.y);
            }
            else if (mDownloadImage.type == Image.Type.Filled)
            {
                mDownloadImage.fillAmount = p;
            }
        }

        if(mDownloadImageV != null)
        {
            if(mDownloadImageV.type == Image.Type.Sliced)
            {
                mDownloadImageV.rectTransform.sizeDelta = new Vector2(m_fProgressWidthV * p, mDownloadImageV.rectTransform.sizeDelta.y);
            }else if(mDownloadImageV.type == Image.Type.Filled)
            {
                mDownloadImageV.fillAmount = p;
            }
        }

        var _Info = dl ? "DOWNLOADING... " : "LOADING... ";

        if (mDownloadText != null)
        {
            // When the percentage text and the info text are the same component, it gets the
            // status and the percentage together, for example "DOWNLOADING... 99%" for p=0.999
            // (the int cast truncates). The early return then skips the info-text writes below, so
            // they cannot overwrite it.
            if (mDownloadingInfoText != null && mDownloadText == mDownloadingInfoText)
            {
                mDownloadText.text = _Info + ((int)(p * 100)) + "%";
                if(mDownloadTextV != null)
                {
                    mDownloadTextV.text = _Info + ((int)(p * 100)) + "%";
                }
                return;
            }
            mDownloadText.text = ((int)(p * 100))  + "%";
            if(mDownloadTextV != null)
            {
                mDownloadTextV.text = ((int)(p * 100)) + "%";
            }
        }

        if(mDownloadingInfoText != null)
        {
            mDownloadingInfoText.text = _Info;
        }

        if(mDownloadingInfoTextV != null)
        {
            mDownloadingInfoTextV.text = _Info;
        }
    }

    private void InstallApk()
    {
        // Must match the path DownloadNewVersion writes the package to.
        var apkPath = Application.persistentDataPath + "/newVersion.apk";
        try
        {
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            var packageName = context.Call<string>("getPackageName");
            var authority = packageName + ".fileprovider";
            var intentClass = new AndroidJavaClass("android.content.Intent");
            var actionView = intentClass.GetStatic<string>("ACTION_VIEW");
            var intent = new AndroidJavaObject("android.content.Intent", actionView);
            var flagNewTask = intentClass.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
            var flagGrantRead = intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION");
            var apkFile = new AndroidJavaObject("java.io.File", apkPath);
            AndroidJavaObject uri = null;
            var versionClass = new AndroidJavaClass("android.os.Build$VERSION");
            var sdkInt = versionClass.GetStatic<int>("SDK_INT");
            Debug.Log("sdk value is " + sdkInt);

            // From API level 24, a file URI is replaced by a FileProvider content URI under the
            // authority packageName+".fileprovider", and the read-permission flag lets the
            // installer open it.
            if (sdkInt >= 24)
            {
                var fileProvider = new AndroidJavaClass("android.support.v4.content.FileProvider");
                uri = fileProvider.CallStatic<AndroidJavaObject>("getUriForFile", context, authority, apkFile);
                intent.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                intent.Call<AndroidJavaObject>("addFlags", flagNewTask);
                intent.Call<AndroidJavaObject>("addFlags", flagGrantRead);
                Debug.Log("运行的大于24");
            }
            else
            {
                var uriClass = new AndroidJavaClass("android.net.Uri");
                uri = uriClass.CallStatic<AndroidJavaObject>("fromFile", apkFile);
                intent.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                intent.Call<AndroidJavaObject>("addFlags", flagNewTask);
                // Older devices receive a plain file URI and an explicit installer activity.
                intent.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller", "com.android.packageinstaller.PackageInstallerActivity");
                intent.Call<AndroidJavaObject>("setDataAndType", uri, "application/vnd.android.package-archive");
                Debug.Log("运行的小于24");
            }

            // The app quits right after handing off, so the installer can replace it.
            context.Call("startActivity", intent);
            Application.Quit();
        }
        catch (Exception e)
        {
            // On any exception, an OK-only message box shows the exception text, and closing it
            // quits through OnDownloadErrorClosed.
            var messageBox = PageManager.bax(PageManager.zt(), false);
            if (messageBox)
            {
                var page = messageBox.GetComponent<UIMessageBoxPage>();
                page.ShowMessage(MessageBoxType.enMessageBoxType_OK, "DOWNLOAD ERROR", e.Message, OnDownloadErrorClosed);
            }
        }
    }

    private void OnUpdateMessageBoxResult(MessageBoxResult result)
    {
        // The box is dismissed first. OK starts the download, CANCEL quits, and any other result
        // does nothing.
        PageManager.bas(PageManager.zt());
        switch (result)
        {
            case MessageBoxResult.OK:
                StartCoroutine(DownloadNewVersion());
                break;
            case MessageBoxResult.CANCEL:
                Application.Quit();
                break;
        }
    }

    private static void OnDownloadErrorClosed(MessageBoxResult result)
    {
        Application.Quit();
    }

    private void OnDestroy()
    {
        // Drops references to the scene components once this object is destroyed.
        mDownloadImage = null;
        mDownloadImageV = null;
        mDownloadText = null;
        mDownloadTextV = null;
        mDownloadingInfoText = null;
        mDownloadingInfoTextV = null;
    }

    /// <summary>
    /// Largest element; null gives 0. An empty array reaches a[0] and throws
    /// IndexOutOfRangeException.
    /// </summary>
    public int MaxValue(int[] a)
    {
        if (a == null)
        {
            return 0; 
        }

        if (a.Length == 1)
        {
            return a[0];
        }
        
        var result = a[0];

        for (int i = 0; i < a.Length; i++)
        {
            result = Math.Max(result, a[i]);
        }
        
        return result;
    }
    
    /// <summary>
    /// Kadane's maximum subarray sum: varB is the best sum ending at i, varA the best seen so far.
    /// For [-2,1,-3,4,-1,2,1,-5,4], varB runs -2,1,-2,4,3,5,6,1,5 and the result is 6. Null gives
    /// 0.
    /// </summary>
    public int MaxSubArray(int[] a)
    {
        if (a == null)
        {
            return 0;
        }

        var varA = a[0];
        var varB = a[0];

        for (var i = 1; i < a.Length; i++)
        {
            varB = Math.Max(a[i], varB + a[i]);
            varA = Math.Max(varA, varB);
        }
        
        return varA;
    }
    
    
    /// <summary>
    /// Same scan as MaxSubArray, returning a single element directly.
    /// </summary>
    public int MaxSubArraySum(int[] a)
    {
        if (a == null)
        {
            return 0;
        }

        if (a.Length == 1)
        {
            return a[0];
        }
        
        var varA = a[0];
        var varB = a[0];

        for (var i = 1; i < a.Length; i++)
        {
            varB = Math.Max(a[i], varB + a[i]);
            varA = Math.Max(varA, varB);
        }
        
        return varA;
    }
    
    
    /// <summary>
    /// Same scan with no null check, so the array must be non-null and non-empty.
    /// </summary>
    public int MaxSubArrayUnchecked(int[] a)
    {
        var varA = a[0];
        var varB = a[0];

        for (var i = 1; i < a.Length; i++)
        {
            varB = Math.Max(varB + a[i], a[i]);
            varA = Math.Max(varA, varB);
        }
        
        return varA;
    }

    
    /// <summary>
    /// Index of the first occurrence via Array.IndexOf, or -1 when not found or when a is null.
    /// </summary>
    public int FindIndex(int[] a, int b)
    {
        if (a == null)
        {
            return -1;
        }
        
        return Array.IndexOf(a, b);
    }

    /// <summary>
    /// On an ascending array, scans forward from the start and returns the first index equal to b.
    /// It stops with -1 at the first larger element: for [1,3,5,7], b=5 gives 2 and b=4 gives -1.
    /// When b is below a[0], the backward branch finds every element greater than b and falls
    /// through to -1.
    /// </summary>
    public int IndexOfSorted(int[] a, int b)
    {
        if (a == null || a.Length == 0)
        {
            return -1;
        }

        if (b >= a[0])
        {

            for (var i = 0; i < a.Length; i++)
            {
                if (b > a[i])
                {
                    continue;
                }
                else if (b == a[i])
                {
                    return i;
                }
                else
                {
                    return -1;
                }
            }

        }
        else if (b <= a[a.Length - 1])
        {
            for (var i = a.Length - 1; i >= 0 ; i--)
            {
                if (b < a[i])
                {
                    continue;
                }
                else if (b == a[i])
                {
                    return i;
                }
                else
                {
                    return -1;
                }
            }
        }
        
        return -1;
    }

    /// <summary>
    /// Walks the matrix ring by ring: top row left to right, right column down, bottom row right to
    /// left, left column up. Rows must all be a[0].Length long. For [[1,2,3],[4,5,6],[7,8,9]], ring
    /// 0 gives 1,2,3,6,9,8,7,4 and ring 1 gives 5.
    /// </summary>
    public IList<int> SpiralOrder(int[][] a)
    {
        if(a == null || a.Length == 0)
        {
            return new int[0];
        }

        var row = a.Length;
        var col = a[0].Length;

        var result = new int[col * row];

        int index2 = 0;

        int pages = 0;

        while (index2 < result.Length)
        {
            // The index2 bound in every loop stops a lone middle row or column from being read
            // twice; for [[1,2,3]] the bottom-row pass adds nothing once 3 values are stored.
            for (var i = pages; i < col - pages && index2 < result.Length; i++)
            {
                result[index2++] = a[pages][i];
            }

            for (var i = pages + 1; i < row - pages && index2 < result.Length; i++)
            {
                result[index2++] = a[i][col - pages - 1];
            }

            for (var i = col - pages - 2; i >= pages && index2 < result.Length; i--)
            {
                result[index2++] = a[row - pages - 1][i];
            }

            for (var i = row - pages - 2; i >= pages + 1 && index2 < result.Length; i--)
            {
                result[index2++] = a[i][pages];
            }

            ++pages;
        }

        return result;
    }

    private void PrintValues(IList<int> a)
    {
        if (a == null)
        {
            Debug.Log("null");
            return;
        }

        var str = "val is : ";
        for (var i = 0; i < a.Count; i++)
        {
            str = str + a[i] + " ";
        }
        Debug.Log(str);
    }

    public void PrintList(ListNode a)
    {
        var str = "value is : ";
        for (; a != null; a = a.next)
        {
            str = str + a.val + " ";
        }
        Debug.Log(str);
    }

    /// <summary>
    /// Rotates the list right by b places and returns the new head; a null, single-node or b=0 list
    /// comes back unchanged.
    /// </summary>
    public ListNode RotateRight(ListNode a, int b)
    {
        if (a == null)
        {
            return null;
        }

        if (a.next == null || b == 0)
        {
            return a;
        }
        
        // Because a.next is known to be non-null, the loop counts every node and ends with end at
        // the tail; for 1->2->3, count is 3.
        var count = 1;
        var node = a;
        ListNode end = null;

        while (true)
        {
            ++count;

            node = node.next;
            
            if (node.next == null)
            {
                end = node;
                break;
            }
        }

        // Rotating by the length changes nothing, so 7 places on 5 nodes acts as 2.
        b %= count;

        node = a;

        if (b != 0)
        {
            // Moves count-b-1 steps to the node that becomes the new tail. For 1->2->3->4->5 and
            // b=2, node stops at 3; the tail is linked to 1, 4 becomes the head and 3 ends the
            // list, giving 4,5,1,2,3.
            for (var i = 0; i < count - b - 1; i++)
            {
                if (node.next == null)
                {
                    node = a;
                }
                else
                {
                    node = node.next;
                }
            }

            end.next = a;
            a = node.next;
            node.next = null;
        }
        
        return a;
    }

    /// <summary>
    /// Downloads the new package to newVersion.apk, then installs it.
    /// </summary>
    private IEnumerator DownloadNewVersion()
    {
        // On failure the coroutine stops after logging, leaving the bar at 0 with no install.
        SetProgress(0, true);
        // yield on the WWW request suspends until the whole response is received.
        WWW www = new WWW(LoginManager.GetInstance().GameDownloadUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("download new version failed : " + www.error);
            yield break;
        }
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/newVersion.apk", www.bytes);
        SetProgress(1, true);
        InstallApk();
    }

    private bool IsLoading = false;
    private bool IsOneLoad = false;

    private void Test()
    {
        
    }
}

/*
 * Runs the tutorial page. Listeners are added in OnEnable and removed in OnDisable, so the buttons
 * respond only while the page is active. Play plays a sound and opens an external tutorial link.
 * Back plays a sound and calls PageManager. OpenTutorialPage makes the content visible by
 * activating the root object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;

    [SerializeField]
    private Button mPlayButton;

    [SerializeField]
    private GameObject mRootObj;

    [SerializeField]
    private GameObject mItemPrefab;

    private void OnEnable()
    {
        mBackButton.onClick.AddListener(OnBackButtonClick);
        mPlayButton.onClick.AddListener(OnPlayButtonClick);
    }

    private void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnBackButtonClick);
        mPlayButton.onClick.RemoveListener(OnPlayButtonClick);
    }

    private void OnDestroy()
    {
        mBackButton = null;
        mPlayButton = null;
        mRootObj = null;
        mItemPrefab = null;
    }

    /// <summary>
    /// Called by the lobby after it opens the page: shows the tutorial's contents.
    /// </summary>
    public void OpenTutorialPage()
    {
        // Nothing in this class deactivates the root again.
        mRootObj.SetActive(true);
    }

    private void OnPlayButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        Debug.Log("打开教程链接");
        // Application.OpenURL hands the link to the platform's default handler.
        Application.OpenURL("https://tutorial.example/video");
    }

    private void OnBackButtonClick()
    {
        Debug.Log("关闭邮件");

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);

        PageManager.bas(PageManager.so);
    }
}

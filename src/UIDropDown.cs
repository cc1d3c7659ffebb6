/*
 * Drives a dropdown made of serialized UI pieces. Each of the three buttons calls OnDropDown,
 * which opens or closes the list depending on whether the list object is active. Opening
 * instantiates one item prefab per string in valueLists. Closing destroys those items, so the list
 * is rebuilt on every open. Picking an item sets the label, raises onValueChange, closes the list
 * and then raises onItemEvent with the item's index. Two static helpers turn a saved or system
 * language into a language code and a LocKey.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class UIDropDown : MonoBehaviour
{
    private const int mItemHeight = 32;//每個Item高度
    private const int mListViewEmptyHeight = 8;//當ListView內沒資料時，由美術設計的高度
    [SerializeField]
    private Button mDropDownBtn;//開啟DropDown的按鈕
    [SerializeField]
    private Button mDropDownImgBtn;//開啟DropDown的按鈕    
    [SerializeField]
    private GameObject mListViewGo;//掛載Item的物件
    [SerializeField]
    private GameObject mItemPrefab;//單個Item的物件
    [SerializeField]
    public Text mCurText;//顯示當前label
    [SerializeField]
    private Button hideImageBtn;//隱藏image的btn
    public delegate void OnItemEvent(int index);
    public OnItemEvent onItemEvent;

	[SerializeField]
	private List<string> valueLists;

	public delegate void OnValueChange(string value);
    public OnValueChange onValueChange;

    private void OnEnable()
    {
        mDropDownBtn.onClick.AddListener(OnDropDown);
        mDropDownImgBtn.onClick.AddListener(OnDropDown);
        // hideImageBtn also toggles the list, and it is shown only while the list is open, so
        // clicking it closes the list.
        hideImageBtn.onClick.AddListener(OnDropDown);
        hideImageBtn.gameObject.SetActive(false);
    }
    private void OnDestroy()
    {
        mDropDownBtn = null;
        mDropDownImgBtn = null;
        mListViewGo = null;
        mItemPrefab = null;
        mCurText = null;
        hideImageBtn = null;
    }
    private void OnDisable()
    {
        mDropDownBtn.onClick.RemoveListener(OnDropDown);
        mDropDownImgBtn.onClick.RemoveListener(OnDropDown);
        hideImageBtn.onClick.RemoveListener(OnDropDown);
    }
    /// <summary>
    /// 開啟或關閉DropDown
    /// </summary>
    private void OnDropDown()
    {
        if (mListViewGo.activeSelf) //如果Item已打開的話->關閉
            CloseDropDown();
        else //Item沒打開
        {
            OpenDropDown();		
        }
    }

    private void SetItem(Transform target, int index)
    {
        // The item prefab must contain a child named "Item_Checkmark" with an Image, and
        // OnClickItem later needs one named "Item_Text" with a Text.
        Image XImg = target.Find("Item_Checkmark").GetComponent<Image>();
        // The list is still inactive here (it opens below), so its item's text is looked up among
        // inactive objects too.
        target.GetComponentInChildren<Text>(true).text = valueLists[index];
        // Matching is by text, so if valueLists holds the same string twice, both items show the
        // checkmark.
        if (valueLists[index] == mCurText.text)
        {
            XImg.enabled = true;
        }
        else
        {
            XImg.enabled = false;
        }
        target.GetComponent<Button>().onClick.AddListener(() => OnClickItem(target.gameObject));
        target.name = index + string.Empty; //將index給Item，作為event傳遞參數
        target.gameObject.SetActive(true);
    }
    private void OnClickItem(GameObject go)
    {
        mCurText.text = go.transform.Find("Item_Text").GetComponent<Text>().text; //更新label
        if (onValueChange != null)
        {
			onValueChange(mCurText.text);
        }
        // The list is closed before onItemEvent runs, so its handlers see the list already closed
        // and the label already updated.
        CloseDropDown();//關閉listitem
        if (onItemEvent != null)
        {
            // The index is found by comparing text again, so with duplicate strings the first
            // matching index is reported.
            for (int i = 0; i < valueLists.Count; i++)
            {
                if (mCurText.text == valueLists[i])
                {
                    onItemEvent(i);
                    break;
                }
            }
        }
    }
    private void CloseDropDown()
    {
        hideImageBtn.gameObject.SetActive(false);
        for (int i = 0; i < mListViewGo.transform.childCount; i++)
        {
            int index = i;
            mListViewGo.transform.GetChild(i).GetComponent<Button>().onClick.RemoveListener(() => OnClickItem(mListViewGo.transform.GetChild(index).gameObject));
            // Destroy is deferred to the end of the frame, so childCount and the child indices
            // stay the same throughout this loop.
            Destroy(mListViewGo.transform.GetChild(i).gameObject);
        }
        mListViewGo.SetActive(false);
    }

    private void OpenDropDown()
    {
        hideImageBtn.gameObject.SetActive(true);
        if(valueLists.Count == 0)//如果ListView 內沒有資料，那設計高度為正常
        {
            mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mListViewEmptyHeight);
        }
        else
        {
            for (var i = 0; i < valueLists.Count; i++)
            {
                Transform itemTransform = Instantiate(mItemPrefab, mListViewGo.transform).transform;
                // Items are stacked 32 units apart from the top, so with three values their y
                // positions are 0, -32 and -64.
                itemTransform.localPosition = new Vector3(0, (mItemHeight * i * -1), 0);
                SetItem(itemTransform, i);
            }
            // With three values the list height becomes 3 × 32 = 96.
            mListViewGo.GetComponent<RectTransform>().sizeDelta = new Vector2(mListViewGo.GetComponent<RectTransform>().sizeDelta.x, mItemHeight * valueLists.Count); //如果，List item內有資料的話，ListView的高度由Item * count
        }

        mListViewGo.SetActive(true);
    }

	public void AddValueList(string value)
	{
		if (valueLists == null)
		{
			valueLists = new List<string>();
		}
		if (valueLists != null)
		{
			valueLists.Add(value);
		}

		// The first value added while the label is empty becomes the shown selection.
		if (mCurText.text == string.Empty)
		{
			mCurText.text = value;
		}
	}

	public void ClearAllList(){
		if (valueLists == null)
		{
			valueLists = new List<string>();
		}
		valueLists.Clear();;

		// Clearing the label lets the next AddValueList make its value the selection.
		mCurText.text = string.Empty;
	}

    public static LocKey GetLanguageByChoose()
    {
        string currLanguage = GetLanguage();
        // Any code other than EN, TH or IN falls back to KEY_IN.
        LocKey _lanaguage = LocKey.KEY_IN;
        switch (currLanguage)
        {
            case "EN":
                _lanaguage = LocKey.KEY_EN;
                break;
            case "TH":
                _lanaguage = LocKey.KEY_TH; // 泰文
                break;
            case "IN":
                _lanaguage = LocKey.KEY_IN; // 印尼文
                break;
        }

        return _lanaguage;
    }
		
	public static string GetLanguage()
	{
		// A saved preference takes priority. Only when none is stored is the system language
		// mapped, and anything other than Indonesian or Thai becomes "EN".
		string currLanguage = PlayerPrefs.GetString(ConstDefine.PLAYER_PREFS_LANGUAGE, string.Empty);
		if (string.IsNullOrEmpty(currLanguage))
		{
			if (Application.systemLanguage == SystemLanguage.Indonesian)
			{
				currLanguage = "IN";
			}
			else if (Application.systemLanguage == SystemLanguage.Thai)
			{
				currLanguage = "TH"; // 泰文 
			}
			else
			{
				currLanguage = "EN";
			}
		}
		return currLanguage;
	}
}

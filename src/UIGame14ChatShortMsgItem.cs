/*
 * Shows one canned chat message as a button: SetItemData sets the label to localized text looked
 * up by the item's mLocID, and a click sends that label with this GameObject to
 * mFather.SendShortMsg.
 */
using UnityEngine;
using UnityEngine.UI;
using FenbeNex;

public class UIGame14ChatShortMsgItem : MonoBehaviour {
	[SerializeField]
	private Text mItemText;
	[SerializeField]
	private Button mItemButton;

	private ChatCommonItem mChatCommonItem;
	public UIGame14ChatPage mFather;

	void Start () {
		
	}

	public void SetItemData(ChatCommonItem item)
	{
		mChatCommonItem = item;
		string text = LocManager.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);
		mItemText.text = text;
	}

	void OnEnable()
	{
		mItemButton.onClick.AddListener(onClickItem);
	}

	void OnDisable()
	{
		mItemButton.onClick.RemoveListener(onClickItem);
	}

	private void onClickItem()
	{
		// Clicks before SetItemData or with no parent set are ignored.
		if (mChatCommonItem != null && mFather != null) {
			mFather.SendShortMsg(gameObject, mItemText.text);
		}
	}

	private void OnDestroy()
	{
	}
}

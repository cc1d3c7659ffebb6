/*
 * Shows a room member's profile panel, filling two parallel sets of widgets: a landscape set and a
 * portrait set whose fields end in S. Update shows only the set that matches the screen's current
 * orientation. ShowPlayerInfo fills the icon, name and table chips, adds the total-money row only
 * for the local account, and slides the root image in. Close listeners are added in OnEnable and
 * removed in OnDisable. The mask and main close button slide the panel out before calling
 * PageManager.bas with PageManager.ut, while the portrait close button makes that call at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game14ProfilePage : MonoBehaviour
{
	[SerializeField]
	private Image mRootImage;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mCloseMask;

	[SerializeField]
	private Image mHeadIconImage;

	[SerializeField]
	private Text mNameText;

	[SerializeField]
	private Text mChips;

	[SerializeField]
	private Text mChipsAll;

	[SerializeField]
	private Button mCloseButtonS;

	[SerializeField]
	private Image mHeadIconImageS;

	[SerializeField]
	private Text mNameTextS;

	[SerializeField]
	private Text mChipsS;

	[SerializeField]
	private Text mChipsAllS;

	[SerializeField]
	private GameObject horizontalRoot;

	[SerializeField]
	private GameObject verticalRoot;

	private void OnDisable()
	{
		// Each new UnityAction wraps the same target and method as the one added in OnEnable, so
		// removal matches it; without this, every re-enable would stack another listener and one
		// click would close several times.
		this.mCloseMask.onClick.RemoveListener(new UnityAction(this.RemoverPlayInfoPanel));
		this.mCloseButton.onClick.RemoveListener(new UnityAction(this.RemoverPlayInfoPanel));
		this.mCloseButtonS.onClick.RemoveListener(new UnityAction(this.ClosePlayInfoPanel));
	}

	private void RemoverPlayInfoPanel()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
		// The page call runs in OnComplete, so it happens only after the 0.3 s slide to local x
		// 718 has finished.
		this.mRootImage.rectTransform.DOLocalMoveX(718f, 0.3f, false).SetEase(Ease.OutQuad).OnComplete(() => PageManager.bas(PageManager.ut));
	}

	private void Update()
	{
		// A square screen (width equal to height) counts as portrait. Setting the Y scale to 0
		// hides a set without deactivating it, so both hierarchies stay active and keep their
		// filled-in values.
		if (Screen.width > Screen.height)
		{
			this.horizontalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
			this.verticalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
		}
		else
		{
			this.horizontalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
			this.verticalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	public void ClosePlayInfoPanel()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
		// Unlike RemoverPlayInfoPanel, this skips the slide-out tween and makes the page call
		// immediately.
		PageManager.bas(PageManager.ut);
	}

	private void OnEnable()
	{
		this.mCloseMask.onClick.AddListener(new UnityAction(this.RemoverPlayInfoPanel));
		this.mCloseButton.onClick.AddListener(new UnityAction(this.RemoverPlayInfoPanel));
		this.mCloseButtonS.onClick.AddListener(new UnityAction(this.ClosePlayInfoPanel));
	}

	private void OnDestroy()
	{
		this.mCloseMask = null;
		this.mRootImage = null;
		this.mCloseButton = null;
		this.mHeadIconImage = null;
		this.mNameText = null;
		this.mChips = null;
		this.mChipsAll = null;
		this.mCloseButtonS = null;
		this.mHeadIconImageS = null;
		this.mNameTextS = null;
		this.mChipsS = null;
		this.mChipsAllS = null;
	}

	public void ShowPlayerInfo(ClientProto.RoomMember member, int allMoney)
	{
		int num = 0;
		// A null or empty icon string falls back to icon 0. Any other string goes through
		// int.Parse, which throws FormatException if it is not numeric.
		if (member.icon == null || (member.icon != null && member.icon.Length == 0))
		{
			num = 0;
		}
		else
		{
			num = int.Parse(member.icon);
		}
		this.mHeadIconImage.sprite = PageManager.baz(num);
		this.mHeadIconImageS.sprite = PageManager.baz(num);
		// The total-money row appears only for the local account. The label Text sits on the
		// parent of mChipsAll and is given the localized prefix, while mChipsAll itself holds the
		// grouped amount.
		if (member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
		{
			this.mChipsAll.transform.parent.gameObject.SetActive(true);
			this.mChipsAll.transform.parent.GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE);
			this.mChipsAll.text = CoinFormat.Grouped(allMoney);
			this.mChipsAllS.transform.parent.gameObject.SetActive(true);
			this.mChipsAllS.transform.parent.GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE);
			this.mChipsAllS.text = CoinFormat.Grouped(allMoney);
		}
		else
		{
			this.mChipsAll.transform.parent.gameObject.SetActive(false);
			this.mChipsAllS.transform.parent.gameObject.SetActive(false);
		}
		this.mChips.text = CoinFormat.Grouped(member.jetton);
		this.mChipsS.text = CoinFormat.Grouped(member.jetton);
		// Logs the member's table chips and the account coin minus those chips.
		Debug.Log(string.Concat(new object[]
		{
			"当前我拿上桌子的钱为",
			member.jetton,
			"   当前我还剩下",
			LoginManager.GetInstance().GetAccountBaseInfo().coin - member.jetton
		}));
		this.mNameText.text = member.name;
		this.mNameTextS.text = member.name;
		// Starts from wherever the root currently sits, for example x 718 after an earlier
		// slide-out, and moves to x 418 over 0.4 s after a 0.1 s delay.
		this.mRootImage.rectTransform.DOLocalMoveX(418f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() => { });
	}

	private void Start()
	{
	}
}

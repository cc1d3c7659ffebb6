/// <summary>
/// Collects a coin amount digit by digit and hands it back through the onInputOk delegate. Init
/// must run once to wire the buttons. Each number button's GameObject name is parsed as its digit,
/// so that name must hold an integer. A digit press multiplies mNowNum by 10 and adds the digit,
/// but only while the displayed text is under 18 characters; delete drops the last digit by
/// dividing by 10. The text shows the grouped amount, or stays empty at zero. OK hides the page and
/// then passes mNowNum, which is 0 if nothing was typed; close hides the page without calling back.
/// </summary>
public class UITakeCoinInputNumPage : UnityEngine.MonoBehaviour
{
	public delegate void OnInputOk(long num);

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Button mCloseBtn;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Button mOkBtn;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Button mDeleteBtn;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Button[] mNumberButton;

	[UnityEngine.SerializeField]
	private UnityEngine.UI.Text mNumText;

	private long mNowNum;

	public UITakeCoinInputNumPage.OnInputOk onInputOk;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Init()
	{
		for (int i = 0; i < this.mNumberButton.Length; i++)
		{
			EventTriggerListener.GetOrCreate(this.mNumberButton[i].gameObject).onClick += new EventTriggerListener.PointerEventHandler(this.OnNumButtonClick);
		}
		this.mCloseBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnCloseBtnClick));
		this.mOkBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnOkBtnClick));
		this.mDeleteBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnDeleteBtnClick));
		this.mNumText.text = string.Empty;
	}

	private void OnOkBtnClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		base.gameObject.SetActive(false);
		if (this.onInputOk != null)
		{
			this.onInputOk(this.mNowNum);
		}
	}

	private void OnCloseBtnClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
		base.gameObject.SetActive(false);
	}

	private void OnDeleteBtnClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		this.mNowNum /= 10L;
		this.RefreshNumText();
	}

	private void RefreshNumText()
	{
		if (this.mNowNum == 0L)
		{
			this.mNumText.text = string.Empty;
		}
		else
		{
			this.mNumText.text = CoinFormat.Grouped(this.mNowNum);
		}
	}

	public void Reset()
	{
		this.mNowNum = 0L;
		this.RefreshNumText();
	}

	private void OnNumButtonClick(UnityEngine.GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		if (this.mNumText.text.Length < 18)
		{
			int num = int.Parse(go.name);
			this.mNowNum = this.mNowNum * 10L + num;
			this.RefreshNumText();
		}
	}
}

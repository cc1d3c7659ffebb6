/*
 * Drives a two-page rules panel that exists as two parallel sets of controls: the plain fields and
 * the fields ending in "S". Both sets share one page counter, and any of their buttons calls the
 * same handlers, so both sets always show the same page. The listeners are attached in OnEnable
 * and removed in OnDisable. initData fills each odds slot with an icon and its odds value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGame25Rule : MonoBehaviour
{
	[SerializeField] private Button returnBtn;
	[SerializeField] private Button previousBtn;
	[SerializeField] private Button nextBtn;
	[SerializeField] private Image[] imgAll;
	[SerializeField] private Text pageTxt;
	[SerializeField] private GameObject page1;
	[SerializeField] private GameObject page2;

	[SerializeField] private Button returnBtnS;
	[SerializeField] private Button previousBtnS;
	[SerializeField] private Button nextBtnS;
	[SerializeField] private Image[] imgAllS;
	[SerializeField] private Text pageTxtS;
	[SerializeField] private GameObject page1S;
	[SerializeField] private GameObject page2S;
	private int pageN = 1;

	private void nextHandler()
	{
		pageN++;
		// Only two pages exist, so repeated "next" clicks stay on page 2.
		if(pageN >= 2)
		{
			pageN = 2;
		}
		// false hides page1 and shows page2 in both control sets.
		GoPage(false);
		pageTxtS.text = pageN + "/2";
		pageTxt.text = pageN + "/2";
	}

	private void Update()
	{
	}

	private void previousHandler()
	{
		pageN--;
		if(pageN <= 1)
		{
			pageN = 1;
		}
		// true shows page1 again in both control sets.
		GoPage(true);
		pageTxtS.text = pageN + "/2";
		pageTxt.text = pageN + "/2";
	}

	private void OnEnable()
	{
		// These are removed again in OnDisable, so re-enabling the panel does not stack duplicate
		// listeners.
		returnBtn.onClick.AddListener(returnHandler);
		previousBtn.onClick.AddListener(previousHandler);
		nextBtn.onClick.AddListener(nextHandler);

		returnBtnS.onClick.AddListener(returnHandler);
		previousBtnS.onClick.AddListener(previousHandler);
		nextBtnS.onClick.AddListener(nextHandler);
	}

	private void returnHandler()
	{
		PageManager.bas(PageManager.vs);
	}

	private void GoPage(bool isActive)
	{
		page1.SetActive(isActive);
		page2.SetActive(!isActive);
		page1S.SetActive(isActive);
		page2S.SetActive(!isActive);
	}

	public void initData(LormelixProto.GameOddsUnit[] odds)
	{
		for(int i=0;i<odds.Length;i++)
		{
			// type is 1-based: type 1 selects icon index 0. odds must have no more entries than
			// imgAll and imgAllS.
			imgAll[i].sprite = UIGame25Root.GetInstance().m_BothScrollIcon[odds[i].type - 1];
			imgAll[i].transform.Find("TextCoin").GetComponent<Text>().text = odds[i].odds.ToString();
			imgAllS[i].sprite = UIGame25Root.GetInstance().m_BothScrollIcon[odds[i].type - 1];
			imgAllS[i].transform.Find("TextCoin").GetComponent<Text>().text = odds[i].odds.ToString();
		}
	}

	private void Start()
	{
		pageTxtS.text = "1/2";
		pageTxt.text = "1/2";
	}

	private void OnDisable()
	{
		returnBtn.onClick.RemoveListener(returnHandler);
		previousBtn.onClick.RemoveListener(previousHandler);
		nextBtn.onClick.RemoveListener(nextHandler);

		returnBtnS.onClick.RemoveListener(returnHandler);
		previousBtnS.onClick.RemoveListener(previousHandler);
		nextBtnS.onClick.RemoveListener(nextHandler);
	}
}

/*
 * Displays one lottery draw result in a list row and opens two follow-up pages for it. LoadData
 * stores the draw and fills the period label, the date and one or three numbers. The two button
 * handlers are registered only while the object is enabled and reuse that stored draw, so LoadData
 * must run before a click for the pages to get real data. Both handlers play the click sound,
 * request a page from PageManager and, if one comes back, pass the draw to its component.
 */
using UnityEngine;
using System;
using ClientProto;
using UnityEngine.UI;
using DG.Tweening;

public class NumberItem : MonoBehaviour
{
    [SerializeField] Text periode;
    [SerializeField] Text timeD;
    [SerializeField] Text[] numbet;
    [SerializeField] Button number;
    [SerializeField] Button details;
    int curNum;
    /// <summary>
    /// Holds the draw last given to LoadData; before any call it is an empty instance.
    /// </summary>
    winNumber_Lottery datas = new winNumber_Lottery();

    void OnClickGetRealNum()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        GameObject uIPageBase = PageManager.baw(PageManager.we, mr.xm);
        if(null!=uIPageBase)
        {
            var uI = uIPageBase.GetComponent<UIGame40LotteryNumberData>();
            uI.ShowWinNumber(datas);
        }
    }

    void OnClickDetails()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        GameObject uIPageBase = PageManager.baw(PageManager.wf, mr.xm);
        if (null != uIPageBase)
        {
            var uI = uIPageBase.GetComponent<UIGame40LotteryNumberDetails>();
            // Asks the details page for winners, keyed by the stored draw's period and country
            // type.
            uI.RequestWinners(datas.periode, datas.countryType);
        }
    }

    // Use this for initialization
    void Start ()
    {
	
	}

    public void LoadData(winNumber_Lottery data)
    {
        string peoType = string.Empty;
        datas = data;
        // Country types outside 1 to 6 leave the prefix empty, so only the period number shows.
        switch (data.countryType)
        {
            case 1:
                peoType = "INDOLOTERE 11.30-";
                break;
            case 3:
                peoType = "CHINA4D-";
                break;
            case 2:
                peoType = "KOREA-";
                break;
            case 4:
                peoType = "SINGAPORE-";
                break;
            case 5:
                peoType = "SINGAPORE49-";
                break;
            case 6:
                peoType = "INDOLOTERE 17.30-";
                break;
        }
        periode.text = peoType + data.periode;
        // Expects a time with at least three "/"-separated parts and shows the first three in
        // reverse order, so "a/b/c" becomes "c/b/a".
        string[] t = data.time.Split('/');
        timeD.text = t[2] + "/" + t[1] + "/" + t[0];
        numbet[0].text = data.number1st;
        // The second and third numbers are shown only in the special format; otherwise their
        // labels are hidden and keep whatever text they had.
        if (data.d3d3d2Specail)
        {
            numbet[1].gameObject.SetActive(true);
            numbet[2].gameObject.SetActive(true);
            numbet[1].text = data.number2st;
            numbet[2].text = data.number3st;
        }
        else
        {
            numbet[1].gameObject.SetActive(false);
            numbet[2].gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        number.onClick.RemoveListener(OnClickGetRealNum);
        details.onClick.RemoveListener(OnClickDetails);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    /// <summary>
    /// Listeners added here are removed in OnDisable, so re-enabling the row does not register
    /// either handler twice.
    /// </summary>
    private void OnEnable()
    {
        number.onClick.AddListener(OnClickGetRealNum);
        details.onClick.AddListener(OnClickDetails);
    }
}

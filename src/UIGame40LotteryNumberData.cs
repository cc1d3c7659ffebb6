/*
 * Shows the bet details of one winning-number entry on two mirrored panels, the plain fields and
 * the S-suffixed ones. ShowWinNumber sets the title and picks how slot 1 looks from two flags. It
 * then shows or hides slots 2 to 12 from per-bet booleans and calls ShowData on every slot from
 * index 2 up. OnEnable and OnDisable add and remove the close listeners. OnClose plays the click
 * sound and then calls PageManager.bas(PageManager.we).
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame40LotteryNumberData : MonoBehaviour
{

    [SerializeField] GameObject[] obj;
    [SerializeField] Text txtTital;
    [SerializeField] Button close;


    [SerializeField] GameObject[] objS;
    [SerializeField] Text txtTitalS;
    [SerializeField] Button closeS;
    // Use this for initialization 
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnDisable()
    {
        //remove button events
        close.onClick.RemoveListener(OnClose);
        closeS.onClick.RemoveListener(OnClose);
    }
    public void ShowWinNumber(ClientProto.winNumber_Lottery data)
    {
        txtTital.text = "Number:" + data.number1st;
        txtTitalS.text = "Number:" + data.number1st;
        //特殊显示方法
        if (data.d3d3d2Specail == true)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().ShowData(data.number1st, 1, data.number2st, data.number3st, 0);

            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().ShowData(data.number1st, 1, data.number2st, data.number3st, 0);
            txtTital.text = "Number:" + data.number1st + "/" + data.number2st + "/" + data.number3st;
            txtTitalS.text = "Number:" + data.number1st + "/" + data.number2st + "/" + data.number3st;
        }
        else if (data.d4d3d2 == true)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().ShowData(data.number1st, 0, string.Empty, string.Empty, 0);

            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().ShowData(data.number1st, 0, string.Empty, string.Empty, 0);

        }
        else
        {
            // When neither flag is set, slot 1 stays hidden.
            obj[1].SetActive(false);

            objS[1].SetActive(false);
        }
        // Each index is fixed to one bet flag, so both arrays need at least 13 entries; slot 0 is
        // left unchanged here.
        obj[2].SetActive(data.jitu);
        obj[3].SetActive(data.bebas);
        obj[4].SetActive(data.bebas2d);
        obj[5].SetActive(data.naga);
        obj[6].SetActive(data.shio);
        obj[7].SetActive(data.tepi);
        obj[8].SetActive(data.dasar);
        obj[9].SetActive(data.s5050);
        obj[10].SetActive(data.silangHomo);
        obj[11].SetActive(data.kembangKempis);
        obj[12].SetActive(data.kombinasi);



        objS[2].SetActive(data.jitu);
        objS[3].SetActive(data.bebas);
        objS[4].SetActive(data.bebas2d);
        objS[5].SetActive(data.naga);
        objS[6].SetActive(data.shio);
        objS[7].SetActive(data.tepi);
        objS[8].SetActive(data.dasar);
        objS[9].SetActive(data.s5050);
        objS[10].SetActive(data.silangHomo);
        objS[11].SetActive(data.kembangKempis);
        objS[12].SetActive(data.kombinasi);


        // Every slot from 2 up gets data, hidden ones too, with its own index as the second
        // argument and shioWinBetType as the last.
        for (int i = 2; i < obj.Length; i++)
        {
            obj[i].GetComponent<NumberDataItem>().ShowData(data.number1st, i, string.Empty, string.Empty, data.shioWinBetType);
            objS[i].GetComponent<NumberDataItem>().ShowData(data.number1st, i, string.Empty, string.Empty, data.shioWinBetType);
        }

    }

    private void OnEnable()
    {
        //SetButtons
        close.onClick.AddListener(OnClose);
        closeS.onClick.AddListener(OnClose);
    }
    void OnClose()
    {
        // The click sound plays before the page call.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.bas(PageManager.we);
    }
}

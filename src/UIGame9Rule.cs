/*
 * Runs a rules panel. Enabling it wires both close buttons to one handler that plays a close sound
 * and calls PageManager.bas with PageManager.ty. Start fills three title texts from localized
 * strings, turning each "{CM}" into a comma, and shows or hides the titleAll objects by the saved
 * language.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGame9Rule : MonoBehaviour
{
    [SerializeField] private Button close;
    [SerializeField] private Button close_v;
    [SerializeField] private GameObject RenRoom;
    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;
    [SerializeField] private Text title1;
    [SerializeField] private Text title2;
    [SerializeField] private GameObject[] titleAll;
    [SerializeField] private Text titleMain;

    private void OnEnable()
    {
        close.onClick.AddListener(OnClickBtnClose);
        close_v.onClick.AddListener(OnClickBtnClose);
    }

    bool isIn = true;
    void OnClickBtnClose()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLOSE));
        PageManager.bas(PageManager.ty);
    }

    void Start()
    {
        // Replaces the serialized reference with the active object named ButtonHoom, or null if
        // Unity finds none.
        RenRoom = GameObject.Find("ButtonHoom");
        string t2 = LocManager.GetInstance().GetText(LocKey.KEY_GAME9BDQ_RULE_TITLE2);
        string t3 = LocManager.GetInstance().GetText(LocKey.KEY_GAME9BDQ_RULE_TITLE3);
        string t = LocManager.GetInstance().GetText(LocKey.KEY_GAME9BDQ_RULE_TITLE1);
        title1.text = t2.Replace("{CM}", ",");
        title2.text = t3.Replace("{CM}", ",");
        titleMain.text = t.Replace("{CM}", ",");


        // A saved language containing "IN" hides every titleAll object; any other value shows them
        // all.
        if (PlayerPrefs.GetString(ConstDefine.PLAYER_PREFS_LANGUAGE).Contains("IN"))
        {
            isIn = false;
        }
        else
        {
            isIn = true;
        }
        for (int i = 0; i < titleAll.Length; i++)
        {
            titleAll[i].SetActive(isIn);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}

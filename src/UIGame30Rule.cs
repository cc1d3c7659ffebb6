/*
 * Shows paged rule panels in two parallel copies, obj and objS, which always stay on the same page
 * and share a header sprite from title. OnEnable resets to the first page, picks each panel's
 * language child and hooks both button sets to the same handlers, which OnDisable unhooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame30Rule : MonoBehaviour
{
    /// <summary>
    /// obj, objS and title are all indexed by the same page number, so objS and title need at least
    /// as many entries as obj.
    /// </summary>
    [SerializeField] GameObject[] obj;
    [SerializeField] Sprite[] title;
    [SerializeField] Button left;
    [SerializeField] Button right;
    [SerializeField] Button Close;
    [SerializeField] Image tabT;

    [SerializeField] GameObject[] objS;
    [SerializeField] Button leftS;
    [SerializeField] Button rightS;
    [SerializeField] Button CloseS;
    [SerializeField] Image tabTS;
    LocKey useLan;
    /// <summary>
    /// Page index shared by both panel sets, kept between 0 and obj.Length - 1.
    /// </summary>
    int curPage = 0;
    void Start()
    {

    }
    
    private void OnEnable()
    {
        curPage = 0;

        tabT.sprite = title[curPage];
        tabTS.sprite = title[curPage];

        // Only page 0 is left active; under KEY_IN each panel shows its child named "2", otherwise
        // its child named "1".
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].SetActive(i == 0 ? true : false);
            objS[i].SetActive(i == 0 ? true : false);
            if (LocManager.GetInstance().GetLanguageKey() == LocKey.KEY_IN)
            {
                obj[i].transform.Find("2").gameObject.SetActive(true);
                obj[i].transform.Find("1").gameObject.SetActive(false);

                objS[i].transform.Find("2").gameObject.SetActive(true);
                objS[i].transform.Find("1").gameObject.SetActive(false);
            }
            else
            {
                obj[i].transform.Find("2").gameObject.SetActive(false);
                obj[i].transform.Find("1").gameObject.SetActive(true);

                objS[i].transform.Find("2").gameObject.SetActive(false);
                objS[i].transform.Find("1").gameObject.SetActive(true);
            }
        }

        // Listeners are added on every enable, so the matching removal in OnDisable keeps repeated
        // open and close cycles from stacking duplicate handlers.
        left.onClick.AddListener(LeftC);
        right.onClick.AddListener(RightC);
        Close.onClick.AddListener(CloseC);

        leftS.onClick.AddListener(LeftC);
        rightS.onClick.AddListener(RightC);
        CloseS.onClick.AddListener(CloseC);
    }
    private void OnDisable()
    {
        left.onClick.RemoveListener(LeftC);
        right.onClick.RemoveListener(RightC);
        Close.onClick.RemoveListener(CloseC);

        leftS.onClick.RemoveListener(LeftC);
        rightS.onClick.RemoveListener(RightC);
        CloseS.onClick.RemoveListener(CloseC);
    }
    // Update is called once per frame
    void Update()
    {

    }
    void CloseC()
    {
        PageManager.bas(PageManager.vy);
    }
    void LeftC()
    {
        // At page 0 a left press does nothing.
        if (curPage > 0)
        {
            obj[curPage].SetActive(false);
            objS[curPage].SetActive(false);
            curPage--;
            obj[curPage].SetActive(true);
            objS[curPage].SetActive(true);
            tabT.sprite = title[curPage];
            tabTS.sprite = title[curPage];
        }
    }
    void RightC()
    {
        // With 3 panels, page 2 ignores a right press.
        if (curPage < obj.Length - 1)
        {
            obj[curPage].SetActive(false);
            objS[curPage].SetActive(false);
            curPage++;
            obj[curPage].SetActive(true);
            objS[curPage].SetActive(true);
            tabT.sprite = title[curPage];
            tabTS.sprite = title[curPage];
        }
    }
}

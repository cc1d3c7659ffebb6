/*
 * Switches the UI between a landscape and a portrait layout and stores the choice in PlayerPrefs
 * under "Screen", using 1 for landscape and 2 for portrait. On each enable it reads that key back,
 * so any value other than 2, including the unset default of 0, gives landscape. OpenWhirl first
 * resolves the two layout roots by child path if they are not assigned, then sets the orientation
 * and autorotation flags and activates exactly one root.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LotteryProto;

public class UIWhirlSet : MonoBehaviour
{ 
    [SerializeField]
    private GameObject m_HorizontalGo;

    [SerializeField]
    private GameObject m_VerticalGo;

	Camera cam;

	void Start () {
		
	}

    private void Update()
    {

    }

    private void OnEnable()
    {
        cam = FindObjectOfType<Camera>();

        if (PlayerPrefs.GetInt("Screen") == 2)
        {
            OpenWhirl(false);
        }
        else
        {
            OpenWhirl(true);
        }
    }

    private void FindCanvasGO()
    {
        // A child named "Canvas_H" selects which set of child paths is searched for the two roots.
        if (transform.Find("Canvas_H") == null)
        {
            if(m_HorizontalGo==null)
            {
                m_HorizontalGo = transform.Find("CanvasH/Root_H").gameObject;
            }

            if (m_VerticalGo == null)
            {
                m_VerticalGo = transform.Find("CanvasV/Root_V").gameObject;
            }
        }
        else
        {
            if (m_HorizontalGo == null)
            {
                m_HorizontalGo = transform.Find("Canvas_H/Root_H").gameObject;
            }

            if (m_VerticalGo == null)
            {
                m_VerticalGo = transform.Find("Canvas_H (1)/Root_V").gameObject;
            }
        }
    }

    public void OpenWhirl(bool isHor)
    {
        FindCanvasGO();

        //设置横竖屏

        if (isHor)
        {
            // Autorotation is limited to the two landscape sides, so the device cannot rotate into
            // portrait.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            PlayerPrefs.SetInt("Screen", 1);
        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToPortraitUpsideDown = true;
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            PlayerPrefs.SetInt("Screen", 2);
        }

        m_HorizontalGo.SetActive(isHor);
        m_VerticalGo.SetActive(!isHor);
    }
}

/*
 * Keeps a horizontal and a vertical UI layout in step with device orientation, showing only the
 * one that matches the current direction. Awake and Start set the Screen autorotation flags when
 * LoginManager.IsVerticalMode or m_MustWhirl is on, and Start also links paired InputFields or
 * Toggles so edits in the shown layout are copied to its hidden twin. Update and OnEnable choose a
 * direction from the accelerometer, when portrait autorotation is off, or else from the screen's
 * aspect, and pass it to SetWhirlForward. SetWhirlForward hides the other layout by one of three
 * modes, updates the extra show lists and scales, carries the scroll position across, records
 * m_ENCurForward and raises onWhirlChange. m_bIsCanWhril, kept in Update, lets the visual switch
 * be skipped while both roots are inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// new 畫面翻轉類
/// </summary>
public sealed class UIWhirlScp : MonoBehaviour {

	/// <summary>
	/// One pair of matching controls, one in each layout; Start links them as InputFields or
	/// Toggles, and in CanvasOrderChange mode SetWhirlForward re-sorts the renderers under pairs
	/// whose m_ChangeInUpdate is set.
	/// </summary>
	[System.Serializable]
	public class SynchronousData
	{
		public GameObject m_SyncH;
		public GameObject m_SyncV;
		public bool m_ChangeInUpdate;
	}

	/// <summary>
	/// The layout direction; m_ENCurForward holds the current one and onWhirlChange reports each
	/// change.
	/// </summary>
	internal enum EN_WhirlForward
	{
		Horizontal,
		Vertical,
	}

	/// <summary>
	/// Chooses the autorotation setup: None leaves the Screen flags alone, LetRight allows only the
	/// two landscape orientations, and AutoRotation allows all four.
	/// </summary>
	internal enum EN_StartForward
	{
		None,
		LetRight,
		AutoRotation,
	}

	/// <summary>
	/// How SetWhirlForward hides the inactive layout when the two roots differ: Default toggles
	/// activation, AxisZChange moves the inactive root to local z 1234 and the active one to 0, and
	/// CanvasOrderChange flips the signs of the parent Canvas sorting orders.
	/// </summary>
	enum enModification
	{
		Default,
		AxisZChange,
		CanvasOrderChange,
	}

	[SerializeField]
	List<SynchronousData> m_InputDataSynLst = new List<SynchronousData> () { new SynchronousData () };

	[SerializeField]
	List<GameObject> m_HorizontalShowLst = new List<GameObject> ();
	[SerializeField]
	List<GameObject> m_VerticalShowLst = new List<GameObject> ();

	/// <summary>
	/// Objects scaled to (m_ScalXH, m_ScalYH, 1) in the vertical direction and back to one in the
	/// horizontal direction.
	/// </summary>
	[SerializeField]
	List<GameObject> m_SpecialSizeSyncLst = new List<GameObject>();
	[SerializeField]
	float m_ScalXH = 0.7f;
	[SerializeField]
	float m_ScalYH = 0.7f;

	/// <summary>
	/// Applied as anchoredPosition3D only when both roots are the same object and
	/// m_UseNewPositionInSameTarget is set.
	/// </summary>
	[SerializeField]
	Vector3 m_HorizontalPst = Vector3.zero;
	[SerializeField]
	Vector3 m_VerticalPst = Vector3.zero;

    /// <summary>
    /// False while both roots are inactive. SetWhirlForward then skips the visual switch but still
    /// records the new direction and raises onWhirlChange.
    /// </summary>
    bool m_bIsCanWhril = true;

    [SerializeField]
    GameObject m_HorizontalGo;
    [SerializeField]
    GameObject m_VerticalGo;


    [SerializeField]
    EN_StartForward m_enScreenOrientation = EN_StartForward.None;

    [SerializeField]
    bool m_MustWhirl = false;

    [SerializeField]
    enModification m_Modification = enModification.Default;

    [SerializeField]
    bool m_UseNewPositionInSameTarget;

    /// <summary>
    /// When set and portrait autorotation is off, the accelerometer is ignored, so Update and
    /// OnEnable leave the direction as it is.
    /// </summary>
    [SerializeField]
    bool m_OnlySceneAutoWhirlCanChange = false;

    /// <summary>
    /// Starts as Horizontal, so a first SetWhirlForward(Horizontal) without must would do nothing;
    /// OnEnable passes must so the first layout is always applied.
    /// </summary>
    EN_WhirlForward m_ENCurForward = EN_WhirlForward.Horizontal;
    /// <summary>
    /// Cleared when HandleScrollRectValueChange finishes and stopped in OnDestroy if it is still
    /// set.
    /// </summary>
    Coroutine m_ScrollRectValueChangeCor;

    #region ui 操作

    /// <summary>
    /// 横版 UI 按鈕功能
    /// </summary>
    void RotationButtonUI_H(Button tapH , Button tapS , Color colOnH , Color colOffH)
    {
        // Marks tapH as selected by showing its "Image" child and colouring its "Text" child, and
        // does the reverse for tapS; both buttons need children with those exact names.
        tapH.transform.Find("Image").gameObject.SetActive(true);
        tapH.transform.Find("Text").GetComponent<Text>().color = colOnH;
        tapS.transform.Find("Image").gameObject.SetActive(false);
        tapS.transform.Find("Text").GetComponent<Text>().color = colOffH;
    }
    #endregion

    #region 公開方法
    /// <summary>
    /// Awake and Start read the orientation options and Start reads the sync list, so values passed
    /// here shape those steps only if Init runs before them. A null list keeps the serialized one,
    /// and the scale defaults of 1 replace the serialized 0.7.
    /// </summary>
    internal void Init(GameObject gameObjectHorizontal, GameObject gameObjectVertical, IList<SynchronousData> inputDataSynList = null
	, float scalXH = 1f , float scalYH = 1f , EN_StartForward enScreenOrientation = EN_StartForward.None , bool mustWhirl = false)
	{
        m_HorizontalGo = gameObjectHorizontal;
        m_VerticalGo = gameObjectVertical;

        if (inputDataSynList != null) m_InputDataSynLst = inputDataSynList as List<SynchronousData>;
		m_ScalXH = scalXH;
		m_ScalYH = scalYH;
        m_enScreenOrientation = enScreenOrientation;
        m_MustWhirl = mustWhirl;

        Debug.Log("Init now!!!");
	}
	#endregion

    void Awake()
    {
        // The branch below runs when LoginManager.IsVerticalMode or the must-whirl option is set.
        if (LoginManager.IsVerticalMode || m_MustWhirl)
        {
            // Only LetRight and AutoRotation change the Screen flags; None keeps the current
            // setup.
            switch (m_enScreenOrientation)
            {
                case EN_StartForward.None:
                    break;

                case EN_StartForward.LetRight:
                    Screen.orientation = ScreenOrientation.AutoRotation;
                    Screen.autorotateToPortrait = false;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                    Screen.autorotateToPortraitUpsideDown = false;
                    break;

                case EN_StartForward.AutoRotation:
                    // With m_MustWhirl, Awake forces Portrait only when the x tilt reaches 0.8
                    // either way. Start then switches to full autorotation, so this Portrait holds
                    // only until Start runs.
                    if (m_MustWhirl)
                    {
                        if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                        {
                            Screen.orientation = ScreenOrientation.Portrait;
                        }
                    }
                    else
                    {
                        Screen.orientation = ScreenOrientation.AutoRotation;
                        Screen.autorotateToPortrait = true;
                        Screen.autorotateToLandscapeLeft = true;
                        Screen.autorotateToLandscapeRight = true;
                        Screen.autorotateToPortraitUpsideDown = true;
                    }
                    break;
            }
        }
    }

    void Start()
    {

        // Without vertical mode or must-whirl, nothing is set up here, though Update still runs
        // every frame.
        if (!LoginManager.IsVerticalMode && !m_MustWhirl)
        {
            return;
        }

        // Start repeats only the must-whirl setup; plain vertical mode keeps what Awake set.
        if (m_MustWhirl)
        {
            switch (m_enScreenOrientation)
            {
                case EN_StartForward.None:
                    break;

                case EN_StartForward.LetRight:
                    Screen.orientation = ScreenOrientation.AutoRotation;
                    Screen.autorotateToPortrait = false;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                    Screen.autorotateToPortraitUpsideDown = false;
                    break;

                case EN_StartForward.AutoRotation:
                    Screen.orientation = ScreenOrientation.AutoRotation;
                    Screen.autorotateToPortrait = true;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                    Screen.autorotateToPortraitUpsideDown = true;
                    break;
            }
        }

        // Each listener copies only when its own layout is current, so copies do not bounce back.
        // For example, while Horizontal, typing in H sets V's text, V's listener fires, and it
        // does nothing because it requires Vertical.
        for (int i = 0; i < m_InputDataSynLst.Count; i++)
        {   
			if (m_InputDataSynLst[i].m_SyncH != null && m_InputDataSynLst[i].m_SyncV != null)
			{
				InputField inputFieldH = m_InputDataSynLst[i].m_SyncH.GetComponent<InputField>();
                InputField inputFieldV = m_InputDataSynLst[i].m_SyncV.GetComponent<InputField>();

				if (inputFieldH != null && inputFieldV != null) {
					inputFieldH.onValueChanged.AddListener ((_x) => {
                        if (m_ENCurForward == EN_WhirlForward.Horizontal)
                        {
                            inputFieldV.text = _x;
                        }
					});

					inputFieldV.onValueChanged.AddListener ((_x) => {
                        if (m_ENCurForward == EN_WhirlForward.Vertical)
                        {
                            inputFieldH.text = _x;
                        }
					});

				}
				else {
					// A pair without two InputFields falls back to Toggles with the same guard; a
					// pair with neither is ignored.
					Toggle toggleH = m_InputDataSynLst[i].m_SyncH.GetComponent<Toggle>();
					Toggle toggleV = m_InputDataSynLst[i].m_SyncV.GetComponent<Toggle>();

					if (toggleH != null && toggleV != null) {
						toggleH.onValueChanged.AddListener ((_x) => {
                            if (m_ENCurForward == EN_WhirlForward.Horizontal)
                            {
                                toggleV.isOn = _x;
                            }
						});

						toggleV.onValueChanged.AddListener ((_x) => {
                            if (m_ENCurForward == EN_WhirlForward.Vertical)
                            {
                                toggleH.isOn = _x;
                            }
						});
					}
				}
			}
        }


        // Tells each layout's UIRoomSevenPage, found on the root or one of its parents, to enter
        // with "6", passing true for the horizontal page and false for the vertical one.
        UIRoomSevenPage GetPage = m_HorizontalGo.GetComponentInParent<UIRoomSevenPage>();
        if(GetPage != null)GetPage.EnterRoomPage("6", true);

        UIRoomSevenPage GetPageV = m_VerticalGo.GetComponentInParent<UIRoomSevenPage>();
        if (GetPageV != null) GetPageV.EnterRoomPage("6", false);

    }

    void Update()
    {

        // Turns switching back on as soon as either root becomes active again.
        if (!m_bIsCanWhril)
        {
            if (m_HorizontalGo.activeSelf || m_VerticalGo.activeSelf)
            {
                m_bIsCanWhril = true;
            }
        }


        // The root named "SevenPokerRoomPage_V" is exempt here, so for it m_bIsCanWhril stays true
        // even when both roots are hidden.
        if (m_VerticalGo.gameObject.name != "SevenPokerRoomPage_V" && m_bIsCanWhril)
        {
            if (m_HorizontalGo.activeSelf == false && m_VerticalGo.activeSelf == false)
                m_bIsCanWhril = false;
        }


        // With portrait autorotation off, the direction comes from the accelerometer; otherwise
        // the screen's shape decides.
        if (!Screen.autorotateToPortrait)
        {
            if(m_OnlySceneAutoWhirlCanChange)
            {

            }
            else
            {
                // A tilt between -0.8 and 0.8 on both axes, such as a device lying flat, changes
                // nothing. If both axes pass, y is tested last, so Horizontal wins in the same
                // frame.
                if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                {
                    SetWhirlForward(EN_WhirlForward.Vertical);
                }

                if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                {
                    SetWhirlForward(EN_WhirlForward.Horizontal);
                }
            }

        }
        else if (Screen.width > Screen.height)
        {
            SetWhirlForward(EN_WhirlForward.Horizontal);
        }
        else
        {
            SetWhirlForward(EN_WhirlForward.Vertical);
        }
    }

    /// <summary>
    /// Every call here passes must = true, so the layout is applied again on enable even if the
    /// direction has not changed.
    /// </summary>
    void OnEnable()
    {
        if (m_MustWhirl)
        {
            if (Screen.width > Screen.height)
            {
                SetWhirlForward(EN_WhirlForward.Horizontal, true);
            }
            else
            {
                SetWhirlForward(EN_WhirlForward.Vertical, true);
            }
        }
        else if (LoginManager.IsVerticalMode)
        {
            if (!Screen.autorotateToPortrait)
            {
                if (m_OnlySceneAutoWhirlCanChange)
                {

                }
                else
                {
                    if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                    {
                        SetWhirlForward(EN_WhirlForward.Vertical, true);
                    }

                    if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                    {
                        SetWhirlForward(EN_WhirlForward.Horizontal, true);
                    }
                }

            }
            else if (Screen.width > Screen.height)
            {
                SetWhirlForward(EN_WhirlForward.Horizontal, true);
            }
            else
            {
                SetWhirlForward(EN_WhirlForward.Vertical, true);
            }
        }
        else
        {
            // Without vertical mode or must-whirl, the horizontal layout is always forced.
            SetWhirlForward(EN_WhirlForward.Horizontal, true);
        }


    }

    void SetWhirlForward(EN_WhirlForward enKnown, bool must = false)
	{
		// Without both roots it returns before recording the direction or raising the event.
		if (m_HorizontalGo == null || m_VerticalGo == null) return;


        // A repeated direction is ignored unless must is set.
        if (m_ENCurForward != enKnown || must)
        {
            if(m_bIsCanWhril)
            {
                if(must)Debug.Log("<color=#00ff00> must change now </color>");

                // Two distinct roots are swapped by m_Modification; one shared root is instead
                // moved or rescaled.
                if (m_HorizontalGo != m_VerticalGo)
                {

                    if (m_Modification == enModification.Default)
                    {
                        m_HorizontalGo.SetActive(enKnown == EN_WhirlForward.Horizontal);
                        m_VerticalGo.SetActive(enKnown == EN_WhirlForward.Vertical);
                    }
                    else if (m_Modification == enModification.AxisZChange)
                    {
                        Vector3 localPstH = m_HorizontalGo.transform.localPosition;
                        Vector3 localPstV = m_VerticalGo.transform.localPosition;
                        localPstH.z = (enKnown == EN_WhirlForward.Horizontal) ? 0f : 1234f;
                        localPstV.z = (enKnown == EN_WhirlForward.Vertical) ? 0f : 1234f;

                        m_HorizontalGo.transform.localPosition = localPstH;
                        m_VerticalGo.transform.localPosition = localPstV;
                    }
                    else if (m_Modification == enModification.CanvasOrderChange)
                    {
                        // Sign for each side: switching to Horizontal gives orderH = 1 and orderV
                        // = -1, and switching to Vertical gives the reverse.
                        int orderH = (enKnown == EN_WhirlForward.Horizontal) ? 1 : -1;
                        int orderV = -orderH;

                        Canvas canerasH = m_HorizontalGo.GetComponentInParent<Canvas>();
                        Canvas canerasV = m_VerticalGo.GetComponentInParent<Canvas>();

                        if (canerasH != null && canerasV != null)
                        {
                            // A zero order cannot carry a sign, so both are reset to 0 for the
                            // shown canvas and -1 for the hidden one. For example, H 0 and V 0
                            // switching to Vertical give H -1 and V 0. With H 5 and V -5,
                            // switching to Vertical gives H -5 and V 5.
                            if (canerasH.sortingOrder == 0 || canerasV.sortingOrder == 0)
                            {
                                canerasH.sortingOrder = (enKnown == EN_WhirlForward.Horizontal) ? 0 : -1;
                                canerasV.sortingOrder = (enKnown == EN_WhirlForward.Vertical) ? 0 : -1;
                            }
                            else
                            {
                                canerasH.sortingOrder =  Mathf.Abs(canerasH.sortingOrder) * orderH ;
                                canerasV.sortingOrder = Mathf.Abs(canerasV.sortingOrder) * orderV;
                            }
                            
                            foreach (SynchronousData syncData in m_InputDataSynLst)
                            {
                                if(syncData.m_ChangeInUpdate && syncData.m_SyncH != null && syncData.m_SyncV != null)
                                {
                                   
                                    Renderer[] targetH = syncData.m_SyncH.GetComponentsInChildren<Renderer>();
                                    Renderer[] targetV = syncData.m_SyncV.GetComponentsInChildren<Renderer>();

                                    if (targetH != null && targetV != null)
                                    {
                                       
                                        foreach (var tar in targetH)
                                        {
                                            // Each renderer gets the same sign as its canvas and
                                            // is then lifted above the canvas if it is not already
                                            // above it. With canvas H at 5 and a renderer at 3,
                                            // switching to Horizontal gives 3, and since 3 - 5 <=
                                            // 0 it becomes 8. With canvas H at -5 and Vertical
                                            // chosen, the renderer becomes -3, which stays because
                                            // -3 - (-5) = 2.
                                            tar.sortingOrder = Mathf.Abs(tar.sortingOrder) * orderH;
                                            if (tar.sortingOrder - canerasH.sortingOrder <= 0)
                                            {
                                                tar.sortingOrder = tar.sortingOrder + canerasH.sortingOrder;
                                            }
                                        }

                                        
                                        foreach (var tar in targetV)
                                        {
                                            tar.sortingOrder = Mathf.Abs(tar.sortingOrder) * orderV;
                                            if (tar.sortingOrder - canerasV.sortingOrder <= 0)
                                            {
                                                tar.sortingOrder = tar.sortingOrder + canerasV.sortingOrder;
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        } 
                        
                    }
                    
                }
                else
                {
                    if (m_UseNewPositionInSameTarget)
                    {
                        // A root without a RectTransform makes GetComponent return null and the
                        // assignment throw; the exception is logged here rather than ending the
                        // switch, so the show lists below still run.
                        try
                        {
                            m_HorizontalGo.GetComponent<RectTransform>().anchoredPosition3D = m_HorizontalPst;
                            m_VerticalGo.GetComponent<RectTransform>().anchoredPosition3D = m_VerticalPst;
                        }
                        catch (System.Exception ex)
                        {

                            Debug.LogError("error at whril in new position " + ex.Message);
                        }
                    }
                    else
                    {
                        m_HorizontalGo.transform.localRotation = (enKnown == EN_WhirlForward.Vertical) ? Quaternion.Euler(Vector3.zero) : Quaternion.Euler(Vector3.zero);
                        // Only the horizontal root is rescaled: to (m_ScalXH, m_ScalYH, 1) for
                        // Vertical and to one for Horizontal.
                        m_HorizontalGo.transform.localScale = (enKnown == EN_WhirlForward.Vertical) ? new Vector3(m_ScalXH, m_ScalYH, 1f) : Vector3.one;

                    }
                }


                bool IsHorizontal = enKnown == EN_WhirlForward.Horizontal;

                // Null entries in the show lists are skipped.
                for (int i = 0; i < m_HorizontalShowLst.Count; i++)
                {
                    if (m_HorizontalShowLst[i] != null)
                    {
                        m_HorizontalShowLst[i].SetActive(IsHorizontal);
                    }
                }

                for (int i = 0; i < m_VerticalShowLst.Count; i++)
                {
                    if (m_VerticalShowLst[i] != null)
                    {
                        m_VerticalShowLst[i].SetActive(!IsHorizontal);
                    }
                }

                // With the defaults, Vertical scales these objects to (0.7, 0.7, 1).
                Vector3 sizeSpecial = (enKnown == EN_WhirlForward.Vertical) ? new Vector3(m_ScalXH, m_ScalYH, 1f) : Vector3.one;
                for (int i = 0; i < m_SpecialSizeSyncLst.Count; i++)
                {
                    if (m_SpecialSizeSyncLst[i] != null)
                    {
                        m_SpecialSizeSyncLst[i].transform.localScale = sizeSpecial;
                    }
                }

                // Copies the scroll percent from the page being left to the page being shown, but
                // only when both layouts have a UIRoomSevenPage.
                UIRoomSevenPage GetPageH = m_HorizontalGo.GetComponentInParent<UIRoomSevenPage>();
                UIRoomSevenPage GetPageV = m_VerticalGo.GetComponentInParent<UIRoomSevenPage>();

                if (GetPageH != null && GetPageV != null)
                {
                    if (enKnown == EN_WhirlForward.Horizontal)
                    {
                        GetPageH.SetScrollPercent(GetPageV.GetScrollPercent());
                    }
                    else
                    {
                        GetPageV.SetScrollPercent(GetPageH.GetScrollPercent());
                    }
                }

            } // m_bIsCanWhril

            // Recorded even when the visual switch was skipped, so later calls in the same
            // direction do nothing unless must is passed.
            m_ENCurForward = enKnown;

            if (onWhirlChange != null)
            {
                // Calls every subscriber with the new direction.
                onWhirlChange.DynamicInvoke(m_ENCurForward);
            }
         
		}
	}


    /// <summary>
    /// 滾動條同步
    /// </summary>
    /// <returns></returns>
    IEnumerator HandleScrollRectValueChange()
    {
        // Waits half a second, then links ScrollRect pairs so that each one copies only the
        // vertical normalized position to its twin; x keeps its own value.
        yield return new WaitForSeconds(.5f);

        for (int i = 0; i < m_InputDataSynLst.Count; i++)
        {
            // Unlike Start, this loop reads m_SyncH and m_SyncV without a null check, so every
            // entry needs both objects set.
            ScrollRect scrollRectH = m_InputDataSynLst[i].m_SyncH.GetComponent<ScrollRect>();
            ScrollRect scrollRectV = m_InputDataSynLst[i].m_SyncV.GetComponent<ScrollRect>();

            if (scrollRectH != null && scrollRectV != null)
            {
                scrollRectH.onValueChanged.AddListener((_x) => {
                    if (scrollRectV != null)
                    {
                        scrollRectV.normalizedPosition = new Vector2(scrollRectV.normalizedPosition.x, _x.y);
                    }
                });

                scrollRectV.onValueChanged.AddListener((_x) => {
                    if (scrollRectH != null)
                    {
                        scrollRectH.normalizedPosition = new Vector2(scrollRectH.normalizedPosition.x, _x.y);
                    }

                });
            }
        }
        m_ScrollRectValueChangeCor = null;
    }
    /// <summary>
    /// Signature for onWhirlChange subscribers, which receive the direction just recorded.
    /// </summary>
    internal delegate void  WhirlHandler(EN_WhirlForward enKnown);
    internal event WhirlHandler onWhirlChange;

    void OnDestroy()
	{

        // The sync list is emptied and released, and the roots are dropped, so the listeners added
        // in Start lose their source here.
        m_InputDataSynLst.Clear();
        m_InputDataSynLst = null;

        m_HorizontalGo = null;
        m_VerticalGo = null;
		if (m_ScrollRectValueChangeCor != null) {
			StopCoroutine (m_ScrollRectValueChangeCor);
			m_ScrollRectValueChangeCor = null;
		}
        // Restores landscape-only autorotation, the same flags as LetRight.
        if (m_MustWhirl)
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
	}

    void OnDisable()
    {
        if (m_VerticalGo != null && m_HorizontalGo != null)
        {
            Debug.LogError("m_VerticalGo" + m_VerticalGo.gameObject);
            // Only when the vertical root is named "SevenPokerRoomPage_V" are both pages reset.
            // GetComponent is used here, so the UIRoomSevenPage must sit on each root itself, not
            // on a parent.
            if (m_VerticalGo.gameObject.name == "SevenPokerRoomPage_V")
            {   
                //因為還原座標前需要記住原始位置，所以需要再執行這裡一遍，參考 ex : SevenPokerRoomPage
                var roomPageH = m_HorizontalGo.GetComponent<UIRoomSevenPage>();
                var roomPageV = m_VerticalGo.GetComponent<UIRoomSevenPage>();
                if(roomPageH != null && roomPageV != null)
                {
                    roomPageH.ResetMoveModelNewPosition();
                    roomPageV.ResetMoveModelNewPosition();
                }
            }
        }
    }

    /// <summary>
    /// Returns the last recorded direction, which can differ from what is shown if the visual
    /// switch was skipped.
    /// </summary>
    internal EN_WhirlForward GetWhirlForward()
    {
        return m_ENCurForward;
    }
}

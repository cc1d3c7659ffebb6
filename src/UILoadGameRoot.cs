/*
 * Drives a loading overlay with up to three bars. Two horizontal bars grow their sizeDelta.x from
 * about minus the screen width toward 0, and one vertical bar grows its sizeDelta.y from about
 * minus the screen height toward 0. Start sizes the bars, records the start time and launches
 * LoadGame, which marks loading done one frame later. Each frame Update creeps the bars toward an
 * 80 percent cap, both while loading and for the rest of a one-second minimum, then eases them to
 * full and destroys the object once the bottom bar arrives. Outside Windows it also reads the
 * accelerometer to switch the in-game layout through GameManager.
 */
using System.Collections.Generic;
using UnityEngine;
using static Game6.UIGame6PositionChange;

public partial class UILoadGameRoot : MonoBehaviour
{
    //游戏载入下方界面
    [SerializeField]
    private RectTransform mLoadingBar;

    /// <summary>
    /// Optional second horizontal bar; it always uses mLoadingBar's start width, step and end
    /// width.
    /// </summary>
    [SerializeField]
    private RectTransform mLoadingBarForRealV;

    //游戏载入上方界面
    [SerializeField]
    private RectTransform m_LoadingBarV;

    //控制 加载 水车转动
    [SerializeField]
    private Game12.UIGame12WhirlManager m_WhirlManager;

    //载入数字游戏
    [SerializeField]
    private bool m_bLoadIsNumberGame;

    /// <summary>
    /// When true, the orientation setup and accelerometer checks in Awake, Start and Update are all
    /// skipped.
    /// </summary>
    [SerializeField]
    private bool m_bUseRealWhril;
    /// <summary>
    /// s 是开始的 E是结束的
    /// </summary>
    private float StartLoadingBarWidth;//开始加载条的宽度
    /// <summary>
    /// The bar counts as full once sizeDelta.x is within 0.0156 of this value.
    /// </summary>
    private float EndLoadingBarWidth;//结束加载条的宽度
    private float EndLoadingBarHigh;//结束加载条的高度
    private float CurLoadingBarWidth;//当前加载条的宽度

    private float StartLoadingTime;//开始加载的时间
    /// <summary>
    /// Stamped by LoadGame one frame after Start. Measured against StartLoadingTime and
    /// MustLoadingTime, it decides whether the bar keeps holding.
    /// </summary>
    private float EndLoadingTime;//结束加载的时间

    /// <summary>
    /// Stays false until LoadGame's one-frame wait ends; it moves the bar logic out of its first
    /// phase.
    /// </summary>
    private bool IsLoadingSuccess;//加载进度条是否加载成功

    /// <summary>
    /// Vertical counterparts for m_LoadingBarV: they drive sizeDelta.y, while sizeDelta.x stays at
    /// EndLoadingBarHighV.
    /// </summary>
    private float StartLoadingBarWidthV;
    private float EndLoadingBarWidthV;
    private float EndLoadingBarHighV;
    private float CurLoadingBarWidthV;

    //must加载时间 加载进度条
    private float MustLoadingTime = 1f;
    /// <summary>
    /// Speed in sizeDelta units per second. Start replaces this 0.3 default with a fifth of the
    /// bar's travel, so a linear run would take 5 s. The creeping phases stop at the start size
    /// plus four steps, which is 80 percent of the way.
    /// </summary>
    private float LoadingStep = 0.3f;
    private float LoadingStepV = 0.3f;

    private static Dictionary<string, int> s_SceneIndexMap;
    private static Dictionary<string, int> s_SubSceneIndexMap;
    private static Dictionary<string, int> s_ExtraSceneIndexMap;
    /// <summary>
    /// Runs the same three phases as UpdateLoadingBar, which describes them.
    /// </summary>
    private void UpdateLoadingBarStep()
    {
        if (!this.IsLoadingSuccess)
        {
            if (mLoadingBar)
            {
                if ((mLoadingBar.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBar.sizeDelta = new Vector2(mLoadingBar.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (mLoadingBarForRealV != null)
            {
                if ((mLoadingBarForRealV.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBarForRealV.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(mLoadingBarForRealV.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (m_LoadingBarV)
            {
                if ((m_LoadingBarV.sizeDelta.y < StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV > 0f) || (m_LoadingBarV.sizeDelta.y > StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV < 0f))
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, m_LoadingBarV.sizeDelta.y + LoadingStepV * Time.deltaTime);
                }
            }
        }
        else if (EndLoadingTime - StartLoadingTime < MustLoadingTime && StartLoadingTime + MustLoadingTime > Time.realtimeSinceStartup)
        {
            if (mLoadingBar)
            {
                if ((mLoadingBar.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBar.sizeDelta = new Vector2(mLoadingBar.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (mLoadingBarForRealV != null)
            {
                if ((mLoadingBarForRealV.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBarForRealV.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(mLoadingBarForRealV.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (m_LoadingBarV)
            {
                if ((m_LoadingBarV.sizeDelta.y < StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV > 0f) || (m_LoadingBarV.sizeDelta.y > StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV < 0f))
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, m_LoadingBarV.sizeDelta.y + LoadingStepV * Time.deltaTime);
                }
            }
        }
        else if (mLoadingBar)
        {
            if ((mLoadingBar.sizeDelta.x < EndLoadingBarWidth - 0.0156f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > EndLoadingBarWidth + 0.0156f && LoadingStep < 0f))
            {
                mLoadingBar.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBar.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
                if (mLoadingBarForRealV != null)
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBarForRealV.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
                }
                if (m_LoadingBarV)
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, Mathf.SmoothStep(m_LoadingBarV.sizeDelta.y, EndLoadingBarWidthV, 0.5f));
                }
            }
            else
            {
                //销毁
                Destroy(base.gameObject);
            }
        }
        else
        {
            //销毁
            Destroy(base.gameObject);
        }
    }
    
    /// <summary>
    /// Advances the bars, then checks the tilt. Acceleration x beyond ±0.8 g while the whirl
    /// manager reports VerticalScreen calls ChangeLPUIDisplayInGame(false). Acceleration y beyond
    /// ±0.8 g while it reports HorizontalScreen calls it with true. Skipped on the Windows player
    /// and editor.
    /// </summary>
    private void UpdateScreenRotation()
    {
        UpdateLoadingBar();
        if (!this.m_bUseRealWhril && UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer && UnityEngine.Application.platform != RuntimePlatform.WindowsEditor)
        {
            if ((UnityEngine.Input.acceleration.x >= 0.8f || UnityEngine.Input.acceleration.x <= -0.8f) && this.m_WhirlManager.GetCurSceneStaus() == enPositionType.VerticalScreen)
            {
                GameManager.GetInstance().ChangeLPUIDisplayInGame(false);
            }
            if ((UnityEngine.Input.acceleration.y >= 0.8f || UnityEngine.Input.acceleration.y <= -0.8f) && this.m_WhirlManager.GetCurSceneStaus() == enPositionType.HorizontalScreen)
            {
                GameManager.GetInstance().ChangeLPUIDisplayInGame(true);
            }
        }
    }
    /// <summary>
    /// Requests the landscape orientation through the same check Awake makes, only when
    /// m_bUseRealWhril is off.
    /// </summary>
    private void ApplyScreenOrientation()
    {
        if (!this.m_bUseRealWhril)
        {
            if (UnityEngine.Input.deviceOrientation != DeviceOrientation.Portrait || UnityEngine.Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
            {
                UnityEngine.Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            else
            {
                UnityEngine.Screen.orientation = ScreenOrientation.AutoRotation;
                UnityEngine.Screen.autorotateToPortrait = false;
                UnityEngine.Screen.autorotateToLandscapeLeft = true;
                UnityEngine.Screen.autorotateToLandscapeRight = true;
                UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
            }
        }
    }
    /// <summary>
    /// Unity runs Awake before Start, so this orientation request comes before Start sizes the bars
    /// from Screen.width and Screen.height.
    /// </summary>
    private void Awake()
    {
        if (!this.m_bUseRealWhril)
        {
            if (UnityEngine.Input.deviceOrientation != DeviceOrientation.Portrait || UnityEngine.Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
            {
                UnityEngine.Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            else
            {
                UnityEngine.Screen.orientation = ScreenOrientation.AutoRotation;
                UnityEngine.Screen.autorotateToPortrait = false;
                UnityEngine.Screen.autorotateToLandscapeLeft = true;
                UnityEngine.Screen.autorotateToLandscapeRight = true;
                UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
            }
        }
    }
    /// <summary>
    /// Phases one and two move each bar by its step times deltaTime, stopping at the start size
    /// plus four steps. Phase one runs while IsLoadingSuccess is false; phase two runs while the
    /// minimum time has not passed. The sign checks let a bar move in whichever direction its step
    /// points. Example at Screen.width 1280: the start is -1270 and the step is 254 per second, so
    /// the bar stops at -254 after about 4 s. Phase three eases toward the end width and destroys
    /// the object once the bottom bar is full, or at once if there is no bottom bar.
    /// </summary>
    private void UpdateLoadingBar()
    {
        if (!IsLoadingSuccess)
        {
            if (mLoadingBar)
            {
                if ((mLoadingBar.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0))
                {
                    mLoadingBar.sizeDelta = new Vector2(mLoadingBar.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (mLoadingBarForRealV != null)
            {
                if ((mLoadingBarForRealV.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBarForRealV.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(mLoadingBarForRealV.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (m_LoadingBarV)
            {
                if ((m_LoadingBarV.sizeDelta.y < StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV > 0f) || (m_LoadingBarV.sizeDelta.y > StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV < 0f))
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, m_LoadingBarV.sizeDelta.y + LoadingStepV * Time.deltaTime);
                }
            }
        }
        else if (EndLoadingTime - StartLoadingTime < MustLoadingTime && StartLoadingTime + MustLoadingTime > Time.realtimeSinceStartup)
        {
            if (mLoadingBar)
            {
                if ((mLoadingBar.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBar.sizeDelta = new Vector2(mLoadingBar.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (mLoadingBarForRealV != null)
            {
                if ((mLoadingBarForRealV.sizeDelta.x < StartLoadingBarWidth + LoadingStep * 4f && LoadingStep > 0f) || (mLoadingBarForRealV.sizeDelta.x > StartLoadingBarWidth + LoadingStep * 4f && LoadingStep < 0f))
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(mLoadingBarForRealV.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
                }
            }
            if (m_LoadingBarV)
            {
                if ((m_LoadingBarV.sizeDelta.y < StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV > 0f) || (m_LoadingBarV.sizeDelta.y > StartLoadingBarWidthV + LoadingStepV * 4f && LoadingStepV < 0f))
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, m_LoadingBarV.sizeDelta.y + LoadingStepV * Time.deltaTime);
                }
            }
        }
        else if (mLoadingBar)
        {
            // Only the bottom bar decides when loading is complete. The other two bars ease only
            // while it is still short of full, so they can stop before reaching their own ends.
            if ((mLoadingBar.sizeDelta.x < EndLoadingBarWidth - 0.0156f && LoadingStep > 0f) || (mLoadingBar.sizeDelta.x > EndLoadingBarWidth + 0.0156f && LoadingStep < 0f))
            {
                // SmoothStep with t at 0.5 returns the midpoint, so each frame halves the
                // remaining gap. Starting from -254, the bar comes within 0.0156 of 0 after about
                // 14 frames, since 254 / 2^14 is about 0.0155.
                mLoadingBar.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBar.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
                if (mLoadingBarForRealV != null)
                {
                    mLoadingBarForRealV.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBarForRealV.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
                }
                if (m_LoadingBarV)
                {
                    m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, Mathf.SmoothStep(m_LoadingBarV.sizeDelta.y, EndLoadingBarWidthV, 0.5f));
                }
            }
            else
            {
                //销毁
                Destroy(base.gameObject);
            }
        }
        else
        {
            //销毁
            Destroy(base.gameObject);
        }
    }
    /// <summary>
    /// Drops the serialized references and clears the number-game flag; UpdateLoadingBar triggers
    /// this itself by destroying the object once the bar is full.
    /// </summary>
    private void OnDestroy()
    {
        mLoadingBar = null;
        mLoadingBarForRealV = null;
        m_LoadingBarV = null;
        this.m_WhirlManager = null;
        this.m_bLoadIsNumberGame = false;
    }
    /// <summary>
    /// Limits auto-rotation to the two landscape orientations, then sizes the bars. Example:
    /// Screen.width 1280 gives StartLoadingBarWidth -1270 and LoadingStep 254. Screen.height 720
    /// gives StartLoadingBarWidthV -715 and LoadingStepV 143.
    /// </summary>
    private void Start()
    {
        if (!this.m_bUseRealWhril)
        {
            UnityEngine.Screen.orientation = ScreenOrientation.AutoRotation;
            UnityEngine.Screen.autorotateToPortrait = false;
            UnityEngine.Screen.autorotateToLandscapeLeft = true;
            UnityEngine.Screen.autorotateToLandscapeRight = true;
            UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
        }
        if (this.m_bLoadIsNumberGame)
        {
            this.m_WhirlManager.enabled = true;
            this.m_WhirlManager.SetCurSceneStaus(GameManager.GetInstance().IsLandscape() ? enPositionType.HorizontalScreen : enPositionType.VerticalScreen);
        }
        else if (this.m_WhirlManager)
        {
            this.m_WhirlManager.enabled = false;
        }
        if (this.m_WhirlManager)
        {
            this.m_WhirlManager.enabled = false;
        }
        this.StartLoadingBarWidth = -(float)(UnityEngine.Screen.width - 10);
        this.EndLoadingBarWidth = 0f;
        if (this.mLoadingBar)
        {
            this.mLoadingBar.sizeDelta = new Vector2(this.StartLoadingBarWidth, this.mLoadingBar.sizeDelta.y);
        }
        if (this.mLoadingBarForRealV != null)
        {
            this.mLoadingBarForRealV.sizeDelta = new Vector2(this.StartLoadingBarWidth, this.mLoadingBarForRealV.sizeDelta.y);
        }
        this.LoadingStep = (this.EndLoadingBarWidth - this.StartLoadingBarWidth) / 5f;
        if (this.m_LoadingBarV != null)
        {
            this.StartLoadingBarWidthV = -(float)(UnityEngine.Screen.height - 5);
            this.EndLoadingBarWidthV = 0f;
            this.m_LoadingBarV.sizeDelta = new Vector2(this.m_LoadingBarV.sizeDelta.x, this.StartLoadingBarWidthV);
            this.LoadingStepV = (this.EndLoadingBarWidthV - this.StartLoadingBarWidthV) / 5f;
            this.m_LoadingBarV.localScale = new Vector2(1f, 1f);
        }
        // Stamped after the bars are sized and before the coroutine starts, so LoadGame's end time
        // is never earlier than this.
        this.StartLoadingTime = Time.realtimeSinceStartup;
        if (this.mLoadingBar)
        {
            this.mLoadingBar.localScale = new Vector2(1f, 1f);
        }
        if (this.mLoadingBarForRealV != null)
        {
            this.mLoadingBarForRealV.localScale = new Vector2(1f, 1f);
        }
        // Started last, so IsLoadingSuccess only turns true after every field above has been set.
        base.StartCoroutine(this.LoadGame());
    }

    /// <summary>
    /// Repeats Start's setup, including starting LoadGame. Running it again resets StartLoadingTime
    /// and the bar sizes, while IsLoadingSuccess keeps its old value until the new LoadGame sets
    /// it.
    /// </summary>
    private void InitLoadingBar()
    {
        if (!this.m_bUseRealWhril)
        {
            UnityEngine.Screen.orientation = ScreenOrientation.AutoRotation;
            UnityEngine.Screen.autorotateToPortrait = false;
            UnityEngine.Screen.autorotateToLandscapeLeft = true;
            UnityEngine.Screen.autorotateToLandscapeRight = true;
            UnityEngine.Screen.autorotateToPortraitUpsideDown = false;
        }
        if (this.m_bLoadIsNumberGame)
        {
            this.m_WhirlManager.enabled = true;
            this.m_WhirlManager.SetCurSceneStaus(GameManager.GetInstance().IsLandscape() ? enPositionType.HorizontalScreen : enPositionType.VerticalScreen);
        }
        else if (this.m_WhirlManager)
        {
            this.m_WhirlManager.enabled = false;
        }
        if (this.m_WhirlManager)
        {
            this.m_WhirlManager.enabled = false;
        }
        this.StartLoadingBarWidth = -(float)(UnityEngine.Screen.width - 10); //底部开始的宽度
        this.EndLoadingBarWidth = 0f; //结束的宽度
        if (this.mLoadingBar)
        {
            this.mLoadingBar.sizeDelta = new Vector2(this.StartLoadingBarWidth, this.mLoadingBar.sizeDelta.y); //底部加载条
        }
        if (this.mLoadingBarForRealV != null)
        {
            this.mLoadingBarForRealV.sizeDelta = new Vector2(this.StartLoadingBarWidth, this.mLoadingBarForRealV.sizeDelta.y);
        }
        this.LoadingStep = (this.EndLoadingBarWidth - this.StartLoadingBarWidth) / 5f; 
        if (this.m_LoadingBarV != null)
        {
            this.StartLoadingBarWidthV = -(float)(UnityEngine.Screen.height - 5);
            this.EndLoadingBarWidthV = 0f;
            this.m_LoadingBarV.sizeDelta = new Vector2(this.m_LoadingBarV.sizeDelta.x, this.StartLoadingBarWidthV);
            this.LoadingStepV = (this.EndLoadingBarWidthV - this.StartLoadingBarWidthV) / 5f;
            this.m_LoadingBarV.localScale = new Vector2(1f, 1f);
        }
        this.StartLoadingTime = Time.realtimeSinceStartup; //开始加载游戏的时间
        if (this.mLoadingBar)
        {
            this.mLoadingBar.localScale = new Vector2(1f, 1f); //设置加载条的大小
        }
        if (this.mLoadingBarForRealV != null)
        {
            this.mLoadingBarForRealV.localScale = new Vector2(1f, 1f);
        }
        base.StartCoroutine(this.LoadGame());
    }

    /// <summary>
    /// Advances the bars every frame; the tilt check below matches UpdateScreenRotation.
    /// </summary>
    private void Update()
    {
        UpdateLoadingBar();
        if (!m_bUseRealWhril && Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
        {

            if ((Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f) && m_WhirlManager.GetCurSceneStaus() == enPositionType.VerticalScreen)
            {
                GameManager.GetInstance().ChangeLPUIDisplayInGame(false);
            }
            if ((Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f) && m_WhirlManager.GetCurSceneStaus() == enPositionType.HorizontalScreen)
            {
                GameManager.GetInstance().ChangeLPUIDisplayInGame(true);
            }
        }
    }

    /// <summary>
    /// The game scene is already loaded when its loading root starts; waiting one frame lets the
    /// scene's own Start methods run, then the bar is told to finish.
    /// </summary>
    private System.Collections.IEnumerator LoadGame()
    {
        yield return null;
        // Only one frame has passed, so EndLoadingTime - StartLoadingTime is normally far below
        // MustLoadingTime. The hold phase therefore keeps the bar creeping until a full second has
        // elapsed.
        this.EndLoadingTime = Time.realtimeSinceStartup;
        this.IsLoadingSuccess = true;
    }

    /// <summary>
    /// Clears the same references and flag as OnDestroy.
    /// </summary>
    private void ReleaseReferences()
    {
        mLoadingBar = null;
        mLoadingBarForRealV = null;
        m_LoadingBarV = null;
        m_WhirlManager = null;
        m_bLoadIsNumberGame = false;
    }
}

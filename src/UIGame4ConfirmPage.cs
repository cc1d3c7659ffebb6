/*
 * Runs a poker betting panel. OnOpenConfirm loads a SC_SUBS_NOTICE_BET, works out the lowest and
 * highest amount, shows either check or call, and slides the panel in and then the action bar. The
 * picked amount lives in mConfirmValue. The slider (drag or press, snapped to steps of two small
 * blinds), the add and cut buttons and the all-in, full-pot and half-pot presets all change it,
 * keep it between mLessRaiseValue and mMaxRaiseValue, and refresh the segment images, total text,
 * button tints and all-in effect. Fold, check, call and confirm each send one bet through
 * LobbyManager and then call close, which slides the bar and panel out before handing over to
 * PageManager. OnOpenConfirm must run before any handler, since they read mNoticeBet and the
 * limits it sets.
 */
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TexaspokerProto;

public class UIGame4ConfirmPage : MonoBehaviour
{
	[SerializeField]
	private Image mRootImage = null;

	[SerializeField]
	private GameObject mBarObj = null;

	[SerializeField]
	private Button mFoldButton = null;

	[SerializeField]
	private Button mCheckButton = null;

	[SerializeField]
	private Button mCallButton = null;

	[SerializeField]
	private Button mConfirmButton = null;

	[SerializeField]
	private Text mCallText = null;

	[SerializeField]
	private Text mTotalText = null;

	[SerializeField]
	private Button mAllInButton = null;

	[SerializeField]
	private Button mFullPotButton = null;

	[SerializeField]
	private Button mHalfPotButton = null;

	[SerializeField]
	private Button mAddButton = null;

	[SerializeField]
	private Button mCutButton = null;

	[SerializeField]
	private UGUILocText mSliderTitle = null;

	[SerializeField]
	private Image[] mSliderShowImage = null;

    [SerializeField]
    private GameObject mAllInEffect = null;

    [SerializeField]
    private GameObject mAllInText = null;

    [SerializeField]
    private ButtonPointerDown mSlideButton = null;

    [SerializeField]
    private Text mNumPercent9 = null;
    [SerializeField]
    private Text mNumPercent7 = null;
    [SerializeField]
    private Text mNumPercent4 = null;
    [SerializeField]
    private Transform mDianDianFather = null;

    /// <summary>
    /// Picked amount. Its starting floor already includes the turn's bet (iTurnJetton or
    /// iCurTurnMaxJetton), so handleConfirmEvent subtracts mTurnBet before sending it.
    /// </summary>
    private long mConfirmValue = 0;
	private long mCallValue = 0;

	private SC_SUBS_NOTICE_BET mNoticeBet = null;
	/// <summary>
	/// Floor for the picked amount, set in OnOpenConfirm; the cut button greys out once the amount
	/// equals it.
	/// </summary>
	private long mLessRaiseValue = 0;
	private int mSmallBlind = 0;
	/// <summary>
	/// Cap for the picked amount: the player's whole stack when iAllInMost reaches it, otherwise
	/// iAllInMost. The full length of the slider stands for this value.
	/// </summary>
	private long mMaxRaiseValue = 0;
    private long mMyJetton = 0;
    private long mTurnBet = 0;
    private bool mIsBet = false;
    // Set while a tapped bet slides the page out: the bet's reply and the showdown then leave the
    // closing to close(), which would meet a page already gone.
    public static bool sClosing = false;

    private Color mColorTextGray = new Color(160f / 255f, 160f / 255f, 160f / 255f, 1f);
    private Color mColorTextYellow = new Color(250f / 255f, 195f / 255f, 48f / 255f, 1f);
    /// <summary>
    /// Image tints multiply the sprite colour, so the yellow image colour is plain white and the
    /// gray one is white at about 39% alpha.
    /// </summary>
    private Color mColorImageGray = new Color(1f, 1f, 1f, 100f / 255f);
    private Color mColorImageYellow = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Shows the all-in effect once the amount reaches the cap, and shows its text only when the
	/// cap is the whole stack (iAllInMost at or above iMyJetton). Both get a sorting order one
	/// above this page's Canvas, so their renderers draw over the panel.
	/// </summary>
	private void setLessMaxValue(long value)
	{
        long max = mMaxRaiseValue;
        if (max <= value)
        {
            if (mNoticeBet.iAllInMost >= mNoticeBet.iMyJetton)
            {
                mAllInText.SetActive(true);
            }
            else
            {
                mAllInText.SetActive(false);
            }
            mAllInEffect.SetActive(true);
            int sortingOrder = gameObject.GetComponent<Canvas>().sortingOrder + 1;
            setSortingOrder(mAllInEffect, sortingOrder);
            setSortingOrder(mAllInText, sortingOrder);
        }
        else
        {
            mAllInEffect.SetActive(false);
            mAllInText.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the order on the object's own Renderer and then on every Renderer beneath it.
    /// GetComponentsInChildren also returns the root's Renderer, so that one is set twice with the
    /// same value.
    /// </summary>
    private void setSortingOrder(GameObject par,int sort)
    {
        Renderer render = par.GetComponent<Renderer>();
        if (render != null)
        {
            render.sortingOrder = sort;
        }
        Renderer[] rendes = par.GetComponentsInChildren<Renderer>();
        if (rendes != null)
        {
            for (int i = 0; i < rendes.Length; i++)
            {
                rendes[i].sortingOrder = sort;
            }
        }
    }

    /// <summary>
    /// Converts a screen point into the local space of mDianDianFather through the page canvas's
    /// camera, then maps local y linearly onto 0..1, with -125 giving 0 and 204 giving 1. For
    /// example, y = 39.5 gives 164.5 / 329 = 0.5. Points outside that band are clamped, and a
    /// failed conversion logs and leaves the amount unchanged.
    /// </summary>
    private void calculatePercent(Vector3 vec)
    {
        Vector2 vec2;
        if(!RectTransformUtility.ScreenPointToLocalPointInRectangle(mDianDianFather.GetComponent<RectTransform>(), new Vector2(vec.x, vec.y), gameObject.GetComponent<Canvas>().worldCamera,out vec2))
        {
            Debug.LogError("Can not Get Screen point to Ugui point!!!vecword="+vec2);
            return;
        }
        float percent = (vec2.y - -125f) / 329f;
        if (percent < 0)
        {
            percent = 0;
        }
        if (percent > 1)
        {
            percent = 1;
        }
        setSliderPercent(percent);
    }
	/// <summary>
	/// Button listeners are added here and removed in OnDisable, so enabling the page again does
	/// not stack duplicates. The slide callbacks are assigned rather than added, so repeating them
	/// is harmless.
	/// </summary>
	private void OnEnable()
	{
		mFoldButton.onClick.AddListener(handleFoldEvent);
		mCheckButton.onClick.AddListener(handleCheckEvent);
		mCallButton.onClick.AddListener(handleCallEvent);
		mConfirmButton.onClick.AddListener(handleConfirmEvent);
		mAllInButton.onClick.AddListener(handleAllinEvent);
		mFullPotButton.onClick.AddListener(handleFullPostEvent);
		mHalfPotButton.onClick.AddListener(handleHalfPostEvent);
		mAddButton.onClick.AddListener(HandleAddEvent);
		mCutButton.onClick.AddListener(handleCutEvent);
		mSlideButton.onPointDown = onPointDown;
		mSlideButton.onDrag = OnDrag;
	}
    private void OnDisable()
	{
		mFoldButton.onClick.RemoveListener(handleFoldEvent);
		mCheckButton.onClick.RemoveListener(handleCheckEvent);
		mCallButton.onClick.RemoveListener(handleCallEvent);
		mConfirmButton.onClick.RemoveListener(handleConfirmEvent);
		mAllInButton.onClick.RemoveListener(handleAllinEvent);
		mFullPotButton.onClick.RemoveListener(handleFullPostEvent);
		mHalfPotButton.onClick.RemoveListener(handleHalfPostEvent);
		mAddButton.onClick.RemoveListener(HandleAddEvent);
		mCutButton.onClick.RemoveListener(handleCutEvent);

	}
	private void OnDestroy()
	{
		this.mRootImage = null;
		this.mFoldButton = null;
		this.mCheckButton = null;
		this.mCallButton = null;
		this.mConfirmButton = null;
		this.mCallText = null;
		this.mTotalText = null;
		this.mAllInButton = null;
		this.mFullPotButton = null;
		this.mHalfPotButton = null;
		this.mAddButton = null;
		this.mCutButton = null;
		this.mSliderShowImage = null;
	}
	/// <summary>
	/// Jumps straight to the cap; setRaiseValue then shows the all-in effect.
	/// </summary>
	private void handleAllinEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		setRaiseValue(mMaxRaiseValue);
	}
	/// <summary>
	/// The chip sound plays only when the preset differs from the current amount; setRaiseValue
	/// still clamps the pot figure into the allowed range.
	/// </summary>
	private void handleFullPostEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mConfirmValue != mNoticeBet.iFullPot)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume("Texas_chips_change");
        }
		setRaiseValue(mNoticeBet.iFullPot);
	}
	private void handleHalfPostEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mConfirmValue != mNoticeBet.iHalfPot)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume("Texas_chips_change");
        }
		setRaiseValue(mNoticeBet.iHalfPot);
	}
	/// <summary>
	/// Steps up by two small blinds. The sound check happens before the step, so nothing plays at
	/// the cap: with a cap of 1000, an amount of 1000 and a small blind of 10, the step gives 1020,
	/// which setRaiseValue clamps back to 1000. Unlike the slider, this does not snap to a step
	/// multiple, so a half-pot amount of 350 steps to 370.
	/// </summary>
	private void HandleAddEvent()
	{
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.LogError("HandleAddEvent");
        if (mConfirmValue < mMaxRaiseValue)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume("Texas_chips_change");
        }
        mConfirmValue += mSmallBlind * 2;
        setRaiseValue(mConfirmValue);
        Debug.LogError("HandleAddEvent222");
    }
    /// <summary>
    /// Mirror of the add step: subtracts two small blinds and lets setRaiseValue lift the result
    /// back to mLessRaiseValue. The sound plays only if the amount was above that floor.
    /// </summary>
    private void handleCutEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mConfirmValue > mLessRaiseValue)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume("Texas_chips_change");
        }
        mConfirmValue -= mSmallBlind * 2;
        setRaiseValue(mConfirmValue);
    }

    /// <summary>
    /// Must be called on every opening, since it sets mNoticeBet, the small blind and both limits.
    /// Opening from "RaiseButton" shows call with ob.callValue and starts at iCurTurnMaxJetton +
    /// iRaiseLeast; any other name shows check and starts at iTurnJetton + iRaiseLeast. For
    /// example, a turn maximum of 200 and a least raise of 100 start a raise at 300.
    /// </summary>
    public void OnOpenConfirm(string butName, SC_SUBS_NOTICE_BET ob)
    {
        Debug.LogError("OpenConfirm::" + ob.iCurTurnMaxJetton + ":" + butName + ":" + ob.iAllInVal + ":" + ob.iHalfPot + ":" + ob.iFullPot + "::" + ob.iAllInMost + ":" + ob.iTurnJetton + ":" + ob.iMyJetton + ":" + ob.iRaiseLeast);
        // Both pot buttons are enabled here first; setButtonStatus below then sets them from
        // bCanFullPot and bCanHalfPot.
        focusTouchmask();
        mNoticeBet = ob;
        // Reset so that a new opening is not treated as still closing from the previous bet.
        sClosing = false;
        mMyJetton = ob.iMyJetton;
        mTurnBet = ob.iTurnJetton;
        mSmallBlind = UIGame4Root.GetInstance().GetSmallBlind();
        
        // When the capped all-in is at least the stack, the cap is the whole stack and the labels
        // use the all-in keys; otherwise the cap is iAllInMost and the labels use the max keys.
        if (ob.iAllInMost>= ob.iMyJetton)
        {
            mAllInButton.transform.Find("Text").GetComponent<UGUILocText>().SetLocType(LocKey.KEY_GAME4_SLIDER_ALLIN_BTN);
            mSliderTitle.SetLocType(LocKey.KEY_GAME4_SLIDER_ALLIN_TITLE);
            mMaxRaiseValue = ob.iMyJetton;
        }
        else
        {
            mAllInButton.transform.Find("Text").GetComponent<UGUILocText>().SetLocType(LocKey.KEY_GAME4_SLIDER_ALLIN_MAX_BTN);
            mSliderTitle.SetLocType(LocKey.KEY_GAME4_SLIDER_ALLIN_MAX);
            mMaxRaiseValue = ob.iAllInMost;
        }

        if (butName.Equals("RaiseButton"))
        {
            mIsBet = false;
            mCheckButton.gameObject.SetActive(false);
            mCallButton.gameObject.SetActive(true);
            mCallText.text = CoinFormat.Grouped(ob.callValue);
            mCallValue = ob.callValue;
            mLessRaiseValue = (ob.iCurTurnMaxJetton + ob.iRaiseLeast);
            mConfirmValue = (ob.iCurTurnMaxJetton + ob.iRaiseLeast);
        }
        else
        {
            mIsBet = true;
            mCheckButton.gameObject.SetActive(true);
            mCallButton.gameObject.SetActive(false);
            mLessRaiseValue = ob.iRaiseLeast + ob.iTurnJetton;
            mConfirmValue = ob.iRaiseLeast + ob.iTurnJetton;
        }

        // Labels at 90%, 70% and 40% of the cap, truncated to whole chips; a cap of 1000 shows
        // 900, 700 and 400.
        mNumPercent9.text = CoinFormat.Kmb2((int)(mMaxRaiseValue*0.9f));
        mNumPercent7.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.7f));
        mNumPercent4.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.4f));

        setButtonStatus(ob.bCanFullPot, mFullPotButton);
        setButtonStatus(ob.bCanHalfPot, mHalfPotButton);

        // The start value is cut to the cap here; setRaiseValue then lifts it to the floor if it
        // is below.
        long max = mMaxRaiseValue;
        if (mConfirmValue > max)
        {
            mConfirmValue = max;
        }
        setRaiseValue(mConfirmValue);
        
        // Slides the panel to x = 0 over 0.2 s, and only when that finishes does initBarObj move
        // the bar.
        mRootImage.rectTransform.DOAnchorPosX(0, 0.2f).SetEase(Ease.OutQuad).OnComplete(initBarObj);
    }

    /// <summary>
    /// Does nothing when mBarObj is missing. Otherwise the bar drops to local y 208, then the panel
    /// slides right by its scaled width plus 33, each move taking 0.2 s. PageManager.bas runs only
    /// after both tweens finish.
    /// </summary>
    public void close()
    {
        if (mBarObj != null)
        {
            sClosing = true;
            float hhh = mRootImage.rectTransform.sizeDelta.x * (mRootImage.rectTransform).localScale.x + 33;
            mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(208, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                mRootImage.rectTransform.DOAnchorPosX(hhh, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    PageManager.bas(PageManager.sj);
                });
            });
        }
    }
    /// <summary>
    /// Runs when the opening slide completes and raises the bar to local y 318, the reverse of the
    /// 208 that close uses.
    /// </summary>
    private void initBarObj()
    {
        if (mBarObj != null)
        {
            mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(318, 0.2f).SetEase(Ease.OutQuad).OnComplete(onCompleteBarObj);
        }
    }

    private static void onCompleteBarObj()
    {
    }

    void Start()
	{
	}
	/// <summary>
	/// Sends type 4 with the call amount stored in OnOpenConfirm, then closes. Fold (type 1) and
	/// check (type 2) below both send 0.
	/// </summary>
	private void handleCallEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		LobbyManager mLobbyManager = LobbyManager.GetInstance();
		mLobbyManager.SendTexasPokerBet(4, mCallValue);
		close();
    }
    private void handleFoldEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		LobbyManager mLobbyManager = LobbyManager.GetInstance();
		mLobbyManager.SendTexasPokerBet(1, 0);
		close();
	}
	private void handleCheckEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		LobbyManager mLobbyManager = LobbyManager.GetInstance();
		mLobbyManager.SendTexasPokerBet(2, 0);
		close();
	}
	/// <summary>
	/// Sends type 5 when the notice has bShowBet, otherwise type 8, with only the part above what
	/// is already in this turn: a picked 300 with mTurnBet 100 sends 200.
	/// </summary>
	private void handleConfirmEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        int type = 0;

        if (mNoticeBet.bShowBet)
        {
            type = 5;
        }
        else
        {
            type = 8;
        }
        
		LobbyManager mLobbyManager = LobbyManager.GetInstance();
		mLobbyManager.SendTexasPokerBet(type, mConfirmValue - mTurnBet);
		close();
	}

    /// <summary>
    /// Dragging and the first press on the slide area both set the amount from the pointer
    /// position.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        calculatePercent(eventData.position);
    }
    public void onPointDown(PointerEventData eventData)
    {
        calculatePercent(eventData.position);
    }

    /// <summary>
    /// Turns a 0..1 fraction into an amount on the 33-segment bar. getNeedGold snaps the raw amount
    /// (value times the cap); if snapping moves it, the fraction is rebuilt from the snapped amount
    /// so the lit segments match. For example, with a cap of 1000, a small blind of 10 and a floor
    /// of 100, a fraction of 0.33 gives 330, which snaps to 320, so the index is ceil(10.56) = 11
    /// and the value is 11/33. An amount still under the floor is lifted to it unless the index has
    /// already reached 33.
    /// </summary>
    private void setSliderPercent(float value)
	{
		int index = (int)(value * 33);

		long max = mMaxRaiseValue;
		long value2 = (long)((double)value * max);
		long value1 = value2;
		value2 = getNeedGold(value2);
		if(value1 != value2)
		{
			index = (int)(Mathf.Ceil((float)value2 / max * 33));
			value = index / 33f;
		}
		if(value2 < mLessRaiseValue && index < 33)
		{
			value2 = mLessRaiseValue;
			index = (int)(Mathf.Ceil((float)value2 / max * 33));
			value = index / 33f;
		}
		setSliderShow(value);
		
			// Clamped here because getNeedGold passes amounts at or above the cap through
			// untouched.
			if (value2 > max)
			{
				value2 = max;
			}
			if (mTotalText != null)
			{
				mTotalText.text = CoinFormat.Grouped(value2);
			}

			updateTextRectWidth();
        // The chip sound plays only when the amount actually changes, so a drag within one step
        // stays silent.
        if (mConfirmValue != value2)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume("Texas_chips_change");
        }
            mConfirmValue = value2;
			// Cut greys out at the floor and add greys out at the cap.
			setButtonStatus(!(value2 == mLessRaiseValue), mCutButton);
			setButtonStatus(!(value2 == mMaxRaiseValue), mAddButton);
		setLessMaxValue(value2);
	}
    /// <summary>
    /// Setting Button.enabled to false stops clicks while the object stays visible. The first
    /// child, if it holds a Text or Image, is tinted to match the button.
    /// </summary>
    private void setButtonStatus(bool isEnable, Button imageButton)
    {
        imageButton.enabled = isEnable;
        Transform txt = imageButton.transform.GetChild(0);
        if (isEnable)
        {
            imageButton.GetComponent<Image>().color = mColorImageYellow;
            if (txt != null)
            {
                if (txt.GetComponent<Text>() != null)
                {
                    txt.GetComponent<Text>().color = mColorTextYellow;
                }
                if (txt.GetComponent<Image>() != null)
                {
                    txt.GetComponent<Image>().color = mColorImageYellow;
                }
            }
        }
        else
        {
            imageButton.GetComponent<Image>().color = mColorImageGray;
            if (txt != null)
            {
                if (txt.GetComponent<Text>() != null)
                {
                    txt.GetComponent<Text>().color = mColorTextGray;
                }
                if (txt.GetComponent<Image>() != null)
                {
                    txt.GetComponent<Image>().color = mColorImageGray;
                }
            }
        }
    }
	/// <summary>
	/// Rounds down to a multiple of two small blinds, then clamps to the floor and cap; amounts
	/// already at or above the cap come back unchanged. For example, 330 with a small blind of 10
	/// gives 330 / 20 = 16, times 20 = 320.
	/// </summary>
	private long getNeedGold(long gold)
	{
		if (gold >= mMaxRaiseValue)
			return gold;
		long result = gold / (mSmallBlind * 2);
		result *= (mSmallBlind * 2);
		if (result < mLessRaiseValue)
		{
			result = mLessRaiseValue;
		}
		if (result > mMaxRaiseValue)
		{
			result = mMaxRaiseValue;
		}
		return result;
	}

	/// <summary>
	/// Lights the first ceil(value * 33) segment images and hides the rest, always keeping at least
	/// one lit; a value of 0.5 lights 17.
	/// </summary>
	private void setSliderShow(float value)
	{
		int showNum = (int)Mathf.Ceil(value * 33);
		if (showNum < 1)
		{
			showNum = 1;
		}
		for (int i = 0; i < mSliderShowImage.Length; i++)
		{
			if (i < showNum)
			{
				mSliderShowImage[i].gameObject.SetActive(true);
			}
			else
			{
				mSliderShowImage[i].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Sets the total text's rect width to its preferred width plus one and keeps the height, so
	/// the rect follows the number's length.
	/// </summary>
	void updateTextRectWidth()
	{
		mTotalText.GetComponent<RectTransform>().sizeDelta = new Vector2(mTotalText.preferredWidth + 1, mTotalText.GetComponent<RectTransform>().sizeDelta.y);
	}

	/// <summary>
	/// The minimum is raised first and the maximum clamped second. If the minimum raise is above the
	/// maximum, the maximum wins.
	/// </summary>
	private void setRaiseValue(long value)
	{
        // Unlike setSliderPercent, this does not snap the value to a blind step and plays no chip
        // sound. The bar fraction is value / cap, so 500 of 1000 lights 17 segments.
        long max = mMaxRaiseValue;
        if (value < mLessRaiseValue)
        {
            value = mLessRaiseValue;
        }
        if (value > max)
        {
            value = max;
        }
        float value1 = (float)((double)value / mMaxRaiseValue);
		setSliderShow(value1);

		if (mTotalText != null)
		{
			mTotalText.text = CoinFormat.Grouped(value);
		}

		updateTextRectWidth();
        mConfirmValue = value;
		setButtonStatus(!(value == mLessRaiseValue), mCutButton);
		setButtonStatus(!(value == mMaxRaiseValue), mAddButton);
		
		setLessMaxValue(value);
	}

    /// <summary>
    /// Turns click handling back on for both pot buttons; OnOpenConfirm calls this before applying
    /// the notice's pot flags.
    /// </summary>
    public void focusTouchmask()
    {
        mFullPotButton.enabled = true;
        mHalfPotButton.enabled = true;
    }
}

/*
 * Shows three jackpot buy options, sends the chosen amount to the server and marks the option the
 * server confirms. SetBuyText or SyncMoney must run first to store the three amounts and label the
 * buttons, since clicks send those stored amounts and SetButton matches replies against them.
 * While enabled, the component listens for group "4" command 6 replies. OnGameMessage turns each
 * reply into a tip and, on success, calls SetButton here and on a linked second instance so both
 * panels mark the same choice. Init and ResetButton clear every selection mark.
 */
using DG.Tweening;
using ClientProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4BuyJackpot : MonoBehaviour
{
    /// <summary>
    /// The 500/1000/2000 in these names are not enforced: each button sends and shows whatever
    /// amount SetBuyText or SyncMoney stored for its slot, in order first, second, third.
    /// </summary>
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button m500Button;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button m1000Button;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Button m2000Button;

    /// <summary>
    /// An active check image marks that slot as the confirmed choice, and the click handlers then
    /// skip the coin check for that slot.
    /// </summary>
    [UnityEngine.SerializeField]
    UnityEngine.UI.Image m500CheckImg;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Image m1000CheckImg;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Image m2000CheckImg;

      [UnityEngine.SerializeField]
    UnityEngine.UI.Text m500Text;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Text m1000Text;
    [UnityEngine.SerializeField]
    UnityEngine.UI.Text m2000Text;

    [UnityEngine.SerializeField]
    UnityEngine.Sprite mSelectedSprite;
    [UnityEngine.SerializeField]
    UnityEngine.Sprite  mUnSelectedSprite;

    /// <summary>
    /// White label color for options not chosen.
    /// </summary>
    Color mUnChooseColor = new Color(255f/255f,255f/255f,255f/255f,255f/255f);
    /// <summary>
    /// Yellow label color (red 1, green about 0.84, blue about 0.10) for the chosen option.
    /// </summary>
    Color mChooseColor = new Color(255f/255f,214f/255f,25f/255f,255f/255f);

    /// <summary>
    /// Optional second panel. After a successful reply only its SetButton is called, so its own
    /// amounts must already be set for the value to match one of its slots.
    /// </summary>
    [UnityEngine.SerializeField]
    UIGame4BuyJackpot mSyncAnotherBuyScript;
    /// <summary>
    /// Amounts for the first, second and third buttons. They stay 0 until SetBuyText or SyncMoney
    /// runs, and SetButton compares server values against them.
    /// </summary>
    int mBuyJackpotMoney1 = 0;
    int mBuyJackpotMoney2 = 0;
    int mBuyJackpotMoney3 = 0;

    /// <summary>
    /// Releases references to the buttons, texts and sprites when the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        m500Button = null;
        m1000Button = null;
        m2000Button = null;
        m500Text = null;
        m1000Text = null;
        m2000Text = null;
        mSelectedSprite = null;
        mUnSelectedSprite = null;
    }
    
    /// <summary>
    /// Registration and listeners are paired one-for-one with OnDisable, so repeated enabling and
    /// disabling never stacks duplicate handlers or click listeners.
    /// </summary>
    void OnEnable()
    {
        // Same group "4" and command 6 that SendBuyData sends on.
        NetWorkManager.RegisterGroupMsgHandler("4", 6, OnGameMessage);
        m500Button.onClick.AddListener(OnClickBuy500);
        m1000Button.onClick.AddListener(OnClickBuy1000);
        m2000Button.onClick.AddListener(OnClickBuy2000);
    }

    void OnDisable()
    {
        NetWorkManager.UnregisterGroupMsgHandler("4", 6, OnGameMessage);
        m500Button.onClick.RemoveListener(OnClickBuy500);
        m1000Button.onClick.RemoveListener(OnClickBuy1000);
        m2000Button.onClick.RemoveListener(OnClickBuy2000);


    }

    /// <summary>
    /// A null packet is ignored; any other packet ends with exactly one tip being opened.
    /// </summary>
    void OnGameMessage(NetPacket packet)
    {
        if (packet != null)
        {
            string tip = string.Empty;
            // msg.body.privatedata holds the reply as JSON, read into SC_SUBS_BUY_JACKPOT.
            var msg = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var data = UnityEngine.JsonUtility.FromJson<TexaspokerProto.SC_SUBS_BUY_JACKPOT>(msg.body.privatedata);
            if (data.result)
            {
                // A successful reply with jackpotVal 0 shows the TIPS_4 text, and SetButton(0)
                // below then clears every mark.
                if (data.jackpotVal == 0)
                {
                    tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_4);
                }
                else
                {
                    tip = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_1), data.jackpotVal);
                }
                SetButton(data.jackpotVal);
                // Mirrors only the marks onto the linked panel; its amounts are not changed.
                if (mSyncAnotherBuyScript != null)
                {
                    mSyncAnotherBuyScript.SetButton(data.jackpotVal);
                }
            }
            else
            {
                // Failure shows TIPS_2 formatted with jackpotVal and leaves all marks unchanged.
                tip = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_2), data.jackpotVal);
            }
            OpenTip(tip);
        }
    }

    /// <summary>
    /// Plays the click sound, then does nothing more if no account info is available. With coins
    /// below the first amount and the slot not already marked, only a TIPS_0 tip opens; otherwise
    /// the first amount is sent. Example: amount 500 and 300 coins with the slot unmarked gives the
    /// tip, while the same coins with the slot marked sends 500.
    /// </summary>
    private void OnClickBuy500()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        var selfPlayer = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (selfPlayer != null)
		{
			var myselfMoney = selfPlayer.coin;
            if(myselfMoney < mBuyJackpotMoney1 && !m500CheckImg.gameObject.activeSelf)
            {
                OpenTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_0));
            }
            else
            {
                SendBuyData(mBuyJackpotMoney1);
            }
            
		}
        
    }

    /// <summary>
    /// Same flow as OnClickBuy500 for the second slot, checking coins against the second amount and
    /// the second check image.
    /// </summary>
    private void OnClickBuy1000()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        var selfPlayer = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (selfPlayer != null)
		{
			var myselfMoney = selfPlayer.coin;
            if(myselfMoney < mBuyJackpotMoney2 && !m1000CheckImg.gameObject.activeSelf)
            {
                OpenTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_0));
            }
            else
            {
                SendBuyData(mBuyJackpotMoney2);
            }
            
		}
        
    }

    /// <summary>
    /// Same flow as OnClickBuy500 for the third slot, checking coins against the third amount and
    /// the third check image.
    /// </summary>
    private void OnClickBuy2000()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        var selfPlayer = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (selfPlayer != null)
		{
			var myselfMoney = selfPlayer.coin;
            if(myselfMoney < mBuyJackpotMoney3 && !m2000CheckImg.gameObject.activeSelf)
            {
                OpenTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_0));
            }
            else
            {
                SendBuyData(mBuyJackpotMoney3);
            }
            
		}
    }

    /// <summary>
    /// Wraps the amount in CS_SUBS_BUY_JACKPOT, serializes it with JsonUtility and passes it to
    /// PageManager.bbb with CMD_GAME_MESSAGE, group "4" and command 6. No coin check happens here;
    /// the click handlers do it.
    /// </summary>
    void SendBuyData(int posval)
    {
        var data = new TexaspokerProto.CS_SUBS_BUY_JACKPOT()
		{
            jackpotVal = posval,
		};

		var content = UnityEngine.JsonUtility.ToJson(data);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "4", 6, content);
    }
    
    /// <summary>
    /// Stores the three amounts and shows each one, formatted by CoinFormat.Grouped, on its label.
    /// An amount of 0 or less hides that button. A positive amount leaves the button's active state
    /// unchanged, so a button hidden here stays hidden until something else activates it.
    /// </summary>
    public void SetBuyText(int a, int b, int c)
    {
        mBuyJackpotMoney1 = a;
        mBuyJackpotMoney2 = b;
        mBuyJackpotMoney3 = c;

        m500Text.text = CoinFormat.Grouped(a);
        m1000Text.text = CoinFormat.Grouped(b);
        m2000Text.text = CoinFormat.Grouped(c);

        if(a <= 0)
        {
            m500Button.gameObject.SetActive(false);
        }
        if(b <= 0)
        {
            m1000Button.gameObject.SetActive(false);
        }
        if(c <= 0)
        {
            m2000Button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets all three buttons to the unselected sprite, hides all check images and whitens all
    /// labels; ResetButton runs the same steps.
    /// </summary>
    public void Init()
    {
        m500Button.GetComponent<Image>().sprite = mUnSelectedSprite;
        m1000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
        m2000Button.GetComponent<Image>().sprite = mUnSelectedSprite;

        m500CheckImg.gameObject.SetActive(false);
        m1000CheckImg.gameObject.SetActive(false);
        m2000CheckImg.gameObject.SetActive(false);
        m500Text.color = mUnChooseColor;
        m1000Text.color= mUnChooseColor;
        m2000Text.color= mUnChooseColor;
    }

    /// <summary>
    /// Same steps as Init: no slot is left marked.
    /// </summary>
    public void ResetButton()
    {
        m500Button.GetComponent<Image>().sprite = mUnSelectedSprite;
        m1000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
        m2000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
        

        m500CheckImg.gameObject.SetActive(false);
        m1000CheckImg.gameObject.SetActive(false);
        m2000CheckImg.gameObject.SetActive(false);
        m500Text.color = mUnChooseColor;
        m1000Text.color= mUnChooseColor;
        m2000Text.color= mUnChooseColor;
    }

    /// <summary>
    /// Asks PageManager for a page object and, if it exists and carries UITipsPage, hands the text
    /// to SetContent with 1f as the second argument. If either lookup fails, no tip is shown.
    /// </summary>
    void OpenTip(string str)
    {
        GameObject uiObject = PageManager.bax(PageManager.zx(), false);
        if (uiObject != null)
        {
            UITipsPage uiLoading = uiObject.GetComponent<UITipsPage>();
            if (uiLoading != null)
            {
                uiLoading.SetContent(str, 1f);
            }
        }
    }

    /// <summary>
    /// Same effect as SetBuyText: stores the amounts, relabels the buttons and hides those whose
    /// amount is 0 or less.
    /// </summary>
    public void SyncMoney(int a, int b, int c)
    {
        mBuyJackpotMoney1 = a;
        mBuyJackpotMoney2 = b;
        mBuyJackpotMoney3 = c;

        m500Text.text = CoinFormat.Grouped(a);
        m1000Text.text = CoinFormat.Grouped(b);
        m2000Text.text = CoinFormat.Grouped(c);

        if(a <= 0)
        {
            m500Button.gameObject.SetActive(false);
        }
        if(b <= 0)
        {
            m1000Button.gameObject.SetActive(false);
        }
        if(c <= 0)
        {
            m2000Button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the slot whose stored amount equals pos in two passes: first the check images, then
    /// the sprites and label colors. A pos of 0 or less unmarks all. Slots are tested first to
    /// third, so if two amounts are equal the earlier one wins, and a positive pos matching none
    /// leaves every mark as it was. Example: amounts 500, 1000, 2000 and pos 1000 show the second
    /// check image, selected sprite and yellow label, with the others unselected.
    /// </summary>
    public void SetButton(int pos)
    {
        if(pos<= 0)
        {
            
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);
        }
        else if(pos == mBuyJackpotMoney1)
        {
            m500CheckImg.gameObject.SetActive(true);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);
        }
        else if(pos == mBuyJackpotMoney2)
        {
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(true);
            m2000CheckImg.gameObject.SetActive(false);
        }
        else if(pos == mBuyJackpotMoney3)
        {
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(true);
        }

        // This pass uses the same branch order as the first, so the check image, sprite and color
        // always agree on one slot.
        if(pos <= 0)
        {
            m500Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m1000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m2000Button.GetComponent<Image>().sprite = mUnSelectedSprite;

            m500Text.color = mUnChooseColor;
            m1000Text.color= mUnChooseColor;
            m2000Text.color= mUnChooseColor;
        }
        else if(pos == mBuyJackpotMoney1)
        {
            m500Button.GetComponent<Image>().sprite = mSelectedSprite;
            m1000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m2000Button.GetComponent<Image>().sprite = mUnSelectedSprite;

            m500Text.color = mChooseColor;
            m1000Text.color= mUnChooseColor;
            m2000Text.color= mUnChooseColor;
        }
        else if(pos == mBuyJackpotMoney2)
        {
            m500Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m1000Button.GetComponent<Image>().sprite = mSelectedSprite;
            m2000Button.GetComponent<Image>().sprite = mUnSelectedSprite;

            m500Text.color = mUnChooseColor;
            m1000Text.color= mChooseColor;
            m2000Text.color= mUnChooseColor;
        }
        else if(pos == mBuyJackpotMoney3)
        {
            m500Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m1000Button.GetComponent<Image>().sprite = mUnSelectedSprite;
            m2000Button.GetComponent<Image>().sprite = mSelectedSprite;

            m500Text.color = mUnChooseColor;
            m1000Text.color= mUnChooseColor;
            m2000Text.color= mChooseColor;
        }
    }
}

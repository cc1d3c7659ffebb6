/*
 * Runs a three-tier jackpot buy panel for Game5. SetBuyJackpotInfo sets the tier amounts and must
 * be called before the buttons are useful. Each click checks the player's coins and sends the
 * chosen amount to the server. The server's reply, handled in BuyJackpotCallBack, decides which
 * tier gets a check mark, here and on an optional mirrored panel. The reply handler and button
 * listeners live only while the component is enabled.
 */
using DG.Tweening;
using ClientProto;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5BuyJackpot : MonoBehaviour
    {
        /// <summary>
        /// Another panel of the same type that gets its check marks set from this panel's
        /// successful replies, so both show the same tier. It may be left null.
        /// </summary>
        [SerializeField]
        private UIGame5BuyJackpot mSyncAnotherBuyScript;

        /// <summary>
        /// The 500/1000/2000 in these names only label the first, second and third slots; the
        /// amounts shown and sent come from SetBuyJackpotInfo.
        /// </summary>
        [SerializeField]
        private Button m500Button;
        [SerializeField]
        private Button m1000Button;
        [SerializeField]
        private Button m2000Button;

        /// <summary>
        /// Each check image's active state marks the tier the server last confirmed. The click
        /// handlers also read it to skip the coin check.
        /// </summary>
        [SerializeField]
        private Image m500CheckImg;
        [SerializeField]
        private Image m1000CheckImg;
        [SerializeField]
        private Image m2000CheckImg;

        [SerializeField]
        private Text m500Text;
        [SerializeField]
        private Text m1000Text;
        [SerializeField]
        private Text m2000Text;

        //金币范围
        private int mBuyJackpotMoney1 = 0;
        private int mBuyJackpotMoney2 = 0;
        private int mBuyJackpotMoney3 = 0;

        //选中的颜色
        private Color mUnChooseColor = new Color(1f, 1f, 1f, 1f);
        private Color mChooseColor = new Color(255f / 255f, 214f / 255f, 25f / 255f, 255f / 255f);

        /// <summary>
        /// 设置激发比倍
        /// </summary>
        /// <param name="moneyKind"></param>
        public void SetTempBuyJackpot(int moneyKind)
        {
            //清除掉之前的选择
            if (moneyKind <= 0)
            {
                // Zero or less clears every mark. This includes a successful reply whose
                // jackpotVal is 0, which the callback treats as a cancelled buy.
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (moneyKind == mBuyJackpotMoney1)
            {
                // The tiers are compared in order, so if two slots hold the same amount only the
                // first gets the mark. A value that matches no tier leaves the marks unchanged.
                // Text colors are never touched here.
                m500CheckImg.gameObject.SetActive(true);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (moneyKind == mBuyJackpotMoney2)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(true);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (moneyKind == mBuyJackpotMoney3)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(true);
            }
          
        }


        /// <summary>
        /// Clears all three marks and sets every amount text back to white.
        /// </summary>
        public void UIGame5BuyJackpot_Reset()
        {
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);

            m500Text.color = mUnChooseColor;
            m1000Text.color = mUnChooseColor;
            m2000Text.color = mUnChooseColor;
        }



        /// <summary>
        /// Registers for group "5", sub-id 6, the same sub-id SetJackpot sends with. It is paired
        /// with OnDisable so that enabling the panel again does not stack duplicate handlers or
        /// listeners.
        /// </summary>
        void OnEnable()
        {
            //注册
            NetWorkManager.RegisterGroupMsgHandler("5", 6, BuyJackpotCallBack);
            m500Button.onClick.AddListener(UIGame5BuyJackpot_Button500);
            m1000Button.onClick.AddListener(UIGame5BuyJackpot_Button1000);
            m2000Button.onClick.AddListener(UIGame5BuyJackpot_Button2000);
        }

        void Start()
        {
            
        }
        //1000
        private void UIGame5BuyJackpot_Button1000()
        {
            // Each tier handler plays the click sound first, so the sound plays even when no
            // account info exists and nothing else happens.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

            //金币不足（还没选中）
            AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

            if (accountInfo != null)
            {
                // With tiers 500/1000/2000 and 800 coins, pressing this unchecked button shows the
                // not-enough-coins tip. If it is already checked, the coin test is skipped and the
                // amount is sent again.
                long money = accountInfo.coin;

                //金币不足
                if (money < mBuyJackpotMoney2 && !m1000CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                    UITipsManager(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    //设置jackpot
                    SetJackpot(mBuyJackpotMoney2);
                }
            }
        }

        //500
        private void UIGame5BuyJackpot_Button500()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

            //金币不足（还没选中）
            AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

            if (accountInfo != null)
            {
                // Same check as the other tiers, against the first tier's amount and mark.
                long money = accountInfo.coin;

                //金币不足
                if (money < mBuyJackpotMoney1 && !m500CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                     UITipsManager(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    //设置jackpot
                    SetJackpot(mBuyJackpotMoney1);

                }
            }
        }

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="money1"></param>
        /// <param name="money2"></param>
        /// <param name="money3"></param>
        public void SetBuyJackpotInfo(int money1, int money2, int money3)
        {
            // Amounts of zero or less hide their button. They are still stored and written to the
            // text.
            mBuyJackpotMoney1 = money1;
            mBuyJackpotMoney2 = money2;
            mBuyJackpotMoney3 = money3;

            //设置文本
            m500Text.text = CoinFormat.Grouped(money1);
            m1000Text.text = CoinFormat.Grouped(money2);
            m2000Text.text = CoinFormat.Grouped(money3);

            //jackpot比例不满足时，按钮隐藏(0表示策划设置的比例是0）
            if (money1 <= 0)
            {
                // This method only hides buttons. A button hidden by an earlier call stays hidden
                // even if a later call passes a positive amount.
                m500Button.gameObject.SetActive(false);
            }
            if (money2 <= 0)
            {
                m1000Button.gameObject.SetActive(false);
            }
            if (money3 <= 0)
            {
                m2000Button.gameObject.SetActive(false);
            }
        }

        void SetJackpot(int jackpot)
        {
            // Sends the amount without changing any marks. The UI changes only once
            // BuyJackpotCallBack receives the server's reply.
            DominoProto.CS_SUBS_BUY_JACKPOT packet = new CS_SUBS_BUY_JACKPOT();
            packet.jackpotVal = jackpot;

            string packetStr = JsonUtility.ToJson(packet);
            // The game id comes from UIGame5Root, and 6 is the sub-id the reply handler is
            // registered for in OnEnable.
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 6, packetStr);
        }

        void OnDestroy()
        {
            m500Button = null;
            m1000Button = null;
            m2000Button = null;
            m500Text = null;
            m1000Text = null;
            m2000Text = null;
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="packetObj"></param>
        private void BuyJackpotCallBack(NetPacket packetObj)
        {
            // A null packet is ignored: no tip is shown and no marks change.
            if (packetObj != null)
            {
                string shortOfCoinStr = string.Empty;

                ClientProto.SC_CMD_GAME_MESSAGE gameMsg = packetObj.Parse<SC_CMD_GAME_MESSAGE>();
                // The buy result is JSON carried in the game message's privatedata and is read
                // with JsonUtility.
                DominoProto.SC_SUBS_BUY_JACKPOT msg = JsonUtility.FromJson<DominoProto.SC_SUBS_BUY_JACKPOT>(gameMsg.body.privatedata);

                if (msg.result)
                {
                        //取消投注
                        if (msg.jackpotVal == 0)
                        {
                            shortOfCoinStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_4);
                        }
                        else
                        {
                            shortOfCoinStr = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_1), msg.jackpotVal);
                        }

                    // On success the confirmed value drives the marks here and on the mirrored
                    // panel. A 0 value clears them.
                    SetTempBuyJackpot(msg.jackpotVal);

                        //判断本地购买的推送方案
                        if (mSyncAnotherBuyScript != null)
                        {
                            mSyncAnotherBuyScript.SetTempBuyJackpot(msg.jackpotVal);
                        }

                }
                else
                {
                    // On failure the marks stay as they were and the tip includes the requested
                    // value.
                    shortOfCoinStr = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_2), msg.jackpotVal);
                }

                // Every non-null reply shows exactly one tip: cancel, success or failure.
                UITipsManager(shortOfCoinStr);

            }
        }

        //2000
        void UIGame5BuyJackpot_Button2000()
        {
            // Same flow as the other tiers, checked against the third amount and its mark.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            //金币不足（还没选中）
            AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

            if (accountInfo != null)
            {
                long money = accountInfo.coin;

                //金币不足
                if (money < mBuyJackpotMoney3 && !m2000CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                    UITipsManager(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    //设置jackpot
                    SetJackpot(mBuyJackpotMoney3);
                }
            }
        }


        /// <summary>
        /// Does the same as UIGame5BuyJackpot_Reset: hides all marks and whitens all amount texts.
        /// </summary>
        public void Init()
        {
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);

            m500Text.color = mUnChooseColor;
            m1000Text.color = mUnChooseColor;
            m2000Text.color = mUnChooseColor;

        }

        void OnDisable()
        {
            // Removes exactly what OnEnable added, so a disabled panel receives no replies and
            // ignores clicks.
            NetWorkManager.UnregisterGroupMsgHandler("5", 6, BuyJackpotCallBack);
            m500Button.onClick.RemoveListener(UIGame5BuyJackpot_Button500);
            m1000Button.onClick.RemoveListener(UIGame5BuyJackpot_Button1000);
            m2000Button.onClick.RemoveListener(UIGame5BuyJackpot_Button2000);
        }

        /// <summary>
        /// 消息提示管理
        /// </summary>
        private void UITipsManager(string mText)
        {
            // The tip is shown only if PageManager.bax returns an object that carries a
            // UITipsPage. Otherwise the message is dropped without notice.
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage cs = go.GetComponent<UITipsPage>();
                if (cs != null)
                {
                    cs.SetContent(mText, 1.0f);
                }
            }
        }
    }
}

/*
 * Lets the player buy one of three jackpot tiers in a point game and shows which tier the server
 * confirmed. SetBuyJackpot stores the three prices, prints them and hides any button whose price
 * is zero or less, while Init clears the check marks and label colours. Each button click checks
 * the account's coins, then sends the chosen price as JSON through PageManager.bbb. The server's
 * reply arrives at OnBuyBackAction through the handler registered in OnEnable. A successful reply
 * moves the check mark with SetChoiceBtn on this panel and, if linked, on a second panel so both
 * stay in step, and every reply ends in a tip message.
 */
using UnityEngine;
using UnityEngine.UI;
using DominoProto;
using ClientProto;
using System;

namespace PointGame
{
    public class UIGamePointBuyJackpot : MonoBehaviour
    {
        private Color mUnChooseColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        private Color mChooseColor = new Color(255/255.0f, 214/255.0f, 25/255.0f, 255/255.0f);

        /// <summary>
        /// Another instance of this panel whose check marks follow this one's successful purchase
        /// replies; may be left empty.
        /// </summary>
        [SerializeField]
        private UIGamePointBuyJackpot mSyncAnotherBuyScript;

        [SerializeField]
        private Button m500Button;               //按钮
        [SerializeField]
        private Button m1000Button;
        [SerializeField]
        private Button m2000Button;

        [SerializeField]
        private Image m500CheckImg;              //选择标志
        [SerializeField]
        private Image m1000CheckImg;
        [SerializeField]
        private Image m2000CheckImg;

        [SerializeField]
        private Text m500Text;                  //文本
        [SerializeField]
        private Text m1000Text;
        [SerializeField]
        private Text m2000Text;

        /// <summary>
        /// Prices of the three tiers, set by SetBuyJackpot and zero until then; SetChoiceBtn also
        /// uses them to map a confirmed jackpot value back to a check mark.
        /// </summary>
        private int mBuyJackpotMoney1;
        private int mBuyJackpotMoney2;
        private int mBuyJackpotMoney3;

        /// <summary>
        /// 购买
        /// </summary>
        private void OnSureBtn()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            
            // Without account info nothing is sent. The coin check is skipped when the middle
            // tier's mark is already showing. Otherwise, for example, 800 coins against a 1000
            // price shows the not-enough tip and returns.
            AccountBaseInfo temp = LoginManager.GetInstance().GetAccountBaseInfo();
            if (temp != null)
            {
                long moneyTemp = temp.coin;
                if (moneyTemp < mBuyJackpotMoney2 && m1000CheckImg.gameObject.activeSelf == false)
                {
                    ShowBuyJackpotInfo(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                    return;
                }
                SendBuyMessage(mBuyJackpotMoney2);
            }
        }
        /// <summary>
        /// 设置选择按钮
        /// </summary>
        public void SetChoiceBtn(int moneyType)
        {
            // Zero or negative clears every mark, which is how a successful reply with jackpotVal
            // 0 deselects all tiers.
            if (moneyType <= 0)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
                return;
            }
            // Prices are compared in tier order, so if two are equal the lower tier wins; a value
            // matching no price leaves the marks as they are.
            if (moneyType == mBuyJackpotMoney1)
            {
                m500CheckImg.gameObject.SetActive(true);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
                return;
            }
            if (moneyType == mBuyJackpotMoney2)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(true);
                m2000CheckImg.gameObject.SetActive(false);
                return;
            }
            if (moneyType == mBuyJackpotMoney3)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(true);
                return;
            }
        }

        /// <summary>
        /// 小按钮的监听事件
        /// </summary>
        private void OnSmallBtn()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            
            AccountBaseInfo temp = LoginManager.GetInstance().GetAccountBaseInfo();
            if (temp != null)
            {
                long moneyTemp = temp.coin;
                // Same rule as the middle button, applied to the first price and the first check
                // mark.
                if (moneyTemp < mBuyJackpotMoney1 && m500CheckImg.gameObject.activeSelf == false)
                {
                    ShowBuyJackpotInfo(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                    return;
                }
                SendBuyMessage(mBuyJackpotMoney1);
            }
        }
        /// <summary>
        /// 注册监听事件
        /// </summary>
        private void OnEnable()
        {
            // Listens for group "5", command 6 replies, the command number SendBuyMessage also
            // sends. Pairing this with OnDisable keeps handlers and button listeners from piling
            // up when the panel is toggled.
            NetWorkManager.RegisterGroupMsgHandler("5", 6, OnBuyBackAction);
            m500Button.onClick.AddListener(OnSmallBtn);
            m1000Button.onClick.AddListener(OnSureBtn);
            m2000Button.onClick.AddListener(OnBigBtn);
        }

        /// <summary>
        /// 注销
        /// </summary>
        private void OnDisable()
        {
            NetWorkManager.UnregisterGroupMsgHandler("5", 6, OnBuyBackAction);
            m500Button.onClick.RemoveListener(OnSmallBtn);
            m1000Button.onClick.RemoveListener(OnSureBtn);
            m2000Button.onClick.RemoveListener(OnBigBtn);
        }

        /// <summary>
        /// 大按钮的监听事件
        /// </summary>
        private void OnBigBtn()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            
            AccountBaseInfo temp = LoginManager.GetInstance().GetAccountBaseInfo();
            if (temp != null)
            {
                long moneyTemp = temp.coin;
                // Same rule as the middle button, applied to the third price and the third check
                // mark.
                if (moneyTemp < mBuyJackpotMoney3 && m2000CheckImg.gameObject.activeSelf == false)
                {
                    ShowBuyJackpotInfo(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                    return;
                }
                SendBuyMessage(mBuyJackpotMoney3);
            }
        }

        public void Init()
        {

            // Resets only the visual state; the stored prices and button visibility set by
            // SetBuyJackpot stay as they were.
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);

            m500Text.color = mUnChooseColor;
            m1000Text.color = mUnChooseColor;
            m2000Text.color = mUnChooseColor;
        }

        private void Start()
        {

        }

        private void OnBuyBackAction(NetPacket msg)
        {
            if (msg != null)
            {
                String gString = string.Empty;
                SC_CMD_GAME_MESSAGE data = msg.Parse<SC_CMD_GAME_MESSAGE>();
                // The reply's privatedata holds a JSON body that is parsed into the buy-jackpot
                // result.
                SC_SUBS_BUY_JACKPOT info = JsonUtility.FromJson<SC_SUBS_BUY_JACKPOT>(data.body.privatedata); //自定义结构
                if (info.result == true)
                {
                    // A successful reply with value 0 has its own text and, through SetChoiceBtn,
                    // clears all marks.
                    if (info.jackpotVal == 0)
                    {
                        gString = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_4);
                    }
                    else
                    {
                        gString = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_1), info.jackpotVal);
                    }
                    
                    // The confirmed value, not the button clicked, decides which mark shows.
                    SetChoiceBtn(info.jackpotVal);
                    if (mSyncAnotherBuyScript != null)
                    {
                        mSyncAnotherBuyScript.SetChoiceBtn(info.jackpotVal);
                    }
                    
                }
                else
                {
                    // A failed reply leaves the check marks untouched and puts the returned value
                    // into the failure text.
                    gString = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BUY_JACKPOT_TIPS_2), info.jackpotVal);
                }
                ShowBuyJackpotInfo(gString);
            }
        }

        /// <summary>
        /// 请求服务器购买
        /// </summary>
        private void SendBuyMessage(int moneyType)
        {
            CS_SUBS_BUY_JACKPOT test = new CS_SUBS_BUY_JACKPOT();
            // The request carries the tier's price itself rather than an index, so the reply's
            // value can be matched against the stored prices.
            test.jackpotVal = moneyType;
            string testStr = JsonUtility.ToJson(test);
            // Sent with the running point game's id and the same command number 6 that the reply
            // handler listens for.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 6, testStr);
        }

        private void ShowBuyJackpotInfo(string aString)
        {
            GameManager.ShowMessage(aString, GameManager.MessageType.enType_Tip);
        }

        private void OnDestroy()
        {
            // Drops the references to the buttons and labels once the object is destroyed.
            m500Button = null;
            m1000Button = null;
            m2000Button = null;
            m500Text = null;
            m1000Text = null;
            m2000Text = null;
        }


        /// <summary>
        /// 设置购买文本，同时设置按钮开关
        /// </summary>
        public void SetBuyJackpot(int money1, int money2, int money3)
        {
            mBuyJackpotMoney1 = money1;
            mBuyJackpotMoney2 = money2;
            mBuyJackpotMoney3 = money3;

            // Example: SetBuyJackpot(500, 0, 2000) labels all three but hides the middle button
            // because its price is 0. Buttons are only hidden here, never shown again, so a later
            // positive price leaves a hidden button hidden.
            m500Text.text = CoinFormat.Grouped(money1);
            m1000Text.text = CoinFormat.Grouped(money2);
            m2000Text.text = CoinFormat.Grouped(money3);

            if (money1 <= 0)
            {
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
    }
}

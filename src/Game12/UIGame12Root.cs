using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;

namespace Game12
{
    /// <summary>
    /// Windows of the OGLOK table that the buttons open and close.
    /// </summary>
    public enum NnWindowType
    {
        CloseAll,
        History,
        Rule,
        Payment,
    }

    /// <summary>
    /// Root of the OGLOK table: holds the widgets, the chip values and the bet actions that the
    /// buttons, chips and windows reach through GetInstance().
    /// </summary>
    public class UIGame12Root : MonoBehaviour
    {
        [SerializeField] UIGame12TextInfo mTextInfoScp = null;
        [SerializeField] UIGame12DataTableHistory mDataHistoryScp = null;
        [SerializeField] UIGame12DataHistory mDataPaymentScp = null;
        [SerializeField] UIGame12DataRule mDataRuleScp = null;
        [SerializeField] UIGame12WhirlManager mWhirlMgScp = null;
        [SerializeField] UIGame12TableButtons mTableButtonsScp = null;
        [SerializeField] UIGame12Prompt mTableTipsScp = null;
        [SerializeField] UIGame12Box mBoxInfoScp = null;
        [SerializeField] Obsato.UIGame7FloatingBox m_FloatingBox = null;
        [SerializeField] UIGame12DataHistroyItem mHistoryDetail = null;

        /// <summary>
        /// Ball sprites by the ball's config id.
        /// </summary>
        [SerializeField] Sprite[] mBallSprites = null;

        private static UIGame12Root _instance;

        /// <summary>
        /// Chip values of the table; the chip strip picks the one at or below the bet.
        /// </summary>
        public long[] BetDiamonds { get; private set; }

        /// <summary>
        /// The chip value a click on a bet area puts down.
        /// </summary>
        public long CurTableBetDiamond { get; private set; }

        internal string GameId { get; private set; }
        internal int LogicSeq { get; private set; }
        internal long[] MinBetLimits { get; private set; }
        internal long[] MaxBetLimits { get; private set; }
        internal int[] CurOdds { get; private set; }

        public static UIGame12Root GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
            GameId = "12";
        }

        void Start()
        {
            mTableButtonsScp.MyStart();
        }

        void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }

        public int GetLogicSeq()
        {
            return LogicSeq;
        }

        public Sprite GetSpriteByConfigId(int configId)
        {
            if (mBallSprites == null || configId < 0 || configId >= mBallSprites.Length)
            {
                return null;
            }
            return mBallSprites[configId];
        }

        public enPositionType GetScreenMode()
        {
            return mWhirlMgScp.GetCurSceneStaus();
        }

        /// <summary>
        /// Opens (show) or closes a window; opening one closes the others, CloseAll closes every one.
        /// </summary>
        public void ShowOrHideWindow(NnWindowType type, bool show)
        {
            bool isVertical = GetScreenMode() == enPositionType.VerticalScreen;
            mDataHistoryScp.HideHistory();
            mDataPaymentScp.Hide();
            mDataRuleScp.ResetAndHide();
            if (show)
            {
                switch (type)
                {
                    case NnWindowType.History:
                        mDataHistoryScp.ShowHistory(isVertical);
                        break;
                    case NnWindowType.Rule:
                        mDataRuleScp.ToggleRulePanel(isVertical);
                        break;
                    case NnWindowType.Payment:
                        mDataPaymentScp.SetData(isVertical);
                        break;
                }
            }
            mTableButtonsScp.ChangeButtonBgByWindowType(show ? type : NnWindowType.CloseAll);
        }

        /// <summary>
        /// A row of the payment list was tapped: the list closes and the round's detail opens,
        /// filled when the server answers the query (sub 15).
        /// </summary>
        public void CloseAndOpenPanel(int periode, string playType, int id)
        {
            ShowOrHideWindow(NnWindowType.CloseAll, false);
            mHistoryDetail.ShowWithPeriod(periode, playType);
            OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail msg = new OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail()
            {
                historyUniqueId = id
            };
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 15, JsonUtility.ToJson(msg));
        }

        public void ShowPromptDialog(string content, float time = 2f)
        {
            mTableTipsScp.Show(content, time);
        }

        public void SetInputBtnChips(long value)
        {
            if (value > 0)
            {
                CurTableBetDiamond = value;
            }
        }

        public long GetMinBet()
        {
            return (MinBetLimits != null && MinBetLimits.Length > 0) ? MinBetLimits[0] : 0L;
        }

        public void PlayerBetAreaClick(int index)
        {
            RouletteProto.oneBet bet = new RouletteProto.oneBet()
            {
                betStart = index,
                betCount = CurTableBetDiamond,
            };
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET, JsonUtility.ToJson(bet));
        }

        public void ConfirmAction()
        {
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_CONFIRM, "{}");
        }

        public void UndoAction()
        {
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_UNDO, "{}");
        }

        public void ClearAction()
        {
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_CLEAR, "{}");
        }

        public void BetAgain()
        {
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_SAME, "{}");
        }

        public void Double()
        {
            mn.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_2X, "{}");
        }

        /// <summary>
        /// The countdown ran out: the betting buttons close and the dealing text shows.
        /// </summary>
        public void OpenGameResult_Event()
        {
            mTableButtonsScp.DisableAllButtons();
            mTextInfoScp.ShowDealingText();
        }

        /// <summary>
        /// Shows the limits and odds of a bet area while a finger holds it.
        /// </summary>
        public void StartChipsMove(int index, bool isError, bool isBet, Vector3 position)
        {
            if (m_FloatingBox && MinBetLimits != null && index < MinBetLimits.Length)
            {
                float odds = CurOdds != null && index < CurOdds.Length ? CurOdds[index] : -1f;
                m_FloatingBox.Show(position, MinBetLimits[index], MaxBetLimits[index], odds, isBet);
            }
        }

        public void StopChipsMove()
        {
            if (m_FloatingBox)
            {
                m_FloatingBox.Close();
            }
        }

        /// <summary>
        /// Sizes the "image_underline" child of a payment row's type label to the label's text width.
        /// </summary>
        public void TranslateLanguage_Text(Text text)
        {
            try
            {
                RectTransform underline = text.transform.Find("image_underline") as RectTransform;
                underline.sizeDelta = new Vector2(text.preferredWidth, 1f);
            }
            catch (System.Exception e)
            {
                Debug.LogError("add underline error.\n" + e.Message);
            }
        }

        public void OnExitClick()
        {
            mBoxInfoScp.ShowBox(RenteZo<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_TITLE_LEAVE), RenteZo<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_CONTENT_LEAVE),
                OnLeaveGame, UIGame12Box.Btn_Type.Button_Ok_Close);
        }

        /// <summary>
        /// Leaves the table: the lobby reopens the number-game page, and the server lets the player out.
        /// </summary>
        private void OnLeaveGame()
        {
            RenteZo<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_NumbergamePage);
            RenteZo<GameManager>.GetInstance().bfm(GameId);
            StateMachine.ChangeState("CStateHome", false);
            NetWorkManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY() { cmd = (int)CommandId.CMD_ROOM_BACKLOBBY }), false);
        }
    }
}

/*
 * Drives the bottom action bar for a betting turn. ShowTurnOptions uses the server notice to
 * decide which buttons at indices 0 to 5 to show, slides the bar up, and may fire a preselected
 * action when the slide ends. A tap, whether real or automatic, is accepted once per turn: it
 * highlights the item and slides the bar down. When that slide finishes, the button's GameObject
 * name is mapped to a bet request or opens the raise confirmation page. HideTurnBar and
 * ResetBarPosition return the bar to its hidden height of -110, either animated or at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DominoProto;
using System;

namespace PointGame
{
    public class UIPointTurnBar : MonoBehaviour
    {
        [SerializeField]
        private Image mTurnRootImage;
        [SerializeField]
        private UIPointTurnBarItem[] mTurnOperTapArray;

        /// <summary>
        /// Notice from the latest ShowTurnOptions; its callValue is sent with a call, and the whole
        /// notice is handed to the raise confirmation page.
        /// </summary>
        private SC_SUBS_NOTICE_BET mNoticeBet;
        private long mTurnBet;
        private long mMyJetton;

        /// <summary>
        /// Holds the show or hide slide so a later HideTurnBar or ResetBarPosition can stop it; the
        /// per-operation slide in SlideOutForOperation is not kept here.
        /// </summary>
        private Tween mCloseTween = null;
        /// <summary>
        /// Set by the first accepted tap and cleared only by ShowTurnOptions, so the taps of one
        /// turn trigger at most one operation.
        /// </summary>
        private bool mOperChosen = false;
        //================================INIT UIPanel===============================
        private void OnEnable()
        {
            //底部分、加初始化Fold Btn的触摸事件
            for (int i = 0; i < mTurnOperTapArray.Length; i++)
            {
                // OnEnable and OnDisable add and remove the same handler, keeping one subscription
                // per button across repeated enable cycles.
                EventTriggerListener.GetOrCreate(mTurnOperTapArray[i].gameObject).onClick += OnOperBtn_Clicked;
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        private void OnDisable()
        {
            for (int i = 0; i < mTurnOperTapArray.Length; i++)
            {
                EventTriggerListener.GetOrCreate(mTurnOperTapArray[i].gameObject).onClick -= OnOperBtn_Clicked;
            }
        }

        private void OnDestroy()
        {
            mTurnRootImage = null;
            mTurnOperTapArray = null;
        }

        //====================================================================
        private void OnOperBtn_Clicked(GameObject go, PointerEventData ped)
        {
            // Later taps, including auto-selected taps after a manual one, are ignored until the
            // next ShowTurnOptions.
            if (mOperChosen)
                return;
            mOperChosen = true;
            Debug.LogError("Handler:" + go.name);

            // ped is null when this is called from the auto-select callback and is not read; a
            // button without a UIPointTurnBarItem still slides out, just without the highlight.
            UIPointTurnBarItem item = go.GetComponent<UIPointTurnBarItem>();
            if(item != null)
            {
                item.PlayHighlight();
            }
            // 播放一个点击效果
            SlideOutForOperation(go.name);

        }

        //显示做牌操作区域
        public void ShowTurnOptions(SC_SUBS_NOTICE_BET notice, long turnBet, long myJetton)
        {
            mNoticeBet = notice;
            // Resetting this flag re-arms the buttons for the new turn.
            mOperChosen = false;
            mTurnBet = turnBet;
            mMyJetton = myJetton;

            bool bShowCheck = notice.bShowCheck;
            bool bShowBet = notice.bShowBet;
            long call = notice.callValue;
            long allIn = notice.iAllInVal;

            // Index 3 is the only button shown unconditionally, which is why auto-select falls
            // back to it.
            mTurnOperTapArray[3].gameObject.SetActive(true);

            //过牌->check
            if (bShowCheck == true)
                mTurnOperTapArray[1].gameObject.SetActive(true);
            else
                mTurnOperTapArray[1].gameObject.SetActive(false);
            //跟注->call
            if (bShowCheck == false && call > 0)
            {
                // The call button appears only when check is not offered and there is a positive
                // amount to call; its label shows that amount.
                mTurnOperTapArray[2].gameObject.SetActive(true);
                mTurnOperTapArray[2].SetValueText(call);
            }
            else
                mTurnOperTapArray[2].gameObject.SetActive(false);

            //加注->raise
            if (bShowBet == true)
            {
                mTurnOperTapArray[0].gameObject.SetActive(true);
            }
            else
                mTurnOperTapArray[0].gameObject.SetActive(false);
            //allin->退出游戏   
            if (bShowBet == false && allIn == 0)
                mTurnOperTapArray[5].gameObject.SetActive(true);
            else
                mTurnOperTapArray[5].gameObject.SetActive(false);


            //allin
            if (allIn > 0)
            {
                mTurnOperTapArray[4].gameObject.SetActive(true);
                mTurnOperTapArray[4].SetValueText(allIn);
            }
            else
                mTurnOperTapArray[4].gameObject.SetActive(false);

            if (allIn > 0 && call == 0)
            {
                mTurnOperTapArray[2].gameObject.SetActive(false);
            }

            //calloint
            if ((notice.iAllInMost - notice.iTurnJetton) <= notice.callValue)
            {
                // When the headroom iAllInMost minus iTurnJetton does not exceed callValue, raise,
                // all-in and index 5 are hidden; e.g. 500 - 300 = 200 with callValue 200 hides all
                // three, while callValue 150 leaves them as set above.
                mTurnOperTapArray[0].gameObject.SetActive(false);
                mTurnOperTapArray[4].gameObject.SetActive(false);
                mTurnOperTapArray[5].gameObject.SetActive(false);
            }

            // Slides the bar up to y 0; on completion the preselected action is read and reset to
            // 0, so it applies to this turn only.
            mCloseTween = mTurnRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                int autoOper = RootForPointGame.GetInstance().GetPreSelect();
                RootForPointGame.GetInstance().SetPreSelect(0);
                // Auto actions: 1 picks index 3; 2 picks check if visible, else index 3; 3 picks
                // check only if visible; 4 picks all-in, else call, else check; 5 picks call if
                // positive; 6 picks all-in, else call. The amount tests use allIn and call as
                // captured at show time. Any other value does nothing.
                if (autoOper > 0)
                {
                    if (autoOper == 1)
                    {
                        OnOperBtn_Clicked(mTurnOperTapArray[3].gameObject, null);
                    }
                    else if (autoOper == 2)
                    {
                        if (mTurnOperTapArray[1].gameObject.activeSelf)
                            OnOperBtn_Clicked(mTurnOperTapArray[1].gameObject, null);
                        else
                            OnOperBtn_Clicked(mTurnOperTapArray[3].gameObject, null);
                    }
                    else if (autoOper == 3)
                    {
                        if (mTurnOperTapArray[1].gameObject.activeSelf)
                            OnOperBtn_Clicked(mTurnOperTapArray[1].gameObject, null);
                    }
                    else if (autoOper == 4)
                    {
                        Debug.LogError("iAllInvaue:" + allIn + ":" + call);
                        if (allIn > 0)
                            OnOperBtn_Clicked(mTurnOperTapArray[4].gameObject, null);
                        else if (call > 0)
                            OnOperBtn_Clicked(mTurnOperTapArray[2].gameObject, null);
                        else
                            OnOperBtn_Clicked(mTurnOperTapArray[1].gameObject, null);
                    }
                    else if (autoOper == 5)
                    {
                        if (call > 0)
                            OnOperBtn_Clicked(mTurnOperTapArray[2].gameObject, null);
                    }
                    else if (autoOper == 6)
                    {
                        if (allIn > 0)
                            OnOperBtn_Clicked(mTurnOperTapArray[4].gameObject, null);
                        else if (call > 0)
                            OnOperBtn_Clicked(mTurnOperTapArray[2].gameObject, null);
                    }
                }
            });
        }

        public void HideTurnBar()
        {
            // The show tween still running is stopped first. mCloseTween is cleared when the tween
            // completes, so ResetBarPosition has nothing left to kill.
            if (mCloseTween != null)
            {
                mCloseTween.Kill(false);
            }
            // Slides down to the hidden height; CloseTween clears the handle once the slide
            // finishes.
            mCloseTween = mTurnRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(CloseTween);
        }

        //隐藏
        public void ResetBarPosition()
        {
            if (mCloseTween != null)
            {
                // Kill here does not run OnComplete, so the handle is cleared by hand.
                mCloseTween.Kill();
                mCloseTween = null;
            }

            // Snaps to the hidden height immediately, keeping x and z.
            mTurnRootImage.rectTransform.localPosition = new Vector3(mTurnRootImage.rectTransform.localPosition.x, -110, mTurnRootImage.rectTransform.localPosition.z);
        }

        private void CloseTween()
        {
            mCloseTween = null;
        }

        public void SlideOutForOperation(string name)
        {
            // The request waits until this 0.2 s slide finishes; because the tween is not stored
            // in mCloseTween, neither HideTurnBar nor ResetBarPosition cancels it.
            mTurnRootImage.rectTransform.DOLocalMoveY(-110, 0.2f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                // Dispatch depends on the button GameObject names matching these strings exactly;
                // any other name slides the bar out and sends nothing. Only the call request
                // carries an amount, taken from the stored notice.
                if (name.Equals("CheckButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet(2, 0);
                }
                else if (name.Equals("CallButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet(4, mNoticeBet.callValue);
                }
                else if (name.Equals("FoldButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet(1, 0);
                }
                else if (name.Equals("AllInButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet(3, 0);
                }
                else if (name.Equals("BetButton") || name.Equals("RaiseButton"))
                {
                    // Bet and raise are not sent directly; they open the confirmation page
                    // instead.
                    OnOperBetClick(name, mNoticeBet);
                }
            });
        }

        //显示加注确认界面
        void OnOperBetClick(string name, SC_SUBS_NOTICE_BET notice)
        {
            // If spawning fails, both the page and the CS_SUBS_OPEN_RAISE request are skipped; the
            // request is still sent when the page lacks a UIPointConfirmPage component.
            GameObject safeGameObject = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameConfirmPagePrefab);
            if (safeGameObject != null)
            {
                Debug.LogError("send CS_SUBS_OPEN_RAISE");
                UIPointConfirmPage uiPointConfirmPage = safeGameObject.GetComponent<UIPointConfirmPage>();
                if (uiPointConfirmPage != null)
                {
                    uiPointConfirmPage.HandleBetEvent(name, notice);
                }

                Debug.LogError("send CS_SUBS_OPEN_RAISE");
                CS_SUBS_OPEN_RAISE request = new CS_SUBS_OPEN_RAISE();
                string json = JsonUtility.ToJson(request);
                // The empty request goes out as JSON inside a game message addressed with the
                // current game ID.
                PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, 11, json);
            }
        }
    }
}

/*
 * Slides a betting action bar into view, shows or hides its six buttons from a server bet notice,
 * and turns a tap into a bet message. OnInitUIGame5TurnBar sets the button visibility and starts
 * the slide-in. When the slide-in ends, it may fire a button chosen in advance through
 * UIGame5Root. A tap, real or automatic, goes through OnTurnTapCallBack to TurnTapCallBack. That
 * method slides the bar out, then sends a bet to LobbyManager or opens the confirm page, picking
 * the action by the tapped GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DominoProto;
using DG.Tweening;
using ClientProto;

namespace Game5
{
    /// <summary>
    /// 操作栏，
    /// </summary>

    public class UIGame5TurnBar : MonoBehaviour
    {
        #region PrivateField

        /// <summary>
        /// Its rect transform is what moves: local Y 0 is the shown position, -110 the hidden one.
        /// </summary>
        [SerializeField]
        private Image mTurnRootImage;
       
        /// <summary>
        /// Visibility logic and the pre-selection mapping refer to these items by fixed index 0 to
        /// 5, so the inspector order must match.
        /// </summary>
        [SerializeField]
        private UIGame5TurnBarItem[] mTurnOperTapArray;
        #endregion

        #region private

        #endregion

        #region PUblic
        /// <summary>
        /// Kept from the last init so later taps can send its callValue and pass it to the confirm
        /// page.
        /// </summary>
        private SC_SUBS_NOTICE_BET mNoticeBet;
        private long mTurnBet;
        public void OnInitUIGame5TurnBar(SC_SUBS_NOTICE_BET noticeBet, long betTotalValue, long myJetton)
        {
            mNoticeBet = noticeBet;
            mTurnBet = betTotalValue;
            mMyJetton = myJetton;
            bool isCanCheck = noticeBet.bShowCheck;
            bool isCanBet = noticeBet.bShowBet;

            long callValue = noticeBet.callValue;
            long iAllInvaue = noticeBet.iAllInVal;
            // Index 3 is the only button shown on every notice.
            mTurnOperTapArray[3].gameObject.SetActive(true);
            if (isCanCheck)
            {
                mTurnOperTapArray[1].gameObject.SetActive(true);
            }
            else
            {
                mTurnOperTapArray[1].gameObject.SetActive(false);
            }
            // The button at index 2 appears only when checking is not allowed and there is a
            // positive amount to call; it shows that amount.
            if (!isCanCheck && callValue > 0)
            {
                mTurnOperTapArray[2].gameObject.SetActive(true);
                mTurnOperTapArray[2].OnInitUIGame5TurnBarItem(callValue);
            }
            else
            {
                mTurnOperTapArray[2].gameObject.SetActive(false);
            }

            if ( isCanBet )
            {
                mTurnOperTapArray[0].gameObject.SetActive(true);
            }
            else
            {
                mTurnOperTapArray[0].gameObject.SetActive(false);
            }
            // Index 5 stands in for index 0 when betting is not allowed and there is no all-in
            // amount.
            if ( !isCanBet &&  iAllInvaue == 0)
            {
                mTurnOperTapArray[5].gameObject.SetActive(true);
            }
            else
            {
                mTurnOperTapArray[5].gameObject.SetActive(false);
            }
            if (iAllInvaue > 0 )
            {
                mTurnOperTapArray[4].gameObject.SetActive(true);
                mTurnOperTapArray[4].OnInitUIGame5TurnBarItem(iAllInvaue);
            }
            else
            {
                mTurnOperTapArray[4].gameObject.SetActive(false);
            }
            if ( iAllInvaue >0 && callValue == 0)
            {
                mTurnOperTapArray[2].gameObject.SetActive(false);
            }
            // Hides indices 0, 4 and 5 when the remaining all-in room does not exceed the call,
            // e.g. iAllInMost 1000, iTurnJetton 600, callValue 400 gives 400 <= 400.
            if ( noticeBet.iAllInMost-noticeBet.iTurnJetton <= noticeBet.callValue)
            {
                mTurnOperTapArray[0].gameObject.SetActive(false);
                mTurnOperTapArray[4].gameObject.SetActive(false);
                mTurnOperTapArray[5].gameObject.SetActive(false);
            }

            // Stored in mCloseTween so OnCloseCallBack or ResetUIGame5TurnBar can kill it; killing
            // it without completion also skips the automatic action below.
            mCloseTween = mTurnRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    // Reads the pre-selected choice, then clears it to 0 so it fires only once; 0
                    // means nothing was chosen.
                    int resultIndex = UIGame5Root.GetInstance().GetCurSelectIndex();
                    UIGame5Root.GetInstance().SetPreSelectIndex(0);
                    if (resultIndex>0)
                    {
                        if (resultIndex == 1)
                        {
                            OnTurnTapCallBack(mTurnOperTapArray[3].gameObject, null);
                        }
                        else if (resultIndex == 2)
                        {
                            if (mTurnOperTapArray[1].gameObject.activeSelf)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[1].gameObject, null);
                            }
                            else
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[3].gameObject, null);
                            }
                        }
                        else if (resultIndex == 3)
                        {
                            if (mTurnOperTapArray[1].gameObject.activeSelf)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[1].gameObject, null);
                            }
                        }
                        else if (resultIndex == 4)
                        {
                            // The lambda uses callValue and iAllInvaue as they were at init, not
                            // any later notice.
                            Debug.LogError("iAllInvaue:"+ iAllInvaue+":"+ callValue);
                            // Falls back from all-in to call to check. For example, iAllInvaue 0
                            // and callValue 500 fires index 2.
                            if (iAllInvaue > 0)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[4].gameObject, null);
                            }
                            else if (callValue >0)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[2].gameObject, null);
                            }
                            else
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[1].gameObject, null); 
                            }
                        }
                        else if (resultIndex == 5)
                        {
                            if (callValue > 0)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[2].gameObject, null);
                            }
                        }
                        else if (resultIndex == 6)
                        {
                            if (iAllInvaue > 0)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[4].gameObject, null);
                            }
                            else if (callValue > 0)
                            {
                                OnTurnTapCallBack(mTurnOperTapArray[2].gameObject, null);
                            }
                        }

                    }
                });
        }

        /// <summary>
        /// Handler for both real clicks and automatic ones, which pass null event data. It plays
        /// the item's click animation, then runs the named action.
        /// </summary>
        void OnTurnTapCallBack( GameObject eventObject,PointerEventData eventData)
        {
            Debug.LogError("Handler:"+ eventObject.name);
            UIGame5TurnBarItem item = eventObject.GetComponent<UIGame5TurnBarItem>();
            if (item)
            {
                item.OnClickCall();
            }
            TurnTapCallBack(eventObject.name);
        }
        public void TurnTapCallBack(string name)
        {
            // This slide-out tween is not stored, so OnCloseCallBack cannot cancel it; the action
            // is sent only after the 0.1s delay and 0.2s move.
            mTurnRootImage.rectTransform.DOLocalMoveY(-110, 0.2f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                if (name.Equals("CheckButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet((byte)enTPBetState.enTPBetState_CHECK, 0);
                }
                else if (name.Equals("CallButton"))
                {
                    // Only the call sends an amount, taken from the stored notice; check, fold and
                    // all-in send 0.
                    LobbyManager.GetInstance().SendDominoBet((byte)enTPBetState.enTPBetState_CALL, mNoticeBet.callValue);
                }
                else if (name.Equals("FoldButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet((byte)enTPBetState.enTPBetState_FOLD, 0);
                }
                else if (name.Equals("AllInButton"))
                {
                    LobbyManager.GetInstance().SendDominoBet((byte)enTPBetState.enTPBetState_ALLIN, 0);
                }
                else if (name.Equals("BetButton") || name.Equals("RaiseButton"))
                {
                    // Bet and raise do not send directly; they open the confirm page with the
                    // current notice.
                    OnShowUIGame5ConfirmPage(name, mNoticeBet);
                }
            });
        }
        private long mMyJetton;
        private Tween mCloseTween;
        /// <summary>
        /// Kill(false) stops a running open tween without running its OnComplete, so no automatic
        /// action fires. The bar then slides to -110.
        /// </summary>
        public void OnCloseCallBack()
        {
            if (mCloseTween != null)
            {
                mCloseTween.Kill(false);
            }
            mCloseTween = mTurnRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                mCloseTween = null;
            });
        }

        /// <summary>
        /// Snaps the bar to the hidden Y -110 at once, keeping x and z, after cancelling any tween
        /// so it cannot move the bar again.
        /// </summary>
        public void ResetUIGame5TurnBar()
        {
            if (mCloseTween != null)
            {
                mCloseTween.Kill(false);
                mCloseTween = null;
            }
            Vector3 position = mTurnRootImage.rectTransform.localPosition;
            mTurnRootImage.rectTransform.localPosition = new Vector3(position.x, -110, position.z);
        }

        /// <summary>
        /// Sends CS_SUBS_OPEN_RAISE as JSON through PageManager.bbb with the game ID and 11, inside
        /// the branch where the page object is not null.
        /// </summary>
        void OnShowUIGame5ConfirmPage(string type, SC_SUBS_NOTICE_BET notice)
        {

            GameObject uiGameGameObject = PageManager.bax(PageManager.te, false);
            if (uiGameGameObject != null)
            {
                Debug.LogError("send CS_SUBS_OPEN_RAISE");
                UIGame5ConfirmPage page = uiGameGameObject.GetComponent<UIGame5ConfirmPage>();
                if (page != null)
                {
                    page.Show(type, notice);
                }
                {
                    Debug.LogError("send CS_SUBS_OPEN_RAISE");
                    CS_SUBS_OPEN_RAISE request = new CS_SUBS_OPEN_RAISE();
                    string json = JsonUtility.ToJson(request);
                    PageManager.bbb(CommandId.CMD_GAME_MESSAGE, UIGame5Root.GetInstance().mGameID, 11, json);
                }
            }
        }

        #endregion
        #region  SystemFunction

        void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable keeps one handler per button across
            // repeated enable cycles.
            for (int i = 0; i < mTurnOperTapArray.Length; ++i)
            {
                EventTriggerListener.GetOrCreate(mTurnOperTapArray[i].gameObject).onClick += OnTurnTapCallBack;
            }
        }

        void Start()
        {
            
        }

        void OnDisable()
        {
            for (int i = 0; i < mTurnOperTapArray.Length; ++i)
            {
                EventTriggerListener.GetOrCreate(mTurnOperTapArray[i].gameObject).onClick -= OnTurnTapCallBack;
            }
        }

        void OnDestroy()
        {
            mTurnRootImage = null;
            mTurnOperTapArray = null;
        }
        #endregion
    }
}

/*
 * Plays back a round's comparison result one pot at a time, driven by Update. ShowResults or
 * PrepareResults stores the server message, may raise OnShowPlayerCard, and arms a timer. Each
 * time the timer expires, Update raises OnShowPot for the next pot and rearms the timer four
 * seconds later. After the last pot it raises OnEnd, the own-seat jackpot win and the final chip
 * totals, then stops. Stop ends playback early and still delivers the final totals if they had not
 * been sent.
 */
using DG.Tweening;
using DominoProto;
using UnityEngine;

namespace Game5
{
    public class UIGame5ResultControl : MonoBehaviour
    {
        /// <summary>
        /// Result message for the round being played back, read by Update, MusicShow,
        /// ProcessJactPotWin and Stop.
        /// </summary>
        private SC_SUBS_COMP_CARDS_RES _mData;
        private UIGame5Root _mRoot;

        /// <summary>
        /// Callbacks raised during playback; each is checked for null before use, so an unset one
        /// is simply skipped.
        /// </summary>
        public UIGame5ResultControl.ResultCardsHandler OnShowPlayerCard;
        public UIGame5ResultControl.PotShowHandler OnShowPot;
        public UIGame5ResultControl.EndHandler OnEnd;

    

        public UIGame5ResultControl.JackpotWinHandler OnShowJackPotWin;
        public UIGame5ResultControl.FinalJettonHandler OnSetFinalJetton;
       
        /// <summary>
        /// True from ShowResults or PrepareResults until playback ends; Stop relies on it so the
        /// final totals are not sent twice.
        /// </summary>
        private bool _mIsPlay ;
        /// <summary>
        /// Time.time at which Update takes its next step.
        /// </summary>
        private float _mTime = -1;
        /// <summary>
        /// One more than the index of the last pot shown, so 0 means no pot has been shown yet.
        /// </summary>
        private int _mShowPotID;

        /// <summary>
        /// Jackpot win of at least 100000 chips switches to the big-win sound.
        /// </summary>
        private long BigWinNum = 10 * 10000;
        /// <summary>
        /// Picks the big-win sound if any jackpot entry for the current chair reaches BigWinNum,
        /// and the normal win sound otherwise. It is called once, when the first pot is shown.
        /// </summary>
        private void MusicShow()
        {
            bool big = false;
            if (_mData.AllJackpotWinRes != null)
            {
                foreach (var t in _mData.AllJackpotWinRes)
                {
                    if (t.CharId == Singleton<LobbyManager>.GetInstance().GetCurrentChair() && t.winJetton >= BigWinNum)
                    {
                        big = true;
                    }
                }
            }
            if (big) Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BIG_WIN));
            else Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_WIN));
        }

        private void Update()
        {
            if (_mIsPlay)
            {
                // Example with two pots started at time t: pot 0 shows at t+4 with the win sound,
                // pot 1 at t+8 with last set to true, and the end sequence runs at t+12.
                if (_mTime < Time.time)
                {
                    _mShowPotID++;
                    _mTime = Time.time + 4;
                    if (_mShowPotID-1 < _mData.GameResult.Length)
                    {
                        if (OnShowPot != null)
                        {
                            if (_mShowPotID-1 == 0)
                            {
                                MusicShow();
                            }
                            OnShowPot(_mData.GameResult[_mShowPotID-1], _mShowPotID-1 == _mData.GameResult.Length-1);
                        }
                    }
                    else
                    {
                        // The jackpot and final-total steps are nested here, so they run only when
                        // OnEnd is set; playback stops either way.
                        if (OnEnd != null)
                        {
                            OnEnd();
                      
                            ProcessJactPotWin();

                          
                            if (OnSetFinalJetton != null)
                            {
                                OnSetFinalJetton(_mData.AllPlayerCmpRes);
                      
                            }
                        }
                        _mIsPlay = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// Raises OnShowJackPotWin for the first jackpot entry whose CharId equals the own chair
        /// index. It does nothing if the list is null or has no such entry.
        /// </summary>
        void ProcessJactPotWin()
        {
            Debug.LogError("processJactPotWin"+_mData.AllJackpotWinRes);
            if (_mData.AllJackpotWinRes!=null)
            {
                int selfID = Singleton<LobbyManager>.GetInstance().GetOwnChairIndex();
                for (int i = 0; i < _mData.AllJackpotWinRes.Length; i++)
                {
                    if (selfID==_mData.AllJackpotWinRes[i].CharId)
                    {
                        if (OnShowJackPotWin != null)
                            OnShowJackPotWin(_mData.AllJackpotWinRes[i]);
                        break;
                    }
                }
              
            }
            
        }
     
 

        /// <summary>
        /// Stores the result and starts playback. When the first pot's winNoticeType is 0,
        /// OnShowPlayerCard is not raised; otherwise it is raised at once. Either way, the first
        /// pot appears four seconds after this call.
        /// </summary>
        public void ShowResults(SC_SUBS_COMP_CARDS_RES data, UIGame5Root root)
        {
            _mData = data;
            _mRoot = root;
            bool clickPlayerCard = false;
            if (data.GameResult.Length > 0 && data.GameResult[0].winNoticeType == 0) clickPlayerCard = true;
            _mShowPotID = 0;
            if (clickPlayerCard)
            {
                _mShowPotID = 0;
                _mTime = Time.time + 1.5f;
            }
            else
            {
                if (OnShowPlayerCard != null)
                    OnShowPlayerCard(_mData);
            }

            _mTime = Time.time + 4f;
            _mIsPlay = true;
        }

        /// <summary>
        /// Runs the same steps as ShowResults.
        /// </summary>
        public void PrepareResults(SC_SUBS_COMP_CARDS_RES data, UIGame5Root root)
        {
            _mData = data;
            _mRoot = root;
            bool clickPlayerCard = false;
            if (data.GameResult.Length > 0 && data.GameResult[0].winNoticeType == 0) clickPlayerCard = true;
            _mShowPotID = 0;
            if (clickPlayerCard)
            {
                _mShowPotID = 0;
                _mTime = Time.time + 1.5f;
            }
            else
            {
                if (OnShowPlayerCard != null)
                    OnShowPlayerCard(_mData);
            }

            _mTime = Time.time + 4f;
            _mIsPlay = true;
        }

     

        /// <summary>
        /// Sends the final totals only while playback is still running, because the natural end in
        /// Update has already sent them. It then stops Update from advancing.
        /// </summary>
        public void Stop()
        {
            if (_mIsPlay)
            {
                if (OnSetFinalJetton != null)
                {
                    OnSetFinalJetton(_mData.AllPlayerCmpRes);
                }
            }
            _mIsPlay = false;
        }

        public void FinishResult()
        {
            Stop();
        }

        public delegate void ResultCardsHandler(SC_SUBS_COMP_CARDS_RES data);

        public delegate void PotShowHandler(PotCmpRes pData, bool last);

        public delegate void JackpotWinHandler(JackpotRes data);
        public delegate void FinalJettonHandler(CmpPlayer [] data);
        public delegate void EndHandler();
    }
}

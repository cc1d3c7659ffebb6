/*
 * Plays back a card-comparison result over timed steps. Run stores the result and arms a
 * four-second timer. Each time the timer runs out, Update shows the next pot through OnShowPot.
 * After the last pot, it fires OnEnd, the local seat's jackpot and the final chip totals. Stop or
 * ShowFinalResult can cut the sequence short, and mIsInShow makes sure the final totals are pushed
 * only once per run.
 */
using DominoProto;
using UnityEngine;

namespace PointGame
{
    public class UIPointResultControl : MonoBehaviour
    {
        public delegate void ShowPlayerCardHandler(SC_SUBS_COMP_CARDS_RES res);

        public delegate void ShowPotHandler(PotCmpRes res, bool isLast);

        public delegate void ShowJackPotWinHandler(JackpotRes res);

        public delegate void SetFinalJettonHandler(CmpPlayer[] playerCmpRes);

        public delegate void EndHandler();


        private SC_SUBS_COMP_CARDS_RES mRes;
        private RootForPointGame mRoot;


        public ShowPlayerCardHandler OnShowPlayerCard;
        public ShowPotHandler OnShowPot;
        public EndHandler OnEnd;
        public ShowJackPotWinHandler OnShowJackPotWin;
        public SetFinalJettonHandler OnSetFinalJetton;
        private bool mIsInShow;
        private float mStartTime = -1f;
        /// <summary>
        /// Counts the steps taken; mStateIdx - 1 is the index of the pot that was shown last.
        /// </summary>
        private int mStateIdx;
        /// <summary>
        /// A jetton win at or above this value gets the big-win sound instead of the normal win
        /// sound.
        /// </summary>
        private const long PLAY_WIN_SOUND_THRESHOLD = 100000;

        private void ProcessSoundWin()
        {
            var isBigWin = false;
            // Like ProcessJactPotWin, a null AllJackpotWinRes is treated as no jackpot entries.
            if (this.mRes.AllJackpotWinRes != null)
            foreach (var t in this.mRes.AllJackpotWinRes)
            {
                // CharId is compared with the local seat index, so only the local seat's jackpot
                // entries count.
                if (t.CharId == Singleton<LobbyManager>.GetInstance().GetMySeatIndex() &&
                    t.winJetton >= PLAY_WIN_SOUND_THRESHOLD)
                    isBigWin = true;
            }

            if (isBigWin)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BIG_WIN));
            else
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_WIN));
        }

        /// <summary>
        /// Passes only the first jackpot entry that matches the local seat to OnShowJackPotWin; any
        /// later matches are ignored.
        /// </summary>
        private void ProcessJactPotWin()
        {
            Debug.LogError("processJactPotWin" + this.mRes.AllJackpotWinRes);
            if (this.mRes.AllJackpotWinRes == null)
                return;
            var localCharaId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
            for (var index = 0; index < this.mRes.AllJackpotWinRes.Length; ++index)
            {
                if (localCharaId == this.mRes.AllJackpotWinRes[index].CharId)
                {
                    if (this.OnShowJackPotWin != null)
                        this.OnShowJackPotWin(this.mRes.AllJackpotWinRes[index]);
                    break;
                }
            }
        }

        public void Run(SC_SUBS_COMP_CARDS_RES res, RootForPointGame root)
        {
            this.mRes = res;
            this.mRoot = root;
            var isWin = false;
            // GameResult must not be null; an empty array skips this check and goes to the else
            // branch.
            if (res.GameResult.Length > 0 && res.GameResult[0].winNoticeType == 0)
                isWin = true;
            this.mStateIdx = 0;
            if (isWin)
            {
                this.mStateIdx = 0;
                this.mStartTime = Time.time + 1.5f;
            }
            else
            {
                // When the first pot's winNoticeType is not 0, the player cards are shown right
                // away, before any pot.
                if (this.OnShowPlayerCard != null)
                    this.OnShowPlayerCard(this.mRes);
            }

            // The first pot appears four seconds after Run, whichever branch was taken.
            this.mStartTime = Time.time + 4f;
            this.mIsInShow = true;
        }

        public void ShowFinalResult()
        {
            // Pushes the final totals only while a show is running, then clears the flag so Update
            // will not push them again.
            if (this.mIsInShow && this.OnSetFinalJetton != null)
                this.OnSetFinalJetton(this.mRes.AllPlayerCmpRes);
            this.mIsInShow = false;
        }

        public void Stop()
        {
            if (this.mIsInShow && this.OnSetFinalJetton != null)
                this.OnSetFinalJetton(this.mRes.AllPlayerCmpRes);
            this.mIsInShow = false;
        }

        /// <summary>
        /// Takes the same steps as Run: it stores the result, may show the cards, and arms the
        /// four-second timer.
        /// </summary>
        public void Run_(SC_SUBS_COMP_CARDS_RES res, RootForPointGame root)
        {
            this.mRes = res;
            this.mRoot = root;
            var isWin = false;
            if (res.GameResult.Length > 0 && res.GameResult[0].winNoticeType == 0) isWin = true;
            this.mStateIdx = 0;
            if (isWin)
            {
                this.mStateIdx = 0;
                this.mStartTime = Time.time + 1.5f;
            }
            else
            {
                if (OnShowPlayerCard != null) OnShowPlayerCard(mRes);
            }

            this.mStartTime = Time.time + 4f;
            this.mIsInShow = true;
        }

        private void Update()
        {
            if (!this.mIsInShow || Time.time <= this.mStartTime)
                return;
            // The timer is re-armed before anything is shown, so the steps stay four seconds
            // apart. For example, with two pots, pot 0 shows at +4s, pot 1 (isLast true) at +8s,
            // and the end at +12s.
            ++this.mStateIdx;
            this.mStartTime = Time.time + 4f;
            if (this.mStateIdx - 1 < this.mRes.GameResult.Length)
            {
                // If OnShowPot is missing, this step is used up with nothing shown, but the
                // sequence still moves on toward the end.
                if (this.OnShowPot == null)
                    return;
                if (this.mStateIdx - 1 == 0)
                {
                    // The win sound plays once, along with the first pot.
                    ProcessSoundWin();
                }
                this.OnShowPot(this.mRes.GameResult[this.mStateIdx - 1],
                    this.mStateIdx - 1 == this.mRes.GameResult.Length - 1);
            }
            else
            {
                if (OnEnd != null)
                {
                    // The jackpot and the final totals are sent only when OnEnd is set, in the
                    // order end, jackpot, totals.
                    OnEnd();

                    ProcessJactPotWin();
                    if (OnSetFinalJetton != null) OnSetFinalJetton(mRes.AllPlayerCmpRes);
                }

                mIsInShow = false;
            }
        }
    }
}

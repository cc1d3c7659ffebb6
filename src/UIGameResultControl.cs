/*
 * Plays the end-of-hand result as a timed sequence. Play or PlayResult stores the comparison
 * result and then does one of two things: if the first pot's winNoticeType is 0 it waits 1.5 s
 * without revealing cards, otherwise it shows the players' cards and waits 4 s. Update fires one
 * step each time m_NextStepTime passes, showing one GameResult pot per 4 s step. After the last
 * pot it calls OnEnd, runs the local player's jackpot check and calls OnSetFinalJetton. Stop and
 * Finish cut the sequence short and push the final chip counts at once. Timing uses Time.time, so
 * a Unity time scale of 0 also pauses the sequence.
 */
using TexaspokerProto;
using UnityEngine;

public class UIGameResultControl : MonoBehaviour
{
    /// <summary>
    /// Set by Play or PlayResult and read by every later step, so one of them must run before
    /// Update, Stop or Finish can reach it with m_IsPlaying true.
    /// </summary>
    private SC_SUBS_COMP_CARDS_RES m_Result;

    private UIGame4Root m_GameRoot;

    public OnShowPlayerCardHandle OnShowPlayerCard;

    public OnShowPotHandle OnShowPot;

    public OnEndHandle OnEnd;

    public OnShowJackPotWinHandle OnShowJackPotWin;

    public OnSetFinalJettonHandle OnSetFinalJetton;

    private bool m_IsPlaying = false;
    /// <summary>
    /// Time.time after which the next step fires; -1 until a Play call arms it.
    /// </summary>
    private float m_NextStepTime = -1f;

    /// <summary>
    /// Counts steps already fired: step n shows GameResult[n - 1], and the first step past the last
    /// pot ends the sequence.
    /// </summary>
    private int m_StepIndex = 0;
    public delegate void OnShowPlayerCardHandle(SC_SUBS_COMP_CARDS_RES result);

    public delegate void OnShowPotHandle(PotCmpRes result, bool isLast);

    public delegate void OnShowJackPotWinHandle(JackpotRes jackpot, long playerJetton);

    public delegate void OnSetFinalJettonHandle(CmpPlayer[] results, bool valid);

    public delegate void OnEndHandle();

    /// <summary>
    /// Ends the sequence early: while still playing it sends final chips with valid true and never
    /// calls OnEnd or checks the jackpot; when idle it only clears the flag.
    /// </summary>
    public void Stop()
    {
        if (this.m_IsPlaying && this.OnSetFinalJetton != null)
        {
            this.OnSetFinalJetton(this.m_Result.AllPlayerCmpRes, true);
        }
        this.m_IsPlaying = false;
    }

    /// <summary>
    /// Finds the local seat index among the jackpot winners by CharId, then finds the same id in
    /// AllPlayerCmpRes to pass that player's totalJetton to OnShowJackPotWin. Returns true only
    /// when that handler was actually called; no winners, no matching player or no handler all give
    /// false.
    /// </summary>
    private bool ProcessJackpotWin()
    {
        UnityEngine.Debug.LogError(("processJactPotWin:" + (this.m_Result.AllJackpotWinRes != null ? this.m_Result.AllJackpotWinRes.Length : 0)));
        if (this.m_Result.AllJackpotWinRes != null)
        {
            int num = LobbyManager.GetInstance().GetMySeatIndex();
            for (int i = 0; i < this.m_Result.AllJackpotWinRes.Length; i++)
            {
                if (num == this.m_Result.AllJackpotWinRes[i].CharId)
                {
                    for (int j = 0; j < this.m_Result.AllPlayerCmpRes.Length; j++)
                    {
                        if (this.m_Result.AllPlayerCmpRes[j].CharId == num)
                        {
                            if (this.OnShowJackPotWin != null)
                            {
                                this.OnShowJackPotWin(this.m_Result.AllJackpotWinRes[i], this.m_Result.AllPlayerCmpRes[j].totalJetton);
                                return true;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Like Stop, pushes final chips with valid true only while playing, then halts the sequence.
    /// </summary>
    public void Finish()
    {
        if (this.m_IsPlaying && this.OnSetFinalJetton != null)
        {
            this.OnSetFinalJetton(this.m_Result.AllPlayerCmpRes, true);
        }
        this.m_IsPlaying = false;
    }
    /// <summary>
    /// Advances one step per elapsed timer with the same pot, end and jackpot handling as Update.
    /// </summary>
    private void UpdateStep()
    {
        if (this.m_IsPlaying && this.m_NextStepTime < Time.time)
        {
            this.m_StepIndex++;
            this.m_NextStepTime = Time.time + 4f;
            if (this.m_StepIndex - 1 < this.m_Result.GameResult.Length)
            {
                if (this.OnShowPot != null)
                {
                    if (this.m_StepIndex - 1 == 0)
                    {
                        UnityEngine.Debug.LogError("playWin:Texas_game_win");
                        SoundManager.GetInstance().playSoundBasedOnVolume("Texas_game_win");
                    }
                    this.OnShowPot(this.m_Result.GameResult[this.m_StepIndex - 1], this.m_StepIndex - 1 == this.m_Result.GameResult.Length - 1);
                }
            }
            else
            {
                if (this.OnEnd != null)
                {
                    this.OnEnd();
                    bool flag = this.ProcessJackpotWin();
                    UnityEngine.Debug.LogError("isShowJackPot:" + flag);
                    if (this.OnSetFinalJetton != null)
                    {
                        this.OnSetFinalJetton(this.m_Result.AllPlayerCmpRes, !flag);
                    }
                }
                this.m_IsPlaying = false;
            }
        }
    }
    /// <summary>
    /// Starts a sequence from step 0; calling it mid-play replaces the stored result and restarts
    /// the timeline.
    /// </summary>
    public void Play(SC_SUBS_COMP_CARDS_RES suo, UIGame4Root sup = null)
    {
		this.m_Result = suo;
		this.m_GameRoot = sup;
		bool flag = false;
		// Only the first pot decides whether cards are revealed. An empty GameResult takes the
		// card branch, so the cards show and the next step, 4 s later, ends the sequence straight
		// away.
		if (suo.GameResult.Length > 0 && suo.GameResult[0].winNoticeType == 0)
		{
			flag = true;
		}
		this.m_StepIndex = 0;
		if (flag)
		{
			this.m_StepIndex = 0;
			this.m_NextStepTime = Time.time + 1.5f;
		}
		else
		{
			if (this.OnShowPlayerCard != null)
			{
				this.OnShowPlayerCard(m_Result);
			}
			this.m_NextStepTime = Time.time + 4f;
		}
		this.m_IsPlaying = true;
	}

    /// <summary>
    /// Same start logic as Play: the first pot's winNoticeType picks between a silent 1.5 s wait
    /// and showing cards with a 4 s wait.
    /// </summary>
    public void PlayResult(SC_SUBS_COMP_CARDS_RES a, UIGame4Root b = null)
    {
        m_Result = a;
        m_GameRoot = b;
        bool flag = false;
        if (a.GameResult.Length > 0 && a.GameResult[0].winNoticeType == 0)
        {
            flag = true;
        }
        m_StepIndex = 0;
        if (flag)
        {
            m_StepIndex = 0;
            m_NextStepTime = Time.time + 1.5f;
        }
        else
        {
            if (OnShowPlayerCard != null)
            {
                OnShowPlayerCard(m_Result);
            }
            m_NextStepTime = Time.time + 4f;
        }
        m_IsPlaying = true;
    }

    /// <summary>
    /// Same winner search as ProcessJackpotWin, which is the one the step code calls.
    /// </summary>
    private bool CheckJackpotWin()
    {
        UnityEngine.Debug.LogError(("processJactPotWin:" + (this.m_Result.AllJackpotWinRes != null ? this.m_Result.AllJackpotWinRes.Length : 0)));
        if (this.m_Result.AllJackpotWinRes != null)
        {
            int num = LobbyManager.GetInstance().GetMySeatIndex();
            for (int i = 0; i < this.m_Result.AllJackpotWinRes.Length; i++)
            {
                if (num == this.m_Result.AllJackpotWinRes[i].CharId)
                {
                    for (int j = 0; j < this.m_Result.AllPlayerCmpRes.Length; j++)
                    {
                        if (this.m_Result.AllPlayerCmpRes[j].CharId == num)
                        {
                            if (this.OnShowJackPotWin != null)
                            {
                                this.OnShowJackPotWin(this.m_Result.AllJackpotWinRes[i], this.m_Result.AllPlayerCmpRes[j].totalJetton);
                                return true;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Example with three pots: steps 1, 2 and 3 show pots 0, 1 and 2 four seconds apart, the third
    /// with isLast true, and step 4 ends the sequence. With no OnShowPot handler the pots pass
    /// silently but still take 4 s each.
    /// </summary>
    private void Update()
    {
        if (this.m_IsPlaying && this.m_NextStepTime < Time.time)
        {
            this.m_StepIndex++;
            // Re-armed before the branch, so every step, shown or not, lasts 4 s.
            this.m_NextStepTime = Time.time + 4f;
            if (this.m_StepIndex - 1 < this.m_Result.GameResult.Length)
            {
                if (this.OnShowPot != null)
                {
                    // The win sound plays once, on the first pot only.
                    if (this.m_StepIndex - 1 == 0)
                    {
                        UnityEngine.Debug.LogError("playWin:Texas_game_win");
                        SoundManager.GetInstance().playSoundBasedOnVolume("Texas_game_win");
                    }
                    this.OnShowPot(this.m_Result.GameResult[this.m_StepIndex - 1], this.m_StepIndex - 1 == this.m_Result.GameResult.Length - 1);
                }
            }
            else
            {
                // The jackpot display and the final chip update happen only when OnEnd has a
                // handler; m_IsPlaying is cleared either way.
                if (this.OnEnd != null)
                {
                    this.OnEnd();
                    bool flag = this.ProcessJackpotWin();
                    UnityEngine.Debug.LogError("isShowJackPot:" + flag);
                    if (this.OnSetFinalJetton != null)
                    {
                        // valid is false when the jackpot popup was shown and true otherwise.
                        this.OnSetFinalJetton(this.m_Result.AllPlayerCmpRes, !flag);
                    }
                }
                this.m_IsPlaying = false;
            }
        }
    }
}

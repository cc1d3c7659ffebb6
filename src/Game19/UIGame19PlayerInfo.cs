/*
 * Shows one player's head icon, name and chip balance in two parallel widget sets, Horizontal and
 * Vertical, and keeps both sets in step. The balance lives in _curChipsCount: the add, reduce and
 * deduct methods change it locally, and the server methods overwrite it from a cached server
 * value. Every text update goes through the immediate writer or the tweened counter. Each of these
 * derives the shown number from the balance divided by UIGame19Root's OddsMul. Completion
 * callbacks then write the final grouped text. Several methods have identical bodies under two
 * names, such as RefreshChips and UpdateChipsText, so either name can be called.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

namespace Game19
{
    sealed internal class UIGame19PlayerInfo : MonoBehaviour
    {
        #region 引用
        /// <summary>
        /// Each widget in this group has a counterpart in the Vertical group below. The methods
        /// write to both, treating a missing widget as absent, so whichever layout is active shows
        /// the same data.
        /// </summary>
        [HeaderAttribute("Horizontal")]
        [SerializeField] private GameObject m_PlayerRoot;
        [SerializeField] private GameObject m_ChipsRoot;
        [SerializeField] private Image m_PlayerHeadImg;
        [SerializeField] private Image m_PlayerChipsImg;
        [SerializeField] private Text m_PlayerChipsText;
        [SerializeField] private Text m_PlayerNameText;
        [HeaderAttribute("Vertical")]
        [SerializeField] private GameObject m_PlayerRootV;
        [SerializeField] private GameObject m_ChipsRootV;
        [SerializeField] private Image m_PlayerHeadImgV;
        [SerializeField] private Image m_PlayerChipsImgV;
        [SerializeField] private Text m_PlayerChipsTextV;
        [SerializeField] private Text m_PlayerNameTextV;
        #endregion
        /// <summary>
        /// 服务器返回的筹码数量
        /// </summary>
        private long _curChipsCountFromServer = 0;
        /// <summary>
        /// 当前筹码数量
        /// </summary>
        private long _curChipsCount = 0;
        /// <summary>
        /// Holds the scaled value most recently sent to the texts. The tween completion callbacks
        /// read it afterwards, so it must be set before any tween starts.
        /// </summary>
        private long _chipsCountForShow = 0;
        /// <summary>
        /// Handle to the running horizontal counter tween, or null when none is running. It is
        /// killed before a new tween or an immediate write so that two writers never race on the
        /// same Text.
        /// </summary>
        private DG.Tweening.Tweener _textJumpTweener;
        private DG.Tweening.Tweener _textJumpTweenerV;
        /// <summary>
        /// Records the icon string last passed to InitPlayerInfo or SetPlayerInfo before it is
        /// handed to SetHeadIcon.
        /// </summary>
        private string _curIcon = string.Empty;
        #region 方法
        /// <summary>
        /// Resolves an icon id and applies the sprite. A null or empty name maps to id 0, and any
        /// other string goes through int.Parse, which throws on non-numeric text such as "a1". The
        /// vertical image is set only inside the branch that needs both a sprite and a horizontal
        /// image.
        /// </summary>
        internal void SetPlayerHeadIcon(string iconName)
        {
            int iconId = 0;
            string tempStr = iconName;
            if (tempStr == null || (tempStr != null && tempStr.Length == 0))
            {
                iconId = 0;
            }
            else
            {
                iconId = int.Parse(tempStr);
            }
            Sprite t = PageManager.baz(iconId);
            if (t != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = t;
                if (m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = t;
                }
            }
        }
        /// <summary>
        /// Writes the final balance at once with no counting effect. Running tweens are killed
        /// without completing, so their OnComplete handlers do not run and cannot overwrite this
        /// text later.
        /// </summary>
        private void ShowChipsImmediately()
        {
            // The balance is divided by UIGame19Root's OddsMul and passed through oj.bhsx. The
            // result is cached so both texts and any later callback show the same value.
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame19Root.GetInstance().OddsMul);
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill(false);
            }
            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill(false);
            }
            if (m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
            }
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
            }
        }
        internal void HidePlayer()
        {
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(false);
            }
            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(false);
            }
        }
        /// <summary>
        /// Dispatches to the tweened counter or the immediate writer. This is the same choice
        /// RefreshChips makes.
        /// </summary>
        internal void UpdateChipsText(bool playAnimation = false)
        {
            if (playAnimation)
            {
                PlayChipsCountAnimation();
            }
            else
            {
                ShowChipsImmediately();
            }
        }
        internal void ShowPlayer()
        {
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(true);
            }
            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(true);
            }
        }
        /// <summary>
        /// Only caches the value. The displayed balance does not change until SyncChipsFromServer
        /// or ApplyServerChipsCount copies it over.
        /// </summary>
        internal void SetServerChipsCount(long count)
        {
            _curChipsCountFromServer = count;
        }
        /// <summary>
        /// Subtracts a bet from the local balance, clamping at zero. With a balance of 300 and a
        /// count of 500 the balance becomes 0, not -200. A count of zero or less changes nothing
        /// and plays no sound, but both log lines are still written.
        /// </summary>
        internal void ReduceChips(long count)
        {
            Debug.Log(mr.bed(1, "before reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_BETCHANGE));
                _curChipsCount -= count;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }
                PlayChipsCountAnimation();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        /// <summary>
        /// Adds a win to the local balance and counts the text up to the new total. A count of zero
        /// or less is ignored apart from the logging.
        /// </summary>
        internal void AddChips(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINCHANGE));
                _curChipsCount += count;
                PlayChipsCountAnimation();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        /// <summary>
        /// Both the horizontal and the vertical chips roots are toggled.
        /// </summary>
        internal void ShowChipsRoot(bool visible)
        {
            // Only the horizontal root is switched through the if/else. The vertical root takes
            // the flag directly, so both end in the same state.
            if (visible)
            {
                if (m_ChipsRoot != null)
                {
                    m_ChipsRoot.SetActive(true);
                }
            }
            else
            {
                if (m_ChipsRoot != null)
                {
                    m_ChipsRoot.SetActive(false);
                }
            }
            if (m_ChipsRootV != null)
            {
                m_ChipsRootV.SetActive(visible);
            }
        }

        /// <summary>
        /// Has the same effect as ReduceChips: it plays the bet sound, clamps the balance at zero
        /// and animates.
        /// </summary>
        internal void DeductChips(long count)
        {
            Debug.Log(mr.bed(1, "before reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_BETCHANGE));
                _curChipsCount -= count;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }
                PlayChipsCountAnimation();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        /// <summary>
        /// Builds counter tweens from the on-screen number to the new scaled balance. The old
        /// tweens are killed first so that the start value is read from a text nothing else is
        /// writing.
        /// </summary>
        private void AnimateChipsCount()
        {
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill(false);
            }
            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill(false);
            }
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame19Root.GetInstance().OddsMul);
            long lastValue = 0;
            // Commas are stripped before parsing, so a text of "1,250" starts the count at 1250.
            // If parsing fails, TryParse leaves lastValue at 0 and the count runs up from zero.
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out lastValue);
            if (m_PlayerChipsText)
            {
                _textJumpTweener = oj.bhsr(m_PlayerChipsText, lastValue, _chipsCountForShow, false).OnComplete(OnNumberTextAnimatinEnd);
            }
            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = oj.bhsr(m_PlayerChipsTextV, lastValue, _chipsCountForShow, false).OnComplete(OnNumberTextVAnimatinEnd);
            }
        }
        /// <summary>
        /// Clears the handle so later calls do not try to kill a finished tween. It then sets the
        /// horizontal text to the grouped cached value, so the tween's last frame is replaced by
        /// the final display form.
        /// </summary>
        private void OnNumberTextAnimatinEnd()
        {
            _textJumpTweener = null;
            m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
        }
        /// <summary>
        /// Returns true for any count from 0 up to the current balance, inclusive. With a balance
        /// of 100, counts of 0 and 100 pass, while 101 and -1 fail.
        /// </summary>
        internal bool HasEnoughChips(long count)
        {
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds to the balance and plays the win sound but leaves both texts unchanged. A later
        /// RefreshChips or UpdateChipsText call is needed before the new total appears.
        /// </summary>
        internal void AddChipsWithoutRefresh(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINCHANGE));
                _curChipsCount += count;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        /// <summary>
        /// Replaces the local balance with the cached server value, discarding any local adds or
        /// reductions made since. The texts are then redrawn, animated or not.
        /// </summary>
        internal void SyncChipsFromServer(bool playAnimation)
        {
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(playAnimation);
        }
        /// <summary>
        /// Like AnimateChipsCount, this method starts both texts from a single parsed value, so the
        /// two layouts count in step even if their old texts differed.
        /// </summary>
        private void PlayChipsCountAnimation()
        {
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill(false);
            }
            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill(false);
            }
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame19Root.GetInstance().OddsMul);
            long lastValue = 0;
            // Same start-value rule as in AnimateChipsCount, reading the vertical text when the
            // horizontal one is unassigned.
            Text startText = m_PlayerChipsText != null ? m_PlayerChipsText : m_PlayerChipsTextV;
            if (startText != null)
            {
                long.TryParse(startText.text.Replace(",", string.Empty), out lastValue);
            }
            if (m_PlayerChipsText)
            {
                _textJumpTweener = oj.bhsr(m_PlayerChipsText, lastValue, _chipsCountForShow, false).OnComplete(OnNumberTextAnimatinEnd);
            }
            if (m_PlayerChipsTextV)
            {
                _textJumpTweenerV = oj.bhsr(m_PlayerChipsTextV, lastValue, _chipsCountForShow, false).OnComplete(OnNumberTextVAnimatinEnd);
            }
        }
        /// <summary>
        /// Has the same icon resolution and assignment as SetPlayerHeadIcon. InitPlayerInfo and
        /// SetPlayerInfo call this one.
        /// </summary>
        internal void SetHeadIcon(string iconName)
        {
            int iconId = 0;
            string tempStr = iconName;
            if (tempStr == null || (tempStr != null && tempStr.Length == 0))
            {
                iconId = 0;
            }
            else
            {
                iconId = int.Parse(tempStr);
            }
            Sprite t = PageManager.baz(iconId);
            if (t != null && m_PlayerHeadImg != null)
            {
                m_PlayerHeadImg.sprite = t;
                if (m_PlayerHeadImgV != null)
                {
                    m_PlayerHeadImgV.sprite = t;
                }
            }
        }

        /// <summary>
        /// Has the same effect as AddChipsWithoutRefresh: the balance and sound change, but the
        /// text does not.
        /// </summary>
        internal void IncreaseChipsWithoutRefresh(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINCHANGE));
                _curChipsCount += count;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        internal void ShowPlayerRoot()
        {
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(true);
            }
            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(true);
            }
        }
        /// <summary>
        /// Order matters here. The balance must be stored before RefreshChips reads it. Either name
        /// widget may be left unassigned.
        /// </summary>
        internal void InitPlayerInfo(string icon, long chips, string playerName)
        {
            ShowPlayer();
            _curIcon = icon;
            _curChipsCount = chips;
            SetHeadIcon(_curIcon);
            // Like the vertical name widget, this one is null-checked.
            if (m_PlayerNameText != null)
            {
                m_PlayerNameText.text = playerName;
            }
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = playerName;
            }
            RefreshChips(false);
        }

        /// <summary>
        /// Has the same body as ShowChipsImmediately, killing both tweens and writing the grouped
        /// scaled balance to each assigned text.
        /// </summary>
        private void ShowChipsDirect()
        {
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame19Root.GetInstance().OddsMul);
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill(false);
            }
            if (_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill(false);
            }
            if (m_PlayerChipsText != null)
            {
                m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
            }
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
            }
        }
        /// <summary>
        /// Called by the init and server-sync paths. Passing false gives an instant redraw, which
        /// suits first display; passing true counts from the old on-screen number.
        /// </summary>
        internal void RefreshChips(bool playAnimation = false)
        {
            if (playAnimation)
            {
                PlayChipsCountAnimation();
            }
            else
            {
                ShowChipsImmediately();
            }
        }
        /// <summary>
        /// Uses the same inclusive 0-to-balance check as HasEnoughChips.
        /// </summary>
        internal bool CanAfford(long count)
        {
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }
        internal void SetChipsVisible(bool visible)
        {
            if (visible)
            {
                if (m_ChipsRoot != null)
                {
                    m_ChipsRoot.SetActive(true);
                }
            }
            else
            {
                if (m_ChipsRoot != null)
                {
                    m_ChipsRoot.SetActive(false);
                }
            }
            if (m_ChipsRootV != null)
            {
                m_ChipsRootV.SetActive(visible);
            }
        }
        /// <summary>
        /// Runs the same steps as InitPlayerInfo, except that the horizontal name text is written
        /// without a null check.
        /// </summary>
        internal void SetPlayerInfo(string icon, long chips, string playerName)
        {
            ShowPlayer();
            _curIcon = icon;
            _curChipsCount = chips;
            SetHeadIcon(_curIcon);
            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = playerName;
            }
            RefreshChips(false);
        }
        internal void HidePlayerRoot()
        {
            if (m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(false);
            }
            if (m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(false);
            }
        }
        /// <summary>
        /// Stores the server count for a later ApplyServerChipsCount or SyncChipsFromServer call,
        /// both of which read the same field.
        /// </summary>
        internal void SetChipsCountFromServer(long count)
        {
            _curChipsCountFromServer = count;
        }
        /// <summary>
        /// Has the same effect as SyncChipsFromServer: the local balance takes the cached server
        /// value, then the texts are redrawn.
        /// </summary>
        internal void ApplyServerChipsCount(bool playAnimation)
        {
            _curChipsCount = _curChipsCountFromServer;
            RefreshChips(playAnimation);
        }
        /// <summary>
        /// Has the same effect as AddChips: for a positive count, it plays the win sound, adds to
        /// the balance and starts the counter tween.
        /// </summary>
        internal void IncreaseChips(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINCHANGE));
                _curChipsCount += count;
                PlayChipsCountAnimation();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }
        /// <summary>
        /// Vertical counterpart of OnNumberTextAnimatinEnd. It clears its own handle and writes the
        /// same cached value, so both layouts finish on identical text.
        /// </summary>
        private void OnNumberTextVAnimatinEnd()
        {
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
        }
        /// <summary>
        /// Clears the horizontal handle and writes the grouped cached value, the same steps as
        /// OnNumberTextAnimatinEnd.
        /// </summary>
        private void OnChipsTextCounterEnd()
        {
            _textJumpTweener = null;
            m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
        }
        /// <summary>
        /// Clears the vertical handle and writes the grouped cached value, the same steps as
        /// OnNumberTextVAnimatinEnd.
        /// </summary>
        private void OnChipsTextVCounterEnd()
        {
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
        }
        #endregion
    }
}

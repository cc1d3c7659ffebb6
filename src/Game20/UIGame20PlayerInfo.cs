/*
 * Keeps one player's chip total and mirrors it, along with the player's name and head sprite, onto
 * two parallel sets of widgets, a horizontal one and a vertical one. Callers change the total
 * through the add, reduce, increase and decrease methods. Each plays a sound and then redraws the
 * chip text, either at once or as a tween that counts from the value currently shown. A server
 * value is stored on its own and only replaces the local total when the sync or apply methods copy
 * it over. The number shown is the total divided by the room's RoomType.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//玩家信息
namespace Game20
{
    internal sealed class UIGame20PlayerInfo : MonoBehaviour
    {
        /// <summary>
        /// Horizontal layout widgets. Every one of them has a vertical twin below, and each update
        /// writes to both sets.
        /// </summary>
        [Header("Horizontal")]
        [SerializeField]
        private GameObject m_PlayerRoot;
        [SerializeField]
        private Image m_PlayerHeadImg;
        [SerializeField]
        private Image m_PlayerChipsImg;
        [SerializeField]
        private Text m_PlayerChipsText;
        [SerializeField]
        private Text m_PlayerNameText;

        /// <summary>
        /// The vertical widgets are optional: most uses null-check them before touching them.
        /// </summary>
        [Header("Vertical")]
        [SerializeField]
        private GameObject m_PlayerRootV;
        [SerializeField]
        private Image m_PlayerHeadImgV;
        [SerializeField]
        private Image m_PlayerChipsImgV;
        [SerializeField]
        private Text m_PlayerChipsTextV;
        [SerializeField]
        private Text m_PlayerNameTextV;

        /// <summary>
        /// Set only by StoreServerChips and SetChipsFromServer. It stays at the default 0 until one
        /// of them runs, so syncing before storing sets the local total to 0.
        /// </summary>
        private long _curChipsCountFromServer;
        /// <summary>
        /// Raw chip total in server units. It is never pushed below 0 by the reduce paths, and it
        /// is divided by RoomType only when displayed.
        /// </summary>
        private long _curChipsCount;

        private string _curIcon = string.Empty;

        /// <summary>
        /// Last display value, shared by the immediate refresh and both tween completion callbacks,
        /// so each of them writes the same final figure.
        /// </summary>
        private long _chipsCountForShow = 0;
        private Tweener _textJumpTweener;
        private Tweener _textJumpTweenerV;

        /// <summary>
        /// Shows the roots first, then stores the icon and chips and writes the name to both
        /// layouts. It ends with a non-animated redraw, so the chip text matches the new total
        /// straight away.
        /// </summary>
        internal void InitPlayer(string icon, long chips, string playerName)
        {
            Show();
            _curIcon = icon;
            _curChipsCount = chips;
            SetIcon(_curIcon);
            m_PlayerNameText.text = playerName;
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = playerName;
            }
            UpdateChips(false);
        }

        /// <summary>
        /// Kill(false) stops any running tween without completing it, so its OnComplete does not
        /// fire and the old tween stops writing into the text before a new one starts.
        /// </summary>
        private void RefreshChipsAnimated()
        {
            if (_textJumpTweener != null)
            {
                _textJumpTweener.Kill(false);
            }
            if(_textJumpTweenerV != null)
            {
                _textJumpTweenerV.Kill(false);
            }

            // Integer division truncates first: a total of 1050 with RoomType 100 gives 10 before
            // the result passes through oj.bhsx.
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame20Root.GetInstance().RoomType);

            // The start value is read back from the horizontal text with the group commas
            // stripped, so "12,345" parses to 12345. If the parse fails, preChips is left at 0 and
            // the count starts from zero. Both tweens start from this same value.
            long preChips = 0;
            long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out preChips);

            if (m_PlayerChipsText)
            {
                _textJumpTweener = oj.bhsr(m_PlayerChipsText, preChips, _chipsCountForShow, false)
                    .OnComplete(OnChipsTextJumpComplete);
            }

            if(m_PlayerChipsTextV)
            {
                _textJumpTweenerV = oj.bhsr(m_PlayerChipsTextV, preChips, _chipsCountForShow, false)
                     .OnComplete(OnChipsTextVJumpComplete);
            }
        }
 

        /// <summary>
        /// Clears the handle and writes the exact grouped value, so the text ends on the formatted
        /// figure whatever the tween's last frame showed.
        /// </summary>
        private void OnChipsTextJumpComplete()
        {
            _textJumpTweener = null;
            m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
        }

        /// <summary>
        /// A count of zero or less does nothing apart from the two log lines. The win sound and the
        /// animated redraw happen only for a positive count.
        /// </summary>
        internal void AddChips(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
               Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
            }

            if (count > 0)
            {
                _curChipsCount += count;
                RefreshChipsAnimated();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }

        /// <summary>
        /// Subtracts and clamps at zero. A total of 300 reduced by 500 becomes -200 and is then set
        /// to 0 before the animated redraw.
        /// </summary>
        internal void ReduceChips(long count)
        {
            Debug.Log(mr.bed(1, "before reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));
            }

            if (count > 0)
            {
                _curChipsCount -= count;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }
                RefreshChipsAnimated();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }

        /// <summary>
        /// Redraws from the current total without changing it, as a counting tween when animated is
        /// true and as a direct text write when it is false.
        /// </summary>
        internal void RefreshChips(bool animated = false)
        {
            if (animated)
            {
                RefreshChipsAnimated();
            }
            else
            {
                RefreshChipsImmediate();
            }
        }

        /// <summary>
        /// Behaves the same as ReduceChips: a positive count plays the change sound, is subtracted
        /// with a clamp at 0, and the text is animated.
        /// </summary>
        internal void DecreaseChips(long count)
        {
            Debug.Log(mr.bed(1, "before reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));
            }

            if (count > 0)
            {
                _curChipsCount -= count;
                if (_curChipsCount < 0)
                {
                    _curChipsCount = 0;
                }
                RefreshChipsAnimated();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }

        /// <summary>
        /// Changes the total and plays the win sound but leaves the chip text as it is. The new
        /// value appears only after a later RefreshChips or UpdateChips call.
        /// </summary>
        internal void AddChipsWithoutRefresh(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
            }

            if (count > 0)
            {
                _curChipsCount += count;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
        }

        private void OnChipsTextVJumpComplete()
        {
            _textJumpTweenerV = null;
            m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
        }

        /// <summary>
        /// Checks against the raw total, not the divided display value. A negative count returns
        /// false, and a count equal to the total returns true.
        /// </summary>
        internal bool HasEnoughChips(long count)
        {
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }

        internal void Show()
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
        /// Does the same steps as InitPlayer: show, store icon and chips, write the names, then
        /// redraw immediately.
        /// </summary>
        internal void SetPlayer(string icon, long chips, string playerName)
        {
            Show();
            _curIcon = icon;
            _curChipsCount = chips;
            SetIcon(_curIcon);
            m_PlayerNameText.text = playerName;
            if(m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = playerName;
            }
            UpdateChips(false);
        }

        /// <summary>
        /// Overwrites the local total with the last stored server value. Any local changes made
        /// since then are discarded.
        /// </summary>
        internal void SyncChipsFromServer(bool animated)
        {
            _curChipsCount = _curChipsCountFromServer;
            UpdateChips(animated);
        }

        /// <summary>
        /// Chips and name share the same spot. Making chips visible hides both name texts. Hiding
        /// chips shows only the vertical name text, and the horizontal name text is left in
        /// whatever state it had.
        /// </summary>
        internal void SetChipsVisible(bool visible)
        {
            if (visible)
            {
                m_PlayerChipsImg.gameObject.SetActive(true);
                if(m_PlayerChipsImgV != null)
                {
                    m_PlayerChipsImgV.gameObject.SetActive(true);
                }

                m_PlayerChipsText.gameObject.SetActive(true);
                if(m_PlayerChipsTextV != null)
                {
                    m_PlayerChipsTextV.gameObject.SetActive(true);
                }

                m_PlayerNameText.gameObject.SetActive(false);
                if(m_PlayerNameTextV != null)
                {
                    m_PlayerNameTextV.gameObject.SetActive(false);
                }
            }
            else
            {
                m_PlayerChipsImg.gameObject.SetActive(false);
                if (m_PlayerChipsImgV != null)
                {
                    m_PlayerChipsImgV.gameObject.SetActive(false);
                }

                m_PlayerChipsText.gameObject.SetActive(false);
                if(m_PlayerChipsTextV != null)
                {
                    m_PlayerChipsTextV.gameObject.SetActive(false);
                }

                if (m_PlayerNameTextV != null)
                {
                    m_PlayerNameTextV.gameObject.SetActive(true);
                }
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
        /// Toggles the same widgets in the same way as SetChipsVisible.
        /// </summary>
        internal void ShowChips(bool visible)
        {
            if (visible)
            {
                m_PlayerChipsImg.gameObject.SetActive(true);
                if(m_PlayerChipsImgV != null)
                {
                    m_PlayerChipsImgV.gameObject.SetActive(true);
                }

                m_PlayerChipsText.gameObject.SetActive(true);
                if(m_PlayerChipsTextV != null)
                {
                    m_PlayerChipsTextV.gameObject.SetActive(true);
                }

                m_PlayerNameText.gameObject.SetActive(false);
                if(m_PlayerNameTextV != null)
                {
                    m_PlayerNameTextV.gameObject.SetActive(false);
                }
            }
            else
            {
                m_PlayerChipsImg.gameObject.SetActive(false);
                if (m_PlayerChipsImgV != null)
                {
                    m_PlayerChipsImgV.gameObject.SetActive(false);
                }

                m_PlayerChipsText.gameObject.SetActive(false);

                if(m_PlayerChipsTextV != null)
                {
                    m_PlayerChipsTextV.gameObject.SetActive(false);
                }

                if (m_PlayerNameTextV != null)
                {
                    m_PlayerNameTextV.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Computes the display value before killing the tweens. Because Kill(false) skips
        /// OnComplete, the direct text writes below are the last writes to the text.
        /// </summary>
        private void RefreshChipsImmediate()
        {
            _chipsCountForShow = oj.bhsx(_curChipsCount / UIGame20Root.GetInstance().RoomType);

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
        /// Only deactivates the two roots. The totals and any running tweens are left untouched.
        /// </summary>
        internal void Hide()
        {
            if(m_PlayerRoot != null)
            {
                m_PlayerRoot.SetActive(false);
            }
            if(m_PlayerRootV != null)
            {
                m_PlayerRootV.SetActive(false);
            }            
        }

        /// <summary>
        /// Only records the value. Nothing changes on screen until SyncChipsFromServer or
        /// ApplyServerChips copies it into the current total.
        /// </summary>
        internal void StoreServerChips(long chips)
        {
            _curChipsCountFromServer = chips;
        }

        internal void SetChipsFromServer(long chips)
        {
            _curChipsCountFromServer = chips;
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
        /// Treats a null or empty icon as id 0. Any other text goes through int.Parse, which throws
        /// on non-numeric input.
        /// </summary>
        internal void SetHeadIcon(string icon)
        {
            int id = 0;
            var temp = icon;
            if (temp == null || (temp != null && temp.Length == 0))
            {
                id = 0;
            }
            else
            {
                id = int.Parse(temp);

            }

            // When no sprite comes back, both head images keep their current sprite. The vertical
            // image is updated only when the horizontal image is assigned.
            var sprite = PageManager.baz(id);
            if (sprite != null)
            {
                if (m_PlayerHeadImg != null)
                {
                    m_PlayerHeadImg.sprite = sprite;

                    if(m_PlayerHeadImgV != null)
                    {
                        m_PlayerHeadImgV.sprite = sprite;
                    }
                }
            }
        }

        /// <summary>
        /// Has the same effect as AddChipsWithoutRefresh: the total and the sound change, but the
        /// text is not redrawn.
        /// </summary>
        internal void IncreaseChipsWithoutRefresh(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
            }

            if (count > 0)
            {
                _curChipsCount += count;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));

        }

        /// <summary>
        /// Has the same effect as AddChips: a positive count plays the win sound, is added, and the
        /// text counts up from its current value.
        /// </summary>
        internal void IncreaseChips(long count)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));
            if (count > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
            }

            if (count > 0)
            {
                _curChipsCount += count;
                RefreshChipsAnimated();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + count.ToString() + " total is " + _curChipsCount.ToString()));


        }

        /// <summary>
        /// Uses the same rule as HasEnoughChips: 0 up to and including the raw total is affordable.
        /// </summary>
        internal bool CanAfford(long count)
        {
            if (count >= 0 && count <= _curChipsCount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the icon the same way SetHeadIcon does. InitPlayer and SetPlayer call this
        /// version.
        /// </summary>
        internal void SetIcon(string icon)
        {
            int id = 0;
            var temp = icon;
            if (temp == null || (temp != null && temp.Length == 0))
            {
                id = 0;
            }
            else
            {
                id = int.Parse(temp);

            }

            var sprite = PageManager.baz(id);
            if (sprite != null)
            {
                if (m_PlayerHeadImg != null)
                {
                    m_PlayerHeadImg.sprite = sprite;

                    if (m_PlayerHeadImgV != null)
                    {
                        m_PlayerHeadImgV.sprite = sprite;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between the tween and a direct write, and every refresh path goes through it or
        /// through RefreshChips. Both divide by RoomType at draw time.
        /// </summary>
        internal void UpdateChips(bool animated = false)
        {
            if (animated)
            {
                RefreshChipsAnimated();
            }
            else
            {
                RefreshChipsImmediate();
            }
        }

        /// <summary>
        /// Copies the stored server chips into the local total and redraws. It should be called
        /// after StoreServerChips or SetChipsFromServer, or the total drops to the default 0.
        /// </summary>
        internal void ApplyServerChips(bool animated)
        {
            _curChipsCount = _curChipsCountFromServer;
            UpdateChips(animated);
        }
    }
}

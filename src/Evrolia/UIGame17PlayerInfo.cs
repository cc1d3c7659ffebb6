/*
 * Drives a player info panel that exists in a horizontal and a vertical layout, writing the same
 * head sprite, name and chip count to each pair of widgets; every use of a vertical widget is
 * null-checked, so that layout is optional. Two chip counts are kept: a local count that the add
 * and reduce methods change at once, and a server count that is only stored until
 * SetChipsToServerValue or ResetChipsToServerValue copies it over the local one. Whenever the
 * count is shown, it is first divided by the room type value from UIGame17Root.instance, then
 * either written straight into the chip texts or counted up or down by one DOTween tweener per
 * text. A tween's completion callback clears its tweener field and writes the final grouped text.
 * InitWithPlayerInfo or SetupPlayerInfo is expected to run first, because they show the roots and
 * write the first chip text that later tweens start from.
 */
namespace Evrolia
{
    using DG.Tweening;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Unity component whose widgets are assigned in the inspector; it holds no state beyond the
    /// chip counts, the two tweeners and the head id string.
    /// </summary>
    internal sealed class UIGame17PlayerInfo : MonoBehaviour
    {
        /// <summary>
        /// Shows both roots, stores the head id and count, sets the head sprite, writes the name to
        /// both name texts and puts the chip count on screen without a tween. The head string must
        /// be empty, null or an integer, because setPlayerIcon passes it to int.Parse, which throws
        /// on anything else.
        /// </summary>
        internal void InitWithPlayerInfo(string head, long chipsCount, string name)
        {
            this.UIShow();
            this._curIcon = head;
            this._curChipsCount = chipsCount;
            this.setPlayerIcon(this._curIcon);
            this.m_PlayerNameText.text = name;
            if (this.m_PlayerNameTextV != null)
            {
                this.m_PlayerNameTextV.text = name;
            }
            this.renewChipsUI(false);
        }
        /// <summary>
        /// Runs the same steps in the same order as InitWithPlayerInfo.
        /// </summary>
        internal void SetupPlayerInfo(string head, long chipsCount, string name)
        {
            this.UIShow();
            this._curIcon = head;
            this._curChipsCount = chipsCount;
            this.setPlayerIcon(this._curIcon);
            this.m_PlayerNameText.text = name;
            if (this.m_PlayerNameTextV != null)
            {
                this.m_PlayerNameTextV.text = name;
            }
            this.renewChipsUI(false);
        }
        /// <summary>
        /// Only records the server value; nothing on screen changes until SetChipsToServerValue or
        /// ResetChipsToServerValue copies it into the local count.
        /// </summary>
        internal void UpdateCreditFromServer(long _chipsCount)
        {
            this._curChipsCountFromServer = _chipsCount;
        }
        internal void SetServerChipsCount(long _chipsCount)
        {
            this._curChipsCountFromServer = _chipsCount;
        }
        /// <summary>
        /// Replaces the local count with the last server value, so any add or reduce made since
        /// then is dropped, and then redraws the text, with a tween when asked.
        /// </summary>
        internal void SetChipsToServerValue(bool _shouldPlayAni)
        {
            this._curChipsCount = this._curChipsCountFromServer;
            this.renewChipsUI(_shouldPlayAni);
        }
        internal void SubChips(long _chipsCountForSub)
        {
            // The log runs before the guard, so it also records calls whose amount is zero or
            // negative.
            Debug.Log(mr.bed(1, "before reduce chips count is " + _chipsCountForSub.ToString() + " total is " + this._curChipsCount.ToString()));
            // A zero or negative amount changes nothing: no sound, no change to the count and no
            // tween.
            if (_chipsCountForSub > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));
                this._curChipsCount -= _chipsCountForSub;
                // Clamps at zero, so 300 chips minus 500 leaves 0 rather than -200.
                if (this._curChipsCount < 0L)
                {
                    this._curChipsCount = 0L;
                }
                this.jumpToCurChipsCount();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + _chipsCountForSub.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// A null or empty id selects sprite id 0, while a non-numeric id makes int.Parse throw.
        /// The sprite is applied only when it is non-null and the horizontal head image exists, so
        /// the vertical image is left unchanged whenever the horizontal one is missing.
        /// </summary>
        internal void SetHeadIcon(string _iconID)
        {
            int salerId = 0;
            string str = _iconID;
            if (str == null || str.Length == 0)
            {
                salerId = 0;
            }
            else
            {
                salerId = int.Parse(str);
            }
            Sprite spriteBySalerID = PageManager.baz(salerId);
            if ((spriteBySalerID != null) && (this.m_PlayerHeadImg != null))
            {
                this.m_PlayerHeadImg.sprite = spriteBySalerID;
                if (this.m_PlayerHeadImgV != null)
                {
                    this.m_PlayerHeadImgV.sprite = spriteBySalerID;
                }
            }
        }
        /// <summary>
        /// Raises the count and plays the win sound but leaves the chip texts alone. The screen
        /// keeps the old number until something redraws it, such as PlayResultChipsChangeImpact or
        /// renewChipsUI.
        /// </summary>
        internal void AddChipsQuietly(long _plusScore)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
            if (_plusScore > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
                this._curChipsCount += _plusScore;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// Same steps as AddChipsQuietly: the count and the sound change, and the texts do not.
        /// </summary>
        internal void AddChipsWithoutJump(long _plusScore)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
            if (_plusScore > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
                this._curChipsCount += _plusScore;
            }
            Debug.Log(mr.bed(2, "after add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// Activates both layout roots; either one may be missing.
        /// </summary>
        internal void ShowRoots()
        {
            if (this.m_PlayerRoot != null)
            {
                this.m_PlayerRoot.SetActive(true);
            }
            if (this.m_PlayerRootV != null)
            {
                this.m_PlayerRootV.SetActive(true);
            }
        }
        /// <summary>
        /// Copies the stored server value over the local count and redraws, in the same way as
        /// SetChipsToServerValue.
        /// </summary>
        internal void ResetChipsToServerValue(bool _shouldPlayAni)
        {
            this._curChipsCount = this._curChipsCountFromServer;
            this.renewChipsUI(_shouldPlayAni);
        }
        /// <summary>
        /// Checks a value and changes no state. It returns true only for 0 up to the current count
        /// inclusive, so with 1000 chips the value 1000 gives true, and 1001 or -1 give false.
        /// </summary>
        internal bool TryChangeOtherLeftChipsAmountWithoutAni(long _chipsCount)
        {
            if ((_chipsCount >= 0L) && (_chipsCount <= this._curChipsCount))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same range check: the amount must be at least zero and at most the current local count.
        /// </summary>
        internal bool IsChipsAmountAffordable(long _chipsCount)
        {
            if ((_chipsCount >= 0L) && (_chipsCount <= this._curChipsCount))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Puts the current local count on screen, with a tween when _jump is true and at once
        /// otherwise. It is the way to show changes made by AddChipsQuietly or AddChipsWithoutJump.
        /// </summary>
        internal void PlayResultChipsChangeImpact(bool _jump = false)
        {
            if (_jump)
            {
                this.jumpToCurChipsCount();
            }
            else
            {
                this.renewChipsUIImmediately();
            }
        }
        /// <summary>
        /// True shows the chips image and chips text and hides the name, and false does the
        /// reverse, so the credit and the name never appear together. The horizontal widgets are
        /// used without a null check here.
        /// </summary>
        internal void SwitchDisplayPlayerIconOrCredit(bool _playCredit)
        {
            if (_playCredit)
            {
                this.m_PlayerChipsImg.gameObject.SetActive(true);
                if (this.m_PlayerChipsImgV != null)
                {
                    this.m_PlayerChipsImgV.gameObject.SetActive(true);
                }
                this.m_PlayerChipsText.gameObject.SetActive(true);
                if (this.m_PlayerChipsTextV != null)
                {
                    this.m_PlayerChipsTextV.gameObject.SetActive(true);
                }
                this.m_PlayerNameText.gameObject.SetActive(false);
                if (this.m_PlayerNameTextV != null)
                {
                    this.m_PlayerNameTextV.gameObject.SetActive(false);
                }
            }
            else
            {
                this.m_PlayerChipsImg.gameObject.SetActive(false);
                if (this.m_PlayerChipsImgV != null)
                {
                    this.m_PlayerChipsImgV.gameObject.SetActive(false);
                }
                this.m_PlayerChipsText.gameObject.SetActive(false);
                if (this.m_PlayerChipsTextV != null)
                {
                    this.m_PlayerChipsTextV.gameObject.SetActive(false);
                }
                this.m_PlayerNameText.gameObject.SetActive(true);
                if (this.m_PlayerNameTextV != null)
                {
                    this.m_PlayerNameTextV.gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Same toggle as SwitchDisplayPlayerIconOrCredit: the credit widgets and the name text are
        /// shown in turn, never at the same time.
        /// </summary>
        internal void SwitchCreditDisplay(bool _playCredit)
        {
            if (_playCredit)
            {
                this.m_PlayerChipsImg.gameObject.SetActive(true);
                if (this.m_PlayerChipsImgV != null)
                {
                    this.m_PlayerChipsImgV.gameObject.SetActive(true);
                }
                this.m_PlayerChipsText.gameObject.SetActive(true);
                if (this.m_PlayerChipsTextV != null)
                {
                    this.m_PlayerChipsTextV.gameObject.SetActive(true);
                }
                this.m_PlayerNameText.gameObject.SetActive(false);
                if (this.m_PlayerNameTextV != null)
                {
                    this.m_PlayerNameTextV.gameObject.SetActive(false);
                }
            }
            else
            {
                this.m_PlayerChipsImg.gameObject.SetActive(false);
                if (this.m_PlayerChipsImgV != null)
                {
                    this.m_PlayerChipsImgV.gameObject.SetActive(false);
                }
                this.m_PlayerChipsText.gameObject.SetActive(false);
                if (this.m_PlayerChipsTextV != null)
                {
                    this.m_PlayerChipsTextV.gameObject.SetActive(false);
                }
                this.m_PlayerNameText.gameObject.SetActive(true);
                if (this.m_PlayerNameTextV != null)
                {
                    this.m_PlayerNameTextV.gameObject.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Behaves like AddChips: a positive amount plays the win sound, raises the count and
        /// starts a tween to the new value, and any other amount is ignored.
        /// </summary>
        internal void ScoreChangeWithCheck(long _plusScore)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
            if (_plusScore > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
                this._curChipsCount += _plusScore;
                this.jumpToCurChipsCount();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// Activates both roots; InitWithPlayerInfo and SetupPlayerInfo call it first.
        /// </summary>
        internal void UIShow()
        {
            if (this.m_PlayerRoot != null)
            {
                this.m_PlayerRoot.SetActive(true);
            }
            if (this.m_PlayerRootV != null)
            {
                this.m_PlayerRootV.SetActive(true);
            }
        }
        /// <summary>
        /// Same id handling as SetHeadIcon: an empty id gives 0, a non-numeric id throws, and the
        /// vertical image only follows when the horizontal image exists.
        /// </summary>
        internal void setPlayerIcon(string _iconID)
        {
            int salerId = 0;
            string str = _iconID;
            if (str == null || str.Length == 0)
            {
                salerId = 0;
            }
            else
            {
                salerId = int.Parse(str);
            }
            Sprite spriteBySalerID = PageManager.baz(salerId);
            if ((spriteBySalerID != null) && (this.m_PlayerHeadImg != null))
            {
                this.m_PlayerHeadImg.sprite = spriteBySalerID;
                if (this.m_PlayerHeadImgV != null)
                {
                    this.m_PlayerHeadImgV.sprite = spriteBySalerID;
                }
            }
        }
        /// <summary>
        /// Deactivates both layout roots, skipping any that are unassigned.
        /// </summary>
        internal void HideRoots()
        {
            if (this.m_PlayerRoot != null)
            {
                this.m_PlayerRoot.SetActive(false);
            }
            if (this.m_PlayerRootV != null)
            {
                this.m_PlayerRootV.SetActive(false);
            }
        }
        /// <summary>
        /// Same as HideRoots; the stored counts and any running tweens are left untouched.
        /// </summary>
        internal void UIHide()
        {
            if (this.m_PlayerRoot != null)
            {
                this.m_PlayerRoot.SetActive(false);
            }
            if (this.m_PlayerRootV != null)
            {
                this.m_PlayerRootV.SetActive(false);
            }
        }
        /// <summary>
        /// A positive amount plays the win sound, raises the count and tweens the texts to the new
        /// value, while zero or negative amounts only log.
        /// </summary>
        internal void AddChips(long _plusScore)
        {
            Debug.Log(mr.bed(1, "before add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
            if (_plusScore > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN));
                this._curChipsCount += _plusScore;
                this.jumpToCurChipsCount();
            }
            Debug.Log(mr.bed(2, "after add chips count is " + _plusScore.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// Same as SubChips: a positive amount is subtracted, the count is clamped at zero and the
        /// texts are tweened.
        /// </summary>
        internal void ReduceChips(long _chipsCountForSub)
        {
            Debug.Log(mr.bed(1, "before reduce chips count is " + _chipsCountForSub.ToString() + " total is " + this._curChipsCount.ToString()));
            if (_chipsCountForSub > 0L)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));
                this._curChipsCount -= _chipsCountForSub;
                if (this._curChipsCount < 0L)
                {
                    this._curChipsCount = 0L;
                }
                this.jumpToCurChipsCount();
            }
            Debug.Log(mr.bed(2, "after reduce chips count is " + _chipsCountForSub.ToString() + " total is " + this._curChipsCount.ToString()));
        }
        /// <summary>
        /// Running tweens are killed without being completed, so their callbacks do not fire and
        /// two tweens never write to the same text. The new tween starts from whatever number is on
        /// screen at that moment, even partway through an earlier tween.
        /// </summary>
        private void jumpToCurChipsCount()
        {
            if (this._textJumpTweener != null)
            {
                this._textJumpTweener.Kill(false);
            }
            if (this._textJumpTweenerV != null)
            {
                this._textJumpTweenerV.Kill(false);
            }
            // Target display value: the count is divided by the room type value with integer
            // division and the result is passed through oj.bhsx. For example, 12345 with a room
            // value of 100 becomes 123 before that call.
            this._chipsCountForShow = oj.bhsx(this._curChipsCount / UIGame17Root.instance.GetRoomTypeValue());
            long result = 0L;
            // Start value for the tween: commas are removed so that "1,234" parses as 1234. If
            // parsing fails, result stays 0 and the tween counts up from zero. The vertical text
            // also starts from this horizontal value.
            long.TryParse(this.m_PlayerChipsText.text.Replace(",", string.Empty), out result);
            if (this.m_PlayerChipsText != null)
            {
                // The completion callback writes the exact final text and clears the field, so a
                // later kill skips this tween.
                this._textJumpTweener = TweenSettingsExtensions.OnComplete<Tweener>(oj.bhsr(this.m_PlayerChipsText, result, this._chipsCountForShow, false), new TweenCallback(this.onTextJumpComplete));
            }
            if (this.m_PlayerChipsTextV != null)
            {
                this._textJumpTweenerV = TweenSettingsExtensions.OnComplete<Tweener>(oj.bhsr(this.m_PlayerChipsTextV, result, this._chipsCountForShow, false), new TweenCallback(this.onTextJumpCompleteV));
            }
        }
        /// <summary>
        /// Same sequence as jumpToCurChipsCount: kill both tweens, compute the display value, parse
        /// the shown number and start one tween per text with its completion callback.
        /// </summary>
        private void playChipsJump()
        {
            if (this._textJumpTweener != null)
            {
                this._textJumpTweener.Kill(false);
            }
            if (this._textJumpTweenerV != null)
            {
                this._textJumpTweenerV.Kill(false);
            }
            this._chipsCountForShow = oj.bhsx(this._curChipsCount / UIGame17Root.instance.GetRoomTypeValue());
            long shownCount = 0L;
            long.TryParse(this.m_PlayerChipsText.text.Replace(",", string.Empty), out shownCount);
            if (this.m_PlayerChipsText != null)
            {
                Tweener tweener = oj.bhsr(this.m_PlayerChipsText, shownCount, this._chipsCountForShow, false);
                this._textJumpTweener = TweenSettingsExtensions.OnComplete<Tweener>(tweener, new TweenCallback(this.onTextJumpComplete));
            }
            if (this.m_PlayerChipsTextV != null)
            {
                Tweener tweenerV = oj.bhsr(this.m_PlayerChipsTextV, shownCount, this._chipsCountForShow, false);
                this._textJumpTweenerV = TweenSettingsExtensions.OnComplete<Tweener>(tweenerV, new TweenCallback(this.onTextJumpCompleteV));
            }
        }
        /// <summary>
        /// Clears the finished tweener and writes the exact grouped value, so the tween's last
        /// frame cannot leave a different number on screen.
        /// </summary>
        private void onTextJumpComplete()
        {
            this._textJumpTweener = null;
            this.m_PlayerChipsText.text = CoinFormat.Grouped(this._chipsCountForShow);
        }
        /// <summary>
        /// Same body as onTextJumpComplete, for the horizontal text.
        /// </summary>
        private void onTextJumpFinished()
        {
            this._textJumpTweener = null;
            this.m_PlayerChipsText.text = CoinFormat.Grouped(this._chipsCountForShow);
        }
        /// <summary>
        /// Vertical counterpart of onTextJumpComplete; it reads the shared _chipsCountForShow, so
        /// both texts settle on the same value.
        /// </summary>
        private void onTextJumpCompleteV()
        {
            this._textJumpTweenerV = null;
            this.m_PlayerChipsTextV.text = CoinFormat.Grouped(this._chipsCountForShow);
        }
        /// <summary>
        /// Same body as onTextJumpCompleteV.
        /// </summary>
        private void onTextJumpFinishedV()
        {
            this._textJumpTweenerV = null;
            this.m_PlayerChipsTextV.text = CoinFormat.Grouped(this._chipsCountForShow);
        }
        /// <summary>
        /// Running tweens are killed before the text is written, because a live tween would
        /// otherwise keep overwriting the new value on later frames.
        /// </summary>
        private void renewChipsUIImmediately()
        {
            this._chipsCountForShow = oj.bhsx(this._curChipsCount / UIGame17Root.instance.GetRoomTypeValue());
            if (this._textJumpTweener != null)
            {
                this._textJumpTweener.Kill(false);
            }
            if (this._textJumpTweenerV != null)
            {
                this._textJumpTweenerV.Kill(false);
            }
            if (this.m_PlayerChipsText != null)
            {
                this.m_PlayerChipsText.text = CoinFormat.Grouped(this._chipsCountForShow);
            }
            if (this.m_PlayerChipsTextV != null)
            {
                this.m_PlayerChipsTextV.text = CoinFormat.Grouped(this._chipsCountForShow);
            }
        }
        /// <summary>
        /// Same steps as renewChipsUIImmediately: compute the display value, kill both tweens, then
        /// write the grouped text to each text that exists.
        /// </summary>
        private void refreshChipsText()
        {
            this._chipsCountForShow = oj.bhsx(this._curChipsCount / UIGame17Root.instance.GetRoomTypeValue());
            if (this._textJumpTweener != null)
            {
                this._textJumpTweener.Kill(false);
            }
            if (this._textJumpTweenerV != null)
            {
                this._textJumpTweenerV.Kill(false);
            }
            if (this.m_PlayerChipsText != null)
            {
                this.m_PlayerChipsText.text = CoinFormat.Grouped(this._chipsCountForShow);
            }
            if (this.m_PlayerChipsTextV != null)
            {
                this.m_PlayerChipsTextV.text = CoinFormat.Grouped(this._chipsCountForShow);
            }
        }
        /// <summary>
        /// Switches between a counting tween and an immediate write; by default the text is written
        /// immediately.
        /// </summary>
        internal void renewChipsUI(bool _playTransition = false)
        {
            if (_playTransition)
            {
                this.jumpToCurChipsCount();
            }
            else
            {
                this.renewChipsUIImmediately();
            }
        }

        /// <summary>
        /// Horizontal layout widgets; several methods use the chips image, chips text and name text
        /// without a null check.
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
        /// Vertical layout widgets; each one may be left unassigned.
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
        /// Last count reported by the server; it reaches the screen only through
        /// SetChipsToServerValue or ResetChipsToServerValue.
        /// </summary>
        private long _curChipsCountFromServer;
        /// <summary>
        /// Local chip count in raw units, before dividing by the room type value. The reduce paths
        /// clamp it at zero.
        /// </summary>
        private long _curChipsCount;
        /// <summary>
        /// Last computed display value, that is, the count divided by the room type value after
        /// oj.bhsx. The completion callbacks read it to write the final text.
        /// </summary>
        private long _chipsCountForShow;
        /// <summary>
        /// Tween currently counting the horizontal text. It is null before any tween runs and after
        /// one completes, but it keeps its reference after being killed.
        /// </summary>
        private DG.Tweening.Tweener _textJumpTweener;
        private DG.Tweening.Tweener _textJumpTweenerV;
        /// <summary>
        /// Head id string last passed to InitWithPlayerInfo or SetupPlayerInfo.
        /// </summary>
        private string _curIcon = string.Empty;
    }
}

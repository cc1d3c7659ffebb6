/*
 * Shows one player's head icon, name and chip count in two mirrored layouts: a horizontal set of
 * fields and an optional vertical set marked V. The raw count lives in _curChipsCount, and the add
 * and reduce methods change it. A refresh divides that count by the room's roomType and passes the
 * result through oj.jtd into _chipsCountForShow. That value is then written either at once or
 * through one tween per text. A server value waits in _curChipsCountFromServer until
 * SyncChipsFromServer or ApplyServerChips copies it in. Many members come in identical pairs, such
 * as Init and Setup or AddChips and WinChips.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
	internal sealed class UIGame18PlayerInfo : MonoBehaviour
	{
		/// <summary>
		/// Show runs first, so both roots are active. The chip text is then written without a
		/// tween, so a new player does not animate from the previous count.
		/// </summary>
		internal void Init(string icon, long chips, string playerName)
		{
			Show();
			_curIcon = icon;
			_curChipsCount = chips;
			UpdateHeadIcon(_curIcon);
			// The horizontal name text is written without a null check; only the vertical one is
			// optional.
			m_PlayerNameText.text = playerName;
			if (m_PlayerNameTextV != null)
			{
				m_PlayerNameTextV.text = playerName;
			}
			RefreshChips(false);
		}

		internal void Setup(string icon, long chips, string playerName)
		{
			Show();
			_curIcon = icon;
			_curChipsCount = chips;
			UpdateHeadIcon(_curIcon);
			m_PlayerNameText.text = playerName;
			if (m_PlayerNameTextV != null)
			{
				m_PlayerNameTextV.text = playerName;
			}
			RefreshChips(false);
		}

		/// <summary>
		/// Same steps as OnChipsJumpCompleteV, which is the callback the tweens register.
		/// </summary>
		private void OnChipsTextJumpFinishedV()
		{
			_textJumpTweenerV = null;
			m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		/// <summary>
		/// Chips and name share one spot. Showing chips hides both names, and hiding chips re-shows
		/// both names.
		/// </summary>
		internal void ShowChips(bool show)
		{
			if (show)
			{
				m_PlayerChipsImg.gameObject.SetActive(true);
				if (m_PlayerChipsImgV != null)
				{
					m_PlayerChipsImgV.gameObject.SetActive(true);
				}
				m_PlayerChipsText.gameObject.SetActive(true);
				if (m_PlayerChipsTextV != null)
				{
					m_PlayerChipsTextV.gameObject.SetActive(true);
				}
				m_PlayerNameText.gameObject.SetActive(false);
				if (m_PlayerNameTextV != null)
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
				if (m_PlayerChipsTextV != null)
				{
					m_PlayerChipsTextV.gameObject.SetActive(false);
				}
				m_PlayerNameText.gameObject.SetActive(true);
				if (m_PlayerNameTextV != null)
				{
					m_PlayerNameTextV.gameObject.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Any running tween is killed first, so two tweens never write the same text.
		/// </summary>
		private void AnimateChips()
		{
			if (_textJumpTweener != null)
			{
				_textJumpTweener.Kill(false);
			}
			if (_textJumpTweenerV != null)
			{
				_textJumpTweenerV.Kill(false);
			}
			_chipsCountForShow = oj.jtd(_curChipsCount / UIGame18Root.GetInstance().roomType);
			long num = 0L;
			// The start value is read back from the horizontal text with commas stripped. If
			// parsing fails, num stays 0 and the tweens count up from zero. Both texts use this
			// same start.
			long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out num);
			if (m_PlayerChipsText)
			{
				// When the tween ends, the callback clears the handle and writes the grouped
				// target, so the text settles exactly on it.
				_textJumpTweener = oj.jsy(m_PlayerChipsText, num, _chipsCountForShow, false).OnComplete(new DG.Tweening.TweenCallback(OnChipsJumpComplete));
			}
			if (m_PlayerChipsTextV)
			{
				_textJumpTweenerV = oj.jsy(m_PlayerChipsTextV, num, _chipsCountForShow, false).OnComplete(new DG.Tweening.TweenCallback(OnChipsJumpCompleteV));
			}
		}

		private void ShowChipsInstantly()
		{
			// Kill(false) stops a tween without completing it, so its OnComplete never runs and
			// the final text is written here instead.
			_chipsCountForShow = oj.jtd(_curChipsCount / UIGame18Root.GetInstance().roomType);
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

		private void OnChipsTextJumpFinished()
		{
			_textJumpTweener = null;
			m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		/// <summary>
		/// Plays the win sound and raises the count but starts no tween. The shown figure changes
		/// only on a later refresh.
		/// </summary>
		internal void AddChipsSilently(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			// A zero or negative amount is only logged; the count and the sound are left alone.
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_WIN));
				_curChipsCount += amount;
			}
			UnityEngine.Debug.Log(mr.bed(2, "after add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
		}

		internal void SetHeadIcon(string icon)
		{
			int num = 0;
			string text = icon;
			// A null or empty icon maps to 0. Any other string goes through int.Parse, which
			// throws on text that is not an integer.
			if (text == null || text.Length == 0)
			{
				num = 0;
			}
			else
			{
				num = int.Parse(text);
			}
			Sprite sprite = PageManager.baz(num);
			// If there is no sprite, or the horizontal head image is absent, neither head image
			// changes, the vertical one included.
			if (sprite != null && m_PlayerHeadImg != null)
			{
				m_PlayerHeadImg.sprite = sprite;
				if (m_PlayerHeadImgV != null)
				{
					m_PlayerHeadImgV.sprite = sprite;
				}
			}
		}

		internal void Hide()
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

		internal bool HasEnoughChips(long amount)
		{
			// Compares against the raw count, not the scaled display value. With a count of 500,
			// an amount of 500 passes, 501 fails, and any negative amount fails.
			return amount >= 0L && amount <= _curChipsCount;
		}

		internal void UpdateHeadIcon(string icon)
		{
			int num = 0;
			string text = icon;
			if (text == null || text.Length == 0)
			{
				num = 0;
			}
			else
			{
				num = int.Parse(text);
			}
			Sprite sprite = PageManager.baz(num);
			if (sprite != null && m_PlayerHeadImg != null)
			{
				m_PlayerHeadImg.sprite = sprite;
				if (m_PlayerHeadImgV != null)
				{
					m_PlayerHeadImgV.sprite = sprite;
				}
			}
		}

		/// <summary>
		/// Picks between a tween and an instant write; UpdateChips does the same.
		/// </summary>
		internal void RefreshChips(bool animate = false)
		{
			if (animate)
			{
				AnimateChips();
				return;
			}
			ShowChipsInstantly();
		}

		private void OnChipsJumpCompleteV()
		{
			_textJumpTweenerV = null;
			m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		internal void ReduceChips(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before reduce chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_CHANGE));
				_curChipsCount -= amount;
				// Subtraction clamps at zero: a count of 300 reduced by 500 becomes 0, not -200.
				if (_curChipsCount < 0L)
				{
					_curChipsCount = 0L;
				}
				AnimateChips();
			}
			UnityEngine.Debug.Log(mr.bed(2, "after reduce chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
		}

		/// <summary>
		/// Call SetServerChips or StoreServerChips first. Otherwise the last stored value, 0 by
		/// default, replaces the current count.
		/// </summary>
		internal void SyncChipsFromServer(bool animate)
		{
			_curChipsCount = _curChipsCountFromServer;
			RefreshChips(animate);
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

		internal void SetServerChips(long chips)
		{
			_curChipsCountFromServer = chips;
		}

		/// <summary>
		/// Unlike AddChipsSilently, this starts the tween right away.
		/// </summary>
		internal void AddChips(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_WIN));
				_curChipsCount += amount;
				AnimateChips();
			}
			UnityEngine.Debug.Log(mr.bed(2, "after add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
		}

		internal void StoreServerChips(long chips)
		{
			_curChipsCountFromServer = chips;
		}

		/// <summary>
		/// Same toggling as ShowChips.
		/// </summary>
		internal void SetChipsVisible(bool show)
		{
			if (show)
			{
				m_PlayerChipsImg.gameObject.SetActive(true);
				if (m_PlayerChipsImgV != null)
				{
					m_PlayerChipsImgV.gameObject.SetActive(true);
				}
				m_PlayerChipsText.gameObject.SetActive(true);
				if (m_PlayerChipsTextV != null)
				{
					m_PlayerChipsTextV.gameObject.SetActive(true);
				}
				m_PlayerNameText.gameObject.SetActive(false);
				if (m_PlayerNameTextV != null)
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
				if (m_PlayerChipsTextV != null)
				{
					m_PlayerChipsTextV.gameObject.SetActive(false);
				}
				m_PlayerNameText.gameObject.SetActive(true);
				if (m_PlayerNameTextV != null)
				{
					m_PlayerNameTextV.gameObject.SetActive(true);
				}
			}
		}

		private void OnChipsJumpComplete()
		{
			_textJumpTweener = null;
			m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		internal void UpdateChips(bool animate = false)
		{
			if (animate)
			{
				AnimateChips();
				return;
			}
			ShowChipsInstantly();
		}

		private void PlayChipsJump()
		{
			if (_textJumpTweener != null)
			{
				_textJumpTweener.Kill(false);
			}
			if (_textJumpTweenerV != null)
			{
				_textJumpTweenerV.Kill(false);
			}
			_chipsCountForShow = oj.jtd(_curChipsCount / UIGame18Root.GetInstance().roomType);
			long num = 0L;
			long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out num);
			if (m_PlayerChipsText)
			{
				_textJumpTweener = oj.jsy(m_PlayerChipsText, num, _chipsCountForShow, false).OnComplete(new DG.Tweening.TweenCallback(OnChipsJumpComplete));
			}
			if (m_PlayerChipsTextV)
			{
				_textJumpTweenerV = oj.jsy(m_PlayerChipsTextV, num, _chipsCountForShow, false).OnComplete(new DG.Tweening.TweenCallback(OnChipsJumpCompleteV));
			}
		}

		/// <summary>
		/// Same steps as SyncChipsFromServer.
		/// </summary>
		internal void ApplyServerChips(bool animate)
		{
			_curChipsCount = _curChipsCountFromServer;
			RefreshChips(animate);
		}

		internal void WinChips(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_WIN));
				_curChipsCount += amount;
				AnimateChips();
			}
			UnityEngine.Debug.Log(mr.bed(2, "after add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
		}

		internal bool CanAfford(long amount)
		{
			return amount >= 0L && amount <= _curChipsCount;
		}

		/// <summary>
		/// Same steps as ShowChipsInstantly.
		/// </summary>
		private void UpdateChipsImmediately()
		{
			_chipsCountForShow = oj.jtd(_curChipsCount / UIGame18Root.GetInstance().roomType);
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
		/// Same steps as AddChipsSilently: the count rises with no tween.
		/// </summary>
		internal void AddChipsQuietly(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_WIN));
				_curChipsCount += amount;
			}
			UnityEngine.Debug.Log(mr.bed(2, "after add chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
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
		/// Same steps as ReduceChips, including the clamp at zero.
		/// </summary>
		internal void SubtractChips(long amount)
		{
			UnityEngine.Debug.Log(mr.bed(1, "before reduce chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
			if (amount > 0L)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_CHANGE));
				_curChipsCount -= amount;
				if (_curChipsCount < 0L)
				{
					_curChipsCount = 0L;
				}
				AnimateChips();
			}
			UnityEngine.Debug.Log(mr.bed(2, "after reduce chips count is " + amount.ToString() + " total is " + _curChipsCount.ToString()));
		}

		/// <summary>
		/// m_PlayerChipsImg, m_PlayerChipsText and m_PlayerNameText are used without null checks in
		/// several methods.
		/// </summary>
		[HeaderAttribute("Horizontal")]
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
		/// The vertical fields mirror the horizontal ones and are checked for null before most
		/// uses.
		/// </summary>
		[HeaderAttribute("Vertical")]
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
		/// Written only by Init and Setup.
		/// </summary>
		private string _curIcon = string.Empty;

		private long _curChipsCountFromServer;

		/// <summary>
		/// Raw chip count, in the same units as the add, reduce and afford amounts. It is shown
		/// only after division by roomType.
		/// </summary>
		private long _curChipsCount;

		/// <summary>
		/// The scaled value that both tweens aim at, which the completion callbacks and the instant
		/// refresh write.
		/// </summary>
		private long _chipsCountForShow;

		/// <summary>
		/// Handle to the running horizontal tween; null before the first tween and after one
		/// completes.
		/// </summary>
		private Tweener _textJumpTweener;

		private Tweener _textJumpTweenerV;
	}
}

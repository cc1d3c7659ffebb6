/*
 * Keeps the local player's avatar, name and chip count on screen in two parallel layouts,
 * horizontal and vertical, and switches each layout between a betting panel and a spectator panel.
 * The held count in _curChipsCount is changed by the add, reduce and refresh methods. A server
 * value is only staged by UpdatePlayerChipsCountFromServer and takes effect when RefreshData runs,
 * so the two must be called in that order. Shown values are the held count divided by
 * UIGame21Root.GetInstance().GetMpId(), written either directly or through DOTween tweeners whose
 * completion callbacks write the final text.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable CheckNamespace
namespace Game21
{
    
	/// <summary>
	/// 显示21点玩家自身筹码数据
	/// </summary>
	internal sealed class UIGame21PlayerInfo : MonoBehaviour
	{
		#region Horizontal

		/// <summary>
		/// Shown by ShowMyInfo and hidden by Hide; both check it for null, so this layout's root
		/// may be left unassigned.
		/// </summary>
		[Header("Horizontal")] [SerializeField]
		private GameObject m_PlayerRoot;

		[SerializeField] private GameObject m_PlayModeRoot;

		[SerializeField] private GameObject m_ViewModeRoot;

		/// <summary>
		/// 玩家头像
		/// </summary>
		[SerializeField] private Image m_PlayerHeadImg;

		/// <summary>
		/// 玩家筹码数目
		/// </summary>
		[SerializeField] private Text m_PlayerChipsText;

		/// <summary>
		/// 玩家名称
		/// </summary>
		[SerializeField] private Text m_PlayerNameText;

		[SerializeField] private Text m_PlayerNameInViewModeText;

		#endregion

		#region Vertical

		[Header("Vertical")] [SerializeField] private GameObject m_PlayerRootV;

		[SerializeField] private GameObject m_PlayModeRootV;

		[SerializeField] private GameObject m_ViewModeRootV;

		/// <summary>
		/// 玩家头像
		/// </summary>
		[SerializeField] private Image m_PlayerHeadImgV;

		/// <summary>
		/// 玩家筹码数目
		/// </summary>
		[SerializeField] private Text m_PlayerChipsTextV;

		/// <summary>
		/// 玩家名称
		/// </summary>
		[SerializeField] private Text m_PlayerNameTextV;

		[SerializeField] private Text m_PlayerNameInViewModeTextV;

		#endregion

		#region public methods
		
		/// <summary>
		/// 开始游戏回合
		/// </summary>
		/// <param name="active">true为下注模式，false为观众模式</param>
		internal void StartRound(bool active)
		{
			// Within each layout the play and view roots are always in opposite states; these four
			// are not null-checked, so all of them must be assigned.
			m_PlayModeRoot.gameObject.SetActive(active);
			m_PlayModeRootV.gameObject.SetActive(active);
			m_ViewModeRoot.gameObject.SetActive(!active);
			m_ViewModeRootV.gameObject.SetActive(!active);
		}

		private string _curIcon = string.Empty;

		/// <summary>
		/// Staged only; nothing reads it until RefreshData copies it into _curChipsCount.
		/// </summary>
		private long _curChipsCountFromServer;

		private long _curChipsCount;

		/// <summary>
		/// Kept in a field so the tween completion callbacks write the same final value the tween
		/// was started toward.
		/// </summary>
		private long _chipsCountForShow;

		private Tweener _textJumpTweener;

		private Tweener _textJumpTweenerV;

		/// <summary>
		/// 显示
		/// </summary>
		internal void ShowInfo(string icon, long count, string playerName)
		{
			// Roots are made visible before filling, and the count is replaced outright and shown
			// without a tween.
			ShowMyInfo();
			_curIcon = icon;
			_curChipsCount = count;
			ShowIcon(_curIcon);
			m_PlayerNameText.text = playerName;
			if(m_PlayerNameTextV != null)
				m_PlayerNameTextV.text = playerName;
			m_PlayerNameInViewModeText.text = playerName;
			m_PlayerNameInViewModeTextV.text = playerName;
			SetChipsCountText();
		}

		/// <summary>
		/// 刷新
		/// </summary>
		internal void RefreshData(bool textJump)
		{
			// Discards any local add or reduce changes in favour of the staged server value, which
			// is 0 if none was ever staged.
			_curChipsCount = _curChipsCountFromServer;
			SetChipsCountText(textJump);
		}

		/// <summary>
		/// 隐藏
		/// </summary>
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

		/// <summary>
		/// 设置显示筹码
		/// </summary>
		private void SetShowChipsCount()
		{
			// Integer division truncates: a held count of 12345 with a divisor of 100 shows as
			// 123. The divisor must be nonzero.
			_chipsCountForShow = _curChipsCount / UIGame21Root.GetInstance().GetMpId();
			// Kill(false) stops a running tween without completing it, so its OnComplete callback
			// does not fire and the text written below stays final.
			if (_textJumpTweener != null)
			{
				_textJumpTweener.Kill(false);
			}
			if (_textJumpTweenerV != null)
			{
				_textJumpTweenerV.Kill(false);
			}
			if (m_PlayerChipsText != null)
				m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
			if(m_PlayerChipsTextV!=null)
				m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		/// <summary>
		/// 更新服务器筹码数
		/// </summary>
		internal void UpdatePlayerChipsCountFromServer(long chipsCount)
		{
			_curChipsCountFromServer = chipsCount;
		}

		/// <summary>
		/// 显示头像
		/// </summary>
		internal void ShowIcon(string icon)
		{
            // A null or empty icon maps to 0; any other string goes through int.Parse, which
            // throws on non-numeric text.
            int num = 0;
            string str3 = icon;
            if (str3 == null)
            {
                num = 0;
            }
            else if (str3 != null && (str3.Length == 0))
            {
                num = 0;
            }
            else
            {
                num = int.Parse(str3);
            }
			var sprite = PageManager.baz(num);
			// If no sprite comes back or the horizontal image is unassigned, both images keep
			// their old sprites; the vertical image is only updated alongside the horizontal one.
			if (sprite != null && m_PlayerHeadImg != null)
			{
				m_PlayerHeadImg.sprite = sprite;
                if(m_PlayerHeadImgV!=null)
                    m_PlayerHeadImgV.sprite = sprite;
			}
		}

		/// <summary>
		/// 筹码加
		/// </summary>
		internal void AddChipCount(long count)
		{
			// Only the held count changes here and nothing is redrawn; zero or negative amounts
			// are ignored.
			Debug.Log("before add chips count is " + count + " total is " + _curChipsCount);
			if (count > 0)
			{
				_curChipsCount += count;
			}
			Debug.Log("after add chips count is " + count +" total is " + _curChipsCount);
		}
		
		/// <summary>
		/// 界面显示自己
		/// </summary>
		internal void ShowMyInfo()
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
        /// 设置金币数量
        /// </summary>
        /// <param name="textJump">是否有计数显示</param>
        internal void SetChipsCountText(bool textJump = false)
		{
			if (textJump)
			{

				SetTextJump();
			}
			else
			{
				SetShowChipsCount();
			}
		}

		/// <summary>
		/// 检查是否可以押注
		/// </summary>
		internal bool CheckCanPress(long pressCount)
		{
			// Both bounds are inclusive: with 500 chips held, 0 and 500 pass while -1 and 501
			// fail.
			if (pressCount >= 0 && pressCount <= _curChipsCount)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 文字跳变
		/// </summary>
		private void SetTextJump()
		{
			if (_textJumpTweener != null)
			{
				_textJumpTweener.Kill(false);
			}
			if (_textJumpTweenerV != null)
			{
				_textJumpTweenerV.Kill(false);
			}
			// Same truncating division as SetShowChipsCount, so animated and direct display agree
			// on the target.
			_chipsCountForShow = _curChipsCount / UIGame21Root.GetInstance().GetMpId();
			long preCount = 0;
			// The start value is read back from the horizontal text with its commas removed, and
			// both layouts start from it. If parsing fails, preCount stays 0 and the tween runs up
			// from zero.
			long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out preCount);
			if (m_PlayerChipsText)
			{
				_textJumpTweener = m_PlayerChipsText.jsy(preCount, _chipsCountForShow, false).OnComplete(OnTextJumpEnd);
			}
			if (m_PlayerChipsTextV)
			{
				_textJumpTweenerV = m_PlayerChipsTextV.jsy(preCount, _chipsCountForShow, false).OnComplete(OnTextVJumpEnd);
			}
		}
		
		/// <summary>
		/// 增加筹码数量
		/// </summary>
		/// <param name="count">数量</param>
		internal void AddPlayerChipCount(long count)
        {
			Debug.Log("before add chips count is " + count + " total is " + _curChipsCount);
			if (count > 0)
			{
                _curChipsCount += count;
				// Unlike AddChipCount, this also animates the display toward the new total.
				SetTextJump();
			}
			Debug.Log("after add chips count is " + count + " total is " + _curChipsCount);
		}

		/// <summary>
		/// Clears the finished tweener and writes the grouped target value, so the text ends
		/// exactly on _chipsCountForShow.
		/// </summary>
		private void OnTextVJumpEnd()
		{
			_textJumpTweenerV = null;
			m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
		}

		private void OnTextJumpEnd()
		{
			_textJumpTweener = null;
			m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
		}
		

		/// <summary>
		/// 筹码减
		/// </summary>
		internal void ReducePlayerChipCount(long count)
		{
			Debug.Log("before reduce chips count is " + count + " total is " + _curChipsCount);
			if (count > 0)
			{
				_curChipsCount -= count;
				// The count is clamped at zero: 300 held minus 500 gives 0, not -200.
				if (_curChipsCount < 0)
				{
					_curChipsCount = 0;
				}

				SetTextJump();
			}
			Debug.Log("after reduce chips count is " + count + " total is " + _curChipsCount);
		}

        #endregion

    }
}

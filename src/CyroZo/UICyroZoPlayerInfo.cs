/*
 * Shows a player's head icon, name and chip count on two parallel layouts, a horizontal root and a
 * vertical root, and keeps a local chip total that callers raise, lower or replace with a server
 * value. Chip changes either rewrite both texts at once or animate them with DOTween tweeners. The
 * shown number is the local total divided by the room type from UICyroZoRoot, then passed through
 * oj.bhsx. A server value is first stored with CacheServerChips or SetServerChips, and it only
 * reaches the display when ApplyServerChips or SyncChipsFromServer copies it in.
 */
namespace CyroZo
{
  using UnityEngine;
  using UnityEngine.UI;
  using DG.Tweening;

  internal sealed class UICyroZoPlayerInfo : MonoBehaviour
  {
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

    [SerializeField]
    private RectTransform m_PlayerTextBg;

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

    private string _curIcon = string.Empty;
    /// <summary>
    /// Server total held until applied; storing it changes nothing on screen.
    /// </summary>
    private long _curChipsCountFromServer;
    /// <summary>
    /// Local total in raw units, before the room-type division; the reduce methods clamp it at
    /// zero.
    /// </summary>
    private long _curChipsCount;
    /// <summary>
    /// Display value. The completion callbacks write it, so the text ends exactly on this number.
    /// </summary>
    private long _chipsCountForShow;
    /// <summary>
    /// A non-null value also makes Update keep resizing the background. Killing the tween leaves
    /// the reference set, because its completion callback does not run.
    /// </summary>
    private Tweener _textJumpTweener;
    private Tweener _textJumpTweenerV;

    /// <summary>
    /// Kills any running tweens first so two animations never write the same text. The start value
    /// is the horizontal text with commas stripped, so "12,500" starts at 12500, and unparsable
    /// text starts at 0. The vertical text reuses that same start value. Integer division
    /// truncates, so a total of 25005 in room type 10 gives 2500 before oj.bhsx.
    /// </summary>
    private void PlayChipsJumpAnimation()
    {
      if(_textJumpTweener != null)
      {
        TweenExtensions.Kill(_textJumpTweener);
      }
      if(_textJumpTweenerV != null)
      {
        TweenExtensions.Kill(_textJumpTweenerV);
      }
      _chipsCountForShow = oj.bhsx(_curChipsCount / UICyroZoRoot.GetInstance().GetRoomType());
      long outputAsLong = 0L;
      long.TryParse(m_PlayerChipsText.text.Replace(",", string.Empty), out outputAsLong);
      if(m_PlayerChipsText)
      {
        _textJumpTweener = TweenSettingsExtensions.OnComplete(oj.bhsr(m_PlayerChipsText, outputAsLong, _chipsCountForShow, false), OnChipsJumpComplete);
      }
      if(m_PlayerChipsTextV)
      {
        _textJumpTweenerV = TweenSettingsExtensions.OnComplete(oj.bhsr(m_PlayerChipsTextV, outputAsLong, _chipsCountForShow, false), OnChipsJumpCompleteV);
      }
    }

    /// <summary>
    /// Shows both roots, applies icon and name to both layouts, then snaps the chip text without
    /// animation. The vertical name is optional; the horizontal one is not checked.
    /// </summary>
    internal void SetPlayerInfo(string icon, long chips, string name)
    {
      Show();
      _curIcon = icon;
      _curChipsCount = chips;
      UpdateHeadIcon(_curIcon);
      m_PlayerNameText.text = name;
      if(m_PlayerNameTextV != null)
      {
        m_PlayerNameTextV.text = name;
      }
      RefreshChips(isServerUpdate: false);
    }

    /// <summary>
    /// Only stores the value; nothing is displayed until ApplyServerChips or SyncChipsFromServer.
    /// </summary>
    internal void CacheServerChips(long chipsFromServer)
    {
      _curChipsCountFromServer = chipsFromServer;
    }

    /// <summary>
    /// Same steps as SetPlayerInfo.
    /// </summary>
    internal void InitPlayerInfo(string icon, long chips, string name)
    {
      Show();
      _curIcon = icon;
      _curChipsCount = chips;
      UpdateHeadIcon(_curIcon);
      m_PlayerNameText.text = name;
      if(m_PlayerNameTextV != null)
      {
        m_PlayerNameTextV.text = name;
      }
      RefreshChips(isServerUpdate: false);
    }

    /// <summary>
    /// Recomputes the display value, stops any animation and writes the final grouped text at once,
    /// then resizes the background to the new width.
    /// </summary>
    private void RefreshChipsTextImmediately()
    {
      _chipsCountForShow = oj.bhsx(_curChipsCount / UICyroZoRoot.GetInstance().GetRoomType());
      if(_textJumpTweener != null)
      {
        TweenExtensions.Kill(_textJumpTweener);
      }
      if(_textJumpTweenerV != null)
      {
        TweenExtensions.Kill(_textJumpTweenerV);
      }
      if(m_PlayerChipsText != null)
      {
        m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
      }
      if(m_PlayerChipsTextV != null)
      {
        m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
      }
      ResizeTextBackground();
    }

    /// <summary>
    /// Only positive amounts change anything. Zero or negative amounts are still logged, but no
    /// sound or animation plays.
    /// </summary>
    internal void AddChipsAndRefresh(long chips)
    {
      Debug.Log(mr.bed(1, "before add chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN);
        _curChipsCount += chips;
        PlayChipsJumpAnimation();
      }
      Debug.Log(mr.bed(2, "after add chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Replaces the local total, so any local additions since the server value was cached are
    /// discarded. Passing true animates the change; false snaps it.
    /// </summary>
    internal void ApplyServerChips(bool isServerUpdate)
    {
      _curChipsCount = _curChipsCountFromServer;
      RefreshChips(isServerUpdate);
    }

    /// <summary>
    /// Plays the win sound and raises the total but leaves the text stale until a later
    /// RefreshChips or UpdateChipsDisplay.
    /// </summary>
    internal void AddChipsWithoutRefresh(long chips)
    {
      Debug.Log(mr.bed(1, "before add chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN);
        _curChipsCount += chips;
      }
      Debug.Log(mr.bed(2, "after add chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Same steps as AddChipsAndRefresh.
    /// </summary>
    internal void AddChips(long chips)
    {
      Debug.Log(mr.bed(1, "before add chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN);
        _curChipsCount += chips;
        PlayChipsJumpAnimation();
      }
      Debug.Log(mr.bed(2, "after add chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Clamps at zero: a total of 300 reduced by 500 becomes 0, and the text animates down to the
    /// display value for 0.
    /// </summary>
    internal void ReduceChips(long chips)
    {
      Debug.Log(mr.bed(1, "before reduce chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE);
        _curChipsCount -= chips;
        if(_curChipsCount < 0)
        {
          _curChipsCount = 0L;
        }
        PlayChipsJumpAnimation();
      }
      Debug.Log(mr.bed(2, "after reduce chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Compares against the raw total, not the displayed value. With a total of 1000, 1000 is true,
    /// 1001 is false, and any negative amount is false.
    /// </summary>
    internal bool CanAfford(long chips)
    {
      if(chips >= 0L && chips <= _curChipsCount)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Same steps as ApplyServerChips.
    /// </summary>
    internal void SyncChipsFromServer(bool isServerUpdate)
    {
      _curChipsCount = _curChipsCountFromServer;
      RefreshChips(isServerUpdate);
    }

    /// <summary>
    /// Null or empty text maps to index 0; other text goes through int.Parse, which throws on
    /// non-numeric input. The vertical image is updated only when the lookup returns a sprite and
    /// the horizontal image exists.
    /// </summary>
    internal void SetHeadIcon(string newValue)
    {
      int headIconIndex = 0;
      string value = newValue;
      if(value == null || value != null && value.Length == 0)
      {
        headIconIndex = 0;
      }
      else
      {
        headIconIndex = int.Parse(value);
      }
      var iconIndex = PageManager.baz(headIconIndex);
      if(iconIndex!=null && m_PlayerHeadImg!= null)
      {
        m_PlayerHeadImg.sprite = iconIndex;

        if(m_PlayerHeadImgV!= null)
        {
          m_PlayerHeadImgV.sprite = iconIndex;
        }
      }
    }

    /// <summary>
    /// Throttles the width refresh to frames whose count is a multiple of 5 while the horizontal
    /// tween reference is set.
    /// </summary>
    private void Update()
    {
      if(_textJumpTweener != null && Time.frameCount % 5 == 0)
      {
        ResizeTextBackground();
      }
    }

    /// <summary>
    /// True animates from the currently shown number; false writes the final text at once.
    /// </summary>
    internal void RefreshChips(bool isServerUpdate = false)
    {
      if(isServerUpdate)
      {
        PlayChipsJumpAnimation();
        return;
      }
      RefreshChipsTextImmediately();
    }

    /// <summary>
    /// Same as CacheServerChips.
    /// </summary>
    internal void SetServerChips(long chips)
    {
      _curChipsCountFromServer = chips;
    }

    /// <summary>
    /// Chips and name are mutually exclusive on both layouts. All six references must be assigned
    /// here, unlike the null-checked vertical fields elsewhere.
    /// </summary>
    internal void ShowChipsOrName(bool isChips)
    {
      m_PlayerChipsImg.gameObject.SetActive(isChips);
      m_PlayerChipsImgV.gameObject.SetActive(isChips);
      m_PlayerChipsText.gameObject.SetActive(isChips);
      m_PlayerChipsTextV.gameObject.SetActive(isChips);
      m_PlayerNameText.gameObject.SetActive(!isChips);
      m_PlayerNameTextV.gameObject.SetActive(!isChips);
    }

    /// <summary>
    /// Clearing the field stops Update's periodic resize.
    /// </summary>
    private void OnChipsJumpComplete()
    {
      _textJumpTweener = null;
      m_PlayerChipsText.text = CoinFormat.Grouped(_chipsCountForShow);
    }

    private void OnChipsJumpCompleteV()
    {
      _textJumpTweenerV = null;
      m_PlayerChipsTextV.text = CoinFormat.Grouped(_chipsCountForShow);
    }

    /// <summary>
    /// The chips text takes priority when active; the name text is used only when the chips text is
    /// hidden. The text gets 5 units of padding, and the background adds 80 for chips or 40 for a
    /// name. For example, a preferred width of 120 gives a text width of 125 and a background of
    /// 205. Only the horizontal layout is resized.
    /// </summary>
    private void ResizeTextBackground()
    {
      if(m_PlayerChipsText.gameObject.activeSelf)
      {
        Vector2 size = m_PlayerChipsText.rectTransform.sizeDelta;
        size.x = m_PlayerChipsText.preferredWidth + 5f;
        m_PlayerChipsText.rectTransform.sizeDelta = size;
        m_PlayerTextBg.sizeDelta = new Vector2(size.x + 80f, m_PlayerTextBg.sizeDelta.y);
        return;
      }
      if(m_PlayerNameText.gameObject.activeSelf)
      {
        Vector2 size = m_PlayerNameText.rectTransform.sizeDelta;
        size.x = m_PlayerNameText.preferredWidth + 5f;
        m_PlayerNameText.rectTransform.sizeDelta = size;
        m_PlayerTextBg.sizeDelta = new Vector2(size.x + 40f, m_PlayerTextBg.sizeDelta.y);
      }
    }

    /// <summary>
    /// Same steps as ReduceChips, including the clamp at zero.
    /// </summary>
    internal void SubtractChips(long chips)
    {
      Debug.Log(mr.bed(1, "before reduce chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE);
        _curChipsCount -= chips;
        if(_curChipsCount < 0)
        {
          _curChipsCount = 0L;
        }
        PlayChipsJumpAnimation();
      }
      Debug.Log(mr.bed(2, "after reduce chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Either root may be unassigned; each is activated only if present.
    /// </summary>
    internal void Show()
    {
      if(m_PlayerRoot!= null)
      {
        m_PlayerRoot.SetActive(true);
      }
      if(m_PlayerRootV!= null)
      {
        m_PlayerRootV.SetActive(true);
      }
    }

    /// <summary>
    /// Same steps as AddChipsWithoutRefresh: the total changes but the text waits for a later
    /// refresh.
    /// </summary>
    internal void AddChipsDeferred(long chips)
    {
      Debug.Log(mr.bed(1, "before add chips count is " + chips + " total is " + _curChipsCount));
      if(chips > 0L)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CREDIT_WIN);
        _curChipsCount += chips;
      }
      Debug.Log(mr.bed(2, "after add chips count is " + chips + " total is " + _curChipsCount));
    }

    /// <summary>
    /// Same toggling as ShowChipsOrName.
    /// </summary>
    internal void SetChipsMode(bool isChips)
    {
      m_PlayerChipsImg.gameObject.SetActive(isChips);
      m_PlayerChipsImgV.gameObject.SetActive(isChips);
      m_PlayerChipsText.gameObject.SetActive(isChips);
      m_PlayerChipsTextV.gameObject.SetActive(isChips);
      m_PlayerNameText.gameObject.SetActive(!isChips);
      m_PlayerNameTextV.gameObject.SetActive(!isChips);
    }

    /// <summary>
    /// Same as Show.
    /// </summary>
    internal void ShowRoots()
    {
      if(m_PlayerRoot!= null)
      {
        m_PlayerRoot.SetActive(true);
      }
      if(m_PlayerRootV!= null)
      {
        m_PlayerRootV.SetActive(true);
      }
    }

    /// <summary>
    /// Same rule as CanAfford.
    /// </summary>
    internal bool HasEnoughChips(long chips)
    {
      if(chips >= 0L && chips <= _curChipsCount)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Same branching as RefreshChips.
    /// </summary>
    internal void UpdateChipsDisplay(bool isServerUpdate = false)
    {
      if(isServerUpdate)
      {
        PlayChipsJumpAnimation();
        return;
      }
      RefreshChipsTextImmediately();
    }

    /// <summary>
    /// Deactivates whichever roots are assigned. Tweens keep running while hidden.
    /// </summary>
    internal void Hide()
    {
      if(m_PlayerRoot!= null)
      {
        m_PlayerRoot.SetActive(false);
      }
      if(m_PlayerRootV!= null)
      {
        m_PlayerRootV.SetActive(false);
      }
    }

    /// <summary>
    /// Same as Hide.
    /// </summary>
    internal void HideRoots()
    {
      if(m_PlayerRoot!= null)
      {
        m_PlayerRoot.SetActive(false);
      }
      if(m_PlayerRootV!= null)
      {
        m_PlayerRootV.SetActive(false);
      }
    }

    /// <summary>
    /// Same lookup as SetHeadIcon. It is the variant SetPlayerInfo and InitPlayerInfo call with the
    /// stored icon string.
    /// </summary>
    internal void UpdateHeadIcon(string newValue)
    {
      int headIconIndex = 0;
      string value = newValue;
      if(value == null || value != null && value.Length == 0)
      {
        headIconIndex = 0;
      }
      else
      {
        headIconIndex = int.Parse(value);
      }
      var iconIndex = PageManager.baz(headIconIndex);
      if(iconIndex!=null && m_PlayerHeadImg!= null)
      {
        m_PlayerHeadImg.sprite = iconIndex;

        if(m_PlayerHeadImgV!= null)
        {
          m_PlayerHeadImgV.sprite = iconIndex;
        }
      }
    }
  }
}

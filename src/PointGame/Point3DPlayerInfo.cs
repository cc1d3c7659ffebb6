/*
 * Drives one seat of the 3D table: the chair number, name, chip text, head texture, black mask,
 * dealer mark and an invite or sit-down prompt for an empty seat. It stores the seat's member and
 * mode. SetPlayer and SetPlayerMode redraw from them, and each redraw starts from ResetView's
 * blank state. History and chair-status methods fill the same texts from other records. Countdowns
 * are forwarded to the head mask component. OnInfoClick sends a tap to a profile view, an invite
 * or the sit-down flow, depending on whether the seat is occupied and the current mode.
 */
using System.Text;
using UnityEngine;
namespace PointGame
{
  internal sealed class Point3DPlayerInfo : MonoBehaviour
  {
    [SerializeField]
    private Material m_HeadMaterial;
    [SerializeField]
    private TextMesh m_NameText;
    [SerializeField]
    private TextMesh m_ChipText;
    [SerializeField]
    private TextMesh m_ChairText;
    [SerializeField]
    private TextMesh m_SpecialForHistoryText;
    [SerializeField]
    private GameObject m_SitdownGo;
    [SerializeField]
    private GameObject m_InviteGo;

    [SerializeField]
    private GameObject m_HeadGo;
    [SerializeField]
    private GameObject m_DGo;
    [SerializeField]
    private GameObject m_HeadBlackMaskGo;
    [SerializeField]
    private GameObject m_ClickInUIRootGo;
    [SerializeField]
    private Point3DPlayerHeadMask m_HeadMaskScp;
    /// <summary>
    /// Seat index; Init sets it, and SetPlayer overwrites it with the member's chair. It stays -1
    /// until one of them runs.
    /// </summary>
    private int _chairId = -1;
    [SerializeField]
    private UIPointPlayerResult m_SpecialForHisResult;
    private enPlayerMode _playerMode;

    /// <summary>
    /// Null means the seat is empty, and the click and redraw paths branch on that.
    /// </summary>
    private ClientProto.RoomMember _playerInfo;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Puts the seat into an empty state with no countdown and no mask. The label is one-based, so
    /// chair 0 shows "1".
    /// </summary>
    internal void Init(int chairId)
    {
      _chairId = chairId;
      _playerInfo = null;
      ResetView();
      StopCountDown();
      ShowBlackMask(false);
      if (m_ChairText != null)
      {
        m_ChairText.text = (chairId + 1).ToString();
      }
      if (_playerMode == enPlayerMode.enPlayerMode_Game)
      {
        if (m_InviteGo != null)
        {
          m_InviteGo.SetActive(true);
        }
      }
      else if (_playerMode == enPlayerMode.enPlayerMode_Watch && m_SitdownGo != null)
      {
        m_SitdownGo.SetActive(true);
      }
    }

    /// <summary>
    /// Redraws with the stored member so that the change of mode also switches an empty seat's
    /// prompt.
    /// </summary>
    internal void SetPlayerMode(enPlayerMode mode)
    {
      _playerMode = mode;
      SetPlayer(_playerInfo);
    }

    /// <summary>
    /// An occupied seat shows its head, name and chips, and the black mask is shown while the
    /// member is not ready. An empty seat shows the invite prompt in Game mode and the sit-down
    /// prompt in every other mode.
    /// </summary>
    internal void SetPlayer(ClientProto.RoomMember info)
    {
      _playerInfo = info;
      ResetView();
      if (info != null)
      {
        _chairId = info.chair;
        if (m_HeadGo != null)
        {
          m_HeadGo.SetActive(true);
        }
        if (m_HeadMaterial != null)
        {
          m_HeadMaterial.mainTexture = GetTexByPlayerIcon(info.icon);
        }
        if (m_NameText != null)
        {
          m_NameText.text = info.name;
        }
        SetChip(info.jetton);
        ShowBlackMask(!info.bReady);
      }
      else
      {
        if (_playerMode == enPlayerMode.enPlayerMode_Game)
        {
          if (m_InviteGo != null)
          {
            m_InviteGo.SetActive(true);
          }
        }
        else if (_playerMode == enPlayerMode.enPlayerMode_Watch)
        {
          if (m_SitdownGo != null)
          {
            m_SitdownGo.SetActive(true);
          }
        }
        else if (m_SitdownGo != null)
        {
          m_SitdownGo.SetActive(true);
        }
        ShowBlackMask(false);
      }
    }

    /// <summary>
    /// Clearing goes through SetPlayerMode so that the empty-seat prompt for the current mode
    /// reappears.
    /// </summary>
    internal void ClearPlayer()
    {
      _playerInfo = null;
      SetPlayerMode(_playerMode);
    }

    /// <summary>
    /// A betState of 1 writes "FOLD". A record without bIsSet shows only the invite prompt and
    /// returns, so the name and chip texts keep ResetView's "-".
    /// </summary>
    internal void SetHistoryInfo(DominoProto.hisMemberInfo info)
    {
      ResetView();
      if (m_ChairText != null)
      {
        m_ChairText.text = (info.iChairId + 1).ToString();
      }
      if (info.betState == 1)
      {
        ShowBlackMask(true);
        if (m_SpecialForHistoryText != null)
        {
          m_SpecialForHistoryText.text = "FOLD";
        }
      }
      else if (m_SpecialForHistoryText != null)
      {
        m_SpecialForHistoryText.text = string.Empty;
      }
      ShowBlackMask(false);
      if (!info.bIsSet)
      {
        if (m_InviteGo != null)
        {
          m_InviteGo.SetActive(true);
        }
        return;
      }
      if (m_NameText != null)
      {
        m_NameText.text = info.name;
      }
      if (m_ChipText != null)
      {
        StringBuilder stringBuilder = new StringBuilder();
        // The chip text is the grouped win amount. A second line holds the localized fee template,
        // with {MONEY} replaced by the raw fee number, and it is added only when the fee is
        // positive.
        stringBuilder.Append(CoinFormat.Grouped(info.winJetton));
        if (info.feeJetton > 0L)
        {
          stringBuilder.Append("\n");
          stringBuilder.Append(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}", info.feeJetton.ToString()));
        }
        m_ChipText.text = stringBuilder.ToString();
      }
      if (m_HeadMaterial != null)
      {
        m_HeadMaterial.mainTexture = GetTexByPlayerIcon(info.icon);
      }
      if (m_HeadGo != null)
      {
        m_HeadGo.SetActive(true);
      }
      // The result panel with the hand's card type is shown only for a positive win.
      if (m_SpecialForHisResult != null && info.winJetton > 0L)
      {
        string cardsText = CardTypeJudgeLogic.GetCardShowTypeByCards(info.handCards);
        m_SpecialForHisResult.boaj(true, cardsText);
      }
    }

    internal void HideHistoryResult()
    {
      if (m_SpecialForHisResult != null)
      {
        m_SpecialForHisResult.boah();
      }
    }

    /// <summary>
    /// A null status is ignored. An unset chair shows "-" for name and chips and leaves the mask as
    /// it was, while a set chair masks a non-playing seat.
    /// </summary>
    internal void SetChairStatus(DominoProto.ChairStatus _info)
    {
      if (_info == null)
      {
        return;
      }
      if (m_NameText != null)
      {
        m_NameText.text = _info.bIsSet ? _info.playerNickName : "-";
      }
      if (m_ChipText != null)
      {
        m_ChipText.text = _info.bIsSet ? CoinFormat.Grouped(_info.totalJetton) : "-";
      }
      if (_info.bIsSet)
      {
        ShowBlackMask(!_info.isPlaying);
      }
    }

    internal void ShowBlackMask(bool _isShowBlackMask)
    {
      if (m_HeadBlackMaskGo != null)
      {
        m_HeadBlackMaskGo.SetActive(_isShowBlackMask);
      }
    }

    internal void SetChip(long chip)
    {
      if (m_ChipText != null)
      {
        m_ChipText.text = CoinFormat.Grouped(chip);
      }
    }

    /// <summary>
    /// Builds three lines: the grouped chip total, "+" with the grouped win, and the fee template
    /// with {MONEY} replaced by the grouped fee.
    /// </summary>
    internal void SetChipWithWinAndFee(long chip, long win, long fee)
    {
      if (m_ChipText != null)
      {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(CoinFormat.Grouped(chip));
        stringBuilder.Append("\n");
        stringBuilder.Append("+");
        stringBuilder.Append(CoinFormat.Grouped(win));
        stringBuilder.Append("\n");
        string feeText = CoinFormat.Grouped(fee);
        stringBuilder.Append(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_FEE).Replace("{MONEY}", feeText));
        m_ChipText.text = stringBuilder.ToString();
      }
    }

    /// <summary>
    /// The separate click target under the UI root is hidden and shown together with the seat.
    /// </summary>
    internal void Hide()
    {
      gameObject.SetActive(false);
      if (m_ClickInUIRootGo != null)
      {
        m_ClickInUIRootGo.SetActive(false);
      }
    }

    internal void Show()
    {
      gameObject.SetActive(true);
      if (m_ClickInUIRootGo != null)
      {
        m_ClickInUIRootGo.SetActive(true);
      }
    }

    internal void StartCountDown(int leftTime, int totalTime)
    {
      if (m_HeadMaskScp != null)
      {
        m_HeadMaskScp.StartCountDown(leftTime, totalTime);
      }
    }

    internal void StopCountDown()
    {
      if (m_HeadMaskScp != null)
      {
        m_HeadMaskScp.StopCountDown();
      }
    }

    internal void ShowDealerMark(bool isShow)
    {
      if (m_DGo != null)
      {
        m_DGo.SetActive(isShow);
      }
    }

    /// <summary>
    /// When no dealer mark is assigned, the result is Vector3.zero.
    /// </summary>
    internal Vector3 GetDealerMarkPosition()
    {
      if (m_DGo != null)
      {
        return m_DGo.transform.position;
      }
      return Vector3.zero;
    }

    /// <summary>
    /// An occupied seat opens the profile. An empty seat invites in Game mode and starts sitting
    /// down in any other mode.
    /// </summary>
    public void OnInfoClick()
    {
      if (_playerInfo != null)
      {
        ShowPlayerDetail();
      }
      else if (_playerMode == enPlayerMode.enPlayerMode_Game)
      {
        OnInviteClick();
      }
      else
      {
        OnSitDownClick();
      }
    }

    private void ShowPlayerDetail()
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
      // When the profile prefab's name equals PageManager.bau(), a spawned instance gets OnClose.
      // Otherwise every InfoDetailForPointGame under PageManager.bav() is updated with this seat's
      // member.
      if (Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab.name.Equals(PageManager.bau()))
      {
        GameObject pageGo = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
        if (pageGo != null)
        {
          InfoDetailForPointGame detail = pageGo.GetComponent<InfoDetailForPointGame>();
          if (detail != null)
          {
            detail.OnClose();
          }
        }
      }
      else
      {
        GameObject rootGo = PageManager.bav();
        if (rootGo != null)
        {
          InfoDetailForPointGame[] details = rootGo.GetComponentsInChildren<InfoDetailForPointGame>();
          if (details != null)
          {
            foreach (InfoDetailForPointGame detail in details)
            {
              if (detail != null)
              {
                detail.UpdateInfo(_playerInfo);
              }
            }
          }
        }
      }
    }

    private void OnInviteClick()
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
      Debug.Log("邀请好友");
    }

    private void OnSitDownClick()
    {
      ClientProto.SC_CMD_ROOM_ENTER_body enterInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
      // The minimum and maximum buy-in come from the room's fixRoomPrivate JSON. An account below
      // the minimum gets a warning and returns before the click sound plays.
      DominoProto.FixRoomTexasInfo roomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(enterInfo.roomInfo.fixRoomPrivate);
      if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < roomInfo.minGold)
      {
        RootForPointGame.GetInstance().ShowWarning(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
        return;
      }
      Debug.Log("坐下:" + _chairId);
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
      long coin = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
      GameObject pageGo = PageManager.bax(PageManager.bac(), false);
      if (pageGo != null)
      {
        UITakeCoinPage takeCoinPage = pageGo.GetComponent<UITakeCoinPage>();
        if (takeCoinPage != null)
        {
          // The take-coin page receives the account coin, the room's limits, the game id and this
          // chair index.
          takeCoinPage.OpenTakeCoinPage(coin, roomInfo.minGold, roomInfo.maxGold, enterInfo.gameid, RootForPointGame.GetInstance().boca(), 1, _chairId, true, 0L);
        }
      }
      // Writes the seat number parsed from the GameObject's name directly into the root's field.
      // If parsing fails, the out argument leaves that field at 0.
      if (int.TryParse(gameObject.name, out RootForPointGame.GetInstance().mCurSitNum))
      {
        print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
      }
    }

    private Texture GetTexByPlayerIcon(string icon)
    {
      return RootForPointGame.GetInstance().GetHeadTexture(icon);
    }

    /// <summary>
    /// Hides every prompt and the head and sets both texts to "-". Each redraw calls this first, so
    /// stale content from the previous state does not remain.
    /// </summary>
    private void ResetView()
    {
      if (m_InviteGo != null)
      {
        m_InviteGo.SetActive(false);
      }
      if (m_SitdownGo != null)
      {
        m_SitdownGo.SetActive(false);
      }
      if (m_HeadGo != null)
      {
        m_HeadGo.SetActive(false);
      }
      if (m_NameText != null)
      {
        m_NameText.text = "-";
      }
      if (m_ChipText != null)
      {
        m_ChipText.text = "-";
      }
    }
  }
}

using UnityEngine;
using UnityEngine.UI;
using JokerPokerProto;

/// <summary>
/// The Five Joker gamble page (prefab PageManager.vv in the mr.xk folder): after a win the player guesses red
/// (big) or black for the next card to double the amount, or keeps it (the root's Gamble, whose reply
/// closes the page). UIGame30Root opens it on the gamble start message and passes the guess results
/// on to it.
/// </summary>
public sealed class UIGame30Gamble : MonoBehaviour
{
    [SerializeField] private Text m_GambleAmountText;
    [SerializeField] private Text m_WinText;
    [SerializeField] private Image m_CardImage;
    [SerializeField] private Image[] m_HistoryImages;
    /// <summary>
    /// The 52 cards in the order of UIGame30Root's card sprites, then the card back at index 52.
    /// </summary>
    [SerializeField] private Sprite[] m_CardSprites;
    [SerializeField] private Button m_RedButton;
    [SerializeField] private Button m_BlackButton;
    [SerializeField] private Button m_CollectButton;

    private UIGame30Root.SeatRole _state = UIGame30Root.SeatRole.None;

    private void Awake()
    {
        if (m_RedButton != null)
        {
            m_RedButton.onClick.AddListener(OnRedClick);
        }
        if (m_BlackButton != null)
        {
            m_BlackButton.onClick.AddListener(OnBlackClick);
        }
        if (m_CollectButton != null)
        {
            m_CollectButton.onClick.AddListener(OnCollectClick);
        }
    }

    /// <summary>
    /// The gamble starts: the amount at stake, the card history and a face-down card.
    /// </summary>
    internal void RefreshUI(SC_SUBS_GAMBLE_SELECT_START obj, UIGame30Root.PlayerInfo player, UIGame30Root.SeatRole state)
    {
        _state = state;
        SetAmount(obj.GambleAmount, 0);
        SetHistory(obj.cardHistory);
        ShowCard(-1);
        SetButtons(player.canZhuanZhuanList.ToArray());
    }

    /// <summary>
    /// One guess answered: the drawn card, the new amounts and history; the balance goes back to
    /// the root. When no further guess is possible the page closes.
    /// </summary>
    internal void ShowSelectResult(SC_SUBS_GAMBLE_SELECT obj)
    {
        ShowCard(obj.cardValue);
        SetAmount(obj.GambleAmount, obj.curWin);
        SetHistory(obj.cardHistory);
        UIGame30Root.GetInstance().DoGambleRelust(obj.allPacketJetton);
        if (!obj.bPlayNext)
        {
            SetButtons(new int[] { -1 });
            PageManager.bas(PageManager.vv);
            return;
        }
        SetButtons(obj.gambleButton);
    }

    /// <summary>
    /// Restores a gamble in progress after a reconnect from the table's scene info (Gamble_Scene).
    /// </summary>
    internal void SetWinScoreAndMoney(string sceneInfo, UIGame30Root.PlayerInfo player)
    {
        Gamble_Scene scene = JsonUtility.FromJson<Gamble_Scene>(sceneInfo);
        _state = UIGame30Root.SeatRole.mePlayer;
        SetAmount(scene.GambleAmount, 0);
        SetHistory(scene.cardColorHistory);
        ShowCard(-1);
        SetButtons(scene.gambleButton);
    }

    private void SetAmount(long gambleAmount, long win)
    {
        if (m_GambleAmountText != null)
        {
            m_GambleAmountText.text = CoinFormat.Grouped(gambleAmount);
        }
        if (m_WinText != null)
        {
            m_WinText.text = CoinFormat.Grouped(win);
        }
    }

    /// <summary>
    /// The newest card first; slots without a card are hidden.
    /// </summary>
    private void SetHistory(int[] cardHistory)
    {
        if (m_HistoryImages == null)
        {
            return;
        }
        for (int i = 0; i < m_HistoryImages.Length; i++)
        {
            bool has = cardHistory != null && i < cardHistory.Length;
            m_HistoryImages[i].gameObject.SetActive(has);
            if (has)
            {
                m_HistoryImages[i].sprite = CardSprite(cardHistory[cardHistory.Length - 1 - i]);
            }
        }
    }

    /// <summary>
    /// A card value below 1 shows the card back.
    /// </summary>
    private void ShowCard(int cardValue)
    {
        if (m_CardImage != null)
        {
            m_CardImage.sprite = CardSprite(cardValue);
        }
    }

    private Sprite CardSprite(int cardValue)
    {
        int index = cardValue < 1 ? 52 : cardValue / 16 * 13 + cardValue % 16 - 1;
        return m_CardSprites[Mathf.Clamp(index, 0, m_CardSprites.Length - 1)];
    }

    /// <summary>
    /// Guessing and keeping are open to the seated player only, and not when the server marks it
    /// closed with -1.
    /// </summary>
    private void SetButtons(int[] gambleButton)
    {
        bool canGuess = _state == UIGame30Root.SeatRole.mePlayer && (gambleButton == null || gambleButton.Length == 0 || gambleButton[0] != -1);
        if (m_RedButton != null)
        {
            m_RedButton.interactable = canGuess;
        }
        if (m_BlackButton != null)
        {
            m_BlackButton.interactable = canGuess;
        }
        if (m_CollectButton != null)
        {
            m_CollectButton.interactable = canGuess;
        }
    }

    private void OnRedClick()
    {
        SendGuess(true);
    }

    private void OnBlackClick()
    {
        SendGuess(false);
    }

    /// <summary>
    /// Keeps the amount: the root leaves the gamble (sub-command 14), and its reply closes the page.
    /// </summary>
    private void OnCollectClick()
    {
        SetButtons(new int[] { -1 });
        UIGame30Root.GetInstance().Gamble();
    }

    /// <summary>
    /// Sends the guess (sub-command 13, answered by SC_SUBS_GAMBLE_SELECT); the buttons stay locked
    /// until the answer arrives.
    /// </summary>
    private void SendGuess(bool isBig)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        SetButtons(new int[] { -1 });
        CS_SUBS_GAMBLE_SELECT select = new CS_SUBS_GAMBLE_SELECT();
        select.IsBig = isBig;
        select.gambleBetType = 1;
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 13, JsonUtility.ToJson(select));
    }
}

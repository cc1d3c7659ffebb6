/*
 * Shows a player's game history for one room. OpenHistoryPage hides both panels, subscribes to
 * event 11 and sends a query with the game and room ids. HandleQueryHistoryEvent parses the reply
 * into historyItemsLst, labels the left buttons and shows the first record in the right panel.
 * Clicking a left button highlights it and fills the right panel through SetHistoryItem.
 * historyItemsLst is the state shared by all of these steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
	public class UIGame6HistoryPage : MonoBehaviour
	{
		[SerializeField] private Button mCloseButton;
		[SerializeField] private Button mMaskButton;

		[SerializeField] private Button[] mLeftButtonArray;
		[SerializeField] private GameObject mItemButtonObj;

		[SerializeField] private GameObject mLeftRootObj;
		[SerializeField] private GameObject mRightRootObj;

		[SerializeField] private RectTransform mContenRect;

		[SerializeField] private Image[] mCardImage;
		[SerializeField] private Text mPlayerText;
		[SerializeField] private Text mTypeText;
		[SerializeField] private Text mBetText;
		[SerializeField] private Text mScoreText;
		[SerializeField] private Text mDateText;
		[SerializeField] private Text mHistoryIdText;
		[SerializeField] private Text mPeriodeText;

		/// <summary>
		/// One displayed record: Card holds the hand in display order, and KeyCard lists the cards
		/// drawn in full colour.
		/// </summary>
		public struct HistoryItem
		{
			public int Periode;
			public string PlayerName;
			public string Tipe;
			public long Bet;
			public long Score;
			public string Date;
			public int[] Card;
			public int[] KeyCard;
		}
		private List<HistoryItem> historyItemsLst;

		/// <summary>
		/// Binary search over an array sorted ascending, returning the index of b or -1. For a =
		/// {3,7,9} and b = 8: mid 1 gives 7 &lt; 8, so left = 2; mid 2 gives 9 &gt; 8, so right =
		/// 1; the loop ends and -1 is returned. An empty array returns -1 at once.
		/// </summary>
		private int SelectIndex(int[] a, int b)
		{
			int left = 0;
			int right = a.Length - 1;
			int mid = a.Length / 2;
			while (left <= right)
			{
				mid = (left + right) / 2;
				if (a[mid] < b)
				{
					left = mid + 1; // the value is in the right half
				}
				else if (a[mid] > b)
				{
					right = mid - 1; // the value is in the left half
				}
				else if (a[mid] == b)
				{
					return mid;
				}
			}
			return -1;
		}

		private void AddButtonListener()
		{
			mCloseButton.onClick.AddListener(HandleCloseEvent);
			mMaskButton.onClick.AddListener(HandleCloseEvent);

			for (int j = 0; j < mLeftButtonArray.Length; j++)
			{
				int index = j;
				// Button i always shows historyItemsLst[i].
				mLeftButtonArray[index].onClick.AddListener(() => { HandleHitstoryItemShowEvent(index); });
			}
		}

		private void RemoveButtonListener()
		{
			mCloseButton.onClick.RemoveListener(HandleCloseEvent);
			mCloseButton = null;

			mMaskButton.onClick.RemoveListener(HandleCloseEvent);
			mMaskButton = null;

			for (int j = 0; j < mLeftButtonArray.Length; j++)
			{
				int index = j;
				// RemoveAllListeners is used because the lambdas added earlier can't be removed by
				// reference.
				mLeftButtonArray[index].onClick.RemoveAllListeners();
				mLeftButtonArray[index] = null;
			}
			mLeftButtonArray = null;
		}

        public void OpenHistoryPage(int a, int b)
        {
            mLeftRootObj.SetActive(false);
            mRightRootObj.SetActive(false);
            // The room number is zero-padded to three digits (5 becomes "005"). It is overwritten
            // with the room id from the reply once that arrives.
            mHistoryIdText.text = b.ToString().PadLeft(3, '0');
            // Unsubscribing first keeps repeated opens from registering the handler twice.
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, HandleQueryHistoryEvent);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, HandleQueryHistoryEvent);
            ClientProto.CS_CMD_QUERY_GAMEHISTORY_POKER7 a1 = new ClientProto.CS_CMD_QUERY_GAMEHISTORY_POKER7();
            a1.cmd = ClientProto.CommandId.CMD_QUERY_GAMEHISTORY_POKER7;
            a1.gameid = a.ToString();
            a1.roomid = b;
            string json = JsonUtility.ToJson(a1);
            NetWorkManager.Send(json, false);
        }

		private void SetHistoryItem(HistoryItem a)
		{
			// mPeriodeText is optional; Unity's bool conversion skips it when it is unassigned or
			// destroyed.
			if (mPeriodeText)
			{
				mPeriodeText.text = UIGame6Config.GetPeriodeStr(a.Periode);
			}
			mPlayerText.text = a.PlayerName;
			mBetText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_BET) + CoinFormat.Grouped(a.Bet);
			mScoreText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_SCORE) + CoinFormat.Grouped(a.Score);
			mDateText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_DATE) + a.Date;
			// The name label is resized to its text's preferred width so its box fits the name.
			mPlayerText.GetComponent<RectTransform>().sizeDelta = new Vector2(mPlayerText.preferredWidth, mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
			// The seven listed types show as plain text; any other type is wrapped in a red
			// rich-text colour tag.
			if (a.Tipe.CompareTo("m4K") != 0 &&
				a.Tipe.CompareTo("m4Kf") != 0 &&
				a.Tipe.CompareTo("4K") != 0 &&
				a.Tipe.CompareTo("4Kf") != 0 &&
				a.Tipe.CompareTo("FUL") != 0 &&
				a.Tipe.CompareTo("JP4K") != 0 &&
				a.Tipe.CompareTo("JP4Kf") != 0
				)
			{
				mTypeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_TIPE) + "<color=#FF0000FF>" + a.Tipe + "</color>";
			}
			else
			{
				mTypeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_TIPE) + a.Tipe;
			}
			// KeyCard is sorted in place because SelectIndex needs ascending order. Since arrays
			// are references, this also reorders the stored item's array.
			System.Array.Sort(a.KeyCard);
			if (a.Card != null)
			{
				for (int i = 0; i < mCardImage.Length; i++)
				{
					// Image slots beyond the hand's length are hidden, and cards beyond the number
					// of images are not shown.
					if (i < a.Card.Length)
					{
						mCardImage[i].gameObject.SetActive(true);
						mCardImage[i].sprite = UIGame6Root.GetPokerSprite(a.Card[i]);
						// For Card {2,5,9} and KeyCard {9,2}, sorting gives {2,9}, so 2 and 9 are
						// drawn white and 5 gray.
						mCardImage[i].color = (SelectIndex(a.KeyCard, a.Card[i]) == -1) ? Color.gray : Color.white;
					}
					else
					{
						mCardImage[i].gameObject.SetActive(false);
					}
				}
			}
			else
			{
				for (int j = 0; j < mCardImage.Length; j++)
				{
					mCardImage[j].gameObject.SetActive(false);
				}
			}
		}

		private void HandleCloseEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFX7poker.SevenPoker_CLOSE);

            PageManager.bas(UIGame6Config.S_GAME6_HISTORYPAGE);
		}

		// Start is called before the first frame update
		private void Start()
		{
			AddButtonListener();
		}

		private void CreateItemButton()
		{
			if (historyItemsLst != null || historyItemsLst.Count > 0)
			{
				for (int i = 0; i < mLeftButtonArray.Length; i++)
				{
					if (i < historyItemsLst.Count)
					{
						mLeftButtonArray[i].gameObject.SetActive(true);
						mLeftButtonArray[i].GetComponentInChildren<Text>().text = historyItemsLst[i].Tipe;
					}
					else
					{
						mLeftButtonArray[i].gameObject.SetActive(false);
					}
				}
				// Content height is row height times the larger of the count and 10. With 30-unit
				// rows, 14 items give 420 and 6 items give 300. The y position is then set to
				// minus half that height.
				if (historyItemsLst.Count > 10)
				{
					mContenRect.sizeDelta = new Vector2(mContenRect.sizeDelta.x, mLeftButtonArray[0].GetComponent<RectTransform>().sizeDelta.y * historyItemsLst.Count);
					mContenRect.anchoredPosition = new Vector2(0, -(mContenRect.sizeDelta.y / 2));
				}
				else
				{
					mContenRect.sizeDelta = new Vector2(mContenRect.sizeDelta.x, mLeftButtonArray[0].GetComponent<RectTransform>().sizeDelta.y * 10);
					mContenRect.anchoredPosition = new Vector2(0, -(mContenRect.sizeDelta.y / 2));
				}
			}
		}

		/// <summary>
		/// Handles the server reply: b is the history event LobbyManager fires for it, its records
		/// in the order of the reply.
		/// </summary>
		private void HandleQueryHistoryEvent(int a, object b)
		{
			PageManager.bas(PageManager.sn);
			// b must be a GameHistoryEvent, or the cast throws.
			ClientProto.SC_CMD_QUERY_GAMEHISTORY_POKER7 c = new ClientProto.SC_CMD_QUERY_GAMEHISTORY_POKER7 { history = ((GameHistoryEvent)b).gameHistory };
			// The list is replaced before the null check, so a null history leaves it empty and
			// later clicks return early.
			historyItemsLst = new List<HistoryItem>();
			if (c.history is null)
			{
				Debug.LogError("empty history");
				return;
			}
			int roomID = 0;
			// Records are walked from last to first, so historyItemsLst[0], shown first, is the
			// reply's last record.
			for (int i = c.history.Count - 1; i >= 0; i--)
			{
				Poker7Proto.GameHistory d = JsonUtility.FromJson<Poker7Proto.GameHistory>(c.history[i]);
				// After the loop, roomID holds the room of the reply's first record.
				roomID = d.roomId;
				// Date treats d.time as seconds after the 1970 epoch, adds seven hours and formats
				// it as day-month-year and hours:minutes.
				historyItemsLst.Add(
				new HistoryItem
				{
					Periode = d.uniqueId,
					Tipe = d.tipe,
					PlayerName = d.name,
					Bet = d.bet,
					Score = d.score,
					Card = d.cardList,
					KeyCard = d.ShowKeyCard,
					Date = new System.DateTime(1970, 1, 1).AddSeconds(d.time).AddHours(7).ToString("dd-MM-yyyy    HH:mm")
				});
			}

			// With no records, both panels stay hidden.
			if (historyItemsLst.Count == 0)
			{
				return;
			}

			mHistoryIdText.text = roomID.ToString().PadLeft(3, '0');
			CreateItemButton();
			HandleHitstoryItemShowEvent(0);
			mLeftRootObj.SetActive(true);
			mRightRootObj.SetActive(true);
		}

		private void OnDestroy()
		{
			RemoveButtonListener();
			mMaskButton = null;
			mHistoryIdText = null;
			mCardImage = null;
			mItemButtonObj = null;
			mLeftRootObj = null;
			mRightRootObj = null;
			mPlayerText = null;
			mTypeText = null;
			mBetText = null;
			mScoreText = null;
			mDateText = null;
			mPeriodeText = null;
			// GetInstanceWithoutCreate keeps teardown from creating the notifier just to
			// unsubscribe.
			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
			{
				Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, HandleQueryHistoryEvent);
			}
		}

		private void HandleHitstoryItemShowEvent(int a)
		{
			if (historyItemsLst.Count == 0)
			{
				return;
			}
			// Only button a shows its first child's Image, which acts as its highlight.
			for (int i = 0; i < mLeftButtonArray.Length; i++)
			{
				if (i == a)
				{
					mLeftButtonArray[i].transform.GetChild(0).GetComponent<Image>().enabled = true;
				}
				else
				{
					mLeftButtonArray[i].transform.GetChild(0).GetComponent<Image>().enabled = false;
				}
			}
			SetHistoryItem(historyItemsLst[Mathf.Clamp(a, 0, historyItemsLst.Count)]);
		}
	}
}

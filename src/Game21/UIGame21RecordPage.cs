/*
 * Shows the details of one history record in two parallel layouts, the Horizontal fields and the
 * Vertical ones, which are always filled side by side. Init or Open clears both layouts,
 * subscribes OnGlobalEvent to the global notifier and sends a query built from the room id and
 * unique string. When the matching BirdsPartyEvent reply arrives, ShowRecord fills the header
 * texts, then ShowBaseGame and ShowFreeGames turn each game graph JSON into a row cloned from the
 * template prefabs through AddGameGraph and CreateDataItem. A few frames later Update resizes the
 * scroll content of whichever layout the whirl control reports as current.
 */
using System;
using BirdsPartyProto;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
	internal sealed class UIGame21RecordPage : MonoBehaviour
	{
		[SerializeField]
		private UIWhirlScp m_WhirlScp;

		[Header("Horizontal")]
		[SerializeField]
		private Button m_CloseButton;

		[SerializeField]
		private Text m_UniqueIdText;

		[SerializeField]
		private Text m_GameIdText;

		[SerializeField]
		private Text m_PlayerNameText;

		[SerializeField]
		private Text m_EndBalanceText;

		[SerializeField]
		private Text m_TotalBetText;

		[SerializeField]
		private Text m_WinScoreText;

		[SerializeField]
		private Text m_TimeText;

		[SerializeField]
		private GameObject m_DataItemPrefabGo;

		[SerializeField]
		private RectTransform m_ScrollContent;

		[Header("Vertical")]
		[SerializeField]
		private Button m_CloseButtonV;

		[SerializeField]
		private Text m_UniqueIdTextV;

		[SerializeField]
		private Text m_GameIdTextV;

		[SerializeField]
		private Text m_PlayerNameTextV;

		[SerializeField]
		private Text m_EndBalanceTextV;

		[SerializeField]
		private Text m_TotalBetTextV;

		[SerializeField]
		private Text m_WinScoreTextV;

		[SerializeField]
		private Text m_TimeTextV;

		[SerializeField]
		private GameObject m_DataItemPrefabGoV;

		[SerializeField]
		private RectTransform m_ScrollContentV;

		[Header("Resource")]
		[SerializeField]
		private Sprite[] m_SpriteRes;

		/// <summary>
		/// -1 means no resize is pending; any other value is a frame number, and Update resizes the
		/// scroll content on the first frame after it, then resets this to -1.
		/// </summary>
		private int _updateContentSizeDetalFrame = -1;

		/// <summary>
		/// Empties both layouts so a new record never mixes with the last one; the templates are
		/// hidden so only cloned rows show.
		/// </summary>
		private void ClearTexts()
		{
			m_UniqueIdText.text = string.Empty;
			m_GameIdText.text = string.Empty;
			m_PlayerNameText.text = string.Empty;
			m_EndBalanceText.text = string.Empty;
			m_TotalBetText.text = string.Empty;
			m_WinScoreText.text = string.Empty;
			m_TimeText.text = string.Empty;
			m_UniqueIdTextV.text = string.Empty;
			m_GameIdTextV.text = string.Empty;
			m_PlayerNameTextV.text = string.Empty;
			m_EndBalanceTextV.text = string.Empty;
			m_TotalBetTextV.text = string.Empty;
			m_WinScoreTextV.text = string.Empty;
			m_TimeTextV.text = string.Empty;
			m_DataItemPrefabGo.SetActive(false);
			m_DataItemPrefabGoV.SetActive(false);
			// Rows of an earlier record go; only the templates stay.
			foreach (GameObject template in new GameObject[] { m_DataItemPrefabGo, m_DataItemPrefabGoV })
			{
				for (int i = template.transform.parent.childCount - 1; i >= 0; i--)
				{
					if (template.transform.parent.GetChild(i).gameObject != template)
					{
						// Destroy takes effect at the end of the frame, so the removed rows still
						// count as children until then.
						UnityEngine.Object.Destroy(template.transform.parent.GetChild(i).gameObject);
					}
				}
			}
		}

		/// <summary>
		/// Does the same steps as Open: wire the close buttons, clear the page, listen for the
		/// reply, then send the query.
		/// </summary>
		internal void Init(string roomId, string unique)
		{
			if (m_CloseButton != null)
			{
				m_CloseButton.onClick.RemoveListener(OnCloseButtonClicked);
				m_CloseButton.onClick.AddListener(OnCloseButtonClicked);
			}
			if (m_CloseButtonV != null)
			{
				m_CloseButtonV.onClick.RemoveListener(OnCloseButtonClicked);
				m_CloseButtonV.onClick.AddListener(OnCloseButtonClicked);
			}
			ClearTexts();
			// Listening starts before the request is sent so the reply cannot be missed. Init and
			// Open drop the page's earlier listener and close handler before adding them, so the
			// page holds one of each, which OnDestroy removes.
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, new SlotEventHandler(OnGlobalEvent)).Subscribe(9, new SlotEventHandler(OnGlobalEvent));
			// The inner query is serialized to a JSON string first and then carried as the subMsg
			// string of the outer message, so the server receives it encoded inside the outer
			// JSON.
			CS_SUBS_QUERY_ROOM_HISTROY_DETAIL cS_SUBS_QUERY_ROOM_HISTROY_DETAIL = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
			{
				cmd = 17,
				body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
			};
			// If parsing fails, TryParse leaves the field at 0 and the request is still sent with
			// that value.
			int.TryParse(roomId, out cS_SUBS_QUERY_ROOM_HISTROY_DETAIL.body.roomId);
			long.TryParse(unique, out cS_SUBS_QUERY_ROOM_HISTROY_DETAIL.body.periode);
			string subMsg = JsonUtility.ToJson(cS_SUBS_QUERY_ROOM_HISTROY_DETAIL);
			CS_CMD_SINGLG_GAME_GLOBAL_MSG cS_CMD_SINGLG_GAME_GLOBAL_MSG = new CS_CMD_SINGLG_GAME_GLOBAL_MSG
			{
				cmd = 302,
				body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
				{
					gameId = "21",
					subMsgId = 17,
					subMsg = subMsg
				}
			};
			string jsonStr = JsonUtility.ToJson(cS_CMD_SINGLG_GAME_GLOBAL_MSG);
			NetWorkManager.Send(jsonStr, false);
		}

		/// <summary>
		/// An empty or null string adds no row; myTotalWin arrives as the number of free game
		/// graphs and only affects the extra line in AddGameGraph.
		/// </summary>
		private void ShowBaseGame(string jsonStr, int myTotalWin)
		{
			if (!string.IsNullOrEmpty(jsonStr))
			{
				string arg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASE_GAME_TITLE);
				string arg2 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_WIN);
				AddGameGraph(jsonStr, arg, arg2, myTotalWin);
			}
		}

		private void OnGlobalEvent(int eventId, object data)
		{
			// Only BirdsPartyEvent payloads are handled; a null data would throw here.
			if (data.GetType() != typeof(BirdsPartyEvent))
			{
				return;
			}
			BirdsPartyEvent fo = (BirdsPartyEvent)data;
			// 17 is the same sub message id the query is sent with, so only that reply fills the
			// page.
			if (fo.subCmd == 17)
			{
				ShowRecord(fo.historyDetail.body.periode, fo.historyDetail.body.recode, fo.historyDetail.body.roomId);
			}
		}

		/// <summary>
		/// Each free game gets its own row titled with its position and the total, so the second of
		/// three formats the title with 2 and 3; fgWin is 0 here, so these rows never get the extra
		/// free game line.
		/// </summary>
		private void ShowFreeGames(string[] gameGraphs)
		{
			if (gameGraphs != null && gameGraphs.Length != 0)
			{
				string arg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_WIN);
				for (int i = 0; i < gameGraphs.Length; i++)
				{
					string arg2 = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_TITLE), i + 1, gameGraphs.Length);
					AddGameGraph(gameGraphs[i], arg2, arg, 0);
				}
			}
		}

		/// <summary>
		/// Same steps as Init; either entry point can be called again for another record, since
		/// both clear the page first.
		/// </summary>
		internal void Open(string roomId, string unique)
		{
			if (m_CloseButton != null)
			{
				m_CloseButton.onClick.RemoveListener(OnCloseButtonClicked);
				m_CloseButton.onClick.AddListener(OnCloseButtonClicked);
			}
			if (m_CloseButtonV != null)
			{
				m_CloseButtonV.onClick.RemoveListener(OnCloseButtonClicked);
				m_CloseButtonV.onClick.AddListener(OnCloseButtonClicked);
			}
			ClearTexts();
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, new SlotEventHandler(OnGlobalEvent)).Subscribe(9, new SlotEventHandler(OnGlobalEvent));
			CS_SUBS_QUERY_ROOM_HISTROY_DETAIL cS_SUBS_QUERY_ROOM_HISTROY_DETAIL = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
			{
				cmd = 17,
				body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body()
			};
			int.TryParse(roomId, out cS_SUBS_QUERY_ROOM_HISTROY_DETAIL.body.roomId);
			long.TryParse(unique, out cS_SUBS_QUERY_ROOM_HISTROY_DETAIL.body.periode);
			string subMsg = JsonUtility.ToJson(cS_SUBS_QUERY_ROOM_HISTROY_DETAIL);
			CS_CMD_SINGLG_GAME_GLOBAL_MSG cS_CMD_SINGLG_GAME_GLOBAL_MSG = new CS_CMD_SINGLG_GAME_GLOBAL_MSG
			{
				cmd = 302,
				body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
				{
					gameId = "21",
					subMsgId = 17,
					subMsg = subMsg
				}
			};
			string jsonStr = JsonUtility.ToJson(cS_CMD_SINGLG_GAME_GLOBAL_MSG);
			NetWorkManager.Send(jsonStr, false);
		}

		/// <summary>
		/// Builds one row's texts, sprites and counts from a game graph JSON and adds that row to
		/// both layouts; JSON that parses to null adds nothing.
		/// </summary>
		private void AddGameGraph(string jsonStr, string indexStr, string winStr, int fgWin)
		{
			BirdsPartyProto.GameGraphEx gameGraphEx = JsonUtility.FromJson<BirdsPartyProto.GameGraphEx>(jsonStr);
			if (gameGraphEx == null)
			{
				return;
			}
			string[] changeText;
			Sprite[] changeSprite;
			int[] fgCounts;
			if (gameGraphEx.isWin)
			{
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				list.Add(string.Format(winStr, gameGraphEx.totalScore));
				changeText = list.ToArray();
				// For a win, element 1 of each winInfo entry's da array picks the sprite and
				// element 2 goes into fgCounts, so both arrays have one slot per winInfo entry.
				changeSprite = new Sprite[gameGraphEx.winInfo.Length];
				fgCounts = new int[gameGraphEx.winInfo.Length];
				for (int i = 0; i < gameGraphEx.winInfo.Length; i++)
				{
					changeSprite[i] = GetSprite(gameGraphEx.winInfo[i].da[1]);
					fgCounts[i] = gameGraphEx.winInfo[i].da[2];
				}
			}
			else
			{
				fgCounts = new int[0];
				// For a loss the raw JSON text is read instead of a parsed field: the piece
				// between "detail" and the first "]]" is kept.
				string[] array = jsonStr.Split(new string[2]
				{
					"detail",
					"]]"
				}, StringSplitOptions.RemoveEmptyEntries);
				string text = array[1];
				// Brackets, commas and the quote-colon are stripped so only digits remain; for a
				// piece such as ":[[1,2],[3,4 the result is 1234, which gives four sprites for the
				// values 1, 2, 3 and 4.
				text = text.Replace("[", string.Empty).Replace("]", string.Empty).Replace(",", string.Empty)
					.Replace("\":", string.Empty);
				changeSprite = new Sprite[text.Length];
				for (int j = 0; j < text.Length; j++)
				{
					// Each remaining character becomes one sprite, subtracting 48 turns the
					// character '3' into 3, so values are read one digit at a time.
					changeSprite[j] = GetSprite(text[j] - 48);
				}
				System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();
				list2.Add(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME21_RECORD_BOTTXT_3));
				changeText = list2.ToArray();
			}
			// The extra line is added only when a positive fgWin is passed, which ShowBaseGame
			// does when there is at least one free game graph, and when the graph's bF flag is
			// set.
			if (fgWin > 0 && gameGraphEx.bF)
			{
				System.Collections.Generic.List<string> list3 = new System.Collections.Generic.List<string>();
				list3.AddRange(changeText);
				list3.Add(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME21_RECORD_BOTTXT_2), fgWin, gameGraphEx.freeGameOverride));
				changeText = list3.ToArray();
			}
			CreateDataItem(m_DataItemPrefabGo, gameGraphEx.isWin, indexStr, changeText, changeSprite, fgCounts);
			CreateDataItem(m_DataItemPrefabGoV, gameGraphEx.isWin, indexStr, changeText, changeSprite, fgCounts);
		}

		private void Start()
		{
			if (m_WhirlScp != null)
			{
				m_WhirlScp.onWhirlChange += OnWhirlStateChanged;
			}
		}

		/// <summary>
		/// Switching layout schedules a resize because the newly shown scroll content may not match
		/// its rows yet.
		/// </summary>
		private void OnWhirlStateChanged(UIWhirlScp.EN_WhirlForward state)
		{
			_updateContentSizeDetalFrame = Time.frameCount + 2;
		}

		/// <summary>
		/// Value 1 maps to the first sprite; 0, negative values and values past the array all fall
		/// back to the first sprite as well.
		/// </summary>
		private Sprite GetSprite(int resIndex)
		{
			resIndex--;
			if (0 <= resIndex && resIndex < m_SpriteRes.Length)
			{
				return m_SpriteRes[resIndex];
			}
			return m_SpriteRes[0];
		}

		private void OnCloseButtonClicked()
		{
			PageManager.bas(PageManager.vq);
		}

		/// <summary>
		/// Every text is set in both layouts, and each one is skipped if it is not assigned; a null
		/// record leaves the cleared page as it is.
		/// </summary>
		private void ShowRecord(long uniqueId, BirdsPartyProto.GameRecord record, int endBalance)
		{
			if (record != null)
			{
				if (m_UniqueIdText != null)
				{
					m_UniqueIdText.text = uniqueId.ToString();
				}
				if (m_UniqueIdTextV != null)
				{
					m_UniqueIdTextV.text = uniqueId.ToString();
				}
				string text = mr.bee(record.gi);
				if (m_GameIdText != null)
				{
					m_GameIdText.text = text;
				}
				if (m_GameIdTextV != null)
				{
					m_GameIdTextV.text = text;
				}
				if (m_PlayerNameText != null)
				{
					m_PlayerNameText.text = record.pe;
				}
				if (m_PlayerNameTextV != null)
				{
					m_PlayerNameTextV.text = record.pe;
				}
				if (m_EndBalanceText != null)
				{
					m_EndBalanceText.text = endBalance.ToString();
				}
				if (m_EndBalanceTextV != null)
				{
					m_EndBalanceTextV.text = endBalance.ToString();
				}
				// Win and bet are both divided by 100 before being shown with the " coin" suffix;
				// only the win goes through CoinFormat.Grouped.
				text = CoinFormat.Grouped(record.we / 100) + " coin";
				if (m_WinScoreText != null)
				{
					m_WinScoreText.text = text;
				}
				if (m_WinScoreTextV != null)
				{
					m_WinScoreTextV.text = text;
				}
				// tp is counted from the Unix epoch in UTC and then converted, so it is displayed in
				// the device's time zone.
				text = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(record.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
				if (m_TimeText != null)
				{
					m_TimeText.text = text;
				}
				if (m_TimeTextV != null)
				{
					m_TimeTextV.text = text;
				}
				text = (record.bet / 100) + " coin";
				if (m_TotalBetText != null)
				{
					m_TotalBetText.text = text;
				}
				if (m_TotalBetTextV != null)
				{
					m_TotalBetTextV.text = text;
				}
				// The base game row is added before the free game rows, so it appears first in
				// both scroll lists.
				ShowBaseGame(record.be, record.ft.Length);
				ShowFreeGames(record.ft);
				// The resize is put off by frames so the new rows exist and the destroyed ones are
				// gone before the heights are summed.
				_updateContentSizeDetalFrame = Time.frameCount + 2;
			}
		}

		private void OnDestroy()
		{
			if (m_CloseButton != null)
			{
				m_CloseButton.onClick.RemoveListener(OnCloseButtonClicked);
			}
			if (m_CloseButtonV != null)
			{
				m_CloseButtonV.onClick.RemoveListener(OnCloseButtonClicked);
			}
			// Checks that the notifier exists before unsubscribing, so destroying the page does
			// not need it to be created.
			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
			{
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, new SlotEventHandler(OnGlobalEvent));
			}
		}

		private void Update()
		{
			// Only the layout the whirl control reports as current is resized; the other is
			// measured after the next layout switch, through OnWhirlStateChanged.
			if (_updateContentSizeDetalFrame != -1 && _updateContentSizeDetalFrame < Time.frameCount)
			{
				if (m_WhirlScp.GetWhirlForward() == UIWhirlScp.EN_WhirlForward.Horizontal)
				{
					if (m_ScrollContent != null)
					{
						// The content height is set to the sum of its children's heights, while
						// its width is kept as it was.
						Vector2 sizeDelta = m_ScrollContent.sizeDelta;
						sizeDelta.y = 0f;
						for (int i = 0; i < m_ScrollContent.childCount; i++)
						{
							sizeDelta.y += ((RectTransform)m_ScrollContent.GetChild(i).transform).sizeDelta.y;
						}
						m_ScrollContent.sizeDelta = sizeDelta;
					}
				}
				else if (m_ScrollContentV != null)
				{
					Vector2 sizeDelta2 = m_ScrollContentV.sizeDelta;
					sizeDelta2.y = 0f;
					for (int j = 0; j < m_ScrollContentV.childCount; j++)
					{
						sizeDelta2.y += ((RectTransform)m_ScrollContentV.GetChild(j).transform).sizeDelta.y;
					}
					m_ScrollContentV.sizeDelta = sizeDelta2;
				}
				_updateContentSizeDetalFrame = -1;
			}
		}

		/// <summary>
		/// Clones the template under the same parent, so the row joins that layout's scroll
		/// content.
		/// </summary>
		private void CreateDataItem(GameObject baseObj, bool isWin, string indexStr, string[] changeText, Sprite[] changeSprite, int[] fgCounts)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(baseObj, baseObj.transform.parent);
			try
			{
				gameObject.gameObject.SetActive(value: true);
				UIGame21RecordPageItem component = gameObject.GetComponent<UIGame21RecordPageItem>();
				if (isWin)
				{
					component.ShowWinRound(indexStr, changeText, changeSprite, fgCounts);
				}
				else
				{
					component.ShowLoseRound(indexStr, changeText, changeSprite);
				}
			}
			catch (Exception ex)
			{
				Debug.Log("Create child error. " + ex.Message);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}

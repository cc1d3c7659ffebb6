/*
 * Drives one row of a room list. The parameterless Init wires the join and history buttons, which
 * OnDestroy unhooks. Init(gameID, room) fills the room number, the name, four totals (royal, 5K,
 * STR, 4K) and a history line from a UIRoomSevenPage.RoomInfo. The history line joins today's and
 * yesterday's record codes, mapped to short labels by ParseHistoryString, and a running count of
 * visible characters picks its font size. Join asks LobbyManager to enter the room, and history
 * opens the history page for the same game and room.
 */
using System;
using Game6;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIRoomSevenPageItem : MonoBehaviour
{
	/// <summary>
	/// Unhooks the button listeners before dropping references; RemoveEvents needs mJoinButton and
	/// mHistoryText still set.
	/// </summary>
	private void OnDestroy()
	{
		this.RemoveEvents();
		this.mNoText = null;
		this.mNameText = null;
		this.mRoyalText = null;
		this.mFiveKText = null;
		this.mSTRText = null;
		this.mFourKText = null;
		this.mJoinButton = null;
		this.Record = null;
	}

	/// <summary>
	/// The history button is the Button on mHistoryText's parent object, not on the text itself.
	/// </summary>
	private void AddEvents()
	{
		this.mJoinButton.onClick.AddListener(new UnityAction(this.OnClickEnterRoom));
		this.mHistoryText.transform.parent.GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnClickEnterHistory));
	}

	private void RemoveEvents()
	{
		this.mJoinButton.onClick.RemoveListener(new UnityAction(this.OnClickEnterRoom));
		this.mHistoryText.transform.parent.GetComponent<Button>().onClick.RemoveListener(new UnityAction(this.OnClickEnterHistory));
	}

	/// <summary>
	/// mCurTextCount is reset first because both history loops add to it and UpdateHistoryFontSize
	/// reads the total.
	/// </summary>
	public void Init(int gameID, UIRoomSevenPage.RoomInfo room)
	{
		this.mCurTextCount = 0;
		this.mGameId = gameID;
		this.mRoomId = room.roomId;
		this.mNoText.text = room.roomId.ToString();
		// A room with no name gets the play label on a red button and a blank name; a named room
		// gets the view label on a gray button and shows its name.
		if (string.IsNullOrEmpty(room.roomName))
		{
			this.mJoinButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_PLAY);
			this.mJoinButton.GetComponent<Image>().sprite = this.mBtnRedSprite;
			this.mNameText.text = string.Empty;
		}
		else
		{
			this.mJoinButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_VIEW);
			this.mJoinButton.GetComponent<Image>().sprite = this.mBtnGraySprite;
			this.mNameText.text = room.roomName;
		}
		this.mRoyalText.text = CoinFormat.Grouped(room.royal);
		this.mFiveKText.text = CoinFormat.Grouped(room.k5);
		this.mSTRText.text = CoinFormat.Grouped(room.str);
		this.mFourKText.text = CoinFormat.Grouped(room.k4);
		string text = string.Empty;
		if (room.hisToday.Length > 0)
		{
			this.Record = new int[room.hisToday.Length];
			string text2 = string.Empty;
			for (int i = 0; i < room.hisToday.Length; i++)
			{
				text2 = this.ParseHistoryString((HistoryRecordType)room.hisToday[i]);
				// Four-of-a-kind labels, FUL and the JP4K labels stay plain; every other label,
				// including an empty one, is wrapped in a red rich-text tag.
				if (text2.CompareTo("m4K") == 0 || text2.CompareTo("m4Kf") == 0 || text2.CompareTo("4K") == 0 || text2.CompareTo("4Kf") == 0 || text2.CompareTo("FUL") == 0 || text2.CompareTo("JP4K") == 0 || text2.CompareTo("JP4Kf") == 0)
				{
					text = text + text2 + " ";
				}
				else
				{
					text = string.Concat(new string[]
					{
						text,
						"<color=#FF0000FF>",
						text2,
						"</color> "
					});
				}
				// Only the label and its trailing space are counted, so color tags never affect
				// the font size; an empty label still counts 1.
				this.mCurTextCount += text2.ToCharArray().Length + 1;
			}
			// Removes the last separator space, which for red labels follows the closing tag; the
			// decrement below keeps the count in step.
			text = text.TrimEnd(new char[]
			{
				' '
			});
			// Example: today [4K, ROYAL] gives "4K " then "ROYAL " for 3 + 6 = 9, minus 1 = 8, the
			// length of "4K ROYAL".
			this.mCurTextCount--;
		}
		if (room.hisYesterday.Length > 0)
		{
			// The separator is added even if today is empty, so the line can start with " / ".
			text += " / ";
			this.mCurTextCount += 3;
			this.Record = new int[room.hisYesterday.Length];
			string text2 = string.Empty;
			for (int j = 0; j < room.hisYesterday.Length; j++)
			{
				text2 = this.ParseHistoryString((HistoryRecordType)room.hisYesterday[j]);
				if (text2.CompareTo("m4K") == 0 || text2.CompareTo("m4Kf") == 0 || text2.CompareTo("4K") == 0 || text2.CompareTo("4Kf") == 0 || text2.CompareTo("FUL") == 0 || text2.CompareTo("JP4K") == 0 || text2.CompareTo("JP4Kf") == 0)
				{
					text = text + text2 + " ";
				}
				else
				{
					text = string.Concat(new string[]
					{
						text,
						"<color=#FF0000FF>",
						text2,
						"</color> "
					});
				}
				this.mCurTextCount += text2.ToCharArray().Length + 1;
			}
			text = text.TrimEnd(new char[]
			{
				' '
			});
			this.mCurTextCount--;
		}
		// Font size depends only on the count, so it can be set before the text is assigned.
		this.UpdateHistoryFontSize();
		this.mHistoryText.text = text;
		this.RoomData = room;
	}

	/// <summary>
	/// Wires the click listeners; OnDestroy removes them again.
	/// </summary>
	internal void Init()
	{
		this.AddEvents();
	}

	/// <summary>
	/// Requires a direct child named "Bkg" carrying an Image.
	/// </summary>
	public void SetBkg(bool blRet)
	{
		base.transform.Find("Bkg").GetComponent<Image>().enabled = blRet;
	}

	/// <summary>
	/// Longer history lines get smaller fonts: a count of 8 gives 20, 70 gives 16 and 150 gives 10.
	/// Above 191 no branch matches and the previous size stays.
	/// </summary>
	private void UpdateHistoryFontSize()
	{
		if (this.mCurTextCount <= 31)
		{
			this.mHistoryText.fontSize = 20;
		}
		else if (31 < this.mCurTextCount && this.mCurTextCount <= 63)
		{
			this.mHistoryText.fontSize = 18;
		}
		else if (63 < this.mCurTextCount && this.mCurTextCount <= 81)
		{
			this.mHistoryText.fontSize = 16;
		}
		else if (81 < this.mCurTextCount && this.mCurTextCount <= 88)
		{
			this.mHistoryText.fontSize = 15;
		}
		else if (88 < this.mCurTextCount && this.mCurTextCount <= 94)
		{
			this.mHistoryText.fontSize = 14;
		}
		else if (94 < this.mCurTextCount && this.mCurTextCount <= 111)
		{
			this.mHistoryText.fontSize = 12;
		}
		else if (111 < this.mCurTextCount && this.mCurTextCount <= 191)
		{
			this.mHistoryText.fontSize = 10;
		}
	}

	public bool GetBkg()
	{
		return base.transform.Find("Bkg").GetComponent<Image>().enabled;
	}

	/// <summary>
	/// Maps one record code to its short label; unlisted codes map to an empty string.
	/// </summary>
	private string ParseHistoryString(HistoryRecordType record)
	{
		switch (record)
		{
		case HistoryRecordType.enShort_royal_fold:
			return "mROYAL";
		case HistoryRecordType.enShort_royal_4bet:
			return "mROYALf";
		case HistoryRecordType.enShort_royal_fold_joker:
			return "ROYAL";
		case HistoryRecordType.enShort_royal_4bet_joker:
			return "ROYALf";
		// The two non-joker 5K codes also yield an empty label.
		case HistoryRecordType.enShort_5K_fold:
			return string.Empty;
		case HistoryRecordType.enShort_5K_4bet:
			return string.Empty;
		case HistoryRecordType.enShort_5K_fold_joker:
			return "5K";
		case HistoryRecordType.enShort_5K_4bet_joker:
			return "5Kf";
		case HistoryRecordType.enShort_staight_flush_fold:
			return "mSTR";
		case HistoryRecordType.enShort_staight_flush_4bet:
			return "mSTRf";
		case HistoryRecordType.enShort_staight_flush_fold_joker:
			return "STR";
		case HistoryRecordType.enShort_staight_flush_4bet_joker:
			return "STRf";
		case HistoryRecordType.enShort_4K_fold:
			return "m4K";
		case HistoryRecordType.enShort_4K_4bet:
			return "m4Kf";
		case HistoryRecordType.enShort_4K_fold_joker:
			return "4K";
		case HistoryRecordType.enShort_4K_4bet_joker:
			return "4Kf";
		case HistoryRecordType.enShort_FULL_HOUSE:
			return "FUL";
		case HistoryRecordType.enShort_JP_JP4K:
			return "JP4K";
		case HistoryRecordType.enShort_JP_JP4Kf:
			return "JP4Kf";
		case HistoryRecordType.enShort_JP_JPSTR:
			return "JPSTR";
		case HistoryRecordType.enShort_JP_JPSTRF:
			return "JPSTRf";
		case HistoryRecordType.enShort_JP_JP5K:
			return "JP5K";
		case HistoryRecordType.enShort_JP_JP5KF:
			return "JP5Kf";
		case HistoryRecordType.enShort_JP_JPROYAL:
			return "JPROYAL";
		case HistoryRecordType.enShort_JP_JPROYALf:
			return "JPROYALf";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Sends the game and room ids as strings to LobbyManager along with -1.
	/// </summary>
	private void OnClickEnterRoom()
	{
		MonoBehaviour.print("enter room : " + base.name);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(this.mGameId.ToString(), this.mRoomId.ToString(), -1L);
	}

	/// <summary>
	/// Opens the history page only if PageManager.bax returns an object carrying a
	/// UIGame6HistoryPage; the second bax call runs either way.
	/// </summary>
	private void OnClickEnterHistory()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		MonoBehaviour.print("send room id : " + base.name);
		GameObject gameObject = PageManager.bax(UIGame6Config.S_GAME6_HISTORYPAGE, false);
		PageManager.bax(PageManager.bal(), false);
		if (gameObject != null)
		{
			UIGame6HistoryPage component = gameObject.GetComponent<UIGame6HistoryPage>();
			if (component != null)
			{
				component.OpenHistoryPage(this.mGameId, this.mRoomId);
			}
		}
	}

	public UIRoomSevenPage.RoomInfo RoomData { get; set; }

	public int[] Record { get; private set; }

	[SerializeField]
	private Text mNoText;

	[SerializeField]
	private Text mNameText;

	[SerializeField]
	private Text mRoyalText;

	[SerializeField]
	private Text mFiveKText;

	[SerializeField]
	private Text mSTRText;

	[SerializeField]
	private Text mFourKText;

	[SerializeField]
	private Text mHistoryText;

	[SerializeField]
	private Button mJoinButton;

	[SerializeField]
	private Sprite mBtnRedSprite;

	[SerializeField]
	private Sprite mBtnGraySprite;

	private int mGameId;

	private int mRoomId;

	/// <summary>
	/// Visible character count of the history line, including separators, used to pick its font
	/// size.
	/// </summary>
	private int mCurTextCount;
}

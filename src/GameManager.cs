/*
 * Holds the client's shared state as one singleton: login flag, session, mode, config objects, and
 * values a game leaves for the lobby when it is closed. Init starts the localization, login and
 * lobby managers in that order, then picks the list of game names by matching the app identifier
 * against the package tables. ShowMessage and GetLocalizedText treat a numeric string as a LocKey
 * to look up and any other string as literal text.
 */
using UnityEngine;

public partial class GameManager : Singleton<GameManager>
{
	public enum MessageType
	{
		enType_Box,
		enType_Tip
	}

	public bool mFirstLogin;

	private string mCurrentKey = string.Empty;

	private SessionInfo mSession;

	private int mMode = 2;

	private JosnConfigData mJsonConfig;

	private AssetBundleJson mAssetBundleConfig;

	private bool mIsActive = true;

	/// <summary>
	/// Stays null until InitGameNames runs from Init, so IsGameInList and HasGame need Init to have
	/// been called first.
	/// </summary>
	private string[] mGameNames;

	private string[] mOtherGameNames;

	private eFuncEnterNames mGoBackName = eFuncEnterNames.enFunc_Default;

	private int mEnterTypeIndex;

	private string mAutoOpenGameId = string.Empty;

	private string[] mMusicNoList = new string[0];

	private bool mIsLandscape;

	public bool FirstLogin
	{
		get
		{
			return this.mFirstLogin;
		}
		set
		{
			this.mFirstLogin = value;
		}
	}

	public string CurrentKey
	{
		get
		{
			return this.mCurrentKey;
		}
		set
		{
			this.mCurrentKey = value;
		}
	}

	public SessionInfo Session
	{
		get
		{
			return this.mSession;
		}
		set
		{
			this.mSession = value;
		}
	}

	public int Mode
	{
		get
		{
			return this.mMode;
		}
		set
		{
			this.mMode = value;
		}
	}

	public JosnConfigData JsonConfig
	{
		get
		{
			return this.mJsonConfig;
		}
		set
		{
			this.mJsonConfig = value;
		}
	}

	public AssetBundleJson AssetBundleConfig
	{
		get
		{
			return this.mAssetBundleConfig;
		}
		set
		{
			this.mAssetBundleConfig = value;
		}
	}

	public bool IsActive
	{
		get
		{
			return this.mIsActive;
		}
		set
		{
			this.mIsActive = value;
		}
	}

	internal string[] GameNames
	{
		get
		{
			return this.mGameNames;
		}
	}

	/// <summary>
	/// Linear scan using string.Equals, which is exact and case-sensitive; it returns false when no
	/// entry matches.
	/// </summary>
	internal bool IsGameInList(string gameName)
	{
		string[] array = this.GameNames;
		int num = array.Length;
		bool result = false;
		if (array != null)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].Equals(gameName))
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	private void SetGameNames(int index, string[][] gameNames)
	{
		// Keeps a reference to the chosen row, not a copy. index must be a valid row of gameNames,
		// so each package table must line up row for row with its name table.
		this.mGameNames = gameNames[index];
	}

	/// <summary>
	/// Searches four tables in a fixed order: K short, K red, J short, J red. The first exact match
	/// of Application.identifier wins. For example, a match at index 2 of packageNameRedShortsK
	/// selects gameNameK[2]. With no match, it falls back to row 0 of gameNameJ.
	/// </summary>
	private void InitGameNames()
	{
		string identifier = Application.identifier;
		for (int i = 0; i < GameListK.packageNameShortsK.Length; i++)
		{
			if (GameListK.packageNameShortsK[i].CompareTo(identifier) == 0)
			{
				this.SetGameNames(i, GameListK.gameNameK);
				return;
			}
		}
		for (int j = 0; j < GameListK.packageNameRedShortsK.Length; j++)
		{
			if (GameListK.packageNameRedShortsK[j].CompareTo(identifier) == 0)
			{
				this.SetGameNames(j, GameListK.gameNameK);
				return;
			}
		}
		for (int k = 0; k < GameListJ.packageNameShortsJ.Length; k++)
		{
			if (GameListJ.packageNameShortsJ[k].CompareTo(identifier) == 0)
			{
				this.SetGameNames(k, GameListJ.gameNameJ);
				return;
			}
		}
		for (int l = 0; l < GameListJ.packageNameRedShortsJ.Length; l++)
		{
			if (GameListJ.packageNameRedShortsJ[l].CompareTo(identifier) == 0)
			{
				this.SetGameNames(l, GameListJ.gameNameJ);
				return;
			}
		}
		this.SetGameNames(0, GameListJ.gameNameJ);
	}

	/// <summary>
	/// The other managers are started before the game names are set. Anything that calls HasGame
	/// during their Init would run before mGameNames exists.
	/// </summary>
	public void Init()
	{
		Singleton<LocManager>.GetInstance().Init();
		Singleton<LoginManager>.GetInstance().Init();
		Singleton<LobbyManager>.GetInstance().Init();
		this.InitGameNames();
	}

	/// <summary>
	/// Unlike IsGameInList, this uses CompareTo, a culture-aware comparison. It logs the result on
	/// every call.
	/// </summary>
	internal bool HasGame(string gameName)
	{
		bool result = false;
		for (int i = 0; i < this.mGameNames.Length; i++)
		{
			if (this.mGameNames[i].CompareTo(gameName) == 0)
			{
				result = true;
				break;
			}
		}
		Debug.Log("----------------have game --------" + result);
		return result;
	}

	/// <summary>
	/// The lobby function the player goes back to when the current game is left.
	/// </summary>
	public void bfo(eFuncEnterNames func)
	{
		this.mGoBackName = func;
	}

	public eFuncEnterNames GetGoBackName()
	{
		return this.mGoBackName;
	}

	/// <summary>
	/// The room type of the room being left; the lobby reopens the room page at GetEnterTypeIndex() - 2.
	/// </summary>
	public void bfq(int roomType)
	{
		this.mEnterTypeIndex = roomType;
	}

	public int GetEnterTypeIndex()
	{
		return this.mEnterTypeIndex;
	}

	/// <summary>
	/// The game id the slot room page opens at once when the player comes back from that game.
	/// </summary>
	public void bfm(string gameId)
	{
		this.mAutoOpenGameId = gameId;
	}

	public string GetAutoOpenGameId()
	{
		return this.mAutoOpenGameId;
	}

	/// <summary>
	/// Names of the music tracks that are not played; none by default.
	/// </summary>
	public string[] GetMusicNoList()
	{
		return this.mMusicNoList;
	}

	/// <summary>
	/// The layout the player last tilted a game to: true landscape, false portrait (the default, as the
	/// client runs in vertical mode). Games and their loading screen open in it.
	/// </summary>
	public void ChangeLPUIDisplayInGame(bool isLandscape)
	{
		this.mIsLandscape = isLandscape;
	}

	public bool IsLandscape()
	{
		return this.mIsLandscape;
	}

	public static void ShowMessage(string message, GameManager.MessageType type, string prefix = "")
	{
		GameManager.MessageType closeType = type;
		// Before a new box or tip is shown, bas is called with the page path if bau() equals that
		// path's file name.
		if (closeType != GameManager.MessageType.enType_Box)
		{
			if (closeType == GameManager.MessageType.enType_Tip)
			{
				if (PageManager.bau().CompareTo(System.IO.Path.GetFileName(PageManager.zx())) == 0)
				{
					PageManager.bas(PageManager.zx());
				}
			}
		}
		else if (PageManager.bau().CompareTo(System.IO.Path.GetFileName(PageManager.zt())) == 0)
		{
			PageManager.bas(PageManager.zt());
		}
		string title = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
		string empty = string.Empty;
		// "0" gives empty text, and a numeric string is read as a LocKey, so "15" shows
		// GetText((LocKey)15). Any other string is shown as it is.
		if (message != "0")
		{
			int num = 0;
			if (int.TryParse(message, out num))
			{
				empty = Singleton<LocManager>.GetInstance().GetText((LocKey)num);
			}
			else
			{
				empty = message;
			}
		}
		if (!string.IsNullOrEmpty(prefix))
		{
			// The prefix is added even when the text is empty, so a message of "0" with a prefix
			// shows only the prefix.
			empty = prefix + empty;
		}
		GameManager.MessageType showType = type;
		// A type other than Box or Tip shows nothing.
		if (showType != GameManager.MessageType.enType_Box)
		{
			if (showType == GameManager.MessageType.enType_Tip)
			{
				GameManager.ShowTips(empty);
			}
		}
		else
		{
			GameManager.ShowMessageBox(title, empty);
		}
	}

	/// <summary>
	/// bas is called on the box path both before the page is fetched with bax and again in the OK
	/// callback. If bax returns no object, or the object lacks UIMessageBoxPage, nothing is shown.
	/// </summary>
	private static void ShowMessageBox(string title, string content)
	{
		PageManager.bas(PageManager.zt());
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		if (gameObject != null)
		{
			UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.ShowMessage(MessageBoxType.enMessageBoxType_OK, title, content, delegate(MessageBoxResult result)
				{
					PageManager.bas(PageManager.zt());
				});
			}
		}
	}

	private static void ShowTips(string content)
	{
		GameObject gameObject = PageManager.bax(PageManager.zx(), false);
		if (gameObject != null)
		{
			UITipsPage component = gameObject.GetComponent<UITipsPage>();
			if (component != null)
			{
				// The 1f passed here is the second argument of UITipsPage.SetContent.
				component.SetContent(content, 1f);
			}
		}
	}

	/// <summary>
	/// Applies the same numeric rules as ShowMessage, but returns empty for null or empty input
	/// before parsing.
	/// </summary>
	public static string GetLocalizedText(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		string empty = string.Empty;
		if (text != "0")
		{
			int locKey = 0;
			if (int.TryParse(text, out locKey))
			{
				empty = Singleton<LocManager>.GetInstance().GetText((LocKey)locKey);
			}
			else
			{
				empty = text;
			}
		}
		return empty;
	}
}

/*
 * Keeps the Resources paths and prefab names of the app's UI pages, and opens and closes those
 * pages as a stack. Opening loads a prefab and instantiates it under the scene object DyUIRoot. It
 * then lifts the new page's canvases above the page on top and appends it to the shared
 * openedPages list, whose last entry the top-page getters read. Closing finds a page in that list
 * by name, destroys it and removes its entry. Per-room pages come from the roomPages table,
 * indexed by UIPageID plus an offset, and load from a folder named after the room; other helpers
 * pick layout paths from LoginManager flags, read head sprites from one lazily loaded atlas, and
 * send game messages as JSON.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public partial class PageManager{
	//*************************************** UI預置路徑 *****************************************//
	//注册页面ui
	public static string si = "Prefabs/UI/RegisterPage";
	//第四个游戏的提示框
	public static string sj = "Prefabs/UI/Game4ConfirmPage";
	//房间
	public static string sk = "Prefabs/UI/RoomPage";
	//输入姓名页面
	public static string sl = "Prefabs/UI/InputNamePage";
	//网络弹出框
	public static string sm = "Prefabs/UI/NetTipsPage";  
	//等待提示框
	public static string sn = "Prefabs/UI/waitTipsPage";
	//有点的页面名称
	public static string so = "Prefabs/UI/TutorialPage";
	
	//Prefabs/UI/BonusPage
	public static string sp = "Prefabs/UI/BonusPage";
	/// <summary>
	/// Full Resources paths. A page opened from one is named by the path's last part, so bas can
	/// close it with either the full path or that last part, while bat only finds it by the last
	/// part.
	/// </summary>
	public static string sq = "Prefabs/UI/AnnouncementPage";
	public static string sr = "Prefabs/UI/HistoryPage";
	public static string ss = "Prefabs/UI/JackpotPage";
	public static string st = "Prefabs/UI/Game4JackpotPage";
	public static string su = "Prefabs/UI/Game4ResultPage";
	public static string sv = "Prefabs/UI/Game4TopTipsPage";
	public static string sw = "Prefabs/UI/WinJackpotPage";
	public static string sx = "Prefabs/UI/QuickSeatPage";
	public static string sy = "Prefabs/UI/urlAdsPage";

	public static string sz = "Prefabs/UI/NotificationTopTipsPage";

	/// <summary>
	/// The same path that uyb and baf return when recharge is not shown and
	/// LoginManager.IsBankRequireRule is set.
	/// </summary>
	public static string ta = "Prefabs/Special/BankPageVertical";

	/// <summary>
	/// The same path that bag and uyc return in vertical mode.
	/// </summary>
	public static string tb = "Prefabs/Special/BankRecordPageVertical";

	//*************************************** UI預置資源 *****************************************//
	//正在打开的窗口
	private static List<GameObject> openedPages = new List<GameObject>();
	
	//图像池
	private static Dictionary<int, Sprite> spriteCache = new Dictionary<int, Sprite>();


	//*************************************** 1000 2 游戏 *****************************************//
	//UI预置路径

	public static string te = "Prefabs/Game5/Game5ConfirmPage";

	/// <summary>
	/// Paths under Prefabs/Game5; the Game5 pages that have two layouts are instead chosen by
	/// getters such as uyd, bai and baj.
	/// </summary>
	public static string tf = "Prefabs/Game5/Game5JackpotPage";

	public static string tg = "Prefabs/Game5/Game5ProfilePage";

	public static string th = "Prefabs/Game5/Game5TopTipsPage";

	public static string ti = "Prefabs/Game5/Game5RulesPage2";

	public static string tj = "Prefabs/Game5/Game5HistoryPage";

	public static string tk = "Prefabs/Game5/Game5WinJackpotPage";
	
	//*************************************** 番摊 *****************************************//
	public static string tl = "NumberGameRoomPage";
	//OGLOK and SICBO room pages (games 12 and 13)
	public static string OglokRoomPage = "OglokRoomPage";
	/// <summary>
	/// Unlike the paths above, these and most names below carry no folder, so bax given one loads
	/// it from the top level of a Resources folder, and bas and bat match it as a page name
	/// directly.
	/// </summary>
	public static string SicboRoomPage = "SicboRoomPage";
	public static string LeaderboardPage = "LeaderboardPage";
	//sprite图集
	public static UnityEngine.U2D.SpriteAtlas tm = null;
	//--------------------------------------------------- 娱乐大厅 -----------------------------------------------------//
	//编辑器中的窗口名称
	/// <summary>
	/// 大厅
	/// </summary>
	public static string tn = "BandarDaDuRoomPage";
	/// <summary>
	/// Bare prefab names, like tn, with no folder part.
	/// </summary>
	public static string to = "BandarSeat";
	public static string tp = "BandarBuy";
	public static string tq = "BandarRules";
	public static string tr = "BandarHistor";
	public static string ts = "BandarStakes";
	public static string tt = "BandarTip";
	public static string tu = "BandarTipsPage";
	/// <summary>
	/// 快速
	/// </summary>
	public static string tv = "BandarQRoomPage";
	public static string tw = "BandarQSeat";
	public static string tx = "BandarQBuy";
	public static string ty = "BandarQRules";
	public static string tz = "BandarQHistor";
	public static string ua = "BandarQStakes";
	public static string ub = "BandarQTip";
	/// <summary>
	/// 急速
	/// </summary>
	public static string uc = "BandarADuQRoomPage";
	public static string ud = "BandarADuQSeat";
	public static string ue = "BandarADuQBuy";
	public static string uf = "BandarADuQRules";
	public static string ug = "BandarADuQHistor";
	public static string uh = "BandarADuQStakes";
	public static string ui = "BandarADuQTip";
	//--------------------------------------------------- 撕恐房间 -----------------------------------------------------//
	//编辑器中的窗口名称
	/// <summary>
	/// 撕恐大厅
	/// </summary>
	public static string uj = "BandarSaKongRoomPage";
	public static string uk = "SaKongSeat";
	public static string ul = "SaKongBuy";
	public static string um = "SaKongRules";
	public static string un = "SaKongHistor";
	public static string uo = "SaKongStakes";
	public static string up = "SaKongTip";
	/// <summary>
	/// 大老二
	/// </summary>
	public static string uq = "Big2RoomPage";
	public static string ur = "Big2Seat";

	/// <summary>
	/// 14号鱼虾蟹
	/// </summary>
	public static string us = "Game14Options";
	public static string ut = "Game14ProfilePage";
	public static string uu = "Game14Rule";
	public static string uv = "Game14ChatPage";
	public static string uw = "Game14HistoryPage";
	public static string ux = "Game14Buy";
	public static string uy = "Game14Result";
	
	
	/// <summary>
	/// 拉霸
	/// </summary>
	internal readonly static string uz = "Prefabs/Special/UIRoomSlotMachineInLobby";
	/// <summary>
	/// Declared readonly, unlike the public names above, so they cannot be reassigned at run time;
	/// uz is a full path while these are bare prefab names.
	/// </summary>
	internal readonly static string va = "UIRoomFiveDragonForVertical";
	internal readonly static string vb = "UIGame17RulePage";
	internal readonly static string vc = "UIGame17ChoiceDragonPage";
	internal readonly static string vd = "UIGame17GamblePage";
	internal readonly static string ve = "UIGame17RecordPage";
	internal readonly static string vf = "UIRoomCashCoveForVertical";
	internal readonly static string vg = "UIGame18RulePage";
	internal readonly static string vh = "UIGame18RecordPage";
	internal readonly static string vi = "UIRoomSuperDragonForVertical";
	internal readonly static string vj = "UIGame19RulePage";
	internal readonly static string vk = "UIGame19RecordPage";
	internal readonly static string vl = "UIRoomSuperDragonDeluxeForVertical";
	internal readonly static string vm = "UIGame20RulePage";
	internal readonly static string vn = "UIGame20RecordPage";
	internal readonly static string vo = "UIRoomBirdsPartyForVertical";
	internal readonly static string vp = "UIGame21RulePage";
	internal readonly static string vq = "UIGame21RecordPage";
	internal readonly static string vr ="Game25Page";
	internal readonly static string vs = "UIGame25Rule";
	internal readonly static string vt = "UIGame25RecordPage";
	//五福临门房间
	public static string vu = "FiveJokerRoomPage";
	public static string vv = "FiveJokerGamble";
	public static string vw = "FivejokerRoomHistroyPage";
	
	/// <summary>
	/// 二人牛牛
	/// </summary>
	public static string vx = "UIGame30RecordPage";
	public static string vy = "UIGame30Rule";

	/// <summary>
	/// Lottery游戏
	/// </summary>
	public static string vz = "LotteryPage";
	public static string wa = "LotteryBetList";
	public static string wb = "LotterySendBet";
	public static string wc = "LotteryGameGuide";
	public static string wd = "LotteryNumbar";
	public static string we = "LotteryNumbarData";
	public static string wf = "LotteryNumbarDetails";
	public static string wg = "LotteryTransction";
	public static string wh = "SettingGame40Page";
	
	
	/// <summary>
	/// One row of the roomPages table: a raw room id and the prefab names of that room's pages, one
	/// per slot.
	/// </summary>
	private class RoomID
	{
		/// <summary>
		/// Compared with the int that bao and uyk receive.
		/// </summary>
		internal int RoomRawID;
		/// <summary>
		/// Slot i holds the page for UIPageID value i; slots past ExtraPage are reached by passing
		/// ExtraPage with a positive offset.
		/// </summary>
		internal string[] RoomPrefabName;
		public RoomID()
		{
		}
	}

	/// <summary>
	/// Each value is also the base slot in RoomID.RoomPrefabName, to which bao adds the caller's
	/// offset.
	/// </summary>
	internal enum UIPageID
	{
		RootPage = 0,
		RoomPage = 1,
		RulePage = 2,
		RecordPage = 3,
		ExtraPage = 4
	}

	/// <summary>
	/// Scanned in order by bao and uyk. For room 1017, slot 0 is the root, 1 the room page, 2 the
	/// rules, 3 the record, and 4 to 6 the pages reached as ExtraPage with offset 0, 1 or 2.
	/// </summary>
	private static PageManager.RoomID[] roomPages = new PageManager.RoomID[]
	{
		new PageManager.RoomID()
		{
			RoomRawID = 1017,
			RoomPrefabName = new string[]
			{
				"Game17Root",
				"UIRoomFiveDragonNewForVertical",
				"UICyroZoRulePage",
				"UICyroZoRecordPage",
				"UICyroZoChoiceDragonPage",
				"UICyroZoGamblePage",
				"UICyroZoBigWinPage"
			}
		}
	};

	/// <summary>
	/// Opens one page of a room. bao gives the prefab name for the room's int value and slot
	/// (int)page + offset, and baw loads it from the Resources folder named by roomID's ToString
	/// text. Returns null and opens nothing when the room is not in roomPages or the slot is out of
	/// range.
	/// </summary>
	internal static UnityEngine.GameObject baq(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		string pagePath = PageManager.bao((int)roomID, page, offset);
		if (string.IsNullOrEmpty(pagePath))
		{
			return null;
		}
		return PageManager.baw(pagePath, roomID.ToString());
	}

	/// <summary>
	/// Instantiates a page prefab and pushes it onto openedPages. The copy takes the prefab's name,
	/// so a prefab loaded from "Prefabs/UI/RoomPage" yields a page named "RoomPage", which bas, bax
	/// and bat match. When DyUIRoot is absent, the new instance is still returned but is left out
	/// of openedPages.
	/// </summary>
	public static UnityEngine.GameObject uyu(UnityEngine.GameObject pagePrefab)
	{
		UnityEngine.GameObject result = null;
		UnityEngine.GameObject prefab = pagePrefab;
		if (prefab != null)
		{
			result = (UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject);
			if (result != null)
			{
				// Both objects are looked up by name on every call; each canvas of the new page
				// renders through this object's Camera component.
				UnityEngine.GameObject cameraObject = UnityEngine.GameObject.Find("Camera");
				UnityEngine.GameObject uiRoot = UnityEngine.GameObject.Find("DyUIRoot");
				if (uiRoot != null)
				{
					result.name = pagePrefab.name;
					// Parenting comes first, then local position and scale are reset, so the page
					// sits at the root's origin at unit scale whatever the prefab's own transform
					// holds.
					result.transform.SetParent(uiRoot.transform);
					result.transform.localPosition = UnityEngine.Vector3.zero;
					result.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					// Base order used when nothing is open or when the top page has no canvas.
					int baseOrder = 100;
					if (PageManager.openedPages.Count > 0 && PageManager.openedPages[PageManager.openedPages.Count - 1] != null)
					{
						// Only the first canvas found on the top page is read, so the new page
						// stacks above that one.
						UnityEngine.Canvas topCanvas = PageManager.openedPages[PageManager.openedPages.Count - 1].GetComponentInChildren<UnityEngine.Canvas>();
						if (topCanvas != null)
						{
							// Abs makes a negative order a positive base. Example: a top canvas at
							// 105 or at -105 gives base 105, so the new page's first two canvases
							// get 107 and the rest get 108; with no page open they get 102 and
							// 103.
							baseOrder = UnityEngine.Mathf.Abs(topCanvas.sortingOrder);
						}
					}
					// Includes a canvas on the page's root object as well as those on its
					// children.
					UnityEngine.Canvas[] canvases = result.GetComponentsInChildren<UnityEngine.Canvas>();
					if (canvases != null)
					{
						for (int i = 0; i < canvases.Length; i++)
						{
							if (canvases[i] != null)
							{
								// The first two canvases share one order, and any further canvas
								// is drawn one step above them.
								if (i < 2)
								{
									canvases[i].sortingOrder = baseOrder + 2;
								}
								else
								{
									canvases[i].sortingOrder = baseOrder + 2 + 1;
								}
								canvases[i].worldCamera = cameraObject.GetComponent<UnityEngine.Camera>();
							}
						}
					}
					// Added before SetActive, so code that runs as the page becomes active already
					// finds it as the top page.
					PageManager.openedPages.Add(result);
					result.SetActive(true);
				}
				else
				{
					UnityEngine.Debug.LogError("UIRoot not found !!!!");
				}
			}
		}
		else
		{
			UnityEngine.Debug.LogError("Prefab not found !!!!");
		}
		return result;
	}

	/// <summary>
	/// Opens the page prefab at a Resources path through uyu. Unless isForceCreate is set, a page
	/// already open under that path (its name equal to the path or to the path's last part) is
	/// returned instead of a second copy.
	/// </summary>
	public static UnityEngine.GameObject bax(string pagePath, bool isForceCreate = false)
	{
		if (!isForceCreate)
		{
			for (int i = 0; i < PageManager.openedPages.Count; i++)
			{
				// Example: pagePath "Prefabs/UI/BonusPage" matches an open page named "BonusPage"
				// through the suffix test; the leading slash keeps a page named "usPage" from
				// matching.
				if (PageManager.openedPages[i] != null && (PageManager.openedPages[i].name.Equals(pagePath) || pagePath.EndsWith("/" + PageManager.openedPages[i].name)))
				{
					return PageManager.openedPages[i];
				}
			}
		}
		// Reached when forced or when no open page matches; if Resources.Load finds nothing, uyu
		// logs and returns null.
		return PageManager.uyu(Resources.Load<GameObject>(pagePath));
	}

	/// <summary>
	/// Opens a page of one game: the prefab pageName from that game's resources folder gameName.
	/// </summary>
	public static UnityEngine.GameObject baw(string pageName, string gameName)
	{
		// baq passes roomID's ToString text here as gameName, so a room's pages must sit in a
		// Resources folder of that name.
		return PageManager.uyu(Resources.Load<GameObject>(gameName + "/" + pageName));
	}

	/// <summary>
	/// Each path getter with this attribute returns the vertical-layout path when
	/// LoginManager.IsVerticalMode is set and the horizontal one otherwise. The flag is read on
	/// every call, so the answer follows the current mode.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string zw()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/ProfilePageVertical";
		}
		return "Prefabs/UI/ProfilePage";
	}

	/// <summary>
	/// IsSkin11 is checked first, so under that skin the PointGame room page is returned whatever
	/// IsVerticalMode says.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string uyg()
	{
		if (LoginManager.IsSkin11)
		{
			return PointGame.UGUIHelper.S_ROOMPAGE_POINTGAME;
		}
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/DuominoRoomPageVertical";
		}
		return "Prefabs/RoomPage/DuominoRoomPage";
	}

	/// <summary>
	/// Returns bare prefab names, not folder paths, so either result also works directly as a page
	/// name for bas or bat.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string bal()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "SevenPokerRootVertical";
		}
		return "SevenPokerRoomPage";
	}

	/// <summary>
	/// Returns the atlas sprite named "actor_head_" plus headID, so headID 7 asks for
	/// "actor_head_7". The atlas is loaded into tm on first use and reused by later calls.
	/// </summary>
	public static Sprite baz(int headID)
	{
		if (PageManager.tm == null)
		{
			PageManager.tm = (Resources.Load("SpriteAtlas/headAtlas") as SpriteAtlas);
		}
		return PageManager.tm.GetSprite("actor_head_" + headID);
	}

	/// <summary>
	/// Closes a room page by the name bao gives. An unknown room or an out-of-range slot gives an
	/// empty name, which matches no page with a nonempty name, so nothing is closed.
	/// </summary>
	internal static void bar(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		string text = PageManager.ban(roomID, page, offset);
		PageManager.bas(text);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uye()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5ChatPageForVertical";
		}
		return "Prefabs/Game5/Game5ChatPage";
	}

	/// <summary>
	/// Returns the last tracked entry, or null if the list is empty; the entry is returned as
	/// stored, even if its object has since been destroyed.
	/// </summary>
	public static UnityEngine.GameObject uyr()
	{
		UnityEngine.GameObject result = null;
		if (PageManager.openedPages.Count > 0)
		{
			result = PageManager.openedPages[PageManager.openedPages.Count - 1];
		}
		return result;
	}

	/// <summary>
	/// Closes the lowest entry in openedPages whose name equals pageName or is the last part of the
	/// path pageName. The entry leaves the list at once, while Object.Destroy removes the object at
	/// the end of the frame. If two pages share a name, the older one is closed first.
	/// </summary>
	public static void bas(string pageName)
	{
		UnityEngine.Debug.LogError("Pop:" + pageName);
		int index = -1;
		for (int i = 0; i < PageManager.openedPages.Count; i++)
		{
			// A page is closed by its name or by a path whose last part is its name.
			if (PageManager.openedPages[i] != null && (PageManager.openedPages[i].name.Equals(pageName) || pageName.EndsWith("/" + PageManager.openedPages[i].name)))
			{
				index = i;
				break;
			}
		}
		// With no match, the list and the scene stay unchanged.
		if (index >= 0)
		{
			UnityEngine.Object.Destroy(PageManager.openedPages[index]);
			PageManager.openedPages.RemoveAt(index);
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bac()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/TakeCoinPageForVertical";
		}
		return "Prefabs/UI/TakeCoinPage";
	}

	/// <summary>
	/// The same pair of paths as uyc.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string bag()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/BankRecordPageVertical";
		}
		return "Prefabs/UI/BankRecordPage";
	}

	/// <summary>
	/// The same lookup as baz. tm is shared, so whichever of baz, uyv, bba or uyw runs first loads
	/// the atlas for all of them.
	/// </summary>
	public static Sprite uyv(int headID)
	{
		if (PageManager.tm == null)
		{
			PageManager.tm = (Resources.Load("SpriteAtlas/headAtlas") as SpriteAtlas);
		}
		return PageManager.tm.GetSprite("actor_head_" + headID);
	}

	/// <summary>
	/// The same steps as baq: null when bao finds no name, otherwise the page loaded from the
	/// room's folder.
	/// </summary>
	internal static UnityEngine.GameObject uym(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		string text = PageManager.bao((int)roomID, page, offset);
		if (string.IsNullOrEmpty(text))
		{
			return null;
		}
		return PageManager.baw(text, roomID.ToString());
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string baj()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5RulesPageForVertical";
		}
		return "Prefabs/Game5/Game5RulesPage";
	}

	/// <summary>
	/// Closes the room page named by bao, as bar does through ban.
	/// </summary>
	internal static void uyn(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		string text = PageManager.bao((int)roomID, page, offset);
		PageManager.bas(text);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zy()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/SettingPageVertical";
		}
		return "Prefabs/UI/SettingPage";
	}

	/// <summary>
	/// Collects head sprites by asking for "actor_head_0" up to "actor_head_" plus spriteCount
	/// minus one, and dropping any name the atlas lacks. Example: an atlas of 3 sprites is asked
	/// for indexes 0, 1 and 2, so a sprite named "actor_head_3" is not returned.
	/// </summary>
	public static Sprite[] bba()
	{
		if (PageManager.tm == null)
		{
			PageManager.tm = (Resources.Load("SpriteAtlas/headAtlas") as SpriteAtlas);
		}
		List<Sprite> list = new List<Sprite>();
		Sprite sprite = null;
		for (int i = 0; i < PageManager.tm.spriteCount; i++)
		{
			sprite = PageManager.tm.GetSprite("actor_head_" + i);
			if (sprite != null)
			{
				list.Add(sprite);
			}
		}
		// Copies the list into an array sized to exactly the number found.
		Sprite[] array = new Sprite[list.Count];
		for (int j = 0; j < list.Count; j++)
		{
			array[j] = list[j];
		}
		return array;
	}

	/// <summary>
	/// Casts the room to its int value and returns bao's prefab name, which is empty when none is
	/// found.
	/// </summary>
	internal static string ban(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		return PageManager.bao((int)roomID, page, offset);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string baa()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/SendMailPageVertical";
		}
		return "Prefabs/UI/SendMailPage";
	}

	/// <summary>
	/// Int entry point to baq; the int is cast back to the room type, so bao sees the same number.
	/// </summary>
	internal static UnityEngine.GameObject bap(int roomID, PageManager.UIPageID page, int offset = 0)
	{
		return PageManager.baq((mr.a)roomID, page, offset);
	}

	/// <summary>
	/// Name of the top page, or an empty string when nothing is open or the last entry's object has
	/// been destroyed.
	/// </summary>
	public static string uyq()
	{
		string result = string.Empty;
		if (PageManager.openedPages.Count > 0 && PageManager.openedPages[PageManager.openedPages.Count - 1] != null)
		{
			result = PageManager.openedPages[PageManager.openedPages.Count - 1].name;
		}
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxs()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/ProfilePageVertical";
		}
		return "Prefabs/UI/ProfilePage";
	}

	/// <summary>
	/// Same as bas: closes the lowest tracked page whose name equals pageName or the last part of its path.
	/// </summary>
	public static void uyo(string pageName)
	{
		UnityEngine.Debug.LogError("Pop:" + pageName);
		int index = -1;
		for (int i = 0; i < PageManager.openedPages.Count; i++)
		{
			if (PageManager.openedPages[i] != null && (PageManager.openedPages[i].name.Equals(pageName) || pageName.EndsWith("/" + PageManager.openedPages[i].name)))
			{
				index = i;
				break;
			}
		}
		if (index >= 0)
		{
			UnityEngine.Object.Destroy(PageManager.openedPages[index]);
			PageManager.openedPages.RemoveAt(index);
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bad()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/CheckCardPageForVertical";
		}
		return "Prefabs/UI/CheckCardPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxp()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/MessageBoxPageVertical";
		}
		return "Prefabs/UI/MessageBoxPage";
	}

	/// <summary>
	/// Same result as uyr.
	/// </summary>
	public static UnityEngine.GameObject bav()
	{
		UnityEngine.GameObject result = null;
		if (PageManager.openedPages.Count > 0)
		{
			result = PageManager.openedPages[PageManager.openedPages.Count - 1];
		}
		return result;
	}

	/// <summary>
	/// Same result as ban.
	/// </summary>
	internal static string uyj(mr.a roomID, PageManager.UIPageID page, int offset = 0)
	{
		return PageManager.bao((int)roomID, page, offset);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uyc()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/BankRecordPageVertical";
		}
		return "Prefabs/UI/BankRecordPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uyd()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5BackPageForVertical";
		}
		return "Prefabs/Game5/Game5BackPage";
	}

	/// <summary>
	/// Chooses the store page or the bank page. When LoginManager.MbIsShowRecharge() is true, IsNewSkinSeries wins
	/// over IsQYSkin. Otherwise IsBankRequireRule selects the vertical bank page.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string uyb()
	{
		if (Singleton<LoginManager>.GetInstance().MbIsShowRecharge())
		{
			if (Singleton<LoginManager>.GetInstance().IsNewSkinSeries)
			{
				return "Prefabs/Special/StorePage3";
			}
			if (Singleton<LoginManager>.GetInstance().IsQYSkin)
			{
				return "Prefabs/Special/StorePage2";
			}
			return "Prefabs/Special/StorePage";
		}
		else
		{
			if (LoginManager.IsBankRequireRule)
			{
				return "Prefabs/Special/BankPageVertical";
			}
			return "Prefabs/UI/BankPage";
		}
	}

	/// <summary>
	/// Exact name match only, unlike bas, which also accepts a suffix. A destroyed entry left in
	/// the list is passed over.
	/// </summary>
	public static bool bat(string pageName)
	{
		for (int i = 0; i < PageManager.openedPages.Count; i++)
		{
			if (PageManager.openedPages[i] != null && PageManager.openedPages[i].name.Equals(pageName))
			{
				return true;
			}
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxq()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4BackPageForVertical";
		}
		return "Prefabs/UI/Game4BackPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uyf()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5RulesPageForVertical";
		}
		return "Prefabs/Game5/Game5RulesPage";
	}

	/// <summary>
	/// The same collection as bba, over the same index range.
	/// </summary>
	public static Sprite[] uyw()
	{
		if (PageManager.tm == null)
		{
			PageManager.tm = (Resources.Load("SpriteAtlas/headAtlas") as SpriteAtlas);
		}
		List<Sprite> list = new List<Sprite>();
		Sprite sprite = null;
		for (int i = 0; i < PageManager.tm.spriteCount; i++)
		{
			sprite = PageManager.tm.GetSprite("actor_head_" + i);
			if (sprite != null)
			{
				list.Add(sprite);
			}
		}
		Sprite[] array = new Sprite[list.Count];
		for (int j = 0; j < list.Count; j++)
		{
			array[j] = list[j];
		}
		return array;
	}

	/// <summary>
	/// Wraps a game command and its private data in CS_CMD_GAME_MESSAGE, serialises it to JSON with
	/// JsonUtility, and passes the text to NetWorkManager.Send. JsonUtility only writes serialisable fields, so
	/// the message classes must keep their fields public or marked serialisable.
	/// </summary>
	public static void bbb(ClientProto.CommandId command, string gameID, int subCommand, string privateData)
	{
		ClientProto.CS_CMD_GAME_MESSAGE message = new ClientProto.CS_CMD_GAME_MESSAGE();
		message.cmd = (int)command;
		message.gameid = gameID;
		message.subcmd = subCommand;
		message.body = new ClientProto.CS_CMD_GAME_MESSAGE_body();
		message.body.privatedata = privateData;
		string data = JsonUtility.ToJson(message);
		NetWorkManager.Send(data, false);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bam()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/RoomPageVertical";
		}
		return "Prefabs/RoomPage/RoomPage";
	}

	/// <summary>
	/// Same result as uyq.
	/// </summary>
	public static string bau()
	{
		string result = string.Empty;
		if (PageManager.openedPages.Count > 0 && PageManager.openedPages[PageManager.openedPages.Count - 1] != null)
		{
			result = PageManager.openedPages[PageManager.openedPages.Count - 1].name;
		}
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zx()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/TipsPageVertical";
		}
		return "Prefabs/UI/TipsPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxr()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4ChatPageForVertical";
		}
		return "Prefabs/UI/Game4ChatPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uyi()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/RoomPageVertical";
		}
		return "Prefabs/RoomPage/RoomPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxx()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4ProfilePageForVertical";
		}
		return "Prefabs/UI/Game4ProfilePage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxy()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/TakeCoinPageForVertical";
		}
		return "Prefabs/UI/TakeCoinPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bab()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4ProfilePageForVertical";
		}
		return "Prefabs/UI/Game4ProfilePage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zu()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4BackPageForVertical";
		}
		return "Prefabs/UI/Game4BackPage";
	}

	/// <summary>
	/// Chooses by IsBankRequireRule rather than IsVerticalMode, as uyb does in its bank branch.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string bae()
	{
		if (LoginManager.IsBankRequireRule)
		{
			return "Prefabs/Special/BankPage_gartaroVertical";
		}
		return "Prefabs/UI/BankPage_gartaro";
	}

	/// <summary>
	/// The same choice as uyg, with the skin flag checked first.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string bak()
	{
		if (LoginManager.IsSkin11)
		{
			return PointGame.UGUIHelper.S_ROOMPAGE_POINTGAME;
		}
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/DuominoRoomPageVertical";
		}
		return "Prefabs/RoomPage/DuominoRoomPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxv()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/MailPageVertical";
		}
		return "Prefabs/UI/MailPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxt()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/TipsPageVertical";
		}
		return "Prefabs/UI/TipsPage";
	}

	/// <summary>
	/// The same choice as bae.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string uya()
	{
		if (LoginManager.IsBankRequireRule)
		{
			return "Prefabs/Special/BankPage_gartaroVertical";
		}
		return "Prefabs/UI/BankPage_gartaro";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxu()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/SettingPageVertical";
		}
		return "Prefabs/UI/SettingPage";
	}

	/// <summary>
	/// Same as bat: exact name match only, and a destroyed entry still in the list is passed over.
	/// </summary>
	public static bool uyp(string pageName)
	{
		for (int i = 0; i < PageManager.openedPages.Count; i++)
		{
			if (PageManager.openedPages[i] != null && PageManager.openedPages[i].name.Equals(pageName))
			{
				return true;
			}
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uyh()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "SevenPokerRootVertical";
		}
		return "SevenPokerRoomPage";
	}

	/// <summary>
	/// The same choice as uyb, using the same flags in the same order.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static string baf()
	{
		if (Singleton<LoginManager>.GetInstance().MbIsShowRecharge())
		{
			if (Singleton<LoginManager>.GetInstance().IsNewSkinSeries)
			{
				return "Prefabs/Special/StorePage3";
			}
			if (Singleton<LoginManager>.GetInstance().IsQYSkin)
			{
				return "Prefabs/Special/StorePage2";
			}
			return "Prefabs/Special/StorePage";
		}
		else
		{
			if (LoginManager.IsBankRequireRule)
			{
				return "Prefabs/Special/BankPageVertical";
			}
			return "Prefabs/UI/BankPage";
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bah()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5BackPageForVertical";
		}
		return "Prefabs/Game5/Game5BackPage";
	}

	/// <summary>
	/// The same as bap: the int is cast to the room type and passed on to baq.
	/// </summary>
	internal static UnityEngine.GameObject uyl(int roomID, PageManager.UIPageID page, int offset = 0)
	{
		return PageManager.baq((mr.a)roomID, page, offset);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zz()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/MailPageVertical";
		}
		return "Prefabs/UI/MailPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxz()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/CheckCardPageForVertical";
		}
		return "Prefabs/UI/CheckCardPage";
	}

	/// <summary>
	/// Looks up a room's prefab name by room id and by page slot, where the slot is (int)page +
	/// offset. Returns an empty string when the id is unknown or the slot is out of range. For room
	/// 1017, RulePage with offset 0 gives slot 2, "UICyroZoRulePage". ExtraPage with offset 2
	/// gives slot 6, "UICyroZoBigWinPage". ExtraPage with offset 3 gives slot 7, which is out of
	/// range, so the result is empty. The loop does not stop at a match, so if an id repeats, the
	/// last entry wins.
	/// </summary>
	internal static string bao(int roomID, PageManager.UIPageID page, int offset = 0)
	{
		string result = string.Empty;
		for (int i = 0; i < PageManager.roomPages.Length; i++)
		{
			if (PageManager.roomPages[i].RoomRawID == roomID)
			{
				// page and offset are added before the range check, so a negative offset reaches a
				// lower slot. For room 1017, RulePage with offset -1 gives slot 1, the room page.
				int index = (int)page + offset;
				if (0 <= index && index < PageManager.roomPages[i].RoomPrefabName.Length)
				{
					result = PageManager.roomPages[i].RoomPrefabName[index];
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The same scan as bao: every row is checked, and the last matching row decides the name.
	/// </summary>
	internal static string uyk(int roomID, PageManager.UIPageID page, int offset = 0)
	{
		string result = string.Empty;
		for (int i = 0; i < PageManager.roomPages.Length; i++)
		{
			if (PageManager.roomPages[i].RoomRawID == roomID)
			{
				int index = (int)page + offset;
				if (0 <= index && index < PageManager.roomPages[i].RoomPrefabName.Length)
				{
					result = PageManager.roomPages[i].RoomPrefabName[index];
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The same steps as uyu: instantiate, parent to DyUIRoot, stack canvas orders above the top
	/// page, add the page to openedPages and activate it.
	/// </summary>
	public static UnityEngine.GameObject bay(UnityEngine.GameObject pagePrefab)
	{
		UnityEngine.GameObject result = null;
		UnityEngine.GameObject prefab = pagePrefab;
		if (prefab != null)
		{
			result = (UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject);
			if (result != null)
			{
				UnityEngine.GameObject cameraObject = UnityEngine.GameObject.Find("Camera");
				UnityEngine.GameObject uiRoot = UnityEngine.GameObject.Find("DyUIRoot");
				if (uiRoot != null)
				{
					result.name = pagePrefab.name;
					result.transform.SetParent(uiRoot.transform);
					result.transform.localPosition = UnityEngine.Vector3.zero;
					result.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					int baseOrder = 100;
					if (PageManager.openedPages.Count > 0 && PageManager.openedPages[PageManager.openedPages.Count - 1] != null)
					{
						UnityEngine.Canvas topCanvas = PageManager.openedPages[PageManager.openedPages.Count - 1].GetComponentInChildren<UnityEngine.Canvas>();
						if (topCanvas != null)
						{
							baseOrder = UnityEngine.Mathf.Abs(topCanvas.sortingOrder);
						}
					}
					UnityEngine.Canvas[] canvases = result.GetComponentsInChildren<UnityEngine.Canvas>();
					if (canvases != null)
					{
						for (int i = 0; i < canvases.Length; i++)
						{
							if (canvases[i] != null)
							{
								if (i < 2)
								{
									canvases[i].sortingOrder = baseOrder + 2;
								}
								else
								{
									canvases[i].sortingOrder = baseOrder + 2 + 1;
								}
								canvases[i].worldCamera = cameraObject.GetComponent<UnityEngine.Camera>();
							}
						}
					}
					PageManager.openedPages.Add(result);
					result.SetActive(true);
				}
				else
				{
					UnityEngine.Debug.LogError("UIRoot not found !!!!");
				}
			}
		}
		else
		{
			UnityEngine.Debug.LogError("Prefab not found !!!!");
		}
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zt()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/MessageBoxPageVertical";
		}
		return "Prefabs/UI/MessageBoxPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string zv()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game4/Vertical/Game4ChatPageForVertical";
		}
		return "Prefabs/UI/Game4ChatPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string uxw()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Special/SendMailPageVertical";
		}
		return "Prefabs/UI/SendMailPage";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static string bai()
	{
		if (LoginManager.IsVerticalMode)
		{
			return "Prefabs/Game5/Vertical/Game5ChatPageForVertical";
		}
		return "Prefabs/Game5/Game5ChatPage";
	}

	/// <summary>
	/// Builds and sends the same message as bbb, with the same JSON serialisation.
	/// </summary>
	public static void uyx(ClientProto.CommandId command, string gameID, int subCommand, string privateData)
	{
		ClientProto.CS_CMD_GAME_MESSAGE message = new ClientProto.CS_CMD_GAME_MESSAGE();
		message.cmd = (int)command;
		message.gameid = gameID;
		message.subcmd = subCommand;
		message.body = new ClientProto.CS_CMD_GAME_MESSAGE_body();
		message.body.privatedata = privateData;
		string data = JsonUtility.ToJson(message);
		NetWorkManager.Send(data, false);
	}
}

/*
 * Loads text, sound-name, symbol and reel-probability tables through the GameRes singleton in Init
 * and answers lookups from them for the general UI and for each game. Text lookups find the row
 * whose mID equals the requested enum value and pick its enValue, thValue or inValue column. The
 * column follows the key GetLanguageKey reads from UIDropDown on every call, so a language change
 * applies to the next lookup without reloading. Sound, symbol and reel lookups index the loaded
 * list by the integer value of the argument, so those tables must list rows in enum order. A
 * separate dictionary holds LocManagerBase instances by type name, built on demand by Get<T> and
 * queried by the generic text and sound helpers. Init must run before the table lookups; until
 * then every table list is empty and lookups give null, "xx", empty arrays or zero.
 */
using System.Collections.Generic;
using FenbeNex;
using System;
using UnityEngine;

public class LocManager : Singleton<LocManager>
{
    /// <summary>
    /// Localization rows keyed by LocKey, filled at the end of Init and read back only through
    /// GetAllLocalizationItem.
    /// </summary>
    private Dictionary<LocKey, LocalizationItem> m_LocalizationDic = new Dictionary<LocKey, LocalizationItem>();

    /// <summary>
    /// Rows for GetText; each row carries an mID and one text column per language.
    /// </summary>
    private List<LanguageItem> m_GeneralLanguageItem = new List<LanguageItem>();
    private List<Language_DominoItem> m_DominoLanguageItem = new List<Language_DominoItem>();
    /// <summary>
    /// Sound lists are read by position, not by mID: a sound enum value of 4 reads the fifth row,
    /// so a row inserted mid-table shifts every later clip name.
    /// </summary>
    private List<DominoSoundItem> m_DominoSoundItem = new List<DominoSoundItem>();
    private List<Language_7PokerItem> m_7PokerLanguageItem = new List<Language_7PokerItem>();
    private List<Sound_SevenPokerItem> m_7PokerSoundItem = new List<Sound_SevenPokerItem>();
    private List<Language_CasinoRouletteItem> m_CasinoLanguageItem = new List<Language_CasinoRouletteItem>();
    private List<Sound_RouletteItem> m_RouletteSoundItem = new List<Sound_RouletteItem>();
    private List<Language_OGLOKItem> m_OGLOKLanguageItem = new List<Language_OGLOKItem>();
    private List<Sound_OGLOKItem> m_OGLOKSoundItem = new List<Sound_OGLOKItem>();
    private List<Language_SICBOItem> m_SICBOLanguageItem = new List<Language_SICBOItem>();
    private List<Sound_SICBOItem> m_SICBOSoundItem = new List<Sound_SICBOItem>();
    private List<Language_BanderDaDuItem> m_BanderDaDuLanguageItem = new List<Language_BanderDaDuItem>();
    private List<Sound_BanderDaDuItem> m_BanderDaDuSoundItem = new List<Sound_BanderDaDuItem>();
    private List<Language_BanderQItem> m_BanderQLanguageItem = new List<Language_BanderQItem>();
    private List<Sound_BanderQItem> m_BanderQSoundItem = new List<Sound_BanderQItem>();
    private List<Language_VelviRoItem> m_VelviRoLanguageItem = new List<Language_VelviRoItem>();
    private List<Sound_VelviRoItem> m_VelviRoSoundItem = new List<Sound_VelviRoItem>();
    private List<Language_BanderSKItem> m_BanderSKLanguageItem = new List<Language_BanderSKItem>();
    private List<Sound_BanderSKItem> m_BanderSKSoundItem = new List<Sound_BanderSKItem>();
    private List<Language_Big2Item> m_Big2LanguageItem = new List<Language_Big2Item>();
    private List<Sound_BigTwoItem> m_BigTwoSoundItem = new List<Sound_BigTwoItem>();
    private List<Language_5PokerItem> m_5PokerLanguageItem = new List<Language_5PokerItem>();
    private List<Sound_FivePokerItem> m_5PokerSoundItem = new List<Sound_FivePokerItem>();
    private List<Language_LotteryItem> m_LotteryLanguageItem = new List<Language_LotteryItem>();
    private List<Sound_LotteryItem> m_LotterySoundItem = new List<Sound_LotteryItem>();
    /// <summary>
    /// The Dragon symbol, reel-probability and symbol-pool lists are also read by position, by
    /// DragonType and DragonReel values or in full.
    /// </summary>
    private List<Dragon_SymbolItem> m_DragonSymbolItem = new List<Dragon_SymbolItem>();
    private List<Dragon_ReelProbabilityItem> m_DragonReelProbabilityItem = new List<Dragon_ReelProbabilityItem>();
    private List<Dragon_SymbolPoolItem> m_DragonSymbolPoolItem = new List<Dragon_SymbolPoolItem>();
    private List<Sound_FiveDragonItem> m_DragonSoundItem = new List<Sound_FiveDragonItem>();
    private List<Language_FIVEDRAGONItem> m_DragonLanguageItem = new List<Language_FIVEDRAGONItem>();
    /// <summary>
    /// The Cashcove symbol and reel lists are read by position through CashcoveReelSign and
    /// ReelType values.
    /// </summary>
    private List<Cashcove_SymbolItem> m_CashcoveSymbolItem = new List<Cashcove_SymbolItem>();
    private List<CashCove_ReelProbabilityItem> m_CashcoveReelProbabilityItem = new List<CashCove_ReelProbabilityItem>();
    private List<CashCove_SymbolPoolItem> m_CashcoveSymbolPoolItem = new List<CashCove_SymbolPoolItem>();
    private List<Sound_CashCoveItem> m_CashcoveSoundItem = new List<Sound_CashCoveItem>();
    private List<Language_CASHCOVEItem> m_CashcoveLanguageItem = new List<Language_CASHCOVEItem>();
    private List<Sound_SuperDragonItem> m_SuperDragonSoundItem = new List<Sound_SuperDragonItem>();
    private List<Language_SUPERDRAGONItem> m_SuperDragonLanguageItem = new List<Language_SUPERDRAGONItem>();
    private List<Sound_SDDeluxeItem> m_SDDeluxeSoundItem = new List<Sound_SDDeluxeItem>();
    private List<Language_SDDELUXEItem> m_SDDeluxeLanguageItem = new List<Language_SDDELUXEItem>();
    private List<Sound_BirdsPartyItem> m_BirdsPartySoundItem = new List<Sound_BirdsPartyItem>();
    private List<Language_BirdsPartyItem> m_BirdsPartyLanguageItem = new List<Language_BirdsPartyItem>();
    private List<Sound_LormelixGemsItem> m_LormelixGemsSoundItem = new List<Sound_LormelixGemsItem>();
    private List<LormelixGems_ReelProbabilityItem> m_LormelixGemsReelProbabilityItem = new List<LormelixGems_ReelProbabilityItem>();

    /// <summary>
    /// LocManagerBase instances keyed by typeof(T).Name, the simple type name without namespace, so
    /// two subclasses with the same name would share one slot.
    /// </summary>
    private Dictionary<string, LocManagerBase> m_LocManagers = new Dictionary<string, LocManagerBase>();

    private enum LocType
    {
        General,
        Domino,
        SevenPoker,
        BanderDaDu,
    }

    /// <summary>
    /// Replaces every table list with what GameRes holds after each Load, then rebuilds the LocKey
    /// dictionary. Calling it again reloads the lists and overwrites dictionary entries with
    /// matching keys, but entries whose mID no longer appears stay in the dictionary.
    /// </summary>
    public void Init()
    {
        // The Localization table is loaded first, but its list is only read at the end of Init,
        // when it fills m_LocalizationDic.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Localization, FenbeNex.LocalizationItem>("Localization", false, false);
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language, FenbeNex.LanguageItem>("language", false, false);
        // Each GetList call follows the Load of the same item type. The pair order matters because
        // GetList is keyed by item type, not by file name.
        this.m_GeneralLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.LanguageItem>();

        // From here each game's language and sound tables are loaded as a Load and GetList pair.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_Domino, FenbeNex.Language_DominoItem>("language_domino", false, false);
        this.m_DominoLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_DominoItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.DominoSound, FenbeNex.DominoSoundItem>("Domino99Sound", false, false);
        this.m_DominoSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.DominoSoundItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_7Poker, FenbeNex.Language_7PokerItem>("language_7poker", false, false);
        this.m_7PokerLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_7PokerItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_SevenPoker, FenbeNex.Sound_SevenPokerItem>("7pokerSound", false, false);
        this.m_7PokerSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_SevenPokerItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_CasinoRoulette, FenbeNex.Language_CasinoRouletteItem>("Language_casinoroulette", false, false);
        this.m_CasinoLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_CasinoRouletteItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_Roulette, FenbeNex.Sound_RouletteItem>("RouletteSound", false, false);
        this.m_RouletteSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_RouletteItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_OGLOK, FenbeNex.Language_OGLOKItem>("Language_oglok", false, false);
        this.m_OGLOKLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_OGLOKItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_OGLOK, FenbeNex.Sound_OGLOKItem>("OGLOKSound", false, false);
        this.m_OGLOKSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_OGLOKItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_SICBO, FenbeNex.Language_SICBOItem>("Language_sicbo", false, false);
        this.m_SICBOLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_SICBOItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_SICBO, FenbeNex.Sound_SICBOItem>("SICBOSound", false, false);
        this.m_SICBOSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_SICBOItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_BanderDaDu, FenbeNex.Language_BanderDaDuItem>("Language_BanderDaDu", false, false);
        this.m_BanderDaDuLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_BanderDaDuItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_BanderDaDu, FenbeNex.Sound_BanderDaDuItem>("BanderDaDuSound", false, false);
        this.m_BanderDaDuSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_BanderDaDuItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_BanderQ, FenbeNex.Language_BanderQItem>("Language_BanderQ", false, false);
        this.m_BanderQLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_BanderQItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_BanderQ, FenbeNex.Sound_BanderQItem>("BanderQSound", false, false);
        this.m_BanderQSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_BanderQItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_VelviRo, FenbeNex.Language_VelviRoItem>("Language_VelviRo", false, false);
        this.m_VelviRoLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_VelviRoItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_VelviRo, FenbeNex.Sound_VelviRoItem>("VelviRoSound", false, false);
        this.m_VelviRoSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_VelviRoItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_BanderSK, FenbeNex.Language_BanderSKItem>("Language_BanderSK", false, false);
        this.m_BanderSKLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_BanderSKItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_BanderSK, FenbeNex.Sound_BanderSKItem>("BanderSKSound", false, false);
        this.m_BanderSKSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_BanderSKItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_Big2, FenbeNex.Language_Big2Item>("Language_Big2", false, false);
        this.m_Big2LanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_Big2Item>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_BigTwo, FenbeNex.Sound_BigTwoItem>("BigTwoSound", false, false);
        this.m_BigTwoSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_BigTwoItem>();

        // Dragon needs five tables: symbols, reel probabilities, the symbol pool, sounds and text.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_Symbol, FenbeNex.Dragon_SymbolItem>("DragonSymbols", false, false);
        this.m_DragonSymbolItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_SymbolItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_ReelProbability, FenbeNex.Dragon_ReelProbabilityItem>("DragonReelProbability", false, false);
        this.m_DragonReelProbabilityItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_ReelProbabilityItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_SymbolPool, FenbeNex.Dragon_SymbolPoolItem>("DragonSymbolPool", false, false);
        this.m_DragonSymbolPoolItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_SymbolPoolItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_FiveDragon, FenbeNex.Sound_FiveDragonItem>("5DragonSound", false, false);
        this.m_DragonSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_FiveDragonItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_FIVEDRAGON, FenbeNex.Language_FIVEDRAGONItem>("Language_fivedragon", false, false);
        this.m_DragonLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_FIVEDRAGONItem>();

        // Cashcove mirrors the Dragon set of five tables, each with its own item type.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Cashcove_Symbol, FenbeNex.Cashcove_SymbolItem>("CashCoveSymbols", false, false);
        this.m_CashcoveSymbolItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Cashcove_SymbolItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.CashCove_ReelProbability, FenbeNex.CashCove_ReelProbabilityItem>("CashCoveReelProbability", false, false);
        this.m_CashcoveReelProbabilityItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.CashCove_ReelProbabilityItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.CashCove_SymbolPool, FenbeNex.CashCove_SymbolPoolItem>("CashCoveSymbolPool", false, false);
        this.m_CashcoveSymbolPoolItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.CashCove_SymbolPoolItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_CASHCOVE, FenbeNex.Language_CASHCOVEItem>("Language_cashcove", false, false);
        this.m_CashcoveLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_CASHCOVEItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_CashCove, FenbeNex.Sound_CashCoveItem>("CashCoveSound", false, false);
        this.m_CashcoveSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_CashCoveItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_SDDELUXE, FenbeNex.Language_SDDELUXEItem>("Language_sddeluxe", false, false);
        this.m_SDDeluxeLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_SDDELUXEItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_SDDeluxe, FenbeNex.Sound_SDDeluxeItem>("SDDeluxeSound", false, false);
        this.m_SDDeluxeSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_SDDeluxeItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_SUPERDRAGON, FenbeNex.Language_SUPERDRAGONItem>("Language_superdragon", false, false);
        this.m_SuperDragonLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_SUPERDRAGONItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_SuperDragon, FenbeNex.Sound_SuperDragonItem>("SuperDragonSound", false, false);
        this.m_SuperDragonSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_SuperDragonItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_BirdsParty, FenbeNex.Sound_BirdsPartyItem>("BirdsPartySound", false, false);
        this.m_BirdsPartySoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_BirdsPartyItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_BirdsParty, FenbeNex.Language_BirdsPartyItem>("Language_birdsparty", false, false);
        this.m_BirdsPartyLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_BirdsPartyItem>();

        // For 5Poker the sound table is loaded before the language table; either order works
        // because each GetList names its own item type.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_FivePoker, FenbeNex.Sound_FivePokerItem>("5pokerSound", false, false);
        this.m_5PokerSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_FivePokerItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_5Poker, FenbeNex.Language_5PokerItem>("Language_5Poker", false, false);
        this.m_5PokerLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_5PokerItem>();

        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_Lottery, FenbeNex.Language_LotteryItem>("Language_Lottery", false, false);
        this.m_LotteryLanguageItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_LotteryItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_Lottery, FenbeNex.Sound_LotteryItem>("LotterySound", false, false);
        this.m_LotterySoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_LotteryItem>();

        // LormelixGems loads only a reel-probability and a sound table; there is no text table for
        // it here.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.LormelixGems_ReelProbability, FenbeNex.LormelixGems_ReelProbabilityItem>("LormelixGemsProbability", false, false);
        this.m_LormelixGemsReelProbabilityItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.LormelixGems_ReelProbabilityItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_LormelixGems, FenbeNex.Sound_LormelixGemsItem>("LormelixGemsSound", false, false);
        this.m_LormelixGemsSoundItem = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_LormelixGemsItem>();

        // Fills the dictionary from the Localization rows. A row's mID is cast straight to
        // LocKey, so the mID values must match the enum values.
        var _tmpLanguageList = Singleton<GameRes>.GetInstance().GetList<LocalizationItem>();
        // A null list leaves the dictionary as it was.
        if (_tmpLanguageList != null)
        {
            for (int i = 0; i < _tmpLanguageList.Count; i++)
            {
                // Indexer assignment instead of Add means duplicate ids do not throw: with two
                // rows of mID 5, the later row replaces the earlier one.
                m_LocalizationDic[(LocKey)_tmpLanguageList[i].mID] = _tmpLanguageList[i];
            }
        }
        
    }

    #region General
    /// <summary>
    /// Maps the UIDropDown language string to a LocKey. Every text getter calls this, so the result
    /// always selects one of the three columns enValue, thValue or inValue.
    /// </summary>
    public LocKey GetLanguageKey()
    {
        LocKey _retKey = LocKey.KEY_EN;
        string _tmpKey = UIDropDown.GetLanguage();
        // The comparison is exact and case-sensitive: "TH" gives KEY_TH, but "th", "" or any
        // unknown code falls through to KEY_EN.
        if (_tmpKey.Equals("TH"))
        {
            _retKey = LocKey.KEY_TH;
        }
        else if (_tmpKey.Equals("IN"))
        {
            _retKey = LocKey.KEY_IN;
        }
        else
        {
            _retKey = LocKey.KEY_EN;
        }
        return _retKey;
    }

    /// <summary>
    /// Returns a new list built from the dictionary values on each call. Adding to or removing from
    /// it does not change m_LocalizationDic.
    /// </summary>
    public List<LocalizationItem> GetAllLocalizationItem()
    {
        List<LocalizationItem> _retList = new List<LocalizationItem>(m_LocalizationDic.Values);

        return _retList;
    }

    /// <summary>
    /// Scans the general language rows for the one whose mID equals the LocKey value and returns
    /// the column for the current language. It returns null when the list is null or empty, or when
    /// no row has that id.
    /// </summary>
    public string GetText(LocKey type)
    {
        string _retString = null;
        LocKey _languageKey = this.GetLanguageKey();
        if (m_GeneralLanguageItem != null)
        {
            for (int i = 0; i < m_GeneralLanguageItem.Count; i++)
            {
                // With duplicate ids the first row in table order wins, because the loop breaks on
                // the first match.
                if (m_GeneralLanguageItem[i].mID == (int)type)
                {
                    if (_languageKey == LocKey.KEY_EN)
                    {
                        _retString = m_GeneralLanguageItem[i].enValue;
                    }
                    else if (_languageKey == LocKey.KEY_TH)
                    {
                        _retString = m_GeneralLanguageItem[i].thValue;
                    }
                    else if (_languageKey == LocKey.KEY_IN)
                    {
                        _retString = m_GeneralLanguageItem[i].inValue;
                    }
                    break;
                }
            }
        }
        return _retString;
    }

    #endregion General

    #region Domino
    /// <summary>
    /// Every game text getter below works the same way: find the first row whose mID equals the
    /// enum value, then return the column for the current language. When the list is null or empty,
    /// or no row has the id, the result is null rather than an empty string.
    /// </summary>
    public string GetDominoLanguage(LanguageType_Domino type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_DominoLanguageItem != null && m_DominoLanguageItem.Count != 0)
        {
            // FindIndex stops at the first match, so duplicate mIDs resolve to the earliest row.
            int index = m_DominoLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                // GetLanguageKey only returns these three keys, so once a row is found one case
                // always returns.
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_DominoLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_DominoLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_DominoLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the clip name in the row whose position equals the SFXDomino value.
    /// </summary>
    public string GetDominoSFX(SFXDomino type)
    {
        // Past the last row, for example value 12 with 12 rows, the method returns "xx" instead of
        // throwing.
        if ((int)type < m_DominoSoundItem.Count)
        {
            return m_DominoSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region LocManager
    /// <summary>
    /// Creates and registers one LocManagerBase of type T, unless an instance under the same type
    /// name already exists. In that case the call does nothing and the existing instance is not
    /// re-initialised.
    /// </summary>
    internal void Init<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (!m_LocManagers.ContainsKey(name))
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor and throws
            // MissingMethodException without one.
            var managerBase = Activator.CreateInstance<T>();
            // Init runs before Add, so if it throws nothing is registered and a later call tries
            // again.
            managerBase.Init();
            m_LocManagers.Add(name, managerBase);
        }
    }

    /// <summary>
    /// Drops the registered instance for T; a missing entry is ignored. After removal, Get&lt;T&gt;
    /// would build a fresh instance.
    /// </summary>
    internal void Remove<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (m_LocManagers.ContainsKey(name))
        {
            m_LocManagers.Remove(name);
        }
    }

    /// <summary>
    /// Returns the registered instance for T, creating and initialising it first if needed. Unlike
    /// the two helpers below, it never returns a missing result.
    /// </summary>
    internal T Get<T>() where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (!m_LocManagers.ContainsKey(name))
        {
            this.Init<T>();
        }
        // The cast holds because the entry stored under typeof(T).Name was created as T by
        // Init<T>.
        return (T)m_LocManagers[name];
    }

    /// <summary>
    /// Asks the registered T for the text at the given value in the current language. It does not
    /// create the manager: if T was never registered through Init&lt;T&gt; or Get&lt;T&gt;, the
    /// result is string.Empty.
    /// </summary>
    internal string GetForLocManager<T>(int length) where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (m_LocManagers.ContainsKey(name))
        {
            return m_LocManagers[name].GetText(length, GetLanguageKey());
        }
        return string.Empty;
    }

    /// <summary>
    /// Same lookup as above but for a sound name, with no language involved. An unregistered T
    /// gives string.Empty, not the "xx" used by the table getters.
    /// </summary>
    internal string GetSoundNameFromLocManager<T>(int length) where T : LocManagerBase
    {
        string name = typeof(T).Name;
        if (m_LocManagers.ContainsKey(name))
        {
            return m_LocManagers[name].GetSoundName(length);
        }
        return string.Empty;
    }

    /// <summary>
    /// Searches the registered managers for one whose GetGameName equals type and returns its sound
    /// name for m_Result.
    /// </summary>
    internal string GetSoundName(mr.a type, int m_Result)
    {
        foreach (var item in m_LocManagers)
        {
            // If several managers report the same game name, the one returned depends on
            // dictionary enumeration order.
            if (item.Value.GetGameName() == type)
            {
                return item.Value.GetSoundName(m_Result);
            }
        }
        // No matching manager gives "xx", the same value the table getters return when a sound row
        // is missing.
        return "xx";
    }

    #endregion LocManager

    #region OGLOK
    /// <summary>
    /// Text for an EnumOgLok value from the OGLOK table.
    /// </summary>
    public string GetOGLOKLanguage(EnumOgLok type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_OGLOKLanguageItem != null && m_OGLOKLanguageItem.Count != 0)
        {
            int index = m_OGLOKLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_OGLOKLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_OGLOKLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_OGLOKLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXOGLOK value by row position; both branches write to the Unity console on
    /// every call.
    /// </summary>
    public string GetOGLOKSFX(SFXOGLOK type)
    {
        if ((int)type < m_OGLOKSoundItem.Count)
        {
            Debug.Log("oglo sound name is " + m_OGLOKSoundItem[(int)type].mSoundName);
            return m_OGLOKSoundItem[(int)type].mSoundName;
        }
        else
        {
            Debug.Log("oglo sound name is have no" + type.ToString());
            return "xx";
        }
    }
    #endregion

    #region CasinoRoulette
    /// <summary>
    /// Text for an EnumCasino value from the casino roulette table.
    /// </summary>
    public string GetCasinoRouletteLanguage(EnumCasino type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_CasinoLanguageItem != null && m_CasinoLanguageItem.Count != 0)
        {
            int index = m_CasinoLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_CasinoLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_CasinoLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_CasinoLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXRoulette value by row position in the roulette sound table.
    /// </summary>
    public string GetCasinoRouletteSFX(SFXRoulette type)
    {
        if ((int)type < m_RouletteSoundItem.Count)
        {
            return m_RouletteSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region 7poker
    /// <summary>
    /// Text for an EnumPoker7 value from the 7Poker table.
    /// </summary>
    public string GetPokerLanguage(EnumPoker7 type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_7PokerLanguageItem != null && m_7PokerLanguageItem.Count != 0)
        {
            int index = m_7PokerLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_7PokerLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_7PokerLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_7PokerLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFX7poker value by row position in the 7Poker sound table.
    /// </summary>
    public string GetSevenPokerSFX(SFX7poker type)
    {
        if ((int)type < m_7PokerSoundItem.Count)
        {
            return m_7PokerSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region Siebo
    /// <summary>
    /// Text for an EnumSicbo value from the SICBO table.
    /// </summary>
    public string GetSicboLanguage(EnumSicbo type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_SICBOLanguageItem != null && m_SICBOLanguageItem.Count != 0)
        {
            int index = m_SICBOLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_SICBOLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_SICBOLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_SICBOLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXSicbo value by row position; unlike the OGLOK getter, it logs only when
    /// a row is found.
    /// </summary>
    public string GetSicboSFX(SFXSicbo type)
    {
        if ((int)type < m_SICBOSoundItem.Count)
        {
            Debug.Log("sicbo sound name is " + m_SICBOSoundItem[(int)type].mSoundName);
            return m_SICBOSoundItem[(int)type].mSoundName;
        }
        else
        {
            return "xx";
        }
    }
    #endregion

    #region Pungtng
    /// <summary>
    /// Pungtng text is read from the BanderDaDu table, matched on EnumPungtng values.
    /// </summary>
    public string GetPungtngLanguage(EnumPungtng type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_BanderDaDuLanguageItem != null && m_BanderDaDuLanguageItem.Count != 0)
        {
            int index = m_BanderDaDuLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_BanderDaDuLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_BanderDaDuLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_BanderDaDuLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Pungtng clip names are read by position from the BanderDaDu sound table.
    /// </summary>
    public string GetPungtngSFX(SFXPungtng type)
    {
        if ((int)type < m_BanderDaDuSoundItem.Count)
        {
            return m_BanderDaDuSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Tungkrabog
    /// <summary>
    /// Tungkrabog text is read from the BanderQ table, matched on EnumTungkrabog values.
    /// </summary>
    public string GetTungkrabogLanguage(EnumTungkrabog type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_BanderQLanguageItem != null && m_BanderQLanguageItem.Count != 0)
        {
            int index = m_BanderQLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_BanderQLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_BanderQLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_BanderQLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Tungkrabog clip names are read by position from the BanderQ sound table.
    /// </summary>
    public string GetTungkrabogSFX(SFXTungkrabog type)
    {
        if ((int)type < m_BanderQSoundItem.Count)
        {
            return m_BanderQSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Tungkrabog8
    /// <summary>
    /// The Tungkrabog8 text and sounds come from the VelviRo tables.
    /// </summary>
    public string GetTungkrabog8Language(EnumTungkrabog8 type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_VelviRoLanguageItem != null && m_VelviRoLanguageItem.Count != 0)
        {
            int index = m_VelviRoLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_VelviRoLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_VelviRoLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_VelviRoLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name by position for an SFXTungkrabog8 value; returns "xx" past the last row.
    /// </summary>
    public string GetTungkrabog8SFX(SFXTungkrabog8 type)
    {
        if ((int)type < m_VelviRoSoundItem.Count)
        {
            return m_VelviRoSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Grabsa
    /// <summary>
    /// Grabsa text is read from the BanderSK table, matched on EnumGrabsa values.
    /// </summary>
    public string GetGrabsaLanguage(EnumGrabsa type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_BanderSKLanguageItem != null && m_BanderSKLanguageItem.Count != 0)
        {
            int index = m_BanderSKLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_BanderSKLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_BanderSKLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_BanderSKLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Grabsa clip names are read by position from the BanderSK sound table.
    /// </summary>
    public string GetGrabsaSFX(SFXGrabsa type)
    {
        if ((int)type < m_BanderSKSoundItem.Count)
        {
            return m_BanderSKSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Big2
    /// <summary>
    /// Text for an EnumBig2 value from the Big2 table.
    /// </summary>
    public string GetBig2Language(EnumBig2 type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_Big2LanguageItem != null && m_Big2LanguageItem.Count != 0)
        {
            int index = m_Big2LanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_Big2LanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_Big2LanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_Big2LanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXBig2 value by row position in the BigTwo sound table.
    /// </summary>
    public string GetBigTwoSFX(SFXBig2 type)
    {
        if ((int)type < m_BigTwoSoundItem.Count)
        {
            return m_BigTwoSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region 5Poker
    /// <summary>
    /// Text for an EnumPoker value from the 5Poker language table.
    /// </summary>
    public string GetPokerGame(EnumPoker type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_5PokerLanguageItem != null && m_5PokerLanguageItem.Count != 0)
        {
            int index = m_5PokerLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_5PokerLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_5PokerLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_5PokerLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXPoker value by row position in the 5Poker sound table.
    /// </summary>
    public string GetPokerSFX(SFXPoker type)
    {
        if ((int)type < m_5PokerSoundItem.Count)
        {
            return m_5PokerSoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Lottery
    /// <summary>
    /// Text for an EnumLottery value from the Lottery table.
    /// </summary>
    public string GetLotteryLanguage(EnumLottery type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_LotteryLanguageItem != null && m_LotteryLanguageItem.Count != 0)
        {
            int index = m_LotteryLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_LotteryLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_LotteryLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_LotteryLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXLottery value by row position in the Lottery sound table.
    /// </summary>
    public string GetLotterySFX(SFXLottery type)
    {
        if ((int)type < m_LotterySoundItem.Count)
        {
            return m_LotterySoundItem[(int)type].mSoundName;
        }

        return "xx";
    }
    #endregion

    #region Dragon
    /// <summary>
    /// Builds a new array of every symbol's mShorthand in table order. Index i of the result
    /// describes the same symbol as FetchDragonReelSignInfo for DragonType value i.
    /// </summary>
    public string[] GetDragonReelSignShorthand()
    {
        string[] result = new string[m_DragonSymbolItem.Count];
        for (var index = 0; index < result.Length; index++)
        {
            result[index] = m_DragonSymbolItem[index].mShorthand;
        }

        return result;
    }

    /// <summary>
    /// Returns nine fields of the symbol row at the DragonType position, or null past the last row.
    /// </summary>
    public string[] FetchDragonReelSignInfo(DragonType symbolIndex)
    {
        if ((int)symbolIndex < m_DragonSymbolItem.Count)
        {
            // Callers rely on fixed positions: 0 shorthand, 1 icon sprite, 2 jackpot icon, 3 to 7
            // the five colour fields in the order written here, 8 mSymbols.
            return new string[9]
            {
                m_DragonSymbolItem[(int)symbolIndex].mShorthand,
                m_DragonSymbolItem[(int)symbolIndex].mIconSprite,
                m_DragonSymbolItem[(int)symbolIndex].mIconJackpot,
                m_DragonSymbolItem[(int)symbolIndex].mDragonWhite,
                m_DragonSymbolItem[(int)symbolIndex].mDragonRed,
                m_DragonSymbolItem[(int)symbolIndex].mDragonBlack,
                m_DragonSymbolItem[(int)symbolIndex].mDragonBlue,
                m_DragonSymbolItem[(int)symbolIndex].mDragonYellow,
                m_DragonSymbolItem[(int)symbolIndex].mSymbols,
            };
        }
        return null;
    }

    /// <summary>
    /// Row count of the symbol table, which is also the length returned by
    /// GetDragonReelSignShorthand.
    /// </summary>
    public int GetDragonReelSignAmount()
    {
        return m_DragonSymbolItem.Count;
    }

    /// <summary>
    /// Returns the probability row at the DragonReel position, or null when the value is past the
    /// last row.
    /// </summary>
    public FenbeNex.Dragon_ReelProbabilityItem GetDragonReelProbability(DragonReel reelType)
    {
        if ((int)reelType < m_DragonReelProbabilityItem.Count)
        {
            return m_DragonReelProbabilityItem[(int)reelType];
        }
        return null;
    }

    /// <summary>
    /// Builds a new array on each call, so resizing or reordering it does not affect the stored
    /// list.
    /// </summary>
    public FenbeNex.Dragon_SymbolPoolItem[] GetDragonSymbolPool()
    {
        return m_DragonSymbolPoolItem.ToArray();
    }

    #endregion

    #region Cashcove

    /// <summary>
    /// Builds a new array of Cashcove symbol shorthands in table order; index i matches
    /// CashcoveReelSign value i.
    /// </summary>
    public string[] GetCashcoveReelSignShorthand()
    {
        string[] result = new string[m_CashcoveSymbolItem.Count];
        for (var index = 0; index < result.Length; index++)
        {
            result[index] = m_CashcoveSymbolItem[index].mShorthand;
        }

        return result;
    }

    /// <summary>
    /// Returns three fields of the Cashcove symbol row at that position, or null past the last row.
    /// </summary>
    public string[] FetchCashcoveReelSignInfo(CashcoveReelSign symbolIndex)
    {
        if ((int)symbolIndex < m_CashcoveSymbolItem.Count)
        {
            // Fixed positions: 0 shorthand, 1 icon sprite, 2 mSymbols.
            return new string[3]
            {
                m_CashcoveSymbolItem[(int)symbolIndex].mShorthand,
                m_CashcoveSymbolItem[(int)symbolIndex].mIconSprite,
                m_CashcoveSymbolItem[(int)symbolIndex].mSymbols,
            };
        }
        return null;
    }

    /// <summary>
    /// Row count of the Cashcove symbol table, equal to the length of GetCashcoveReelSignShorthand.
    /// </summary>
    public int GetCashcoveReelSignAmount()
    {
        return m_CashcoveSymbolItem.Count;
    }

    /// <summary>
    /// Returns the probability row at the ReelType position, or null when the value is past the
    /// last row.
    /// </summary>
    public FenbeNex.CashCove_ReelProbabilityItem GetCashcoveReelProbability(ReelType reels)
    {
        if ((int)reels < m_CashcoveReelProbabilityItem.Count)
        {
            return m_CashcoveReelProbabilityItem[(int)reels];
        }
        return null;
    }

    /// <summary>
    /// The Cashcove symbol pool rows (Resources/CashCoveSymbolPool), the same objects held here.
    /// </summary>
    public FenbeNex.CashCove_SymbolPoolItem[] GetCashcoveSymbolPool()
    {
        return m_CashcoveSymbolPoolItem.ToArray();
    }

    /// <summary>
    /// Cashcove text is matched on PublicTableValue values against mID, following the same lookup
    /// as the other text getters.
    /// </summary>
    public string GetCashcoveLanguage(PublicTableValue type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_CashcoveLanguageItem != null && m_CashcoveLanguageItem.Count != 0)
        {
            int index = m_CashcoveLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_CashcoveLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_CashcoveLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_CashcoveLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Clip name for an SFXClipType value by row position in the Cashcove sound table.
    /// </summary>
    internal string GetCashcoveSFX(SFXClipType type)
    {
        if ((int)type < m_CashcoveSoundItem.Count)
        {
            return m_CashcoveSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region SUPERDREAGON
    /// <summary>
    /// Text for an EnumsSuperDragon value from the SuperDragon table.
    /// </summary>
    public string GetSuperDragonLanguage(EnumsSuperDragon type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_SuperDragonLanguageItem != null && m_SuperDragonLanguageItem.Count != 0)
        {
            int index = m_SuperDragonLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_SuperDragonLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_SuperDragonLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_SuperDragonLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXSuperDragon value by row position; returns "xx" past the last row.
    /// </summary>
    internal string GetSuperDragonSound(SFXSuperDragon type)
    {
        if ((int)type < m_SuperDragonSoundItem.Count)
        {
            return m_SuperDragonSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region SUPERDREAGON_DELUXE
    /// <summary>
    /// Text for an EnumsSDDeluxe value from the SDDeluxe table.
    /// </summary>
    public string GetSDDeluxeLanguage(EnumsSDDeluxe type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_SDDeluxeLanguageItem != null && m_SDDeluxeLanguageItem.Count != 0)
        {
            int index = m_SDDeluxeLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_SDDeluxeLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_SDDeluxeLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_SDDeluxeLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXSDDeluxe value by row position; returns "xx" past the last row.
    /// </summary>
    internal string GetSDDeluxeSound(SFXSDDeluxe type)
    {
        if ((int)type < m_SDDeluxeSoundItem.Count)
        {
            return m_SDDeluxeSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region FIVEDRAGON
    /// <summary>
    /// FiveDragon text comes from m_DragonLanguageItem, the text table loaded with the Dragon
    /// symbol and reel tables.
    /// </summary>
    public string GetFiveDragonLanguage(EnumFiveDragon type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_DragonLanguageItem != null && m_DragonLanguageItem.Count != 0)
        {
            int index = m_DragonLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_DragonLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_DragonLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_DragonLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// FiveDragon clip names are read by position from m_DragonSoundItem.
    /// </summary>
    internal string GetFiveDragonSFX(SFXFiveDragon type)
    {
        if ((int) type < m_DragonSoundItem.Count)
        {
            return m_DragonSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region BIRDSPARTY
    /// <summary>
    /// Text for an EnumsBirdsparty value from the BirdsParty table.
    /// </summary>
    public string GetBirdsPartyLanguage(EnumsBirdsparty type)
    {
        LocKey _languageKey = this.GetLanguageKey();
        if (m_BirdsPartyLanguageItem != null && m_BirdsPartyLanguageItem.Count != 0)
        {
            int index = m_BirdsPartyLanguageItem.FindIndex(item => item.mID == (int)type);
            if (index != -1)
            {
                switch (_languageKey)
                {
                    case LocKey.KEY_EN:
                        return m_BirdsPartyLanguageItem[index].enValue;
                    case LocKey.KEY_TH:
                        return m_BirdsPartyLanguageItem[index].thValue;
                    case LocKey.KEY_IN:
                        return m_BirdsPartyLanguageItem[index].inValue;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Clip name for an SFXBirdsparty value by row position; returns "xx" past the last row.
    /// </summary>
    internal string GetBirdsPartySound(SFXBirdsparty type)
    {
        if ((int)type < m_BirdsPartySoundItem.Count)
        {
            return m_BirdsPartySoundItem[(int)type].mSoundName;
        }
        return "xx";
    }
    #endregion

    #region LORMELIXGEMS
    /// <summary>
    /// LormelixGems clips are indexed by ClipType value. There is no LormelixGems text table here.
    /// </summary>
    public string GetLormelixGemsSound(ClipType type)
    {
        // For example, with 10 rows a ClipType value of 10 or more yields "xx".
        if ((int)type < m_LormelixGemsSoundItem.Count)
        {
            return m_LormelixGemsSoundItem[(int)type].mSoundName;
        }
        return "xx";
    }

    /// <summary>
    /// Takes a raw row index rather than an enum and returns that probability row, or null when the
    /// index is past the last row.
    /// </summary>
    public LormelixGems_ReelProbabilityItem GetLormelixGemsReelProbability(int index)
    {
        if (index < m_LormelixGemsReelProbabilityItem.Count)
        {
            return m_LormelixGemsReelProbabilityItem[index];
        }
        return null;
    }
    #endregion
}

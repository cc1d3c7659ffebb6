/*
 * Loads the dragon game's localization, sound, symbol, symbol-pool and reel-probability tables
 * from GameRes and answers lookups into them. Init must run before any getter, because the lists
 * start empty. Until then, text lookups return empty strings, sound lookups return the fallback
 * name and symbol or reel lookups return null. Symbol and reel lookups use the enum's integer
 * value as a position in the loaded list, so the table order must match the enum order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using FenbeNex;

internal class FiveDragonNewLoc : LocManagerBase
{
    internal override void Init()
    {
        // Each Load call is followed by GetList for the same item type, so that order matters:
        // each list is read only after its table is loaded.
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Language_FIVEDRAGONNEW, FenbeNex.Language_FIVEDRAGONNEWItem>("Language_fivedragonnew", false, false);
        this.languageItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Language_FIVEDRAGONNEWItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Sound_FiveDragonNew, FenbeNex.Sound_FiveDragonNewItem>("5DragonNewSound", false, false);
        this.soundItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Sound_FiveDragonNewItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_SymbolNew, FenbeNex.Dragon_SymbolNewItem>("DragonNewSymbols", false, false);
        this.symbolItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_SymbolNewItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_SymbolPoolNew, FenbeNex.Dragon_SymbolPoolNewItem>("DragonNewSymbolPool", false, false);
        this.symbolPoolItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_SymbolPoolNewItem>();
        Singleton<GameRes>.GetInstance().Load<FenbeNex.Dragon_ReelProbabilityNew, FenbeNex.Dragon_ReelProbabilityNewItem>("DragonNewReelProbability", false, false);
        this.reelProbabilityItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.Dragon_ReelProbabilityNewItem>();
    }
    internal override string GetSoundName(int index)
    {
        // Only the upper bound is checked; a negative index reaches the list indexer and throws
        // ArgumentOutOfRangeException.
        if (index < this.soundItems.Count)
        {
            return this.soundItems[index].mSoundName;
        }
        return "xx";
    }
    internal override string GetText(int id, LocKey language)
    {
        int type = id;
        // A linear search that returns the first row whose mID matches; duplicate IDs after it are
        // never reached.
        int num = this.languageItems.FindIndex(new Predicate<FenbeNex.Language_FIVEDRAGONNEWItem>(item => item.mID == type));
        if (num != -1)
        {
            // Only the three language keys listed are handled; any other LocKey, like an unknown
            // ID, falls through to an empty string.
            switch (language)
            {
                case LocKey.KEY_EN:
                    return this.languageItems[num].enValue;
                case LocKey.KEY_TH:
                    return this.languageItems[num].thValue;
                case LocKey.KEY_IN:
                    return this.languageItems[num].inValue;
            }
        }
        return string.Empty;
    }
    internal override mr.a GetGameName()
    {
        return mr.a.FiveDragonNew;
    }
    public string[] GetSymbolData(DragonType symbol)
    {
        int num = (int)symbol;
        if (num < this.symbolItems.Count)
        {
            // Returns nine strings in a fixed order, shorthand, icon, jackpot icon, five dragon
            // colors, then symbols, so callers must index by that position.
            return new string[]
            {
                this.symbolItems[(int)symbol].mShorthand,
                this.symbolItems[(int)symbol].mIconSprite,
                this.symbolItems[(int)symbol].mIconJackpot,
                this.symbolItems[(int)symbol].mDragonWhite,
                this.symbolItems[(int)symbol].mDragonRed,
                this.symbolItems[(int)symbol].mDragonBlack,
                this.symbolItems[(int)symbol].mDragonBlue,
                this.symbolItems[(int)symbol].mDragonYellow,
                this.symbolItems[(int)symbol].mSymbols
            };
        }
        return null;
    }
    public string[] GetSymbolShorthands()
    {
        // The array length is taken from the list, so the loop covers every loaded symbol with no
        // bounds check.
        string[] array = new string[this.symbolItems.Count];
        for (int i = 0; i < array.Length; i++)
        {
            array[i] = this.symbolItems[i].mShorthand;
        }
        return array;
    }
    public int GetSymbolCount()
    {
        return this.symbolItems.Count;
    }
    public FenbeNex.Dragon_ReelProbabilityNewItem GetReelProbability(DragonReel reel)
    {
        // A reel beyond the loaded rows yields null, so callers need to check the result.
        if ((int)reel < this.reelProbabilityItems.Count)
        {
            return this.reelProbabilityItems[(int)reel];
        }
        return null;
    }
    public FenbeNex.Dragon_SymbolPoolNewItem[] GetSymbolPool()
    {
        // ToArray returns a new array each call, so callers can reorder it without changing the
        // cached list.
        return this.symbolPoolItems.ToArray();
    }

    /// <summary>
    /// These fields start as empty lists so that lookups made before Init fall back to their
    /// defaults instead of throwing on null.
    /// </summary>
    private List<FenbeNex.Language_FIVEDRAGONNEWItem> languageItems = new List<FenbeNex.Language_FIVEDRAGONNEWItem>();
    private List<FenbeNex.Sound_FiveDragonNewItem> soundItems = new List<FenbeNex.Sound_FiveDragonNewItem>();
    private List<FenbeNex.Dragon_SymbolNewItem> symbolItems = new List<FenbeNex.Dragon_SymbolNewItem>();
    private List<FenbeNex.Dragon_SymbolPoolNewItem> symbolPoolItems = new List<FenbeNex.Dragon_SymbolPoolNewItem>();
    private List<FenbeNex.Dragon_ReelProbabilityNewItem> reelProbabilityItems = new List<FenbeNex.Dragon_ReelProbabilityNewItem>();
}

/*
 * Produces random reel symbol sequences from one shared System.Random that SeedRandom must create
 * first. Drawn indices are mapped through proCopy, which FillIndexList fills, so proCopy must hold
 * as many entries as the picker's range. GenerateWeightedSymbols and PickDistinctIndices both
 * clear and return the same static results list, so the next call of either overwrites a list a
 * caller kept.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static class ReelRandomizer
{
	private static System.Random random ;
    private static readonly int MyProbability = 8;
    private static readonly int pos = 6;//假乱序的数字
    static List<int> results = new List<int>();
    private static List<int> proCopy = new List<int>();
	public static void SeedRandom()
	{
		// The seed is taken from the first four bytes of a fresh GUID.
		byte[] buffer = Guid.NewGuid().ToByteArray();
		int iSeed = BitConverter.ToInt32(buffer, 0);
		random = new System.Random(iSeed);
	}

    public static void FillIndexList(int count)
    {
        proCopy.Clear();
        if (proCopy.Count <= 0)
        {
            for (int i = 0; i < count; i++)
            {
                proCopy.Add(i);
            }
        }
    }

    //pro0是相同元素出现3遍，pro1是相同元素出现2遍，pro2是出现不同元素
    public static List<int> GenerateWeightedSymbols(int times, float pro0 = 0.03f, float pro1 = 0.12f, float pro2 = 0.85f)
    {
        int randomValue = -1;
        results.Clear();
        int cntPos2 = 0;
        int addNumPart3 = 0;
        int addNumPart2 = 0;
        // Expects proCopy to hold eight entries, as PickProbabilitySymbol leaves it. Each pass
        // draws an index different from the previous one, then rolls 0-99. With the default
        // weights, a roll below 3 adds two more copies, a roll below 15 adds one more, and any
        // other roll adds none, so runs never exceed three. A pass adds up to three entries, so
        // the list can end longer than times.
        while (results.Count < times)
        {
            int randomAfter = random.Next(0, MyProbability);
            if (randomValue == randomAfter)
            {
                continue;
            }
            randomValue = randomAfter;
            results.Add(proCopy[randomValue]);
            for (int i = 0; i < 100; i++)
            {
                int roll = random.Next(0, 100);
                float lowProbabilityPlus = pro0 * 100;
                float mediumProbabilityPlus = (pro0 + pro1) * 100;
                float highProbabilityPlus = (pro0 + pro1 + pro2) * 100;
                if (0 <= roll && roll < lowProbabilityPlus)
                {
                    results.Add(proCopy[randomValue]);
                    results.Add(proCopy[randomValue]);
                    cntPos2++;
                    break;
                }
                else if (lowProbabilityPlus <= roll && roll < mediumProbabilityPlus)
                {
                    results.Add(proCopy[randomValue]);
                    addNumPart2++;
                    break;
                }
                else if (mediumProbabilityPlus <= roll && roll < highProbabilityPlus)
                {
                    addNumPart3++;
                    break;
                }
            }
        }
        return results;
    }

    public static int PickProbabilitySymbol(int patternId)
    {
        FillIndexList(MyProbability);
        int dumpVlaue = -1;
        FenbeNex.LormelixGems_ReelProbabilityItem config = Singleton<LocManager>.GetInstance().GetLormelixGemsReelProbability(patternId);
        // Rolls 0-99 against the cumulative weights and retries up to 100 times when the roll lies
        // past their sum. Example: mProbability0 0.2 and mProbability1 0.3 give bounds 20 and 50,
        // so a roll of 35 picks mFakeSymbol1. The result is that symbol plus pos, or 5 if every
        // try missed.
        for (int i = 0; i < 100; ++i)
        {
            int randomValue = random.Next(0, 100);
            float firstProbability = config.mProbability0 * 100;
            float secondProbability = (config.mProbability0 + config.mProbability1) * 100;
            float thridProbability = (config.mProbability0 + config.mProbability1 + config.mProbability2) * 100;
            if (0 <= randomValue && randomValue < firstProbability)
            {
                dumpVlaue = config.mFakeSymbol0;
                break;
            }
            else if (firstProbability <= randomValue && randomValue < secondProbability)
            {
                dumpVlaue = config.mFakeSymbol1;
                break;
            }
            else if (secondProbability <= randomValue && randomValue < thridProbability)
            {
                dumpVlaue = config.mFakeSymbol2;
                break;
            }
            else
            {
                dumpVlaue = -1;
            }
        }
        return dumpVlaue + pos;
    }

    public static List<int> PickDistinctIndices(int times)
    {
        int value = -1;
        FillIndexList(pos);
        results.Clear();
        // Draws from 0..pos-1 so that no value equals the one before it; the list ends with
        // exactly times entries.
        while (results.Count < times)
        {
            int after = random.Next(0, pos);
            if (value == after)
            {
                continue;
            }
            value = after;
            results.Add(proCopy[value]);
        }
        return results;
    }
}

/*
 * Coroutines that animate a stack of chip images and a rolling number counter. ShowChipsIcon steps
 * children 1 to 8 of the given object through chip levels, showing or hiding them in pairs with a
 * delay, and sets how many pairs the last level shows by where pot falls against that level's
 * share of mMaxGold. JumpNumberAnmi_2 turns each digit of mCurJumpValue toward mToJumpValue once
 * every mJumpTime and passes each frame to ShowJumpNumber. Each coroutine clears its handle field,
 * chipsCoroutine or mJumpCor, as its last step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class UIGame5Root : MonoBehaviour
{
    /// <summary>
    /// With init, the loop counts down from the grade of the number shown in the ChipsCount child
    /// to toChipsLevel and hides chips. Otherwise it counts up to toChipsLevel, starting from 0
    /// when isMain and from curChipsLevel when not. Any level used to index chipsCountChange must
    /// lie in 0 to 3.
    /// </summary>
    IEnumerator ShowChipsIcon(GameObject chipsLv, bool init, bool isMain, int toChipsLevel, float delay, long pot)
    {

        float[] chipsCountChange;
        int fromChipsLevel, toChipsCount;

        chipsLv.transform.localScale = new Vector3(1, 1, 1);

        // There is one threshold for each level: a quarter, a half, three quarters and all of
        // mMaxGold. With mMaxGold 4000 they are 1000, 2000, 3000 and 4000.
        chipsCountChange =
            new float[]{this.mMaxGold/4, this.mMaxGold/2,
                this.mMaxGold/4*3, this.mMaxGold};

        if (init)
        {
            // The start grade comes from the shown text with its commas removed, so "12,500"
            // parses as 12500. int.Parse throws if the text holds any other character.
            for (toChipsCount = this.GetChipsGrade(int.Parse(chipsLv.transform.Find("ChipsCount").GetComponent<Text>().text.Replace(",", string.Empty)));
                toChipsCount >= toChipsLevel; toChipsCount--)
            {
                if (toChipsLevel - toChipsCount > 1)
                {
                    for (int i = 8; i >= 1; i--)
                    {
                        chipsLv.transform.GetChild(i).GetComponent<Image>().sprite =
                            this.GetChipSprite(toChipsCount);
                        chipsLv.transform.GetChild(i).gameObject.SetActive(false);
                        yield return new WaitForSeconds(delay);
                    }
                }
                else
                {
                    // Each level starts from a full stack of eight chips with that level's sprite,
                    // and then pairs are hidden from the top down.
                    for (int i = 1; i <= 8; i++)
                    {
                        chipsLv.transform.GetChild(i).GetComponent<Image>().sprite = this.GetChipSprite(toChipsCount);
                        chipsLv.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    for (int i = 8; i >= 7; i--)
                    {

                        chipsLv.transform.GetChild(i).GetComponent<Image>().sprite =
                            this.GetChipSprite(toChipsCount);
                        chipsLv.transform.GetChild(i).gameObject.SetActive(false);
                        yield return new WaitForSeconds(delay);
                    }
                    // Hiding adds up. With threshold 2000 and pot 900, 900 <= 1500 hides 6 and 5,
                    // and 900 <= 1000 hides 4 and 3. Because 900 > 500, chip 2 stays, which leaves
                    // chips 1 and 2.
                    if (pot <= chipsCountChange[toChipsCount] * 3 / 4)
                    {
                        for (int i = 6; i >= 5; i--)
                        {
                            chipsLv.transform.GetChild(i).GetComponent<Image>().sprite =
                                this.GetChipSprite(toChipsCount);
                            chipsLv.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(delay);
                        }
                    }
                    if (pot <= chipsCountChange[toChipsCount] / 2)
                    {

                        for (int i = 4; i >= 3; i--)
                        {

                            chipsLv.transform.GetChild(i).GetComponent<Image>().sprite =
                                this.GetChipSprite(toChipsCount);
                            chipsLv.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(delay);
                        }
                    }
                    if (pot <= chipsCountChange[toChipsCount] / 4)
                    {
                        // This loop runs once and hides only child 2, so child 1 stays visible at
                        // every level.
                        for (int i = 2; i > 1; i--)
                        {

                            chipsLv.transform.GetChild(i).GetComponent<Image>().sprite =
                                this.GetChipSprite(toChipsCount);
                            chipsLv.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(delay);
                        }
                    }
                }
            }
        }
        else
        {
            // If the start is already at or above toChipsLevel, the body never runs and
            // fromChipsLevel keeps its start value.
            for (fromChipsLevel = isMain ? 0 : this.curChipsLevel; fromChipsLevel < toChipsLevel; fromChipsLevel++)
            {

                // The stack is cleared before each level so the new sprite builds up from the
                // bottom.
                for (int j = 1; j <= 8; j++)
                {
                    chipsLv.transform.GetChild(j).gameObject.SetActive(false);
                }

                // Levels passed on the way fill all eight chips, and only the last step is scaled
                // by pot.
                if (toChipsLevel - fromChipsLevel > 1)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        chipsLv.transform.GetChild(j).GetComponent<Image>().sprite = this.GetChipSprite(fromChipsLevel + 1);
                        chipsLv.transform.GetChild(j).gameObject.SetActive(true);
                        yield return new WaitForSeconds(delay);
                    }
                }
                else
                {
                    for (int j = 1; j <= 2; j++)
                    {
                        chipsLv.transform.GetChild(j).GetComponent<Image>().sprite = this.GetChipSprite(fromChipsLevel + 1);
                        chipsLv.transform.GetChild(j).gameObject.SetActive(true);
                        yield return new WaitForSeconds(delay);
                    }
                    // These checks use the threshold of the level being left, fromChipsLevel. With
                    // mMaxGold 4000, a step to level 1 uses 1000, so pot 400 shows chips 1 to 4
                    // and pot 800 shows all eight.
                    if (pot >= chipsCountChange[fromChipsLevel] / 4)
                    {

                        for (int j = 3; j <= 4; j++)
                        {
                            chipsLv.transform.GetChild(j).GetComponent<Image>().sprite =
                                this.GetChipSprite(fromChipsLevel + 1);
                            chipsLv.transform.GetChild(j).gameObject.SetActive(true);
                            yield return new WaitForSeconds(delay);
                        }

                    }
                    if (pot >= chipsCountChange[fromChipsLevel] / 2)
                    {
                        for (int j = 5; j <= 6; j++)
                        {
                            chipsLv.transform.GetChild(j).GetComponent<Image>().sprite =
                                this.GetChipSprite(fromChipsLevel + 1);
                            chipsLv.transform.GetChild(j).gameObject.SetActive(true);
                            yield return new WaitForSeconds(delay);
                        }
                    }

                    if (pot >= chipsCountChange[fromChipsLevel] / 4 * 3)
                    {
                        for (int j = 7; j <= 8; j++)
                        {
                            chipsLv.transform.GetChild(j).GetComponent<Image>().sprite =
                                this.GetChipSprite(fromChipsLevel + 1);
                            chipsLv.transform.GetChild(j).gameObject.SetActive(true);
                            yield return new WaitForSeconds(delay);
                        }
                    }
                }
            }
            // When the loop started below toChipsLevel, fromChipsLevel now equals it. Only a stack
            // that is not main stores it as the start for its next call.
            if (!isMain)
            {
                this.curChipsLevel = fromChipsLevel;
            }
        }
        this.chipsCoroutine = null;
    }

    /// <summary>
    /// sameArray holds the state of each digit: 0 means it has not yet come back to its start
    /// digit, 1 means it has gone round once, and 2 means it is locked on its target. same counts
    /// the locked digits.
    /// </summary>
    IEnumerator JumpNumberAnmi_2(long newJump)
    {
        long newJumpTemp = this.mCurJumpValue;
        // Both values are padded with zeros to one width of at least nine, so digits line up by
        // position: 42 becomes 000000042.
        int width = System.Math.Max(9, System.Math.Max(this.mToJumpValue.ToString().Length, this.mCurJumpValue.ToString().Length));
        char[] test2 = this.mToJumpValue.ToString().PadLeft(width, '0').ToCharArray();
        char[] test1 = this.mCurJumpValue.ToString().PadLeft(width, '0').ToCharArray();
        int same = 0;
        int[] sameArray = new int[test2.Length];
        // Leading digits that already match are locked before any spinning, except when the count
        // starts from zero, where every digit spins.
        for (int i = 0; i < sameArray.Length; i++)
        {
            if (newJumpTemp == 0)
            {
                break;
            }
            if (test2[i] == test1[i])
            {
                sameArray[i] = 2;
                same += 1;
            }
            else
            {
                break;
            }
        }
        while (same < test2.Length)
        {
            char[] test3 = newJumpTemp.ToString().PadLeft(width, '0').ToCharArray();
            if (this.mJumpTemp)
            {
                // In this mode only the digit at index same can lock, so digits settle from left
                // to right. Locking one raises same, which lets the next digit be checked in the
                // same pass.
                for (int i = 0; i < test3.Length; i++)
                {
                    if (sameArray[i] != 2)
                    {
                        // Adding one to '9' gives ':', which the range check turns back into '0',
                        // so an unlocked digit cycles through 0 to 9.
                        test3[i]++;
                        test3[i] = test3[i] <= '9' && test3[i] >= '0' ? test3[i] : '0';
                    }

                    if (i == same)
                    {
                        // A digit is marked 1 only when it comes back to its start digit, so it
                        // makes a full turn before it can lock. A digit starting at 3 with target
                        // 5 is marked after ten ticks and locks on tick twelve. A digit whose
                        // start equals its target locks on tick ten.
                        if (test3[i] == test1[i] && sameArray[i] == 0)
                        {
                            sameArray[i] = 1;
                        }
                        if (test3[i] == test2[i] && sameArray[i] == 1)
                        {
                            sameArray[i] = 2;
                            same += 1;
                        }
                    }
                }
            }
            else
            {
                // In this mode every digit is checked on each tick, so digits lock on their own in
                // any order. The loop still ends only when all of them have locked.
                for (int i = 0; i < test3.Length; i++)
                {
                    int j = i;
                    if (sameArray[j] != 2)
                    {
                        test3[i]++;
                        test3[i] = test3[i] <= '9' && test3[i] >= '0' ? test3[i] : '0';
                        if ((57 - test3[i] + test2[i]) > 5 && sameArray[j] == 2)
                        {
                            test3[i]++;
                            test3[i] = test3[i] <= '9' && test3[i] >= '0' ? test3[i] : '0';
                        }
                    }
                    if (test3[j] == test1[j] && sameArray[j] == 0)
                    {
                        sameArray[j] = 1;
                    }
                    if (test3[j] == test2[j] && sameArray[j] == 1)
                    {
                        sameArray[j] = 2;
                        same += 1;
                    }
                }

            }


            // The frame is shown before it is parsed back, so the next tick goes on from these
            // digits. Locked digits are never incremented, so they stay fixed.
            this.ShowJumpNumber(test3, true);
            // test3 is padded to the width of test2, at least nine digits, and read back as a long.
            newJumpTemp = long.Parse(new string(test3));
            yield return new WaitForSeconds(this.mJumpTime);
        }
        // The last frame already equals the target, so this records it as the next start value and
        // clears the handle.
        this.mCurJumpValue = this.mToJumpValue;
        this.mJumpCor = null;
    }
}

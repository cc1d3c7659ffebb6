/*
 * Renders one set of drawn digits into a row of text slots, choosing the layout by a numeric mode.
 * ShowData converts the input string to a char array once, and each mode reads from it. Some modes
 * slice the full number into sub-numbers, some enumerate digit pairs or triples, and others
 * classify digits as big or small, odd or even, or compare neighbours, pulling labels from
 * LocManager. Each slot is a GameObject whose child named "Text" holds the Text component that
 * gets written. The list field is scratch space that the enumeration modes fill and then clear
 * before returning.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class NumberDataItem : MonoBehaviour
{
    /// <summary>
    /// Output slots; each needs a child named "Text" with a Text component. Modes index them by
    /// position, so the array needs at least as many entries as the chosen mode writes.
    /// </summary>
    [SerializeField] GameObject[] numberTxt;
    [SerializeField] Text gameName;
    string allNum;
    /// <summary>
    /// Scratch list for modes 4 and 5; entries are added and then cleared before the mode's break.
    /// </summary>
    List<string> allTNums1 = new List<string>();

    /// <summary>
    /// Most modes assume getNums holds at least four digit characters; second and third are read
    /// only by mode 1, and twnDNum only by mode 6.
    /// </summary>
    public void ShowData(string getNums, int showWay, string second = "", string third = "", int twnDNum = 0)
    {
        char[] saveD = getNums.ToCharArray();
        switch (showWay)
        {
            // With "1234": slot 0 gets "1234", slot 1 "234", slot 2 "12", slot 3 "23", slot 4
            // "34".
            case 0:
                gameName.text = "4D/3D/2D";
                numberTxt[0].transform.Find("Text").GetComponent<Text>().text = getNums;
                numberTxt[1].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(1);
                numberTxt[2].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(0, 2);
                numberTxt[3].transform.Find("Text").GetComponent<Text>().text = saveD[1].ToString() + "" + saveD[2];
                numberTxt[4].transform.Find("Text").GetComponent<Text>().text = saveD[2].ToString() + "" + saveD[3];
                break;
            // Same slicing as mode 0, but slots 0 and 1 join the first, second and third numbers
            // with "/", e.g. "1234/5678/9012" and "234/678/012"; the two-digit slots use only the
            // first number.
            case 1:
                gameName.text = "4D/3D/2D SPECIAL";
                numberTxt[0].transform.Find("Text").GetComponent<Text>().text = getNums + "/" + second + "/" + third;
                numberTxt[1].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(1) + "/" + second.Substring(1) + "/" + third.Substring(1);
                numberTxt[2].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(0, 2);
                numberTxt[3].transform.Find("Text").GetComponent<Text>().text = saveD[1].ToString() + "" + saveD[2];
                numberTxt[4].transform.Find("Text").GetComponent<Text>().text = saveD[2].ToString() + "" + saveD[3];
                break;
            // Modes 2 and 3 put one character per slot, so getNums needs at least as many
            // characters as there are slots.
            case 2:
                for (int i = 0; i < numberTxt.Length; i++)
                {
                    numberTxt[i].transform.Find("Text").GetComponent<Text>().text = saveD[i].ToString();
                }
                break;
            case 3:
                for (int i = 0; i < numberTxt.Length; i++)
                {
                    numberTxt[i].transform.Find("Text").GetComponent<Text>().text = saveD[i].ToString();
                }
                break;
            // Builds every unordered pair of positions i<j (the inner loop starts at i and skips
            // j==i), showing each pair in both orders. "1234" gives six entries, from "12/21" to
            // "34/43", written into slots 0 to 5.
            case 4:
                Debug.Log("进入二位枚举演算");
                for (int i = 0; i < saveD.Length; i++)
                {
                    for (int j = i; j < saveD.Length; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        else
                        {
                            string g = saveD[i].ToString() + saveD[j].ToString() + "/" + saveD[j].ToString() + saveD[i].ToString();
                            allTNums1.Add(g);
                        }

                    }
                }
                Debug.Log("当前能拆分出：" + allTNums1.Count);
                for (int i = allTNums1.Count, j = 0; j < i; j++)
                {
                    numberTxt[j].transform.Find("Text").GetComponent<Text>().text = allTNums1[j];
                }
                allTNums1.Clear();
                break;
            // Builds every ordered triple of distinct positions; four digits give 4×3×2 = 24
            // strings, starting "123", "124", "132".
            case 5:
                Debug.Log("进入三位枚举演算");
                for (int i = 0; i < saveD.Length; i++)
                {
                    for (int j = 0; j < saveD.Length; j++)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        else
                        {
                            for (int k = 0; k < saveD.Length; k++)
                            {
                                if (k == j || k == i)
                                {
                                    continue;
                                }
                                else
                                {
                                    string g = saveD[i].ToString() + saveD[j].ToString() + saveD[k].ToString();
                                    allTNums1.Add(g);
                                }
                            }
                        }
                    }
                }
                Debug.Log("当前三位枚举长度为：" + allTNums1.Count + "  应该有24个值");
                // Splits the list into four equal groups, one per slot, joined by "/" with no
                // trailing separator. With 24 entries, slot i gets indices 6i to 6i+5, so slot 1
                // gets 6 to 11. When the count is not a multiple of four, the leftover entries are
                // not shown.
                for (int i = 0; i < 4; i++)
                {
                    numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "";
                    for (int j = i * (allTNums1.Count / 4) + allTNums1.Count / 4, k = i * (allTNums1.Count / 4); k < j; k++)
                    {
                        if (k == (j - 1))
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text += allTNums1[k];
                        }
                        else
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text += allTNums1[k] + "/";
                        }
                    }
                }
                allTNums1.Clear();
                break;
            // Slot 0 shows the characters from index 2 on, which is the last two digits of a
            // four-digit number. Slot 1 gets a localized label only when twnDNum exceeds 500,
            // looked up at LocKey value twnDNum - 500 + 42, so 501 maps to 43; otherwise slot 1 is
            // blank.
            case 6:
                numberTxt[0].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(2);
                if (twnDNum > 500)
                {
                    numberTxt[1].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)(twnDNum - 500 + 42));
                }
                else
                {
                    numberTxt[1].transform.Find("Text").GetComponent<Text>().text = "";
                }
                break;
            // Parses the last two digits; values 25 through 74 get the middle label and all others
            // the edge label, so "1224" (24) is edge and "1225" (25) is middle.
            case 7:
                numberTxt[0].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(2);
                int xx = int.Parse(getNums.Substring(2));
                if (xx > 24 && xx < 75)
                {
                    numberTxt[1].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE);
                }
                else
                {
                    numberTxt[1].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Edge);
                }

                break;
            // Adds the third and fourth digits and reduces a two-digit sum to its digit sum: 7+8 =
            // 15 becomes 15/10 + (15-10) = 6. Two digits sum to at most 18, so one reduction
            // always leaves a single digit.
            case 8:
                numberTxt[0].transform.Find("Text").GetComponent<Text>().text = getNums.Substring(2);
                int aa = int.Parse(saveD[2].ToString()) + int.Parse(saveD[3].ToString());
                string bb = string.Empty;
                if (aa > 9)
                {
                    aa = (aa / 10) + (aa - 10);
                }
                bb = aa.ToString();
                numberTxt[1].transform.Find("Text").GetComponent<Text>().text = bb;
                // Slot 2 labels the reduced sum even or odd, and slot 3 labels it big (5 to 9) or
                // small (0 to 4).
                if ((aa % 2) == 0)
                {
                    numberTxt[2].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                }
                else
                {
                    numberTxt[2].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                }
                if (aa > 4)
                {
                    numberTxt[3].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
                }
                else
                {
                    numberTxt[3].transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
                }
                break;
            // Each digit gets big or small (above 4 is big), then "/", then even or odd; digit 7
            // shows the big label, "/", then the odd label. Mode 12 repeats this exactly.
            case 9:
                for (int i = 0; i < saveD.Length; i++)
                {
                    string showTxt = string.Empty;
                    if (int.Parse(saveD[i].ToString()) > 4)
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big) + "/";
                    }
                    else
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small) + "/";
                    }
                    if ((int.Parse(saveD[i].ToString()) % 2) == 0)
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                    }
                    else
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                    }
                    numberTxt[i].transform.Find("Text").GetComponent<Text>().text = showTxt;
                }
                break;
            // Compares each neighbouring pair among the first four characters and writes slots 0
            // to 2: same parity shows "HOMO", mixed parity shows "SILANG". The test uses character
            // codes, which share the digit's parity because '0' is code 48. For "1234" every pair
            // is mixed.
            case 10:
                for (int i = 0; i < 3; i++)
                {
                    if ((saveD[i] % 2) == 0)
                    {
                        if ((saveD[(i + 1)] % 2) == 0)
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "HOMO";
                        }
                        else
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "SILANG";
                        }
                    }
                    else
                    {
                        if ((saveD[(i + 1)] % 2) == 0)
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "SILANG";
                        }
                        else
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "HOMO";
                        }
                    }
                }
                break;
            // Compares neighbouring characters by code, which for digits matches numeric order:
            // rising shows "KEMBANG", falling "KEMPIS", equal "KEMBAR". "1321" gives KEMBANG,
            // KEMPIS, KEMPIS.
            case 11:
                for (int i = 0; i < 3; i++)
                {
                    if (saveD[i] < saveD[(i + 1)])
                    {
                        numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "KEMBANG";
                    }
                    else
                    {
                        if (saveD[i] > saveD[(i + 1)])
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "KEMPIS";
                        }
                        else
                        {
                            numberTxt[i].transform.Find("Text").GetComponent<Text>().text = "KEMBAR";
                        }
                    }
                }
                break;
            case 12:
                for (int i = 0; i < saveD.Length; i++)
                {
                    string showTxt = string.Empty;
                    if (int.Parse(saveD[i].ToString()) > 4)
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big) + "/";
                    }
                    else
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small) + "/";
                    }
                    if ((int.Parse(saveD[i].ToString()) % 2) == 0)
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                    }
                    else
                    {
                        showTxt += LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                    }
                    numberTxt[i].transform.Find("Text").GetComponent<Text>().text = showTxt;
                }
                break;
        }
    }
}

/*
 * Drives two rows of digit wheels, one for a local amount and one for an online amount, and
 * animates only the low digits that change between the old value and the new one. SetLocalBonus
 * and the int SetOnlineBouns keep the last value and start a coroutine. That coroutine pads both
 * values to nine digits, ones digit first, and hands each changing digit to its FiveJokerAnimation
 * with a roll direction. The string SetOnlineBouns shows a value at once, then after a second
 * rolls it down to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FiveJokerAmountManager : MonoBehaviour
{
    [SerializeField]
    private FiveJokerAnimation[] onlineBouns;

    [SerializeField]
    private FiveJokerAnimation[] localBounS;

    /// <summary>
    /// Last value handed to each row; the next change rolls from here, and both start at 0.
    /// </summary>
    private int startOnline;
    private int startLocal;

    private bool isH = true;


    void Start()
    {
    }

    void Update()
    {
    }

    public void SetLocalBonus(int newValue)
    {
        if (startLocal != newValue)
        {
            StartCoroutine(SetLocalBouns(startLocal, newValue, 35));
            // The coroutine has already read its arguments by this point, so storing the new value
            // afterwards is fine.
            startLocal = newValue;
        }
    }


    public IEnumerator SetLocalBouns(int start = 0, int target = 9999, int textHeigh = 35)
    {
        var targetChars = target.ToString().PadLeft(9, '0').ToCharArray();
        var startChars = start.ToString().PadLeft(9, '0').ToCharArray();
        // Reversing puts the ones digit at index 0, matching the wheel order in the arrays; for
        // 120 to 135 this gives 021000000 and 531000000.
        System.Array.Reverse(targetChars);
        System.Array.Reverse(startChars);
        var C = false;
        var W = 0;
        // W counts the low digits up to the highest one that differs; for 120 to 135 it is 2, so
        // only the ones and tens wheels roll.
        for (var i = 8; i >= 0; i--)
        {
            if (targetChars[i] != startChars[i])
            {
                W = i + 1;
                break;
            }
        }
        // Every wheel rolls the same way as the whole amount, so when the total rises a ones digit
        // going from 9 to 3 wraps upward through 0.
        if (start < target) C = true;
        else C = false;
        for (var i = 0; i < W; i++)
        {
            localBounS[i].SetValue(int.Parse(startChars[i].ToString()), int.Parse(targetChars[i].ToString()), C, textHeigh);
        }

        yield return new WaitForSeconds(1f);
    }

    public void SetOnlineBouns(int newValue)
    {
        if (startOnline != newValue)
        {
            StartCoroutine(SetOnlineBouns(startOnline, newValue, 40));
            startOnline = newValue;
        }
    }

    public IEnumerator SetOnlineBouns(string value)
    {
        var newValue = string.Empty;
        for (var i = 0; i < value.Length; i++)
        {
            // The last character lands on wheel 0, the ones digit, and each wheel is set without
            // animation.
            onlineBouns[value.Length - 1 - i].SetValue(value[i].ToString());

            newValue += value[i];
        }

        startOnline = int.Parse(newValue);
        yield return new WaitForSeconds(1f);
        // With a single int argument this binds to the void overload, which rolls from the value
        // just parsed down to 0.
        SetOnlineBouns(0);
    }

    public IEnumerator SetOnlineBouns(int start = 0, int target = 9999, int textHeigh = 40)
    {
        var targetChars = target.ToString().PadLeft(9, '0').ToCharArray();
        var startChars = start.ToString().PadLeft(9, '0').ToCharArray();
        System.Array.Reverse(targetChars);
        System.Array.Reverse(startChars);
        var C = false;
        var W = 0;
        for (var i = 8; i >= 0; i--)
        {
            if (targetChars[i] != startChars[i])
            {
                W = i + 1;
                break;
            }
        }
        if (start < target) C = true;
        else C = false;
        for (var i = 0; i < W; i++)
        {
            onlineBouns[i].SetValue(int.Parse(startChars[i].ToString()), int.Parse(targetChars[i].ToString()), C, textHeigh);
        }

        yield return new WaitForSeconds(1f);
    }
}

/*
 * Animates a row of digit Text elements from one number to another, odometer style. StartJump or
 * StartJumpAlternate store the start value, the target and the row offset, then run the ChangeData
 * coroutine. Every mJumpTime seconds, ChangeData advances the unlocked digits and passes the digit
 * string to ChangeText. ChangeText uses DOTween to slide each changed digit's Text out and its
 * partner Text in, then swaps the two lists' entries. ShowValue stops the coroutine and writes the
 * target digits straight into place. Both paths set AnimaEnd on UIGame30Root when they finish.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour
{
    /// <summary>
    /// Holds the tweens made by JumpToDo. Each jump step completes and removes the previous step's
    /// tweens before it moves anything.
    /// </summary>
    List<Tweener> mJumpTweenerLst = new List<Tweener>();
    /// <summary>
    /// Holds the visible digit Texts, with index 0 as the least significant digit. Entries swap
    /// with mOtherText after each slide, so this list always holds the Texts resting at y 0.
    /// </summary>
    [SerializeField]
    List<Text> mCenterText;
    /// <summary>
    /// Holds the hidden partner Texts, one per center Text. ChangeText indexes this list by the
    /// center count, so it needs at least that many entries.
    /// </summary>
    [SerializeField]
    List<Text> mOtherText;
    public float mJumpTime = 0.1f;
    public float mJumpDelay = 0.02f;
    /// <summary>
    /// Sets the slide direction: +1 places incoming digits above (+textHeigh) and moves outgoing
    /// ones down, and -1 does the reverse.
    /// </summary>
    public int mJumpSpeed;
    long mCurJumpValue;
    long mToJumpValue;
    /// <summary>
    /// Sets the vertical distance between the visible row and the waiting row. The speed argument
    /// of the start methods overwrites it.
    /// </summary>
    int textHeigh = 35;
    bool mJumpTemp = false;
    long index = 0;
    Vector3 mCachePos;
    Tween chipTween;
    float time;

    // Use this for initialization
    void Start()
    {
        mCachePos = new Vector3(-239, 65, 0);
    }

    public void StartJump(int curValue, long toValue, int speed)
    {
        // The direction depends on whether the start value is larger than the target.
        if (curValue > toValue)
            mJumpSpeed = 1;
        else
            mJumpSpeed = -1;
        mCurJumpValue = curValue;
        mToJumpValue = toValue;
        textHeigh = speed;
        StartCoroutine(ChangeData());
    }

    public void StartJumpAlternate(int jumpSpeed, long toValue, int speed)
    {
        if (jumpSpeed > toValue)
            mJumpSpeed = 1;
        else
            mJumpSpeed = -1;
        mCurJumpValue = jumpSpeed;
        mToJumpValue = toValue;
        textHeigh = speed;
        StartCoroutine(ChangeData());
    }

    /// <summary>
    /// 给指定子text赋值
    /// </summary>
    private void ChangeText(char[] chars, bool jump)
    {
        // Works on a reversed copy, so index 0 is the last digit. Positions past the string's end
        // show "0", and digits beyond the list's count are dropped.
        char[] s = new char[chars.Length];
        chars.CopyTo(s, 0);
        System.Array.Reverse(s);
        string str = new string(s);
        if (!jump)
        {
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < str.Count())
                    mCenterText[i].text = str[i].ToString();
                else
                    mCenterText[i].text = "0";
            }
        }
        else
        {
            while (mJumpTweenerLst.Count > 0)
            {
                // Completing a pending tween snaps its Text to the destination before the
                // positions are reset below.
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < str.Count())
                    mOtherText[i].text = str[i].ToString();
                else
                    mOtherText[i].text = "0";
                mCenterText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0);
                // The partner waits one textHeigh away, on the side the incoming digit enters
                // from, at the center Text's x.
                mOtherText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * textHeigh);

                // Only changed digits move. After the swap, the new digit's Text becomes the
                // center entry for the next step.
                if (mCenterText[i].text != mOtherText[i].text)
                {
                    JumpToDo(mCenterText[i], (mJumpSpeed > 0 ? -1 : 1) * textHeigh, mJumpDelay * i);
                    JumpToDo(mOtherText[i], 0, mJumpDelay * i);
                    Text temp = mCenterText[i];
                    mCenterText[i] = mOtherText[i];
                    mOtherText[i] = temp;
                }
            }
        }
    }



    /// <summary>
    /// 数值变化， 至少9位
    /// </summary>
    IEnumerator ChangeData()
    {
        long jump = mCurJumpValue;
        // Pads to at least 9 digits. For example, target 1234 with start 0 gives "000001234".
        int width = System.Math.Max(9, System.Math.Max(mToJumpValue.ToString().Length, mCurJumpValue.ToString().Length));
        char[] strTo = mToJumpValue.ToString().PadLeft(width, '0').ToCharArray();
        char[] strFrom = mCurJumpValue.ToString().PadLeft(width, '0').ToCharArray();
        int setCount = 0;
        int[] setValue = new int[strTo.Length];
        // Leading digits that match in start and target lock at once (state 2) and never spin. A
        // start of 0 skips this step, so every digit spins.
        for (int i = 0; i < setValue.Length; i++)
        {
            if (jump == 0)
                break;
            if (strTo[i] == strFrom[i])
            {
                setValue[i] = 2;
                setCount++;
            }
            else
                break;
        }
        // Digit states are 0 until the digit comes round to its start digit again, 1 after that,
        // and 2 once it then reaches its target. The loop ends when every digit is 2.
        while (setCount < strTo.Length)
        {
            char[] str = jump.ToString().PadLeft(width, '0').ToCharArray();
            if (mJumpTemp)
            {
                jump = (int)Mathf.Min(jump + mJumpSpeed, mToJumpValue);
                for (int i = 0; i < str.Length; i++)
                {
                    if (setValue[i] != 2)
                    {
                        str[i] = (char)(str[i] + 1);
                        str[i] = (str[i] > '9' || str[i] < '0') ? ((char)48) : str[i];
                    }
                    if (i == setCount)
                    {
                        // In this branch only the digit at setCount can change state, so digits
                        // lock from the most significant end.
                        if (str[i] == strFrom[i] && setValue[i] == 0)
                        {
                            setValue[i] = 1;
                        }
                        if (str[i] == strTo[i] && setValue[i] == 1)
                        {
                            setValue[i] = 2;
                            setCount++;
                        }
                    }
                }
            }
            else
            {
                // Every unlocked digit steps by one per tick and wraps from 9 to 0. For example,
                // start 3 and target 5 reaches state 1 on tick 10 and locks on tick 12. A digit
                // whose start and target match locks on tick 10.
                for (int i = 0; i < str.Length; i++)
                {
                    int index = i;
                    if (setValue[index] != 2)
                    {
                        str[i] = (char)(str[i] + 1);
                        str[i] = (str[i] > '9' || str[i] < '0') ? ((char)48) : str[i];
                    }
                    if (str[index] == strFrom[index] && setValue[index] == 0)
                    {
                        setValue[index] = 1;
                    }
                    if (str[index] == strTo[index] && setValue[index] == 1)
                    {
                        setValue[index] = 2;
                        setCount++;
                    }
                }
            }
            ChangeText(str, true);
            // The next tick starts from the digits just displayed.
            jump = long.Parse(new string(str));
            yield return new WaitForSeconds(mJumpTime);
        }

        if (UIGame30Root.GetInstance() != null)
            UIGame30Root.GetInstance().AnimaEnd = true;

        mCurJumpValue = mToJumpValue;
    }

    /// <summary>
    /// 动画函数
    /// </summary>
    Tween JumpToDo(Text text, float jump, float delay)
    {
        // Tweens only the y of anchoredPosition to jump over mJumpTime, keeping the x read when
        // the tween is created.
        Tweener tween = DOTween.To(() => new Vector2(text.rectTransform.anchoredPosition.x, text.rectTransform.anchoredPosition.y), x => text.rectTransform.anchoredPosition = x, new Vector2(text.rectTransform.anchoredPosition.x, jump), mJumpTime);
        mJumpTweenerLst.Add(tween);
        return tween;
    }   

    public void ShowValue(int toValue = 0)
    {
        // Stops a running ChangeData so it cannot overwrite the digits written here.
        StopAllCoroutines();
        // A toValue of 0 keeps the earlier target.
        if (toValue != 0)
            mToJumpValue = toValue;
        char[] value = mToJumpValue.ToString().PadLeft(9, '0').ToCharArray();

        for (int i = 0; i < mCenterText.Count; i++)
        {
            mCenterText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0);
            mOtherText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * textHeigh);
        }
        ChangeText(value, false);
        if (UIGame30Root.GetInstance() != null)
            UIGame30Root.GetInstance().AnimaEnd = true;
    }

    public void ShowValueAlternate(int toValue = 0)
    {
        ShowValue(toValue);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Rolls a multi-digit number on a row of LastAmountAni digit slots from one value to another and
 * reports to UIGame40Root. Enabling the object plays a show tween on the first slot and disabling
 * plays its reverse, both with OnLisnterAni as callback, which calls hjx. CountDown or
 * SetCountDown records the goal, lays out the needed slots and starts rolls only on digits that
 * change. StartGameAni or SetStartGameAni then stops the first four slots, hands the recorded goal
 * to hjq and deactivates the object, which starts the hide tween.
 */
using UnityEngine;

public class LastAmountManager : MonoBehaviour
{
    /// <summary>
    /// Slots are indexed from the leftmost digit, and CountDown drives slot i with character i of
    /// the padded string. The array order must therefore match on-screen order and hold at least as
    /// many slots as the widest count passed in; StartGameAni needs at least four.
    /// </summary>
    [SerializeField]
    LastAmountAni[] localBouns;  //localBouns[0] = 最左边一位，[1] = 下一位 以此类推
                                 //如果要做金额，请顺序创建，不然会有问题
    [SerializeField]
    TextAnimationtest[] localBounS;  // 做金额专用TextAnimationtest

    private void OnEnable()
    {
        localBouns[0].playTweenAni(OnLisnterAni);
    }

    private void Update()
    {

    }
    /// <summary>
    /// Last goal passed to CountDown or SetCountDown; StartGameAni reads it, so the default is sent
    /// only if no count was set.
    /// </summary>
    int target = 12345;
    bool isH = true;

    //第一个整数是位数，第二个是起始数字，第三个是最后到达的数字
    public void CountDown(int num = 4, int last = 0, int goal = 9999)
    {
        target = goal;
        // When the value does not change, no digit is touched and hjx is called at once instead of
        // any roll.
        if (last == goal)
        {
            OnLisnterAni();
            return;
        }
        // Both values are left-padded with zeros to num characters: num 4, last 1234, goal 1290
        // gives "1234" and "1290". The first two digits match and are just shown, digit 2 rolls 3
        // to 9 and digit 3 rolls 4 to 0.
        char[] aa = goal.ToString().PadLeft(num, '0').ToCharArray();
        char[] bb = last.ToString().PadLeft(num, '0').ToCharArray();

        for (int q = 0; q < localBouns.Length; q++)
        {
            localBouns[q].SwitchActive(false);
        }

        // A num outside 1 to 4 matches no case and leaves slot positions as they were.
        switch (num)
        {
            case 1:
                localBouns[0].SetPosition(pos1);
                break;
            case 2:
                localBouns[0].SetPosition(pos2[0]);
                localBouns[1].SetPosition(pos2[1]);
                break;
            case 3:
                localBouns[0].SetPosition(pos3[0]);
                localBouns[1].SetPosition(pos3[1]);
                localBouns[2].SetPosition(pos3[2]);
                break;
            case 4:
                localBouns[0].SetPosition(pos4[0]);
                localBouns[1].SetPosition(pos4[1]);
                localBouns[2].SetPosition(pos4[2]);
                localBouns[3].SetPosition(pos4[3]);
                break;
        }

        for (int i = 0; i < num; i++)
        {
            if (bb[i] != aa[i])
            {
                localBouns[i].StartNumUpdates(int.Parse(bb[i].ToString()), int.Parse(aa[i].ToString()));
            }
            else
            {
                localBouns[i].SwitchActive(true);
            }
        }

    }

    void CountDownForMoney()
    {

    }

    void Start()
    {
    }

    public void StartGameAni()
    {
        for (int i = 0; i < 4; i++)
        {
            localBouns[i].StopCorution();
        }

        UIGame40Root.GetInstance().hjq(target);
        gameObject.SetActive(false);
    }

    int pos1;
    int[] pos2 = { -37, 34 };
    int[] pos3 = { -77, -2,72 };
    int[] pos4 = { -113, -40, 35,110 };
    void OnLisnterAni()
    {
        UIGame40Root.GetInstance().hjx();
    }

    void PlayShowAni()
    {
        localBouns[0].playTweenAni(OnLisnterAni);
    }

    //第一个整数是位数，第二个是起始数字，第三个是最后到达的数字
    public void SetCountDown(int num = 4, int last = 0, int goal = 9999)
    {
        target = goal;
        if (last == goal)
        {
            OnLisnterAni();
            return;
        }
        char[] aa = goal.ToString().PadLeft(num, '0').ToCharArray();
        char[] bb = last.ToString().PadLeft(num, '0').ToCharArray();

        for (int q = 0; q < localBouns.Length; q++)
        {
            localBouns[q].SwitchActive(false);
        }

        switch (num)
        {
            case 1:
                localBouns[0].SetPosition(pos1);
                break;
            case 2:
                localBouns[0].SetPosition(pos2[0]);
                localBouns[1].SetPosition(pos2[1]);
                break;
            case 3:
                localBouns[0].SetPosition(pos3[0]);
                localBouns[1].SetPosition(pos3[1]);
                localBouns[2].SetPosition(pos3[2]);
                break;
            case 4:
                localBouns[0].SetPosition(pos4[0]);
                localBouns[1].SetPosition(pos4[1]);
                localBouns[2].SetPosition(pos4[2]);
                localBouns[3].SetPosition(pos4[3]);
                break;
        }

        for (int i = 0; i < num; i++)
        {
            if (bb[i] != aa[i])
            {
                localBouns[i].StartNumUpdates(int.Parse(bb[i].ToString()), int.Parse(aa[i].ToString()));
            }
            else
            {
                localBouns[i].SwitchActive(true);
            }
        }

    }

    private void OnDisable()
    {
        // Deactivating through StartGameAni lands here, so hjx also follows the hide tween.
        localBouns[0].playInverseTweenAni(OnLisnterAni);
    }

    public void SetStartGameAni()
    {
        for (int i = 0; i < 4; i++)
        {
            localBouns[i].StopCorution();
        }

        UIGame40Root.GetInstance().hjq(target);
        gameObject.SetActive(false);
    }

    void CountUpForMoney()
    {

    }

    void PlayHideAni()
    {
        localBouns[0].playInverseTweenAni(OnLisnterAni);
    }

    void OnStartState()
    {
        UIGame40Root.GetInstance().hjx();
    }
}

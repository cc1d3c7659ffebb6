/*
 * Flips a calendar-style digit from a current value to a target value, one digit per flip,
 * wrapping from 9 back to 0. SetCalendarInfo loads the starting sprites from UIGame40Root's
 * betNums, shows the object and plays calendarAni. While the object is enabled, ChangeAni receives
 * that animation's frame numbers 0 to 5. Frame 3 advances the digit, and frame 5 calls
 * SetCalendarInfo again, so flips chain until the digit equals the target. Stop and Stop_ run the
 * same steps: they stop the animation, hide the object and pass the target to UIGame40Root's hjq.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalendarAni : MonoBehaviour
{

    [SerializeField] UISpriteAnimation calendarAni;


    [SerializeField] Image iamgeUp;


    [SerializeField] Image imageMid;


    [SerializeField] Image imageDown;

    [SerializeField] GameObject originalText;

    /// <summary>
    /// Digit currently shown, used directly as a betNums index, so curValue must already be a valid
    /// index.
    /// </summary>
    private int curLucklyN;
    private int targetLucklyN;
    private int myTarget;



    public enum aniState
    {
        start,
        stop,
        none
    }

    public aniState state = aniState.stop;

    #region Mono回调
    void Start()
    {
    }

    /// <summary>
    /// Frames 0 to 2 fold the old digit by shrinking imageMid's vertical scale to 0.7 and then 0.4.
    /// Frame 3 swaps all three images to the next digit, and frame 4 finishes the fold. Example
    /// with current 8 and target 1: frame 3 of three flips gives 9, 0 and 1, then the next frame-5
    /// call sees 1 equal to 1 and starts no more flips.
    /// </summary>
    void ChangeAni(int frames)
    {
        switch (frames)
        {
            //上半场
            case 0:
                iamgeUp.gameObject.SetActive(false);
                imageDown.gameObject.SetActive(true);
                break;
            case 1:
                iamgeUp.gameObject.SetActive(false);
                imageDown.gameObject.SetActive(true);
                imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 0.70f, 1);
                break;

                //下半场
            case 2:
                imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 0.4f, 1);
                break;

            case 3:
                // Counting only goes upward, so a target below the current value is reached
                // through this wrap.
                if (curLucklyN == 9)
                {
                    curLucklyN = 0;
                }
                else
                {
                    curLucklyN++;
                }
                iamgeUp.sprite = UIGame40Root.GetInstance().betNums[curLucklyN];
                imageMid.sprite = UIGame40Root.GetInstance().betNums[curLucklyN];
                imageDown.sprite = UIGame40Root.GetInstance().betNums[curLucklyN];
                iamgeUp.gameObject.SetActive(true);
                imageDown.gameObject.SetActive(false);
                // Opposite fill origin to the 1 set in SetCalendarInfo, for the second half of the
                // flip.
                imageMid.fillOrigin = 0;
                imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 0.4f, 1);
                break;
            case 4:
                imageMid.gameObject.SetActive(false);
                imageDown.gameObject.SetActive(true);
                imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 0.7f, 1);
                break;
            case 5:
                SetCalendarInfo(curLucklyN, targetLucklyN);
                break;
        }
    }

    public void Stop()
    {
        calendarAni.Stop();
        state = aniState.stop;
        this.gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjq(myTarget);
    }

    void Update()
    {
    }
    #endregion

    /// <summary>
    /// 开始赋值
    /// </summary>
    /// <param name="curValue"></param>
    /// <param name="targetValue"></param>
    #region UGUI
    public void SetCalendarInfo(int curValue, int targetValue)
    {
        state = aniState.start;


        myTarget = targetValue;
        // Reached on a first call with equal values, or from frame 5 after the last flip. It
        // resets and hides imageMid, shows iamgeUp and updates UIGame40Root without playing again.
        if (curValue == targetValue)
        {
            UIGame40Root.GetInstance().hjx();
            iamgeUp.gameObject.SetActive(true);

            imageMid.gameObject.SetActive(false);
            imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

            UIGame40Root.GetInstance().imageMask.SetActive(false);
            return;
        }
        curLucklyN = curValue;
        targetLucklyN = targetValue;


        Debug.Log("当前的值为：" + curLucklyN + "  目标值为：" + targetValue);
        imageDown.sprite = UIGame40Root.GetInstance().betNums[curValue];
        imageMid.sprite = UIGame40Root.GetInstance().betNums[curValue];
        iamgeUp.sprite = UIGame40Root.GetInstance().betNums[curValue];
        // If the object was inactive, this runs OnEnable and attaches ChangeAni before Play
        // starts.
        this.gameObject.SetActive(true);

        imageMid.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        imageMid.fillOrigin = 1;
        imageMid.gameObject.SetActive(true);
        calendarAni.Play_FromAToBToBTransform(false);
    }
    #endregion

    public void StartCalendar(int curValue, int targetValue)
    {
        SetCalendarInfo(curValue, targetValue);
    }

    /// <summary>
    /// Shows one digit on the wheel without flipping, for the flashing digits of a slot being picked.
    /// </summary>
    public void PlayFlash(int value)
    {
        // Sets sprites only; it neither plays calendarAni nor changes state or the stored values.
        iamgeUp.sprite = UIGame40Root.GetInstance().betNums[value];
        imageMid.sprite = UIGame40Root.GetInstance().betNums[value];
        imageDown.sprite = UIGame40Root.GetInstance().betNums[value];
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// The subscription follows the active state, so hiding the object in Stop also ends the frame
    /// callbacks.
    /// </summary>
    void OnDisable()
    {
        calendarAni.curDelegete -= this.ChangeAni;
    }

    void OnEnable()
    {
        calendarAni.curDelegete += this.ChangeAni;
    }

    public void Stop_()
    {
        calendarAni.Stop();
        state = aniState.stop;
        this.gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjq(myTarget);
    }
}

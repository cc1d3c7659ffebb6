/*
 * Runs a drag-to-reveal card view. Dragging moves a value, nowDis, that is written as _MyDis to
 * both the front and back materials. Releasing either eases it back or, past a threshold, finishes
 * the reveal and swaps in the full face texture. ShowCard or OpenCard must be called first: they
 * find the renderers through Init, set the starting texture and clear the flags. Update reads the
 * pointer each frame, feeds world-space movement to onDrag and runs both release animations, with
 * nowStates and nowDis as the state they all share.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class PuKeCuoManager : MonoBehaviour
{
    /// <summary>
    /// The children named "front" and "back", found in Init; only their Renderers are used
    /// afterwards.
    /// </summary>
    private GameObject front;
    private GameObject back;

    /// <summary>
    /// Every shader value is written to both materials with the same number so the two layers stay
    /// in step. Renderer.material gives each renderer its own material instance, so these writes
    /// stay on this card.
    /// </summary>
    private Renderer frontRender;
    private Renderer backRender;

    //上次应用是否有触摸操作
    private bool oldTouchOk = false;

    //当前是否有触摸操作
    private bool touchOk = false;

    /// <summary>
    /// 上次触摸的坐标
    /// </summary>
    private float oldTouchx;

    private float oldTouchy;

    /// <summary>
    /// World-space point of the previous touching frame, from Camera.main.ScreenToWorldPoint;
    /// onDrag receives the difference between it and the current point.
    /// </summary>
    private Vector3 oldTouchPotint;

    /// <summary>
    /// 拖动已超过阈值，松手后开始翻开动画
    /// </summary>
    private bool willStartDongHua;

    /// <summary>
    /// 当离开屏幕的时候的动画
    /// </summary>
    private bool isStartDongHua;

    /// <summary>
    /// 没有任何操作上去的动画
    /// </summary>
    private bool isCoverBack;

    /// <summary>
    /// 已经掀开
    /// </summary>
    private bool isEnd;

    /// <summary>
    /// 判断是否点击了斜边按钮
    /// </summary>
    private bool oblique;

    /// <summary>
    /// 判断是否点击了左边按钮
    /// </summary>
    private bool isLeft;

    /// <summary>
    /// Time.time at release. Both release animations multiply the time elapsed since this moment
    /// rather than the frame time, so the step per frame grows the longer an animation runs.
    /// </summary>
    private float startDongHuaTime;

    private Texture[] Font;

    private Texture[] Back;
    /// <summary>
    /// Indexed 0..51 by selectTex with type true, so it needs at least 52 entries; this is the face
    /// shown once the reveal finishes.
    /// </summary>
    [SerializeField] private Texture[] Poker;
    /// <summary>
    /// Same indexing as Poker, read with type false for the texture shown from setup through the
    /// drag.
    /// </summary>
    [SerializeField] private Texture[] PokerCuo;
    /// <summary>
    /// Each entry needs a UI Image for the fade in arrowAlpha. They are shown while idle or easing
    /// back and hidden once a drag picks a state.
    /// </summary>
    [SerializeField] private GameObject[] arrowM;
    /// <summary>
    /// Its onDown is wired to oblueD while the component is enabled; a press on it sets isLeft to
    /// true, a press on buttonR sets it to false.
    /// </summary>
    [SerializeField] private GameObject buttonL;
    [SerializeField] private GameObject buttonR;

    /// <summary>
    /// Card number kept from ShowCard or OpenCard and passed to selectTex again when the reveal
    /// ends.
    /// </summary>
    private int Num;

    /// <summary>
    /// 1、3 左右操作
    /// 2、4 上下操作
    /// 5、6 斜边操作
    /// </summary>
    private int nowStates;
    /// <summary>
    /// Current drag value, the number written to _MyDis. Per state it stays within these ranges: 1
    /// from -240 to 200, 2 from -180 to 140, 3 from -200 to 240, 4 from -140 to 180, and 5 and 6
    /// from -260 to 220. At rest it holds 200 after ShowCard or OpenCard, or the value an animation
    /// stopped on.
    /// </summary>
    private float nowDis;

    /// <summary>
    /// The checks run in a fixed order and each one returns: finished card, then reveal animation,
    /// then ease-back animation, then pointer input. While either animation runs, pointer movement
    /// is never turned into a drag; a press during the ease-back only stops it.
    /// </summary>
    private void Update()
    {
        // isEnd is cleared only by ShowCard or OpenCard, so once set this branch logs and calls
        // ShowMyCard on every frame the component stays enabled.
        if (isEnd)
        {
            Debug.Log("结束偷看牌");
            UIGame11Root.GetInstance().ShowMyCard();
            //结束不再执行
            return;
        }
        else
        {
            // Reveal animation, started on release when willStartDongHua was armed. It is checked
            // before isCoverBack, which the same release also sets, so the reveal wins.
            if (isStartDongHua)
            {
                // Speed per state, multiplied by elapsed seconds. Its sign moves nowDis away from
                // the state's start value: down for states 1, 2, 5 and 6, up for 3 and 4.
                float startSpeed = 100;

                if (nowStates == 1)
                {
                    startSpeed = 280;
                }
                else if (nowStates == 2)
                {
                    startSpeed = 400;
                }
                else if (nowStates == 3)
                {
                    startSpeed = -280;
                }
                else if (nowStates == 4)
                {
                    startSpeed = -400;
                }
                else if (nowStates == 5)
                {
                    startSpeed = 480;
                }
                else if (nowStates == 6)
                {
                    startSpeed = 480;
                }
                else
                {
                    // In state 0 or any other unlisted state there is nothing to animate, so the
                    // full face is shown and the card ends at once.
                    frontRender.material.mainTexture = selectTex(Num, true);
                    isEnd = true;
                    return;
                }

                // Example, state 2 at speed 400: a frame 0.05 s after release takes 20 off nowDis,
                // and a frame at 0.1 s takes a further 40. The motion speeds up until the limit is
                // crossed.
                float dongTimes = (Time.time - startDongHuaTime) * startSpeed;
                nowDis = nowDis - dongTimes;
                //按照不同的动画形式进行改变
                if (nowStates == 1)
                {
                    // Each state ends at the far end of its own range. Crossing it clamps nowDis,
                    // shows the Poker face, sets isEnd and returns nowStates to 0.
                    if (nowDis < -240)
                    {
                        nowDis = -240;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }
                else if (nowStates == 2)
                {
                    if (nowDis < -180)
                    {
                        nowDis = -180;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }
                else if (nowStates == 3)
                {
                    if (nowDis > 240)
                    {
                        nowDis = 240;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }
                else if (nowStates == 4)
                {
                    if (nowDis > 180)
                    {
                        nowDis = 180;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }
                else if (nowStates == 5)
                {
                    if (nowDis < -240)
                    {
                        // The diagonal states stop once below -240 but clamp to -260, the diagonal
                        // lower limit also used by onDrag.
                        nowDis = -260;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }
                else if (nowStates == 6)
                {
                    if (nowDis < -240)
                    {
                        nowDis = -260;
                        frontRender.material.mainTexture = selectTex(Num, true);
                        isEnd = true;
                        nowStates = 0;
                    }
                }

                // Written on every frame of the animation, including the frame that sets isEnd.
                frontRender.material.SetFloat("_MyDis", nowDis);
                backRender.material.SetFloat("_MyDis", nowDis);

                return;
            }

            // Ease-back animation toward the state's start value. It starts on release, or on any
            // frame with no button held while nowDis is not 0.
            if (isCoverBack)
            {
                // A press during the ease-back cancels it and leaves nowStates and nowDis where
                // they are, so the following frames continue the drag in the same state.
                if (Input.GetMouseButton(0))
                {
                    //动画期间进行触摸结束动画
                    isCoverBack = false;
                }
                else
                {
                    // States 1 to 4 use the same magnitudes as the reveal, but here they are added
                    // instead of subtracted, so nowDis returns to where the drag began; the
                    // diagonals use 220.
                    float startSpeed = 140;
                    if (nowStates == 1)
                    {
                        startSpeed = 280;
                    }
                    else if (nowStates == 2)
                    {
                        startSpeed = 400;
                    }
                    else if (nowStates == 3)
                    {
                        startSpeed = -280;
                    }
                    else if (nowStates == 4)
                    {
                        startSpeed = -400;
                    }
                    else if (nowStates == 5)
                    {
                        startSpeed = 220;
                    }
                    else if (nowStates == 6)
                    {
                        startSpeed = 220;
                    }
                    else
                    {
                        // With nowStates 0 the card is already at rest, so the flag is cleared
                        // without touching the materials.
                        isCoverBack = false;
                        return;
                    }

                    float dongTimes = (Time.time - startDongHuaTime) * startSpeed;
                    // Example, state 1 with nowDis at -100: a frame 0.2 s after release adds 56,
                    // giving -44, and later frames add more until 200 is reached.
                    nowDis = nowDis + dongTimes;

                    if (nowStates == 1)
                    {
                        if (nowDis >= 200)
                        {
                            // Reaching the start value resets nowStates to 0, so the next drag
                            // picks a direction again and may take a different one.
                            nowDis = 200;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }
                    else if (nowStates == 2)
                    {
                        if (nowDis >= 140)
                        {
                            nowDis = 140;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }
                    else if (nowStates == 3)
                    {
                        if (nowDis <= -200)
                        {
                            nowDis = -200;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }
                    else if (nowStates == 4)
                    {
                        if (nowDis <= -140)
                        {
                            nowDis = -140;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }
                    else if (nowStates == 5)
                    {
                        if (nowDis > 180)
                        {
                            // The diagonals stop once above 180 but are set to 200, not to the 220
                            // they start from in onDrag.
                            nowDis = 200;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }
                    else if (nowStates == 6)
                    {
                        if (nowDis > 180)
                        {
                            nowDis = 200;
                            isCoverBack = false;
                            nowStates = 0;
                        }
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);

                    // Arrows are shown again on every frame of the ease-back.
                    CloseArrow(true);
                }


                // Returns whether or not the press cancelled the animation, so pointer input is
                // read from the next frame on.
                return;
            }

            // This frame's screen position is stored. touchOk and oldTouchOk together tell a held
            // pointer from the first frame of a press.
            if (Input.GetMouseButton(0))
            {
                // oldTouchOk keeps last frame's touchOk. The first frame of a press therefore has
                // oldTouchOk false and only sets the reference point.
                if (touchOk)
                {
                    oldTouchOk = true;
                }
                else
                {
                    oldTouchOk = false;
                }

                //获取触摸点的坐标
                isCoverBack = false;
                touchOk = true;
                oldTouchx = Input.mousePosition.x;
                oldTouchy = Input.mousePosition.y;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                touchOk = false;
                //初始重置斜翻
                oblique = false;
                oldTouchx = Input.mousePosition.x;
                oldTouchy = Input.mousePosition.y;
                // A nowDis of 0 starts neither animation.
                if (nowDis == 0)
                {
                }
                else
                {
                    //如果离开了触摸屏幕
                    isCoverBack = true;
                    // The ease-back is always set here. When a drag has armed willStartDongHua,
                    // the reveal is set too and takes priority in Update.
                    startDongHuaTime = Time.time;
                    if (willStartDongHua)
                    {
                        isStartDongHua = true;
                        startDongHuaTime = Time.time;
                    }
                }
            }
            else
            {
                // Same handling as the release frame, except that oblique is left as it is.
                touchOk = false;
                if (nowDis == 0)
                {
                    //开始点击但是从来没有进行触摸过一次
                }
                else
                {
                    //如果离开了触摸屏幕
                    isCoverBack = true;
                    // Each idle frame with nowDis non-zero sets isCoverBack again. When nowStates
                    // is 0, the ease-back block just clears it on the next frame.
                    startDongHuaTime = Time.time;
                    if (willStartDongHua)
                    {
                        isStartDongHua = true;
                        startDongHuaTime = Time.time;
                    }
                }
            }

            Vector3 newPoint = new Vector3();
            //触摸运行过程中进行
            if (touchOk)
            {
                // The stored screen position is converted at the camera's near clip plane. The
                // delta passed to onDrag is therefore in world units, and the 320 by 230 check
                // uses the same units.
                newPoint = Camera.main.ScreenToWorldPoint(new Vector3(oldTouchx, oldTouchy,
                    Camera.main.nearClipPlane));
                // Only a pointer that was also held on the previous frame yields a delta.
                if (oldTouchOk)
                {
                    onDrag((newPoint.x - oldTouchPotint.x), (newPoint.y - oldTouchPotint.y));
                }
                else
                {
                    // On the first frame of a press, a point outside the box clears touchOk. The
                    // next frame then again counts as a first frame, so the drag begins only once
                    // the pointer is inside the box.
                    if (Mathf.Abs(newPoint.x) < 320 && Mathf.Abs(newPoint.y) < 230)
                    {
                    }
                    else
                    {
                        touchOk = false;
                    }
                }

                // Updated on every touching frame, including the first, so each onDrag call sees
                // one frame's movement only.
                oldTouchPotint = newPoint;
            }
        }
    }

    /// <summary>
    /// Undoes the OnEnable subscriptions so that repeated enable and disable cycles keep oblueD
    /// attached once per button.
    /// </summary>
    private void OnDisable()
    {
        EventTriggerListener.GetOrCreate(buttonL).onDown -= this.oblueD;
        EventTriggerListener.GetOrCreate(buttonR).onDown -= this.oblueD;
    }

    /// <summary>
    /// Expects child objects named "front" and "back", each with a Renderer. It restarts the
    /// infinite fade tween on every arrow each time it is called.
    /// </summary>
    void Init()
    {
        front = transform.Find("front").gameObject;
        frontRender = front.GetComponent<Renderer>();
        back = transform.Find("back").gameObject;
        backRender = back.GetComponent<Renderer>();
        arrowAlpha();
        // Arrows start visible; onDrag hides them when a drag picks a state.
        CloseArrow(true);
    }

    /// <summary>
    /// Init must run first because the texture is assigned through frontRender, which Init fetches.
    /// Both materials start at _isHeng 1, _MyDis 200 and _MyR 20, and the animation flags go back
    /// to idle; oblique, isLeft and the touch flags keep their values.
    /// </summary>
    public void ShowCard(int num)
    {
        Init();
        Num = num;
        Debug.Log("当前翻牌的数字为" + num);
        // A number outside selectTex's ranges logs an error and leaves the texture null.
        frontRender.material.mainTexture = selectTex(num, false);
        // Activating the object runs OnEnable when it was inactive, which wires the side buttons.
        this.gameObject.SetActive(true);
        frontRender.material.SetFloat("_isHeng", 1);
        frontRender.material.SetFloat("_MyDis", 200);
        // Kept equal to the _MyDis just written so the first ease-back or drag starts from the
        // same value.
        nowDis = 200;
        frontRender.material.SetFloat("_MyR", 20);

        backRender.material.SetFloat("_isHeng", 1);
        backRender.material.SetFloat("_MyDis", 200);
        backRender.material.SetFloat("_MyR", 20);

        // This method and OpenCard are the only places that clear willStartDongHua, so each card
        // needs a fresh drag past the threshold before a release reveals it.
        nowStates = 0;
        isStartDongHua = false;
        isEnd = false;
        isCoverBack = false;
        willStartDongHua = false;
    }

    /// <summary>
    /// Same effect as oblueD: any press sets oblique, and isLeft is true only when go is buttonL.
    /// </summary>
    public void OnLeft(GameObject go, PointerEventData data)
    {
        oblique = true;
        Debug.Log("点击了斜边按钮了");
        if (go == buttonL)
        {
            isLeft = true;
            Debug.Log("+++++++++++++");
        }
        else
        {
            isLeft = false;
            Debug.Log("------------");
        }
    }

    /// <summary>
    /// 箭头的淡入淡出
    /// </summary>
    private void arrowAlpha()
    {
        // The fade runs on each entry's Image component.
        for (int i = 0; i < arrowM.Length; ++i)
        {
            // Loops -1 means the yoyo fade repeats until the tween is killed. Any earlier fade on
            // the same image is killed before the new one starts.
            UnityEngine.UI.Image arrowImage = arrowM[i].GetComponent<UnityEngine.UI.Image>();
            arrowImage.DOKill();
            arrowImage.DOFade(1, 1).SetLoops(-1, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Sets every arrow active to the given value: true shows them and false hides them.
    /// </summary>
    private void CloseArrow(bool isFlase)
    {
        for (int i = 0; i < arrowM.Length; ++i)
        {
            arrowM[i].SetActive(isFlase);
        }
    }

    /// <summary>
    /// 根据卡牌的信息获取卡牌的图片
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    private Texture selectTex(int c, bool type)
    {
        // Maps the card number to an index 0..51 in four blocks of 13: 1–13 to 0–12, 17–29 to
        // 13–25, 33–45 to 26–38 and 49–61 to 39–51. type true reads Poker, and false reads
        // PokerCuo.
        int num = 0;
        if (c >= 1 && c <= 13)
        {
            num = c - 1;
            if (type)
            {
                return Poker[num];
            }
            return PokerCuo[num];
        }

        if (c >= 17 && c <= 29)
        {
            // Example: c = 17 gives num 1 and index 13, and c = 29 gives 13 and index 25, so this
            // block starts right after index 12.
            num = c - 16;
            if (type) return Poker[num + 12];
            return PokerCuo[num + 12];
        }

        if (c >= 33 && c <= 45)
        {
            num = c - 32;
            if (type) return Poker[num + 25];
            return PokerCuo[num + 25];
        }

        if (c >= 49 && c <= 61)
        {
            // c = 61 gives num 13 and index 51, the highest index read, so both arrays need 52
            // entries.
            num = c - 48;
            if (type) return Poker[num + 38];
            return PokerCuo[num + 38];
        }

        // Any other value, such as 0, 14 to 16 or 62, logs an error and returns null.
        Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + c);
        return null;
    }

    /// <summary>
    /// Added to both side buttons in OnEnable, with go being the pressed button. oblique stays set
    /// until Update clears it on the next release frame.
    /// </summary>
    public void oblueD(GameObject go, PointerEventData data)
    {
        oblique = true;
        Debug.Log("点击了斜边按钮了");
        if (go == buttonL)
        {
            isLeft = true;
            Debug.Log("+++++++++++++");
        }
        else
        {
            isLeft = false;
            Debug.Log("------------");
        }
    }

    /// <summary>
    /// Runs the same state transitions as onDrag on the same fields, taking a movement (x, y) since
    /// the previous call; Update itself calls onDrag.
    /// </summary>
    public void DragCard(float x, float y)
    {
        switch (nowStates)
        {
            case 0:
                // A zero movement leaves nowStates at 0, so the first non-zero movement decides
                // the state.
                if (x == 0 && y == 0)
                {
                    return;
                }

                Debug.Log(oblique);
                // With a side button pressed, the direction of the movement is ignored. buttonR
                // (isLeft false) gives state 6 and buttonL gives state 5, and both start at 220.
                if (oblique)
                {
                    Debug.Log("此时是斜的++++++++++++++++");
                    if (isLeft == false)
                    {
                        Debug.Log(" X是小于0的 此时从右往左---------------" + x);
                        nowStates = 6;
                        nowDis = 220;
                        frontRender.material.SetFloat("_isHeng", 5);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 5);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        Debug.Log(" X是大于0的 此时从左往右++++++++++++++" + x);
                        nowStates = 5;
                        nowDis = 220;
                        frontRender.material.SetFloat("_isHeng", 4);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 4);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }

                    CloseArrow(false);
                    return;
                }

                CloseArrow(false);
                // Otherwise the larger component decides, and equal magnitudes fall to the
                // vertical branch because the test is strict. Example: (-5, 2) gives state 1, and
                // (5, -5) gives state 4.
                if (Mathf.Abs(x) > Mathf.Abs(y))
                {
                    Debug.Log("沿着X轴滑动");
                    if (x <= 0)
                    {
                        // The movement that picks the state is not applied; nowDis starts from the
                        // state's start value, and the next call moves it.
                        nowStates = 1;
                        frontRender.material.SetFloat("_isHeng", 1);
                        frontRender.material.SetFloat("_MyDis", 200);
                        nowDis = 200;
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 100);
                        backRender.material.SetFloat("_isHeng", 1);
                        backRender.material.SetFloat("_MyDis", 200);
                        backRender.material.SetFloat("_flipPos", 100);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        nowStates = 3;
                        nowDis = -200;
                        frontRender.material.SetFloat("_isHeng", 3);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", -100);
                        backRender.material.SetFloat("_isHeng", 3);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", -100);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                }
                else
                {
                    Debug.Log("沿着Y轴滑动");
                    if (y >= 0)
                    {
                        nowStates = 2;
                        nowDis = 140;
                        frontRender.material.SetFloat("_isHeng", 0);
                        frontRender.material.SetFloat("_MyDis", 140);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 0);
                        backRender.material.SetFloat("_MyDis", 140);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        nowStates = 4;
                        nowDis = -140;
                        frontRender.material.SetFloat("_isHeng", 2);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", -70);
                        backRender.material.SetFloat("_isHeng", 2);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", -70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                }

                break;
            case 1:
                // State 1: leftward movement (negative x) lowers nowDis from 200. Going below -40,
                // a total of 240 units of leftward movement from the start, arms the reveal.
                nowDis = nowDis + x;
                if (nowDis > 200)
                {
                    // Moving back right past the start switches to state 3 and carries the
                    // overshoot: nowDis 195 plus x 10 gives 205, which becomes -195 in state 3.
                    nowStates = 3;
                    nowDis = -200 + (nowDis - 200);
                    if (nowDis > 240)
                    {
                        nowDis = 240;
                    }

                    frontRender.material.SetFloat("_isHeng", 3);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", -100);
                    backRender.material.SetFloat("_flipPos", -100);
                    backRender.material.SetFloat("_isHeng", 3);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -240)
                {
                    // -240 is the far limit. The reveal stays armed even if the drag later comes
                    // back above -40, because nothing here clears willStartDongHua.
                    nowDis = -240;
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }
                }
                else
                {
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }
                }

                break;
            case 2:
                // State 2 subtracts y, so upward movement lowers nowDis from 140. Moving down past
                // 140 switches to state 4 with the overshoot, capped at 180.
                nowDis = nowDis - y;
                if (nowDis > 140)
                {
                    nowStates = 4;
                    nowDis = -140 + (nowDis - 140);
                    if (nowDis > 180)
                    {
                        nowDis = 180;
                    }

                    frontRender.material.SetFloat("_isHeng", 2);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", -70);
                    backRender.material.SetFloat("_flipPos", -70);
                    backRender.material.SetFloat("_isHeng", 2);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -180)
                {
                    nowDis = -180;
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 3:
                // State 3 mirrors state 1: rightward movement raises nowDis from -200, arms the
                // reveal above 40 and stops at 240.
                nowDis = nowDis + x;
                if (nowDis < -200)
                {
                    nowStates = 1;
                    // Moving back left past -200 switches to state 1: nowDis -205 gives 200 - 5 =
                    // 195.
                    nowDis = 200 - (-200 - nowDis);
                    if (nowDis < -240)
                    {
                        nowDis = -240;
                    }

                    frontRender.material.SetFloat("_isHeng", 1);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 100);
                    backRender.material.SetFloat("_flipPos", 100);
                    backRender.material.SetFloat("_isHeng", 1);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis > 240)
                {
                    nowDis = 240;
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }
                }
                else
                {
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }
                }

                break;
            case 4:
                // State 4 mirrors state 2: downward movement (negative y) raises nowDis from -140,
                // arms above 40 and stops at 180. Moving up past -140 switches to state 2.
                nowDis = nowDis - y;
                if (nowDis < -140)
                {
                    nowStates = 2;
                    nowDis = 140 - (-140 - nowDis);
                    if (nowDis < -180)
                    {
                        nowDis = -180;
                    }

                    frontRender.material.SetFloat("_isHeng", 0);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 0);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis > 180)
                {
                    nowDis = 180;
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 5:
                // The larger-magnitude component drives the diagonal, with y taken on a tie.
                // Subtracting it means rightward or upward movement lowers nowDis from 220.
                float TargetX5 = Mathf.Abs(x) > Mathf.Abs(y) ? x : y;
                nowDis = nowDis - TargetX5;
                // Going above 220 switches to state 6 at exactly 220, with _isHeng 6 written to
                // both materials.
                if (nowDis > 220)
                {
                    nowStates = 6;
                    nowDis = 220;
                    if (nowDis < -260)
                    {
                        nowDis = -260;
                    }

                    frontRender.material.SetFloat("_isHeng", 6);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 6);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -260)
                {
                    // -260 is the diagonal limit. The diagonals arm the reveal below -25, a
                    // shorter distance from their start than the straight states need.
                    nowDis = -260;
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 6:
                // In state 6 a dominant y is subtracted but a dominant x is added, so leftward or
                // upward movement lowers nowDis. Example: (-8, 3) lowers it by 8 here, while in
                // state 5 the same movement raises it by 8.
                float TargetX6 = Mathf.Abs(x) > Mathf.Abs(y) ? x : y;
                if (TargetX6 == y)
                {
                    nowDis = nowDis - TargetX6;
                }
                else
                {
                    nowDis = nowDis + TargetX6;
                }

                // Going above 220 switches to state 5 at 220, with _isHeng 5 written to both
                // materials.
                if (nowDis > 220)
                {
                    nowStates = 5;
                    nowDis = 220;
                    if (nowDis < -260)
                    {
                        nowDis = -260;
                    }

                    frontRender.material.SetFloat("_isHeng", 5);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 5);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -260)
                {
                    nowDis = -260;
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
        }
    }

    void OnEnable()
    {
        // Subscribes oblueD to the press of each side button; OnDisable removes these again.
        EventTriggerListener.GetOrCreate(buttonL).onDown += this.oblueD;
        EventTriggerListener.GetOrCreate(buttonR).onDown += this.oblueD;
    }

    /// <summary>
    /// Sets up a card the same way as ShowCard: Init runs, the PokerCuo face for num is set, both
    /// materials get _isHeng 1, _MyDis 200 and _MyR 20, and all animation flags are cleared.
    /// </summary>
    public void OpenCard(int num)
    {
        Init();
        Num = num;
        Debug.Log("当前翻牌的数字为" + num);
        frontRender.material.mainTexture = selectTex(num, false);
        this.gameObject.SetActive(true);
        frontRender.material.SetFloat("_isHeng", 1);
        frontRender.material.SetFloat("_MyDis", 200);
        nowDis = 200;
        frontRender.material.SetFloat("_MyR", 20);

        backRender.material.SetFloat("_isHeng", 1);
        backRender.material.SetFloat("_MyDis", 200);
        backRender.material.SetFloat("_MyR", 20);

        nowStates = 0;
        isStartDongHua = false;
        isEnd = false;
        isCoverBack = false;
        willStartDongHua = false;
    }

    /// <summary>
    /// Called by Update with the world-space movement since the previous touching frame. In state 0
    /// it picks a direction. In states 1 to 6 it moves nowDis, clamps it, arms willStartDongHua
    /// past a threshold, and switches to the opposite state on the same axis when the drag crosses
    /// back over the start value.
    /// </summary>
    public void onDrag(float x, float y)
    {
        switch (nowStates)
        {
            case 0:
                // Zero movement, such as a pointer held still, waits in state 0.
                if (x == 0 && y == 0)
                {
                    return;
                }

                //先判断是否斜边，再判断是水平还是上下滑
                Debug.Log(oblique);
                // Update clears oblique on every release, so a diagonal state needs a side-button
                // press within the same gesture.
                if (oblique)
                {
                    Debug.Log("此时是斜的++++++++++++++++");
                    if (isLeft == false)
                    {
                        Debug.Log(" X是小于0的 此时从右往左---------------" + x);
                        nowStates = 6;
                        nowDis = 220;
                        frontRender.material.SetFloat("_isHeng", 5);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 5);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        Debug.Log(" X是大于0的 此时从左往右++++++++++++++" + x);
                        nowStates = 5;
                        nowDis = 220;
                        frontRender.material.SetFloat("_isHeng", 4);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 4);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }

                    CloseArrow(false);
                    return;
                }

                //如果不是斜边翻牌，先关闭箭头
                CloseArrow(false);
                if (Mathf.Abs(x) > Mathf.Abs(y))
                {
                    Debug.Log("沿着X轴滑动");
                    // Leftward or zero x gives state 1 from 200 with _flipPos 100; rightward gives
                    // state 3 from -200 with _flipPos -100.
                    if (x <= 0)
                    {
                        nowStates = 1;
                        frontRender.material.SetFloat("_isHeng", 1);
                        frontRender.material.SetFloat("_MyDis", 200);
                        nowDis = 200;
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 100);

                        backRender.material.SetFloat("_isHeng", 1);
                        backRender.material.SetFloat("_MyDis", 200);
                        backRender.material.SetFloat("_flipPos", 100);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        nowStates = 3;
                        nowDis = -200;
                        frontRender.material.SetFloat("_isHeng", 3);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", -100);
                        backRender.material.SetFloat("_isHeng", 3);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", -100);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                }
                else
                {
                    Debug.Log("沿着Y轴滑动");
                    //如果是上下
                    if (y >= 0)
                    {
                        // Upward or zero y gives state 2 from 140 with _flipPos 70; downward gives
                        // state 4 from -140 with _flipPos -70.
                        nowStates = 2;
                        nowDis = 140;
                        frontRender.material.SetFloat("_isHeng", 0);
                        frontRender.material.SetFloat("_MyDis", 140);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_isHeng", 0);
                        backRender.material.SetFloat("_MyDis", 140);
                        backRender.material.SetFloat("_flipPos", 70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                    else
                    {
                        nowStates = 4;
                        nowDis = -140;
                        frontRender.material.SetFloat("_isHeng", 2);
                        frontRender.material.SetFloat("_MyDis", nowDis);
                        frontRender.material.SetFloat("_MyR", 20);
                        frontRender.material.SetFloat("_flipPos", -70);
                        backRender.material.SetFloat("_isHeng", 2);
                        backRender.material.SetFloat("_MyDis", nowDis);
                        backRender.material.SetFloat("_flipPos", -70);
                        backRender.material.SetFloat("_MyR", 20);
                    }
                }

                break;
            case 1:
                // Example in state 1: from 200, moves of -100, -100 and -50 give 100, 0 and -50,
                // and the last one crosses -40 and arms the reveal.
                nowDis = nowDis + x;
                if (nowDis > 200)
                {
                    nowStates = 3;
                    // The overshoot starts from -200, so the cap at 240 only comes into play for a
                    // single movement larger than 440.
                    nowDis = -200 + (nowDis - 200);
                    if (nowDis > 240)
                    {
                        nowDis = 240;
                    }

                    frontRender.material.SetFloat("_isHeng", 3);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", -100);
                    backRender.material.SetFloat("_flipPos", -100);
                    backRender.material.SetFloat("_isHeng", 3);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -240)
                {
                    nowDis = -240;
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }
                }
                else
                {
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }
                }

                break;
            case 2:
                // Example in state 2: from 140, an upward move of 200 gives -60, which is below
                // -40, so the reveal is armed.
                nowDis = nowDis - y;
                if (nowDis > 140)
                {
                    nowStates = 4;
                    // Example: nowDis 130 and y = -20 give 150, which becomes -130 in state 4.
                    nowDis = -140 + (nowDis - 140);
                    if (nowDis > 180)
                    {
                        nowDis = 180;
                    }

                    frontRender.material.SetFloat("_isHeng", 2);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", -70);
                    backRender.material.SetFloat("_flipPos", -70);
                    backRender.material.SetFloat("_isHeng", 2);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -180)
                {
                    nowDis = -180;
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 3:
                // Example in state 3: from -200, x = 250 gives 50, which is above 40 and arms the
                // reveal.
                nowDis = nowDis + x;
                if (nowDis < -200)
                {
                    nowStates = 1;
                    nowDis = 200 - (-200 - nowDis);
                    if (nowDis < -240)
                    {
                        nowDis = -240;
                    }

                    frontRender.material.SetFloat("_isHeng", 1);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 100);
                    backRender.material.SetFloat("_flipPos", 100);
                    backRender.material.SetFloat("_isHeng", 1);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis > 240)
                {
                    nowDis = 240;
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }
                }
                else
                {
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }
                }

                break;
            case 4:
                nowDis = nowDis - y;
                if (nowDis < -140)
                {
                    nowStates = 2;
                    // Example: nowDis -135 and y = 15 give -150, which becomes 130 in state 2.
                    nowDis = 140 - (-140 - nowDis);
                    if (nowDis < -180)
                    {
                        nowDis = -180;
                    }

                    frontRender.material.SetFloat("_isHeng", 0);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 0);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis > 180)
                {
                    nowDis = 180;
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis > 40)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 5:
                //这种情况是从左往右
                float TargetX5 = Mathf.Abs(x) > Mathf.Abs(y) ? x : y;
                // Example in state 5: from 220, a move of (30, 10) uses x = 30 and gives 190.
                // Reaching below -25 takes a total of more than 245.
                nowDis = nowDis - TargetX5;
                if (nowDis > 220)
                {
                    nowStates = 6;
                    nowDis = 220;
                    if (nowDis < -260)
                    {
                        nowDis = -260;
                    }

                    frontRender.material.SetFloat("_isHeng", 6);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 6);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -260)
                {
                    nowDis = -260;
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
            case 6:
                //这种情况是从右往左
                float TargetX6 = Mathf.Abs(x) > Mathf.Abs(y) ? x : y;
                // Comparing with y tells which component was chosen, since a chosen x always
                // differs from y.
                if (TargetX6 == y)
                {
                    nowDis = nowDis - TargetX6;
                }
                else
                {
                    nowDis = nowDis + TargetX6;
                }

                if (nowDis > 220)
                {
                    nowStates = 5;
                    nowDis = 220;
                    if (nowDis < -260)
                    {
                        nowDis = -260;
                    }

                    frontRender.material.SetFloat("_isHeng", 5);
                    frontRender.material.SetFloat("_MyDis", nowDis);
                    frontRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_flipPos", 70);
                    backRender.material.SetFloat("_isHeng", 5);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else if (nowDis < -260)
                {
                    nowDis = -260;
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }
                else
                {
                    if (nowDis < -25)
                    {
                        willStartDongHua = true;
                    }

                    frontRender.material.SetFloat("_MyDis", nowDis);
                    backRender.material.SetFloat("_MyDis", nowDis);
                }

                break;
        }
    }

    /// <summary>
    /// Nothing is set up here; ShowCard or OpenCard do the setup by calling Init.
    /// </summary>
    void Start()
    {
    }
}

/*
 * Drives an interactive card peel: the player drags on screen to fold back a face-down card, and
 * the fold is drawn by the front and back renderers through the shader floats _isHeng (fold mode),
 * _MyDis (fold distance), _MyR and _flipPos. ShowCard must run first, since it looks up the
 * children, sets the peel texture and resets all state. Each Update turns mouse movement into
 * deltas for Slide. On the first non-zero move, Slide picks one of six fold modes in nowStates:
 * four edge directions, or two diagonal corners if a corner button was pressed. It then moves
 * nowDis within that mode's range. On release the fold either springs back to its rest distance
 * or, once the mode's threshold was passed, runs on to its far limit, swaps in the full face
 * texture and sets isEnd, after which each Update calls UIGame11Root's ShowMyCard.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PuKeCuoManagerv : MonoBehaviour
{
	/// <summary>
	/// Child objects found by name in Init; both renderers always get the same _MyDis so the two
	/// faces fold together.
	/// </summary>
	private GameObject front;

	private GameObject back;

	private Renderer frontRender;

	private Renderer backRender;

	/// <summary>
	/// True when the button was already held on the previous frame, so a Slide delta can be taken
	/// against oldTouchPotint.
	/// </summary>
	private bool oldTouchOk;

	private bool touchOk;

	/// <summary>
	/// Holds the mouse y (and oldTouchy the mouse x); they are passed to ScreenToWorldPoint in that
	/// swapped order.
	/// </summary>
	private float oldTouchx;

	private float oldTouchy;

	private Vector3 oldTouchPotint;

	/// <summary>
	/// Set by Slide once the fold passes its mode's threshold; on release it turns the spring-back
	/// into the auto-finish animation.
	/// </summary>
	private bool willStartDongHua;

	/// <summary>
	/// Auto-finish in progress; Update checks it before isCoverBack, so it wins when both are set
	/// on release.
	/// </summary>
	private bool isStartDongHua;

	private bool isCoverBack;

	private bool isEnd;

	/// <summary>
	/// Set by a corner button press and cleared on mouse up; only read by Slide while nowStates is
	/// 0.
	/// </summary>
	private bool oblique;

	private bool isLeft;

	private float startDongHuaTime;

	private Texture[] Font;

	private Texture[] Back;

	/// <summary>
	/// Full face textures used when the peel completes; PokerCuo holds the ones shown while
	/// peeling. Both are indexed 0 to 51 by GetCardTexture.
	/// </summary>
	[SerializeField]
	private Texture[] Poker;

	[SerializeField]
	private Texture[] PokerCuo;

	[SerializeField]
	private GameObject[] arrowM;

	[SerializeField]
	private GameObject buttonL;

	[SerializeField]
	private GameObject buttonR;

	private int Num;

	/// <summary>
	/// 0 means no direction chosen yet; 1 and 3 are horizontal folds, 2 and 4 vertical, 5 and 6 the
	/// diagonal corner folds.
	/// </summary>
	private int nowStates;

	/// <summary>
	/// Current fold distance sent to _MyDis. Rest values are 200 or -200 for horizontal, 140 or
	/// -140 for vertical and 220 for diagonal.
	/// </summary>
	private float nowDis;

	/// <summary>
	/// Handler for both corner buttons; isLeft picks mode 5 and its absence mode 6 on the next
	/// Slide from state 0.
	/// </summary>
	public void OnCornerButtonDown(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
	{
		oblique = true;
		Debug.Log("点击了斜边按钮了" + oldTouchOk);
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
	/// Called from ShowCard, so the child lookups and the arrow tween restart on every card shown.
	/// </summary>
	private void Init()
	{
		front = base.transform.Find("front").gameObject;
		frontRender = front.GetComponent<Renderer>();
		back = base.transform.Find("back").gameObject;
		backRender = back.GetComponent<Renderer>();
		StartArrowBlink();
		SetArrowsActive(true);
	}

	private void OnEnable()
	{
		// OnDisable removes the same handler; the removal matches because C# delegates compare by
		// target and method.
		EventTriggerListener.GetOrCreate(buttonL).onDown += new EventTriggerListener.PointerEventHandler(OnCornerButtonDown);
		EventTriggerListener.GetOrCreate(buttonR).onDown += new EventTriggerListener.PointerEventHandler(OnCornerButtonDown);
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Stays true until ShowCard resets it, so ShowMyCard is called on every frame in between.
		if (isEnd)
		{
			Debug.Log("结束偷看牌");
			UIGame11Root.GetInstance().ShowMyCard();
			return;
		}
		if (isStartDongHua)
		{
			// Per-mode speed. The sign sets the direction, so modes 3 and 4 move nowDis upward
			// through the subtraction below.
			float num = 100f;
			if (nowStates == 1)
			{
				num = 280f;
			}
			else if (nowStates == 2)
			{
				num = 400f;
			}
			else if (nowStates == 3)
			{
				num = -280f;
			}
			else if (nowStates == 4)
			{
				num = -400f;
			}
			else if (nowStates == 5)
			{
				num = 480f;
			}
			else
			{
				if (nowStates != 6)
				{
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					return;
				}
				num = 480f;
			}
			// The step is elapsed time since release times speed, so the motion speeds up. In mode
			// 1, 0.1 s after release it subtracts 28 that frame.
			float num2 = (Time.time - startDongHuaTime) * num;
			nowDis -= num2;
			if (nowStates == 1)
			{
				// Each mode stops at its far limit, shows the full face texture and sets isEnd;
				// the shader gets the clamped value this same frame.
				if (nowDis < -240f)
				{
					nowDis = -240f;
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					nowStates = 0;
				}
			}
			else if (nowStates == 2)
			{
				if (nowDis < -180f)
				{
					nowDis = -180f;
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					nowStates = 0;
				}
			}
			else if (nowStates == 3)
			{
				if (nowDis > 240f)
				{
					nowDis = 240f;
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					nowStates = 0;
				}
			}
			else if (nowStates == 4)
			{
				if (nowDis > 180f)
				{
					nowDis = 180f;
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					nowStates = 0;
				}
			}
			else if (nowStates == 5)
			{
				if (nowDis < -240f)
				{
					nowDis = -260f;
					frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
					isEnd = true;
					nowStates = 0;
				}
			}
			else if (nowStates == 6 && nowDis < -240f)
			{
				nowDis = -260f;
				frontRender.material.mainTexture = GetCardTexture(Num, willMasterCoverPukeColor: true);
				isEnd = true;
				nowStates = 0;
			}
			// Reached only after a mode was matched; the unknown-mode case returned earlier.
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
		}
		else if (isCoverBack)
		{
			// Pressing again cancels the spring-back and skips input for this frame; the next
			// frame picks up the drag from the current nowDis.
			if (Input.GetMouseButton(0))
			{
				isCoverBack = false;
				return;
			}
			// Spring-back speeds mirror the finish speeds with the opposite effect, since nowDis
			// is added here instead of subtracted.
			float num3 = 140f;
			if (nowStates == 1)
			{
				num3 = 280f;
			}
			else if (nowStates == 2)
			{
				num3 = 400f;
			}
			else if (nowStates == 3)
			{
				num3 = -280f;
			}
			else if (nowStates == 4)
			{
				num3 = -400f;
			}
			else if (nowStates == 5)
			{
				num3 = 220f;
			}
			else
			{
				if (nowStates != 6)
				{
					isCoverBack = false;
					return;
				}
				num3 = 220f;
			}
			// Like the finish step, this grows with time since release. Reaching the mode's rest
			// value resets nowStates to 0, so the next drag chooses a direction again.
			float num4 = (Time.time - startDongHuaTime) * num3;
			nowDis += num4;
			if (nowStates == 1)
			{
				if (nowDis >= 200f)
				{
					nowDis = 200f;
					isCoverBack = false;
					nowStates = 0;
				}
			}
			else if (nowStates == 2)
			{
				if (nowDis >= 140f)
				{
					nowDis = 140f;
					isCoverBack = false;
					nowStates = 0;
				}
			}
			else if (nowStates == 3)
			{
				if (nowDis <= -200f)
				{
					nowDis = -200f;
					isCoverBack = false;
					nowStates = 0;
				}
			}
			else if (nowStates == 4)
			{
				if (nowDis <= -140f)
				{
					nowDis = -140f;
					isCoverBack = false;
					nowStates = 0;
				}
			}
			else if (nowStates == 5)
			{
				// The diagonal modes return to 200 rather than their starting 220.
				if (nowDis > 180f)
				{
					nowDis = 200f;
					isCoverBack = false;
					nowStates = 0;
				}
			}
			else if (nowStates == 6 && nowDis > 180f)
			{
				nowDis = 200f;
				isCoverBack = false;
				nowStates = 0;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
			SetArrowsActive(true);
			return;
		}
		// While held, the position is re-read every frame. The first held frame (oldTouchOk false)
		// only records a reference point.
		if (Input.GetMouseButton(0))
		{
			if (touchOk)
			{
				oldTouchOk = true;
			}
			else
			{
				oldTouchOk = false;
				Debug.Log("oldTouchOk" + oldTouchOk);
			}
			isCoverBack = false;
			touchOk = true;
			oldTouchx = Input.mousePosition.y;
			oldTouchy = Input.mousePosition.x;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			touchOk = false;
			oblique = false;
			oldTouchx = Input.mousePosition.y;
			oldTouchy = Input.mousePosition.x;
			// A nonzero fold on release starts the spring-back; with willStartDongHua also set,
			// the finish animation takes priority in Update.
			if (nowDis != 0f)
			{
				isCoverBack = true;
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
			// With the button fully up this repeats every frame while nowDis is nonzero,
			// restarting the timer. In mode 0 the isCoverBack branch then only clears the flag.
			touchOk = false;
			if (nowDis != 0f)
			{
				isCoverBack = true;
				startDongHuaTime = Time.time;
				if (willStartDongHua)
				{
					isStartDongHua = true;
					startDongHuaTime = Time.time;
				}
			}
		}
		Vector3 vector = default(Vector3);
		if (!touchOk)
		{
			return;
		}
		// Uses the swapped x and y values stored above.
		vector = Camera.main.ScreenToWorldPoint(new Vector3(oldTouchx, oldTouchy, Camera.main.nearClipPlane));
		if (oldTouchOk)
		{
			// World movement is scaled by 1.3 and y is negated, so dragging up on screen gives a
			// negative dy. For example, a world move of 10 in x gives dx 13.
			Slide((vector.x - oldTouchPotint.x) * 1.3f, (vector.y - oldTouchPotint.y) * 1.3f * -1f);
		}
		else if (vector.x >= 320f || vector.y >= 485f || vector.y <= 23f)
		{
			// A press that starts outside this world region is refused; it is retested each frame
			// until the point falls inside.
			touchOk = false;
		}
		// Updated even on a refused frame, so the first accepted frame's delta is measured from a
		// fresh point.
		oldTouchPotint = vector;
	}

	private void StartArrowBlink()
	{
		for (int i = 0; i < arrowM.Length; i++)
		{
			// Yoyo with -1 loops fades forever between the image's current alpha and 1, which is
			// what makes the arrows blink. Any earlier fade on the same image is killed first.
			arrowM[i].GetComponent<Image>().DOKill();
			arrowM[i].GetComponent<Image>().DOFade(1f, 1f).SetLoops(-1, LoopType.Yoyo);
		}
	}

	/// <summary>
	/// Re-runs Init each time, which looks up the children again and restarts the arrow fade
	/// tween, then resets to a flat horizontal peel at 200 with every flag cleared.
	/// </summary>
	public void ShowCard(int cardNum)
	{
		Init();
		Num = cardNum;
		Debug.Log("当前翻牌的数字为" + cardNum);
		frontRender.material.mainTexture = GetCardTexture(cardNum, willMasterCoverPukeColor: false);
		base.gameObject.SetActive(true);
		frontRender.material.SetFloat("_isHeng", 1f);
		frontRender.material.SetFloat("_MyDis", 200f);
		nowDis = 200f;
		frontRender.material.SetFloat("_MyR", 20f);
		backRender.material.SetFloat("_isHeng", 1f);
		backRender.material.SetFloat("_MyDis", 200f);
		backRender.material.SetFloat("_MyR", 20f);
		nowStates = 0;
		isStartDongHua = false;
		isEnd = false;
		isCoverBack = false;
		willStartDongHua = false;
	}

	private void OnDisable()
	{
		EventTriggerListener.GetOrCreate(buttonL).onDown -= new EventTriggerListener.PointerEventHandler(OnCornerButtonDown);
		EventTriggerListener.GetOrCreate(buttonR).onDown -= new EventTriggerListener.PointerEventHandler(OnCornerButtonDown);
	}

	/// <summary>
	/// Mode selection: a nonzero delta in state 0 picks a mode from the corner flag or the dominant
	/// axis and its sign. Later calls move nowDis, clamp it, and cross into the opposite mode when
	/// it passes the rest value.
	/// </summary>
	public void Slide(float dx, float dy)
	{
		if (nowStates == 0)
		{
			if (dx == 0f && dy == 0f)
			{
				return;
			}
			Debug.Log(oblique);
			// Corner drags ignore the delta direction and use only which button was pressed.
			if (oblique)
			{
				Debug.Log("此时是斜的++++++++++++++++");
				if (!isLeft)
				{
					Debug.Log(" X是小于0的 此时从右往左---------------" + dx);
					nowStates = 6;
					nowDis = 220f;
					frontRender.material.SetFloat("_isHeng", 5f);
					frontRender.material.SetFloat("_MyDis", nowDis);
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_isHeng", 5f);
					backRender.material.SetFloat("_MyDis", nowDis);
					backRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_MyR", 20f);
				}
				else
				{
					Debug.Log(" X是大于0的 此时从左往右++++++++++++++" + dx);
					nowStates = 5;
					nowDis = 220f;
					frontRender.material.SetFloat("_isHeng", 4f);
					frontRender.material.SetFloat("_MyDis", nowDis);
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_isHeng", 4f);
					backRender.material.SetFloat("_MyDis", nowDis);
					backRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_MyR", 20f);
				}
				SetArrowsActive(false);
				return;
			}
			SetArrowsActive(false);
			// Ties go to the vertical modes; dx <= 0 and dy >= 0 pick modes 1 and 2.
			if (Mathf.Abs(dx) > Mathf.Abs(dy))
			{
				Debug.Log("沿着X轴滑动");
				if (dx <= 0f)
				{
					nowStates = 1;
					frontRender.material.SetFloat("_isHeng", 1f);
					frontRender.material.SetFloat("_MyDis", 200f);
					nowDis = 200f;
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", 100f);
					backRender.material.SetFloat("_isHeng", 1f);
					backRender.material.SetFloat("_MyDis", 200f);
					backRender.material.SetFloat("_flipPos", 100f);
					backRender.material.SetFloat("_MyR", 20f);
				}
				else
				{
					nowStates = 3;
					nowDis = -200f;
					frontRender.material.SetFloat("_isHeng", 3f);
					frontRender.material.SetFloat("_MyDis", nowDis);
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", -100f);
					backRender.material.SetFloat("_isHeng", 3f);
					backRender.material.SetFloat("_MyDis", nowDis);
					backRender.material.SetFloat("_flipPos", -100f);
					backRender.material.SetFloat("_MyR", 20f);
				}
			}
			else
			{
				Debug.Log("沿着Y轴滑动");
				if (dy >= 0f)
				{
					nowStates = 2;
					nowDis = 140f;
					frontRender.material.SetFloat("_isHeng", 0f);
					frontRender.material.SetFloat("_MyDis", 140f);
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_isHeng", 0f);
					backRender.material.SetFloat("_MyDis", 140f);
					backRender.material.SetFloat("_flipPos", 70f);
					backRender.material.SetFloat("_MyR", 20f);
				}
				else
				{
					nowStates = 4;
					nowDis = -140f;
					frontRender.material.SetFloat("_isHeng", 2f);
					frontRender.material.SetFloat("_MyDis", nowDis);
					frontRender.material.SetFloat("_MyR", 20f);
					frontRender.material.SetFloat("_flipPos", -70f);
					backRender.material.SetFloat("_isHeng", 2f);
					backRender.material.SetFloat("_MyDis", nowDis);
					backRender.material.SetFloat("_flipPos", -70f);
					backRender.material.SetFloat("_MyR", 20f);
				}
			}
		}
		else if (nowStates == 1)
		{
			// In mode 1 a leftward drag lowers nowDis. Past -40 the release will auto-finish, and
			// -240 is the drag limit.
			nowDis += dx;
			if (nowDis > 200f)
			{
				nowStates = 3;
				// Overshoot carries into mode 3. For example, at 200 with dx 15, nowDis becomes
				// 215 and then -185.
				nowDis = -200f + (nowDis - 200f);
				if (nowDis > 240f)
				{
					nowDis = 240f;
				}
				frontRender.material.SetFloat("_isHeng", 3f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", -100f);
				backRender.material.SetFloat("_flipPos", -100f);
				backRender.material.SetFloat("_isHeng", 3f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis < -240f)
			{
				nowDis = -240f;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
			if (nowDis < -40f)
			{
				willStartDongHua = true;
			}
		}
		else if (nowStates == 2)
		{
			// dy is already negated by Update, so subtracting it makes an upward screen drag lower
			// nowDis in mode 2, with a limit of -180.
			nowDis -= dy;
			if (nowDis > 140f)
			{
				nowStates = 4;
				// For example, from 140 with dy -10, nowDis becomes 150, which maps to -130 in
				// mode 4.
				nowDis = -140f + (nowDis - 140f);
				if (nowDis > 180f)
				{
					nowDis = 180f;
				}
				frontRender.material.SetFloat("_isHeng", 2f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", -70f);
				backRender.material.SetFloat("_flipPos", -70f);
				backRender.material.SetFloat("_isHeng", 2f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis < -180f)
			{
				nowDis = -180f;
			}
			if (nowDis < -40f)
			{
				willStartDongHua = true;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
		}
		else if (nowStates == 3)
		{
			nowDis += dx;
			if (nowDis < -200f)
			{
				nowStates = 1;
				// Mirror of the mode 1 crossover. At -210 this gives 190 in mode 1.
				nowDis = 200f - (-200f - nowDis);
				if (nowDis < -240f)
				{
					nowDis = -240f;
				}
				frontRender.material.SetFloat("_isHeng", 1f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", 100f);
				backRender.material.SetFloat("_flipPos", 100f);
				backRender.material.SetFloat("_isHeng", 1f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis > 240f)
			{
				nowDis = 240f;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
			if (nowDis > 40f)
			{
				willStartDongHua = true;
			}
		}
		else if (nowStates == 4)
		{
			// Mode 4 rises toward its 180 limit; past 40 it arms the auto-finish.
			nowDis -= dy;
			if (nowDis < -140f)
			{
				nowStates = 2;
				nowDis = 140f - (-140f - nowDis);
				if (nowDis < -180f)
				{
					nowDis = -180f;
				}
				frontRender.material.SetFloat("_isHeng", 0f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_isHeng", 0f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis > 180f)
			{
				nowDis = 180f;
			}
			if (nowDis > 40f)
			{
				willStartDongHua = true;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
		}
		else if (nowStates == 5)
		{
			// The diagonal modes follow whichever axis moved more this call. Their threshold of
			// -25 is smaller than the edge modes' ±40.
			float delta = ((!(Mathf.Abs(dx) > Mathf.Abs(dy))) ? dy : dx);
			nowDis -= delta;
			if (nowDis > 220f)
			{
				nowStates = 6;
				nowDis = 220f;
				if (nowDis < -260f)
				{
					nowDis = -260f;
				}
				frontRender.material.SetFloat("_isHeng", 6f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_isHeng", 6f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis < -260f)
			{
				nowDis = -260f;
			}
			if (nowDis < -25f)
			{
				willStartDongHua = true;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
		}
		else
		{
			if (nowStates != 6)
			{
				return;
			}
			// Mode 6 subtracts a dominant vertical delta but adds a dominant horizontal one, the
			// opposite horizontal sense from mode 5.
			float delta2 = ((!(Mathf.Abs(dx) > Mathf.Abs(dy))) ? dy : dx);
			if (delta2 == dy)
			{
				nowDis -= delta2;
			}
			else
			{
				nowDis += delta2;
			}
			if (nowDis > 220f)
			{
				nowStates = 5;
				nowDis = 220f;
				if (nowDis < -260f)
				{
					nowDis = -260f;
				}
				frontRender.material.SetFloat("_isHeng", 5f);
				frontRender.material.SetFloat("_MyDis", nowDis);
				frontRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_flipPos", 70f);
				backRender.material.SetFloat("_isHeng", 5f);
				backRender.material.SetFloat("_MyDis", nowDis);
				return;
			}
			if (nowDis < -260f)
			{
				nowDis = -260f;
			}
			if (nowDis < -25f)
			{
				willStartDongHua = true;
			}
			frontRender.material.SetFloat("_MyDis", nowDis);
			backRender.material.SetFloat("_MyDis", nowDis);
		}
	}

	/// <summary>
	/// Card codes come in four blocks of 13 spaced 16 apart (1 to 13, 17 to 29, 33 to 45, 49 to
	/// 61). Each block maps onto consecutive indices 0 to 51. The flag picks the full face array
	/// (Poker) or the peel array (PokerCuo).
	/// </summary>
	private Texture GetCardTexture(int cardNum, bool willMasterCoverPukeColor)
	{
		int num = 0;
		if (cardNum >= 1 && cardNum <= 13)
		{
			num = cardNum - 1;
			if (willMasterCoverPukeColor)
			{
				return Poker[num];
			}
			return PokerCuo[num];
		}
		// For example, 17 gives 1 + 12 = index 13 and 29 gives 25, following block one's 0 to 12.
		if (cardNum >= 17 && cardNum <= 29)
		{
			num = cardNum - 16;
			if (willMasterCoverPukeColor)
			{
				return Poker[num + 12];
			}
			return PokerCuo[num + 12];
		}
		if (cardNum >= 33 && cardNum <= 45)
		{
			num = cardNum - 32;
			if (willMasterCoverPukeColor)
			{
				return Poker[num + 25];
			}
			return PokerCuo[num + 25];
		}
		if (cardNum >= 49 && cardNum <= 61)
		{
			num = cardNum - 48;
			if (willMasterCoverPukeColor)
			{
				return Poker[num + 38];
			}
			return PokerCuo[num + 38];
		}
		// Codes outside the four blocks return null, and the caller assigns that as the material
		// texture.
		Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + cardNum);
		return null;
	}

	/// <summary>
	/// Shown at Init and during spring-back, hidden as soon as Slide chooses a fold mode.
	/// </summary>
	private void SetArrowsActive(bool active)
	{
		for (int i = 0; i < arrowM.Length; i++)
		{
			arrowM[i].SetActive(active);
		}
	}
}

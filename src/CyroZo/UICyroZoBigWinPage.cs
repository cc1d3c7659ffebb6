/*
 * Shows a big-win overlay as one shared page and plays its horizontal and vertical versions side
 * by side. Show creates the page through PageManager on first use, or restarts the page that is
 * already open. PlayRoutine counts the win up on both number texts, waits for the animation to
 * end, then closes the page. Closing clears the static pointer that WaitForClose polls.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace CyroZo
{
	public class UICyroZoBigWinPage : MonoBehaviour
	{
		[SerializeField]
		private UIWhirlScp m_WhirlScp;

		[SerializeField]
		private global::Evrolia.UIGame17ImageNumberText m_WinValTextH;

		[SerializeField]
		private global::Evrolia.UIGame17ImageNumberText m_WinValTextV;

		[SerializeField]
		private Animator m_AnimatorH;

		[SerializeField]
		private Animator m_AnimatorV;

		[SerializeField]
		private Canvas m_SpecialCanvas;

		[SerializeField]
		private GameObject m_RunlightRootH;

		[SerializeField]
		private GameObject m_RunlightRootV;

		private MeshRenderer[] m_RunlightMr;

		private Coroutine _cor;

		private Animator _curActiveAnimator;

		private float _animatorNormalizedTimeH;

		private float _animatorNormalizedTimeV;

		/// <summary>
		/// Set by Show and cleared by ClosePage; while it is non-null, further Show calls replay
		/// the existing page instead of creating another.
		/// </summary>
		private static UICyroZoBigWinPage _pagePtr = null;

		/// <summary>
		/// Count-up tweens for the win value: index 0 drives m_WinValTextH and index 1 drives
		/// m_WinValTextV. They are kept so a replay can kill them before starting new ones.
		/// </summary>
		private Tweener[] textTw = new Tweener[2];

		public static IEnumerator WaitForClose()
		{
			// The first yield always takes one frame, even when no page is open.
			yield return null;
			while (_pagePtr != null)
			{
				yield return null;
			}
		}

		private void OnWhirlDirectionChanged(UIWhirlScp.EN_WhirlForward direction)
		{
			// On a direction change the other animator takes over at the normalized time last
			// sampled in Update, so the clip continues from the same point instead of restarting.
			if (direction == global::UIWhirlScp.EN_WhirlForward.Vertical)
			{
				_curActiveAnimator = m_AnimatorH;
				m_AnimatorH.Play("bigwinAni", 0, _animatorNormalizedTimeV);
			}
			else
			{
				_curActiveAnimator = m_AnimatorV;
				m_AnimatorV.Play("bigwinAni", 0, _animatorNormalizedTimeH);
			}
		}

		private void OnDestroy()
		{
			m_WhirlScp.onWhirlChange -= OnWhirlDirectionChanged;
			if (m_RunlightMr == null)
			{
				return;
			}
			// Starts at index 1 as Start does, so only the renderers that Start set to -1 are set
			// back to 1.
			for (int i = 1; i < m_RunlightMr.Length; i++)
			{
				m_RunlightMr[i].material.SetFloat("_IsStart", 1f);
			}
		}

		private void Update()
		{
			// Sampled every frame, so OnWhirlDirectionChanged and the end-of-play wait in
			// PlayRoutine both read current clip progress.
			_animatorNormalizedTimeH = m_AnimatorH.GetCurrentAnimatorStateInfo(0).normalizedTime;
			_animatorNormalizedTimeV = m_AnimatorV.GetCurrentAnimatorStateInfo(0).normalizedTime;
		}

		public static void Show(long winValue)
		{
			if (_pagePtr == null)
			{
				GameObject pageObject = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 2);
				if (pageObject != null)
				{
					_pagePtr = pageObject.GetComponent<UICyroZoBigWinPage>();
					if (_pagePtr != null)
					{
						_pagePtr.Play(winValue);
					}
					else
					{
						// The created object lacks this component, so it is discarded and _pagePtr
						// stays null.
						UnityEngine.Object.Destroy(pageObject);
					}
				}
			}
			else
			{
				_pagePtr.Play(winValue);
			}
		}

		private void Play(long winValue)
		{
			m_AnimatorH.Play("bigwinAni", 0, 0f);
			m_AnimatorV.Play("bigwinAni", 0, 0f);
			// Stopping the earlier routine keeps a repeated Show from closing the page on the
			// first routine's schedule.
			if (_cor != null)
			{
				StopCoroutine(_cor);
			}
			_cor = StartCoroutine(PlayRoutine(winValue));
		}

		internal static void Hide()
		{
			if (!(_pagePtr == null))
			{
				_pagePtr.ClosePage();
			}
		}

		private void ClosePage()
		{
			// Cleared before calling PageManager, so Show and WaitForClose treat the page as gone
			// from here on.
			_pagePtr = null;
			PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 2);
		}

		private IEnumerator PlayRoutine(long winValue)
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.BIGWIN);
			m_WinValTextH.gameObject.SetActive(false);
			m_WinValTextV.gameObject.SetActive(false);
			// The number texts stay hidden for the first second of the animation.
			yield return new WaitForSeconds(1f);
			m_WinValTextH.gameObject.SetActive(true);
			m_WinValTextV.gameObject.SetActive(true);
			if (textTw[0] != null)
			{
				textTw[0].Kill(false);
			}
			m_WinValTextH.text = "0";
			// Counts from 0 to winValue over 12 seconds, and the routine then waits those same 12
			// seconds.
			textTw[0] = OgUtils.SimpleCountUpGameScore(m_WinValTextH, 0L, winValue, 12f);
			if (textTw[1] != null)
			{
				textTw[1].Kill(false);
			}
			m_WinValTextV.text = "0";
			textTw[1] = OgUtils.SimpleCountUpGameScore(m_WinValTextV, 0L, winValue, 12f);
			yield return new WaitForSeconds(12f);
			textTw[0] = null;
			textTw[1] = null;
			// Loops while both times are below 0.9981, so the page closes as soon as either
			// animator nearly finishes its clip.
			while (_animatorNormalizedTimeH < 0.9981f && _animatorNormalizedTimeV < 0.9981f)
			{
				yield return null;
			}
			Singleton<SoundManager>.GetInstance().StopSound<SFXFiveDragon>(SFXFiveDragon.BIGWIN);
			_cor = null;
			ClosePage();
		}

		private void Start()
		{
			// A sorting order of 99 draws this canvas above canvases with a lower order.
			m_SpecialCanvas.sortingOrder = 99;
			m_WhirlScp.onWhirlChange += OnWhirlDirectionChanged;
			if (m_RunlightRootH != null)
			{
				m_RunlightMr = m_RunlightRootH.GetComponentsInChildren<MeshRenderer>();
				for (int i = 1; i < m_RunlightMr.Length; i++)
				{
					m_RunlightMr[i].material.SetFloat("_IsStart", -1f);
				}
			}
		}
	}
}

/*
 * Drives a dragon-selection page that keeps a horizontal and a vertical copy of every control in
 * step. Button clicks turn a button index into an entry of oj.bvb and pass it to
 * UIGame17Root.instance.RequestSelectDragon. EnterDragonFire then plays the matching dragon's
 * sprite animation and fire particles on both layouts, and calls its callback only from the
 * horizontal sequence. StopDragonFire cancels both sequences and resets every effect. Particle
 * ordering is reapplied through oj.bhsy when the page is enabled and on each whirl change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evrolia
{
	public sealed class UIGame17ChoiceDragonPage : MonoBehaviour
	{
		/// <summary>
		/// When assigned, each of its onWhirlChange events triggers a particle layer update.
		/// </summary>
		[SerializeField]
		private UIWhirlScp m_whirlScp;

		/// <summary>
		/// Horizontal layout set; every field here has a vertical twin below that is driven in
		/// parallel.
		/// </summary>
		[Header("Horizontal")]
		[SerializeField] private Button[]            m_ChoiceDragonButton;
		[SerializeField] private UISpriteAnimation   m_DragonWhiteAni;
		[SerializeField] private UISpriteAnimation   m_DragonRedAni;
		[SerializeField] private UISpriteAnimation   m_DragonBlackAni;
		[SerializeField] private UISpriteAnimation   m_DragonYellowAni;
		[SerializeField] private UISpriteAnimation   m_DragonBlueAni;
		[SerializeField] private ParticleSystem      m_DragonFireWhitePS;
		[SerializeField] private ParticleSystem      m_DragonFireRedPS;
		[SerializeField] private ParticleSystem      m_DragonFireBlackPS;
		[SerializeField] private ParticleSystem      m_DragonFireBluePS;
		[SerializeField] private ParticleSystem      m_DragonFireYellowPS;
		[SerializeField] private Canvas              m_DragonCanvas;
		[SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectText;

		[Space(10)]
		[Header("Vertical")]
		[SerializeField] private Button[] m_ChoiceDragonButtonV;
		[SerializeField] private UISpriteAnimation m_DragonWhiteAniV;
		[SerializeField] private UISpriteAnimation m_DragonRedAniV;
		[SerializeField] private UISpriteAnimation m_DragonBlackAniV;
		[SerializeField] private UISpriteAnimation m_DragonYellowAniV;
		[SerializeField] private UISpriteAnimation m_DragonBlueAniV;
		[SerializeField] private ParticleSystem m_DragonFireWhitePSV;
		[SerializeField] private ParticleSystem m_DragonFireRedPSV;
		[SerializeField] private ParticleSystem m_DragonFireBlackPSV;
		[SerializeField] private ParticleSystem m_DragonFireBluePSV;
		[SerializeField] private ParticleSystem m_DragonFireYellowPSV;
		[SerializeField] private Canvas m_DragonCanvasV;
		[SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectTextV;

		/// <summary>
		/// Handles for the running horizontal and vertical AniProc coroutines, kept only so that
		/// StopDragonFire can cancel them.
		/// </summary>
		private Coroutine _curAniCor;
		private Coroutine _curAniCorV;

		/// <summary>
		/// Shows both counters only for positive values: 5 shows "5", while 0 or -1 hides them but
		/// still writes the text. Unity's object truth test also skips destroyed components.
		/// </summary>
		public void SetFreeGameAllowTimeText(int text)
		{
			if (m_FreeGameAllowTimeAtSelectText)
			{
				m_FreeGameAllowTimeAtSelectText.gameObject.SetActive(text > 0);
				m_FreeGameAllowTimeAtSelectText.text = text.ToString();
			}
			
			if (m_FreeGameAllowTimeAtSelectTextV)
			{
				m_FreeGameAllowTimeAtSelectTextV.gameObject.SetActive(text > 0);
				m_FreeGameAllowTimeAtSelectTextV.text = text.ToString();
			}
		}

		void Start()
		{
			if (m_ChoiceDragonButton != null)
			{
				for (int i = 0; i < m_ChoiceDragonButton.Length; i++)
				{
					// The copy is needed because the loop variable is shared by all iterations.
					// Without it, every lambda would see the final i, which equals Length, and
					// onFiveDragonSelect would reject it.
					int index = i;
					m_ChoiceDragonButton[i].onClick.AddListener(() => onFiveDragonSelect(index));
				}
			}

			if (m_ChoiceDragonButtonV != null)
			{
				for (int i = 0; i < m_ChoiceDragonButtonV.Length; i++)
				{
					int index = i;
					// Vertical buttons use the same index-to-dragon mapping, so both arrays must
					// list dragons in the same order.
					m_ChoiceDragonButtonV[i].onClick.AddListener(() => onFiveDragonSelect(index));
				}
			}

			if(m_whirlScp != null)
			{
				m_whirlScp.onWhirlChange += onExtendSlide;
			}
		}

		/// <summary>
		/// The whirl direction is ignored; any change just reapplies the particle layering.
		/// </summary>
		void onExtendSlide(UIWhirlScp.EN_WhirlForward item)
		{
			ChangeParticleSystemOrderLayer();
		}

		void onFiveDragonSelect(int id)
		{
			// Out-of-range ids are dropped silently. For example, with five entries, id 5 returns
			// without sending a request.
			if (id < 0 || id >= oj.bvb.Length)
			{
				return;
			}

			UIGame17Root.instance.RequestSelectDragon(oj.bvb[id]);
		}

		/// <summary>
		/// Pairs each particle system with its layout's canvas through oj.bhsy. A null horizontal
		/// canvas returns before any call, including the vertical ones.
		/// </summary>
		void ChangeParticleSystemOrderLayer()
		{
			if (m_DragonCanvas == null)
			{
				return;
			}
			
			if (m_DragonFireWhitePS != null)
			{
				oj.bhsy(m_DragonFireWhitePS, m_DragonCanvas);
			}

			if (m_DragonFireWhitePSV != null)
			{
				oj.bhsy(m_DragonFireWhitePSV, m_DragonCanvasV);
			}

			if (m_DragonFireRedPS != null)
			{
				oj.bhsy(m_DragonFireRedPS, m_DragonCanvas);
			}

			if (m_DragonFireRedPSV != null)
			{
				oj.bhsy(m_DragonFireRedPSV, m_DragonCanvasV);
			}

			if (m_DragonFireBlackPS != null)
			{
				oj.bhsy(m_DragonFireBlackPS, m_DragonCanvas);
			}

			if (m_DragonFireBlackPSV != null)
			{
				oj.bhsy(m_DragonFireBlackPSV, m_DragonCanvasV);
			}
			
			if (m_DragonFireBluePS != null)
			{
				oj.bhsy(m_DragonFireBluePS, m_DragonCanvas);
			}

			if (m_DragonFireBluePSV != null)
			{
				oj.bhsy(m_DragonFireBluePSV, m_DragonCanvasV);
			}
			
			if (m_DragonFireYellowPS != null)
			{
				oj.bhsy(m_DragonFireYellowPS, m_DragonCanvas);
			}

			if (m_DragonFireYellowPSV != null)
			{
				oj.bhsy(m_DragonFireYellowPSV, m_DragonCanvasV);
			}
		}


		private void OnEnable()
		{
			// Invoke looks the method up by its string name, so renaming
			// ChangeParticleSystemOrderLayer breaks this call without a compile error. The 0.01 s
			// delay runs it after enabling rather than during this call.
			Invoke("ChangeParticleSystemOrderLayer", 0.01f);
		}

		public void EnterDragonFire(string spinType, Action cb)
		{
			UISpriteAnimation     ani = null;
			ParticleSystem        ps  = null;

			UISpriteAnimation     aniV = null;
			ParticleSystem        psV  = null;
			// A null spinType throws here. Index 4 selects yellow and 3 selects blue, so the order
			// differs from the 0–4 positions in the branch list. A string matching no entry leaves
			// all four locals null.
			if (spinType.CompareTo(oj.bvb[0]) == 0)
			{
				ani = m_DragonWhiteAni;
				ps  = m_DragonFireWhitePS;
				
				aniV = m_DragonWhiteAniV;
				psV  = m_DragonFireWhitePSV;
			}
			else if (spinType.CompareTo(oj.bvb[1]) == 0)
			{
				ani = m_DragonRedAni;
				ps  = m_DragonFireRedPS;
				
				aniV = m_DragonRedAniV;
				psV  = m_DragonFireRedPSV;
			}
			else if (spinType.CompareTo(oj.bvb[2]) == 0)
			{
				ani = m_DragonBlackAni;
				ps  = m_DragonFireBlackPS;

				aniV = m_DragonBlackAniV;
				psV  = m_DragonFireBlackPSV;
			}
			else if (spinType.CompareTo(oj.bvb[4]) == 0)
			{
				ani = m_DragonYellowAni;
				ps  = m_DragonFireYellowPS;

				aniV = m_DragonYellowAniV;
				psV  = m_DragonFireYellowPSV;
			}
			else if (spinType.CompareTo(oj.bvb[3]) == 0)
			{
				ani = m_DragonBlueAni;
				ps  = m_DragonFireBluePS;

				aniV = m_DragonBlueAniV;
				psV  = m_DragonFireBluePSV;
			}

			// Only the horizontal run gets the callback and plays the sound. The vertical run
			// passes null, so cb fires exactly once. Both handles are overwritten without stopping
			// any earlier run.
			_curAniCor = StartCoroutine(AniProc(ani, ps, cb,true));
			_curAniCorV = StartCoroutine(AniProc(aniV, psV, null));
		}

		/// <summary>
		/// Skips the animation, so no callback fires, and jumps straight to the end state with the
		/// counter updated.
		/// </summary>
		public void InstantlyEnterDragonFire(int allowTime)
		{
			StopDragonFire();
			SetFreeGameAllowTimeText(allowTime);
		}

		IEnumerator AniProc(UISpriteAnimation ani, ParticleSystem ps, Action cb,bool isplayaudio=false)
		{
			// A null animation skips every wait, so cb fires at once, as happens for an unmatched
			// spinType.
			if (ani != null)
			{
				ani.Play_FromAToBToBTransform(true);

				yield return new WaitForSeconds(GameDelays.aniEnterTime);

				// With a particle system, the total runtime is aniEnterTime + 2 × psShowTime
				// before cb runs. Without one, cb runs right after aniEnterTime.
				if (ps != null)
				{
					if (isplayaudio)
					{
						Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_FREEGAME_FIRE));
					}
					
					ps.gameObject.SetActive(true);
					ps.Play();

					yield return new WaitForSeconds(GameDelays.psShowTime);

					// Each of the two coroutines hides both canvases, not just its own, after the
					// first psShowTime.
					if (m_DragonCanvas != null)
					{
						m_DragonCanvas.gameObject.SetActive(false);
					}
					if (m_DragonCanvasV != null)
					{
						m_DragonCanvasV.gameObject.SetActive(false);
					}
					yield return new WaitForSeconds(GameDelays.psShowTime);
					
					ps.gameObject.SetActive(false);
				}
			}

			if (cb != null)
			{
				cb();
			}
		}

		public void StopDragonFire()
		{
			// Stopping a coroutine means its AniProc never reaches cb, so a pending
			// EnterDragonFire callback is dropped.
			if (_curAniCor != null)
			{
				StopCoroutine(_curAniCor);
			}
			
			if (_curAniCorV != null)
			{
				StopCoroutine(_curAniCorV);
		}

			// Every animation and particle system is reset whether or not it was playing. Particle
			// objects are also deactivated so that they stay hidden until AniProc activates them
			// again.
			if (m_DragonWhiteAni != null)
			{
				m_DragonWhiteAni.Stop();
			}
			if (m_DragonWhiteAniV != null)
			{
				m_DragonWhiteAniV.Stop();
		}

			if (m_DragonFireWhitePS != null)
			{
				m_DragonFireWhitePS.Stop();
				m_DragonFireWhitePS.gameObject.SetActive(false);
		}
			if (m_DragonFireWhitePSV != null)
			{
				m_DragonFireWhitePSV.Stop();
				m_DragonFireWhitePSV.gameObject.SetActive(false);
		}

			if (m_DragonRedAni != null)
			{
				m_DragonRedAni.Stop();
			}
			if (m_DragonRedAniV != null)
			{
				m_DragonRedAniV.Stop();
		}

			if (m_DragonFireRedPS != null)
			{
				m_DragonFireRedPS.Stop();
				m_DragonFireRedPS.gameObject.SetActive(false);
		}
			if (m_DragonFireRedPSV != null)
			{
				m_DragonFireRedPSV.Stop();
				m_DragonFireRedPSV.gameObject.SetActive(false);
		}

			if (m_DragonBlackAni != null)
			{
				m_DragonBlackAni.Stop();
			}
			if (m_DragonBlackAniV != null)
			{
				m_DragonBlackAniV.Stop();
		}

			if (m_DragonFireBlackPS != null)
			{
				m_DragonFireBlackPS.Stop();
				m_DragonFireBlackPS.gameObject.SetActive(false);
		}
			if (m_DragonFireBlackPSV != null)
			{
				m_DragonFireBlackPSV.Stop();
				m_DragonFireBlackPSV.gameObject.SetActive(false);
		}

			if (m_DragonYellowAni != null)
			{
				m_DragonYellowAni.Stop();
			}
			if (m_DragonYellowAniV != null)
			{
				m_DragonYellowAniV.Stop();
		}

			if (m_DragonFireBluePS != null)
			{
				m_DragonFireBluePS.Stop();
				m_DragonFireBluePS.gameObject.SetActive(false);
		}
			if (m_DragonFireBluePSV != null)
			{
				m_DragonFireBluePSV.Stop();
				m_DragonFireBluePSV.gameObject.SetActive(false);
		}

			if (m_DragonBlueAni != null)
			{
				m_DragonBlueAni.Stop();
			}
			if (m_DragonBlueAniV != null)
			{
				m_DragonBlueAniV.Stop();
		}

			if (m_DragonFireYellowPS != null)
			{
				m_DragonFireYellowPS.Stop();
				m_DragonFireYellowPS.gameObject.SetActive(false);
		}
			if (m_DragonFireYellowPSV != null)
			{
				m_DragonFireYellowPSV.Stop();
				m_DragonFireYellowPSV.gameObject.SetActive(false);
			}
		}
	}
}

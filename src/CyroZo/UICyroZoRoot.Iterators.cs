/*
 * Coroutine state machines for UICyroZoRoot that step through timed gamble and frame-animation
 * sequences by yielding WaitForSeconds values. Each one keeps the owning root in a field, the
 * value last yielded, a disposal flag and an integer step. MoveNext resumes at the stored step,
 * runs that step and then either yields a wait or returns false when done. e counts out a gamble
 * amount in up to three steps and then may return to the lobby.
 * DoSetLastGambleDownMultiAniIterator swaps the multiplier panels for the lianhua panels across
 * one wait, and EnumExitAfterWaitIterator ends the frame tweens after half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Evrolia;
using UnityEngine;

namespace CyroZo
{
	internal sealed partial class UICyroZoRoot : MonoBehaviour
	{
		private sealed partial class e : IEnumerator, IDisposable, IEnumerator<object>
		{
			/// <summary>
			/// Root whose gamble script, texts and state are driven here; it must be set before the
			/// first MoveNext.
			/// </summary>
			internal UICyroZoRoot t;

			internal object bz;

			/// <summary>
			/// Set by Dispose and checked before the next step is stored, so a disposed iterator
			/// stays at -1.
			/// </summary>
			internal bool ca;

			/// <summary>
			/// Step to resume at: 0 at the start, 1 and 2 after each wait, and -1 when finished or
			/// disposed.
			/// </summary>
			internal int cb;

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return bz;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}

			[DebuggerHidden]
			public void Dispose()
			{
				ca = true;
				cb = -1;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return bz;
				}
			}

			public bool MoveNext()
			{
				// cb is cleared before the step runs, so a step that throws ends the iteration.
				// Any later call also ends it, because -1 read as uint is 4294967295 and falls to
				// default.
				uint num = (uint)cb;
				cb = -1;
				switch (num)
				{
				case 0u:
					// Without a gamble script the display is skipped and only the lobby check
					// below runs.
					if (!t.m_GambleScp)
					{
						break;
					}
					// A zero or negative amount shows the result at once, with no wait.
					if (t._lGambleAmount > 0)
					{
						// The shown value is _lGambleAmount divided by GetRoomType(), passed
						// through oj.bhsx. Steps 1 and 2 recompute the same quotient.
						t.m_GambleScp.SetGambleAmount(oj.bhsx(t._lGambleAmount / t.GetRoomType()));
						t.m_GambleScp.CollectWinCoinToGamble(0L);
						t.m_GambleScp.SetGambleLeaveWin(t._lGambleAmount / t.GetRoomType());
						bz = new WaitForSeconds(CyroZoConst.fNextGambleGradeWaitTime);
						if (!ca)
						{
							cb = 1;
						}
						return true;
					}
					ShowGambleResult();
					break;
				case 1u:
					t.m_GambleScp.SetGambleWin(oj.bhsx(t._lGambleAmount / t.GetRoomType()));
					bz = new WaitForSeconds(CyroZoConst.fAfterResultGambleGradeWaitTime);
					if (!ca)
					{
						cb = 2;
					}
					return true;
				case 2u:
					ShowGambleResult();
					break;
				default:
					return false;
				}
				// Reached only after the result has been shown or skipped, so any lobby return
				// comes after the gamble display.
				if (t._bKnickFromServerForGetoutAfterScroll)
				{
					t.ReturnToLobby();
				}
				cb = -1;
				return false;
			}

			/// <summary>
			/// Shared end step for the immediate and the delayed path. It clears the gamble
			/// visuals, returns to the common-game state and shows the divided amount as the total
			/// win.
			/// </summary>
			private void ShowGambleResult()
			{
				t.m_GambleScp.HideWin();
				t.m_GambleScp.ClearAni();
				t.SetGameState(GameState.enGameState_In_CommonGame);
				t.m_GameTextScp.SetTotalWinText(oj.bhsx(t._lGambleAmount / t.GetRoomType()));
				t.RefreshButtons();
			}
		}

		private sealed class DoSetLastGambleDownMultiAniIterator : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal UICyroZoRoot owner;

			internal object current;

			internal bool disposing;

			internal int pc;

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			public bool MoveNext()
			{
				uint num = (uint)pc;
				pc = -1;
				switch (num)
				{
				case 0u:
					// Step 0 shows the lianhua panels in both layouts and hides the multiplier
					// panels. It then plays the lianhua frame animation and waits
					// fAfterLastGambleMultiWaitTime.
					if (owner.m_FreeLianhuaRoot != null)
					{
						owner.m_FreeLianhuaRoot.SetActive(true);
					}
					if (owner.m_FreeLianhuaRootV != null)
					{
						owner.m_FreeLianhuaRootV.SetActive(true);
					}
					if (owner.m_FreeMuliteRoot != null)
					{
						owner.m_FreeMuliteRoot.SetActive(false);
					}
					if (owner.m_FreeMuliteRootV != null)
					{
						owner.m_FreeMuliteRootV.SetActive(false);
					}
					if (owner.m_FrameAniScp != null)
					{
						owner.m_FrameAniScp.PlayAni_Lianhua(true);
					}
					if (owner.m_FrameAniScpV != null)
					{
						owner.m_FrameAniScpV.PlayAni_Lianhua(true);
					}
					owner.m_FreeMuliteRoot.SetActive(false);
					if (owner.m_FreeMuliteRootV != null)
					{
						owner.m_FreeMuliteRootV.SetActive(false);
					}
					current = new WaitForSeconds(CyroZoConst.fAfterLastGambleMultiWaitTime);
					if (!disposing)
					{
						pc = 1;
					}
					return true;
				case 1u:
					// Step 1 brings the multiplier panels back after the wait and ends the
					// iteration.
					owner.m_FreeMuliteRoot.SetActive(true);
					if (owner.m_FreeMuliteRootV != null)
					{
						owner.m_FreeMuliteRootV.SetActive(true);
					}
					pc = -1;
					break;
				}
				return false;
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}

			[DebuggerHidden]
			public void Dispose()
			{
				disposing = true;
				pc = -1;
			}
		}

		private sealed class EnumExitAfterWaitIterator : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal UICyroZoRoot owner;

			internal object current;

			internal bool disposing;

			internal int pc;

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}

			[DebuggerHidden]
			public void Dispose()
			{
				disposing = true;
				pc = -1;
			}

			public bool MoveNext()
			{
				uint num = (uint)pc;
				pc = -1;
				switch (num)
				{
				case 0u:
					// Waits half a second, then ends the tweens on whichever frame animation
					// scripts are present.
					current = new WaitForSeconds(0.5f);
					if (!disposing)
					{
						pc = 1;
					}
					return true;
				case 1u:
					if (owner.m_FrameAniScp != null)
					{
						owner.m_FrameAniScp.EndTween();
					}
					if (owner.m_FrameAniScpV != null)
					{
						owner.m_FrameAniScpV.EndTween();
					}
					pc = -1;
					break;
				}
				return false;
			}
		}
	}
}

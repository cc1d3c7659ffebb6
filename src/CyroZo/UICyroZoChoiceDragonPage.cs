/*
 * Runs a dragon-selection page that keeps a horizontal and a vertical layout in step. A button in
 * either layout sends the matching oj.bvb entry to UICyroZoRoot. PlayTankStatus resets the page:
 * it restarts looping colour flicker on every button, stops the exit coroutine and shows the
 * count. ShowRotateIceExit then plays a timed sequence that highlights one dragon, runs the
 * full-screen particles, hides both UI roots and invokes a callback. LateUpdate records the
 * particle time each frame, so an orientation change from UIWhirlScp can resume the other layout's
 * particles from the same moment.
 */
using DG.Tweening;
using Evrolia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
	public sealed class UICyroZoChoiceDragonPage : MonoBehaviour
	{
		[SerializeField] private UIWhirlScp m_whirlScp = default;

		//Spt
		[SerializeField] private Sprite[] m_DragonSpt = default;

		//Horizontal
		[Header("Horizontal")]
		[SerializeField] private Image m_MidDragonSptH = default;
		/// <summary>
		/// Index i in this array, in m_ChoiceDragonButtonV and in both DragonOffImgGo arrays stands
		/// for the same dragon. PlayRotateIceExit indexes all four with this array's length, so the
		/// vertical arrays must be at least as long.
		/// </summary>
		[SerializeField] private Button[] m_ChoiceDragonButton = default;
		[SerializeField] private GameObject[] m_DragonOffImgGoH = default;
		[SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectText = default;
		[SerializeField] private GameObject m_UIRootH = default;
		[SerializeField] private ParticleSystem m_FullScreenPSH = default;
		/// <summary>
		/// Handle of the running PlayRotateIceExit, kept so KilllAllTranMoveCorotine can stop it.
		/// </summary>
		Coroutine _curAniCor;

		//Vertical
		[Header("Vertical")]
		[Space(10)]
		[SerializeField] private Image m_MidDragonSptV = default;
		[SerializeField] private Button[] m_ChoiceDragonButtonV = default;
		[SerializeField] private GameObject[] m_DragonOffImgGoV = default;
		[SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeAtSelectTextV = default;
		[SerializeField] private GameObject m_UIRootV = default;
		[SerializeField] private ParticleSystem m_FullScreenPSV = default;
		Coroutine _curAniCorV;

		private Color _btnDefaultCol = Color.white;
		private Color _btnFlickCol = new Color(0.5f, 0.5f, 0.5f, 1f);

		/// <summary>
		/// Holds two live tweens per button per layout. It is emptied before new tweens are added
		/// or fixed colours are set, so tweens never stack.
		/// </summary>
		private List<Tweener> _btnFlickTwLst = new List<Tweener>();

		//粒子效果當前播放時間（垂直改水平、水平改垂直需要記錄當前特效狀態）
		public float psPlaybackTime = 0f;


		void Start()
		{
			if (m_ChoiceDragonButton != null)
			{
				for (int i = 0; i < m_ChoiceDragonButton.Length; i++)
				{
					// Copying the loop variable gives each listener its own index. Capturing i
					// itself would make every button pass the final value, which ChoiceDragon
					// rejects.
					int index = i;
					m_ChoiceDragonButton[i].onClick.AddListener(() =>
					{
						ChoiceDragon(index);
					});
				}
			}

			if (m_ChoiceDragonButtonV != null)
			{
				for (int i = 0; i < m_ChoiceDragonButtonV.Length; i++)
				{
					int index = i;
					m_ChoiceDragonButtonV[i].onClick.AddListener(() =>
					{
						ChoiceDragon(index);
					});
				}
			}

			if (m_whirlScp != null)
			{
				m_whirlScp.onWhirlChange += PlayWhrilHoverColdCheck;
			}

			// Both particle systems start stopped and hidden. PlayRotateIceExit activates them,
			// and the orientation handler acts only while one is active.
			m_FullScreenPSH.Stop();
			m_FullScreenPSH.gameObject.SetActive(false);
			m_FullScreenPSV.Stop();
			m_FullScreenPSV.gameObject.SetActive(false);

			psPlaybackTime = 0f;
		}

		/// <summary>
		/// 切換方向後紀錄當前播放狀態+重新啟動
		/// </summary>
		/// <param name="whirlDir"></param>
		private void PlayWhrilHoverColdCheck(UIWhirlScp.EN_WhirlForward whirlDir)
		{
			if (whirlDir == UIWhirlScp.EN_WhirlForward.Vertical)
			{
				// Simulate with restart true resets the incoming system and fast-forwards it to
				// psPlaybackTime, for example 1.2 s, before Play continues from there.
				if (m_FullScreenPSH.gameObject.activeSelf)
				{
					m_FullScreenPSH.Stop();
					m_FullScreenPSV.Simulate(psPlaybackTime, false, true);
					m_FullScreenPSV.Play();
				}
			}
			else
			{
				if (m_FullScreenPSV.gameObject.activeSelf)
				{
					m_FullScreenPSV.Stop();
					m_FullScreenPSH.Simulate(psPlaybackTime, false, true);
					m_FullScreenPSH.Play();
				}
			}
		}

		void LateUpdate()
		{
			// When both systems play, the horizontal time is recorded. After a switch to vertical,
			// the horizontal system is stopped, so the vertical time is read instead.
			if (m_FullScreenPSH.gameObject.activeSelf && m_FullScreenPSH.isPlaying)
			{
				psPlaybackTime = m_FullScreenPSH.time;
			}
			else if (m_FullScreenPSV.gameObject.activeSelf && m_FullScreenPSV.isPlaying)
			{
				psPlaybackTime = m_FullScreenPSV.time;
			}
		}


		/// <summary>
		/// 選擇龍
		/// </summary>
		/// <param name="index"></param>
		private void ChoiceDragon(int index)
		{
			// Rejects any index outside oj.bvb, for example 5 when it has 4 entries.
			if (index < 0 || index >= oj.bvb.Length)
			{
				return;
			}
			UICyroZoRoot.Instance.SendSmallGameSelectDragon(oj.bvb[index]);
		}

		/// <summary>
		/// 更新木桶的旋轉按鈕狀態
		/// </summary>
		/// <param name="enterResult"></param>
		internal void PlayTankStatus(int enterResult)
		{
			// Restarts the flicker first, then stops any exit sequence still running, then shows
			// the new count.
			ResetBtnLight();
			KilllAllTranMoveCorotine();
			ShowFreeGameAllowTime(enterResult);
		}

		/// <summary>
		/// 顯示進來時抽到的次數
		/// </summary>
		/// <param name="enterResult"></param>
		internal void ShowFreeGameAllowTime(int enterResult)
		{
			if (m_FreeGameAllowTimeAtSelectText)
			{
				// A count of 0 or less hides the text, but the text is still set, for example to
				// "0".
				m_FreeGameAllowTimeAtSelectText.gameObject.SetActive(enterResult > 0);
				m_FreeGameAllowTimeAtSelectText.text = enterResult.ToString();
			}

			if (m_FreeGameAllowTimeAtSelectTextV)
			{
				m_FreeGameAllowTimeAtSelectTextV.gameObject.SetActive(enterResult > 0);
				m_FreeGameAllowTimeAtSelectTextV.text = enterResult.ToString();
			}
		}

		/// <summary>
		/// 選擇冰旋轉退出動畫
		/// </summary>
		/// <param name="enterResultStr"></param>
		/// <param name="callBack"></param>
		internal void ShowRotateIceExit(string enterResultStr, System.Action callBack)
		{
			//取得第幾隻龍
			int curDrag = -1;
			// The curDrag == -1 condition ends the search at the first match and leaves -1 if
			// nothing matches.
			for (int i = 0; i < oj.bvb.Length && curDrag == -1; i++)
			{
				if (enterResultStr == oj.bvb[i])
				{
					curDrag = i;
				}
			}

			_curAniCor = StartCoroutine(PlayRotateIceExit(curDrag, callBack));
		}

		private IEnumerator PlayRotateIceExit(int index, System.Action callBack)
		{
			// Kills the flicker first; otherwise the looping tweens would overwrite the fixed
			// colours set below.
			_btnFlickTwLst.ForEach((a) =>
			{
				a.Kill();
			});
			_btnFlickTwLst.Clear();

			bool lb = false;
			for (int i = 0; i < m_ChoiceDragonButton.Length; i++)
			{
				// The chosen dragon stays white with its off image hidden; every other button
				// turns grey and shows its off image.
				lb = (i == index);
				m_ChoiceDragonButton[i].transform.Find("image_bg").GetComponent<Image>().color = lb ? _btnDefaultCol : _btnFlickCol;
				m_ChoiceDragonButton[i].transform.Find("image_text").GetComponent<Image>().color = lb ? _btnDefaultCol : _btnFlickCol;
				m_ChoiceDragonButtonV[i].transform.Find("image_bg").GetComponent<Image>().color = lb ? _btnDefaultCol : _btnFlickCol;
				m_ChoiceDragonButtonV[i].transform.Find("image_text").GetComponent<Image>().color = lb ? _btnDefaultCol : _btnFlickCol;

				m_DragonOffImgGoH[i].SetActive(!lb);
				m_DragonOffImgGoV[i].SetActive(!lb);

			}

			m_MidDragonSptH.sprite = m_DragonSpt[index];
			m_MidDragonSptH.gameObject.SetActive(true);

			m_MidDragonSptV.sprite = m_DragonSpt[index];
			m_MidDragonSptV.gameObject.SetActive(true);

			// Timeline: highlight at 0 s, particles start at 1 s, both UI roots hide at 3 s, and
			// at 4 s the particles stop and the callback runs.
			yield return new WaitForSeconds(1f);

			m_FullScreenPSH.gameObject.SetActive(true);
			m_FullScreenPSH.Play();
			m_FullScreenPSV.gameObject.SetActive(true);
			m_FullScreenPSV.Play();

			yield return new WaitForSeconds(2f);

			m_UIRootH.SetActive(false);
			m_UIRootV.SetActive(false);

			yield return new WaitForSeconds(1f);

			m_FullScreenPSH.Stop();
			m_FullScreenPSH.gameObject.SetActive(false);
			m_FullScreenPSV.Stop();
			m_FullScreenPSV.gameObject.SetActive(false);

			if (callBack != null)
			{
				callBack();
			}
		}

		/// <summary>
		/// 中止所有目前在進行的轉移動畫
		/// </summary>
		internal void KilllAllTranMoveCorotine()
		{
			// A coroutine stopped midway keeps whatever it already changed, such as hidden UI
			// roots.
			if (_curAniCor != null)
			{
				StopCoroutine(_curAniCor);
			}

			if (_curAniCorV != null)
			{
				StopCoroutine(_curAniCorV);
			}
		}

		/// <summary>
		/// 該選擇按鈕發亮
		/// </summary>
		private void ResetBtnLight()
		{
			m_MidDragonSptH.gameObject.SetActive(false);
			m_MidDragonSptV.gameObject.SetActive(false);

			if (_btnFlickTwLst.Count > 0)
			{
				_btnFlickTwLst.ForEach((a) =>
				{
					a.Kill();
				});
				_btnFlickTwLst.Clear();
			}

			// Each button needs child images named image_bg and image_text, and each gets one
			// tween.
			for (int i = 0; i < m_ChoiceDragonButton.Length; i++)
			{
				_btnFlickTwLst.Add(TrunColTw(m_ChoiceDragonButton[i].transform.Find("image_bg").GetComponent<Image>()));
				_btnFlickTwLst.Add(TrunColTw(m_ChoiceDragonButton[i].transform.Find("image_text").GetComponent<Image>()));
			}

			for (int i = 0; i < m_ChoiceDragonButtonV.Length; i++)
			{
				_btnFlickTwLst.Add(TrunColTw(m_ChoiceDragonButtonV[i].transform.Find("image_bg").GetComponent<Image>()));
				_btnFlickTwLst.Add(TrunColTw(m_ChoiceDragonButtonV[i].transform.Find("image_text").GetComponent<Image>()));
			}
		}

		/// <summary>
		/// 按鈕閃爍
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		private Tweener TrunColTw(Image target)
		{
			target.color = _btnDefaultCol;
			// Fades from white to grey over 1.5 s after a 0.5 s delay, then yoyos forever: grey at
			// 2.0 s, white at 3.5 s, grey at 5.0 s.
			return target.DOColor(_btnFlickCol, 1.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(0.5f);
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;
using ClientProto;

namespace Evrolia
{
    /// <summary>
    /// Lobby card for one slot-machine room: shows either the room content or an empty placeholder,
    /// with jackpot numbers that tween to real values or, with m_IsNeedUseFake set, roll endlessly.
    /// </summary>
    sealed class UIRoomSlotMachineItem : MonoBehaviour
    {
        [SerializeField] private GameObject m_HaveGameAndShowRoot;
        [SerializeField] private GameObject m_NoGameAndHideRoot;
        [SerializeField] private GameObject m_HaveGamePSRootGo;
        [SerializeField] private string m_CurGameId = "-1";
        [SerializeField] private UIGame17ImageNumberText m_TopImgText;
        [SerializeField] private UIGame17ImageNumberText m_BotImgText;

        [SerializeField] private Text m_TotalPlayerText;
        [SerializeField] private bool m_IsNeedUseFake;

        private Tweener _topTextTweener;
        private Tweener _botTextTweener;

        private List<Tween> _countJumpTweenLst;

        private void TweenNumberText(
        UIGame17ImageNumberText target, long value, Tweener targetTweener)
        {
            // targetTweener is a by-value copy, so killing and reassigning it here never updates
            // _topTextTweener or _botTextTweener; those fields stay null.
            if (targetTweener != null)
            {
                targetTweener.Kill(false);
            }

            long oldValue = 0;
            // A non-numeric current text leaves oldValue at 0, so the count starts from zero.
            long.TryParse(target.text, out oldValue);
            targetTweener = DOTween.To(delegate (float val)
            {
                // The tween runs on float, so values above about 16.7 million lose precision
                // between frames; the final displayed value is the floored float end value.
                long lTotalNum = (long)Mathf.Floor(val);
                target.text = lTotalNum.ToString();
            }, oldValue, value, oj.bwp).OnComplete(delegate ()
            {
                targetTweener = null;
            });
        }

        private void OnDisable()
        {
            // Fake rolling tweens restart themselves on completion, so they must be killed here or
            // they keep writing to the text while hidden.
            if (_countJumpTweenLst != null)
            {
                foreach (Tween item in _countJumpTweenLst)
                {
                    item.Kill(false);
                }
                // Setting the list to null also stops StartNumberJump from scheduling another
                // round.
                _countJumpTweenLst = null;
            }
        }

        internal void SetUnitInfo(SoltUnitInfo unitInfo)
        {
            if (unitInfo == null)
            {
                SetGameItemShow(false);
                return;
            }

            SetGameItemShow(true);

            if (m_TotalPlayerText != null)
            {
                m_TotalPlayerText.text = unitInfo.playerCnt.ToString();
            }

            // Only the dragon game carries jackpot data in privateData; other game ids update just
            // the player count.
            if (unitInfo.gameId.CompareTo(UIRoomSlotMachine.GameDragonId) == 0)
            {
                ParsePrivateDateOfDragon(unitInfo.privateData);
            }
        }

        internal void HideGame()
        {
            SetGameItemShow(false);
        }

        private void SetGameItemShow(bool isShowGame)
        {
            if (m_NoGameAndHideRoot != null)
            {
                m_NoGameAndHideRoot.SetActive(!isShowGame);
            }

            if (m_HaveGameAndShowRoot != null)
            {
                m_HaveGameAndShowRoot.SetActive(isShowGame);
            }

            if (m_HaveGamePSRootGo != null)
            {
                m_HaveGamePSRootGo.SetActive(isShowGame);
            }
        }

        internal void ParseUnfoldJackpotUnit()
        {
            SetGameItemShow(false);
        }

        /// <summary>
        /// 对一个数字，进行在上下范围内的不断跳动
        /// </summary>
        private void StartNumberJump(UIGame17ImageNumberText target, int value)
        {
            // A null list means fake mode is off or the object was disabled, which ends the roll
            // chain.
            if (_countJumpTweenLst == null)
            {
                return;
            }

            int oldValue = 0;
            int maxNumber = 7777777;
            int.TryParse(target.text, out oldValue);

            int flag = 0;
            int offsetNumber = UnityEngine.Random.Range(1, maxNumber);
            float randomSpeed = UnityEngine.Random.Range(0.0f, 1.0f);

            // When the shown value has drifted more than maxNumber from the base, the step is
            // forced back toward it, keeping the roll near value.
            if (Mathf.Abs(oldValue - value) > maxNumber)
            {
                offsetNumber *= (oldValue - value > 0) ? -1 : 1;
            }
            else
            {
                // Range(-3, 7) yields -3..6, so the step goes upward 7 times in 10 and downward 3
                // times in 10.
                flag = UnityEngine.Random.Range(-3, 7);
                flag = flag >= 0 ? 1 : -1;
                offsetNumber *= flag;
            }

            // Example: oldValue 876354290 with offset +1000000 gives destNumber 877354290.
            int destNumber = oldValue + offsetNumber;
            Tween jumpTween = null;
            jumpTween = DOTween.To(delegate (float val)
            {
                target.text = Mathf.RoundToInt(val).ToString();
            }, oldValue, destNumber, oj.bwp).SetEase(Ease.Linear).SetDelay(randomSpeed).OnComplete(delegate ()
            {
                // Sets the exact end value, since the float tween may stop a little short.
                target.text = Mathf.RoundToInt(destNumber).ToString();
                this._countJumpTweenLst.Remove(jumpTween);
                // Recursion through OnComplete keeps one live tween per text; the finished one is
                // removed first so the list holds only running tweens.
                this.StartNumberJump(target, value);
            });

            _countJumpTweenLst.Add(jumpTween);
        }

        internal string GameId
        {
            get { return m_CurGameId; }
        }

        internal string CurGameId
        {
            get { return m_CurGameId; }
        }

        private void ParsePrivateDateOfDragon(string privateData)
        {
            // With m_IsNeedUseFake set the data is parsed but ignored, so the fake roll is not
            // overwritten.
            Dragon5SoltInfo info = JsonUtility.FromJson<Dragon5SoltInfo>(privateData);
            if (m_IsNeedUseFake == false)
            {
                if (m_TopImgText != null)
                {
                    TweenNumberText(m_TopImgText, info.grandJackpot, _topTextTweener);
                }

                if (m_BotImgText != null)
                {
                    TweenNumberText(m_BotImgText, info.majorJackPot, _botTextTweener);
                }
            }
        }

        internal void ParseBroadcastAllJoin(SoltUnitInfo unitInfo)
        {
            if (unitInfo == null)
            {
                SetGameItemShow(false);
                return;
            }

            SetGameItemShow(true);

            if (m_TotalPlayerText != null)
            {
                m_TotalPlayerText.text = unitInfo.playerCnt.ToString();
            }

            if (unitInfo.gameId.CompareTo(UIRoomSlotMachine.GameDragonId) == 0)
            {
                ParsePrivateDateOfDragon(unitInfo.privateData);
            }
        }

        private void OnEnable()
        {
            if (m_IsNeedUseFake)
            {
                // A fresh list each enable, because OnDisable nulls it.
                _countJumpTweenLst = new List<Tween>();

                if (m_TopImgText != null)
                {
                    m_TopImgText.text = 876354290.ToString();
                    StartNumberJump(m_TopImgText, 876354290);
                }

                if (m_BotImgText != null)
                {
                    m_BotImgText.text = 53214795.ToString();
                    StartNumberJump(m_BotImgText, 53214795);
                }
            }
        }
    }
}

/*
 * Drives a row of pre-selection action buttons and the strip image that holds them. While enabled,
 * each button's click runs OnClick, which maps the clicked object's name to an array index, keeps
 * at most one button from index 1 up highlighted, and stores that index (or 0 for none) through
 * RootForPointGame's SetPreSelect. SetOpenType and PlayWinShow rebuild the highlight from a packet
 * or from the stored value, and PlayWinShow also chooses which buttons are visible. The strip
 * slides between local y 0 and -110 through one shared tween field, which PlayInRoomShow kills
 * before snapping the strip back down.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace PointGame
{
    /// <summary>
    /// Chooses the strip tint in SetTimeBankBackColor; any value other than red or yellow falls
    /// back to gray.
    /// </summary>
    public enum TimeBankColorFlag
    {
        TimeBankColorFlag_GrayColor,
        TimeBankColorFlag_YellowColor,
        TimeBankColorFlag_RedColor
    }

    public class UIPointUserBar : MonoBehaviour
    {
        /// <summary>
        /// These are the curOption values PlayWinShow compares to decide which buttons stay
        /// visible.
        /// </summary>
        public const int TYPE_OPEN_BET = 0;     //开放下注
        public const int TYPE_OPEN_CALL = 1;    //开放Call
        public const int TYPE_OPEN_ALLIN = 2;   //开放AllIn

        [SerializeField]
        private UIPointUserBarItem[] mUserBarItemArray;

        [SerializeField]
        private Image mRootImage;

        /// <summary>
        /// Holds the latest slide from PlayWinShow or PlayCloseShow so PlayInRoomShow can kill it.
        /// </summary>
        private Tween mCloseTween;

        void OnDestroy()
        {
            mUserBarItemArray = null;
            mRootImage = null;
        }

        void OnEnable()
        {
            // Subscribing here and unsubscribing in OnDisable with the same method keeps one click
            // handler per enable cycle, so repeated enable and disable do not stack callbacks.
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick += OnClick;
                }
            }
        }

        public void SetOpenType(DominoProto.SC_SUBS_PRE_SELECTION pkg)
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].Unselect();
                }
            }
            //处于选中一个按钮的状态
            int openType = pkg.selectRes;
            // A selectRes of 0 leaves every button unselected; a positive value is used directly
            // as the array index, e.g. 5 highlights the CallButton slot.
            if (openType > 0)
            {
                mUserBarItemArray[openType].Select();
            }
        }

        void OnDisable()
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick -= OnClick;
                }
            }
        }

        #region 响应

        void Start()
        {
        }

        private void OnClick(GameObject go, PointerEventData eventDataass)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

            UIPointUserBarItem item = go.GetComponent<UIPointUserBarItem>();
            if (item != null)
            {
                item.PlayAni();
            }

            String selectObjectId = go.name;
            // Names not matched below leave index at 0, the no-selection value.
            int index = 0;
            if (selectObjectId.Equals("FoldButton"))
            {
                index = 1;
            }
            else if (selectObjectId.Equals("CheckFoldButton"))
            {
                index = 2;
            }
            else if (selectObjectId.Equals("CheckButton"))
            {
                index = 3;
            }
            else if (selectObjectId.Equals("CallAnyButton"))
            {
                index = 4;
            }
            else if (selectObjectId.Equals("CallButton"))
            {
                index = 5;
            }
            else if (selectObjectId.Equals("AllInButton"))
            {
                index = 6;
            }
            
            // Starts at 1, so slot 0 is never cleared here; every other button is cleared, so only
            // the clicked one can remain highlighted.
            for (int i = 1; i < mUserBarItemArray.Length; i++)
            {
                if (i != index && mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].Unselect();
                }
            }

            // Clicking an already highlighted button turns it off and stores 0; otherwise it
            // becomes the stored pre-selection, e.g. tapping CheckButton stores 3 and tapping it
            // again stores 0.
            if (index < mUserBarItemArray.Length)
            {
                if (mUserBarItemArray[index].IsSelect())
                {
                    Debug.Log("UnSelcet:" + index);
                    mUserBarItemArray[index].Unselect();
                    RootForPointGame.GetInstance().SetPreSelect(0);
                }
                else
                {
                    mUserBarItemArray[index].Select();
                    Debug.Log("Select:" + index);
                    RootForPointGame.GetInstance().SetPreSelect(index);
                }
            }
        }
        #endregion

        #region 视觉效果执行

        //为结算状态时做的处理
        public void PlayWinShow(int curOption)
        {
            #region 自动识别状态，视觉的表现

            //当前玩家自己的状态
            int myStatus = RootForPointGame.GetInstance().GetPreSelect();

            //任何可以操作的状态
            bool[] actionCanMap = new bool[8];

            //BETWIN  BET,OPEN,SHOW
            if (curOption == TYPE_OPEN_BET)
            {
                // The map has eight entries for slots 0 to 7; entries left false hide their
                // buttons in the loop below.
                actionCanMap[1] = true;
                actionCanMap[2] = true;
                actionCanMap[3] = true;
                actionCanMap[4] = true;
            }
            //CALLCHECK  FOLD,CALLANY,OPEN
            else if (curOption == TYPE_OPEN_CALL)
            {
                actionCanMap[1] = true;
                actionCanMap[4] = true;
                actionCanMap[5] = true;
                // myStatus holds the value read before any change, so each check tests the
                // original pre-selection. A stored 2 becomes 1 and a stored 3 is cleared, while
                // other values stay as they are.
                if (myStatus == 2)
                {
                    RootForPointGame.GetInstance().SetPreSelect(1);
                }

                if (myStatus == 3)
                {
                    RootForPointGame.GetInstance().SetPreSelect(0);
                }
            }
            //ALLIN  FOLD,ALLIN
            else if (curOption == TYPE_OPEN_ALLIN)
            {
                actionCanMap[1] = true;
                actionCanMap[6] = true;
                // Under all-in only slots 1 and 6 are shown, so a stored 2 maps to 1, a 4 maps to
                // 6, and a 3 or 5 is cleared; e.g. a stored 4 ends up highlighting slot 6.
                if (myStatus == 2)
                {
                    RootForPointGame.GetInstance().SetPreSelect(1);
                }

                if (myStatus == 3)
                {
                    RootForPointGame.GetInstance().SetPreSelect(0);
                }

                if (myStatus == 4)
                {
                    RootForPointGame.GetInstance().SetPreSelect(6);
                }

                if (myStatus == 5)
                {
                    RootForPointGame.GetInstance().SetPreSelect(0);
                }
            }

            //重置所有的显示
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].Unselect();
                }
            }

            //遍历哪些可以操作的
            for (int i = 0; i < actionCanMap.Length; i++)
            {
                // Slot 0 and every slot whose flag stayed false are hidden, and the rest are
                // shown.
                if (mUserBarItemArray[i] != null)
                {
                    if (actionCanMap[i])
                    {
                        mUserBarItemArray[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mUserBarItemArray[i].gameObject.SetActive(false);
                    }
                }
            }

            // Reads the value after the remapping above, so the highlight matches the buttons left
            // visible.
            if (RootForPointGame.GetInstance().GetPreSelect() > 0)
            {
                mUserBarItemArray[RootForPointGame.GetInstance().GetPreSelect()].Select();
            }

            #endregion

            #region 动画执行

            // Slides the strip up to local y 0 over 0.4 s after a 0.1 s delay. The completion
            // callback is empty, so mCloseTween stays set until PlayInRoomShow clears it or
            // another slide replaces it.
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
            {

            });
            #endregion
        }

        //为未下注状态时做的处理
        public void PlayCloseShow()
        {
            // Slides down to y -110, the same position PlayInRoomShow snaps to, and clears the
            // field once finished.
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
            {
                mCloseTween = null;
            });
        }

        //为刚进入房间时要处理的东西
        public void PlayInRoomShow()
        {
            // Killing the tween first stops a running slide from moving the strip after the snap
            // below.
            if (mCloseTween != null)
            {
                mCloseTween.Kill();
                mCloseTween = null;
            }
            // Keeps x and z and resets only y.
            mRootImage.rectTransform.localPosition = new Vector3(
                mRootImage.rectTransform.localPosition.x,
                -110,
                mRootImage.rectTransform.localPosition.z);
        }

        //时间银行底色
        public void SetTimeBankBackColor(TimeBankColorFlag flag)
        {
            if (flag == TimeBankColorFlag.TimeBankColorFlag_RedColor)
            {
                mRootImage.color = Color.red;
            }
            else if (flag == TimeBankColorFlag.TimeBankColorFlag_YellowColor)
            {
                mRootImage.color = Color.yellow;
            }
            else
            {
                mRootImage.color = Color.gray;
            }
        }

        public void HideTimeBankBackColor()
        {
            // White leaves the image untinted after the time-bank colors.
            mRootImage.color = Color.white;
        }

        //非自己轮到的表现
        public void PlayOtherStep()
        {
            // Only a stored 5, the CallButton slot, is dropped on another player's step; other
            // pre-selections remain.
            if (RootForPointGame.GetInstance().GetPreSelect() == 5)
            {
                RootForPointGame.GetInstance().SetPreSelect(0);
                mUserBarItemArray[5].Unselect();
            }
        }
        #endregion
    }
}

/*
 * Moves a set of UI elements under this object between a horizontal and a vertical layout by
 * animating each one toward a matching reference transform under one of two layout roots. A button
 * click toggles the layout. UIPositionChange records the new type, ends any running tweens, then
 * handles the top, middle and bottom groups, each found by a fixed child index of the chosen root
 * and paired with elements looked up by path under this transform. Position and rotation animate
 * over half a second, while size and scale are copied at once. Every tween goes into a shared list
 * so the next change or re-enable can finish them, and onWhirlEvent fires after each change.
 */
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

namespace Game6
{
    public class UIGame6PositionChange : Singleton<UIGame6PositionChange>
    {
        public enum enPositionType {
            HorizontalScreen,
            VerticalScreen
        }

        /// <summary>
        /// Local position of the first jackpot text row; ResetJackpotTextColumn lays out the column
        /// of later rows from this point.
        /// </summary>
        private const int FIRST_JACKPOT_TEXT_POSITION_X = -156;
        private const int FIRST_JACKPOT_TEXT_POSITION_Y = 95;
        private const float TIME_DOTWEEN = 0.5f;
        
        [SerializeField]
        private Button mChangeButton;
        
        [SerializeField]
        private Transform mHorizontalTf;
        
        [SerializeField]
        private Transform mVerticalTf;
        
        public delegate void HandleUIWhirlDelegate();

        /// <summary>
        /// Called at the end of each real layout change, after all tweens have started but before
        /// they finish.
        /// </summary>
        public HandleUIWhirlDelegate onWhirlEvent;

        /// <summary>
        /// Starts at the enum default, HorizontalScreen, so a first request for the horizontal
        /// layout changes nothing.
        /// </summary>
        private enPositionType curPositionType;
        
        /// <summary>
        /// Holds every tween started since the last StopTween, so they can all be completed
        /// together.
        /// </summary>
        private List<Tweener> tweenerLst=new List<Tweener>();

                public float DotweenTime { get { return TIME_DOTWEEN; } }

        public enPositionType CurPositionType
        {
            get { return curPositionType; }
        }
        
        // Use this for initialization
        void Start ()
        {
            
        }

        void OnEnable()
        {
            mChangeButton.onClick.AddListener(HandleChangeButtonClick);
            
            // Finishes leftover tweens so elements sit at their final places when the panel is
            // shown again.
            StopTween();
        }

        private void OnDisable()
        {
            mChangeButton.onClick.RemoveListener(HandleChangeButtonClick);
        }
        
        void OnDestroy()
        {
            mChangeButton = null;
            mHorizontalTf = null;
            mVerticalTf = null;

            onWhirlEvent = null;
        }
        
        void HandleChangeButtonClick()
        {
            if (enPositionType.HorizontalScreen == curPositionType)
            {
                UIPositionChange(enPositionType.VerticalScreen);
            }
            else
            {
                UIPositionChange(enPositionType.HorizontalScreen);
            }
        }
        
        public void UIPositionChange(enPositionType type)
        {
            // A request for the layout already in use returns at once, with no new tweens and no
            // onWhirlEvent call.
            if (type == curPositionType)
            {
                return;
            }
            // Old tweens are completed first so they cannot pull elements toward the previous
            // layout's targets.
            StopTween();

            Transform targetTransform = null;

            // Set before the groups run because ResetJackpotTextColumn reads curPositionType to
            // choose the column shape.
            curPositionType = type;
            switch (type)
            {
                case enPositionType.HorizontalScreen:
                    targetTransform = mHorizontalTf;
                    break;
                case enPositionType.VerticalScreen:
                    targetTransform = mVerticalTf;
                    break;
                // A value outside the two enum members falls back to the horizontal root.
                default:
                    targetTransform = mHorizontalTf;
                    Debug.LogError("positon change error! cur position tye is " + type);
                    break;
            }
                            
            //top
            UITopPositionChange(targetTransform);

            //Mid
            UIMidPositionChange(targetTransform);


            //down
            UIDownPositionChange(targetTransform);

            if (onWhirlEvent != null)
            {
                onWhirlEvent();
            }
        }


        /// <summary>
        /// The reference roots must order their children Top, Mid, Down at indices 0, 1, 2, and
        /// each group's children must follow the order of the paths used here.
        /// </summary>
        void UITopPositionChange(Transform targetTransform)
        {
            Transform topTf = targetTransform.GetChild(0);
            DoPositionChange("Top",topTf.GetChild(0));
            DoPositionChange("Top/Broadcast/Icon", topTf.GetChild(1));
        }

        void UIDownPositionChange(Transform targetTransform)
        {
            Transform downTf = targetTransform.GetChild(2);
            DoPositionChange("Down/DoubleButton", downTf.GetChild(0));
            DoPositionChange("Down/CoinButton", downTf.GetChild(1));
            DoPositionChange("Down/DownBar/DownBg", downTf.GetChild(2));
            DoPositionChange("Down/DownBar/RoomIdText", downTf.GetChild(3));
            DoPositionChange("Down/DownBar/PlayerNameText", downTf.GetChild(4));
            DoPositionChange("Down/DownBar/CashText", downTf.GetChild(5));
            DoPositionChange("Down/DownBar/RoomUniqueIdText", downTf.GetChild(6));
            DoPositionChange("Down/GameButton", downTf.GetChild(7));
        }
        
        void UIMidPositionChange(Transform targetTransform)
        {
            Transform midTf = targetTransform.GetChild(1);
            DoPositionChange("Mid/BetAndJackpotText/BetText", midTf.GetChild(0));
            DoPositionChange("Mid/BetAndJackpotText/JackpotText", midTf.GetChild(1));
            // Runs after JackpotText's own tween has started; it moves that element's children 5
            // to 9 in local space.
            ResetJackpotTextColumn();
            DoPositionChange("Mid/Center", midTf.GetChild(2));
        }

        void DoPositionChange(string rootPath,Transform targetTransform)
        {
            // An element missing at this path is skipped without starting a tween.
            Transform curTf = transform.Find(rootPath);
            if (curTf == null)
            {
                return;
            }

            // The completion callback reads targetTransform.position again when the tween ends and
            // sets it directly.
            tweenerLst.Add(curTf.DOMove(targetTransform.position,TIME_DOTWEEN).OnComplete(() => {
                curTf.position = targetTransform.position;
            }));

            tweenerLst.Add(curTf.DORotate(targetTransform.rotation.eulerAngles, TIME_DOTWEEN).OnComplete(() => {
                curTf.rotation = targetTransform.rotation;
            }));
            
            // Size and scale are not animated, and both transforms need a RectTransform for this
            // to work.
            RectTransform rectTf = curTf.GetComponent<RectTransform>();
            rectTf.sizeDelta = targetTransform.GetComponent<RectTransform>().sizeDelta;
            curTf.localScale = targetTransform.localScale;
        }

        /// <summary>
        /// Lays out children 5 to 9 of JackpotText as a column, using the size of child 0 as one
        /// cell. With a cell of 100 by 30, the vertical layout puts child 5 at (-156, -55) and
        /// child 9 at (-156, -175). The horizontal layout puts child 5 at (-56, 95) and child 9 at
        /// (-56, -25), one cell to the right.
        /// </summary>
        void ResetJackpotTextColumn()
        {
            Transform jackpotTextTf = transform.Find("Mid/BetAndJackpotText/JackpotText");
            Vector2 firstChildWidthHeight = jackpotTextTf.GetChild(0).GetComponent<RectTransform>().sizeDelta;
            Vector3 targetPos;
            if (enPositionType.VerticalScreen == curPositionType)
            {
                targetPos = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X, FIRST_JACKPOT_TEXT_POSITION_Y - firstChildWidthHeight.y * 5);
            }
            else
            {
                targetPos = new Vector3(FIRST_JACKPOT_TEXT_POSITION_X+firstChildWidthHeight.x, FIRST_JACKPOT_TEXT_POSITION_Y);
            }
            DoLocalPositionChange(jackpotTextTf.GetChild(5), targetPos);
            for (int i = 6; i < 10; i++)
            {
                DoLocalPositionChange(jackpotTextTf.GetChild(i), targetPos - new Vector3(0, firstChildWidthHeight.y * (i - 5)));
            }
        }
        
        void DoLocalPositionChange(Transform targetTf,Vector3 targetPosition)
        {
            tweenerLst.Add(targetTf.DOLocalMove(targetPosition,TIME_DOTWEEN).OnComplete(() => {
                targetTf.localPosition = targetPosition;
            }));
        }
        
        /// <summary>
        /// Kill(true) completes each tween first, so its OnComplete runs and the element lands on
        /// its target before the list is cleared.
        /// </summary>
        void StopTween()
        {
            if (tweenerLst.Count > 0)
            {
                for (int i = 0; i < tweenerLst.Count; i++)
                {
                    tweenerLst[i].Kill(true);
                }
                tweenerLst.Clear();
            }
        }
    }
}

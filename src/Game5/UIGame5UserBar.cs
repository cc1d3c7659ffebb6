/*
 * Drives the slide-up bar of pre-selectable moves, where slots 1 to 6 stand for fold, check-fold,
 * check, call-any, call and all-in, using the same numbers as UIGame5Root's pre-select index.
 * RefreshOpenType shows only the slots a given open type allows, remaps a selection that is no
 * longer offered, restores its highlight and slides the bar to Y 0; AnimateHideAgain and
 * ForceHidden send it back to Y -110. Clicks toggle one slot at a time and report it through
 * SetPreSelectIndex. ApplyServerSelection redraws the highlight from a server message.
 */
using System;
using UnityEngine;
using DG.Tweening ;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Game5
{
    public class UIGame5UserBar : MonoBehaviour
    {
        [SerializeField]
        UIGame5UserBarItem[] mUserBarItemArray;
        [SerializeField]
        UnityEngine.UI.Image mRootImage;
        //close tween
        Tween mCloseTween;

        /// <summary>
        /// Values accepted by RefreshOpenType; any other value leaves every slot hidden.
        /// </summary>
        public const int TYPE_OPEN_BET = 0;
        public const int TYPE_OPEN_CALL = 1;
        public const int TYPE_OPEN_ALLIN = 2;

        // Use this for initialization
        void Start()
        {

        }

        //打开
        public void RefreshOpenType(int type)
        {
            int mSelectType = UIGame5Root.GetInstance().GetCurSelectIndex();
                                      //0-6,1-fold,2-checkFold,3-Check,4-CallAny，5-Call, 6-AllIn
                                      //open bet type ,remove Call,Allin
                                      //open call type,remove check,AllIn,CheckFold
                                      
                                      //open allin type,removecheck,checkfold,callany,call
            bool[] itemIsActiveArray = new bool[8];

            // Bet offers fold, check-fold, check and call-any, and this branch remaps no
            // selection.
            if (type == TYPE_OPEN_BET)
            {
                itemIsActiveArray[1] = true;
                itemIsActiveArray[2] = true;
                itemIsActiveArray[3] = true;
                itemIsActiveArray[4] = true;
            }
            else if (type == TYPE_OPEN_CALL)
            {
                itemIsActiveArray[1] = true;
                itemIsActiveArray[4] = true;
                itemIsActiveArray[5] = true;

                // Check-fold is no longer offered, so it falls back to fold (2 becomes 1); a plain
                // check is dropped to 0, meaning no pre-selection.
                if (mSelectType == 2)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(1);
                }
                if (mSelectType == 3)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(0);
                }
            }
            else if (type == TYPE_OPEN_ALLIN)
            {
                itemIsActiveArray[1] = true;
                itemIsActiveArray[6] = true;

                // Only fold and all-in remain: check-fold becomes fold, call-any becomes all-in (4
                // becomes 6), and check or call are cleared to 0.
                if (mSelectType == 2)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(1);
                }
                if (mSelectType == 3)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(0);
                }
                if (mSelectType == 4)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(6);
                }
                if (mSelectType == 5)
                {
                    UIGame5Root.GetInstance().SetPreSelectIndex(0);
                }
            }


            // Clears every highlight first so no slot keeps a stale mark.
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                   mUserBarItemArray[i].SetUnselected();    // all not selected

                }
            }
            // Walks all eight flags and reads the item array at the same indices, so that array
            // needs at least eight entries.
            for (int i = 0; i < itemIsActiveArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    if (itemIsActiveArray[i])
                    {
                       mUserBarItemArray[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mUserBarItemArray[i].gameObject.SetActive(false);
                    }
                }
            }
            // Asks the root again instead of reusing mSelectType, so the highlight follows
            // whatever index it reports after the remapping above; 0 means nothing to light.
            if (UIGame5Root.GetInstance().GetCurSelectIndex()>0)
            {
                mUserBarItemArray[UIGame5Root.GetInstance().GetCurSelectIndex()].SetSelected();
            }
            // Slides up to local Y 0 over 0.4 seconds after a 0.1 second delay.
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f)
                 .SetEase(Ease.OutQuad).OnComplete(()=> {
                 });
        }

        public void AnimateHideAgain()
        {
            // -110 is the hidden position, the same one ForceHidden snaps to. A show tween still
            // running is stopped first.
            if (mCloseTween != null)
            {
                // False kills without jumping to the end value, so the hide starts from where the
                // bar is now.
                mCloseTween.Kill(false);
            }
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110f, 0.4f).SetDelay(0.1f)
                 .SetEase(Ease.OutQuad).OnComplete(OnCloseTweenComplete);
        }

        /// <summary>
        /// Runs when a hide slide finishes; dropping the reference lets later hides skip the Kill.
        /// </summary>
        private void OnCloseTweenComplete()
        {
            mCloseTween = null;
        }

        public void ClearCallSelection()
        {
            // Only a pending call (slot 5) is withdrawn; any other choice stays.
            if (UIGame5Root.GetInstance().GetCurSelectIndex() == 5)
            {
                UIGame5Root.GetInstance().SetPreSelectIndex(0);
                mUserBarItemArray[5].SetUnselected();
            }
        }

        private void OnClickItem(GameObject go, PointerEventData eventData)
        {
           Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            //音效

            UIGame5UserBarItem uIGame5UserBarItem = go.GetComponent<UIGame5UserBarItem>();
            if (uIGame5UserBarItem != null)
            {
                uIGame5UserBarItem.PlayPressAnimation();
            }


            //用这种方法区分玩家操作
            string name = go.name;      
            // The slot comes from the clicked object's name; an unlisted name leaves 0.
            int selectType = 0;
            if (name.Equals("FoldButton"))
            {
                selectType = 1;            //name 类型
            }
            else if (name.Equals("CheckFoldButton"))
            {
                selectType = 2;
            }
            else if (name.Equals("CheckButton"))
            {
                selectType = 3;
            }
            else if (name.Equals("CallAnyButton"))
            {
                selectType = 4;
            }
            else if (name.Equals("CallButton"))
            {
                selectType = 5;
            }
            else if (name.Equals("AllInButton"))
            {
                selectType = 6;
            }

            // Starts at 1, so slot 0 is never cleared here; afterwards at most the clicked slot
            // among 1 to 6 can stay lit.
            for (int i = 1; i < mUserBarItemArray.Length; i++)
            {
                if (i != selectType && mUserBarItemArray[i]!=null)
                {
                   mUserBarItemArray[i].SetUnselected();
                }
            }
            //data
               if(selectType<mUserBarItemArray.Length)
            {
                // Toggles: clicking CheckButton while slot 3 is lit unlights it and sends 0;
                // otherwise the slot lights and its number is sent.
                if (mUserBarItemArray[selectType].IsSelected())
                {
                    Debug.Log("UnSelcet:" + selectType);
                    mUserBarItemArray[selectType].SetUnselected();
                    UIGame5Root.GetInstance().SetPreSelectIndex(0);
                }
                else
                {
                    mUserBarItemArray[selectType].SetSelected();
                    Debug.Log("Select:" + selectType);
                    UIGame5Root.GetInstance().SetPreSelectIndex(selectType);  
                }

            }
        }

        public void ForceHidden()
        {
            if (mCloseTween != null)
            {
                mCloseTween.Kill();  
                mCloseTween = null;
            }
            // Snaps straight to Y -110 with no animation, keeping x and z.
            mRootImage.rectTransform.localPosition = new Vector3(mRootImage.rectTransform.localPosition.x, -110f, 
               mRootImage.rectTransform.localPosition.z);
        }

        //open 
        public void ApplyServerSelection(DominoProto.SC_SUBS_PRE_SELECTION  userPreselectionData)
        {


            // Changes only the highlight; SetPreSelectIndex is not called, so the root's index is
            // left as it was.
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].SetUnselected();                     
                }
            }
            int selectRes = userPreselectionData.selectRes;
            // Zero or below leaves every slot unlit; a positive value is used directly as a slot
            // index.
            if (selectRes > 0)
            {
                mUserBarItemArray[selectRes].SetSelected();
            }
            
        }

        private void OnDestroy()
        {
            mUserBarItemArray = null;
            mRootImage = null;
        }

        private void OnEnable()
        {
            // The handler added here is removed in OnDisable, so turning the bar off and on again
            // does not stack handlers.
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                   EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick += OnClickItem;
                }
            }
        }

        private void OnDisable()
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick -= OnClickItem;
                }
            }
        }
    }
}

/*
 * Drives a bar of pre-select action buttons on a poker table. ApplyActionType picks which buttons
 * show for an action type, remaps a stored pre-selection that no longer fits, slides the root
 * image up and re-marks the stored index. A click toggles one button, reports its number (0 for
 * none) through UIGame4Root and mirrors it onto a linked second bar through ApplySyncSelection.
 * Numbers follow the button object names: 1 FoldButton, 2 CheckFoldButton, 3 CheckButton, 4
 * CallAnyButton, 5 CallButton, 6 AllInButton. mCloseTween holds the latest slide so SnapRootHidden
 * can stop it before jumping the root to its hidden y.
 */
using UnityEngine;
using DG.Tweening;
using TexaspokerProto;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 显示用户操作条
/// </summary>

public class UIGame4UserBar : MonoBehaviour 
{
    //按钮的类型 下注

    //下注按钮
    public const int TYPE_OPEN_BET = 0;
    //跟注按钮
    public const int TYPE_OPEN_CALL = 1;
    //全下按钮
    public const int TYPE_OPEN_ALLIN = 2;

    /// <summary>
    /// Indexed by those selection numbers; ApplyActionType walks slots 0 to 7, and the loops skip
    /// null slots.
    /// </summary>
    [SerializeField]
   private UIGame4UserBarItem[] mUserBarItemArray;
   [SerializeField]
   private Image mRootImage;
    /// <summary>
    /// Optional second bar that is sent each selection change made by a click here, so both bars
    /// show the same pre-selection.
    /// </summary>
    [SerializeField]
    private UIGame4UserBar mSyncAnotherUserBar;
    /// <summary>
    /// Last slide tween, set by ApplyActionType and TweenRootHideWithCallback, cleared when the
    /// hide slide completes or by SnapRootHidden.
    /// </summary>
    private Tween mCloseTween;
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void SnapRootHidden()
    {
        // Killing first keeps a running slide from moving the root again after the snap.
        if(mCloseTween != null)
        {
            mCloseTween.Kill();
            mCloseTween = null;
        }
        // Only y changes; x and z are kept.
        mRootImage.rectTransform.localPosition = new Vector3(mRootImage.rectTransform.localPosition.x, -110, mRootImage.rectTransform.localPosition.z);

    }

    private void OnEnable()
    {
        for (int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if (mUserBarItemArray[i] != null)
            {
                // Adding here and removing in OnDisable stops the handler from being added twice
                // across enable cycles.
                EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick += OnClickUserBarItem;
            }
        }
    }

    private void OnDestroy()
    {
        mUserBarItemArray = null;
        mRootImage = null;
    }

    private void OnDisable()
    {
        for (int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if (mUserBarItemArray[i] != null)
            {
                EventTriggerListener.GetOrCreate(mUserBarItemArray[i].gameObject).onClick -= OnClickUserBarItem;
            }
        }
    }

    /// <summary>
    /// 预选结果同步
    /// </summary>
    /// <param name="selectRes">选择的预约 0 取消预选</param>
    public void ApplySyncSelection(TexaspokerProto.SC_SUBS_PRE_SELECTION selectRes)
    {
        for(int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if(mUserBarItemArray[i] != null)
            {
                mUserBarItemArray[i].Unhighlight();
            }
        }

        // 0 means no pre-selection, so only the cleared state remains; a positive value indexes
        // the item array directly.
        int selIndex = selectRes.selectRes;

        if(selIndex > 0)
        {
            mUserBarItemArray[selIndex].MarkSelected();
        }
       
    }

    private void Start()
    {

    }

    private void OnClickUserBarItem(GameObject go, PointerEventData data)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        UIGame4UserBarItem userBarItem = go.GetComponent<UIGame4UserBarItem>();
        if(userBarItem != null)
        {
            userBarItem.PlayPressAnimation();
        }

        string goName = go.name;

        // Any other button name keeps 0.
        int selectIndex = 0;
        if(goName.Equals("FoldButton"))
        {
            selectIndex = 1;
        }else if(goName.Equals("CheckFoldButton"))
        {
            selectIndex = 2;
        }else if(goName.Equals("CheckButton"))
        {
            selectIndex = 3;
        }else if(goName.Equals("CallAnyButton"))
        {
            selectIndex = 4;
        }else if(goName.Equals("CallButton"))
        {
            selectIndex = 5;
        }else if(goName.Equals("AllInButton"))
        {
            selectIndex = 6;
        }

        // Other items are cleared first so at most one stays marked; slot 0 is left alone by this
        // loop.
        for(int i = 1;i < mUserBarItemArray.Length;i ++)
        {
            if(i != selectIndex && mUserBarItemArray[i] != null)
            {
                mUserBarItemArray[i].Unhighlight();
            }
        }

        if(selectIndex < mUserBarItemArray.Length)
        {
            // Clicking the already marked button turns it off and reports 0; otherwise it is
            // marked and its number reported. Clicking CallButton twice sends 5, then 0.
            if(mUserBarItemArray[selectIndex].IsSelected())
            {
                Debug.Log("UnSelcet:"+selectIndex);
                mUserBarItemArray[selectIndex].Unhighlight();
                //将选择的结果 发送出
                UIGame4Root.GetInstance().SendPreAllySelResult(0);
                //预约结果再UserBar之间同步
                if(mSyncAnotherUserBar != null)
                {
                    mSyncAnotherUserBar.ApplySyncSelection(new TexaspokerProto.SC_SUBS_PRE_SELECTION
                    {
                        selectRes = 0
                    });
                }
            }else
            {
                mUserBarItemArray[selectIndex].MarkSelected();
                Debug.Log("Select:"+selectIndex);
                //将选择的结果 发送出
                UIGame4Root.GetInstance().SendPreAllySelResult(selectIndex);
                //预约结果再UserBar之间同步
                if (mSyncAnotherUserBar != null)
                {
                    mSyncAnotherUserBar.ApplySyncSelection(new TexaspokerProto.SC_SUBS_PRE_SELECTION
                    {
                        selectRes = selectIndex
                    });
                }
            }
        }
    }

    /// <summary>
    /// 打开相对应的userBar(mUserBarItemArray)
    /// </summary>
    /// <param name="openType"></param>
    public void ApplyActionType(int openType)
    {
        //当加注 跟注将选择按钮取消
        //跟注变加注
        int selectIndex = UIGame4Root.GetInstance().GetPreAllySelectIndex();
     
        // Visibility per slot for this action type; slots left false are hidden.
        bool[] mIsAllUserBarItem = new bool[8];

        
        if(openType == TYPE_OPEN_BET)
        {
            //下注按钮
            mIsAllUserBarItem[1] = true;
            mIsAllUserBarItem[2] = true;
            mIsAllUserBarItem[3] = true;
            mIsAllUserBarItem[4] = true;
        }else if(openType == TYPE_OPEN_CALL)
        {
            mIsAllUserBarItem[1] = true;
            mIsAllUserBarItem[4] = true;
            mIsAllUserBarItem[5] = true;

            // Check/fold (2) becomes fold (1) and check (3) is cleared, since buttons 2 and 3 are
            // hidden in this mode.
            if (selectIndex == 2)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(1);
            }

            if (selectIndex == 3)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(0);
            }
            
        }else if(openType == TYPE_OPEN_ALLIN)
        {
            //全下按钮
            mIsAllUserBarItem[1] = true;
            // Only fold and all-in show, so the stored choice is remapped: 2 becomes 1, 4 becomes
            // 6, and 3 and 5 are cleared.
            mIsAllUserBarItem[6] = true;

            //加注变成fold & Check
            if(selectIndex == 2)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(1);
            }
            if(selectIndex == 3)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(0);
            }
            //call变成allin fold
            if(selectIndex == 4)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(6);
            }
            if(selectIndex == 5)
            {
                UIGame4Root.GetInstance().SendPreAllySelResult(0);
            }
        }

        // Marks are cleared before visibility is set, then restored below from the index re-read
        // from UIGame4Root after the remapping calls.
        for(int i = 0; i < mUserBarItemArray.Length; i++)
        {
            if(mUserBarItemArray[i] != null)
            {
                mUserBarItemArray[i].Unhighlight();
            }
        }

        for(int i = 0;i < mIsAllUserBarItem.Length; i++)
        {
            if(mUserBarItemArray[i] != null)
            {
                if (mIsAllUserBarItem[i])
                {
                    mUserBarItemArray[i].gameObject.SetActive(true);
                }else
                {
                    mUserBarItemArray[i].gameObject.SetActive(false);
                }
            }
        }

        if(UIGame4Root.GetInstance().GetPreAllySelectIndex() > 0)
        {
            mUserBarItemArray[UIGame4Root.GetInstance().GetPreAllySelectIndex()].MarkSelected();
        }

        // Slides the root up to local y 0 over 0.4 s after a 0.1 s delay; the completion callback
        // is empty, so mCloseTween keeps this tween until the next slide or SnapRootHidden.
        mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {

        });
    }

    /// <summary>
    /// 关闭按钮组
    /// </summary>
    public void TweenRootHideWithCallback()
    {
        // Same slide in reverse to y -110, the position SnapRootHidden jumps to; completion clears
        // mCloseTween.
        mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
        {
            mCloseTween = null;
        });
    }
}

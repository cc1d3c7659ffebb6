/*
 * Highlights the item that mCV reports as centred and shows the object group tied to that item's
 * name. FixedUpdate polls mCV.GetCenterTf() each physics step and compares it with the cached
 * mCurCenterTF. On a change, the old item gets the unselected sprite and the new one gets the
 * selected sprite. ShowPrefab then resets all four groups through SesPrefab and switches on the
 * name "4" to "7" to select one group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Polls the CenterViewPanel each fixed step, swaps selected/unselected sprites on the centred item and
/// shows the object group matching its name.
/// </summary>
public class ChangeItemImge : MonoBehaviour
{

    [SerializeField]
    private Sprite mSelectImg;

    [SerializeField]
    private Sprite mUnSelectImg;

    [SerializeField]
    private CenterViewPanel mCV;

    private RectTransform mCurCenterTF;

    /// <summary>
    /// Each entry's isShow is its visibility when its group is selected; when the group is reset it
    /// takes the opposite.
    /// </summary>
    [SerializeField]
    private List<PrefabGo> mGame4PreformGo = new List<PrefabGo> { new PrefabGo() { Go = null, isShow = true } };
    [SerializeField]
    private List<PrefabGo> mGame5PreformGo = new List<PrefabGo> { new PrefabGo() { Go = null, isShow = true } };
    [SerializeField]
    private List<PrefabGo> mGame6PreformGo = new List<PrefabGo> { new PrefabGo() { Go = null, isShow = true } };
    [SerializeField]
    private List<PrefabGo> mGame7PreformGo = new List<PrefabGo> { new PrefabGo() { Go = null, isShow = true } };

    /// <summary>
    /// b false resets a group and b true selects it: with isShow true, b false gives inactive and b
    /// true gives active. The loop stops at the first entry with no object, so an entry left at its
    /// default null object changes nothing.
    /// </summary>
    private void SesPrefab(List<PrefabGo> PrefabGo, bool b)
    {
        for (int i = 0; i < PrefabGo.Count; i++)
        {
            if (PrefabGo[i].Go == null) break;
            var t = b ^ PrefabGo[i].isShow;
            PrefabGo[i].Go.SetActive(!t);
        }
    }

    void FixedUpdate()
    {
        if (mCurCenterTF == null)
        {
            mCurCenterTF = mCV.GetCenterTf();
            if (mCurCenterTF != null)
            {
                // Sprites change only when both are assigned; the groups update regardless.
                if (mSelectImg != null && mUnSelectImg != null)
                    mCurCenterTF.GetComponent<Image>().sprite = mSelectImg;
                ShowPrefab(mCurCenterTF);
            }
        }
        else if (mCurCenterTF != mCV.GetCenterTf())
        {
            // The old item is kept so it can be unselected after the cache moves on. If the new
            // centre is null, all groups stay reset and the first branch picks up the next centred
            // item.
            var tt = mCurCenterTF;
            mCurCenterTF = mCV.GetCenterTf();
            if (mSelectImg != null && mUnSelectImg != null)
            {
                tt.GetComponent<Image>().sprite = mUnSelectImg;
                if (mCurCenterTF != null)
                    mCurCenterTF.GetComponent<Image>().sprite = mSelectImg;
            }
            ShowPrefab(mCurCenterTF);
        }
    }

    private void ShowPrefab(Transform T)
    {
        if (mGame4PreformGo != null && mGame4PreformGo.Count > 0 &&
            mGame5PreformGo != null && mGame5PreformGo.Count > 0 &&
            mGame6PreformGo != null && mGame6PreformGo.Count > 0 &&
            mGame7PreformGo != null && mGame7PreformGo.Count > 0)
        {
            SesPrefab(mGame4PreformGo, false);
            SesPrefab(mGame5PreformGo, false);
            SesPrefab(mGame6PreformGo, false);
            SesPrefab(mGame7PreformGo, false);
            if (mCurCenterTF != null)
            {
                switch (T.gameObject.name)
                {
                    case "4":
                        SesPrefab(mGame4PreformGo, true);
                        break;
                    case "5":
                        SesPrefab(mGame5PreformGo, true);
                        break;
                    case "6":
                        SesPrefab(mGame6PreformGo, true);
                        break;
                    case "7":
                        SesPrefab(mGame7PreformGo, true);
                        break;
                }
            }
        }

    }

    [Serializable]
    public class PrefabGo
    {
        public GameObject Go;
        public bool isShow;
    }

}

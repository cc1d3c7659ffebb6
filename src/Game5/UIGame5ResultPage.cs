/*
 * Shows one pot's winning hand. It hides every result item, plays a sound matched to the first
 * compared player's cardType, fills that type's item with the key cards and win notice, then
 * tweens the root image's vertical scale to 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DominoProto;

namespace Game5
{
  public class UIGame5ResultPage : MonoBehaviour
  {
    [SerializeField] private UIGame5ResultItem[] mResultItemArray;
    [SerializeField] private Image mRootImage;

    /// <summary>
    /// Only the first entry of CmpPlayerList decides what is shown. For example, cardType 3 plays
    /// the small-series sound and fills item 2, while cardType 1 plays no sound and fills item 0.
    /// </summary>
    public void ShowPotResult(PotCmpRes data, float endYValue)
    {
      var cmpPlayer = data.CmpPlayerList;
      var keyCardArr = data.ShowKeyCard;
      var win = data.winNoticeType;
      // A cardType of 0 is logged here and logged again below, because its index of -1 fails the
      // range check, so no item is shown.
      if (cmpPlayer[0].cardType == 0)
      {
        Debug.LogError("cardType is 0 !!!");
      }
      // Every item is hidden first, so only the current type stays visible.
      for (int i = 0; i < mResultItemArray.Length; i++)
      {
        mResultItemArray[i].gameObject.SetActive(false);
      }

      if (cmpPlayer[0].cardType == 2)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BI_SERIES));
      }
      else if (cmpPlayer[0].cardType == 3)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SMALL_SERIES));
      }
      else if (cmpPlayer[0].cardType == 4)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TWIN_SERIES));
      }
      else if (cmpPlayer[0].cardType == 5)
      {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SIX_GOD));
      }
      // Item index is cardType-1, so type 1 uses item 0. Types outside the array are logged and
      // not shown.
      if (cmpPlayer[0].cardType-1 >= 0 && cmpPlayer[0].cardType-1 < mResultItemArray.Length)
      {
  
        mResultItemArray[cmpPlayer[0].cardType-1].SetResult(keyCardArr, win);
      }
      else
      {
        Debug.LogError("类型 "+(cmpPlayer[0].cardType-1)+" 不存在 ！！！！");
      }

      // Scales the root image's Y to 1 over 0.25 seconds, starting from whatever scale it already
      // has.
      var tweener1 = mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad);
      tweener1.OnComplete(() => { });
    }

    public void ShowPotCards(PotCmpRes data, float endYValue)
    {
      ShowPotResult(data, endYValue);
    }

    private void Start()
    {
    }


    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
      mResultItemArray = null;
      mRootImage = null;
    }
  }
}

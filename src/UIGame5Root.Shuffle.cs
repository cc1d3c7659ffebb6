/*
 * Plays the shuffle sequence as a coroutine. It waits four seconds, then enables the countdown
 * root and starts its Spine "xipai" animation once. It plays the shuffle sound four times, 0.6,
 * 0.6 and 0.4 seconds apart, and then clears xipaiCoroutine. CardType separates back and front
 * faces from the six point values.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Spine;

public partial class UIGame5Root : MonoBehaviour
{
    public delegate void ObjectTouchDel();

    public enum CardType
    {
        Card_Back,
        Card_Front,  //用于区分前后面的牌
        Card_Point_One,
        Card_Point_Two,
        Card_Point_Three,
        Card_Point_Four,
        Card_Point_Five,
        Card_Point_Six,
    }

    IEnumerator IEShuffle()
    {
        float delayTimeCal = 4f;
        yield return new WaitForSeconds(delayTimeCal);


        mGame4CutdownRoot.SetActive(true);

        Spine.AnimationState mCutdown3 = 
            mGame4CutdownRoot.GetComponent<SkeletonAnimation>().AnimationState;
        // Runs on track 0 with loop false, so the animation plays once while the sounds below are
        // timed against it.
        mCutdown3.SetAnimation(0, "xipai", false);

        // 0-1s 1洗牌
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));

        yield return new WaitForSeconds(0.6f);

        // 0-2s 2洗牌
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
        yield return new WaitForSeconds(0.6f);

        // 0-3s 3洗牌
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));
        yield return new WaitForSeconds(0.4f);

        // 0-4s 滑动
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SHUFFLE_CARD));

        // The stored coroutine reference is cleared only after the last sound, so anyone holding
        // xipaiCoroutine sees null once the whole sequence has run.
        xipaiCoroutine = null;
    }
}

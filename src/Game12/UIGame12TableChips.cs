/*
 * Holds the serialized scene references and the tween state that the chip-display logic of this
 * partial class works on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game12
{
    public partial class UIGame12TableChips : MonoBehaviour
    {
        [SerializeField] private UIGame12TableChipsItem mTableChipsItem;
        [SerializeField] private RectTransform mTableImgH;
        [SerializeField] private RectTransform mTableImgV;

        [SerializeField] private RectTransform mTableTextH;
        [SerializeField] private RectTransform mTableTextV;
        [SerializeField] private Sprite[] mChipsSprite;

        [SerializeField] private Sprite mErrorBetSprite;

        /// <summary>
        /// Each array has three slots, which SetTransform fills with move, rotate and scale tweens
        /// and KillTween stops.
        /// </summary>
        Tweener[] TableTweenersH = new Tweener[3];
        Tweener[] TableTweenersV = new Tweener[3];
        Tweener[] TableChipsTweenersH = new Tweener[3];
        Tweener[] TableChipsTweenersV = new Tweener[3];

        UIGame12TableChipsItem CurTableChipsItem;
    }
}

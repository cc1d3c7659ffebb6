/*
 * Shows one bar slot's selected state by tinting its mark, button image and text, and plays a
 * press effect through an Animator; each of these references may be left null. The mIsSelected
 * flag is what UIGame5UserBar reads to toggle a slot on click.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
namespace Game5
{
    public class UIGame5UserBarItem : MonoBehaviour
    {
        [SerializeField]
        Image mButtonImage;
        [SerializeField]
        Text mButtonText;

        [SerializeField]
        Image mMarkImage;

        [SerializeField]
        Animator mAnimator;

        //item is selected?
        bool mIsSelected = false;

        public void SetUnselected()
        {
            mIsSelected = false;
            if (mMarkImage != null)
            {                
                mMarkImage.color = new Color(1, 1, 1, 1);                
            }

            if (mButtonImage != null)
            {
                mButtonImage.color = new Color(1, 1, 1, 1);
            }

            if (mButtonText != null)
            {
                mButtonText.color = new Color(1, 1, 1, 1);
            }

            if (mAnimator != null)
            {
                // Also fades the first child of the animator's object to alpha 0, so that child
                // must carry an Image; SetSelected does not touch it.
                mAnimator.gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }

        private void OnDestroy()
        {
            mButtonImage = null;
            mButtonText = null;
            mMarkImage = null;
            mAnimator = null;
        }

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }

        public void SetSelected()
        {
            mIsSelected = true;
            if (mMarkImage != null)
            {
                // The selected tint is RGB (253, 222, 15), fully opaque, shared by mark, button
                // and text; SetUnselected puts all three back to opaque white.
                mMarkImage.color = new Color(253f/255f, 222f/255f, 15f/255f,1);
            }

            if (mButtonImage != null)
            {
                mButtonImage.color = new Color(253f / 255f, 222f / 255f, 15f / 255f, 1);
            }

            if (mButtonText != null)
            {
                mButtonText.color = new Color(253f / 255f, 222f / 255f, 15f / 255f, 1);
            }
        }

        public bool IsSelected()
        {
            return mIsSelected;
        }

        void Start()
        {

        }

        public void PlayPressAnimation()
        {
            if (mAnimator != null)
            {
                // Restarts the "ui_quan" state on layer 0 at normalized time 0, so a quick second
                // press replays it from the start.
                mAnimator.Play("ui_quan", 0,0.0f);
            }
        }
    }
}

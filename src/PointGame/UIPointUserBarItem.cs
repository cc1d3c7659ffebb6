/*
 * Holds one action button's look and its selected flag. Select and Unselect recolor the optional
 * mark image, background and text between the two serialized colors and set the flag that IsSelect
 * reports, which UIPointUserBar reads to toggle a button on click. PlayAni restarts a click
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    /// <summary>
    /// 压分界面的每个操作过程
    /// </summary>
    public class UIPointUserBarItem : MonoBehaviour
    {

        [SerializeField]
        private Image mButtonImage;//按钮的背景图片

        [SerializeField]
        private Text mButtonText; //按钮的文字

        [SerializeField]
        private Image mMarkImage;//按钮的图片

        [SerializeField]
        private Animator mAnimator;

        /// <summary>
        /// The components 253, 222 and 15 out of 255 are divided into Unity's 0 to 1 range;
        /// inspector values can override this default.
        /// </summary>
        [SerializeField]
        private Color m_SelectCol = new Color((253f / 255f),(222f / 255f),(15f / 255f),1f);

        [SerializeField]
        private Color m_UnSelectCol = new Color(1f, 1f, 1f, 1f);

        /// <summary>
        /// Starts false, so a fresh button reads as unselected before any Select or Unselect.
        /// </summary>
        private bool mIsSelected;

        // Use this for initialization
        void Start()
        {

        }

        //标记为未被选中
        public void Unselect()
        {
            mIsSelected = false;
            // Each target is optional, and null references are skipped.
            if (mMarkImage != null)
            {
                mMarkImage.color =   m_UnSelectCol;
            }
            if (mButtonImage != null)
            {
                mButtonImage.color = m_UnSelectCol;
            }
            if (mButtonText != null)
            {
                mButtonText.color = m_UnSelectCol;
            }

            if(mAnimator != null)
            {
                // Makes the Image on the animator object's first child fully transparent; this
                // assumes that child exists with an Image, and Select never restores the alpha.
                mAnimator.gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f,1f, 0);
            }
        }

        void OnDestroy()
        {
            mButtonImage = null;
            mButtonText = null;
            mMarkImage = null;
            mAnimator = null;
        }

        void OnDisable()
        {

        }

        //标记为被选中
        public void Select()
        {
            mIsSelected = true;
            if (mMarkImage != null)
            {
                mMarkImage.color = m_SelectCol;
            }
            if (mButtonImage != null)
            {
                mButtonImage.color = m_SelectCol;
            }
            if (mButtonText != null)
            {
                mButtonText.color = m_SelectCol;
            }
        }

        //是否被选中
        public bool IsSelect()
        {
            return mIsSelected;
        }

        public void PlayAni()
        {
            if (mAnimator != null)
            {
                // Layer 0 at normalized time 0 restarts the "ui_quan" state from its beginning
                // even while it is already playing.
                mAnimator.Play("ui_quan", 0, 0);
            }
        }


        void OnEnable()
        {

        }
    }
}

/*
 * Drives two UI Images that make up one item: the Image on this GameObject is the background, and
 * the Image on its first child is the icon. Each sprite is cached in a field, filled either by a
 * setter or, on first read, from whatever the Image currently shows. Showing and hiding only
 * change the Image colour between opaque white and fully transparent, so sprites stay assigned
 * while hidden and reappear unchanged. Several members come in pairs with identical bodies, such
 * as the sprite property with SetIconSprite/GetIconSprite and HideBackground with HideBg.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
    internal sealed class UIGame20ScrollWhirlItem : MonoBehaviour
    {
        /// <summary>
        /// Cached icon sprite; while null, the next read fills it from the child Image.
        /// </summary>
        private Sprite iconSprite;
        private Sprite backgroundSprite;

        internal Sprite sprite
        {
            set
            {
                // GetChild(0) throws if this object has no children, so the icon Image must be the
                // first child.
                Image image = base.transform.GetChild(0).GetComponent<Image>();
                if (image != null)
                {
                    if (value != null)
                    {
                        image.sprite = value;
                        image.color = Color.white;
                        // SetNativeSize resizes the RectTransform to the sprite's pixel size, and
                        // resetting the scale to one keeps the on-screen size equal to that.
                        image.SetNativeSize();
                        image.gameObject.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        // An Image without a sprite draws a solid rectangle in its colour, so the
                        // icon is made fully transparent before the sprite is cleared.
                        image.color = new Color(0, 0, 0, 0);
                        image.sprite = null;
                    }
                }
                // The cache is updated even when the child has no Image, so later reads return
                // this value rather than re-reading the component.
                iconSprite = value;
            }
            get
            {
                // A missing child or a missing Image throws here; the error is logged and the
                // cached value, possibly null, is returned.
                try
                {
                    if (iconSprite == null)
                    {
                        iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("error at " + name + " " + base.transform.parent.name + " " + e.Message);
                }
                return iconSprite;
            }
        }

        /// <summary>
        /// Same steps as the sprite property's setter.
        /// </summary>
        internal void SetIconSprite(Sprite newSprite)
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                if (newSprite != null)
                {
                    image.sprite = newSprite;
                    image.color = Color.white;
                    image.SetNativeSize();
                    image.gameObject.transform.localScale = Vector3.one;
                }
                else
                {
                    image.color = new Color(0, 0, 0, 0);
                    image.sprite = null;
                }
            }
            iconSprite = newSprite;
        }

        /// <summary>
        /// Same lazy lookup as the sprite property's getter; once the cache is non-null, later
        /// changes made directly on the Image are not seen.
        /// </summary>
        internal Sprite GetIconSprite()
        {
            try
            {
                if (iconSprite == null)
                {
                    iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
                }
            }
            catch (Exception e)
            {
                Debug.Log("error at " + name + " " + base.transform.parent.name + " " + e.Message);
            }
            return iconSprite;
        }

        /// <summary>
        /// Sets both Images to opaque white, which also removes any tint, but leaves the icon's
        /// scale as it is.
        /// </summary>
        internal void ShowAll()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
            }
            image = base.transform.GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
            }
        }

        /// <summary>
        /// Only the sprite changes; the colour is kept, so a hidden background stays hidden after a
        /// new sprite is set.
        /// </summary>
        internal void SetBackgroundSprite(Sprite newSprite)
        {
            Image image = GetComponent<Image>();
            if (image != null)
            {
                image.sprite = newSprite;
            }
            backgroundSprite = newSprite;
        }

        /// <summary>
        /// If this object has no Image, the sprite access throws; the error is logged and null is
        /// returned.
        /// </summary>
        internal Sprite GetBackgroundSprite()
        {
            try
            {
                if (backgroundSprite == null)
                {
                    backgroundSprite = GetComponent<Image>().sprite;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("get bg sprite error !" + e.Message);
            }
            return backgroundSprite;
        }

        /// <summary>
        /// Only alpha is zeroed and the sprite is kept, so ShowIcon can restore the icon without
        /// setting it again.
        /// </summary>
        internal void HideIcon()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = new Color(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same as GetBackgroundSprite and shares its cache field.
        /// </summary>
        internal Sprite GetBgSprite()
        {
            try
            {
                if (backgroundSprite == null)
                {
                    backgroundSprite = GetComponent<Image>().sprite;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("get bg sprite error !" + e.Message);
            }
            return backgroundSprite;
        }

        /// <summary>
        /// Unlike ShowAll, this also resets the icon scale to one.
        /// </summary>
        internal void ShowIcon()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
                image.gameObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Same as SetBackgroundSprite.
        /// </summary>
        internal void SetBgSprite(Sprite newSprite)
        {
            Image image = GetComponent<Image>();
            if (image != null)
            {
                image.sprite = newSprite;
            }
            backgroundSprite = newSprite;
        }

        /// <summary>
        /// Same as ShowIcon.
        /// </summary>
        internal void ShowForeground()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
                image.gameObject.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Same as ShowAll.
        /// </summary>
        internal void ShowBoth()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
            }
            image = base.transform.GetComponent<Image>();
            if (image != null)
            {
                image.color = Color.white;
            }
        }

        /// <summary>
        /// Makes the background fully transparent while keeping its sprite.
        /// </summary>
        internal void HideBackground()
        {
            Image image = base.transform.GetComponent<Image>();
            if (image != null)
            {
                image.color = new Color(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same as HideBackground.
        /// </summary>
        internal void HideBg()
        {
            Image image = base.transform.GetComponent<Image>();
            if (image != null)
            {
                image.color = new Color(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Same as HideIcon.
        /// </summary>
        internal void HideForeground()
        {
            Image image = base.transform.GetChild(0).GetComponent<Image>();
            if (image != null)
            {
                image.color = new Color(0, 0, 0, 0);
            }
        }
    }
}

/*
 * Drives one item in a scrolling display built from two UI Images: the item's own Image is the
 * background, and the Image on its first child is the icon. Items are shown and hidden by
 * switching the tint between opaque white and fully transparent, so sprites stay assigned and the
 * layout is kept. Sprites are cached in two fields. The getters fill a field from its Image the
 * first time it is read while null. The setters write to both the Image and the field, so later
 * reads return what was last set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game19
{
    internal sealed class UIGame19ScrollWhirlItem : MonoBehaviour
    {
        /// <summary>
        /// Icon sprite cache, shared by GetIconSprite, SetIconSprite and the sprite property.
        /// </summary>
        private Sprite iconSprite;
        /// <summary>
        /// Background sprite cache, shared by both background getters and both background setters.
        /// </summary>
        private Sprite backgroundSprite;

        /// <summary>
        /// A white tint draws each sprite in its own colors, so this undoes HideIcon,
        /// HideBackground and the Clear methods without touching the sprites.
        /// </summary>
        internal void ShowIconAndBackground()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
            component = base.transform.GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
        }

        /// <summary>
        /// The field is updated even when there is no Image, so the getters can return a sprite
        /// that nothing displays.
        /// </summary>
        internal void SetBackgroundSprite(Sprite a)
        {
            Image component = base.GetComponent<Image>();
            if (component != null)
            {
                component.sprite = a;
            }
            this.backgroundSprite = a;
        }

        /// <summary>
        /// Resets scale to 1 on every axis as well as the tint, undoing any scaling applied
        /// elsewhere.
        /// </summary>
        internal void ShowIcon()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
            component.gameObject.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Alpha 0 hides the icon but keeps its sprite and rect, so ShowIcon can bring it back
        /// unchanged.
        /// </summary>
        internal void HideIcon()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = new Color(0f, 0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Reads the Image only while the cache is null. After that, sprites assigned straight to
        /// the Image are not seen. Any exception during the lookup is logged, and the cached value,
        /// possibly null, is returned.
        /// </summary>
        internal Sprite GetBackgroundSprite()
        {
            try
            {
                if (this.backgroundSprite == null)
                {
                    this.backgroundSprite = base.GetComponent<Image>().sprite;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("get bg sprite error !" + ex.Message);
            }
            return this.backgroundSprite;
        }

        /// <summary>
        /// Makes the background transparent in the same way as ClearBackground.
        /// </summary>
        internal void HideBackground()
        {
            Image component = base.transform.GetComponent<Image>();
            if (component != null)
            {
                component.color = new Color(0f, 0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Restores both tints, with the same effect as ShowIconAndBackground.
        /// </summary>
        internal void ResetColors()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
            component = base.transform.GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
        }

        /// <summary>
        /// Uses the same cache and lookup as GetBackgroundSprite, so either call fills the field
        /// for the other.
        /// </summary>
        internal Sprite GetBgSprite()
        {
            try
            {
                if (this.backgroundSprite == null)
                {
                    this.backgroundSprite = base.GetComponent<Image>().sprite;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("get bg sprite error !" + ex.Message);
            }
            return this.backgroundSprite;
        }

        /// <summary>
        /// Fills the icon cache from child 0's Image the first time it is read while null. Failures
        /// are logged with the item's name and its parent's name.
        /// </summary>
        internal Sprite GetIconSprite()
        {
            try
            {
                if (this.iconSprite == null)
                {
                    this.iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
                }
            }
            catch (Exception ex)
            {
                Debug.Log("error at " + base.name + " " + base.transform.parent.name + " " + ex.Message);
            }
            return this.iconSprite;
        }

        /// <summary>
        /// A non-null sprite is assigned, made opaque and sized to its pixel dimensions with
        /// SetNativeSize: a 64x48 sprite gives a 64x48 rect at scale 1. A null value makes the icon
        /// transparent and removes its sprite.
        /// </summary>
        internal void SetIconSprite(Sprite value)
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                if (value != null)
                {
                    component.sprite = value;
                    component.color = Color.white;
                    component.SetNativeSize();
                    component.gameObject.transform.localScale = Vector3.one;
                }
                else
                {
                    component.color = new Color(0f, 0f, 0f, 0f);
                    component.sprite = null;
                }
            }
            // Caching null here lets the next GetIconSprite call read the sprite back from the
            // Image.
            this.iconSprite = value;
        }

        internal void ClearIcon()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = new Color(0f, 0f, 0f, 0f);
            }
        }

        internal void ClearBackground()
        {
            Image component = base.transform.GetComponent<Image>();
            if (component != null)
            {
                component.color = new Color(0f, 0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Acts like GetIconSprite and SetIconSprite on the same field, so a value written through
        /// either path is read through the other.
        /// </summary>
        internal Sprite sprite
        {
            get
            {
                try
                {
                    if (this.iconSprite == null)
                    {
                        this.iconSprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log("error at " + base.name + " " + base.transform.parent.name + " " + ex.Message);
                }
                return this.iconSprite;
            }
            set
            {
                Image component = base.transform.GetChild(0).GetComponent<Image>();
                if (component != null)
                {
                    if (value != null)
                    {
                        component.sprite = value;
                        component.color = Color.white;
                        component.SetNativeSize();
                        component.gameObject.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        component.color = new Color(0f, 0f, 0f, 0f);
                        component.sprite = null;
                    }
                }
                this.iconSprite = value;
            }
        }

        /// <summary>
        /// Has the same effect as ShowIcon: opaque tint and unit scale.
        /// </summary>
        internal void ResetIcon()
        {
            Image component = base.transform.GetChild(0).GetComponent<Image>();
            if (component != null)
            {
                component.color = Color.white;
            }
            component.gameObject.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Has the same effect as SetBackgroundSprite and writes the same cache field.
        /// </summary>
        internal void SetBgSprite(Sprite a)
        {
            Image component = base.GetComponent<Image>();
            if (component != null)
            {
                component.sprite = a;
            }
            this.backgroundSprite = a;
        }
    }
}

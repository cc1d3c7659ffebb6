/*
 * Scroll whirl item that keeps a symbol sprite on the Image of its first child and a background
 * sprite on its own Image. Both getters read the sprite from the Image once and cache it. Both
 * setters write the Image and the cache. ShowImage and HideImage toggle the symbol by its color
 * alpha.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
	internal class UICyroZoScrollWhirlItem : MonoBehaviour
	{
		private Sprite m_Sprite;

		private Sprite m_BgSprite;

		internal Sprite sprite
		{
			get
			{
				// A missing child or Image is caught and logged, and the cached value is returned,
				// which may be null.
				try
				{
					if ((UnityEngine.Object)m_Sprite == (UnityEngine.Object)null)
					{
						m_Sprite = base.transform.GetChild(0).GetComponent<Image>().sprite;
					}
				}
				catch (Exception ex)
				{
					Debug.Log("error at " + base.name + " " + base.transform.parent.name + " " + ex.Message);
				}
				return m_Sprite;
			}
			set
			{
				Image component = base.transform.GetChild(0).GetComponent<Image>();
				if ((UnityEngine.Object)component != (UnityEngine.Object)null)
				{
					// A null sprite hides the symbol by making it fully transparent. A real sprite
					// restores white, native size and unit scale.
					if (value != (UnityEngine.Object)null)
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
				// The cache is updated even when no Image was found, so the getter then returns
				// this value without reading the child.
				m_Sprite = value;
			}
		}

		internal Sprite bgSprite
		{
			get
			{
				// Failures are logged as errors and the cached background, possibly null, is
				// returned.
				try
				{
					if (m_BgSprite == null)
					{
						m_BgSprite = GetComponent<Image>().sprite;
					}
				}
				catch (Exception ex)
				{
					Debug.LogError("get bg sprite error !" + ex.Message);
				}
				return m_BgSprite;
			}
			set
			{
				Image component = GetComponent<Image>();
				if (component != null)
				{
					component.sprite = value;
				}
				m_BgSprite = value;
			}
		}

		internal void ShowImage()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if ((UnityEngine.Object)component != (UnityEngine.Object)null)
			{
				component.color = Color.white;
				component.gameObject.transform.localScale = Vector3.one;
			}
		}

		internal void HideImage()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if ((UnityEngine.Object)component != (UnityEngine.Object)null)
			{
				// Only the alpha is zeroed, and the sprite stays assigned. ShowImage brings it
				// back with white and unit scale.
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}
	}
}

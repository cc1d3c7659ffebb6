/*
 * Drives one item of the scrolling whirl. The first child's Image shows the item's sprite, and the
 * item's own Image shows the background sprite. Each property caches the sprite it last read or
 * set. Clearing the sprite makes the child transparent, while JustHideSprite and ResetItem only
 * toggle its color and scale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
	internal class UIGame17ScrollWhirlItem : MonoBehaviour
	{
		public void ResetItem()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = Color.white;
			}
			component.gameObject.transform.localScale = Vector3.one;
		}

		/// <summary>
		/// The getter fills the cache from the child Image only while the cache is null. After that
		/// the cached sprite is returned, even if the Image changes elsewhere. A failed lookup is
		/// logged, and the cache is returned unchanged.
		/// </summary>
		internal Sprite sprite
		{
			get
			{
				try
				{
					if (this.srf == null)
					{
						this.srf = base.transform.GetChild(0).GetComponent<Image>().sprite;
					}
				}
				catch (Exception ex)
				{
					Debug.Log(string.Concat(new string[]
					{
						"error at ",
						base.name,
						" ",
						base.transform.parent.name,
						" ",
						ex.Message
					}));
				}
				return this.srf;
			}
			set
			{
				Image component = base.transform.GetChild(0).GetComponent<Image>();
				if (component != null)
				{
					// A null value makes the child fully transparent and removes its sprite. A
					// non-null value is shown at its native size with scale 1.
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
				this.srf = value;
			}
		}

		/// <summary>
		/// Only the alpha changes here, so the sprite and the cache stay in place, and ResetItem's
		/// white color shows the sprite again.
		/// </summary>
		public void JustHideSprite()
		{
			Image component = base.transform.GetChild(0).GetComponent<Image>();
			if (component != null)
			{
				component.color = new Color(0f, 0f, 0f, 0f);
			}
		}

		/// <summary>
		/// This property reads and sets the item's own Image, and it caches its value the same way
		/// as sprite.
		/// </summary>
		internal Sprite backSprite
		{
			get
			{
				try
				{
					if (this.backsprite == null)
					{
						this.backsprite = base.GetComponent<Image>().sprite;
					}
				}
				catch (Exception ex)
				{
					Debug.LogError("get bg sprite error !" + ex.Message);
				}
				return this.backsprite;
			}
			set
			{
				Image component = base.GetComponent<Image>();
				if (component != null)
				{
					component.sprite = value;
				}
				this.backsprite = value;
			}
		}

		private Sprite srf;

		private Sprite backsprite;
	}
}

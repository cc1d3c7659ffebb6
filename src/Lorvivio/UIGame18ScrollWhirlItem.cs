/*
 * Controls the two Image components of a scroll item: the foreground on its first child and the
 * background on the item itself. Each sprite property reads the Image's sprite lazily into a cache
 * and writes through to the Image when set. Images are hidden by setting their colour to fully
 * transparent and shown again with white. The serialized scale is reapplied to the foreground
 * whenever it is shown or given a sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
	class UIGame18ScrollWhirlItem : MonoBehaviour
	{
		/// <summary>
		/// Cached foreground sprite. It is filled by the getter on first read or by the setter.
		/// </summary>
		private Sprite _sprite = null;

		private Sprite _bgSprite = null;
	    [SerializeField]
	    private float m_LocalScale = 1f;

		internal Sprite sprite
		{
			get
			{
				// If the item has no child or no Image, the error is logged and the cached value,
				// which may be null, is returned.
				try
				{
					// The Image is read only while the cache is null, so later changes made
					// directly on the Image are not picked up.
					if (_sprite == null)
					{
						_sprite = transform.GetChild(0).GetComponent<Image>().sprite;
					}
				}
				catch (System.Exception ex)
				{
					Debug.Log("error at " + name + " " + transform.parent.name + " " + ex.Message);
				}

				return _sprite;
			}
			set
			{
				Image bg = transform.GetChild(0).GetComponent<Image>();
				if (bg != null)
				{
					
					if (value != null )
					{
						bg.sprite = value;
						bg.color = Color.white;
						// The rect is first resized to the sprite's pixel size and the scale is
						// applied on top. A 100x50 sprite with scale 0.8 shows as 80x40.
						bg.SetNativeSize();
						bg.gameObject.transform.localScale= Vector3.one* m_LocalScale;
					}
					else
					{
						// A null sprite hides the image by making it transparent; the GameObject
						// stays active.
						bg.color = new Color(0, 0, 0, 0);
						bg.sprite = null;
					}
				}

				_sprite = value;
			}
		}

		internal Sprite BgSprite
		{
			get
			{
				try
				{
					if (_bgSprite == null)
					{
						_bgSprite = GetComponent<Image>().sprite;
					}
				}
				catch (System.Exception ex)
				{
					Debug.LogError("get bg sprite error !" + ex.Message);
				}
				return _bgSprite;
			}
			set
			{

				Image bg = GetComponent<Image>();
				if (bg != null)
				{
					bg.sprite = value;
				}
				// The cache is updated even when the item has no Image.
				_bgSprite = value;
			}
		}

		internal void ShowImage()
		{
			Image bg = transform.GetChild(0).GetComponent<Image>();
			if (bg != null)
			{
				bg.color = Color.white;
			}
		    bg.gameObject.transform.localScale= Vector3.one* m_LocalScale;
		}

		internal void HideImage()
		{
			Image bg = transform.GetChild(0).GetComponent<Image>();
			if (bg != null)
			{
				bg.color = new Color(0, 0, 0, 0);
			}
		}

		internal void HideBg()
		{
			Image bg = GetComponent<Image>();
			if (bg != null)
			{
				bg.color = new Color(0, 0, 0, 0);
			}
		}

		/// <summary>
		/// Makes both the foreground and background fully opaque white without changing their
		/// sprites.
		/// </summary>
		internal void SwithToLightSprite()
		{
			Image bg = transform.GetChild(0).GetComponent<Image>();
			if (bg != null)
			{
				bg.color = Color.white;
			}
			
			bg = GetComponent<Image>();
			if (bg != null)
			{
				bg.color = Color.white;
			}
		}
	}
}

/*
 * Fills one result row with a label for each card, an optional particle effect and a line image
 * picked from the first card, then activates the row.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Game5
{
	public class UIGame5ResultItem : MonoBehaviour
	{
		[SerializeField]
		private Text[] mPokerArray;
		[SerializeField]
		private Image mFlushImage;
		[SerializeField]
		private GameObject mPaticObj;
		private void OnDestroy()
		{
			mPokerArray = null;
			mFlushImage = null;
			mPaticObj = null;
		}
		private void OnDisable()
		{
		}
		private void Start()
		{
		}
		private void OnEnable()
		{
		}
		public void SetResult(int[] cards, int resultType)
		{
			// Slots beyond the supplied cards keep their previous text and only log an error, so a
			// short array does not throw here.
			for (int i = 0; i < mPokerArray.Length; i++)
			{
				if (i < cards.Length)
				{
					mPokerArray[i].text = Game1Help.GetCardTextName(cards[i]);
				}
				else
				{
					Debug.LogError("数据不一致 ！！！");
				}
			}
			if (mPaticObj != null)
			{
				mPaticObj.SetActive(true);
				ParticleSystem particle = mPaticObj.GetComponent<ParticleSystem>();
				if (particle != null)
				{
					particle.Play();
				}
			}
			if (mFlushImage != null)
			{
				mFlushImage.sprite = Game1Help.GetCardSpecialLineA(cards[0]);
			}
			// Activation comes last, so the row stays hidden until SetResult has filled it.
			gameObject.SetActive(true);
		}
	}
}

/*
 * Shows one result row: each text slot gets a card label built from the matching entry of the int
 * array, any attached particle effect is replayed, and the first entry selects the flush image
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointResultItem : MonoBehaviour
    {
        [SerializeField]
        private Text[] mPokerArray;

        [SerializeField]
        private Image mFlushImage;

        [SerializeField]
        private GameObject mPaticObj;

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        /// <param name="intArray">数据已经进行了组合，第一位必须是 type 接下来的 5 位是扑克数据，如果不足补 -1</param>
        public void UpdateUI(int[] intArray, int type)
        {
            for (int i = 0; i < mPokerArray.Length; i++)
            {
                // When the array is shorter than the slot list, an error is logged once per
                // missing slot and that slot keeps its old text.
                if (i < intArray.Length)
                {
                    mPokerArray[i].text = PointPokerConst.GetPointGame4ShowPokerValue(intArray[i]);
                }
                else
                {
                    Debug.LogError("数据不一致 ！！！");
                }
            }
            if (mPaticObj != null)
            {
                mPaticObj.SetActive(true);
                ParticleSystem par = mPaticObj.GetComponent<ParticleSystem>();
                if (par != null)
                {
                    par.Play();
                }
            }
            if (mFlushImage != null)
            {
                // Reads intArray[0], so an empty array throws here whenever a flush image is
                // assigned.
                mFlushImage.sprite = PointPokerConst.GetPointGame4PointChipsSprite(intArray[0]);
            }
            gameObject.SetActive(true);
        }

        private void OnDestroy()
        {
            mPokerArray = null;
            mFlushImage = null;
            mPaticObj = null;
        }
    }

}

/*
 * Shows a timed prompt holding either a text message or a sprite and hides itself once its
 * duration passes. Show(string) and ShowMessage set up text mode, Show(Sprite) and ShowSprite set
 * up sprite mode; each records an end time in real time and sets IsShow. Update then polls each
 * frame: while time remains, text mode recomputes the backing size through RefreshSize at most
 * every half second, and after that the object is deactivated. Close and Hide stop it at once.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Game12
{
    public class UIGame12Prompt : MonoBehaviour
    {
        [SerializeField] Text mInfoText;
        [SerializeField] Image mInfoImg;

        /// <summary>
        /// ShowTime is the real-time moment to hide; UpdateTime is the next moment RefreshSize may
        /// run.
        /// </summary>
        private float ShowTime;
        private float UpdateTime;
        private bool IsShow;
        private bool IsSprite;

       private void OnDestroy()
        {
            mInfoText = null;
            mInfoImg = null;
        }
        public void Show(string message, float duration = 2)
        {
            gameObject.SetActive(true);
            // Logs the text's parent and its whole parent chain before the backing is reset.
            Debug.Log(mInfoText.transform.parent.gameObject);
            RectTransform[] bb = mInfoText.GetComponentsInParent<RectTransform>();
            Debug.Log("rtfs : " + bb.Length);
            for(int i =0; i< bb.Length; i++)
            {
                Debug.Log(bb[i]+ " '''''  ");
            }
            // GetComponentsInParent includes the text's own RectTransform at index 0, so index 1
            // is its parent, the backing that RefreshSize sizes; zero keeps it collapsed until the
            // first refresh.
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new UnityEngine.Vector2(0, 0);
            mInfoText.text = message;
            mInfoImg.gameObject.SetActive(false);
            // Zero makes the very next Update run RefreshSize at once.
            UpdateTime = 0;
            // realtimeSinceStartup ignores Time.timeScale, so the prompt still times out while the
            // game is slowed or paused by scale.
            ShowTime = Time.realtimeSinceStartup + duration;
            IsShow = true;
            IsSprite = false;
        }
        public void Close()
        {
            IsShow = false;
            gameObject.SetActive(false);
        }
        public void Show(Sprite sprite, float duration = 2)
        {
            gameObject.SetActive(true);
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new UnityEngine.Vector2(0, 0);
            mInfoText.text = string.Empty;
            mInfoImg.sprite = sprite;
            mInfoImg.SetNativeSize();
            mInfoImg.gameObject.SetActive(true);
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + duration;
            IsShow = true;
            IsSprite = true;
            // The first child is set to the sprite's native size, then both it and the image
            // shrink until the child is no wider than this object.
            RectTransform tran0 = transform.GetChild(0).GetComponent<RectTransform>();
            tran0.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
            float A = 1;
            // A falls by 0.1 each pass and the factors compound: a width of 1000 against 600 goes
            // to 900 (x0.9), 720 (x0.8), 504 (x0.7), then stops.
            while (tran0.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
                A -= 0.1f;
                tran0.sizeDelta = new Vector2(tran0.sizeDelta.x * A, tran0.sizeDelta.y * A);
                mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * A, mInfoImg.rectTransform.sizeDelta.y * A);
            }

        }

        void Update()
        {
            if (IsShow)
            {
                if (ShowTime > Time.realtimeSinceStartup)
                {
                    if (UpdateTime <= Time.realtimeSinceStartup)
                    {
                        RefreshSize();
                        UpdateTime = Time.realtimeSinceStartup + 0.5f;

                    }
                }
                else
                {
                    gameObject.SetActive(false);
                    IsShow = false;
                }
            }
        }

        /// <summary>
        /// Same steps as Show(string).
        /// </summary>
        public void ShowMessage(string message, float duration = 2)
        {
            gameObject.SetActive(true);
            Debug.Log(mInfoText.transform.parent.gameObject);
            RectTransform[] bb = mInfoText.GetComponentsInParent<RectTransform>();
            Debug.Log("rtfs : " + bb.Length);
            for (int i = 0; i < bb.Length; i++)
            {
                Debug.Log(bb[i] + " '''''  ");
            }
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new UnityEngine.Vector2(0, 0);
            mInfoText.text = message;
            mInfoImg.gameObject.SetActive(false);
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + duration;
            IsShow = true;
            IsSprite = false;
        }

        private void RefreshSize()
        {
            // Sprite mode leaves the backing at the zero size set when the sprite was shown.
            if (!IsSprite)
            {
                float width = mInfoText.preferredWidth + 100;
                float hight = 40;
                // Text wraps into 40-unit lines at most MaxWidth wide. With a 610 panel, MaxWidth
                // is 600: preferredWidth 1200 gives 1300, many 2, remainder 100, height
                // 40*(2+2)=160; preferredWidth 1100 gives 1200, many 2, remainder 0, height
                // 40*(2+1)=120. Narrower text keeps its width and a height of 40.
                float MaxWidth = GetComponent<RectTransform>().sizeDelta.x - 10;
                if (MaxWidth < width)
                {
                    int many = (int)(width / MaxWidth);
                    if ((width % MaxWidth) == 0)
                    {
                        width = MaxWidth;
                        hight *= many + 1;
                    }
                    else
                    {
                        width = MaxWidth;
                        hight *= many + 2;
                    }
                }
                mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new UnityEngine.Vector2(width, hight);
            }
        }

        /// <summary>
        /// Same steps as Show(Sprite).
        /// </summary>
        public void ShowSprite(Sprite sprite, float duration = 2)
        {
            gameObject.SetActive(true);
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new UnityEngine.Vector2(0, 0);
            mInfoText.text = string.Empty;
            mInfoImg.sprite = sprite;
            mInfoImg.SetNativeSize();
            mInfoImg.gameObject.SetActive(true);
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + duration;
            IsShow = true;
            IsSprite = true;
            RectTransform tran0 = transform.GetChild(0).GetComponent<RectTransform>();
            tran0.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
            float A = 1;
            while (tran0.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
                A -= 0.1f;
                tran0.sizeDelta = new Vector2(tran0.sizeDelta.x * A, tran0.sizeDelta.y * A);
                mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * A, mInfoImg.rectTransform.sizeDelta.y * A);
            }

        }

        /// <summary>
        /// Same as Close.
        /// </summary>
        public void Hide()
        {
            IsShow = false;
            gameObject.SetActive(false);
        }
    }
}

/*
 * One row of a room list: Init shows a room number and nickname, switches the play button between
 * PLAY and VIEW, and keeps the room id. After a click, OnPlayButtonClick plays a click sound and
 * passes that id to onRoomEnterClick. Start adds the click listener and OnDestroy removes it.
 * SetNum and CreateNewItem lay out digit sprites by reusing and cloning child Images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
    class UIRoomSDDeluxePageItem : MonoBehaviour
    {
        [SerializeField]
        private Text m_NumText;
        [SerializeField]
        private Text m_NickNameText;
        [SerializeField]
        private UnityEngine.UI.Text m_PlayBtnText;
        [SerializeField]
        protected UnityEngine.UI.Image m_BkgImage;
        [SerializeField]
        private UnityEngine.UI.Image m_PlayBtnOnImage;
        [SerializeField]
        private UnityEngine.UI.Button m_PlayButton;

        [SerializeField]
        private Color m_ButtonPlayColor = Color.black;
        [SerializeField]
        private Color m_ButtonViewColor = Color.white;

        /// <summary>
        /// Set by the owner of the list, and it receives _roomId rather than the row index.
        /// </summary>
        internal Action<int> onRoomEnterClick;
        /// <summary>
        /// Stays -1 until Init runs, and both Init and the Index setter write it.
        /// </summary>
        private int _index = -1;
        private int _roomId;


        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }


        private void Start()
        {
            if(m_PlayButton != null) m_PlayButton.onClick.AddListener(OnPlayButtonClick);
        }

        private void SetPlayDisplayFlag(bool playFlag)
        {
          
            m_PlayBtnOnImage.enabled = playFlag;

            m_PlayBtnText.text = playFlag ? "PLAY" : "VIEW";
            m_PlayBtnText.color = playFlag ? m_ButtonPlayColor : m_ButtonViewColor;
            
        }

        /// <summary>
        /// Clones original under the same parent count times, each reset to unit scale and the
        /// parent's origin and activated, and returns their Images in creation order.
        /// </summary>
        private UnityEngine.UI.Image[] CreateNewItem(GameObject original, int count)
        {
            UnityEngine.UI.Image[] newComps = new UnityEngine.UI.Image[count];
            for (int i = 0; i < count; i++)
            {
                GameObject newObj = GameObject.Instantiate(original, original.transform.parent);
                newObj.transform.localScale = Vector3.one;
                newObj.transform.localPosition = Vector3.zero;
                newObj.SetActive(true);
                newComps[i] = newObj.GetComponent<UnityEngine.UI.Image>();
            }
            return newComps;
        }
        /// <summary>
        /// Gives each Image on obj or its children, inactive ones included, one sprite in order. It
        /// clones the first Image when there are too few and hides any surplus, and null sprites
        /// hides them all.
        /// </summary>
        private void SetNum(GameObject obj, Sprite[] sprites)
        {
            UnityEngine.UI.Image[] comps = obj.GetComponentsInChildren<UnityEngine.UI.Image>(true);

            if (sprites == null)
            {
                for (int i = 0; i < comps.Length; i++)
                {
                    comps[i].gameObject.SetActive(false);
                }
                return;
            }
            if (comps.Length < sprites.Length)
            {

                // Example: 2 existing Images and 5 sprites clone 3 more from comps[0], so list
                // holds the 2 originals followed by the 3 clones. comps[0] must exist here.
                var newObj = CreateNewItem(comps[0].gameObject, sprites.Length - comps.Length);
                UnityEngine.UI.Image[] list = new UnityEngine.UI.Image[sprites.Length];
                comps.CopyTo(list, 0);
                newObj.CopyTo(list, comps.Length);
                comps = list;
            }
            for (int i = 0; i < comps.Length; i++)
            {
                if (i < sprites.Length)
                {
                    comps[i].sprite = sprites[i];
                    comps[i].gameObject.SetActive(true);
                }
                else
                {
                    comps[i].gameObject.SetActive(false);
                }
            }
        }

        internal virtual bool Init(int roomIndex, int roomId, string nickName)
        {
            this.gameObject.SetActive(true);
            // Returns false without refreshing when this entry is already named after roomIndex
            // and already shows the same roomId and nickName.
            if (this.gameObject.name.CompareTo(roomIndex.ToString()) == 0 && _roomId == roomId && m_NickNameText.text == (nickName ?? "")) return false;
            // The object's name is what the early-return check above compares roomIndex against on
            // the next call.
            this.name = roomIndex.ToString();
            m_NumText.text = roomId.ToString();
            m_NickNameText.text = nickName;
            // A null or empty nickname gives PLAY with the on-image enabled, and any nickname
            // gives VIEW.
            SetPlayDisplayFlag(string.IsNullOrEmpty(nickName));
            _roomId = roomId;
            _index = roomIndex;
            return true;
        }


        private void OnDestroy()
        {
            if(m_PlayButton != null) m_PlayButton.onClick.RemoveListener(OnPlayButtonClick);
            m_NumText = null;

            m_PlayBtnText = null;
            m_BkgImage = null;
            m_PlayBtnOnImage = null;
            m_PlayButton = null;
        }
      

        private void OnPlayButtonClick()
        {
            print("enter room : " + this.name);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
            // With no subscriber, a click only logs and plays the sound.
            if (onRoomEnterClick != null) onRoomEnterClick(_roomId);
        }
    }
}

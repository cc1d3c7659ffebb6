/*
 * Drives one tappable UI item in an indexed row. It remembers its own index and resting anchored
 * position, and reports taps through a callback that carries that index. When stepped with the
 * currently selected index, it eases its rotation toward a pose based on how far it sits from that
 * selection. Setup or Init must run first, because they cache the RectTransform and resting
 * position that Play and UpdateView read.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.EventSystems;

namespace Evrolia
{
    class ViewForDragonsItem : MonoBehaviour, IPointerClickHandler
    {
        internal delegate void TouchHandle(int index);

        private TouchHandle mTouchCallback;

        private int mIndex;

        private RectTransform mRect;

        /// <summary>
        /// Resting anchored position captured at setup; Play and UpdateView keep easing the item
        /// back toward its x and y.
        /// </summary>
        private Vector2 mPosition = Vector2.zero;
        private float mRotateSpeed = 4f;

        internal void Setup(int index, TouchHandle callback)
        {
            mTouchCallback = callback;
            mIndex = index;
            mRect = GetComponent<RectTransform>();
            float width = mRect.sizeDelta.x;
            mPosition = mRect.anchoredPosition;
        }

        internal void Init(int index, TouchHandle callback)
        {
            mTouchCallback = callback;
            mIndex = index;
            mRect = GetComponent<RectTransform>();
            float w = mRect.sizeDelta.x;
            mPosition = mRect.anchoredPosition;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Fires only when the object that received the press has exactly this object's name,
            // and only if a callback was registered.
            if (eventData.pointerPress.name.CompareTo(gameObject.name) == 0)
            {
                if (mTouchCallback != null)
                {
                    mTouchCallback(mIndex);
                }
            }
        }
        public bool IsChangeQuaternion = true;

        internal void Play(int index, float speed)
        {
            // Worked example with mIndex 3: selection 5 is 2 away, so Z is -50, and it lies to the
            // right, so Y is -8. Selection 2 gives Z 0 and Y 8, and selection 3 gives both 0.
            float Z = Mathf.Abs(index - mIndex) > 1 ? -50 : 0;
            float Y = index != mIndex ? (index > mIndex) ? -8 : 8 : 0;
            if (!IsChangeQuaternion)
            {
                Z = 0;
                Y = 0;
            }
            // Each call covers mRotateSpeed times the frame time of the remaining gap, about 4 ×
            // 0.0167 ≈ 6.7% at 60 fps, so the pose only settles if this is called every frame.
            Vector2 anchoredPosition = Vector2.Lerp(mRect.anchoredPosition, new Vector3(mPosition.x, mPosition.y, Z), mRotateSpeed * Time.deltaTime);
            Quaternion rot = Quaternion.Lerp(mRect.localRotation, Quaternion.Euler(0, Y, 0), mRotateSpeed * Time.deltaTime);
            mRect.anchoredPosition = anchoredPosition;
            mRect.localRotation = rot;
        }

        internal void UpdateView(int index, float speed)
        {
            float depth = Mathf.Abs(index - mIndex) > 1 ? -50 : 0;
            float angle = index != mIndex ? (index > mIndex) ? -8 : 8 : 0;
            if (!IsChangeQuaternion)
            {
                depth = 0;
                angle = 0;
            }
            Vector2 targetPosition = Vector2.Lerp(mRect.anchoredPosition, new Vector3(mPosition.x, mPosition.y, depth), mRotateSpeed * Time.deltaTime);
            Quaternion targetRotation = Quaternion.Lerp(mRect.localRotation, Quaternion.Euler(0, angle, 0), mRotateSpeed * Time.deltaTime);
            mRect.anchoredPosition = targetPosition;
            mRect.localRotation = targetRotation;
        }

        public void HandlePointerClick(PointerEventData eventData)
        {
            if (eventData.pointerPress.name.CompareTo(gameObject.name) == 0 && mTouchCallback != null)
            {
                mTouchCallback(mIndex);
            }
        }
    }

}

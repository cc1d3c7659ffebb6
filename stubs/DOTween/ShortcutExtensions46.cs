// Stand-in for DOTween's ShortcutExtensions46 (the uGUI shortcuts): DOxxx tweens of a RectTransform and an Image.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 start = default(Vector2);
            return Tweener.Create(target, duration, () => start = target.anchoredPosition, p =>
            {
                Vector2 v = Tweener.Lerp(start, endValue, p);
                target.anchoredPosition = new Vector2(ShortcutExtensions.Snap(v.x, snapping), ShortcutExtensions.Snap(v.y, snapping));
            });
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.anchoredPosition.x, p =>
            {
                target.anchoredPosition = new Vector2(ShortcutExtensions.Snap(start + (endValue - start) * p, snapping), target.anchoredPosition.y);
            });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.anchoredPosition.y, p =>
            {
                target.anchoredPosition = new Vector2(target.anchoredPosition.x, ShortcutExtensions.Snap(start + (endValue - start) * p, snapping));
            });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = default(Vector2);
            return Tweener.Create(target, duration, () => start = target.sizeDelta,
                p => target.sizeDelta = Tweener.Lerp(start, endValue, p));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color start = default(Color);
            return Tweener.Create(target, duration, () => start = target.color,
                p => target.color = Tweener.Lerp(start, endValue, p));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.color.a, p =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, start + (endValue - start) * p);
            });
        }
    }
}

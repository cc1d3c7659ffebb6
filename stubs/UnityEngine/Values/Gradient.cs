// Stand-in for UnityEngine's Gradient and GradientColorKey: colour keys over 0..1 (white to white by default), evaluated linearly.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };

        public Color Evaluate(float time)
        {
            GradientColorKey[] keys = colorKeys;
            if (time <= keys[0].time)
            {
                return keys[0].color;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    // Alpha is blended from the colour keys here, while Unity ignores their alpha
                    // and takes it from separate alpha keys.
                    return Color.Lerp(keys[i - 1].color, keys[i].color, t);
                }
            }
            return keys[keys.Length - 1].color;
        }
    }
}

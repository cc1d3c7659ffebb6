// Stand-in for UnityEngine's Color32: a byte RGBA value (converts to and from Color, see Color.cs).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }
}

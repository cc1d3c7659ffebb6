// Stand-in for UnityEngine's Material, Mesh and Font: blank assets that keep what the code sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }
    }

    public class Mesh : Object
    {
    }

    public class Font : Object
    {
    }
}

// Stand-in for UnityEngine's Renderer family (SpriteRenderer, MeshRenderer, TrailRenderer), MeshFilter and TextMesh:
// nothing is drawn; each keeps what the code sets. A renderer's material is a blank Material made on first use.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material material
        {
            get { return materials[0]; }
            set { materials = new[] { value }; }
        }

        public Material[] materials
        {
            get { return m_Materials ?? (m_Materials = new[] { new Material() }); }
            set { m_Materials = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }
}

// Stand-in for UnityEngine.UI's mesh effects: BaseMeshEffect, Shadow, Outline, VertexHelper and UIVertex (no mesh is built).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
    }
}

namespace UnityEngine.UI
{
    /// <summary>Holds vertices and triangle indices that a mesh effect reads and writes.</summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> vertices = new List<UIVertex>();
        private readonly List<int> indices = new List<int>();

        public int currentVertCount
        {
            get { return vertices.Count; }
        }

        public void Clear()
        {
            vertices.Clear();
            indices.Clear();
        }

        public void AddVert(UIVertex v)
        {
            vertices.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indices.Add(idx0);
            indices.Add(idx1);
            indices.Add(idx2);
        }

        /// <summary>Fills stream with one vertex per triangle corner.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices)
            {
                stream.Add(vertices[i]);
            }
        }
    }

    /// <summary>Changes a graphic's mesh; with no renderer, ModifyMesh is never called here.</summary>
    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected BaseMeshEffect()
        {
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);

        public override void ModifyMesh(VertexHelper vh)
        {
        }
    }

    public class Outline : Shadow
    {
    }
}

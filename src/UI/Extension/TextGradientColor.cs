/*
 * Recolors Text glyphs with a Gradient by rebuilding the mesh. ModifyMesh reads the vertex stream,
 * where each glyph quad is two triangles of six vertices, and takes one edge of the quad as the
 * start and the opposite edge as the end. For every inner gradient key, it inserts an interpolated
 * edge at that key's time. It then re-emits the glyph as one strip of two triangles per key
 * interval and rebuilds the index list from those consecutive vertices.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Extension
{
    /// <summary>
    /// 字体渐变色
    /// </summary>
    [AddComponentMenu("UI/字体进行渐变", 777)]
    [RequireComponent(typeof(Text))]
    public class TextGradientColor : BaseMeshEffect
    {
        public Gradient gradientColor = new Gradient();
        public bool isVertical = true;              // 竖向渐变
        public bool isMultiplyTextColor;            // 是否与文字原色相乘

        protected TextGradientColor()
        {
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            ModifyVertices(vh);
        }

        private void ModifyVertices(VertexHelper vh)
        {
            List<UIVertex> verts = new List<UIVertex>(vh.currentVertCount);
            vh.GetUIVertexStream(verts);
            vh.Clear();

            int step = 6;
            for (int i = 0; i < verts.Count; i += step)
            {
                UIVertex start1, start2, end1, end2;
                if (isVertical)
                {
                    // Vertical mode takes vertices 0 and 1 of the six-vertex group as the start
                    // edge and 4 and 3 as the end edge. Horizontal mode pairs 0 with 4 and 1 with
                    // 2, so the gradient runs across the other axis.
                    start1 = verts[i];
                    start2 = verts[i + 1];
                    end1 = verts[i + 4];
                    end2 = verts[i + 3];
                }
                else
                {
                    start1 = verts[i];
                    start2 = verts[i + 4];
                    end1 = verts[i + 1];
                    end2 = verts[i + 2];
                }

                // first1 and first2 keep the colored start edge. Every inner key interpolates from
                // this edge, not from the previous inner edge, because key times are measured from
                // the start.
                UIVertex first1 = start1, first2 = start2;
                for (int k = 0; k < gradientColor.colorKeys.Length; k++)
                {
                    GradientColorKey colorKey = gradientColor.colorKeys[k];
                    if (k == 0)
                    {
                        SetVertexColor(ref start1, colorKey.color);
                        SetVertexColor(ref start2, colorKey.color);
                        first1 = start1;
                        first2 = start2;
                    }
                    else if (k == gradientColor.colorKeys.Length - 1)
                    {
                        SetVertexColor(ref end1, colorKey.color);
                        SetVertexColor(ref end2, colorKey.color);

                        vh.AddVert(start1);
                        vh.AddVert(start2);
                        vh.AddVert(end2);

                        vh.AddVert(end2);
                        vh.AddVert(end1);
                        vh.AddVert(start1);
                    }
                    else
                    {
                        // The vertex is placed by lerping from the start edge to the end edge at
                        // the key's time. LerpVertex colors it from the Gradient at that time.
                        UIVertex mid2 = LerpVertex(first2, end2, colorKey.time);
                        vh.AddVert(start1);
                        vh.AddVert(start2);
                        vh.AddVert(mid2);

                        UIVertex mid1 = LerpVertex(first1, end1, colorKey.time);
                        vh.AddVert(mid2);
                        vh.AddVert(mid1);
                        vh.AddVert(start1);

                        // The new edge becomes the start of the next strip segment, so the
                        // segments join without gaps.
                        start1 = mid1;
                        start2 = mid2;
                    }
                }
            }

            // 每个字符的顶点数
            int vertsPerChar = (gradientColor.colorKeys.Length - 1) * 2 * 3;
            // With n keys, each glyph emits n-1 segments of six vertices. For 3 keys that is 12
            // vertices per glyph, indexed as triangles (0,1,2), (3,4,5), (6,7,8) and (9,10,11).
            for (int i = 0; i < vh.currentVertCount; i += vertsPerChar)
            {
                for (int j = 0; j < vertsPerChar; j += 3)
                {
                    vh.AddTriangle(i + j, i + j + 1, i + j + 2);
                }
            }
        }

        private UIVertex LerpVertex(UIVertex from, UIVertex to, float time)
        {
            UIVertex vertex = new UIVertex();
            vertex.normal = Vector3.Lerp(from.normal, to.normal, time);
            vertex.position = Vector3.Lerp(from.position, to.position, time);
            vertex.tangent = Vector4.Lerp(from.tangent, to.tangent, time);
            vertex.uv0 = Vector2.Lerp(from.uv0, to.uv0, time);
            vertex.uv1 = Vector2.Lerp(from.uv1, to.uv1, time);

            // In multiply mode, the vertex color blends the interpolated edge colors with the
            // Gradient's sample at that time, instead of using the sample alone.
            if (isMultiplyTextColor)
            {
                Color textColor = Color.Lerp(from.color, to.color, time);
                vertex.color = Multiply(textColor, gradientColor.Evaluate(time));
            }
            else
            {
                vertex.color = gradientColor.Evaluate(time);
            }

            return vertex;
        }

        private UIVertex SetVertexColor(ref UIVertex vertex, Color color)
        {
            if (isMultiplyTextColor)
                vertex.color = Multiply(vertex.color, color);
            else
                vertex.color = color;

            return vertex;
        }

        public static Color32 Multiply(Color32 a, Color32 b)
        {
            // Each channel is multiplied and then divided by 256 using a shift. For example, 255 *
            // 255 = 65025, and 65025 >> 8 = 254.
            a.r = (byte)((a.r * b.r) >> 8);
            a.g = (byte)((a.g * b.g) >> 8);
            a.b = (byte)((a.b * b.b) >> 8);
            a.a = (byte)((a.a * b.a) >> 8);
            return a;
        }
    }
}

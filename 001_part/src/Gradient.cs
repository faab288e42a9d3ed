/*
 * UI mesh effect that colours a graphic with a two-colour blend along its vertical or horizontal
 * extent. ModifyMesh first scans the triangle vertex stream for the lowest and highest coordinate
 * on the chosen axis. It then rewrites each vertex colour from its normalised position, shifted by
 * Offset, blending from EndColor at the low edge to StartColor at the high edge.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField] private Color32 StartColor = Color.white;
    [SerializeField] private Color32 EndColor = Color.black;
    [SerializeField] public Type GradientType;
    /// <summary>
    /// Subtracted from the normalised position before blending, so positive values push the result
    /// toward EndColor; Color32.Lerp clamps the result to the two colours.
    /// </summary>
    [SerializeField, Range(-1.5f, 1.5f)] public float Offset = 0f;

    public override void ModifyMesh(VertexHelper helper)
    {
        // Returns early when the effect is disabled or the mesh has no vertices, since the scan
        // below reads vertices[0].
        if (!IsActive() || helper.currentVertCount == 0)
        { return; }

        List<UIVertex> vertices = new List<UIVertex>();
        helper.GetUIVertexStream(vertices);

        int count = vertices.Count;

        switch (GradientType)
        {
            case Type.Vertical:
                float bottomY = vertices[0].position.y;
                float topY = vertices[0].position.y;
                float y = 0f;
                // Seeds both bounds from vertex 0 and walks the rest; the else-if is enough
                // because a value above topY can never also be below bottomY.
                for (int i = count - 1; i >= 1; --i)
                {
                    y = vertices[i].position.y;
                    if (y > topY)
                    {
                        topY = y;
                    }
                    else if (y < bottomY)
                    {
                        bottomY = y;
                    }
                }

                // Reciprocal of the height, so (y - bottomY) * uiHeight maps the bottom to 0 and
                // the top to 1; with bottom 0, top 100, y 25 and Offset 0, t is 0.25.
                var uiHeight = 1f / (topY - bottomY);
                var vertex = new UIVertex();
                // Colours are written back by vertex index through the helper; the stream list
                // only served to measure the extent.
                for (int i = 0; i < helper.currentVertCount; i++)
                {
                    helper.PopulateUIVertex(ref vertex, i);
                    vertex.color = Color32.Lerp(EndColor, StartColor, (vertex.position.y - bottomY) * uiHeight - Offset);
                    helper.SetUIVertex(vertex, i);
                }
                break;
            // Same steps as the vertical case on x, placing EndColor at the left edge and
            // StartColor at the right.
            case Type.Horizontal:
                float leftX = vertices[0].position.x;
                float rightX = vertices[0].position.x;
                float x = 0f;
                for (int i = count - 1; i >= 1; --i)
                {
                    x = vertices[i].position.x;
                    if (x > rightX)
                    {
                        rightX = x;
                    }
                    else if (x < leftX)
                    {
                        leftX = x;
                    }
                }

                var uiWidth = 1f / (rightX - leftX);
                var vertex1 = new UIVertex();
                for (int i = 0; i < helper.currentVertCount; i++)
                {
                    helper.PopulateUIVertex(ref vertex1, i);
                    vertex1.color = Color32.Lerp(EndColor, StartColor, (vertex1.position.x - leftX) * uiWidth - Offset);
                    helper.SetUIVertex(vertex1, i);
                }
                break;
            default:
                break;
        }
    }

    public enum Type
    {
        Vertical,
        Horizontal
    }
}

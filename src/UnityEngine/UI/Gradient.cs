/*
 * Recolors a UI graphic's vertices as a two-color gradient. ModifyMesh first scans the vertex
 * stream for the extent along the chosen axis. It then walks the helper's vertices, maps each
 * position to 0..1 across that extent, shifts it by Offset and blends from EndColor toward
 * StartColor.
 */
namespace UnityEngine.UI
{
    using System.Collections.Generic;

    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        /// <summary>
        /// Chooses the axis the gradient runs along, and it is read on every mesh rebuild.
        /// </summary>
        [SerializeField]
        public Type GradientType = Type.Vertical;
        /// <summary>
        /// Subtracted from the normalized position, so positive values push more of the graphic
        /// toward EndColor.
        /// </summary>
        [SerializeField]
        [Range(-1.5f, 1.5f)]
        public float Offset = 0f;

        [SerializeField]
        private Color32 StartColor = new Color32(255, 255, 0, 255);
        [SerializeField]
        private Color32 EndColor = new Color32(251,176,59,255);

        public override void ModifyMesh(VertexHelper helper)
        {
            // There is nothing to recolor when the effect is inactive or the mesh is empty, and
            // this return also keeps list[0] below valid.
            if (!IsActive() || helper.currentVertCount == 0)
            {
                return;
            }

            List<UIVertex> list = new List<UIVertex>();
            helper.GetUIVertexStream(list);

            int nCount = list.Count;
            switch (GradientType)
            {
                case Type.Vertical:
                    {
                        float bottomY = list[0].position.y;
                        float topY = list[0].position.y;
                        float y = 0f;
                        // Both bounds start at the first vertex, so the scan skips index 0. The
                        // else-if is enough because a value above topY can't also be below
                        // bottomY.
                        for (int i = nCount - 1; i >= 1; --i)
                        {
                            y = list[i].position.y;
                            if (y > topY)
                            {
                                topY = y;
                            }
                            else if (y < bottomY)
                            {
                                bottomY = y;
                            }
                        }

                        // Stored as a reciprocal so each vertex needs a multiply instead of a
                        // divide.
                        float uiElementHeight = 1f / (topY - bottomY);

                        UIVertex vertex = new UIVertex();
                        for (int i = 0; i < helper.currentVertCount; ++i)
                        {
                            helper.PopulateUIVertex(ref vertex, i);
                            // Color32.Lerp clamps t to 0..1. With bottomY 0, topY 100 and Offset
                            // 0, a vertex at y 25 gets t 0.25, a quarter of the way from EndColor
                            // to StartColor, and the top edge gets StartColor.
                            vertex.color = Color32.Lerp(EndColor, StartColor, (vertex.position.y - bottomY) * uiElementHeight - Offset);
                            helper.SetUIVertex(vertex, i);
                        }
                    }
                    break;
                case Type.Horizontal:
                    {
                        float leftX = list[0].position.x;
                        float rightX = list[0].position.x;
                        float x = 0f;
                        for (int i = nCount - 1; i >= 1; --i)
                        {
                            x = list[i].position.x;
                            if (x > rightX)
                            {
                                rightX = x;
                            }
                            else if (x < leftX)
                            {
                                leftX = x;
                            }
                        }

                        // Same mapping as the vertical case but along x, so the left edge gets
                        // EndColor and the right edge StartColor.
                        float uiElementWidth = 1f / (rightX - leftX);

                        UIVertex vertex = new UIVertex();
                        for (int i = 0; i < helper.currentVertCount; ++i)
                        {
                            helper.PopulateUIVertex(ref vertex, i);
                            vertex.color = Color32.Lerp(EndColor, StartColor, (vertex.position.x - leftX) * uiElementWidth - Offset);
                            helper.SetUIVertex(vertex, i);
                        }
                    }
                break;
            }
        }

        public enum Type
        {
            Vertical,
            Horizontal
        }
    }
}

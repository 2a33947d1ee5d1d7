// Stand-in for the Unity engine's UI (not the engine itself): graphics hold their values, buttons
// call their listeners, and a vertex helper holds a mesh for mesh effects. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>
        /// Only held here; in Unity a button that is not interactable ignores presses.
        /// </summary>
        public bool interactable = true;
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() { return isActiveAndEnabled; }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public class VertexHelper
    {
        private readonly List<UIVertex> vertices = new List<UIVertex>();
        private readonly List<int> indices = new List<int>();
        public int currentVertCount { get { return vertices.Count; } }
        public void AddVert(UIVertex v) { vertices.Add(v); }
        public void AddTriangle(int idx0, int idx1, int idx2) { indices.AddRange(new[] { idx0, idx1, idx2 }); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = vertices[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { vertices[i] = vertex; }

        // The triangles' vertices, three a triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices)
                stream.Add(vertices[i]);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

// Stand-in for the Unity engine (not the engine itself): cameras, sprites, particles, sound and 2D
// bodies. They hold values; nothing is drawn, played or moved.
using System.Linq;

namespace UnityEngine
{
    // An orthographic camera whose aspect is the screen's.
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, as nothing here stops the system; in Unity it turns false
        /// when a non-looping system finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public void PlayOneShot(AudioClip clip) { Debug.Log(name + " plays " + clip.name + (mute ? " (muted)" : "")); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public void AddForce(Vector2 force) { }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }
}

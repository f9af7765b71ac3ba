// Stand-in for the Unity engine (not Unity): the built-in components. They hold state only: no
// rendering, no physics simulation, no audio output.
namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        // World moves the object by it each frame.
        public Vector2 velocity { get; set; }
    }

    public static class Physics2D
    {
        // The layer mask is not modelled: any enabled collider on a live object within the radius.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (GameObject go in World.objects)
            {
                if (!go.live) continue;
                Collider2D c = go.GetComponent<Collider2D>();
                // Only the object's position is tested against the radius, while Unity tests the
                // collider's own shape and size.
                if ((object)c != null && c.enabled && Vector3.Distance(go.transform.position, point) <= radius) return c;
            }
            return null;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // A unit square at the object, scaled with it.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds { center = transform.position, size = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            if (index >= positions.Length) System.Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Pause or Stop, even with no clip. In Unity a source with no
        /// clip does not play, and isPlaying turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName) { state = stateName; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in World.objects)
                {
                    if (!go.live || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if ((object)c != null && c.enabled) return c;
                }
                return null;
            }
        }

        /// <summary>
        /// Only an orthographic view with no camera rotation is modelled here, while Unity uses the
        /// camera's full projection.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographicSize;
            float w = h * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x * 2f - 1f) * w, p.y + (v.y * 2f - 1f) * h, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }
    }
}

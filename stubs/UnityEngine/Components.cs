// Stand-in for the Unity engine API (UnityEngine): audio, animator, particles, 2D colliders and raycasts, camera, sprites.

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        internal bool playing;
        public bool isPlaying => playing && clip != null;
        public void Play() { playing = true; time = 0; }
        public void Stop() { playing = false; time = 0; }
    }

    public class Animator : Behaviour
    {
        public string currentState { get; private set; } = "";
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public int playCount { get; private set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { playing = true; playCount++; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(100, 100);
        public Vector2 offset;
        public bool isTrigger;

        public Rect WorldBox()
        {
            var p = transform.position; var s = transform.lossyScale;
            float w = size.x * System.Math.Abs(s.x), h = size.y * System.Math.Abs(s.y);
            return new Rect(p.x + offset.x * s.x - w / 2, p.y + offset.y * s.y - h / 2, w, h);
        }
        public bool OverlapPoint(Vector2 point) => WorldBox().Contains(point);
        public bool Overlaps(Collider2D other) => WorldBox().Overlaps(other.WorldBox());
    }
    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity);
        /// <summary>
        /// Direction and distance are ignored, giving only the collider at the origin, unlike
        /// Unity, which casts along the ray.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var c = OverlapPoint(origin);
            return new RaycastHit2D { collider = c, point = origin };
        }
        public static Collider2D OverlapPoint(Vector2 point)
        {
            var objs = EngineHost.Objects;
            for (int i = objs.Count - 1; i >= 0; i--)
            {
                var go = objs[i];
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var col in go.GetComponents<Collider2D>())
                    if (col.enabled && col.OverlapPoint(point)) return col;
            }
            return null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Falls back to any enabled camera, then creates one tagged MainCamera, while Unity
        /// returns null when no enabled camera is tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in EngineHost.Objects)
                {
                    if (go.destroyed || !go.activeInHierarchy) continue;
                    var c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled) continue;
                    if (go.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                if (first != null) return first;
                var cam = new GameObject("Main Camera");
                cam.tag = "MainCamera";
                return cam.AddComponent<Camera>();
            }
        }
        /// <summary>
        /// Returns the point unchanged, while Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}

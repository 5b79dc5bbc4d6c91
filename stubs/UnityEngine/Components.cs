// Stand-in for the Unity engine API (UnityEngine): audio, animator, particles, 2D colliders and raycasts, camera, sprites, canvas.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }
        public Sprite(string name) { this.name = name; }
        public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute, loop, playOnAwake = true;
        public float time;
        internal bool playing;
        public bool isPlaying => playing && clip != null;
        public AudioClip lastOneShot { get; private set; }
        public void Play() { playing = true; time = 0; }
        public void Stop() { playing = false; time = 0; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = clip != null; }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
    }

    public class Animator : Behaviour
    {
        public string currentState { get; private set; } = "";
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void SetTrigger(string n) => parameters[n] = true;
        public void ResetTrigger(string n) => parameters.Remove(n);
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && v is bool b && b;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) && v is float f ? f : 0f;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) && v is int i ? i : 0;
        public bool IsTriggerSet(string n) => parameters.TryGetValue(n, out var v) && v is bool b && b;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public int playCount { get; private set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { playing = true; playCount++; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; }
        public void Pause() { playing = false; }
        public void Clear() { }
        public void Emit(int count) { playCount++; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(100, 100);
        public Vector2 offset;
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();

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
    public class CircleCollider2D : Collider2D
    {
        public float radius { get => size.x / 2; set => size = new Vector2(value * 2, value * 2); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity);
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
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public Color backgroundColor = Color.black;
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
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
        public float scaleFactor = 1f;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }
}

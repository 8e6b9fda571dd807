// Stand-in for Unity's built-in components (UnityEngine): Camera, renderers, sound, Physics 2D and Animator.
// Drawn and played things keep their state and draw or play nothing; sprites, clips and fonts are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Sprite : Object { public Vector2 size = Vector2.one; }
    public class AudioClip : Object { }
    public class Font : Object { }
    public class Texture2D : Object { }

    public class Camera : Behaviour {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main {
            get {
                foreach (GameObject go in Engine.AllObjects()) {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }
        /// <summary>
        /// The conversion always uses orthographic math and ignores the camera's rotation, whatever
        /// orthographic holds. Unity projects through a perspective frustum when orthographic is
        /// false.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * HalfWidth, c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2f * HalfWidth) + 0.5f) * Screen.width, ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Vector2 size = Vector2.one;
        public Color color = Color.white;
        /// <summary>
        /// The box is centred on the transform's position whatever the sprite's pivot, and the
        /// object's rotation is ignored. Unity gives the world-space box that encloses the rotated
        /// sprite around its pivot.
        /// </summary>
        public Bounds bounds {
            get {
                Vector2 s = sprite != null ? sprite.size : Vector2.one;
                Vector3 l = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x * l.x), Math.Abs(s.y * l.y), 0f));
            }
        }
    }
    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
    public class TextMesh : Component {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }
    public class ParticleSystem : Component { }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// After Play, isPlaying stays true until Stop, so a clip never finishes here. In Unity, a
        /// clip that does not loop sets isPlaying back to false when it ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) { }
    }

    public class Rigidbody2D : Component {
        public bool sleeping { get; private set; }
        public void Sleep() { sleeping = true; }
        public void WakeUp() { sleeping = false; }
    }

    /// <summary>A box (offset, size) or circle (radius) scaled by its transform; Engine sends the trigger contacts.</summary>
    public class Collider2D : Behaviour {
        internal static readonly List<Collider2D> all = new List<Collider2D>();
        public Vector2 offset;
        public Collider2D() { all.Add(this); }

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }
        internal Vector2 AxisX { get { Vector3 r = transform.rotation * Vector3.right; float n = new Vector2(r.x, r.y).magnitude; return new Vector2(r.x / n, r.y / n); } }
        internal Vector2 AxisY { get { Vector2 x = AxisX; return new Vector2(-x.y, x.x); } }
        internal virtual Vector2 Half { get { return Vector2.zero; } }
        internal virtual float Radius { get { return -1f; } }

        internal bool Overlaps(Collider2D o) {
            if (Radius >= 0 && o.Radius >= 0) return (Center - o.Center).magnitude <= Radius + o.Radius;
            if (Radius >= 0) return o.Overlaps(this);
            if (o.Radius >= 0) {
                Vector2 d = o.Center - Center;
                float lx = Dot(d, AxisX), ly = Dot(d, AxisY);
                float cx = Math.Clamp(lx, -Half.x, Half.x), cy = Math.Clamp(ly, -Half.y, Half.y);
                return new Vector2(lx - cx, ly - cy).magnitude <= o.Radius;
            }
            Vector2 dist = o.Center - Center;
            foreach (Vector2 axis in new[] { AxisX, AxisY, o.AxisX, o.AxisY }) {
                if (Math.Abs(Dot(dist, axis)) > Extent(axis) + o.Extent(axis)) return false;
            }
            return true;
        }
        float Extent(Vector2 axis) { return Math.Abs(Half.x * Dot(AxisX, axis)) + Math.Abs(Half.y * Dot(AxisY, axis)); }
        internal static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

        /// <summary>Distance along the ray (dir of length 1) to where it enters, or -1.</summary>
        internal float RayEntry(Vector2 origin, Vector2 dir) {
            Vector2 m = origin - Center;
            if (Radius >= 0) {
                float b = Dot(m, dir), c = Dot(m, m) - Radius * Radius;
                if (c <= 0) return 0f;
                float disc = b * b - c;
                if (disc < 0) return -1f;
                float t = -b - (float)Math.Sqrt(disc);
                return t < 0 ? -1f : t;
            }
            float[] o = { Dot(m, AxisX), Dot(m, AxisY) }, d = { Dot(dir, AxisX), Dot(dir, AxisY) }, h = { Half.x, Half.y };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 2; i++) {
                if (Math.Abs(d[i]) < 1e-6f) {
                    if (Math.Abs(o[i]) > h[i]) return -1f;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < Math.Max(tmin, 0f)) return -1f;
            return Math.Max(tmin, 0f);
        }
    }
    public class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;
        internal override Vector2 Half {
            get { Vector3 l = transform.lossyScale; return new Vector2(Math.Abs(size.x * l.x) / 2f, Math.Abs(size.y * l.y) / 2f); }
        }
    }
    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;
        internal override float Radius {
            get { Vector3 l = transform.lossyScale; return radius * Math.Max(Math.Abs(l.x), Math.Abs(l.y)); }
        }
    }

    public struct RaycastHit2D {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D {
        /// <summary>
        /// By default this hits colliders on every layer, the Ignore Raycast layer included.
        /// Unity's default mask, Physics2D.DefaultRaycastLayers, leaves that layer out.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~0) {
            RaycastHit2D best = new RaycastHit2D();
            float len = direction.magnitude;
            if (len == 0) return best;
            Vector2 dir = direction / len;
            float nearest = distance;
            foreach (Collider2D c in Collider2D.all) {
                if (c.destroyed || !c.enabled || !c.gameObject.activeInHierarchy || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                float t = c.RayEntry(origin, dir);
                if (t < 0 || t > nearest) continue;
                nearest = t;
                best = new RaycastHit2D { collider = c, point = origin + dir * t, distance = t };
            }
            return best;
        }
    }

    public class AnimationEvent {
        public float time;
        public string functionName;
    }

    public struct AnimatorStateInfo {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Plays named states that the host gives a length, a following state and events; a reached event is sent by name.</summary>
    public class Animator : Behaviour {
        internal static readonly List<Animator> all = new List<Animator>();
        class State { public float length; public string next; public bool loop; public AnimationEvent[] events; }
        readonly Dictionary<string, State> states = new Dictionary<string, State>();
        string defaultState, current;
        float t, prev;
        public float speed = 1f;
        public Animator() { all.Add(this); }

        public void AddState(string name, float length, string next = null, bool loop = false, params AnimationEvent[] events) {
            states[name] = new State { length = length, next = next, loop = loop, events = events };
            if (defaultState == null) defaultState = name;
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) {
            current = stateName;
            State s = states.TryGetValue(stateName, out State found) ? found : null;
            t = s == null ? 0f : normalizedTime * s.length;
            prev = t > 0 ? t : -1f;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = current }; }

        internal override void OnEngineEnable() { if (defaultState != null) Play(defaultState); }

        internal void Advance(float dt) {
            if (current == null || !states.TryGetValue(current, out State s)) return;
            string playing = current;
            t += dt * speed;
            foreach (AnimationEvent e in s.events) {
                if (prev < e.time && e.time <= t) {
                    gameObject.SendMessage(e.functionName);
                    if (current != playing || !isActiveAndEnabled) return;
                }
            }
            prev = t;
            if (t < s.length || s.length <= 0 && s.next == null && !s.loop) return;
            if (s.loop) { t -= s.length; prev = -1f; }
            else if (s.next != null) Play(s.next);
        }
    }
}

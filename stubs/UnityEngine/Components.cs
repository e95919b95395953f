// Stand-in for Unity's 2D physics, audio, rendering and camera components: state only, no simulation, written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>State only: nothing moves the body; the scripts read back what they set.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public bool isKinematic;

        public void WakeUp() { }
        public void Sleep() { }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;

        /// <summary>The world box: centred on the transform's position plus the scaled offset, z flat.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize(), scale);
                return new Bounds(transform.position + Vector3.Scale(offset, scale),
                    new Vector3(Math.Abs(size.x), Math.Abs(size.y), 0));
            }
        }

        protected abstract Vector2 LocalSize();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        protected override Vector2 LocalSize() { return size; }
    }

    /// <summary>What OnCollisionEnter2D gets; the scripts read nothing of it.</summary>
    public class Collision2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled collider in layerMask whose bounds the ray meets within distance; a
        /// ray starting inside a collider hits it at once, so a zero direction tests the origin point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = -5)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                Bounds b = c.bounds;
                float near = 0, far = distance;
                for (int axis = 0; axis < 2 && near <= far; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
                    float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                    if (d == 0)
                    {
                        if (o < lo || o > hi)
                            far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (best.collider == null || near < best.distance))
                    best = new RaycastHit2D { collider = c, distance = near };
            }
            return best;
        }
    }

    /// <summary>The layers by name: Unity's built-in ones, and the game's "Player" at 8.</summary>
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Player" };

        /// <summary>The layer's index, or -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(names, layerName); }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
                if (NameToLayer(n) >= 0)
                    mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    /// <summary>Plays nothing: the scripts only set its parameters and never read them back.</summary>
    public class Animator : Behaviour
    {
        public void SetFloat(string name, float value) { }
        public void SetInteger(string name, int value) { }
        public void SetTrigger(string name) { }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing: after Play, isPlaying holds for the clip's length (at its pitch) of scaled time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        [NonSerialized] float playedAt;
        [NonSerialized] bool playing;

        public void Play() { playing = clip != null; playedAt = Time.time; }
        public void Stop() { playing = false; }
        public bool isPlaying { get { return playing && clip != null && Time.time - playedAt < clip.length / Math.Abs(pitch); } }
    }

    public class Texture2D : Object { }

    public class Material : Object { }

    /// <summary>Blank art: nothing is drawn.</summary>
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public int sortingOrder;
    }

    /// <summary>No particles are drawn.</summary>
    public class ParticleSystem : Component
    {
        public void Emit(int count) { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    /// <summary>An orthographic camera looking down -z at its transform's position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
                        return c;
                return null;
            }
        }

        /// <summary>Screen pixels (0,0 bottom left) to the world; z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * w, p.y + (position.y / Screen.height * 2 - 1) * h, p.z + position.z);
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the values set on its exposed parameters.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}

// Stand-in for the Unity engine (see README.md): sound, animation, particles, rendering, text,
// lights and cameras. Nothing is drawn or heard; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public int playCount;
        /// <summary>
        /// isPlaying stays true until Stop or Pause, unlike Unity, where it turns false once the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState
    {
        public string name;
        public WrapMode wrapMode;
        public float speed = 1;
        public int layer;
        public bool enabled;
        public int playCount;
    }

    public class Animation : Behaviour
    {
        // A clip the scene would hold is a blank one made on first use, as missing art is.
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
                return s;
            }
        }

        public bool Play(string name)
        {
            // Playing a clip stops the others on its layer.
            var clip = this[name];
            foreach (var s in states.Values.Where(s => s.layer == clip.layer)) s.enabled = false;
            return Blend(name);
        }

        /// <summary>
        /// Switches at once, while Unity's CrossFade fades in over 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string name) => Play(name);

        public bool Blend(string name)
        {
            var clip = this[name];
            clip.enabled = true;
            clip.playCount++;
            return true;
        }

        public void Stop(string name) => this[name].enabled = false;
        public void Stop() { foreach (var s in states.Values) s.enabled = false; }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;
        public bool isPlaying => states.Values.Any(s => s.enabled);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
        public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        [NonSerialized] bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        /// <summary>
        /// Reads and writes this one field, while Unity's renderer.material makes a copy for this
        /// renderer on first access.
        /// </summary>
        public Material material = new Material();
        public bool isVisible;

        // A renderer is drawn while it is on, its object is active, and an enabled camera sees
        // it; the frame it starts being drawn it hears OnBecameVisible.
        internal static void CheckVisible()
        {
            var cams = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList();
            foreach (var r in Engine.objects.ToList().SelectMany(o => o.GetComponents<Renderer>()))
            {
                bool seen = r.enabled && r.gameObject.activeInHierarchy && cams.Any(c => c.Sees(r.transform.position));
                if (seen && !r.isVisible) r.gameObject.Deliver("OnBecameVisible", null);
                r.isVisible = seen;
            }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public LightShadows shadows;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The screen is projected onto the camera's view: its centre lies straight ahead.
        float HalfHeight(float z) => z * (float)Math.Tan(fieldOfView * Math.PI / 360);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
            var local = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);

        internal bool Sees(Vector3 point)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float h = HalfHeight(l.z);
            return l.z > 0 && Math.Abs(l.y) <= h && Math.Abs(l.x) <= h * Screen.width / Screen.height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
                throw new ArgumentException("Could not create sprite: the rect lies outside the texture");
            return new Sprite { texture = texture, rect = rect };
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

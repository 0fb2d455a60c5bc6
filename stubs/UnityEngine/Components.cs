// A stand-in for the Unity engine: components that only keep what they are given, the 2D box
// collider, and the placeholder assets (sprites, sounds, materials, shaders).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public void SetInteger(string name, int id) { parameters[name] = id; }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;

        /// <summary>Plays nothing aloud: there is no sound device; a null clip is ignored.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Live())
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (go.tag == "MainCamera" && cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    public enum FontStyle
    {
        Normal, Bold, Italic, BoldAndItalic
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public FontStyle fontStyle;
    }

    public class ParticleSystem : Component
    {
        readonly MainModule mainModule = new MainModule();
        readonly EmissionModule emissionModule = new EmissionModule();
        readonly ColorOverLifetimeModule colorModule = new ColorOverLifetimeModule();

        public MainModule main { get { return mainModule; } }
        public EmissionModule emission { get { return emissionModule; } }
        public ColorOverLifetimeModule colorOverLifetime { get { return colorModule; } }

        public class MainModule
        {
            public Color startColor;
            public float startSize;
            public float startLifetime;
        }

        public class EmissionModule
        {
            public float rateOverTime;
        }

        public class ColorOverLifetimeModule
        {
            public bool enabled;
            public Gradient color;
        }
    }

    public class ParticleSystemRenderer : Component
    {
        public Material material;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }
}

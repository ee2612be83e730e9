// Stand-in for the Unity engine: the components that the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    // kun ortografisk: skærmen (0,0)..(width,height) svarer til position ± (size × aspect, size)
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => Object.FindObjectOfType<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var half = new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 0);
            // Camera.main here is the first Camera on any active object, whatever its tag; Unity
            // returns the first enabled camera tagged MainCamera.
            return new Vector3(transform.position.x + (2 * p.x / Screen.width - 1) * half.x,
                transform.position.y + (2 * p.y / Screen.height - 1) * half.y, transform.position.z + p.z);
        }
    }

    public struct Bounds
    {
        public Vector3 extents;
    }

    public class SpriteRenderer : Component
    {
        public string sortingLayerName = "Default";
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds => new Bounds { extents = size * 0.5f };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2? target;
        public Vector2 position => transform.position;
        public void MovePosition(Vector2 p) => target = p;

        internal void Step()
        {
            var p = target ?? position + velocity * Time.fixedDeltaTime;
            target = null;
            transform.position = new Vector3(p.x, p.y, transform.position.z);
        }
    }

    // en boks om objektets midte
    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        internal bool Overlaps(Collider2D other)
        {
            var d = transform.position - other.transform.position;
            return System.Math.Abs(d.x) * 2 < size.x + other.size.x && System.Math.Abs(d.y) * 2 < size.y + other.size.y;
        }
    }

    // gemmer parametre og triggers; ingen klip afspilles
    public class Animator : Component
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value ? 1 : 0;
        /// <summary>
        /// A trigger is stored as a bool that stays set until SetBool clears it; in Unity a
        /// transition consumes and resets the trigger.
        /// </summary>
        public void SetTrigger(string name) => SetBool(name, true);
        public float GetFloat(string name) => values.GetValueOrDefault(name);
        public int GetInteger(string name) => (int)GetFloat(name);
        public bool GetBool(string name) => GetFloat(name) != 0;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even with no clip; in Unity it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public float startLifetime;
        float rate;
        public EmissionModule emission => new EmissionModule { system = this };

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public float rateOverDistance { get => system.rate; set => system.rate = value; }
        }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        public static int NameToLayer(string name) => System.Array.IndexOf(names, name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public int fontSize = 14;
    }
}

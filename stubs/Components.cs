// Stand-in for the Unity engine's components, without a renderer, an audio device or a physics
// engine: each keeps the state the scripts set and read. Not the engine; see ENGINE.md and the README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width; this.height = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        /// <summary>
        /// Apply does nothing in this stub; in Unity it uploads the changed pixels to the graphics
        /// card.
        /// </summary>
        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Material() { name = "Default-Diffuse"; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public void SetTexture(string name, Texture t) => textures[name] = t;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetFloat(string name, float f) => floats[name] = f;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0f;
        public void SetTextureOffset(string name, Vector2 v) => offsets[name] = v;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public void SetTextureScale(string name, Vector2 v) => scales[name] = v;
        public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var v) ? v : new Vector2(1, 1);
    }

    public class Renderer : Component
    {
        Material[] mats = { new Material() };
        public bool enabled = true;
        public bool castShadows = true;
        /// <summary>
        /// material returns the stored object itself, shared with whoever else holds it; Unity's
        /// Renderer.material gives the renderer its own copy of the material the first time it is
        /// read.
        /// </summary>
        public Material material { get => mats[0]; set => mats[0] = value; }
        public Material[] materials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
    }
    public class MeshRenderer : Renderer { }

    public class TextMesh : Component { public string text = ""; }
    public class GUIText : Behaviour { public string text = ""; }
    public class GUITexture : Behaviour
    {
        public Color color = Color.grey;
    }
    public class Halo : Behaviour { }
    public enum LightShadows { None, Hard, Soft }
    public class Light : Behaviour
    {
        public float intensity = 1f;
        public LightShadows shadows = LightShadows.None;
    }
    public class Terrain : Behaviour { public float detailObjectDistance = 80f; }
    public class ParticleEmitter : Component { public bool emit = true; }

    public class AnimationState
    {
        public float speed = 1f;
        internal bool playing;
    }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// Any name gets a state, made on first use; Unity returns null for a name with no clip.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public bool isPlaying => states.Values.Any(s => s.playing);
        /// <summary>
        /// Play returns true for any name, and the state stays playing until Stop or another Play;
        /// Unity returns false when there is no such clip and ends a non-looping clip after its
        /// length.
        /// </summary>
        public bool Play(string name) { Stop(); this[name].playing = true; return true; }
        public void Stop() { foreach (var s in states.Values) s.playing = false; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; }
        internal AudioClip(string name, float length) { this.name = name; this.length = length; }
    }
    public class AudioSource : Behaviour
    {
        AudioClip current;
        // Another clip stops the source, as in the engine.
        public AudioClip clip { get => current; set { if (value != current) playing = false; current = value; } }
        public float volume = 1f, pitch = 1f;
        public bool loop;
        bool playing;
        float startTime;
        /// <summary>
        /// Playing time is checked against the clip's length with Time.time, ignoring pitch; in
        /// Unity a pitch of 2 ends a clip in half its length.
        /// </summary>
        public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length);
        public void Play() { playing = true; startTime = Time.time; if (clip != null) Host.Played.Add(clip); }
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip) { if (clip != null) Host.Played.Add(clip); }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public float depth, fieldOfView = 60f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public static Camera main => Host.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public float aspect => pixelRect.width / pixelRect.height;
        float TanHalf => Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);

        // Viewport coordinates run from 0 to 1 across the camera's rect; z is the depth along forward.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((c.x / (c.z * TanHalf * aspect) + 1f) / 2f, (c.y / (c.z * TanHalf) + 1f) / 2f, c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var c = new Vector3((v.x * 2f - 1f) * v.z * TanHalf * aspect, (v.y * 2f - 1f) * v.z * TanHalf, v.z);
            return transform.position + transform.rotation * c;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            Rect r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Rect r = pixelRect;
            return ViewportToWorldPoint(new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z));
        }
        public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1f)) - transform.position);
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public Rigidbody attachedRigidbody => gameObject.rigidbody;
        // An axis-aligned box centred on the transform, as large as its scale.
        internal bool Raycast(Ray ray, out float distance)
        {
            // Every collider is tested as an unrotated box the size of the object's scale,
            // whatever its shape, and a ray starting inside it hits at distance 0; Unity tests the
            // real shape and does not report a collider the ray starts inside.
            Vector3 c = transform.position, h = Vector3.Scale(transform.lossyScale, new Vector3(0.5f, 0.5f, 0.5f));
            float tmin = 0f, tmax = float.MaxValue;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                float lo = c[i] - Math.Abs(h[i]), hi = c[i] + Math.Abs(h[i]), o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1E-8f) { if (o < lo || o > hi) return false; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return false;
            }
            distance = tmin;
            return true;
        }
    }
    public class BoxCollider : Collider { }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit);
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var c in Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()))
                if (c.enabled && c.Raycast(ray, out float d) && d < hit.distance)
                    hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            return hit.collider != null;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3 force, torque;
        public void AddForce(Vector3 f) => force += f;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddTorque(Vector3 t) => torque += t;
        public void AddTorque(float x, float y, float z) => AddTorque(new Vector3(x, y, z));

        // One physics step: forces change the velocities, which move and turn the object.
        internal void Step(float dt)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            var cf = GetComponent<ConstantForce>();
            if (cf != null) { force += cf.force + transform.rotation * cf.relativeForce; torque += cf.torque; }
            // Only forces and gravity move the body, with no drag and no contact with other
            // colliders, so, unlike in Unity, a falling body passes through any floor.
            velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            angularVelocity += torque / mass * dt;
            force = torque = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (((int)constraints & (2 << i)) != 0) velocity[i] = 0f;
                if (((int)constraints & (16 << i)) != 0) angularVelocity[i] = 0f;
            }
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0f)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }
    public class ConstantForce : Behaviour { public Vector3 force, relativeForce, torque; }
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity;
    }
    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
    }
    public class ControllerColliderHit
    {
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }
}

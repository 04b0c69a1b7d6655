// Stand-in for Unity's maths, physics, audio, rendering and 2D types (UnityEngine). Nothing is drawn:
// what a player would see or hear is printed as a line.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            float s = MathF.Sin(degrees * MathF.PI / 360), c = MathF.Cos(degrees * MathF.PI / 360);
            return new Quaternion(ax * s, ay * s, az * s, c);
        }

        /// <summary>
        /// Degrees, applied about z, then x, then y, as Unity does.
        /// </summary>
        public static Quaternion Euler(Vector3 e) => Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color red => new Color(1, 0, 0);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
    }

    /// <summary>
    /// The project's layer "Obstacles" is 8, after Unity's built-in ones.
    /// </summary>
    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Obstacles" };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public abstract class Collider : Behaviour
    {
        /// <summary>
        /// How far a point lies outside the collider, 0 inside.
        /// </summary>
        internal abstract float Distance(Vector3 point);

        /// <summary>
        /// How far along the ray it enters the collider, or -1 when it misses.
        /// </summary>
        internal abstract float Hit(Ray ray);
    }

    /// <summary>
    /// Axis-aligned: the object's rotation is not taken into account.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override float Distance(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(Math.Max(0, Math.Abs(p.x - c.x) - size.x / 2), Math.Max(0, Math.Abs(p.y - c.y) - size.y / 2),
                Math.Max(0, Math.Abs(p.z - c.z) - size.z / 2)).magnitude;
        }

        internal override float Hit(Ray ray)
        {
            Vector3 min = transform.position - size / 2, max = transform.position + size / 2;
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-6f)
                {
                    if (o < min[i] || o > max[i]) return -1;
                    continue;
                }
                float a = (min[i] - o) / d, b = (max[i] - o) / d;
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Distance(Vector3 p) => Math.Max(0, (p - transform.position).magnitude - radius);

        internal override float Hit(Ray ray)
        {
            var oc = ray.origin - transform.position;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - radius * radius, disc = b * b - q;
            if (disc < 0) return -1;
            float t = -b - MathF.Sqrt(disc);
            return t >= 0 ? t : q <= 0 ? 0 : -1;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>
    /// Computed from the active, enabled colliders: their positions, sizes and layers.
    /// </summary>
    public static class Physics
    {
        static Collider[] All(int layerMask) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask >> c.gameObject.layer & 1) == 1).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            All(layerMask).Where(c => c.Distance(position) <= radius).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var c in All(layerMask))
            {
                float d = c.Hit(ray);
                if (d >= 0 && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = d };
            }
            return hitInfo.collider != null;
        }
    }

    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        Material[] shared = new Material[0];

        public Bounds bounds;

        public Material[] materials
        {
            get => (Material[])shared.Clone();
            set => shared = (Material[])value.Clone();
        }
    }

    public class Camera : Behaviour
    {
    }

    public class GUITexture : Behaviour
    {
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("fx: " + name);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Plays until Stop, or until its clip's length has passed unless it loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float end, left;
        bool on, paused;

        public bool isPlaying => on && !paused && (loop || Time.clock < end);

        public void Play()
        {
            on = true;
            paused = false;
            end = Time.clock + clip.length;
            Console.WriteLine("play " + clip.name + " (" + name + ")");
        }

        public void Stop() => on = false;

        public void Pause()
        {
            if (!isPlaying) return;
            paused = true;
            left = end - Time.clock;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            end = Time.clock + left;
        }
    }

    public class Texture2D : Object
    {
        Color32[] pixels;

        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public void SetPixels32(Color32[] colors) => pixels = (Color32[])colors.Clone();
        public Color32[] GetPixels32() => (Color32[])pixels.Clone();

        /// <summary>
        /// Samples between pixel centres; u and v outside 0..1 wrap, as the default Repeat mode does.
        /// </summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)MathF.Floor(x), y0 = (int)MathF.Floor(y);
            float fx = x - x0, fy = y - y0;
            float r = 0, g = 0, b = 0, a = 0;
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    var p = pixels[((y0 + j) % height + height) % height * width + ((x0 + i) % width + width) % width];
                    float w = (i == 0 ? 1 - fx : fx) * (j == 0 ? 1 - fy : fy) / 255;
                    r += p.r * w; g += p.g * w; b += p.b * w; a += p.a * w;
                }
            }
            return new Color(r, g, b, a);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }

    /// <summary>
    /// Its transform's position is the rect's lower left corner on the screen.
    /// </summary>
    public class RectTransform : Component
    {
        public Rect rect;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.transform.position.x, screenPoint.y - rect.transform.position.y);
            return true;
        }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

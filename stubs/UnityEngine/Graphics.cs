// Stand-in for the Unity engine: plain data where Unity would draw, light, emit or play.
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
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Material(string name) { this.name = name; }
    }

    public class Texture2D : Object { }

    public class GUISkin : Object { }

    public class Renderer : Component
    {
        public Material[] materials = new Material[1];
        /// <summary>
        /// This returns the first slot's shared instance; Unity's material getter gives the
        /// renderer its own copy of the material.
        /// </summary>
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    // No sound device here: playing is a no-op.
    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }
}

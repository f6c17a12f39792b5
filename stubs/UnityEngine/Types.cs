// Stand-in for the Unity engine: the value types, the static helpers and the components that the
// game's scripts call, each with only those members. Raycast tests boxes; nothing moves by itself.
using System;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public override string ToString() => $"({x}, {y}, {z})";
    }

    // Holds the euler angles only; there is no rotation maths.
    public struct Quaternion {
        public Vector3 eulerAngles;
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public struct Bounds {
        public Vector3 extents;
    }

    public struct RaycastHit {
        public Vector3 point;
    }

    public static class Mathf {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    // Set by the host each frame.
    public static class Time {
        public static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
    }

    public static class Physics {
        // The nearest enabled BoxCollider on the ray, each a box of its transform's position and
        // scale; a box that holds the origin is not hit, as it is entered behind the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>()) {
                if (!box.enabled) continue;
                float enter = float.MinValue, exit = float.MaxValue;
                for (int i = 0; i < 3; i++) {
                    float low = box.transform.position[i] - box.transform.localScale[i] / 2f;
                    float high = box.transform.position[i] + box.transform.localScale[i] / 2f;
                    if (direction[i] == 0f) {
                        if (origin[i] < low || origin[i] > high) exit = float.MinValue;
                        continue;
                    }
                    float a = (low - origin[i]) / direction[i], b = (high - origin[i]) / direction[i];
                    enter = Math.Max(enter, Math.Min(a, b));
                    exit = Math.Min(exit, Math.Max(a, b));
                }
                if (enter > exit || enter <= 0f || enter >= nearest) continue;
                nearest = enter;
                hitInfo.point = new Vector3(origin.x + direction.x * enter, origin.y + direction.y * enter,
                    origin.z + direction.z * enter);
            }
            return nearest < float.MaxValue;
        }
    }

    public static class LayerMask {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        public static int NameToLayer(string layerName) => Array.IndexOf(builtIn, layerName);
    }

    public static class Random {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute {
    }

    public class Mesh : Object {
        public Mesh() { name = ""; }
    }

    public class Material : Object {
    }

    public class Sprite : Object {
    }

    public class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider {
    }

    public class MeshFilter : Component {
        public Mesh sharedMesh;
        Mesh instance;

        // Reading gives the filter's own copy, named "<name> Instance", made once; with no mesh
        // set it is a new empty mesh.
        public Mesh mesh {
            get {
                if (instance == null || instance != sharedMesh) {
                    instance = new Mesh();
                    if (sharedMesh != null) instance.name = sharedMesh.name + " Instance";
                    sharedMesh = instance;
                }
                return instance;
            }
            set {
                sharedMesh = value;
                instance = null;
            }
        }
    }

    public class MeshRenderer : Component {
        public bool enabled = true;
        public Material material;
        public Bounds bounds => new Bounds {
            extents = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z / 2f)
        };
    }

    // Plays no animation.
    public class Animator : Behaviour {
        public void SetTrigger(string name) {
        }
    }

    public class Tree : Component {
    }
}

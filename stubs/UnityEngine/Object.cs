// Stand-in for the Unity engine: only the members that the game's scripts call. No rendering,
// no physics simulation, no editor; the host program loads the scene and runs the frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Unlike Unity, only the root's components are cloned, not its children, and each clone is
        /// a shallow copy, so a reference to a component of the original, such as
        /// ReferenceOnMeshFilter.Mesh, still points at the original instead of being remapped to
        /// the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { layer = source.layer };
            foreach (var c in source.components.Where(c => !(c is Transform))) {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            copy.SetActive(source.activeSelf);
            return copy;
        }

        /// <summary>
        /// Unity defers Destroy until after the current frame's updates, but here the object is
        /// gone at once.
        /// </summary>
        public static void Destroy(Object o) {
            if (o is GameObject g) {
                foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent = null;
                GameObject.all.Remove(g);
            } else if (o is Component c) {
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        // Active objects and their components only, as the engine finds them.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeSelf)
                .SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        // Awake runs once for each component, when its object is first active.
        public void SetActive(bool value) {
            activeSelf = value;
            if (value) {
                foreach (var c in components.ToArray().Where(c => !c.awoken)) Awake(c);
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf) Awake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);

        // How the host delivers Start, Update, FixedUpdate and the trigger messages; an inactive
        // object gets none.
        public void SendMessage(string methodName, object value = null) {
            if (!activeSelf || destroyed) return;
            foreach (var c in components.ToArray().Where(c => !c.destroyed)) Call(c, methodName, value);
        }

        internal IEnumerable<T> InChildren<T>() => !activeSelf ? Enumerable.Empty<T>() :
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.InChildren<T>()));

        static void Awake(Component c) {
            c.awoken = true;
            Call(c, "Awake", null);
        }

        static void Call(Component c, string methodName, object value) {
            var method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var args = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Component : Object {
        internal bool awoken;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.InChildren<T>().ToArray();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    // Positions are kept as they are given: a parent does not move its children.
    public class Transform : Component {
        public Vector3 position, eulerAngles, localScale = new Vector3(1f, 1f, 1f);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion rotation {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }
        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 angles) => eulerAngles += angles;
    }
}

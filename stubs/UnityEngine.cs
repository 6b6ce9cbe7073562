// Stand-in for the Unity engine's objects and components, so that the scripts run outside it.
// Only what the project's code calls; the host (the example or a test) does Unity's part by
// calling SendMessage with Awake, Start, Update, OnPress and OnDrag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        private bool destroyed;

        /// <summary>
        /// Immediate here. A destroyed object equals null, as in Unity.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj == null) {
                return;
            }
            // Destroying a component here only marks it: it stays in its GameObject's list and
            // GetComponent still returns it, while Unity removes the component.
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if ((object)go != null) {
                GameObject.live.Remove(go);
                if (go.activeSelf) {
                    // Only OnDisable is sent here; Unity follows it with OnDestroy, which no
                    // component receives in this stub.
                    go.SendMessage("OnDisable");
                }
                foreach (Component component in go.components) {
                    component.destroyed = true;
                }
            }
        }

        private static bool IsNull(Object obj) {
            return (object)obj == null || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b) {
            return IsNull(a) ? IsNull(b) : (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public int layer;

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        /// <summary>
        /// No parenting here, so this is activeSelf.
        /// </summary>
        public bool activeInHierarchy { get { return activeSelf; } }

        public void SetActive(bool value) {
            if (activeSelf != value) {
                activeSelf = value;
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }

        public T GetComponent<T>() where T : Component {
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type) {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (components.Find(require.type.IsInstanceOfType) == null) {
                    AddComponent(require.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Only Awake runs here; Unity also calls OnEnable at once and Start before the first
            // Update, which the host must send itself.
            Call(component, "Awake", null);
            return component;
        }

        public static GameObject Find(string name) {
            return live.Find(go => go.name == name && go.activeSelf);
        }

        /// <summary>
        /// Calls the method of that name, private or public, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            // A method name that no component has is ignored here, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (Component component in components.ToArray()) {
                if (component is MonoBehaviour) {
                    Call(component, methodName, value);
                }
            }
        }

        private static void Call(Component component, string methodName, object value) {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public Collider collider { get { return GetComponent<Collider>(); } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain field here: turning it off calls no OnDisable, while in Unity it calls OnDisable
        /// and stops Update on a MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    /// <summary>
    /// No parenting here: local and world values are the same.
    /// </summary>
    public class Transform : Component {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition { get { return position; } set { position = value; } }

        public Quaternion rotation { get { return Quaternion.Euler(localEulerAngles); } }

        public Vector3 lossyScale { get { return localScale; } }

        public Vector3 TransformDirection(Vector3 direction) {
            return rotation * direction;
        }

        public Vector3 InverseTransformDirection(Vector3 direction) {
            return Quaternion.Inverse(rotation) * direction;
        }
    }

    public class Collider : Component {
        public bool enabled = true;
    }

    public class BoxCollider : Collider {
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector3 center;
    }

    public class Renderer : Component {
        public int sortingOrder;
    }

    /// <summary>
    /// Play emits a particle, Stop keeps what was emitted alive and Clear removes it.
    /// </summary>
    [RequireComponent(typeof(Renderer))]
    public class ParticleSystem : Component {
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        public int particleCount { get; private set; }

        public void Play() {
            isPlaying = true;
            particleCount++;
        }

        public void Stop(bool withChildren) {
            isPlaying = false;
        }

        public void Clear() {
            particleCount = 0;
        }
    }

    public class AnimationState {
        public string name;
        public bool enabled;
        public float time;
    }

    public class Animation : Behaviour, IEnumerable {
        private readonly List<AnimationState> states = new List<AnimationState>();

        /// <summary>
        /// Any name gets a new enabled state here; Unity plays only clips the Animation already
        /// holds and returns false otherwise.
        /// </summary>
        public void Play(string animation) {
            AnimationState state = states.Find(s => s.name == animation);
            if (state == null) {
                state = new AnimationState { name = animation };
                states.Add(state);
            }
            state.enabled = true;
        }

        public void Stop() {
            foreach (AnimationState state in states) {
                state.enabled = false;
                state.time = 0;
            }
        }

        public IEnumerator GetEnumerator() {
            return states.GetEnumerator();
        }
    }

    /// <summary>
    /// An orthographic camera that maps one screen pixel to one world unit about its position.
    /// </summary>
    public class Camera : Behaviour {
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return transform.position + transform.rotation * position;
        }

        public Ray ScreenPointToRay(Vector3 position) {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
        }
    }

    public struct RaycastHit {
        public float distance;
        public Transform transform;
    }

    public static class Physics {
        /// <summary>
        /// Casts against the enabled BoxColliders of live, active objects on the mask's layers,
        /// each axis-aligned. A ray that starts inside a box does not hit it; the nearest hit wins.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            direction.Normalize();
            foreach (GameObject go in GameObject.live) {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (!go.activeSelf || (layerMask & (1 << go.layer)) == 0 || box == null || !box.enabled) {
                    continue;
                }
                Vector3 scale = go.transform.lossyScale;
                float enter = float.NegativeInfinity;
                float exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++) {
                    float half = Math.Abs(box.size[axis] * scale[axis]) / 2;
                    float offset = origin[axis] - (go.transform.position[axis] + box.center[axis] * scale[axis]);
                    if (direction[axis] == 0) {
                        exit = Math.Abs(offset) > half ? float.NegativeInfinity : exit;
                        continue;
                    }
                    float near = (-half - offset) / direction[axis];
                    float far = (half - offset) / direction[axis];
                    enter = Math.Max(enter, Math.Min(near, far));
                    exit = Math.Min(exit, Math.Max(near, far));
                }
                if (enter > 0 && enter <= exit && enter <= maxDistance && enter < hitInfo.distance) {
                    hitInfo = new RaycastHit { distance = enter, transform = go.transform };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public static class Input {
        public static Vector3 mousePosition;
    }

    public static class Time {
        public static float deltaTime;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        /// <summary>
        /// The editor's drawing: nothing is drawn here.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) {
            type = requiredComponent;
        }
    }
}

// Stand-in of the Unity engine's objects and components: only the members that the scripts call,
// doing that work plainly. A GameObject that the host makes stays out of the level (a prefab)
// until Engine.Add or Instantiate puts it there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public string name;
        [NonSerialized] internal bool destroyed;

        /// <summary>A destroyed object is null and false.</summary>
        public static implicit operator bool(Object o) => o != null;
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies original's object with its children and components into the level, and returns
        /// the copy's counterpart of original. References inside the original point at the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original as GameObject ?? ((Component)original).gameObject, copies);
            foreach (var pair in copies)
                if (pair.Key is Component)
                    for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(Fields))
                            if (!field.IsDefined(typeof(NonSerializedAttribute)))
                            {
                                // Every field not marked NonSerialized is copied, private ones
                                // included, whereas Unity's Instantiate copies only serialized
                                // fields.
                                object value = field.GetValue(pair.Key);
                                field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out var counterpart) ? counterpart : value);
                            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Add(copy);
            return copies[original];
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // Each copy keeps the original's name, while Unity's Instantiate appends (Clone) to
            // the name of the object it copies.
            var copy = new GameObject(original.name) { tag = original.tag };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var component in original.components)
                if (!(component is Transform)) copies[component] = copy.Attach(component.GetType());
            foreach (var child in original.transform.children) Copy(child.gameObject, copies).transform.Link(copy.transform);
            return copy;
        }

        /// <summary>Removes a GameObject with its children, or one component, at the end of the frame or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.removals.Add((obj, Time.time + t));
        public static void DestroyObject(Object obj, float t = 0) => Destroy(obj, t);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inLevel;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
        }

        public GameObject gameObject => this;
        public GUITexture guiTexture => Get<GUITexture>();
        public Animation animation => Get<Animation>();
        internal T Get<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component with those it requires; in the level it wakes at once.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component component = Attach(type);
            if (inLevel) Engine.Wake(component);
            return component;
        }

        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method on every script of this object, converting value to its parameter's type.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (!(component is MonoBehaviour) || component.destroyed || method == null) continue;
                // A receiver must take one parameter: one with none makes this throw, whereas
                // Unity calls a parameterless receiver without the value.
                Type parameter = method.GetParameters()[0].ParameterType;
                method.Invoke(component, new[] { parameter.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameter) });
            }
        }

        /// <summary>
        /// Any tag gives a result here, an empty array or, from FindWithTag, null, whereas Unity
        /// throws for a tag not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.level.FindAll(g => g.tag == tag).ToArray();
        public static GameObject FindWithTag(string tag) => Engine.level.Find(g => g.tag == tag);
    }

    public class Component : Object
    {
        [field: NonSerialized] public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUIText guiText => gameObject.Get<GUIText>();
        public GUITexture guiTexture => gameObject.guiTexture;
        public AudioSource audio => gameObject.Get<AudioSource>();
        public Animation animation => gameObject.animation;
        public Camera camera => gameObject.Get<Camera>();
        public Renderer renderer => gameObject.Get<Renderer>();
        public Rigidbody rigidbody => gameObject.Get<Rigidbody>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Link(value);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        internal void Link(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 position
        {
            // Positions ignore scale, as this Transform has no localScale, while Unity's position
            // and TransformPoint also apply the parents' scale.
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        /// <summary>
        /// Read-only here; Unity's Transform.eulerAngles can also be set.
        /// </summary>
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);

        public void DetachChildren()
        {
            foreach (var child in children.ToArray()) child.parent = null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>A script: the engine calls its methods by name (Awake, Main, Start, Update, LateUpdate, OnTriggerEnter).</summary>
    public class MonoBehaviour : Behaviour
    {
        internal sealed class Routine
        {
            public string name;
            public IEnumerator body;
            public int frame;
            public float wakeAt;
            public bool done;
        }

        [NonSerialized] internal bool started;
        [NonSerialized] internal readonly List<Routine> routines = new List<Routine>();

        internal object Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);

        /// <summary>Runs the named method at once up to its first yield.</summary>
        public void StartCoroutine(string methodName) => Run(methodName, (IEnumerator)Call(methodName));

        public void StopCoroutine(string methodName)
        {
            foreach (var routine in routines)
                if (routine.name == methodName) routine.done = true;
        }

        public void Invoke(string methodName, float time) => Run(null, Later(methodName, time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Run(null, Later(methodName, time, repeatRate));

        IEnumerator Later(string methodName, float time, float repeatRate)
        {
            for (float wait = time; wait >= 0; wait = repeatRate)
            {
                yield return new WaitForSeconds(wait);
                Call(methodName);
            }
        }

        void Run(string name, IEnumerator body)
        {
            var routine = new Routine { name = name, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds its game time.</summary>
        internal void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routine.done = true;
                return;
            }
            routine.frame = Engine.frameCount;
            routine.wakeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        /// <summary>The clip of the last PlayOneShot; there is no sound device here.</summary>
        public AudioClip lastShot;

        public void PlayOneShot(AudioClip clip) => lastShot = clip;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played; nothing is animated here.</summary>
        public string playing;

        /// <summary>
        /// Always reports success; Unity returns false when the named clip cannot be played.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// No gravity or drag acts on this body: its velocity changes only through AddForce or direct
    /// assignment, whereas a Unity Rigidbody falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        /// <summary>The force acts for one physics step of 0.02 s.</summary>
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
    }

    /// <summary>A sphere around its transform.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves over a flat ground at y = 0.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            // No collider blocks the motion here, only the ground; Unity's Move stops or slides
            // the controller at any collider in its way.
            Vector3 to = transform.position + motion;
            bool below = to.y <= 0;
            if (below) to.y = 0;
            transform.position = to;
            return below ? CollisionFlags.CollidedBelow : CollisionFlags.None;
        }
    }

    [Flags]
    public enum CollisionFlags { None = 0, CollidedBelow = 4 }

    public enum SendMessageOptions { DontRequireReceiver = 1 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}

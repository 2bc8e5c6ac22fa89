// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours, holding
// the state the scripts set, with no rendering. Engine.cs runs their calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var part in source.components)
            {
                // Components are shallow copies and children are not copied, so a clone's fields
                // still point at the source's child objects, and the clone is active even when the
                // source is not. Unity copies the whole hierarchy, remaps these references and
                // keeps the source's active state.
                copy.Add((Component)part.MemberwiseClone());
            }
            copy.transform.position = position;
            copy.transform.parent = null;
            return copy;
        }

        /// <summary>Removes the object at the end of the frame, or t seconds later.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is not null) Engine.doomed.Add((obj, Engine.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            Add(new Transform());
        }

        public Transform transform => GetComponent<Transform>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        /// <summary>
        /// Only this object's own flag changes, so children of an inactive parent still update
        /// here. Unity treats such children as inactive in the hierarchy.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            if (part is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
                Engine.behaviours.Add(behaviour);
            }
            return part;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName, MonoBehaviour.Any);
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add((this, routine));
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        public static void print(object message) => Debug.Log(message);

        internal void Call(string methodName) => GetType().GetMethod(methodName, Any)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public class Transform : Component
    {
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
        Vector3 at;

        /// <summary>Children keep their offset when their parent moves.</summary>
        public Vector3 position
        {
            get => at;
            set
            {
                var shift = value - at;
                at = value;
                foreach (var child in Engine.objects.Where(o => ReferenceEquals(o.transform.parent, this)))
                {
                    child.transform.position += shift;
                }
            }
        }

        public void Rotate(Vector3 eulerAngles) => this.eulerAngles += eulerAngles;
    }
}

// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and
// transforms, written from the game's calls. Rendering is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool IsNull(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || IsNull(a) && IsNull(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : IsNull(this) && other == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>();
            // Only a GameObject can be cloned here. A component passed as original leaves source
            // null and Clone throws, while Unity clones the component's GameObject and returns the
            // copied component.
            GameObject clone = Clone(original as GameObject, null, map);
            foreach (var pair in map)
                if (pair.Key is Component source && !(source is Transform))
                    CopyFields(source, (Component)pair.Value, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var clone = new GameObject(source.name) { tag = source.tag };
            clone.SetActive(source.activeSelf);
            clone.transform.parent = parent;
            clone.transform.position = source.transform.position;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = clone.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
                Clone(child.gameObject, clone.transform, map);
            return clone;
        }

        // Copies what Unity serializes: the engine's own component data and the scripts' public fields;
        // references into the original's hierarchy point into the clone's.
        static void CopyFields(Component source, Component target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
                    {
                        object value = f.GetValue(source);
                        f.SetValue(target, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                    }
        }

        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static void Destroy(Object obj, float t) { Engine.timedDestroys.Add((Engine.gameTime + t, obj)); }

        /// <summary>
        /// The cast means only a GameObject is accepted, and a component throws. Unity also takes a
        /// component and keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            // This matches the object's own name only. Unity reads a name containing a slash as a
            // path through the hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// The position is stored as each object's own world position and does not follow the
        /// parent. Moving a parent leaves its children in place, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }

        // Nothing here is ever rotated: a direction stays as it is.
        public Vector3 TransformDirection(Vector3 direction) { return direction; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (Engine.Advance(c))
                Engine.coroutines.Add(c);
            return c;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

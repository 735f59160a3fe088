// Stand-in for the Unity engine, which is not rebuilt here: the object model that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: objects register with Host, destroyed objects compare equal
    /// to null, a GameObject's components sit in a list with its Transform first, and Instantiate
    /// deep-copies a hierarchy and points the copied scripts' fields at the copies.
    /// </summary>
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        internal virtual bool Dead => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// This stub returns only the name, while Unity's ToString also appends the type in
        /// parentheses.
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        /// <summary>
        /// Copies a GameObject (or a component's GameObject) with its components, field values and
        /// children into the scene; references inside the copied tree point at the copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original is Component c)
            {
                return Instantiate(c.gameObject).components[c.gameObject.components.IndexOf(c)];
            }
            if (original is not GameObject go)
            {
                Object asset = (Object)original.MemberwiseClone();
                asset.destroyed = false;
                return asset;
            }
            var map = new Dictionary<object, object>();
            GameObject copy = Copy(go, null, go.name + "(Clone)", map);
            foreach (var pair in map)
            {
                if (pair.Value is Component script && script.GetType().Assembly != typeof(Object).Assembly)
                {
                    for (Type t = script.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(script);
                            if (value != null && map.TryGetValue(value, out object mapped))
                            {
                                f.SetValue(script, mapped);
                            }
                        }
                    }
                }
            }
            Host.Awaken(copy);
            return copy;
        }

        static GameObject Copy(GameObject go, Transform parent, string name, Dictionary<object, object> map)
        {
            var copy = new GameObject(name);
            copy.activeSelf = go.activeSelf;
            map[go] = copy;
            copy.AddComponent(go.transform.GetType());
            copy.transform.CopyFrom(go.transform);
            copy.transform.SetParent(parent, false);
            map[go.transform] = copy.transform;
            foreach (Component c in go.components.Skip(1))
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour b)
                {
                    b.awoken = b.started = false;
                }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Copy(child.gameObject, copy.transform, child.gameObject.name, map);
            }
            return copy;
        }

        /// <summary>Destroys at once: the object, its children and their coroutines are gone.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                go.transform.SetParent(null, false);
                Host.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // A Transform is removed from the list here like any other component, while Unity
                // refuses to destroy a GameObject's Transform and logs an error.
                c.gameObject.components.Remove(c);
            }
            if (!ReferenceEquals(obj, null))
            {
                obj.destroyed = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Host.Awaken(this);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform))
                {
                    var t = (Transform)Activator.CreateInstance(type);
                    t.gameObject = this;
                    t.CopyFrom(transform);
                    t.SetParent(transform.parent, false);
                    foreach (Transform child in transform.children.ToList())
                    {
                        child.SetParent(t, false);
                    }
                    transform.SetParent(null, false);
                    components[0] = transform = t;
                }
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Host.Awaken(this);
            return c;
        }

        /// <summary>The first active object of the scene with that name.</summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SendMessage(string methodName, object value = null)
        {
            if (!Host.Send(this, methodName, value))
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => destroyed || (gameObject is not null && gameObject.destroyed);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    /// <summary>Plain: the world position is the parent's world position plus the local one.</summary>
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Transform parent => _parent;

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        internal virtual void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 sizeDelta { get; set; }

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform rect)
            {
                sizeDelta = rect.sizeDelta;
            }
        }
    }
}

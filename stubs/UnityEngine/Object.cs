// Stand-in for the Unity engine: objects, components, the transform hierarchy, cloning and the frame loop.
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

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        // Clones the whole GameObject with the public (serialized) fields of its components; fields that
        // point into the cloned hierarchy point to the clone, and each list or array is a copy of its own.
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            source.Copy(map).name = source.name + "(Clone)";
            // Only public fields are copied here; Unity also copies private fields that are marked
            // SerializeField.
            foreach (var pair in map)
                if (pair.Key is Component from)
                    for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                            field.SetValue(pair.Value, Map(field.GetValue(from), map));
            return (T)map[original];
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
            if (!(value is IList list)) return value;
            var copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
                if (value is Array) copy[i] = Map(list[i], map);
                else copy.Add(Map(list[i], map));
            return copy;
        }

        public static void Destroy(Object o)
        {
            // Only a GameObject is removed, and at once. Destroying a component does nothing here,
            // whereas Unity removes it, and Unity also waits until the end of the frame.
            if (o is GameObject g)
            {
                g.transform.SetParent(null);
                g.Remove();
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; private set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Scene.objects.Add(this);
        }

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                transform?.ReplaceBy(t);
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { active = active };
            map[this] = copy;
            foreach (var c in components)
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in transform)
                child.gameObject.Copy(map).transform.SetParent(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            Scene.objects.Remove(this);
            foreach (var c in components) c.destroyed = true;
            foreach (Transform child in transform) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 position
        {
            // Only the parents' positions are added here; Unity also applies their rotation and
            // scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // A RectTransform added to a GameObject takes its Transform's place in the hierarchy.
        internal void ReplaceBy(Transform other)
        {
            other.parentTransform = parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            foreach (var child in children) child.parentTransform = other;
            other.children.AddRange(children);
        }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    // The scene the Player builds, and its frame loop.
    public static class Scene
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// This calls only Start, Update and OnGUI, each by reflection and with OnGUI once a frame.
        /// Unity also calls Awake and OnEnable, and may call OnGUI several times in one frame.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Call("Start", true);
            Call("Update", false);
            GUI.drawn.Clear();
            Call("OnGUI", false);
        }

        static void Call(string method, bool starting)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (!objects[i].activeInHierarchy) continue;
                foreach (var b in objects[i].components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!b.enabled || b.started == starting) continue;
                    b.started = true;
                    try
                    {
                        b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                    }
                }
            }
        }
    }
}

// Stand-in for the Unity engine's object model (Unity can't run here): objects, components and
// transforms, written from what this project's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // False for null and for a destroyed object, as the engine answers.
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        // Carried out at the end of the frame.
        public static void Destroy(Object obj) { if (obj) Engine.toDestroy.Add(obj); }

        // Clones the whole object, its children and components; references inside it point into the copy.
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject source = component ? component.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                // Only public fields are copied, so a private field marked [SerializeField] keeps
                // its default value in the clone, whereas Unity copies it.
                if (pair.Key is Component) Engine.CopyFields(pair.Key, pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            Engine.Wake(copy);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        /// <summary>
        /// An object made without a name is called "GameObject" here, where Unity names it "New
        /// Game Object".
        /// </summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new Transform());
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only Awake is raised here; unlike Unity, OnEnable and OnDisable never run when an object
        /// is activated or deactivated.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Fill(c);
            Engine.Wake(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// This stub accepts any tag, such as the "D" given to killed units, whereas Unity throws
        /// when a script sets a tag that is not defined in the project.
        /// </summary>
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // An exception thrown by the script escapes and ends the whole frame here, whereas
            // Unity logs it and goes on to call the other scripts.
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    // Positions and angles add up along the parents; rotation and scale don't turn or stretch children.
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }

        /// <summary>
        /// Angles are plain sums, so they can fall outside 0 to 360, unlike Unity's getter, which
        /// keeps them in that range.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return parentTransform ? parentTransform.eulerAngles + localEulerAngles : localEulerAngles; }
            set { localEulerAngles = parentTransform ? value - parentTransform.eulerAngles : value; }
        }

        // Keeps the world position and angles, as the engine does by default.
        public void SetParent(Transform p)
        {
            Vector3 pos = position, angles = eulerAngles;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            position = pos;
            eulerAngles = angles;
        }
    }

    public static class Time
    {
        public static float time;
        public static int frameCount;
    }

    // The host's side: it builds a scene from objects and components, then runs its frames.
    public static class Engine
    {
        internal class Timer { public MonoBehaviour target; public string method; public float due, rate; }

        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Object> toDestroy = new List<Object>();

        // One frame: the clock advances, Start (once), Update and LateUpdate run on active objects,
        // due Invokes fire, then the Destroys of the frame are carried out.
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (MonoBehaviour b in Running()) if (!b.started) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Running()) b.Call("Update");
            foreach (MonoBehaviour b in Running()) b.Call("LateUpdate");
            foreach (Timer t in timers.ToArray())
            {
                if (t.target.destroyed) timers.Remove(t);
                else if (t.due <= Time.time)
                {
                    if (t.rate > 0f) t.due += t.rate; else timers.Remove(t);
                    t.target.Call(t.method);
                }
            }
            Input.EndFrame();
            foreach (Object o in toDestroy.ToArray()) Remove(o);
            toDestroy.Clear();
        }

        // Unloads everything, as loading another scene does.
        public static void Reset()
        {
            foreach (MonoBehaviour b in behaviours) b.destroyed = true;
            behaviours.Clear();
            timers.Clear();
            toDestroy.Clear();
            Input.Reset();
        }

        static List<MonoBehaviour> Running()
        {
            return behaviours.FindAll(b => !b.destroyed && b.awoken && b.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Removed behaviours are never sent OnDestroy, unlike in Unity.
        /// </summary>
        static void Remove(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (o is MonoBehaviour b) behaviours.Remove(b);
            if (o is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (Transform child in go.transform) Remove(child.gameObject);
                foreach (Component c in go.components.ToArray()) Remove(c);
            }
            else if (o is Component c && !c.gameObject.destroyed) c.gameObject.components.Remove(c);
        }

        // Awake runs once, when the object is first active in the scene.
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; b.Call("Awake"); }
            }
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        // The serializer's part: public fields are copied, [Serializable] classes by value.
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(to, Copy(f.GetValue(from), map));
            Fill(to);
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            Object copied;
            if (value is Object o) return map.TryGetValue(o, out copied) ? copied : o;
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Copy(array.GetValue(i), map), i);
                return result;
            }
            if (value == null || !Serialized(value.GetType())) return value;
            object copy = Activator.CreateInstance(value.GetType());
            if (value is IList list) foreach (object item in list) ((IList)copy).Add(Copy(item, map));
            else CopyFields(value, copy, map);
            return copy;
        }

        // A public field of a [Serializable] class type is never left null.
        internal static void Fill(object target)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(target) == null && Serialized(f.FieldType)) f.SetValue(target, Activator.CreateInstance(f.FieldType));
            }
        }

        static bool Serialized(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && (t.Attributes & TypeAttributes.Serializable) != 0 && t.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}

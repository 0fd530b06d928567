// Stand-in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour and their helpers.
// Scene bookkeeping, messages and timing live in UnityHost (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    static int lastId;
    internal int id = ++lastId;
    internal bool destroyed;
    string objectName = "";

    internal void Renew() { id = ++lastId; destroyed = false; }

    public virtual string name { get => objectName; set => objectName = value; }

    // False for null and for destroyed objects.
    public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

    // As in Unity: a destroyed object equals null; two live references compare by identity.
    public static bool operator ==(Object a, Object b)
    {
        if (a is null) return b is null || b.destroyed;
        if (b is null) return a.destroyed;
        return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;
    public override int GetHashCode() => id;
    public override string ToString() => name + " (" + GetType().FullName + ")";

    // Copies a GameObject (or the object of a component) with its children into the scene and returns
    // the copy of original (GameObject, or the matching component).
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject source = original as GameObject ?? (original as Component)?.gameObject;
        if (!original || source is null) throw new ArgumentException("Instantiate needs a live GameObject or component.");
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject copy = CopyTree(source, null, map);
        copy.name = source.name + "(Clone)";
        foreach (KeyValuePair<Object, Object> pair in map)
            if (pair.Key is MonoBehaviour script) CopyFields(script, (MonoBehaviour)pair.Value, map);
        copy.transform.rotation = rotation;
        copy.transform.position = position;
        UnityHost.Instantiated(copy);
        return map[original];
    }

    // Removes the object at the end of the frame.
    public static void Destroy(Object obj) => UnityHost.DestroyLater(obj);
    public static void DestroyImmediate(Object obj) => UnityHost.DestroyNow(obj);

    // Keeps the object's whole hierarchy (from its root) across Application.LoadLevel.
    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        if (go is null) return;
        Transform root = go.transform;
        while (!(root.parent is null)) root = root.parent;
        root.gameObject.kept = true;
    }

    static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(source);
        map[source] = copy;
        foreach (Component c in source.components)
        {
            Component made = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.CloneFor();
            made.go = copy;
            copy.components.Add(made);
            map[c] = made;
        }
        copy.transform.Link(parent);
        foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, copy.transform, map);
        return copy;
    }

    // Copies what Unity serializes: public fields and [SerializeField] ones, not readonly or
    // [NonSerialized]; references into the copied hierarchy point to the copies.
    static void CopyFields(MonoBehaviour from, MonoBehaviour to, Dictionary<Object, Object> map)
    {
        to.enabled = from.enabled;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(flags))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
                    f.SetValue(to, Remap(f.GetValue(from), map));
    }

    static object Remap(object value, Dictionary<Object, Object> map)
    {
        switch (value)
        {
            case Object o:
                return map.TryGetValue(o, out Object copy) ? copy : o;
            case Array array when array.Rank == 1:
                var arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++)
                    if (arrayCopy.GetValue(i) is Object element) arrayCopy.SetValue(Remap(element, map), i);
                return arrayCopy;
            default:
                return value;
        }
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool activeSelfFlag = true, inScene = true, kept;

    public GameObject() : this("New Game Object") { }

    public GameObject(string name)
    {
        this.name = name;
        components.Add(new Transform { go = this });
        UnityHost.Register(this);
    }

    // For Instantiate: a bare copy whose components the caller adds.
    internal GameObject(GameObject source)
    {
        name = source.name;
        tag = source.tag;
        activeSelfFlag = source.activeSelfFlag;
        UnityHost.Register(this);
    }

    public string tag { get; set; } = "Untagged";
    public Transform transform => (Transform)components[0];
    public bool activeSelf => activeSelfFlag;
    public bool activeInHierarchy => activeSelfFlag && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    public Collider2D collider2D => GetComponent<Collider2D>();
    public Renderer renderer => GetComponent<Renderer>();
    public AudioSource audio => GetComponent<AudioSource>();

    public void SetActive(bool value)
    {
        if (activeSelfFlag == value) return;
        activeSelfFlag = value;
        if (value) UnityHost.Activated(this);
    }

    // First component of type T or derived from it, else null.
    public T GetComponent<T>() where T : Component
    {
        foreach (Component c in components)
            if (c is T match) return match;
        return null;
    }


    public T AddComponent<T>() where T : Component
    {
        if (destroyed) return null;
        if (typeof(T) == typeof(Transform)) return (T)(Component)transform;
        // A TextMesh brings its MeshRenderer, as in Unity.
        if (typeof(T) == typeof(TextMesh) && GetComponent<Renderer>() is null) AddComponent<MeshRenderer>();
        var component = (T)Activator.CreateInstance(typeof(T), true);
        component.go = this;
        components.Add(component);
        if (component is MonoBehaviour script) UnityHost.ScriptAdded(script);
        return component;
    }

    // Calls the named method (public or private) on every script of this active object.
    public void SendMessage(string methodName, object value = null)
    {
        if (this && activeInHierarchy) UnityHost.Send(this, methodName, value, false);
    }

    // First active object in the scene with that name (prefabs excluded).
    public static GameObject Find(string name) => UnityHost.Objects().FirstOrDefault(o => o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => UnityHost.Objects().FirstOrDefault(o => o.tag == tag);
}

public class Component : Object
{
    internal GameObject go;

    public GameObject gameObject => go;
    public Transform transform => go?.transform;
    public override string name { get => go.name; set => go.name = value; }
    public string tag { get => go.tag; set => go.tag = value; }

    public Rigidbody2D rigidbody2D => go.GetComponent<Rigidbody2D>();
    public Collider2D collider2D => go.GetComponent<Collider2D>();
    public Renderer renderer => go.GetComponent<Renderer>();
    public AudioSource audio => go.GetComponent<AudioSource>();

    public T GetComponent<T>() where T : Component => go.GetComponent<T>();

    // Member-wise copy for Instantiate; the caller sets its owner.
    internal virtual Component CloneFor()
    {
        var copy = (Component)MemberwiseClone();
        copy.Renew();
        return copy;
    }
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    // Calls the named method (any access) after time seconds of scaled time.
    public void Invoke(string methodName, float time) => UnityHost.Schedule(this, methodName, time);

    // Runs routine to its first yield now; it resumes after a WaitForSeconds (scaled time), else next frame.
    public Coroutine StartCoroutine(IEnumerator routine) => UnityHost.StartCoroutine(this, routine);

    public static void print(object message) => Debug.Log(message);
}

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class Coroutine : YieldInstruction { }

public static class Debug
{
    public static void Log(object message) => UnityHost.Print(message);
}

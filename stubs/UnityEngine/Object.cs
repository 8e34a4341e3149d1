// Stand-in for the Unity engine, which can't be had here: only what src/, example/ and tests/ call.
// Scene.PlayFrame, which plays one frame, is the stand-in's own: Unity has no such call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    internal bool destroyed;
    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static T Instantiate<T>(T original) where T : Object {
        // Only a GameObject can be copied in this stub. Unity also accepts a component, copies its
        // whole object and returns the matching component.
        Transform t = (original as GameObject).transform;
        return Instantiate(original, t.position, t.rotation);
    }

    // Fields that point into the copy's hierarchy point at its parts.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
        var map = new Dictionary<Object, Object>();
        GameObject copy = Copy(original as GameObject, map);
        Scene.roots.Add(copy);
        copy.transform.localPosition = position;
        copy.transform.rotation = rotation;
        List<Component> parts = map.Values.OfType<Component>().ToList();
        foreach (Component c in parts)
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Scene.Any | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to))
                        f.SetValue(c, to);
        parts.ForEach(c => Scene.Call(c, "Awake"));
        return copy as T;
    }

    static GameObject Copy(GameObject original, Dictionary<Object, Object> map) {
        // The copy keeps the original's name here, unlike Unity, which adds "(Clone)".
        GameObject copy = (GameObject)original.MemberwiseClone();
        map[original] = copy;
        copy.components = original.components.Select(c => {
            Component part = (Component)c.MemberwiseClone();
            map[c] = part;
            part.gameObject = copy;
            part.started = false;
            Scene.all.Add(part);
            return part;
        }).ToList();
        copy.transform = (Transform)map[original.transform];
        copy.transform.parentTransform = null;
        copy.transform.children = original.transform.children.Select(child => Copy(child, map)).ToList();
        copy.transform.children.ForEach(child => child.transform.parentTransform = copy.transform);
        return copy;
    }

    /// <summary>
    /// Destruction takes effect at once in this stub, whereas Unity's Destroy waits until the end
    /// of the current frame.
    /// </summary>
    public static void Destroy(Object obj) {
        if (obj is GameObject g) {
            g.transform.siblings.Remove(g);
            g.components.ForEach(Destroy);
            g.transform.children.ToList().ForEach(Destroy);
        }
        // A destroyed component stays in its object's list, so GetComponent can still return it;
        // Unity stops returning it once it is gone.
        Scene.all.Remove(obj as Component);
        obj.destroyed = true;
    }

    public static void Destroy(Object obj, float t) => Scene.After(t, null, () => Destroy(obj));

    public static T FindObjectOfType<T>() where T : Object => Scene.all.OfType<T>().FirstOrDefault();
}

public class GameObject : Object {
    internal List<Component> components = new();
    public Transform transform { get; internal set; }
    public string tag = "Untagged";
    public int layer;

    public GameObject(string name) {
        this.name = name;
        AddComponent<Transform>();
        Scene.roots.Add(this);
    }

    // A Transform, such as a RectTransform, replaces the object's own.
    public T AddComponent<T>() where T : Component, new() {
        T c = new T { gameObject = this };
        if (c is Transform t) {
            components.Remove(transform);
            Scene.all.Remove(transform);
            transform = t;
        }
        components.Add(c);
        Scene.all.Add(c);
        Scene.Call(c, "Awake");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A message that no component takes passes silently here, while Unity's default SendMessage
    /// logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => Scene.Call(c, methodName, value));
}

public class Component : Object {
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Scene.After(time, this, () => Scene.Call(this, methodName), repeatRate);

    public void CancelInvoke() => Scene.timers.RemoveAll(t => t.owner == this);
}

// No rotation or scale reaches the children.
public class Transform : Component {
    internal Transform parentTransform;
    internal List<GameObject> children = new();
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;

    public Transform parent => parentTransform;
    internal List<GameObject> siblings => parentTransform != null ? parentTransform.children : Scene.roots;

    public Vector3 position {
        get => parentTransform != null ? parentTransform.position + localPosition : localPosition;
        set => localPosition = parentTransform != null ? value - parentTransform.position : value;
    }

    public void SetParent(Transform parent) {
        Vector3 world = position;
        siblings.Remove(gameObject);
        parentTransform = parent;
        siblings.Add(gameObject);
        position = world;
    }

    public int GetSiblingIndex() => siblings.IndexOf(gameObject);

    public void SetAsFirstSibling() {
        siblings.Remove(gameObject);
        siblings.Insert(0, gameObject);
    }
}

public class RectTransform : Transform {
    public Vector2 sizeDelta;
    /// <summary>
    /// Width is always sizeDelta.x here; in Unity that holds only when the anchors coincide.
    /// </summary>
    public Rect rect => new Rect { width = sizeDelta.x };
}

public struct Rect {
    public float width;
}

// The root objects and live components, in the order the scene got them.
public static class Scene {
    internal static List<GameObject> roots = new();
    internal static List<Component> all = new();
    internal static List<(float at, int order, float repeat, MonoBehaviour owner, Action act)> timers = new();
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static float now;
    static int order;

    internal static void After(float time, MonoBehaviour owner, Action act, float repeat = 0) => timers.Add((now + time, order++, repeat, owner, act));

    // Private methods too, but not a base class's private one.
    internal static void Call(Component c, string method, params object[] args) => c.GetType().GetMethod(method, Any)?.Invoke(c, args);

    // Start before a component's first Update, then Update, then the Invokes and Destroys due.
    public static void PlayFrame(float dt) {
        Time.deltaTime = dt;
        List<Component> playing = all.Where(c => !(c is Behaviour b && !b.enabled)).ToList();
        foreach (Component c in playing.Where(c => !c.started)) {
            c.started = true;
            if (c)
                Call(c, "Start");
        }
        playing.ForEach(c => { if (c) Call(c, "Update"); });
        now += dt;
        while (timers.Count > 0) {
            var due = timers.MinBy(t => (t.at, t.order));
            if (due.at > now)
                break;
            timers.Remove(due);
            if (due.repeat > 0)
                timers.Add((due.at + due.repeat, order++, due.repeat, due.owner, due.act));
            if (due.owner == null || due.owner)
                due.act();
        }
    }
}

public static class Time {
    public static float deltaTime { get; internal set; }
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public class RangeAttribute : Attribute {
    public RangeAttribute(float min, float max) { }
}

public class ExecuteInEditMode : Attribute { }

public class RequireComponent : Attribute {
    /// <summary>
    /// This does nothing in this stub, whereas Unity adds the required component if the object
    /// lacks it when this one is added.
    /// </summary>
    public RequireComponent(Type requiredComponent) { }
}

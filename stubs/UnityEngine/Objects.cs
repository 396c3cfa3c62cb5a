// Stands in for Unity: game objects, components, their hierarchy, messages and clones.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = Instantiate(original, null);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copies = new Dictionary<Object, Object>();
        GameObject copy = original.Copy(parent, copies);
        foreach (var (part, field) in copies.Values.SelectMany(part => part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Select(field => (part, field))))
        {
            if (field.GetValue(part) is Object value && copies.TryGetValue(value, out Object inside))
            {
                field.SetValue(part, inside);
            }
        }
        return copy;
    }

    /// <summary>
    /// Only game objects can be destroyed here: a component makes the cast throw, unlike Unity,
    /// which removes just that component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

    /// <summary>
    /// A component is ignored here, unlike Unity, which removes it at once.
    /// </summary>
    public static void DestroyImmediate(Object obj) => (obj as GameObject)?.transform.Detach();

    internal Object Clone() => (Object)MemberwiseClone();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.roots.Add(this);
    }

    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];

    /// <summary>
    /// No OnEnable or OnDisable is sent, unlike Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T part = new T { gameObject = this };
        components.Add(part);
        return part;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// A message no script handles is skipped silently, unlike Unity, which logs an error by
    /// default.
    /// </summary>
    public void SendMessage(string method, object value = null)
    {
        foreach (MonoBehaviour part in components.OfType<MonoBehaviour>().ToList())
        {
            Engine.Call(part, method, value);
        }
    }

    public static GameObject Find(string name) => Engine.Objects().Find(o => o.name == name);

    internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
    {
        GameObject copy = (GameObject)(copies[this] = Clone());
        // MemberwiseClone copies fields shallowly, so lists such as AudioSource.played are shared
        // by original and copy, unlike Unity's independent copies.
        copy.components = components.Select(part => (Component)(copies[part] = part.Clone())).ToList();
        copy.components.ForEach(part => part.gameObject = copy);
        copy.transform.children = new List<Transform>();
        copy.transform.Attach(parent);
        transform.children.ForEach(child => child.gameObject.Copy(copy.transform, copies));
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => Engine.Objects(gameObject).SelectMany(o => o.components.OfType<T>()).ToArray();
    public void BroadcastMessage(string method) => Engine.Objects(gameObject).ForEach(o => o.SendMessage(method));
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    Transform parentTF;
    internal List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    public Transform parent
    {
        get { return parentTF; }
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            Attach(value);
            position = p;
            rotation = r;
        }
    }

    public Vector3 position
    {
        get { return parentTF == null ? localPosition : parentTF.position + parentTF.rotation * localPosition; }
        set { localPosition = parentTF == null ? value : Quaternion.Inverse(parentTF.rotation) * (value - parentTF.position); }
    }

    public Quaternion rotation
    {
        get { return parentTF == null ? localRotation : parentTF.rotation * localRotation; }
        set { localRotation = parentTF == null ? value : Quaternion.Inverse(parentTF.rotation) * value; }
    }

    public Vector3 forward => rotation * Vector3.forward;

    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        Quaternion turn = Quaternion.AngleAxis(angle, axis);
        position = point + turn * (position - point);
        rotation = turn * rotation;
    }

    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    internal void Detach()
    {
        Engine.roots.Remove(gameObject);
        parentTF?.children.Remove(this);
    }

    internal void Attach(Transform to)
    {
        Detach();
        parentTF = to;
        if (to == null)
        {
            Engine.roots.Add(gameObject);
        }
        else
        {
            to.children.Add(this);
        }
    }
}

public class SerializeField : System.Attribute
{
}

public class ExecuteInEditMode : System.Attribute
{
}

public class ContextMenu(string itemName) : System.Attribute
{
    public string menuItem = itemName;
}

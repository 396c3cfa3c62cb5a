// Stands in for Unity: a plain physics step in which each collider is a box that does not turn.
using System.Collections.Generic;
using System.Linq;
using static System.Math;

namespace UnityEngine;

public struct LayerMask
{
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;

    public void AddForce(Vector3 force) => velocity += isKinematic ? Vector3.zero : force * Time.deltaTime;
}

public class Collider : Component
{
    public bool isTrigger;
    public Vector3 center;
    internal virtual Vector3 box => Vector3.one;
    internal Vector3 middle => transform.position + transform.rotation * center;

    internal bool Overlaps(Vector3 otherMiddle, Vector3 otherBox)
    {
        Vector3 gap = middle - otherMiddle, reach = (box + otherBox) / 2;
        return Abs(gap.x) < reach.x && Abs(gap.y) < reach.y && Abs(gap.z) < reach.z;
    }
}

public class BoxCollider : Collider
{
    public Vector3 size;
    internal override Vector3 box => size;
}

// The capsule lies along its object's z axis.
public class CapsuleCollider : Collider
{
    public float height, radius;
    internal override Vector3 box => new Vector3(radius * 2, radius * 2, height);
}

// A blank mesh counts as a unit box.
public class MeshCollider : Collider
{
    public Mesh sharedMesh;
}

public static class Physics
{
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    // Queries see the colliders of the last step, as in Unity.
    internal static List<Collider> colliders = new List<Collider>();

    public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) => Hits(center, halfExtents * 2, layerMask);

    public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
    {
        return Hits((start + end) / 2, new Vector3(Abs(end.x - start.x), Abs(end.y - start.y), Abs(end.z - start.z)) + Vector3.one * radius * 2, layerMask);
    }

    static bool Hits(Vector3 middle, Vector3 box, int layerMask)
    {
        return colliders.Any(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(middle, box));
    }

    internal static void Step()
    {
        List<GameObject> objects = Engine.Objects();
        // Bodies only keep their velocity: no gravity, drag or push-back from solid colliders,
        // unlike Unity.
        foreach (Rigidbody body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(body => body != null && !body.isKinematic))
        {
            body.transform.position += body.velocity * Time.deltaTime;
        }
        colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
        var now = new HashSet<(Collider, Collider)>();
        foreach (Collider a in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
        {
            foreach (Collider b in colliders.Where(b => b.gameObject != a.gameObject && !now.Contains((b, a)) && a.Overlaps(b.middle, b.box)))
            {
                if (now.Add((a, b)) && !touching.Contains((a, b)))
                {
                    // OnCollisionEnter gets the other Collider, not a Collision as in Unity, and
                    // no Stay or Exit messages follow.
                    string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
                    a.gameObject.SendMessage(message, b);
                    b.gameObject.SendMessage(message, a);
                }
            }
        }
        touching = now;
    }
}

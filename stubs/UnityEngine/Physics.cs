// Stands in for Unity: a plain physics step in which each collider is a box that does not turn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
            {
                velocity += force * Time.deltaTime;
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        internal virtual Vector3 extents => Vector3.one * 0.5f;

        internal bool Overlaps(Vector3 middle, Vector3 size)
        {
            Vector3 here = transform.position + transform.rotation * center;
            return System.Math.Abs(here.x - middle.x) < extents.x + size.x
                && System.Math.Abs(here.y - middle.y) < extents.y + size.y
                && System.Math.Abs(here.z - middle.z) < extents.z + size.z;
        }

        internal bool Overlaps(Collider other) => Overlaps(other.transform.position + other.transform.rotation * other.center, other.extents);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
        internal override Vector3 extents => size / 2;
    }

    // The capsule lies along its object's z axis.
    public class CapsuleCollider : Collider
    {
        public float height, radius;
        internal override Vector3 extents => new Vector3(radius, radius, height / 2);
    }

    // A blank mesh counts as a unit box.
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) => Hits(center, halfExtents, layerMask);

        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
        {
            Vector3 size = new Vector3(System.Math.Abs(end.x - start.x), System.Math.Abs(end.y - start.y), System.Math.Abs(end.z - start.z)) / 2;
            return Hits((start + end) / 2, size + Vector3.one * radius, layerMask);
        }

        static bool Hits(Vector3 center, Vector3 size, int layerMask)
        {
            return Engine.Objects().Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.components.OfType<Collider>()).Any(c => c.Overlaps(center, size));
        }

        internal static void Step()
        {
            List<GameObject> objects = Engine.Objects();
            foreach (Rigidbody body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(body => body != null && !body.isKinematic))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider a = colliders[i];
                if (a.GetComponent<Rigidbody>() == null)
                {
                    continue;
                }
                for (int j = 0; j < colliders.Count; j++)
                {
                    Collider b = colliders[j];
                    if (a.gameObject != b.gameObject && (j > i || b.GetComponent<Rigidbody>() == null) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
                        a.gameObject.SendMessage(message, b);
                        b.gameObject.SendMessage(message, a);
                    }
                }
            }
            touching = now;
        }
    }
}

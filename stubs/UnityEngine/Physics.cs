// Stand-in for the Unity engine's physics and navigation, which are not on these machines and are
// not rebuilt: sphere colliders with trigger messages, a ray cast, and an agent that walks straight.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A sphere around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Active() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).ToList();

        /// <summary>
        /// Sends OnTriggerEnter on the first step that two colliders, one of them a trigger,
        /// overlap, OnTriggerStay while they do and OnTriggerExit when they part, to both objects.
        /// </summary>
        internal static void Step()
        {
            var all = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach (var pair in now) Touch(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in contacts.Where(p => !now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)).ToList())
                Touch(pair, "OnTriggerExit");
            contacts = now;
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            foreach (var c in pair.a.gameObject.GetComponents<Behaviour>()) Engine.Send(c, message, pair.b);
            foreach (var c in pair.b.gameObject.GetComponents<Behaviour>()) Engine.Send(c, message, pair.a);
        }

        /// <summary>The nearest collider along the ray within the distance, not one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = direction * (1f / direction.magnitude);
            foreach (var c in Active())
            {
                var toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), r2 = c.radius * c.radius, off = toCentre.sqrMagnitude - along * along;
                if (toCentre.sqrMagnitude <= r2 || along < 0f || off > r2) continue;
                float distance = along - (float)System.Math.Sqrt(r2 - off);
                if (distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = distance };
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its object straight toward the destination at its speed while not stopped; no mesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3? destination;

        public void Stop() => isStopped = true;
        public void Resume() => isStopped = false;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (isStopped || destination == null) return;
            var to = destination.Value - transform.position;
            float left = to.magnitude, walk = speed * Time.deltaTime;
            transform.position = left <= walk ? destination.Value : transform.position + to * (walk / left);
        }
    }
}

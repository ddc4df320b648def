// Stand-in for Unity's physics (Rigidbody, Collider, BoxCollider): bodies fall under gravity,
// slowed by their drag, and a trigger box tells both sides when a body's box first overlaps it.
// No collisions between solid bodies, no rotation, no scale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position + center, b = other.transform.position + other.center;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public static class Physics
    {
        public const float Gravity = -9.81f;

        internal static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Simulate(float deltaTime)
        {
            List<GameObject> active = Engine.Objects().Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody body in active.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                // Every body here falls under gravity, while Unity's Rigidbody also has useGravity
                // and isKinematic, either of which can keep a body from falling.
                body.velocity.y += Gravity * deltaTime;
                body.velocity = body.velocity * Mathf.Clamp(1f - body.drag * deltaTime, 0f, 1f);
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }

            List<BoxCollider> boxes = active.SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider body in boxes.Where(b => b.GetComponent<Rigidbody>() != null))
                foreach (BoxCollider trigger in boxes.Where(b => b.isTrigger && b != body && b.Overlaps(body)))
                {
                    now.Add((body, trigger));
                    if (touching.Contains((body, trigger)))
                        continue;
                    foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        behaviour.Send("OnTriggerEnter", body);
                    foreach (MonoBehaviour behaviour in body.gameObject.components.OfType<MonoBehaviour>().ToList())
                        behaviour.Send("OnTriggerEnter", trigger);
                }
            // Only OnTriggerEnter is ever sent here; Unity also sends OnTriggerStay while the
            // boxes overlap and OnTriggerExit when they part.
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}

// Stand-in for Unity's 2D physics: colliders and the contact messages that follow each fixed step.
// Only x and y count; there are no forces. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    internal static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Sends an enter message for each pair that overlaps now and did not at the last step. Only
        /// pairs with a script handling a contact on one side are checked.
        /// </summary>
        internal static void Step()
        {
            Collider2D[] all = Engine.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            foreach (Collider2D a in all.Where(Listens))
                foreach (Collider2D b in all)
                {
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    if (a.gameObject == b.gameObject || now.Contains(pair) || !Overlap(a, b))
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        entered.Add(pair);
                }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        static bool Listens(Collider2D c) => c.gameObject.components.OfType<MonoBehaviour>()
            .Any(s => Engine.Handles(s, "OnCollisionEnter2D") || Engine.Handles(s, "OnTriggerEnter2D"));

        static void Send(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (self.isTrigger || other.isTrigger)
                    Engine.Call(s, "OnTriggerEnter2D", other);
                else
                    Engine.Call(s, "OnCollisionEnter2D", new Collision2D(other.gameObject));
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return (pa.x - pb.x) * (pa.x - pb.x) + (pa.y - pb.y) * (pa.y - pb.y) < (ca.radius + cb.radius) * (ca.radius + cb.radius);
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(pa.x - pb.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(pa.y - pb.y) < (ba.size.y + bb.size.y) / 2;
            CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
            BoxCollider2D box = a as BoxCollider2D ?? (BoxCollider2D)b;
            Vector3 c = circle.transform.position, p = box.transform.position;
            float dx = Math.Max(Math.Abs(c.x - p.x) - box.size.x / 2, 0);
            float dy = Math.Max(Math.Abs(c.y - p.y) - box.size.y / 2, 0);
            return dx * dx + dy * dy < circle.radius * circle.radius;
        }
    }
}

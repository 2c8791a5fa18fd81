// A stand-in for the Unity engine's 2D physics: gravity, solid boxes and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // Mass 1: the force over one step goes straight into the velocity.
        public void AddForce(Vector2 force) => velocity += force * Engine.Step;
    }

    // Every collider is a box of the given size, a polygon too.
    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Center => (Vector2)transform.position + offset;

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Center, b = other.Center;
            const float touch = 0.001f;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 - touch &&
                   Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2 - touch;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate()
        {
            var colliders = Engine.All<Collider2D>().ToList();
            var solids = colliders.Where(c => !c.isTrigger).ToList();
            foreach (var body in Engine.All<Rigidbody2D>())
            {
                // Every body falls at 9.81 with no gravityScale, drag or mass setting, all of
                // which Unity's Rigidbody2D offers.
                body.velocity.y -= 9.81f * Engine.Step;
                var own = body.GetComponent<Collider2D>();
                var solid = own != null && !own.isTrigger ? own : null;
                // A body stopped by a solid box gets no OnCollisionEnter2D or similar message,
                // unlike Unity; only trigger messages are sent.
                body.velocity.y = Move(body, solid, solids, 1, body.velocity.y);
                body.velocity.x = Move(body, solid, solids, 0, body.velocity.x);
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders.Where(c => c.rigidbody2D != null))
                foreach (var b in colliders.Where(b => b.gameObject != a.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b)))
                    now.Add((a, b));
            foreach (var (a, b) in now.Except(touching)) Message("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 != null && p.Item2 != null)) Message("OnTriggerExit2D", a, b);
            touching = now;
        }

        // Moves the body along one axis; a solid box in the way stops it against that box's side.
        static float Move(Rigidbody2D body, Collider2D own, List<Collider2D> solids, int axis, float speed)
        {
            var p = body.transform.position;
            p[axis] += speed * Engine.Step;
            body.transform.position = p;
            if (own == null) return speed;
            foreach (var wall in solids.Where(s => s != own && own.Overlaps(s)))
            {
                float reach = (own.size[axis] + wall.size[axis]) / 2;
                p[axis] = wall.Center[axis] + (speed > 0 ? -reach : reach) - own.offset[axis];
                body.transform.position = p;
                speed = 0;
            }
            return speed;
        }

        static void Message(string name, Collider2D a, Collider2D b)
        {
            foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, name, b);
            foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, name, a);
        }
    }
}

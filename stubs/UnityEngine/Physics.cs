// Stand-in for the Unity engine (see README.md): plain physics. Colliders are boxes along the
// world axes; triggers report enter and exit; the character controller stops at solid colliders;
// rigidbodies move by their velocity and fall.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every query reads the live colliders from Colliders(). Move shoves the controller out of
    /// solid boxes one axis at a time and sends OnControllerColliderHit once for each collider it
    /// met. Simulate moves non-kinematic rigidbodies, then compares the trigger pairs overlapping
    /// now with those kept in touching from the last call. Raycast keeps the nearest box it hits.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        [NonSerialized] bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }

        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 LocalSize => Vector3.one;

        internal Vector3 Min => Center - Half;
        internal Vector3 Max => Center + Half;
        internal Vector3 Center => transform.TransformPoint(LocalCenter);
        internal Vector3 Half
        {
            get
            {
                Vector3 s = transform.lossyScale, z = LocalSize;
                return new Vector3(Math.Abs(s.x * z.x), Math.Abs(s.y * z.y), Math.Abs(s.z * z.z)) / 2;
            }
        }

        internal bool Live => !destroyed && isEnabled && gameObject.activeInHierarchy;

        internal bool Overlaps(Collider o)
        {
            // Boxes that only touch, to within a little, don't overlap.
            const float e = 1e-4f;
            Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
            return a.x < d.x - e && c.x < b.x - e && a.y < d.y - e && c.y < b.y - e && a.z < d.z - e && c.z < b.z - e;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalSize => size;
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class ControllerColliderHit
    {
        public CharacterController controller;
        public Collider collider;
        public Vector3 moveDirection;
        public GameObject gameObject => collider.gameObject;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;
        public bool isGrounded;
        public Vector3 velocity;
        public CollisionFlags collisionFlags;
        internal override Vector3 LocalCenter => center;
        /// <summary>
        /// Unity's CharacterController is a capsule. Here it is a box radius*2 wide and deep and
        /// height tall, so its corners collide where a capsule would slip past.
        /// </summary>
        internal override Vector3 LocalSize => new Vector3(radius * 2, height, radius * 2);

        // Moves one axis at a time, stopping at the first solid collider in the way.
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            collisionFlags = CollisionFlags.None;
            var hits = new Dictionary<Collider, Vector3>();
            for (int axis = 0; axis < 3; axis++)
            {
                float step = Get(motion, axis);
                if (step == 0) continue;
                Vector3 p = transform.position;
                Set(ref p, axis, Get(p, axis) + step);
                transform.position = p;
                foreach (var o in Physics.Colliders().Where(c => !c.isTrigger && c != this && !c.transform.IsChildOf(transform)))
                {
                    if (!Overlaps(o)) continue;
                    // Back out to the face of the collider that was met.
                    float back = step > 0 ? Get(o.Min, axis) - Get(Max, axis) : Get(o.Max, axis) - Get(Min, axis);
                    p = transform.position;
                    Set(ref p, axis, Get(p, axis) + back);
                    transform.position = p;
                    collisionFlags |= axis == 1 ? (step < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
                    // The direction of the pass that met the collider: across for a side hit, up or down for the y pass.
                    if (!hits.ContainsKey(o)) hits[o] = axis == 1 ? (step < 0 ? Vector3.down : Vector3.up) : new Vector3(motion.x, 0, motion.z).normalized;
                }
            }
            isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            foreach (var h in hits)
                gameObject.Deliver("OnControllerColliderHit", new ControllerColliderHit { controller = this, collider = h.Key, moveDirection = h.Value });
            return collisionFlags;
        }

        internal static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        static void Set(ref Vector3 v, int axis, float f) { if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            touching.Clear();
        }

        internal static IEnumerable<Collider> Colliders() => Engine.objects.ToList().SelectMany(o => o.GetComponents<Collider>()).Where(c => c.Live);

        // Rigidbodies move, then triggers that began or ended overlapping are told.
        internal static void Simulate()
        {
            float dt = Time.deltaTime;
            foreach (var body in Engine.objects.ToList().Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                if (!body.isKinematic && body.useGravity) body.velocity += gravity * dt;
                // Unlike Unity, a rigidbody here never collides: it passes straight through solid
                // colliders and has no drag.
                if (!body.isKinematic) body.transform.position += body.velocity * dt;
            }
            var all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && Moving(a, b) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            // Only enter and exit are sent. Unity also sends OnTriggerStay each step and
            // OnCollision messages for solid contacts, and neither ever happens here.
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1.Live && pair.Item2.Live) Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static bool Moving(Collider a, Collider b) =>
            a is CharacterController || b is CharacterController || a.attachedRigidbody != null || b.attachedRigidbody != null;

        static void Tell((Collider a, Collider b) pair, string message)
        {
            pair.a.gameObject.Deliver(message, pair.b);
            if (pair.a.Live && pair.b.Live) pair.b.gameObject.Deliver(message, pair.a);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (var c in Colliders())
            {
                // The slab test along each axis.
                float near = 0, far = distance;
                Vector3 min = c.Min, max = c.Max;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = CharacterController.Get(ray.origin, axis), d = CharacterController.Get(ray.direction, axis);
                    float lo = CharacterController.Get(min, axis), hi = CharacterController.Get(max, axis);
                    if (Math.Abs(d) < 1e-6f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < hit.distance) hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
            }
            return hit.collider != null;
        }
    }
}

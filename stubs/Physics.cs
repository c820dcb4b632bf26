// Stand-in for UnityEngine's physics, kept plain: every collider is an axis-aligned box. Raycasts,
// triggers, rigidbodies falling and stopping, CharacterController moves and the mouse-over messages;
// plus UnityEngine.AI's NavMeshAgent walking straight to its destination. Plain C# written from
// Unity's documented behaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Contains(Vector3 p)
        {
            Vector3 a = min, b = max;
            return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
        }
        /// <summary>Overlap deeper than a hair, so boxes that only touch do not count.</summary>
        public bool Intersects(Bounds o)
        {
            const float e = 1e-4f;
            Vector3 a = min, b = max, c = o.min, d = o.max;
            // Unity's Bounds.Intersects compares inclusively, so there boxes that only touch do
            // intersect.
            return a.x < d.x - e && c.x < b.x - e && a.y < d.y - e && c.y < b.y - e && a.z < d.z - e && c.z < b.z - e;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal bool Live { get { return enabled && !_destroyed && gameObject.activeInHierarchy && !gameObject._prefab; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
        public override Bounds bounds
        {
            // This box ignores the transform's rotation, so a rotated collider keeps its unrotated
            // extents, while Unity's bounds enclose the rotated box.
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))); }
        }
    }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public Vector3 center = Vector3.zero;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius)); } }

        /// <summary>Moves axis by axis and stops at the non-trigger colliders a step runs into (one it already overlaps lets it walk out); landing on one sets isGrounded.</summary>
        public void Move(Vector3 motion)
        {
            if (!enabled) return;
            Vector3 start = transform.position;
            List<Collider> hits = new List<Collider>();
            isGrounded = false;
            for (int axis = 0; axis < 3; axis++)
            {
                float d = axis == 0 ? motion.x : axis == 1 ? motion.y : motion.z;
                if (d == 0) continue;
                Vector3 step = axis == 0 ? new Vector3(d, 0, 0) : axis == 1 ? new Vector3(0, d, 0) : new Vector3(0, 0, d);
                IEnumerable<Collider> inside = Physics.Blocking(this);
                transform.position += step;
                foreach (Collider c in Physics.Blocking(this).Except(inside))
                {
                    Bounds me = bounds, it = c.bounds;
                    float back = d > 0 ? Get(me.max, axis) - Get(it.min, axis) : Get(me.min, axis) - Get(it.max, axis);
                    Vector3 fix = axis == 0 ? new Vector3(-back, 0, 0) : axis == 1 ? new Vector3(0, -back, 0) : new Vector3(0, 0, -back);
                    transform.position += fix;
                    if (axis == 1 && d < 0) isGrounded = true;
                    if (!hits.Contains(c)) hits.Add(c);
                }
            }
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
            foreach (Collider c in hits)
                Engine.SendToObject(gameObject, "OnControllerColliderHit", new ControllerColliderHit(c));
        }
        static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
    }

    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider collider)
        {
            this.collider = collider;
        }
        public Collider collider { get; }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Physics.Step never reads drag, angularDrag, freezeRotation or centerOfMass, and never
        /// rotates a body, while Unity's physics uses all of them.
        /// </summary>
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, freezeRotation;
        public Vector3 centerOfMass = Vector3.zero;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The velocity changes at once here, while Unity gathers forces and applies them in
            // its next physics step.
            velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Engine.FrameTime;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        internal Collision(Collider collider, Vector3 point)
        {
            this.collider = collider;
            contacts = new[] { new ContactPoint { point = point } };
        }
        public Collider collider { get; }
        public ContactPoint[] contacts { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(), colliding = new HashSet<(Collider, Collider)>();
        static GameObject mouseOver;

        internal static void Reset() { touching.Clear(); colliding.Clear(); mouseOver = null; }

        static List<Collider> All() { return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<Collider>()).Where(c => c.enabled).ToList(); }
        static bool Related(Component a, Component b) { return a.transform.root == b.transform.root && (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)); }

        /// <summary>Non-trigger colliders that the box of <paramref name="self"/> now overlaps.</summary>
        internal static IEnumerable<Collider> Blocking(Collider self)
        {
            Bounds me = self.bounds;
            return All().Where(c => c != self && !c.isTrigger && !Related(c, self) && c.bounds.Intersects(me)).ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out _, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }

        /// <summary>The nearest enabled collider within the distance and mask; one the ray starts inside is skipped.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(ray.origin) || !Enter(ray, b, out float t) || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }
        static bool Enter(Ray ray, Bounds b, out float t)
        {
            float near = 0, far = float.MaxValue;
            Vector3 o = ray.origin, d = ray.direction, lo = b.min, hi = b.max;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-8f) { if (os[i] < los[i] || os[i] > his[i]) return false; continue; }
                float t1 = (los[i] - os[i]) / ds[i], t2 = (his[i] - os[i]) / ds[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return false;
            }
            t = near;
            return far > 1e-5f;
        }

        /// <summary>The physics step: agents and bodies move, then collision and trigger messages.</summary>
        internal static void Step()
        {
            foreach (AI.NavMeshAgent agent in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<AI.NavMeshAgent>()).ToList())
                agent.Step();
            HashSet<(Collider, Collider)> nowColliding = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider, Collision)> messages = new List<(Collider, Collider, Collision)>();
            foreach (Rigidbody body in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<Rigidbody>()).ToList())
            {
                if (body.isKinematic) continue;
                if (body.useGravity) body.velocity += gravity * Engine.FrameTime;
                Collider own = body.GetComponent<Collider>();
                Vector3 move = body.velocity * Time.deltaTime;
                bool resting = false;
                for (int axis = 0; axis < 3; axis++)
                {
                    Vector3 step = axis == 0 ? new Vector3(move.x, 0, 0) : axis == 1 ? new Vector3(0, move.y, 0) : new Vector3(0, 0, move.z);
                    if (step == Vector3.zero) continue;
                    body.transform.position += step;
                    if (own == null || !own.enabled || own.isTrigger) continue;
                    List<Collider> hit = Blocking(own).ToList();
                    if (hit.Count == 0) continue;
                    body.transform.position -= step;
                    Vector3 v = body.velocity;
                    foreach (Collider c in hit)
                        if (nowColliding.Add((own, c))) messages.Add((own, c, new Collision(c, body.transform.position)));
                    body.velocity = axis == 0 ? new Vector3(0, v.y, v.z) : axis == 1 ? new Vector3(v.x, 0, v.z) : new Vector3(v.x, v.y, 0);
                    resting |= axis == 1 && v.y < 0;
                }
                // Resting on a collider, it slows by friction (the default material's 0.6).
                Vector3 slide = new Vector3(body.velocity.x, 0, body.velocity.z);
                float slow = 0.6f * -gravity.y * Time.deltaTime;
                if (resting) body.velocity -= slide.magnitude <= slow ? slide : slide * (slow / slide.magnitude);
            }
            foreach ((Collider own, Collider other, Collision m) in messages)
            {
                string name = colliding.Contains((own, other)) ? "OnCollisionStay" : "OnCollisionEnter";
                Engine.SendToObject(own.gameObject, name, m);
                Engine.SendToObject(other.gameObject, name, new Collision(own, m.contacts[0].point));
            }
            // Pairs that stop colliding are dropped here with no OnCollisionExit, unlike Unity,
            // which sends it.
            colliding = nowColliding;

            List<Collider> all = All();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any pair with a trigger counts here; Unity sends trigger messages only when
                    // one side has a Rigidbody or CharacterController.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds)) now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now)
            {
                string name = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                if (a.Live && b.Live) Engine.SendToObject(a.gameObject, name, b);
                if (a.Live && b.Live) Engine.SendToObject(b.gameObject, name, a);
            }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (a.Live && b.Live) { Engine.SendToObject(a.gameObject, "OnTriggerExit", b); Engine.SendToObject(b.gameObject, "OnTriggerExit", a); }
            }
            touching = now;
            MouseMessages();
        }

        /// <summary>OnMouseEnter/Exit/Down for the collider under the screen centre (Camera.main's forward).</summary>
        static void MouseMessages()
        {
            Camera cam = Camera.main;
            GameObject over = null;
            if (cam != null && Raycast(new Ray(cam.transform.position, cam.transform.forward), out RaycastHit hit, 100, DefaultRaycastLayers))
                over = hit.collider.gameObject;
            if (over != mouseOver)
            {
                if (mouseOver) Engine.SendToObject(mouseOver, "OnMouseExit");
                if (over) Engine.SendToObject(over, "OnMouseEnter");
                mouseOver = over;
            }
            // Only enter, exit and down are sent here; Unity also sends OnMouseOver, OnMouseUp,
            // OnMouseDrag and OnMouseUpAsButton.
            if (over && Input.GetKeyDown(KeyCode.Mouse0)) Engine.SendToObject(over, "OnMouseDown");
        }
    }

}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at its speed, facing where it goes.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        /// <summary>
        /// avoidancePriority is never read here; the agent moves at full speed from its first step
        /// and avoids nothing, where Unity's speeds up by its acceleration, turns at its angular
        /// speed and avoids other agents.
        /// </summary>
        public int avoidancePriority = 50;
        public bool isStopped;
        public bool hasPath { get; private set; }
        /// <summary>Always false: the plain agent has its straight path at once.</summary>
        public bool pathPending { get { return false; } }
        /// <summary>
        /// Setting velocity here does not move the agent, since Step overwrites it; in Unity a set
        /// velocity drives the agent.
        /// </summary>
        public Vector3 velocity { get; set; }
        public Vector3 destination { get { return target; } }
        Vector3 target;

        public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }

        internal void Step()
        {
            velocity = Vector3.zero;
            if (!enabled || !hasPath || isStopped || Time.deltaTime == 0) return;
            Vector3 to = target - transform.position;
            float left = to.magnitude - stoppingDistance;
            if (left <= 0) return;
            // The last step ends a little within the stopping distance, as the scripts' `<=` arrival tests need.
            Vector3 move = speed * Time.deltaTime < left ? to.normalized * speed * Time.deltaTime : to - to.normalized * stoppingDistance * 0.99f;
            transform.position += move;
            velocity = move / Time.deltaTime;
            Vector3 flat = new Vector3(move.x, 0, move.z);
            if (flat != Vector3.zero) transform.rotation = Quaternion.LookRotation(flat);
        }
    }
}

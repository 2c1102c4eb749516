// Stands in for the Unity engine (not Unity itself): plain physics, no physics engine. Colliders are
// boxes from their transforms; bodies move by their velocity, fall with gravity and land on solid tops.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        bool mIsKinematic;

        /// <summary>A kinematic body is not moved by its velocity, which it loses.</summary>
        public bool isKinematic
        {
            get => mIsKinematic;
            set
            {
                mIsKinematic = value;
                if (value) velocity = angularVelocity = Vector3.zero;
            }
        }

        public void MovePosition(Vector3 position) => transform.position = position;

        /// <summary>
        /// The whole explosionForce is added to velocity at once, with no falloff, mass or time
        /// step; in Unity the force weakens with distance, and a radius of 0 applies it at any
        /// range.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            if (away.magnitude <= explosionRadius) velocity += away.normalized * explosionForce;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 Min => transform.position - Half;
        internal Vector3 Max => transform.position + Half;
        Vector3 Half => new Vector3(System.Math.Abs(transform.localScale.x), System.Math.Abs(transform.localScale.y), System.Math.Abs(transform.localScale.z)) / 2;

        internal bool Overlaps(Collider other) =>
            Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y && Min.z < other.Max.z && other.Min.z < Max.z;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(int, int)> sIgnored = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> sTouching = new HashSet<(Collider, Collider)>();
        static GameObject sDragged;
        const float ContactOffset = 1e-3f;

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) sIgnored.Add((layer1, layer2));
            else sIgnored.Remove((layer1, layer2));
        }

        static bool Ignored(Collider a, Collider b) =>
            sIgnored.Contains((a.gameObject.layer, b.gameObject.layer)) || sIgnored.Contains((b.gameObject.layer, a.gameObject.layer));

        static List<Collider> Colliders() => Host.Objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();

        /// <summary>The nearest collider along the ray, leaving out one the ray starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            // Every collider is tested, whatever its layer, unlike Unity's default layer mask,
            // which leaves out the Ignore Raycast layer.
            foreach (Collider c in Colliders())
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (System.Math.Abs(d[i]) < 1e-6f)
                    {
                        if (origin[i] < c.Min[i] || origin[i] > c.Max[i]) enter = float.PositiveInfinity;
                        continue;
                    }
                    float a = (c.Min[i] - origin[i]) / d[i], b = (c.Max[i] - origin[i]) / d[i];
                    enter = System.Math.Max(enter, System.Math.Min(a, b));
                    exit = System.Math.Min(exit, System.Math.Max(a, b));
                }
                if (enter >= 0 && enter <= exit && enter <= nearest + ContactOffset)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = c, point = origin + d * enter };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c =>
        {
            var closest = new Vector3(System.Math.Clamp(position.x, c.Min.x, c.Max.x), System.Math.Clamp(position.y, c.Min.y, c.Max.y), System.Math.Clamp(position.z, c.Min.z, c.Max.z));
            return Vector3.Distance(closest, position) <= radius;
        }).ToArray();

        /// <summary>Moves the bodies, lands a falling one on a solid top, then sends OnTriggerEnter to new overlaps.</summary>
        internal static void Step(float deltaTime)
        {
            List<Collider> colliders = Colliders();
            foreach (Rigidbody body in Host.Objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic))
            {
                Collider own = body.GetComponent<Collider>();
                float bottomBefore = own != null ? own.Min.y : 0;
                body.transform.position += body.velocity * deltaTime;
                Collider ground = own == null || body.velocity.y >= 0 ? null :
                    colliders.FirstOrDefault(c => c != own && !c.isTrigger && !Ignored(own, c) && c.Overlaps(own) && bottomBefore >= c.Max.y - ContactOffset);
                if (ground != null)
                {
                    body.transform.position += Vector3.up * (ground.Max.y - own.Min.y);
                    body.velocity = Vector3.zero;
                }
                // After the contact, so that a body resting on a surface still shows a small fall.
                if (body.useGravity) body.velocity += gravity * deltaTime;
            }
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Trigger pairs need no Rigidbody here, and only OnTriggerEnter is sent; Unity
                    // needs a Rigidbody on one of the two and also sends OnTriggerStay and
                    // OnTriggerExit.
                    if (!(a.isTrigger || b.isTrigger) || Ignored(a, b) || !a.Overlaps(b)) continue;
                    touching.Add((a, b));
                    if (sTouching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
            sTouching = touching;
        }

        /// <summary>OnMouseDown on the nearest collider under the mouse, then OnMouseDrag while the button is held.</summary>
        internal static void MouseMessages()
        {
            // Only OnMouseDown and OnMouseDrag are sent in this stub; Unity also sends OnMouseUp,
            // OnMouseEnter, OnMouseOver and OnMouseExit.
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                sDragged = Colliders().Where(c => point.x >= c.Min.x && point.x <= c.Max.x && point.y >= c.Min.y && point.y <= c.Max.y)
                    .OrderBy(c => c.Min.z).FirstOrDefault()?.gameObject;
                sDragged?.SendMessage("OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && sDragged)
                sDragged.SendMessage("OnMouseDrag");
        }
    }
}

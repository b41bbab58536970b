// Stand-in for the Unity engine, not the engine: axis-aligned box colliders, rays, gravity and
// trigger entry. No collision is solved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Centred on its transform's position.
    public class BoxCollider : Collider
    {
        public Vector3 size;

        internal float[] Corner(float sign)
        {
            Vector3 p = transform.position;
            return new[] { p.x + sign * size.x / 2, p.y + sign * size.y / 2, p.z + sign * size.z / 2 };
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        internal Vector3 velocity;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // The nearest box that the ray meets within maxDistance, triggers included; a box that the
        // origin is inside is not met.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                float[] lo = box.Corner(-1), hi = box.Corner(1);
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= o[i] >= lo[i] && o[i] <= hi[i];
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
                        continue;
                    }
                    // t is measured in multiples of the direction's length because the direction
                    // is not normalised. maxDistance and hitInfo.distance therefore match Unity's
                    // world units only for a unit-length direction.
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider != null;
        }

        // Once a frame: gravity for each body that uses it, then OnTriggerEnter on both objects when
        // a body's box starts to overlap a trigger's.
        internal static void Step()
        {
            BoxCollider[] triggers = Object.FindObjectsOfType<BoxCollider>().Where(b => b.isTrigger).ToArray();
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                    body.transform.position += body.velocity * Time.deltaTime;
                }
                BoxCollider own = body.GetComponent<BoxCollider>();
                foreach (BoxCollider trigger in triggers.Where(t => t.gameObject != body.gameObject))
                {
                    if (body.gameObject.destroyed || !Overlap(own, trigger)) touching.Remove((own, trigger));
                    else if (touching.Add((own, trigger)))
                    {
                        Host.Send(body.gameObject, "OnTriggerEnter", trigger);
                        Host.Send(trigger.gameObject, "OnTriggerEnter", own);
                    }
                }
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            float[] aLo = a.Corner(-1), aHi = a.Corner(1), bLo = b.Corner(-1), bHi = b.Corner(1);
            return Enumerable.Range(0, 3).All(i => aLo[i] < bHi[i] && bLo[i] < aHi[i]);
        }
    }
}

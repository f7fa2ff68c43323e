// Stands in for the Unity engine: collider boxes, the character controller on the ground at y = 0, and raycasts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3 (1, 1, 1);     // a box of this size centred on the transform

        internal bool overlaps (Collider other) {
            Vector3 d = transform.position - other.transform.position;
            return Enumerable.Range (0, 3).All (i => Math.Abs (d[i]) * 2 < size[i] + other.size[i]);
        }

        // How far along the ray it enters this box, or null when it misses it or starts inside it
        internal float? entry (Vector3 origin, Vector3 direction) {
            Vector3 from = origin - transform.position;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++) {
                if (direction[i] == 0) {
                    if (Math.Abs (from[i]) * 2 > size[i]) return null;
                }
                else {
                    float a = (-size[i] / 2 - from[i]) / direction[i], b = (size[i] / 2 - from[i]) / direction[i];
                    near = Math.Max (near, Math.Min (a, b));
                    far = Math.Min (far, Math.Max (a, b));
                }
            }
            return near >= 0 && near <= far ? near : null;
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // There are no walls; the ground is y = 0
        public void Move (Vector3 motion) {
            // Unlike Unity's, this Move passes through every collider and stops only at the
            // ground.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public enum QueryTriggerInteraction { Ignore }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            return cast (origin, direction, maxDistance, ~4, out hitInfo);
        }

        public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) {
            return cast (origin, direction, maxDistance, layerMask, out _);
        }

        // The nearest box of an active, non-trigger collider whose layer is in the mask, entered within maxDistance
        static bool cast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit) {
            direction.Normalize ();
            float nearest = maxDistance;
            bool found = false;
            foreach (Collider c in GameObject.every<Collider> ().Where (c => !c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0)) {
                float? d = c.entry (origin, direction);
                if (d <= nearest) {
                    nearest = d.Value;
                    found = true;
                }
            }
            hit = new RaycastHit { point = origin + direction * nearest };
            return found;
        }
    }
}

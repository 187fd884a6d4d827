/*
 * Picks random points: a vector drawn per component between two bounds, or a world-space point
 * inside a 3D or 2D box, sphere or circle collider. A null collider always yields Vector3.zero.
 */
using UnityEngine;

namespace PelreLia
{

    public static class RandomUtils
    {

        // Vector2

        public static Vector2 GetRandomVector2(Vector2 min, Vector2 max)
        {
            // Each component is drawn independently, so the result is uniform over the
            // axis-aligned box spanned by min and max.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            return new Vector2(x, y);
        }

        // Vector3

        public static Vector3 GetRandomVector3(Vector3 min, Vector3 max)
        {
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Box.
        /// </summary>
        public static Vector3 GetRandomPointInCollider(BoxCollider bc)
        {
            if (bc == null) return Vector3.zero;

            Transform trans = bc.gameObject.GetComponent<Transform>();
            // Offsets are drawn in the collider's local space around its center, and
            // TransformPoint then applies the object's position, rotation and scale; e.g. size
            // (2,4,6) gives offsets within ±1, ±2 and ±3 before scaling.
            Vector3 half = bc.size / 2;
            float dx = Random.Range(-half.x, half.x);
            float dy = Random.Range(-half.y, half.y);
            float dz = Random.Range(-half.z, half.z);
            return trans.TransformPoint(bc.center.x + dx, bc.center.y + dy, bc.center.z + dz);
        }

        /// <summary>
        /// Sphere.
        /// </summary>
        public static Vector3 GetRandomPointInCollider(SphereCollider sc)
        {
            if (sc == null) return Vector3.zero;

            Transform trans = sc.gameObject.GetComponent<Transform>();
            Vector3 wp = trans.TransformPoint(sc.center);
            // The sphere uses the largest absolute lossy scale axis, so radius 0.5 with lossyScale
            // (2,1,1) gives a world ball of radius 1; the offset is added in world space, so
            // rotation has no effect.
            float scale = Mathf.Max(Mathf.Max(Mathf.Abs(trans.lossyScale.x), Mathf.Abs(trans.lossyScale.y)), Mathf.Abs(trans.lossyScale.z));
            Vector3 p = (Random.insideUnitSphere * sc.radius) * scale;
            return wp + p;
        }

        /// <summary>
        /// Box 2D.
        /// </summary>
        public static Vector3 GetRandomPointInCollider2D(BoxCollider2D bc)
        {
            if (bc == null) return Vector3.zero;

            Transform trans = bc.gameObject.GetComponent<Transform>();
            Vector3 half = bc.size / 2;
            float dx = Random.Range(-half.x, half.x);
            float dy = Random.Range(-half.y, half.y);
            return trans.TransformPoint(bc.offset.x + dx, bc.offset.y + dy, 0.0f);
        }

        /// <summary>
        /// Circle 2D.
        /// </summary>
        public static Vector3 GetRandomPointInCollider2D(CircleCollider2D cc)
        {
            if (cc == null) return Vector3.zero;

            Transform trans = cc.gameObject.GetComponent<Transform>();
            // The cast to Vector2 drops the world z of the center, so the returned point always
            // has z = 0.
            Vector2 wp = (Vector2)trans.TransformPoint(cc.offset.x, cc.offset.y, 0.0f);
            float scale = Mathf.Max(Mathf.Abs(trans.lossyScale.x), Mathf.Abs(trans.lossyScale.y));
            Vector2 p = (Random.insideUnitCircle * cc.radius) * scale;
            return (Vector3)(wp + p);
        }

    }

}

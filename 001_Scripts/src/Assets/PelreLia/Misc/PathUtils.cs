using UnityEngine;

namespace PelreLia
{

    public static class PathUtils
    {

        /// <summary>
        /// The curve runs from p2 at t = 0 to p3 at t = 1, and p1 and p4 only shape it. At t = 0.5
        /// the weights are -0.0625, 0.5625, 0.5625 and -0.0625, which sum to 1.
        /// </summary>
        public static Vector3 GetCatmullRomSplinePoint(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t)
        {
            // https://en.wikipedia.org/wiki/Centripetal_Catmull%E2%80%93Rom_spline

            // Unified Catmull-Rom polynomial
            float r = ((-t + 2.0f) * t - 1.0f) * t * 0.5f;
            float s = ((3.0f * t - 5f) * t * t + 2.0f) * 0.5f;
            float u = ((-3.0f * t + 4.0f) * t + 1.0f) * t * 0.5f;
            float v = (t - 1.0f) * t * t * 0.5f;
            return p1 * r + p2 * s + p3 * u + p4 * v;
        }


        /**
         * Get position of path at time.
         * 
         * @param path The path
         * @param time The elapsed time, in seconds
         * @param duration The duration of the tween, in seconds
         * @param direction The direction of the motion (forward, reverse or pendulum)
         * @return Returns the corresponding point of the path.
         */
        public static Vector3 GetPositionAtTime(Path path, float time, float duration, MotionDirection direction = MotionDirection.Forward)
        {
            // A non-positive duration counts as 1, so time is then read directly as the 0 to 1
            // fraction of the path.
            float deltaTime = duration > 0.0f ? duration : 1.0f;
            // Any direction other than Forward, pendulum included, is mirrored as 1 - t.
            float t = time / deltaTime;
            // Apply reverse?
            t = (direction == MotionDirection.Forward) ? t : 1.0f - t;

            Segment segment = path.GetSegmentAt(t);
            // Turns the whole-path fraction into a local fraction within the segment. For example,
            // path length 10 and a segment at offset 4 with length 2 give t = 0.5 → (5 - 4) / 2 =
            // 0.5.
            float segmentT = (t * path.length - segment.offset) / segment.length;
            return segment.GetPosition(segmentT);
        }

        /**
         * Get position of path at distance from start.
         * 
         * @param path The path
         * @param distance The travelled distance, in metres
         * @param direction The direction of the motion (forward, reverse or pendulum)
         * @return Returns the corresponding point of the path.
         */
        public static UnityEngine.Vector3 GetPositionAtDistance(Path path, float distance, MotionDirection direction = MotionDirection.Forward)
        {
            // The distance is normalised by total length, so 3 m on a 12 m path gives t = 0.25.
            float t = distance / path.length;
            // Apply reverse?
            t = (direction == MotionDirection.Forward) ? t : 1.0f - t;

            Segment segment = path.GetSegmentAt(t);
            float segmentT = (t * path.length - segment.offset) / segment.length;
            return segment.GetPosition(segmentT);
        }
    }

}

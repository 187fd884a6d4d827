/*
 * A straight piece of a path between two poses: offset is where it starts along the whole path,
 * length the straight distance between its end positions, and limit where it ends. Position and
 * scale are lerped and rotation slerped by a local t, which Unity clamps to 0–1.
 */
using UnityEngine;
namespace PelreLia
{

    public sealed class Segment
    {

        // Public properties

        public Vector3 startPosition { get; private set; }
        public Vector3 endPosition { get; private set; }
        public Quaternion startRotation { get; private set; }
        public Quaternion endRotation { get; private set; }
        public Vector3 startScale { get; private set; }
        public Vector3 endScale { get; private set; }
        public float length { get; private set; }
        public float offset { get; private set; }
        public float limit { get; private set; }

        // Constructor

        public Segment(Vector3 startPosition, Vector3 endPosition, Quaternion startRotation, Quaternion endRotation, Vector3 startScale, Vector3 endScale, float offset)
        {
            this.startPosition = startPosition;
            this.endPosition = endPosition;
            this.startRotation = startRotation;
            this.endRotation = endRotation;
            this.startScale = startScale;
            this.endScale = endScale;
            this.offset = offset;
            this.length = Vector3.Distance(startPosition, endPosition);
            // E.g. offset 3 with positions (0,0,0) and (0,4,0) gives length 4 and limit 7.
            this.limit = offset + length;
        }

        public Vector3 GetPosition(float t) { return Vector3.Lerp(startPosition, endPosition, t); }
        public Quaternion GetRotation(float t) { return Quaternion.Slerp(startRotation, endRotation, t); }
        public Vector3 GetScale(float t) { return Vector3.Lerp(startScale, endScale, t); }

    }

}

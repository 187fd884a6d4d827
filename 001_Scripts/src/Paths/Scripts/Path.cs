using System;
using System.Collections.Generic;
using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Visual representation of a path or trajectory.
	/// </summary>
	[AddComponentMenu ("")]
	[Help ("en", "Visual representation of a path or trajectory.", null)]
	[Help ("es", "Representación visual de una ruta o trayectoria.", null)]
	public sealed class Path : List, IDrawable {
        #region Private Fields
        [SerializeField]
        private PathType _pathType;
        /// <summary>
        /// Segments per spline section. Must be at least 1, since each section writes its last
        /// segment at index _subdivisions - 1.
        /// </summary>
        [SerializeField]
        private int _subdivisions = 10;
        [SerializeField]
        private bool _closed;
        [SerializeField]
        private Color _color = Color.yellow;
        [SerializeField]
        private bool _showLabels = true;
        [SerializeField]
        private bool _settingsFoldout = true;
        [SerializeField]
        private bool _pointsFoldout = true;
        /// <summary>
        /// Multiplying by this keeps RGB unchanged and scales alpha by 0.3.
        /// </summary>
        private static Color _dimmer = new Color(1, 1, 1, 0.3f);
        private static float _pointRadius = 0.075f;
        /// <summary>
        /// 0.075 * 2.5 = 0.1875.
        /// </summary>
        private static float _crosshairsRadius = _pointRadius * 2.5f;
        private Segment[] _segments = new Segment[0];
        /// <summary>
        /// _snapshots records the transforms at the last rebuild. They are only compared outside
        /// play mode.
        /// </summary>
        private float _length; private TransformSnapshot[] _snapshots;
        private bool _needsUpdate;
        /// <summary>
        /// Reused buffer for filtering, cleared on each rebuild instead of being reallocated.
        /// </summary>
        private List<Transform> _transformList =
            new List<Transform> ();
        /// <summary>
        /// Used to cache all the valid transforms that defines this path.
        /// </summary>
        private Transform[] _transforms;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the way in which points will be connected.
        /// </summary>
        public PathType pathType
        {
            get { return _pathType; }
            set { _pathType = value; }
        }
        /// <summary>
        /// Number of subdivisions to apply only if the PathType is set to Spline.
        /// </summary>
        public int subdivisions
        {
            get { return _subdivisions; }
            set { _subdivisions = value; }
        }
        /// <summary>
        /// If true the path will close by joining the last point with the first.
        /// </summary>
        public bool closed
        {
            get { return _closed; }
            set { _closed = value; }
        }
        /// <summary>
        /// The color of the path as displayed in the editor.
        /// </summary>
        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }
        #endregion

        #region System
        protected override void OnLoad () {
			proxy = null;
		}
		#endregion

		#region List Overrides
		public override System.Type GetDefaultType () {
			return typeof(Transform);
		}
		#endregion

		#region IDrawable Implementation
		public void DrawGizmos (bool selected) {
			// Unselected paths keep their hue but draw at 30% of the alpha.
			Color color = (selected) ? _color : _color * _dimmer;
			Draw (color, selected);
		}
		#endregion

		#region Draw Method
		private void Draw (Color color, bool hightlightSelected) {
            // A fully transparent color skips all drawing, markers included.
            if (color.a == 0)
            {
                return;
            }
            // Draw lines
            Gizmos.color = color;
            // Reading segments may rebuild the path first.
            for (int i = 0; i < segments.Length; i++)
            {
                Segment segment = segments[i];
                Gizmos.DrawLine(segment.startPosition, segment.endPosition);
            }
            // Draw markers
            DrawPointMarkers(color, hightlightSelected, color);
        }
        /// <summary>
        /// Draws small indicators that represent the position of each point
        /// that defines the path.
        /// </summary>
        /// <param name="color">The general color to draw the indicators.</param>
        /// <param name="hightlightSelected">Indicates if the method will hightligh-
        /// the seleted points with a defined color.</param>
        /// <param name="selColor">The color to use for the selected points.</param>
        private void DrawPointMarkers(Color color, bool hightlightSelected,
            Color selColor)
        {
            // Walks only non-null list entries; i is the raw list index.
            for (int i = IndexOfNextNonNullObjectFrom(0); i >= 0;
                i = IndexOfNextNonNullObjectFrom(i + 1))
            {
                Transform point = GetObjectAt(i) as Transform;
                // An entry that is not a Transform is skipped.
                if (point != null)
                {
                    bool isSelected = HierarchyUtils.SelectionContains(
                        point.gameObject);
                    // Draw a sphere that delimits the region of the point.
                    Gizmos.color = (hightlightSelected & isSelected) ? selColor : color;
                    GizmosUtils.DrawSelectableAreaForPointAt(point.position,
                        _pointRadius);
                    // Draw the arrow handle
                    GizmosUtils.Draw3DCrossHairs(point.position, _crosshairsRadius);
                    // Without highlighting, every point gets an arrow. With highlighting, only
                    // selected points do.
                    if (hightlightSelected == false || isSelected)
                    {
                        GizmosUtils.SetHandlesColor(Color.magenta);
                        float handActualSize = GizmosUtils.GetHandleSize(point.position);
                        GizmosUtils.DrawArrowCap(0, point.position, point.rotation,
                            handActualSize);
                    }
                }
            }
        }
		#endregion

		#region Public Properties
		/// <summary>
		/// Rebuilt lazily on read whenever NeedsUpdate reports a change.
		/// </summary>
		public Segment[] segments {
			get {
				if (NeedsUpdate ()) { Recalculate (); }
				return _segments;
			}
		}
		public float length {
			get {
				if (NeedsUpdate ()) { Recalculate (); }
				return _length;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Rebuilds on the dirty flag, when entries exist but no segments were built, or in the
		/// editor when any tracked transform changed. While playing, moved transforms are only
		/// picked up through SetDirty.
		/// </summary>
		private bool NeedsUpdate () {
            bool result = _needsUpdate;
			// With a single usable point no segment is ever built, so this stays true and every
			// read rebuilds.
			result |= (Count > 0 && _segments.Length == 0);
			result |= (!Application.isPlaying && AnySnapshotDiffers ());
			return result;
		}

		private void Recalculate () {
            // Must run first, because both segment builders and CreateSnapshots read _transforms.
            FilterNonNullTransforms();
            // Only Spline and Linear rebuild _segments; any other value keeps the previous array.
            switch (_pathType) {
                case PathType.Spline:
                    CalcSplineSegments();
                    break;
                case PathType.Linear:
                    CalcLinearSegments();
                    break;
            }

            // Summed only after the segments for the current type exist.
            CalcTotalLength();
            if (!Application.isPlaying)
            {
                // Snapshots are taken after the rebuild so they match the state just used.
                CreateSnapshots();
            }

            _needsUpdate = false;
        }
        /// <summary>
        /// Filter all existing transforms from the  parent <see cref="List"/>
        /// modifying theof the path element and putting the existing transforms into
        /// a custom private array.
        /// </summary>
        private void FilterNonNullTransforms()
        {
            _transformList.Clear();
            for (int i = IndexOfNextNonNullObjectFrom(0); i >= 0;
                i = IndexOfNextNonNullObjectFrom(i + 1))
            {
                // Order follows the list, with null entries dropped.
                _transformList.Add(GetObjectAt(i) as Transform);
            }
            _transforms = _transformList.ToArray();
        }

        private void CreateSnapshots()
        {
            _snapshots = new TransformSnapshot[_transforms.Length];
            for (int i = 0; i < _snapshots.Length; i++)
            {
                _snapshots[i] = new TransformSnapshot(_transforms[i]);
            }
        }

        private bool AnySnapshotDiffers()
        {
            // With no snapshots yet there is nothing to compare, so no change is reported.
            if (_snapshots == null) { return false; }
            for (int i = 0; i < _snapshots.Length; i++)
            {
                if (_snapshots[i].Differs()) { return true; }
            }
            return false;
        }

        private int GetSegmentCount()
        {
            int length = _transforms.Length;
            // Four points give 3 segments when open and 4 when closed. Two points always give 1,
            // closed or not. Fewer than two give 0.
            if (length >= 3)
            {
                return (_closed) ? length : length - 1;
            } else if (length > 1) { return length - 1; }
            return 0;
        }

        private void CalcSplineSegments()
        {
            // Every section yields _subdivisions segments: 4 closed points with 10 subdivisions
            // give 40.
            int segmentCount = GetSegmentCount() * _subdivisions;
            _segments = new Segment[segmentCount];
            int transformsCount = _transforms.Length;
            float offset = 0;
            if (transformsCount == 2)
            {
                // With two points the endpoints double as the outer control points, and _closed is
                // ignored.
                CalcSplineSection(0, offset, 0, 0, 1, 1);
            } else if (transformsCount > 2)
            {
                int section = 0;
                // The first section is calculated manually as each first control
                // point is another one that the next one points to.
                if (!_closed)
                {
                    // An open start repeats point 0 as the control point before it.
                    offset += CalcSplineSection(section++, offset, 0, 0, 1, 2);
                } else
                {
                    // A closed start uses the last point as the control point before point 0.
                    offset +=
                        CalcSplineSection(section++, offset, transformsCount - 1, 0, 1, 2);
                }
                // Calculate all intermidiate sections.
                for (int p = 1; p < transformsCount - 2; p++)
                {
                    // Middle sections run from p = 1 to n - 3; for example, 5 points give sections
                    // 1 and 2.
                    offset += CalcSplineSection(section++, offset, p - 1, p, p + 1,
                        p + 2);
                }
                // The last section is calculated manually as each last control
                // point is calculated using the first one.
                if (!_closed)
                {
                    // An open end repeats the last point as the trailing control point. Its length
                    // is not added to offset since no section follows.
                    CalcSplineSection(section, offset, transformsCount - 3,
                        transformsCount - 2, transformsCount - 1, transformsCount - 1);
                } else
                {
                    // A closed path needs two more sections, n-2 to n-1 and then n-1 back to 0,
                    // with the control points wrapping around.
                    offset += CalcSplineSection(section++, offset, transformsCount - 3,
                        transformsCount - 2, transformsCount - 1, 0);
                    CalcSplineSection(section, offset, transformsCount - 2,
                        transformsCount - 1, 0, 1);
                }
            }
        }
        /// <summary>
        /// Calculate all segments using Catmull-Rom interpolation defined by
        /// a previous, a starting, an end, and a subsequent control points.
        /// </summary>
        /// <param name="section">The first segment that defines this section
        /// before all subdivisions.</param>
        /// <param name="offset">The length of the path before this section.</param>
        /// <param name="pi1">Index for the first control point in _transforms.</param>
        /// <param name="pi2">Index for the second control point in _transforms.</param>
        /// <param name="pi3">Index for the third control point in _transforms.</param>
        /// <param name="pi4">Index for the fourth control point in _transforms.</param>
        /// <returns>Returns the complete length of this section.</returns>
        private float CalcSplineSection(int section, float offset, int pi1, int pi2,
            int pi3, int pi4)
        {
            // Points or Control points.
            Vector3 p1 = _transforms[pi1].position;
            Vector3 p2 = _transforms[pi2].position;
            Quaternion r2 = _transforms[pi2].rotation;
            Vector3 s2 = _transforms[pi2].localScale;
            Vector3 p3 = _transforms[pi3].position;
            Quaternion r3 = _transforms[pi3].rotation;
            Vector3 s3 = _transforms[pi3].localScale;
            Vector3 p4 = _transforms[pi4].position;
            // Calculator variables.
            float startOffset = offset;
            float t = 0;
            // Requires _subdivisions >= 1; 0 would divide by zero and write outside the array.
            float step = 1.0f / _subdivisions;
            // Section k fills slots k * _subdivisions through k * _subdivisions + _subdivisions -
            // 1; for example, section 2 with 10 subdivisions uses 20 to 29.
            int startSegment = section * _subdivisions;
            // Calculation for the first segment
            Vector3 previousPoint = p2;
            Quaternion previousRot = r2;
            Vector3 previousScale = s2;
            // Calculate all segments for the subdivisions.
            for (int i = 0; i < _subdivisions - 1; i++)
            {
                // Only _subdivisions - 1 interior points are sampled; with 10 subdivisions t runs
                // from 0.1 to 0.9.
                t += step;
                // Point
                Vector3 nextPoint = PathUtils.GetCatmullRomSplinePoint(p1, p2, p3, p4, t);
                // Rotation
                Quaternion nextRotation = Quaternion.Slerp(r2, r3, t);
                // Scale
                Vector3 nextScale = Vector3.Lerp(s2, s3, t);
                // Build the segment and calculate the offset.
                _segments[startSegment + i] = new Segment(previousPoint, nextPoint,
                    previousRot, nextRotation,
                    previousScale, nextScale,
                    offset);
                // offset is the path distance at the start of each segment.
                offset += _segments[startSegment + i].length;
                // Pass in the current values to be used as previous in the next iteration.
                previousPoint = nextPoint;
                previousRot = nextRotation;
                previousScale = nextScale;
            }
            // The final segment ends exactly on p3, r3 and s3 instead of a sampled t of 1, so
            // float drift in t cannot leave a gap before the next section.
            _segments[startSegment + _subdivisions - 1] = new Segment(previousPoint, p3,
                                                                previousRot, r3,
                                                                previousScale, s3,
                                                                offset);
            offset += _segments[startSegment + _subdivisions - 1].length;
            // Returns this section's length only; callers add it to their running offset.
            return offset - startOffset;
        }

        private void CalcLinearSegments()
        {
            int segmentCount = GetSegmentCount();
            _segments = new Segment[segmentCount];
            // Also covers two points marked closed, which still give one segment.
            if (segmentCount == 1)
            {
                Transform start = _transforms[0];
                Transform end = _transforms[1];
                _segments[0] = new Segment(start.position, end.position,
                    start.rotation, end.rotation, start.localScale, end.localScale, 0f);
            } else if (segmentCount > 1)
            {
                int segment = 0;
                int length = _transforms.Length - 1;
                float offset = 0;
                for (int i = 0; i < length; i++)
                {
                    Transform t1 = _transforms[i];
                    Transform t2 = _transforms[i + 1];
                    _segments[segment] = new Segment(t1.position, t2.position,
                        t1.rotation, t2.rotation, t1.localScale, t2.localScale, offset);
                    offset += _segments[segment++].length;
                }
                // The closing segment joins the last point back to the first. Its length is
                // counted by CalcTotalLength, not added to offset here.
                if (_closed)
                {
                    Transform t1 = _transforms[length];
                    Transform t2 = _transforms[0];
                    _segments[segment] = new Segment(t1.position, t2.position,
                            t1.rotation, t2.rotation, t1.localScale, t2.localScale,
                            offset);
                }
            }
        }

        private void CalcTotalLength()
        {
            _length = 0;
            for (int i = 0; i < _segments.Length; i++)
            {
                _length += _segments[i].length;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// index is a raw list index, nulls included, not a position among the filtered points.
        /// Yields null for a null or non-Transform entry.
        /// </summary>
        public Transform GetTransformAt (int index) {
			return GetObjectAt (index) as Transform;
		}

		public Segment GetSegmentAt (float t) {
			// t is clamped to 0..1 and then scaled: a length of 10 and t of 0.25 give 2.5.
			float pathLength = length * Mathf.Clamp01 (t);
			if (NeedsUpdate ()) {
				Recalculate ();
			}
			for (int i = 0; i < segments.Length; i++) {
				Segment segment = _segments [i];
				// Returns the first segment whose limit reaches the distance; null when there are
				// no segments.
				if (pathLength <= segment.limit) {
					return segment;
				}
			}
			return null;
		}

		/// <summary>
		/// Forces a rebuild on the next read. In play mode this is the only trigger besides an
		/// empty segment array.
		/// </summary>
		public void SetDirty () {
			_needsUpdate = true;
		}

		public void AddPoint (Transform t) {
			AddValue (t);
		}
		#endregion

		#region HierarchyElement Implementation
		public override string GetTypeForSelectors () {
			// For example "Spline Path" or "Linear Path".
			return pathType.ToString () + " Path";
		}
		#endregion
	}
}

/*
 * Computes a position on a Path in one of three ways and writes it to the output Variable. Each
 * input is a serialized field paired with a Variable, and each public property reads that Variable
 * with the field as the fallback argument, so values are resolved anew on every access. OnExecute
 * needs both an output and a resolved path, then switches on _reference. Point reads a waypoint
 * transform, while Distance and Time delegate to PathUtils and pass the direction as well. Only
 * the properties the chosen case needs are read.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    [Help("es", "Obtiene una posición del componente Path especificado.")]
    [AddComponentMenu("")]
    [Help("en", "Gets a position in the specified Path component.")]
    public sealed class GetPositionInPath : Function
    {
        [SerializeField]
        private GetPositionInPath.Reference _reference;
        [SerializeField]
        private Path _path;
        [SerializeField]
        private Variable _pathVar;
        [SerializeField]
        private int _point;
        [SerializeField]
        private Variable _pointVar;
        [SerializeField]
        private float _distance;
        [SerializeField]
        private Variable _distanceVar;
        [SerializeField]
        private float _time;
        [SerializeField]
        private Variable _timeVar;
        /// <summary>
        /// Defaults to 1 and is read only in the Time case, where it is passed to
        /// PathUtils.GetPositionAtTime alongside time.
        /// </summary>
        [SerializeField]
        private float _duration = 1f;
        [SerializeField]
        private Variable _durationVar;
        [SerializeField]
        private MotionDirection _direction;
        [SerializeField]
        private Variable _directionVar;

        public Path path
        {
            get
            {
                return this._pathVar.GetComponent<Path>((UnityEngine.Object) this._path);
            }
        }

        public GetPositionInPath.Reference reference
        {
            get
            {
                return this._reference;
            }
        }

        public int point
        {
            get
            {
                return this._pointVar.GetValue(this._point);
            }
        }

        public float distance
        {
            get
            {
                return this._distanceVar.GetValue(this._distance);
            }
        }

        public float time
        {
            get
            {
                return this._timeVar.GetValue(this._time);
            }
        }

        public float duration
        {
            get
            {
                return this._durationVar.GetValue(this._duration);
            }
        }

        public MotionDirection direction
        {
            get
            {
                // The value is read as System.Enum and unboxed back, so the direction Variable has
                // to hold a MotionDirection value for this cast to succeed.
                return (MotionDirection) this._directionVar.GetValue((Enum) this._direction);
            }
        }

        protected override void OnReset()
        {
            // Reset presets _path to a Path on the same GameObject, or to null if there is none.
            this._path = this.gameObject.GetComponent<Path>();
        }

        protected override void OnExecute()
        {
            if ((UnityEngine.Object) this._output == (UnityEngine.Object) null)
                return;
            Path path = this.path;
            if ((UnityEngine.Object) path == (UnityEngine.Object) null)
                return;
            switch (this._reference)
            {
                case GetPositionInPath.Reference.Point:
                    // When GetTransformAt returns null no value is written, so the output keeps
                    // its previous contents.
                    Transform transformAt = path.GetTransformAt(this.point);
                    if (!((UnityEngine.Object) transformAt != (UnityEngine.Object) null))
                        break;
                    this._output.SetValue(transformAt.position);
                    break;
                case GetPositionInPath.Reference.Distance:
                    // Unlike the Point case, the PathUtils results are written without any further
                    // check.
                    this._output.SetValue(PathUtils.GetPositionAtDistance(path, this.distance, this.direction));
                    break;
                case GetPositionInPath.Reference.Time:
                    this._output.SetValue(PathUtils.GetPositionAtTime(path, this.time, this.duration, this.direction));
                    break;
            }
        }

        public enum Reference
        {
            Point,
            Distance,
            Time,
        }
    }
}

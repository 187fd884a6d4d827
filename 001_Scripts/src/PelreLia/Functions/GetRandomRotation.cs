/*
 * Writes a random Vector3, meant as rotation angles, to the output Variable. The vector is drawn
 * by RandomUtils.GetRandomVector3 between min and max, each read from a Variable with a serialized
 * fallback.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Devuelve un valor Vector3 aleatorio representando una rotación.")]
    [Help("en", "Gets a random Vector3 representing a rotation.")]
    public sealed class GetRandomRotation : Function
    {
        /// <summary>
        /// The defaults span close to a full turn either way on each axis, and they are passed as
        /// the fallback arguments to _minVar and _maxVar.
        /// </summary>
        [SerializeField]
        private Vector3 _min = new Vector3(-359.99f, -359.99f, -359.99f);
        [SerializeField]
        private Vector3 _max = new Vector3(360f, 360f, 360f);
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        public Vector3 min
        {
            get
            {
                return this._minVar.GetValue(this._min);
            }
        }

        public Vector3 max
        {
            get
            {
                return this._maxVar.GetValue(this._max);
            }
        }

        protected override void OnExecute()
        {
            if (!(null != this._output))
                return;
            this._output.SetValue(RandomUtils.GetRandomVector3(this.min, this.max));
        }
    }
}

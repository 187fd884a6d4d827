/*
 * Writes a random vector between min and max to the output Variable, as a Vector3 or, depending on
 * _outputType, a Vector2. Both bounds are stored as Vector3 whatever the output type. They are
 * read through properties that pair a Variable with a serialized fallback.
 */
using UnityEngine;

namespace PelreLia
{
    [Help("en", "Gets a random Vector2 or Vector3 value.")]
    [Help("es", "Devuelve un valor Vector2 o Vector3 aleatorio.")]
    [AddComponentMenu("")]
    public sealed class GetRandomVector : Function
    {
        /// <summary>
        /// Stored as the enum's integer value, so reordering OutputType members changes existing
        /// saved selections.
        /// </summary>
        [SerializeField]
        private GetRandomVector.OutputType _outputType = GetRandomVector.OutputType.Vector3;
        [SerializeField]
        private Vector3 _min = Vector3.zero;
        [SerializeField]
        private Vector3 _max = new Vector3(1f, 1f, 1f);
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
            if ((Object) this._output == (Object) null)
            {
                return;
            }
            switch (this._outputType)
            {
                case GetRandomVector.OutputType.Vector3:
                    VariableExt.SetValue(this._output, RandomUtils.GetRandomVector3(this.min, this.max));
                    break;
                case GetRandomVector.OutputType.Vector2:
                    // For Vector2 output, the bounds are cast down and z is dropped. With the
                    // default bounds the Vector2 range is (0, 0) to (1, 1), and any z value set on
                    // min or max is ignored.
                    VariableExt.SetValue(this._output, RandomUtils.GetRandomVector2((Vector2) this.min, (Vector2) this.max));
                    break;
            }
        }

        public enum OutputType
        {
            Vector3,
            Vector2,
        }
    }
}

/*
 * Writes a random number between a min and a max, each read from a Variable with a serialized
 * fallback. _outputType decides whether the result is written as a float or an integer.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets a random number in the specified numeric range.")]
    [Help("es", "Devuelve un número aleatorio en el rango numérico especificado.")]
    public sealed class GetRandomNumber : Function
    {
        [SerializeField]
        private GetRandomNumber.OutputType _outputType = GetRandomNumber.OutputType.Float;
        [SerializeField]
        private float _min;
        [SerializeField]
        private float _max = 1f;
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        protected override void OnExecute()
        {
            if (!(null != this._output))
                return;
            float min = this._minVar.GetValue(this._min);
            float max = this._maxVar.GetValue(this._max);
            switch (this._outputType)
            {
                case GetRandomNumber.OutputType.Float:
                    this._output.SetValue(Random.Range(min, max));
                    break;
                case GetRandomNumber.OutputType.Integer:
                    // The integer overload excludes its upper bound, so the +1 makes max
                    // reachable. The casts truncate toward zero: min 1.7 and max 3.9 become
                    // Range(1, 4), which gives 1, 2 or 3, and a min of -1.5 becomes -1.
                    this._output.SetValue(Random.Range((int) min, (int) max + 1));
                    break;
            }
        }

        public enum OutputType
        {
            Float,
            Integer,
        }
    }
}

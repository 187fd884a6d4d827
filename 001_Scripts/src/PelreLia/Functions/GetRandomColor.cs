/*
 * Builds a random Color by drawing each of r, g, b and a independently between the matching
 * channels of a min and a max color, then writes it to the output.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets a random Color between the specified colors.")]
    [Help("es", "Devuelve un Color aleatorio entre los colores especificados.")]
    public sealed class GetRandomColor : Function
    {
        [SerializeField]
        private Color _min = Color.black;
        [SerializeField]
        private Color _max = Color.white;
        [SerializeField]
        private Variable _minVar;
        [SerializeField]
        private Variable _maxVar;

        protected override void OnExecute()
        {
            if (!(null == this._output))
            {
                // These locals shadow the fields of the same name, so the 'this.' prefix is what
                // reads the serialized defaults. With the default black and white, both alpha
                // values are 1, so alpha always comes out as 1.
                Color _min = this._minVar.GetValue(this._min);
                Color _max = this._maxVar.GetValue(this._max);
                float r = Random.Range(_min.r, _max.r);
                float g = Random.Range(_min.g, _max.g);
                float b = Random.Range(_min.b, _max.b);
                float a = Random.Range(_min.a, _max.a);
                this._output.SetValue(new Color(r, g, b, a));
            }
        }
    }
}

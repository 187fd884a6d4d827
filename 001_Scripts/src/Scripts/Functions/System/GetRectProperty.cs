/*
 * Resolves a Rect from its variable or serialized fallback and writes the component named by the
 * RectProperty setting to the output. X, Y, Width and Height are written as floats, and the other
 * properties as Vector2.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Lee el valor de una propiedad del Rect especificado.")]
    [Help("en", "Gets the value of a property of the specified Rect.")]
    public sealed class GetRectProperty : Function {

        [SerializeField]
        private Rect _rect;

        [SerializeField]
        private Variable _rectVar;

        [SerializeField]
        private RectProperty _property;

        protected override void OnExecute() {
            
            Rect rect = _rectVar.GetValue(_rect);
            
            switch(_property) {
            
                case RectProperty.X: 
                    _output.SetValue(rect.x);
                break;

                case RectProperty.Y: 
                    _output.SetValue(rect.y);
                break;

                case RectProperty.Width: 
                    _output.SetValue(rect.width);
                break;

                case RectProperty.Height: 
                    _output.SetValue(rect.height);
                break;

                case RectProperty.Position: 
                    _output.SetValue(rect.position);
                break;

                case RectProperty.Size: 
                    _output.SetValue(rect.size);
                break;

                case RectProperty.MinPosition: 
                    // min is the corner at (x, y) and max is the corner at (x + width, y +
                    // height). For x 10, y 20, width 30 and height 40, min is (10,20) and max is
                    // (40,60).
                    _output.SetValue(rect.min);
                break;

                case RectProperty.MaxPosition: 
                    _output.SetValue(rect.max);
                break;
            }
        }
    }
}

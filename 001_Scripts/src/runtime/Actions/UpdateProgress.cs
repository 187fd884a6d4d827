/*
 * Adds an increment to Progress.currentValue. The increment is read from _incrementVar, with the
 * serialized _increment as the fallback, which defaults to 1. A negative increment lowers the
 * value.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Updates the current progress of a Program running in Edit mode.")]
    [Help("es",
        "Actualiza el indicador de progreso de un EditorProgram.")]
    public sealed class UpdateProgress : Action
    {
        [SerializeField] int _increment = 1;
        [SerializeField] Variable _incrementVar;

        protected override void OnExecute()
        {
            Progress.currentValue += _incrementVar.GetValue(_increment);
        }
    }
}

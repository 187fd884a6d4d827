/*
 * Inverts the action's parameter by passing it to ToggleVariableValue.Execute. That method follows
 * indirection, skips read-only variables and changes only Boolean or Toggle values.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Toggles the boolean-value of the specified Parameter.")]
    [Help("es",
        "Cambia el valor booleano del Parameter especificado por su contrario.")]
    public sealed class ToggleParameterValue : ParameterAction
    {
        protected override void OnExecute()
        {
            ToggleVariableValue.Execute(parameter);
        }
    }
}

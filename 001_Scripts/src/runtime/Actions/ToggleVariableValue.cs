/*
 * Inverts a Boolean or Toggle variable, writing to the variable it refers to when the given one is
 * indirect. A static Execute holds the logic so other actions can reuse it.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Toggles the boolean-value of the specified Variable.")]
    [Help("es",
        "Cambia el valor booleano de una Variable especificada por su contrario.")]
    public sealed class ToggleVariableValue : VariableAction
    {
        protected override void OnExecute()
        {
            Execute(variable);
        }

        /// <summary>
        /// The call ends with no change for a null variable, an indirection that resolves to null,
        /// or a read-only target. Any data type other than Boolean or Toggle passes through the
        /// switch unchanged.
        /// </summary>
        public static void Execute(Variable variable)
        {
            if (variable == null)
                return;

            Variable v0 = variable.isIndirect ? variable.indirection : variable;

            if (v0 == null)
                return;

            if (v0.isReadOnly)
                return;

            switch (v0.dataType)
            {
                case DataType.Boolean:
                    v0.boolValue = !v0.boolValue;
                    break;

                case DataType.Toggle:
                    v0.toggleValue = !v0.toggleValue;
                    break;
            }
        }
    }
}

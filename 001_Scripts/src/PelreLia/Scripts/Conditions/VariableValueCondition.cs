using PelreLia;
using UnityEngine;

namespace PelreLia {
    /// <summary>
    /// Evaluates the value of the specified variable.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Evaluates the value of the specified variable.")]
    [Help("es", "Evalúa el valor de la variable especificada.")]
    public sealed class VariableValueCondition : ValueCondition {
    }
}

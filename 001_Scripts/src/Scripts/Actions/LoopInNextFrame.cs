/*
 * Sets Execution.loopInNextFrame to true. The flag lives on Execution rather than on this action,
 * so any code reading it afterwards sees the change.
 */
namespace PelreLia {

    using System;
	using UnityEngine;
    using UnityEngine.SceneManagement;

    [AddComponentMenu("")]
    [Help("es", "Fuerza la ejecución de la acción de bucle actual en el siguiente fotograma de actualización.")]
    [Help("en", "Forces execution of the current looping action in the next update frame.")]
	public sealed class LoopInNextFrame : Action {

        protected override void OnExecute() {
			Execution.loopInNextFrame = true;
        }
    }
}

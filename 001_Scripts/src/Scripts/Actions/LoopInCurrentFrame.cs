/*
 * Sets Execution.loopInNextFrame to false. The flag lives on Execution rather than on this action,
 * so any code reading it afterwards sees the change.
 */
namespace PelreLia {

    using System;
	using UnityEngine;
    using UnityEngine.SceneManagement;

    [AddComponentMenu("")]
    [Help("en", "Forces execution of the current looping action in the current update frame.")]
	[Help("es", "Fuerza la ejecución de la acción de bucle actual en el mismo fotograma de actualización.")]
	public sealed class LoopInCurrentFrame : Action {

        protected override void OnExecute() {
			Execution.loopInNextFrame = false;
        }
    }
}

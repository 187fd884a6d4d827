/*
 * Asks the shared AudioController to stop the music. The fade time is read from _fadingVar, with
 * the serialized _fading as the fallback; _fading defaults to zero.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Stops the music with optional volume fading.")]
    [Help("es",
        "Detiene la música con fading de volumen opcional.")]
    public sealed class StopMusic : Action
    {
        [SerializeField] float _fading = 0.0f;
        [SerializeField] Variable _fadingVar;

        protected override void OnExecute()
        {
            AudioController.instance.StopMusic(_fadingVar.GetValue(_fading));
        }

        /// <summary>
        /// When delegated, this action is skipped instead of run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}

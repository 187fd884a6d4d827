/*
 * Stops the AudioSource read from _audioSourceVar, with the serialized _audioSource as the
 * fallback. A null result, or one that is not an AudioSource, is ignored.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Stops the playback of the sound at the specified AudioSource.")]
    [Help("es",
        "Deja de reproducir el sonido asociado al AudioSource especificado.")]
    public sealed class StopSoundAtSource : Action
    {
        [SerializeField] AudioSource _audioSource;
        [SerializeField] Variable _audioSourceVar;

        protected override void OnExecute()
        {
            AudioSource source = _audioSourceVar.GetValue(_audioSource) as AudioSource;

            if (source != null)
            {
                source.Stop();
            }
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

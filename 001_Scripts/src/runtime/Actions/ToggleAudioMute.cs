/*
 * Flips one mute flag on the shared AudioController, chosen by _channel: master, music or effects.
 * Each flag is read and written back inverted, so running the action twice restores the earlier
 * state.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Toggles audio mute on/off.")]
    [Help("es",
        "Enmudece el audio si no estaba enmudecido, o deja de enmudecerlo si ya lo estaba.")]
    public sealed class ToggleAudioMute : Action
    {
        /// <summary>
        /// Any value outside the three listed channels matches no case and changes nothing.
        /// </summary>
        [SerializeField] Channel _channel;

        public enum Channel
        {
            Master,
            Music,
            FX,
        }

        protected override void OnExecute()
        {
            switch (_channel)
            {
                case Channel.Master:
                    AudioController.instance.mute = !AudioController.instance.mute;
                    break;

                case Channel.Music:
                    AudioController.instance.musicMute = !AudioController.instance.musicMute;
                    break;

                case Channel.FX:
                    AudioController.instance.fxMute = !AudioController.instance.fxMute;
                    break;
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

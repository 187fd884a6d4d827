/*
 * Changes a global audio setting on the shared AudioController.instance rather than on a component
 * of this GameObject. _property picks mute, music mute, effects mute or volume. The value comes
 * from _valueVar.GetValue with the matching serialized field as the argument.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an audio property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("es", "Modifica una propiedad general del sistema de audio.")]
    [Help("en", "Sets a general property of the audio system.")]
    public sealed class SetAudioProperty : Action
    {
        #region Enums

        public enum Property
        {
            Mute,
            MusicMute,
            FxMute,
            Volume
        }

        #endregion

        #region Private

        /// <summary>
        /// Defaults to Mute. Each member has its own value field, and each field is read only in
        /// its own case.
        /// </summary>
        [SerializeField] private Property _property = Property.Mute;
        [SerializeField] private bool _mute = default(bool);
        [SerializeField] private bool _musicMute = default(bool);
        [SerializeField] private bool _fxMute = default(bool);
        [SerializeField] private float _volume = default(float);
        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.Mute:
                    AudioController.instance.mute = _valueVar.GetValue(_mute);
                    break;
                case Property.MusicMute:
                    AudioController.instance.musicMute = _valueVar.GetValue(_musicMute);
                    break;
                case Property.FxMute:
                    AudioController.instance.fxMute = _valueVar.GetValue(_fxMute);
                    break;
                case Property.Volume:
                    // Volume is the one float setting; the others are bool toggles.
                    AudioController.instance.volume = _valueVar.GetValue(_volume);
                    break;
            }
        }

        /// <summary>
        /// Overrides OnDelegate without calling the base method, so the delegated path only runs
        /// Skip(). The audio settings are written only in OnExecute.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }

        #endregion
    }
}

/*
 * Reads one global RenderSettings value, picked by the serialized Property, and writes it to the
 * output. No source object is involved: every case reads static scene-wide settings. The result
 * therefore reflects the active render settings at the moment of execution.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the global Render Settings.")]
    [Help("es", "Lee una propiedad de los ajustes globales de Render.")]
    public sealed class GetRenderProperty : Function {

        public enum Property {

            AmbientLight,
            FlareFadeSpeed,
            FlareStrength,
            Fog,
            FogColor,
            FogDensity,
            FogEndDistance,
            FogMode,
            FogStartDistance,
            HaloStrength,
            Skybox
        }

        [SerializeField]
        private Property _property = Property.Fog;

        protected override void OnExecute() {

            switch(_property) {

                case Property.AmbientLight:   _output.SetValue(RenderSettings.ambientLight); break;
                case Property.FlareFadeSpeed: _output.SetValue(RenderSettings.flareFadeSpeed); break;
                case Property.FlareStrength:  _output.SetValue(RenderSettings.flareStrength); break;
                // This is the only case that writes with SetToggleValue instead of SetValue.
                case Property.Fog:            _output.SetToggleValue(RenderSettings.fog); break;
                case Property.FogColor:       _output.SetValue(RenderSettings.fogColor); break;
                case Property.FogDensity:     _output.SetValue(RenderSettings.fogDensity); break;
                case Property.FogEndDistance: _output.SetValue(RenderSettings.fogEndDistance); break;
                // FogMode is passed as the enum value itself, not as a number.
                case Property.FogMode:        _output.SetValue(RenderSettings.fogMode); break;
                case Property.FogStartDistance: _output.SetValue(RenderSettings.fogStartDistance); break;
                case Property.HaloStrength:   _output.SetValue(RenderSettings.haloStrength); break;
                // Skybox is a Material reference and can be null when no skybox material is set.
                case Property.Skybox:         _output.SetValue(RenderSettings.skybox); break;
            }
        }
    }
}

/*
 * Pushes one chosen value into Unity's global RenderSettings each time the action executes. The
 * _property selector picks a single RenderSettings member. The matching serialized field is passed
 * to _valueVar.GetValue, and whatever that returns is assigned. For any one configuration, only
 * the field that matches the selected property matters. Colours, floats, the fog toggle, fog mode
 * and the skybox material each have one shared field.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets a property of the global Render Settings.
    /// es=Modifica una propiedad de los ajustes globales de Render.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets a property of the global Render Settings.")]
	[Help("es", "Modifica una propiedad de los ajustes globales de Render.")]
	public sealed class SetRenderProperty : Action
	{
    public enum Property
    {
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

		/// <summary>
		/// Defaults to Fog, and _toggleValue defaults to true, so a freshly added action switches
		/// fog on.
		/// </summary>
		[SerializeField] private Property _property = Property.Fog;
		[SerializeField] private Color _colorValue = Color.white;
		[SerializeField] private FogMode _fogModeValue;
		[SerializeField] private Material _materialValue;
		/// <summary>
		/// Shared by every float-valued case: flare fade speed, flare strength, fog density, fog
		/// start and end distances, and halo strength.
		/// </summary>
		[SerializeField] private float _floatValue = 1;
		[SerializeField] private bool _toggleValue = true;
		[SerializeField] private Variable _valueVar;

		protected override void OnExecute()
		{
			switch(_property)
			{
				case Property.AmbientLight: RenderSettings.ambientLight = _valueVar.GetValue(_colorValue); break;

				case Property.FlareFadeSpeed: RenderSettings.flareFadeSpeed = _valueVar.GetValue(_floatValue); break;
				case Property.FlareStrength: RenderSettings.flareStrength = _valueVar.GetValue(_floatValue); break;

				case Property.Fog: RenderSettings.fog = _valueVar.GetValue(_toggleValue); break;
				case Property.FogColor: RenderSettings.fogColor = _valueVar.GetValue(_colorValue); break;
				case Property.FogDensity: RenderSettings.fogDensity = _valueVar.GetValue(_floatValue); break;
				case Property.FogEndDistance: RenderSettings.fogEndDistance = _valueVar.GetValue(_floatValue); break;
				// The enum field is boxed as Enum so that the Enum overload of GetValue is chosen,
				// and the result is cast back to FogMode.
				case Property.FogMode: RenderSettings.fogMode = (FogMode)_valueVar.GetValue((Enum)_fogModeValue); break;
				case Property.FogStartDistance: RenderSettings.fogStartDistance = _valueVar.GetValue(_floatValue); break;

				case Property.HaloStrength: RenderSettings.haloStrength = _valueVar.GetValue(_floatValue); break;

				// The material goes through the UnityEngine.Object overload of GetValue. If the
				// returned object is not a Material, the as cast makes it null, and null is what
				// gets assigned.
				case Property.Skybox: RenderSettings.skybox = _valueVar.GetValue((UnityEngine.Object)_materialValue) as Material; break;
			}
		}
	}
}

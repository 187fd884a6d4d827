/*
 * Sets or offsets one axis of a Transform's local scale; the axis and the amount are read through
 * their Variables and applied by the static Execute.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the value of a component of the scale of the specified Transform.
    /// es=Modifica el valor de una componente del tamaño del Transform especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the value of a component of the scale of the specified Transform.")]
	[Help("es", "Modifica el valor de una componente del tamaño del Transform especificado.")]
	public sealed class SetScaleComponent : TransformAction
	{
		[SerializeField] private Vector3Component _component;
		[SerializeField] private Variable _componentVar;
		[SerializeField] private float _value = 1;
		[SerializeField] private Variable _valueVar;

		public Vector3Component component { get { return (Vector3Component)_componentVar.GetValue((Enum)_component); } }
		public float value { get { return _valueVar.GetValue(_value); } }

		protected override void OnExecute()
		{
			Execute(target, component, value, relative, multiplier);
		}

		public static void Execute(Transform t, Vector3Component component, float value, bool relative, float multiplier)
		{
			if (t == null) { return; }
			
			// localScale returns a copy, so the axis is edited on the local Vector3 and the whole
			// vector is assigned back. A component that matches no case leaves the scale
			// unchanged.
			var scale = t.localScale;
			switch(component)
			{
				// Relative mode adds value times multiplier, so X at 2 with value 0.5 and
				// multiplier 4 becomes 4. Absolute mode replaces the axis with value.
				case Vector3Component.X: scale.x = !relative ? value : scale.x + value * multiplier; break;
				case Vector3Component.Y: scale.y = !relative ? value : scale.y + value * multiplier; break;
				case Vector3Component.Z: scale.z = !relative ? value : scale.z + value * multiplier; break;
			}
			t.localScale = scale;
		}
	}
}
